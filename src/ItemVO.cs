/*
 * Item value objects. Each createVO makes a new object and lets VO.update fill its properties from
 * the reply.
 */
using System.Collections.Generic;
using LitJson;

public class EquipmentVO : VO
{
    public int Id { get; set; }
    public string Name { get; set; }
    public int HeroId { get; set; }
    public string HeroName { get; set; }
    public int RepairDebris { get; set; }
    public int Durable { get; set; }
    public int Status { get; set; }

    /// <summary>
    /// A new object is made on every call, unlike HeroVO.createVO, which can update an existing
    /// hero.
    /// </summary>
    public static EquipmentVO createVO(JsonData value)
    {
        EquipmentVO vo = new EquipmentVO();
        VO.update(vo, value);
        return vo;
    }
}

public class MaterialVO : VO
{
    public int Id { get; set; }
    public int CId { get; set; }
    public int Count { get; set; }

    public static MaterialVO createVO(JsonData value)
    {
        MaterialVO vo = new MaterialVO();
        VO.update(vo, value);
        return vo;
    }
}

public class ForgescrollVO : VO
{
    public int ID { get; set; }

    public static ForgescrollVO createVO(JsonData value)
    {
        ForgescrollVO vo = new ForgescrollVO();
        VO.update(vo, value);
        return vo;
    }
}

public class FriendVO : VO
{
    public int Id { get; set; }

    public static FriendVO createVO(JsonData value)
    {
        FriendVO vo = new FriendVO();
        VO.update(vo, value);
        return vo;
    }
}
