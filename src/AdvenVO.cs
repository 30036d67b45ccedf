using System.Collections.Generic;
using LitJson;

public class AdvenVO : VO
{
    public int Id { get; set; }
    public int CId { get; set; }
    public int WinCount { get; set; }
    public float EventTime { get; set; }

    public static AdvenVO createVO(JsonData value)
    {
        AdvenVO vo = new AdvenVO();
        VO.update(vo, value);
        return vo;
    }
}

public class AdvenEventVO : VO
{
    public int Id { get; set; }
    public int CId { get; set; }
    public int BattleTime { get; set; }

    public static AdvenEventVO createVO(JsonData value)
    {
        AdvenEventVO vo = new AdvenEventVO();
        VO.update(vo, value);
        return vo;
    }
}

public class AdvenInfoVO : VO
{
    public static AdvenInfoVO createVO(JsonData value)
    {
        AdvenInfoVO vo = new AdvenInfoVO();
        VO.update(vo, value);
        return vo;
    }
}

public class BattleInfo : VO
{
    public List<RewardVO> rewardList = new List<RewardVO>();

    /// <summary>
    /// rewardList comes from the reply's RewardData and stays empty without it.
    /// </summary>
    public static BattleInfo createVO(JsonData value)
    {
        BattleInfo vo = new BattleInfo();
        VO.update(vo, value);
        if (Unit.hasKey(value, "RewardData"))
        {
            vo.rewardList = RewardVO.createVoList(value["RewardData"].ToString());
        }
        return vo;
    }
}

/// <summary>
/// Game-wide ids and the report of the player's progress.
/// </summary>
public class DeBugProject
{
    /// <summary>
    /// Reports the highest adventure reached; with no analytics service here, it is logged.
    /// </summary>
    public static void Level_Tap(int level)
    {
        UnityEngine.Debug.Log("Level_Tap " + level);
    }

    public class Enums
    {
        public enum AdvenID { 违禁品交易事件 = 6, 魔鬼的交易 = 7 }

        /// <summary>
        /// Type 1 is currency (HttpNode.UpDataItem); items are the other type.
        /// </summary>
        public enum RewardEnum { 物品 = 2 }

        public enum MaterialEnums { 探险币 = 1 }
    }
}
