/*
 * Wraps a market or training entry around either a hero or an equipment item, chosen by PType.
 */
using System;
using LitJson;

public class TrainHeroVO:VO
{

    public static Type type = null;

    public TrainHeroVO()
	{
	}

    public int Id { get; set; }

    public int Type{ get; set; }
    public int Price { get; set; }
    public int PType { get; set; }


    public HeroVO hero{get;set;}
    public EquipmentVO equip { get; set; }


    public static TrainHeroVO createVO(JsonData value)
    {
        TrainHeroVO vo = new TrainHeroVO();

        if (type == null)
            type = vo.GetType();

        // VO.update runs first so PType comes from the reply before Data is parsed; PType 0 yields
        // a HeroVO, anything else an EquipmentVO, and without Data both stay null.
        VO.update(vo,value, type);

        if (Unit.hasKey(value, "Data"))
        {
            if(vo.PType == 0)
                vo.hero = HeroVO.createVO(value["Data"]);
            else
                vo.equip = EquipmentVO.createVO(value["Data"]);
        }
        

        return vo;

    }
    /// <summary>
    /// The parameter type shadows the static field here, and PType stays 0.
    /// </summary>
    public static TrainHeroVO createVO( HeroVO herovo,int id=0,int type =0, int price=0)
    {
        TrainHeroVO vo = new TrainHeroVO()
        {
            Id = id,
            Type = type,
            Price = price,
            hero = herovo
        };
        return vo;
    }
}
