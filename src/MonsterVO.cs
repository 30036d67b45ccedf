/*
 * Holds one monster's stats; createVO copies each JSON key onto the property of the same name
 * through VO.update.
 */
using System;
using LitJson;

public class MonsterVO:VO
{

    /// <summary>
    /// Set to MonsterVO's runtime type on the first createVO call and reused by every later one.
    /// </summary>
    public static Type type = null;

    public MonsterVO()
	{
	}

    /*
     CId:怪物ID
size:要几个小辛苦?
point:奖励多少积分
SKin:皮肤
BHP:怪血
     **/

    public int CId { get; set; }
    public int size { get; set; }
    public int point { get; set; }
    public string Skin { get; set; }
    public int BHP { get; set; }
    public int BArmor { get; set; }
    public int BMR { get; set; }

    public static MonsterVO createVO(JsonData value)
    {
        MonsterVO vo = new MonsterVO();

        if (type == null)
            type = vo.GetType();
        VO.update(vo, value, type);

        return vo;

    }
}
