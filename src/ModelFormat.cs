/*
 * Turns server replies into client state and shows the popups that follow from them. On Awake,
 * ModelFormat registers one decoder instance per message code with ServerData.instance. Each
 * decoder's Analysis receives the parsed JSON reply as JsonData and the request's string
 * parameters as obj, and writes the result into models fetched from FrameCore.instance.Model,
 * mostly the shared ModelData. Several decoders also react to a reply: they send another request
 * through FrameCore.instance.call, dispatch a framework event, or open a view. ModelData.timeRun
 * counts down its timers on each call and can itself ask for a fresh list. The Alert helpers
 * always open a view before calling getView and setData on it, so the view exists when its data is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LitJson;
using Newtonsoft.Json.Linq;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;


using wage;

#region 服务器模型格式化

/// <summary>
/// 服务器数据－包体解析到Model内
/// </summary>
public class ModelFormat : MonoBehaviour{

    /// <summary>
    /// Unity calls Awake when this component is loaded, so a reply can only be decoded after this
    /// has run. Some codes share a class but each gets its own instance: 1101, 1102, 1103 and 1105
    /// all use ApplyScienceResult, and 6002 and 6004 both use RemoveMessage.
    /// </summary>
    void Awake()
    {
        ServerData.instance.addDataDecoding("9999", new UserInfoDecoding());
        ServerData.instance.addDataDecoding("1001", new PlayerLoginData());
        ServerData.instance.addDataDecoding("1002", new UpdateWallet());
        ServerData.instance.addDataDecoding("1003", new CollectWalletGold());
        ServerData.instance.addDataDecoding("1004", new ClaimMessageReward());
        ServerData.instance.addDataDecoding("1101", new ApplyScienceResult());
        ServerData.instance.addDataDecoding("1102", new ApplyScienceResult());
        ServerData.instance.addDataDecoding("1103", new ApplyScienceResult());
        ServerData.instance.addDataDecoding("1104", new RefreshScience());

        ServerData.instance.addDataDecoding("1105", new ApplyScienceResult());
        ServerData.instance.addDataDecoding("1106", new SilentAckA());
        ServerData.instance.addDataDecoding("1107", new SyncScience());

        ServerData.instance.addDataDecoding("2001", new MarkNewMail());
        ServerData.instance.addDataDecoding("2003", new SyncMessageCenter());

        ServerData.instance.addDataDecoding("3001", new LoadPublicRecruitList());
        ServerData.instance.addDataDecoding("3002", new ApplyRecruitResult());
        ServerData.instance.addDataDecoding("3003", new ApplyRecruitUpdate());

        ServerData.instance.addDataDecoding("4001", new SyncHeroLists());
        ServerData.instance.addDataDecoding("4002", new AddNewHero());
        ServerData.instance.addDataDecoding("4003", new RemoveTrainedHero());
        ServerData.instance.addDataDecoding("4004", new UpdateTrainCost());
        ServerData.instance.addDataDecoding("4005", new LoadMentorLists());
        ServerData.instance.addDataDecoding("4006", new SetPreviewHero());
        ServerData.instance.addDataDecoding("4007", new SilentAckD());
        ServerData.instance.addDataDecoding("4010", new YiZhuanDecoding());
        ServerData.instance.addDataDecoding("4011", new YiZhuanCountDecoding());
        ServerData.instance.addDataDecoding("4103", new LoadTrainHeroes());

        ServerData.instance.addDataDecoding("5001", new LockHeroStatus());
        ServerData.instance.addDataDecoding("5002", new ReleaseHeroStatus());
        ServerData.instance.addDataDecoding("5003", new SyncMarketItems());
        ServerData.instance.addDataDecoding("5004", new ApplyMarketPurchase());

        ServerData.instance.addDataDecoding("6002", new RemoveMessage());
        ServerData.instance.addDataDecoding("6003", new SyncFriendList());
        ServerData.instance.addDataDecoding("6004", new RemoveMessage());
        
        ServerData.instance.addDataDecoding("7001", new SyncForgeScrolls());
        ServerData.instance.addDataDecoding("7002", new SetForgeEquip());
        ServerData.instance.addDataDecoding("7003", new SyncForgeScrollStock());

        ServerData.instance.addDataDecoding("8001", new SyncInventory());
        ServerData.instance.addDataDecoding("8002", new HeroEquipAssignDecoding());
        ServerData.instance.addDataDecoding("8003", new RemoveEquipDecoding());
        ServerData.instance.addDataDecoding("8004", new RepairEquipDecoding());

        ServerData.instance.addDataDecoding("9001", new AdvenListDecoding());
        ServerData.instance.addDataDecoding("9002", new AdvenEventListDecoding());
        ServerData.instance.addDataDecoding("9003", new AdvenInfoDecoding());
        ServerData.instance.addDataDecoding("9004", new AdvenResultDecoding());
        ServerData.instance.addDataDecoding("9005", new AdvenEndDecoding());
        ServerData.instance.addDataDecoding("9007", new AdvenSwitchDecoding());
        ServerData.instance.addDataDecoding("9008", new BattleResultDecoding());
        ServerData.instance.addDataDecoding("9998", new BattleInfoDecoding());
    }
}
#endregion


#region 服务器接口 协议解析

#region 铁匠接口 8-0+++++++++
/// <summary>
/// 8002 穿戴或卸下装备
/// </summary>
public class HeroEquipAssignDecoding : DataDecoding{
	public HeroEquipAssignDecoding() : base() { }

	/// <summary>
	/// The reply carries a "Hero" array and an "OldId" field, and obj must hold the request's "eid"
	/// (equipment) and "hid" (hero) strings. The steps run in order: refresh the heroes, free the
	/// displaced equipment, then put the requested equipment on or take it off.
	/// </summary>
	public override void Analysis(JsonData value, Dictionary<string, string> obj){
        ModelData m = FrameCore.instance.Model.getModel<ModelData>();


        // A hero in the reply whose Id already exists locally is overwritten in place by
        // HeroVO.createVO(json, existing). A hero with an unknown Id is skipped and is not added.
        // int.Parse throws if an Id is not numeric.
        for (int i = 0; i < value["Hero"].Count; i++)
        {
            if (m.heroList.Any(k => k.Id == int.Parse(value["Hero"][i]["Id"].ToString())))
            {
                HeroVO v = m.heroList.First(k => k.Id == int.Parse(value["Hero"][i]["Id"].ToString()));
                HeroVO.createVO(value["Hero"][i], v);
            }
        }
        
        // List.Find returns null when no equipment has the given id, and in that case nothing is
        // cleared.
        EquipmentVO v1 = m.EquipmentList.Find(k => k.Id == int.Parse(value["OldId"].ToString()));
        if (v1 != null)
        {
            v1.HeroId = 0;
            v1.HeroName = string.Empty;
        }


        // This step toggles. If the equipment is already on the hero named by "hid", the request
        // means take it off. For example, HeroId 5 with hid "5" gives HeroId 0, while hid "7"
        // moves the equipment to hero 7.
        EquipmentVO equip = m.EquipmentList.Find((EquipmentVO obj1) => obj1.Id == int.Parse(obj["eid"]));
        if (equip != null)
        {
            if(equip.HeroId == int.Parse(obj["hid"]))
            {
                equip.HeroId = 0;
                equip.HeroName = string.Empty;
            }
            else
            {
                equip.HeroId = int.Parse(obj["hid"]);
                if (m.heroList.Any(k => k.Id == equip.HeroId))
                {
                    //#装备配置
                    HeroProfessionAPI a = Config.instance.getApiNode(Config.HeroProfession, m.heroList.First(k => k.Id == equip.HeroId).CId) as HeroProfessionAPI;
                    // The profession name from config, looked up by the hero's CId, is preferred.
                    // The hero's own Name is used when getApiNode returns null or a node that is
                    // not a HeroProfessionAPI, since the as cast then yields null.
                    equip.HeroName = a != null ? a.Name : m.heroList.First(k => k.Id == equip.HeroId).Name;
                }
            }

        }
	}
}

/// <summary>
/// 8003 回收装备
/// </summary>
public class RemoveEquipDecoding : DataDecoding
{
    public RemoveEquipDecoding() : base() { }

    /// <summary>
    /// Debris is overwritten with the total the server sends, not added to. The code expects
    /// m.EquipVO to be the selected equipment when the reply arrives. The Any check matches by Id,
    /// and List.Remove then deletes the first entry that Equals m.EquipVO.
    /// </summary>
    public override void Analysis(JsonData value, Dictionary<string, string> obj)
    {
        ModelData m = FrameCore.instance.Model.getModel<ModelData>();

        m.user.Debris = int.Parse(value["Debris"].ToString());

        if (m.EquipmentList.Any(k => k.Id == m.EquipVO.Id))
        {
            m.EquipmentList.Remove(m.EquipVO);
        }
    }
}

/// <summary>
/// 8004 修理装备
/// </summary>
public class RepairEquipDecoding : DataDecoding
{
    public RepairEquipDecoding() : base() { }

    /// <summary>
    /// This works on m.EquipVO, which must already be set. Debris takes the server's total, while
    /// durability and repair cost are reset locally to the fixed values 50 and 0.
    /// </summary>
    public override void Analysis(JsonData value, Dictionary<string, string> obj)
    {
        ModelData m = FrameCore.instance.Model.getModel<ModelData>();
        m.user.Debris = int.Parse(value["Debris"].ToString());
        m.EquipVO.RepairDebris = 0;
        m.EquipVO.Durable = 50;
    }
}

#endregion

#region 冒险接口 9-0+++++++++
/// <summary>
/// 9001 冒险列表
/// </summary>
public class AdvenListDecoding : DataDecoding
{
    public AdvenListDecoding() : base() { }

    /// <summary>
    /// The adventure list is rebuilt from scratch. When two entries share an Id, the first is kept.
    /// maxcid is the largest CId among the kept entries and is passed to DeBugProject.Level_Tap.
    /// For example, CIds 3, 7 and 5 give 7, and an empty list gives 0.
    /// </summary>
    public override void Analysis(JsonData value, Dictionary<string, string> obj)
    {
        ModelData m = FrameCore.instance.Model.getModel<ModelData>();

        m.user.AdvenId = int.Parse(value["AdvenId"].ToString());
        JsonData data1 = value["List"];
        int maxcid = 0;
        m.advenList.Clear();
        for (int i = 0; i < data1.Count; i++)
        {
            JsonData dataItem1 = data1[i];
            AdvenVO vo = AdvenVO.createVO(dataItem1);
            if (!m.advenList.Any(k=>k.Id == vo.Id))
            {
                m.advenList.Add(vo);
                maxcid = Math.Max(maxcid, vo.CId);
            }
        }

        DeBugProject.Level_Tap(maxcid);
    }
}

/// <summary>
/// 9002 冒险事件列表
/// </summary>
public class AdvenEventListDecoding : DataDecoding
{
    /// <summary>
    /// This flag is static, so every reader sees the result of the latest non-empty 9002 reply. It
    /// is true when that reply's AdvenId differs from the one before it.
    /// </summary>
    public static bool isExchange;

    /// <summary>
    /// The previous AdvenId is kept per instance and stays 0 until the first non-empty reply.
    /// Because of that, the first reply never sets isExchange.
    /// </summary>
    private int oldAdvenID;

    public AdvenEventListDecoding() : base() { }

    public override void Analysis(JsonData value, Dictionary<string, string> obj)
    {
        ModelData m = FrameCore.instance.Model.getModel<ModelData>();

        m.advenEventList.Clear();
        // JsonData.Count of an object is its number of keys. For an empty reply the event list is
        // cleared, and isExchange, oldAdvenID and both times keep their earlier values.
        if (value.Count == 0)
        {
            return;
        }

        isExchange = false;
        // Example: with oldAdvenID 3, a reply with AdvenId 4 sets isExchange to true. With
        // oldAdvenID 0 it stays false whatever the reply says.
        if (oldAdvenID != 0 && int.Parse(value["AdvenId"].ToString()) != oldAdvenID)
        {
            isExchange = true;
        }
        oldAdvenID = int.Parse(value["AdvenId"].ToString());

        m.eventTime = int.Parse(value["Time"].ToString());
        m.maxEventTime = int.Parse(value["AllTime"].ToString());
        JsonData data1 = value["List"];
        for (int i = 0; i < data1.Count; i++)
        {
            JsonData dataItem1 = data1[i];
            AdvenEventVO vo = AdvenEventVO.createVO(dataItem1);
            m.advenEventList.Add(vo);
        }
        // When the remaining time is already 0, the list is requested again at once. That reply
        // runs this same Analysis.
        if (m.eventTime == 0)
        {
            FrameCore.instance.call("9002", null, null, null);
        }
    }
}

/// <summary>
/// 服务器数据9 - 9003 冒险界面的内容信息
/// </summary>
public class AdvenInfoDecoding : DataDecoding
{
    public AdvenInfoDecoding() : base() { }

    /// <summary>
    /// The whole AdvenInfoVO is replaced; no fields are merged from the old one.
    /// </summary>
    public override void Analysis(JsonData value, Dictionary<string, string> obj)
    {
        ModelData m = FrameCore.instance.Model.getModel<ModelData>();
        AdvenInfoVO vo = AdvenInfoVO.createVO(value);

        m.advenInfo = vo;
    }
}

/// <summary>
/// 服务器数据9 - 9004 冒险事件结果
/// </summary>
public class AdvenResultDecoding : DataDecoding
{
    public AdvenResultDecoding() : base() { }

    /// <summary>
    /// Both times are overwritten. Gold and Diam are added as amounts, while Capacity,
    /// PerMinuteDrop and Shovel are overwritten as totals. For example, Gold 100 plus "Gold": 25
    /// gives 125, but "Shovel": 2 sets Shovel to 2.
    /// </summary>
    public override void Analysis(JsonData value, Dictionary<string, string> obj)
    {
        ModelData m = FrameCore.instance.Model.getModel<ModelData>();

        m.eventTime = int.Parse(value["Time"].ToString());
        m.maxEventTime = int.Parse(value["AllTime"].ToString());

        if (Unit.hasKey(value, "RewardData"))
        {
            m.rewardList = RewardVO.createVoList(value["RewardData"].ToString());
            m.rewardMsg = Unit.hasKey(value, "Msg") ? value["Msg"].ToString() : string.Empty;
            // The node alert opens first, and its callback opens Alert_Reward. The reward alert
            // therefore shows only after the node alert calls the callback it was given.
            FrameCore.instance.openView<Alert_OpenDungeonNode>();

            FrameCore.instance.View.getView<Alert_OpenDungeonNode>().SetData(m.advenVO, (() => {
                FrameCore.instance.openView<Alert_Reward>();
            }));
        }

        // The new hero is appended without checking for a duplicate Id, then announced through
        // Alert.newItem.
        if (Unit.hasKey(value, "Hero"))
        {
            var vo = HeroVO.createVO(value["Hero"]);
            m.heroList.Add(vo);
            Alert.newItem(vo, "新的英雄");
        }
        if (Unit.hasKey(value, "Gold"))
        {
			m.user.Gold += int.Parse(value["Gold"].ToString());
        }
		if (Unit.hasKey(value, "Diam"))
		{
			m.user.Diam += int.Parse(value["Diam"].ToString());
		}
		if (Unit.hasKey(value, "Capacity"))
        {
			m.user.Capacity = int.Parse(value["Capacity"].ToString());
        }
		if (Unit.hasKey(value, "PerMinuteDrop"))
        {
			m.user.PerMinuteDrop = int.Parse(value["PerMinuteDrop"].ToString());
        }
		if (Unit.hasKey(value, "Shovel"))
        {
			m.user.Shovel = int.Parse(value["Shovel"].ToString());
        }

        // When the request had no "operation" key, the current event is taken off the list and
        // advenVO is cleared. The "ServerData_9002" event then lets listeners refresh. m.advenVO
        // must not be null on this path, because its Id is read.
        if (!obj.ContainsKey("operation"))
        {
            for (int i = 0; i < m.advenEventList.Count; i++)
            {
                if (m.advenEventList[i].Id == m.advenVO.Id)
                {
                    m.advenEventList.RemoveAt(i);
                }
            }
			// List.Remove compares with Equals and returns false if the entry is already gone, so
			// this is harmless after the Id loop.
			m.advenEventList.Remove(m.advenVO);
			m.advenVO = null;

            FrameCore.instance.dispatchEvent("ServerData_9002", null);
        }
    }
}

/// <summary>
/// 服务器数据9 - 9005 冒险事件结束
/// </summary>
public class AdvenEndDecoding : DataDecoding
{
    public AdvenEndDecoding() : base() { }

    /// <summary>
    /// Nothing is read from the reply. The selected event is dropped, advenVO is cleared, and a
    /// fresh event list is requested through 9002.
    /// </summary>
    public override void Analysis(JsonData value, Dictionary<string, string> obj)
    {
        ModelData m = FrameCore.instance.Model.getModel<ModelData>();
    
        m.advenEventList.Remove(m.advenVO);
        m.advenVO = null;
        FrameCore.instance.call("9002", null, null, null);
    }
}

/// <summary>
/// 服务器数据9 - 9007 切换冒险
/// </summary>
public class AdvenSwitchDecoding : DataDecoding
{
    public AdvenSwitchDecoding() : base() { }

    /// <summary>
    /// AdvenId is stored before 9001 and 9002 are requested, so those requests run after the switch
    /// is recorded. Both NewValue checks dispatch the same View_NewPlayer.ClickTarget event, for
    /// two different NewValue values.
    /// </summary>
    public override void Analysis(JsonData value, Dictionary<string, string> obj)
    {
        ModelData m = FrameCore.instance.Model.getModel<ModelData>();

        m.user.AdvenId = int.Parse(value["AdvenId"].ToString());

        FrameCore.instance.call("9001", null, null, null);
        FrameCore.instance.call("9002", null, null, null);
        if (m.user.NewValue == 1004)
        {
            FrameCore.instance.dispatchEvent(View_NewPlayer.ClickTarget, null);
        }
        if (m.user.NewValue == 11003)
        {
            FrameCore.instance.dispatchEvent(View_NewPlayer.ClickTarget, null);
        }
	}
}

/// <summary>
/// 服务器数据9 - 9008 战斗结果
/// </summary>
public class BattleResultDecoding : DataDecoding
{
    public BattleResultDecoding() : base() { }

    /// <summary>
    /// Both the parsed BattleInfo and the raw reply are kept. Times are overwritten and rewardList
    /// is replaced. A NewAdven is appended only if no adventure with its Id exists.
    /// </summary>
    public override void Analysis(JsonData value, Dictionary<string, string> obj)
    {
        ModelData m = FrameCore.instance.Model.getModel<ModelData>();

        m.eventTime = int.Parse(value["Time"].ToString());
        m.maxEventTime = int.Parse(value["AllTime"].ToString());
        m.battleInfo = BattleInfo.createVO(value);
        m.battleJsonData = value;
        
        if (Unit.hasKey(value, "RewardData"))
        {
            m.rewardList = RewardVO.createVoList(value["RewardData"].ToString());
            // The loop scans battleInfo.rewardList, which BattleInfo.createVO built, not the
            // m.rewardList set just above. Each item reward whose ID is the MaterialEnums.探险币
            // value lowers Gold by its Count. For example, Gold 200 with one such reward of Count
            // 30 leaves 170.
            for(int i = 0;i< m.battleInfo.rewardList.Count; i++)
            {
                if(m.battleInfo.rewardList[i].type == (int)DeBugProject.Enums.RewardEnum.物品&& m.battleInfo.rewardList[i].ID == (int)DeBugProject.Enums.MaterialEnums.探险币)
                {
                    m.user.Gold -= m.battleInfo.rewardList[i].Count;
                }
            }
        }
        if (Unit.hasKey(value, "NewAdven"))
        {
            AdvenVO vo = AdvenVO.createVO(value["NewAdven"]);
            if (!m.advenList.Any(k => k.Id == vo.Id))
            {
                m.advenList.Add(vo);
            }
        }
    }
}

/// <summary>
/// 服务器数据9 - 9998 战斗信息
/// </summary>
public class BattleInfoDecoding : DataDecoding
{
    public BattleInfoDecoding() : base() { }

    /// <summary>
    /// Only battleInfo is replaced here. Unlike 9008, neither the raw JSON nor the times are
    /// touched.
    /// </summary>
    public override void Analysis(JsonData value, Dictionary<string, string> obj)
    {
        ModelData m = FrameCore.instance.Model.getModel<ModelData>();
        m.battleInfo = BattleInfo.createVO(value);
    }
}

#endregion


#region other
/// <summary>
/// 服务器数据9999
/// </summary>
public class UserInfoDecoding : DataDecoding
{
    public UserInfoDecoding() : base() { }

    /// <summary>
    /// NewValue is raised to at least 1001. For example, 0 becomes 1001, while 1500 stays 1500.
    /// </summary>
    public override void Analysis(JsonData value, Dictionary<string, string> obj)
    {
        ModelData m = FrameCore.instance.Model.getModel<ModelData>();
        m.user.UserName = value["UserName"].ToString();
        m.user.Gender = int.Parse(value["Gender"].ToString());
        m.user.NewValue = int.Parse(value["NewValue"].ToString());
        m.user.NewValue = Math.Max(m.user.NewValue, 1001);
    }
}
#endregion

#endregion


#region 数据格式化
//训练所		

/// <summary>
/// 技能疫总值
/// </summary>
public class YiZhuanDecoding : DataDecoding
{
    public YiZhuanDecoding () {
	}

	/// <summary>
	/// All counters, skills, colours and bonuses are copied into Model_YiZhuan, then type is
	/// derived in order: 2 when both skills are above 0; 1 when skill1 is above 0 and skill2 is
	/// exactly 0; 3 when AddBHP + AddBATK is above 0; otherwise 4. For example, skill1 0, skill2 5
	/// and no bonus gives 4, while the same skills with AddBHP 10 give 3.
	/// </summary>
	public override void Analysis(JsonData value,Dictionary<string,string> obj)
	{
        Model_YiZhuan m1 = FrameCore.instance.Model.getModel<Model_YiZhuan>();
        ModelData m = FrameCore.instance.Model.getModel<ModelData>();

        m1.allcount = int.Parse(value["Yzzs"].ToString());
        m1.count = int.Parse(value["NeedYzzs"].ToString());
        m1.time = int.Parse(value["Time"].ToString());
        m1.skill1 = int.Parse(value["Skill1"].ToString());
        m1.skill2 = int.Parse(value["Skill2"].ToString());
        m1.Color1 = int.Parse(value["Color1"].ToString());
        m1.Color2 = int.Parse(value["Color2"].ToString());
        m1.Color3 = int.Parse(value["Color3"].ToString());
        m1.Color4  = int.Parse(value["Color4"].ToString());
        m1.AddBATK = int.Parse(value["AddBATK"].ToString());
        m1.AddBHP = int.Parse(value["AddBHP"].ToString());

        if (m1.skill2 > 0 && m1.skill1 > 0)
        {
            m1.type = 2;
        }
        else if (m1.skill1 > 0 && m1.skill2 == 0)
        {
            m1.type = 1;
        }
        else if (m1.AddBHP + m1.AddBATK > 0)
        {
            m1.type = 3;
        }
        else
        {
            m1.type = 4;
        }

        // The reply's hero is parsed into a temporary HeroVO. Its values are copied onto the first
        // local hero with the same Id. If no local hero matches, nothing in heroList changes.
        HeroVO heroVO = HeroVO.createVO(value["Hero"]);
		HeroVO vo;

		for (int i = 0; i < m.heroList.Count; i++)
		{
		    vo = m.heroList [i];
            if (vo.Id == heroVO.Id)
			{
                updateYizhuanData(vo, heroVO);
				break;
			}
		}
	}

    /// <summary>
    /// Only base attack and HP, the four colours, Skill and the skill list are copied. All other
    /// fields of vo keep their values.
    /// </summary>
    public void updateYizhuanData(HeroVO vo, HeroVO yzvo)
    {
        vo.BATK = yzvo.BATK;
        vo.BHP = yzvo.BHP;

        vo.Color1 = yzvo.Color1;
        vo.Color2 = yzvo.Color2;
        vo.Color3 = yzvo.Color3;
        vo.Color4 = yzvo.Color4;

        vo.Skill = yzvo.Skill;
        vo.updateSkillList(yzvo.skillList);
    }
}

/// <summary>
/// 技能疫总值
/// </summary>
public class YiZhuanCountDecoding : DataDecoding
{
    public YiZhuanCountDecoding() {
    }

    /// <summary>
    /// Only the three counters are refreshed. type, skills, colours and bonuses keep the values
    /// from the last 4010 reply.
    /// </summary>
    public override void Analysis(JsonData value, Dictionary<string, string> obj)
    {
        Model_YiZhuan m = FrameCore.instance.Model.getModel<Model_YiZhuan>();

        m.allcount = int.Parse(value["Yzzs"].ToString());
        m.count = int.Parse(value["NeedYzzs"].ToString());
        m.time = int.Parse(value["Time"].ToString());
    }
}

/// <summary>
/// 英雄 筛选
/// </summary>
public class Model_Hero : modelBase
{
    /// <summary>
    /// These are filter and sort settings for hero lists, and sortid starts at 9.
    /// </summary>
    public int power, will, keen, gene1, gene2, ismain, sortid = 9;
    public string skill = string.Empty, job = string.Empty;

    public List<int> FormatHero = new List<int>();
}

//交易所

/// <summary>
/// 玩家之前玩家英雄数据
/// </summary>
public class Model_Player : modelBase
{
    public List<HeroVO> HerosList;

    /// <summary>
    /// Each call builds a new list instead of clearing the old one, so any reference held to the
    /// earlier HerosList keeps its old contents.
    /// </summary>
    public void setHerosList(JsonData heros)
    {
        HerosList = new List<HeroVO>();
        for (int i = 0; i < heros.Count; i++)
            HerosList.Add(HeroVO.createVO(heros[i]));
    }
}

/// <summary>
/// 训练所指定训练者筛选
/// </summary>
public class Model_Train : modelBase
{
    public int indexid;
    public int indextype;
    public int indexprice;
    public HeroVO indexhero;

    public int power, will, keen, pricetype, sortid = 2;
    public string skill = string.Empty, job = string.Empty;

    public List<TrainHeroVO> tutorlist = new List<TrainHeroVO>();
    public int tutorType = 1;
    public bool newTutor;
    /// <summary>
    /// An entry is ignored if the list already holds one whose hero is == to vo.hero. This keeps at
    /// most one entry per hero.
    /// </summary>
    public void addTutor(TrainHeroVO vo)
    {
        for (int i = 0; i < tutorlist.Count; i++)
            if (tutorlist[i].hero == vo.hero)
            {
                return;
            }

        tutorlist.Add(vo);
    }

    /// <summary>
    /// Only the first entry whose hero is == to vo.hero is removed, and the method returns straight
    /// after.
    /// </summary>
    public void removeTutor(TrainHeroVO vo)
    {
        for (int i = 0; i < tutorlist.Count; i++)
            if (tutorlist[i].hero == vo.hero)
            {
                tutorlist.RemoveAt(i);
                return;
            }
    }

    /// <summary>
    /// A null hero returns false at once, without scanning the list.
    /// </summary>
    public bool hasTutor(HeroVO vo)
    {
        if (vo == null) return false;

        foreach (TrainHeroVO item in tutorlist)
            if (item.hero == vo) return true;

        return false;
    }
}

/// <summary>
/// 市场 筛选
/// </summary>
public class Model_Market : modelBase
{
    public int power, will, keen, pricetype, sortid = 2;
    public string skill = string.Empty, job = string.Empty;

    public int elv = 1;
    public string etype = string.Empty;
}

/// <summary>
/// 筛选
/// </summary>
public class Model_YiZhuan : modelBase
{
    public int time, count, skill1, skill2, AddBHP, AddBATK;
    /// <summary>
    /// Before any 4010 or 4011 reply, allcount reads 9, type reads 1 and all four colours read 1.
    /// </summary>
    public int allcount = 9, type = 1, Color1 = 1, Color2 = 1, Color3 = 1, Color4 = 1;
}

/// <summary>
/// 报名台Model_Pub
/// </summary>
public class Model_Pub : modelBase
{
    public PubSortData indexSort;
    public int indexPage = 1;
    public PubSortData DefaultSort = new PubSortData(1, 2);
    public PubSortData AltSort = new PubSortData(2,1);

    public List<HeroVO> daimList = new List<HeroVO>();
    public List<HeroVO> goldList = new List<HeroVO>();

    /// <summary>
    /// Page 1 selects DefaultSort (type 1, sortid 2), and any other page selects AltSort (type 2,
    /// sortid 1). indexSort points at one of these shared instances, so filter edits made through
    /// it stay with that page when switching back and forth.
    /// </summary>
    public void setIndexPage(int page)
    {
        indexPage = page;
        if (page == 1) indexSort = DefaultSort;
        else indexSort = AltSort;
    }
}

public class PubSortData
{
    public int power, will, keen, type = 1, sortid= 2;
    public string skill = string.Empty, job = string.Empty;

    /// <summary>
    /// sd defaults to 1 and replaces the field's initial value of 2. So new PubSortData(3) ends up
    /// with type 3 and sortid 1.
    /// </summary>
    public PubSortData(int t,int sd = 1)
    {
        this.type = t;
        this.sortid = sd;
    }
}

/// <summary>
/// 锻造弹出
/// </summary>
public class Model_Smith : modelBase
{
    public ForgescrollVO indexvo;
    public List<ForgescrollVO> list;
    public View_SMithPageNode indexPageNode;
	public int type = 1;
    public string typename = string.Empty;
}

/// <summary>
/// 玩家主数据
/// </summary>
public class ModelData : modelBase
{
    public UserVO user = new UserVO();

    public List<HeroVO> heroList = new List<HeroVO>();
    public List<HeroVO> pubHerolist = new List<HeroVO>();
    public List<TrainHeroVO> trainherolist = new List<TrainHeroVO>();
    public List<FriendVO> Friendlist = new List<FriendVO>();
    public List<HeroVO> FriendHerolist = new List<HeroVO>();
    public List<HeroVO> heroMentorList = new List<HeroVO>();
    public List<HeroVO> heroDiscipleList = new List<HeroVO>();
    public List<TrainHeroVO> marketHeroList = new List<TrainHeroVO>();
    public List<TrainHeroVO> marketEquipList = new List<TrainHeroVO>();
    public List<EquipmentVO> EquipmentList = new List<EquipmentVO>();
    public List<MaterialVO> MaterialList = new List<MaterialVO>();
    public List<ForgescrollVO> fslist = new List<ForgescrollVO>();
    public List<MsgCenterVO> MsgCenterList = new List<MsgCenterVO>();

    public List<AdvenVO> advenList = new List<AdvenVO>();
    public List<AdvenEventVO> advenEventList = new List<AdvenEventVO>();
    public List<RewardVO> rewardList = new List<RewardVO>();

    public int pubTime, pubFreeTime, PubMessage, PubDiscount;
    public bool NewMail;

    public float maxEventTime = 1f;
    public int eventTime;
    public AdvenEventVO advenVO;
    public AdvenInfoVO advenInfo;
    public int TrainGold, TrainDiam;

    public int FormatHeroType = 1;

    public int ForgeTime;
    public EquipmentVO ForgeEquip;
    public string rewardMsg = string.Empty;
    public string rewardTitle = string.Empty;

    public BattleInfo battleInfo;
    public JsonData battleJsonData;
    public ScienceVO science;
    public HeroVO previewHero;
	public HeroVO newTrainHero;
    public HeroVO pubindexHerovo;
    public HeroVO HeroindexVO;
    public TrainHeroVO MarketNodeVO;
    public FriendVO FriendVO;
    public EquipmentVO EquipVO;

    public bool pubnewHero, heronewHero, marketnewHero, marketnewEquip, newFriend, newFriendHero,newMsg;

    /// <summary>
    /// Each call advances every timer by one step. Pub heroes' Time goes up and DropTime goes down
    /// with no floor. pubTime, pubFreeTime and eventTime stop at 0.
    /// </summary>
    public override void timeRun()
    {
        for (int i = 0; i < pubHerolist.Count; i++)
        {
            pubHerolist[i].Time++;
            pubHerolist[i].DropTime--;
        }

        if (pubTime > 0) pubTime--;
        if (pubFreeTime > 0) pubFreeTime--;
        if (eventTime > 0) eventTime--;

        // MatingTime has no floor, and the event fires only on the call where it lands exactly on
        // 0. For example, 1 becomes 0 and dispatches "UpHeroList"; the next call gives -1 and
        // dispatches nothing.
        foreach (HeroVO item in heroList)
        {
            item.MatingTime--;
            if (item.MatingTime == 0)
            {
                FrameCore.instance.dispatchEvent("UpHeroList", null);
            }
        }

        foreach (HeroVO item in FriendHerolist)
        {
            item.MatingTime--;
            if (item.MatingTime == 0)
            {
                FrameCore.instance.dispatchEvent("UpFriendHeroList", null);
            }
        }

        foreach (AdvenEventVO item in advenEventList)
        {
            // Only events whose CId is one of the two AdvenID members count down BattleTime.
            if (item.CId == (int)DeBugProject.Enums.AdvenID.违禁品交易事件 || item.CId == (int)DeBugProject.Enums.AdvenID.魔鬼的交易)
            {
                item.BattleTime--;
            }
        }

        // An adventure with at least 3 wins that is not the current AdvenId loses 0.5 EventTime
        // per call. 9001 is requested when EventTime is in [0, 0.2) before the decrement. For
        // example, starting at 1.0 the steps are 1.0, 0.5 and 0.0; at 0.0 a request is sent and
        // the value drops to -0.5, after which no further request follows.
        foreach (AdvenVO item in advenList)
        {
            if (item.WinCount >= 3 && item.CId != user.AdvenId)
            {
                if (item.EventTime >= 0 && item.EventTime - 0.2f < 0)
                {
                    FrameCore.instance.call("9001", null, null, null);
                }
                item.EventTime -= 0.5f;
            }
        }
    }
}

#endregion

#region 弹出窗口静态类

/// <summary>
/// 弹出窗口静态类
/// </summary>
public class Alert
{
    /// <summary>
    /// This is shorthand for the framework singleton used by every helper below.
    /// </summary>
    static wage.FrameCore core { get { return wage.FrameCore.instance; } }

    /// <summary>
    /// 弹出提示窗口View
    /// </summary>
    /// <param name="title"></param>
    /// <param name="txt"></param>
    /// <param name="callBack"></param>
    /// <param name="okLabel"></param>
    public static void showTextAlert(string title = "",string txt = "",Action callBack=null,string okLabel = "确定")
    {
        // The view must be opened before getView is called, so that setData reaches the instance
        // that is showing. okLabel defaults to "确定", and callBack may stay null.
        core.openView<Alert_showTxt>();
        core.View.getView<Alert_showTxt>().setData(title, txt, callBack, okLabel);
    }

    /// <summary>
    /// 弹出提示窗口View
    /// </summary>
    /// <param name="title"></param>
    /// <param name="vo"></param>
    public static void newItem(VO vo, string title = "")
    {
        // The VO is passed as given, and title defaults to an empty string.
        core.openView<Alert_NewItem> ();
		core.View.getView<Alert_NewItem> ().setData (vo, title);
	}

    /// <summary>
    /// 弹出购买提示面板
    /// </summary>
    /// <param name="title"></param>
    /// <param name="msg"></param>
    /// <param name="iconType"></param>
    /// <param name="count"></param>
    /// <param name="callBack"></param>
    public static void Exchange(string title, string msg, int iconType, int count, Action callBack = null)
	{
        core.openView<Alert_Exchange>();
        core.View.getView<Alert_Exchange>().setData(title, msg, iconType, count, callBack);

    }

    /// <summary>
    /// 出售物品确认窗口
    /// </summary>
    /// <param name="callBack"></param>
    /// <param name="title"></param>
    public static void SellItem(Action<int, int> callBack, string title,int type)
	{
        // The callback receives two ints from the sell dialog. What they mean is decided by
        // Alert_SellItem.
        core.openView<Alert_SellItem>();
        core.View.getView<Alert_SellItem>().setData(callBack, title, type);
    }

    /// <summary>
    /// 购买好友雇佣兵面板
    /// </summary>
    /// <param name="vo"></param>
    /// <param name="friendName"></param>
    /// <param name="price"></param>
    /// <param name="priceType"></param>
    public static void BuyFriendHero(HeroVO vo, string friendName, int price, int priceType)
	{
        core.openView<Alert_BuyFriendHero>();
        core.View.getView<Alert_BuyFriendHero>().setData(vo, friendName, price, priceType);
    }

    /// <summary>
    /// 添加好友面板
    /// </summary>
    public static void AddFriend()
	{
        // No data is set here. Alert_AddFriend clears its own input when it opens.
        core.openView<Alert_AddFriend>();
	}

    /// <summary>
    /// 退役提示
    /// </summary>
    /// <param name="callBack"></param>
    public static void TuiYi(Action callBack)
	{
        core.openView<Alert_TuiYi>();
        core.View.getView<Alert_TuiYi>().setData(callBack);
    }

    /// <summary>
    /// 退役结果展示
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="value"></param>
    public static void TuiYiResult(HeroVO hero,JsonData value)
	{
        core.openView<Alert_TuiYiReSult>();
        core.View.getView<Alert_TuiYiReSult>().setData(hero, value);
    }

    /// <summary>
    /// 回收装备展示
    /// </summary>
    public static void EesolveEquip(EquipmentVO equip, Action callBack)
	{
        core.openView<Alert_EesolveEquip>();
        core.View.getView<Alert_EesolveEquip>().setData(equip, callBack);
    }

	public static void ChangeLeaderSkill(ScienceSkillVO skillvo)
	{
        core.openView<Alert_SelectLeaderSkill>();
        core.View.getView<Alert_SelectLeaderSkill>().setData(skillvo);
    }

	public static void TechLevel(ScienceNodeVO vo, Action callBack)
	{
        core.openView<Alert_TechLevel>();
        core.View.getView<Alert_TechLevel>().setData(vo, callBack);
    }
		
	public static void TechLevel2(ScienceNodeVO vo, Action callBack)
	{
        core.openView<Alert_TechLevel2>();
        core.View.getView<Alert_TechLevel2>().setData(vo, callBack);
    }

	public static void TechResearch(int price1, int price2)
	{
        core.openView<Alert_TechResearch>();
        core.View.getView<Alert_TechResearch>().setData(price1, price2);
    }

	public static void TechResetPoint()
	{
        core.openView<Alert_TechResetPoint>();
    }

    /// <summary>
    /// Each entry of value is parsed as an int. It is added both to the list handed to the alert
    /// and to the static View_TechPage2.newTag, so newTag keeps the ids after the alert closes. An
    /// empty array still opens the alert, with an empty list.
    /// </summary>
    public static void unLockSkill(JsonData value)
    {
        List<int> list = new List<int>();
        for (int i = 0; i < value.Count; i++)
		{
            list.Add(int.Parse(value[i].ToString()));
            View_TechPage2.newTag.Add(list[list.Count - 1]);
        }
        core.openView<Alert_unLockSkill>();
        core.View.getView<Alert_unLockSkill>().setData(list);
    }
}

/// <summary>
/// 添加好友
/// </summary>
public class Alert_AddFriend : AlertBase
{
    public InputField InputField_Name { get; set; }

    /// <summary>
    /// These set the layer the popup is shown on and the resource path its UI is loaded from.
    /// </summary>
    protected override void initialize()
    {
        _LayerID = PanelLayer.Alert;
        uiPath = "Public/Alerts/Alert_AddFriend";
    }

    /// <summary>
    /// The name field is cleared each time the popup opens, so an earlier entry never carries over.
    /// </summary>
    protected override void onOpen()
    {
        InputField_Name.text = string.Empty;
	}

    /// <summary>
    /// An empty name only shows a message and sends nothing. Otherwise request 6001 is sent with
    /// the typed name under "name", and sendHandler is handed to Core.call as its callback.
    /// </summary>
    protected override void okClick()
    {
        if (string.IsNullOrEmpty(InputField_Name.text))
        {
            Core.Msg.addMsg("请输入好友名字");
            return;
        }
        Core.call("6001", new Dictionary<string, string> { { "name", InputField_Name.text } }, sendHandler, null);
    }

    void sendHandler()
    {
        Core.Msg.addMsg("请求已发出");
        closeView();
    }
}
#endregion      
