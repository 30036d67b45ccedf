/*
 * Checks, command by command, how decoded server replies change the shared model, H.M, and the
 * config tables. For each command the tests check the resulting lists, counters and opened views.
 * Several tests send the same command twice and run a frame of 0.6 s or more in between, because a
 * repeat within half a second is dropped. Views are found with H.View and their texts read with
 * H.Texts, and where a test needs a different tutorial state it alters NewValue in the login
 * reply.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using wage;
using Xunit;

public class ConfigTests
{
    [Fact]
    public void Tables_arrive_typed_with_a_reply_and_are_found_by_ID_and_by_keys()
    {
        H.Boot();
        string cfg = "{'ret':0,'config':{'" + Config.HeroProfession + "':[{'ID':3,'Name':'骑士','Extra':1}],'unknown':[{'ID':1}]}}";
        H.Call("1106", cfg);
        // The same table sent with two replies is appended, not merged, so two rows with ID 3 are
        // kept.
        H.Call("4007", cfg);
        List<APIBase> rows = Config.instance.getApiList(Config.HeroProfession);
        Assert.Equal(2, rows.Count);
        HeroProfessionAPI row = Assert.IsType<HeroProfessionAPI>(Config.instance.getApiNode(Config.HeroProfession, 3));
        // The Extra column is not among the row's keys.
        Assert.Equal(("骑士", false), (row.Name, row.Key.ContainsKey("Extra")));
        // A lookup by several keys matches only when every named value is equal; a Name of "x"
        // finds nothing.
        Assert.Same(row, Config.instance.getApiNode(Config.HeroProfession, new List<string> { "ID", "Name" }, new List<object> { 3, "骑士" }));
        Assert.Null(Config.instance.getApiNode(Config.HeroProfession, new List<string> { "ID", "Name" }, new List<object> { 3, "x" }));
        Assert.Null(Config.instance.getApiNode(Config.HeroProfession, 4));
        // An unknown table name gives an empty list rather than null.
        Assert.Empty(Config.instance.getApiList("unknown"));
        // Reset empties every table, so the rows added above are gone.
        Config.instance.Reset();
        Assert.Empty(Config.instance.getApiList(Config.HeroProfession));
    }
}

public class LoginTests
{
    [Fact]
    public void Login_and_user_commands_fill_the_user()
    {
        H.Boot(H.Login.Replace("'NewValue':99999", "'NewValue':0,'PerMinuteDrop':4"));
        UserVO u = H.M.user;
        // The login reply's NewValue of 0 is read back as 1001 once boot is done.
        Assert.Equal((100, 20, 1001, 4, "s"), (u.Gold, u.Iron, u.NewValue, u.PerMinuteDrop, u.Skin));
        H.Call("9999", "{'ret':0,'data':{'UserName':'q','Gender':2,'NewValue':5}}");
        // The 9999 reply sets name and gender, but its NewValue of 5 does not lower 1001.
        Assert.Equal(("q", 2, 1001), (u.UserName, u.Gender, u.NewValue));
        H.Call("1002", "{'ret':0,'data':{'Wallet':9}}");
        Assert.Equal(9, u.Wallet);
        H.Call("1003", "{'ret':0,'data':{'Gold':150}}");
        // A 1003 reply with Gold 150 leaves Gold at its login value of 100, clears Wallet, and
        // gives getGold 50.
        Assert.Equal((50, 0, 100), (u.getGold, u.Wallet, u.Gold));
    }

    [Fact]
    public void A_finished_tutorial_is_not_opened()
    {
        H.Boot();
        // The default login keeps NewValue 99999, so no tutorial view is made.
        Assert.Null(H.View<View_NewPlayer>());
    }
}

public class MailTests
{
    [Fact]
    public void Mail_flags_lists_claims_and_removes_messages()
    {
        H.Boot();
        ModelData m = H.M;
        H.Call("2001", "{'ret':0,'data':[0,1]}");
        // The data [0,1] raises the new-mail flag.
        Assert.True(m.NewMail);
        H.Call("2003", "{'ret':0,'data':[{'Id':1,'Type':2,'Data1':'a'},{'Id':2},{'Id':3}]}");
        H.Call("6004", "{'ret':0}", H.F("id", "3"));
        // This frame lets the second 2003 get past the half-second repeat filter.
        Engine.RunFrame(0.6f);
        H.Call("2003", "{'ret':0,'data':[{'Id':1,'IsGet':1}]}");
        // Message 3 was removed by 6004; the second 2003 names only Id 1 and adds nothing new.
        Assert.Equal(new[] { 1, 2 }, m.MsgCenterList.Select(v => v.Id));
        // The entry already listed for Id 1 keeps its Type, Data1 and IsGet of 0 even though the
        // second reply says IsGet 1.
        Assert.Equal((2, "a", 0), (m.MsgCenterList[0].Type, m.MsgCenterList[0].Data1, m.MsgCenterList[0].IsGet));
        H.Call("1004", "{'ret':0,'data':{'Gold':300,'Diam':40,'RewardData':'2|5|1'}}", H.F("id", "1"));
        // Claiming message 1 marks it as taken and sets Gold and Diam from the reply.
        Assert.Equal((1, 300, 40), (m.MsgCenterList[0].IsGet, m.user.Gold, m.user.Diam));
        Assert.Contains("获得礼物\n2|5|1", H.Texts(H.View<Alert_Reward>()));
        Assert.Contains("Msg: 领取成功", H.Screen);
        H.Call("6002", "{'ret':0}", H.F("id", "2"));
        // 6002 removes message 2, leaving only message 1.
        Assert.Single(m.MsgCenterList);
    }
}

public class ScienceTests
{
    /// <summary>
    /// Two tech nodes and one lead skill, shared by the 1101, 1102 and 1107 replies.
    /// </summary>
    const string Tech = "'Srp':7,'Gold':1,'Iron':2,'UseSrp':3,'NewSkill':1,'TechList':[[1,2,1],[4,1,2]],'LeadSkill':[[5,1]]";

    [Fact]
    public void A_tech_result_rebuilds_science_and_shows_rewards_and_new_skills()
    {
        // With NewValue 13003 the 1101 reply carries the tutorial on to 99999.
        H.Boot(H.Login.Replace("99999", "13003"));
        H.Call("1101", "{'ret':0,'data':{" + Tech + ",'Gold2':60,'Iron2':5,'Capacity':9,'RewardData':'1|1000003|1','Msg':'m','GetSkill':[11,12]}}");
        ModelData m = H.M;
        Assert.Equal((7, 2, 1), (m.science.Srp, m.science.nodelist.Count, m.science.skilllist[0].type));
        // User Gold and Iron come from Gold2 and Iron2 (60 and 5), not from the tech's own Gold 1
        // and Iron 2.
        Assert.Equal((60, 5, 9), (m.user.Gold, m.user.Iron, m.user.Capacity));
        Assert.Equal(("获得科技点!", "m", 99999), (m.rewardTitle, m.rewardMsg, m.user.NewValue));
        // newTag is static and outlives a single test, so only its last two entries are compared.
        Assert.Equal(new[] { 11, 12 }, View_TechPage2.newTag.Skip(View_TechPage2.newTag.Count - 2));
        Assert.True(H.View<Alert_unLockSkill>().isShow);
        H.Call("1102", "{'ret':0,'data':{" + Tech + ",'RewardData':'1|5|1,1|1000003|1'}}");
        // A reply without Gold2 leaves Gold at 60, and the reward title is cleared.
        Assert.Equal(("", 60), (m.rewardTitle, m.user.Gold));
        H.Call("1104", "{'ret':0,'data':{'Srp':1,'Gold':0,'Iron':0,'UseSrp':0,'NewSkill':0}}");
        // A reply without TechList leaves the node list empty.
        Assert.Empty(m.science.nodelist);
        H.Call("1107", "{'ret':0,'data':{" + Tech + "}}");
        H.Call("1106", "{'ret':0,'data':{'Srp':1}}");
        // The 1106 reply with Srp 1 leaves the 7 set by 1107.
        Assert.Equal(7, m.science.Srp);
    }
}

public class RecruitTests
{
    [Fact]
    public void Recruiting_lists_hires_and_adds_heroes()
    {
        H.Boot(H.Login.Replace("99999", "4003"));
        ModelData m = H.M;
        H.Call("3001", "{'ret':0,'data':{'Time':30,'Time2':40,'List':[{'Id':1,'Name':'a'},{'Id':2}]}}");
        H.Call("3001", "{'ret':0,'data':{'Time':31,'Time2':41,'List':[{'Id':1,'Name':'b'}]}}");
        // The second list does not rename the listed hero 1 or drop hero 2, but both times come
        // from it: 31 and 41.
        Assert.Equal((31, 41, 2, "a"), (m.pubTime, m.pubFreeTime, m.pubHerolist.Count, m.pubHerolist[0].Name));
        m.PubDiscount = 5;
        H.Call("3002", "{'ret':0,'data':{'Msg':3,'Gold':1}}");
        // A 3002 result with Msg 3 leaves Gold at 100 and keeps the discount of 5.
        Assert.Equal((3, 100, 5), (m.PubMessage, m.user.Gold, m.PubDiscount));
        // This frame lets the second 3002 past the half-second repeat filter.
        Engine.RunFrame(0.6f);
        H.Call("3002", "{'ret':0,'data':{'Msg':4,'Gold':1,'Capacity':2,'Diam':3,'Hero':{'Id':9,'Skill':'3,4'}}}");
        // With a hero, Gold becomes 1, the discount is cleared to 0, and the new hero is first in
        // the list.
        Assert.Equal((1, 0, 9), (m.user.Gold, m.PubDiscount, m.heroList[0].Id));
        // The hero's Skill string "3,4" becomes the skill list [3, 4].
        Assert.Equal(new[] { 3, 4 }, m.heroList[0].skillList);
        H.Call("3003", "{'ret':0,'data':{'Capacity':7,'Time2':8,'Hero':{'Id':10,'Name':'新'}}}");
        // The 3003 hero also goes to the front, and the tutorial moves from 4003 to 99999.
        Assert.Equal((7, 8, 10, 99999), (m.user.Capacity, m.pubFreeTime, m.heroList[0].Id, m.user.NewValue));
        Assert.Equal("获得新英雄!|新|", H.Texts(H.View<Alert_NewItem>()));
    }
}

public class HeroTests
{
    [Fact]
    public void Hero_commands_keep_the_hero_lists()
    {
        H.Boot();
        ModelData m = H.M;
        H.Call("4001", "{'ret':0,'data':[{'Id':1,'Name':'a'},{'Id':2}]}", H.F());
        Engine.RunFrame(0.6f);
        H.Call("4001", "{'ret':0,'data':[{'Id':3}]}", H.F("id", "5"));
        // Without an id the two heroes fill the player's list; with id 5 the hero goes to the
        // friend list instead.
        Assert.Equal((2, 3), (m.heroList.Count, m.FriendHerolist[0].Id));
        H.Call("4002", "{'ret':0,'data':{'Gold':1,'Capacity':2,'Diam':3,'Hero':{'Id':4}}}");
        // The trained hero is inserted at the front, and it is the very object stored as
        // newTrainHero.
        Assert.Same(m.newTrainHero, m.heroList[0]);
        m.HeroindexVO = m.heroList[1];
        H.Call("4003", "{'ret':0,'data':{'Capacity':6}}");
        // heroList[1] was hero 1, named "a", and 4003 removes it, leaving heroes 4 and 2.
        Assert.Equal(new[] { 4, 2 }, m.heroList.Select(h => h.Id));
        Assert.Equal(6, m.user.Capacity);
        Assert.StartsWith("a|", H.Texts(H.View<Alert_TuiYiReSult>()));
        H.Call("4004", "{'ret':0,'data':{'Gold':11,'Diam':12}}");
        Assert.Equal((11, 12), (m.TrainGold, m.TrainDiam));
        H.Call("4005", "{'ret':0,'data':{'Teacher':[{'Id':5}],'Student':[{'Id':6},{'Id':7}]}}");
        Assert.Equal((1, 2), (m.heroMentorList.Count, m.heroDiscipleList.Count));
        H.Call("4006", "{'ret':0,'data':{'Id':8}}");
        Assert.Equal(8, m.previewHero.Id);
        string train = "{'ret':0,'data':[{'Id':2,'PType':0,'Data':{'Id':2}},{'Id':9,'PType':0,'Data':{'Id':9}}]}";
        H.Call("4103", train);
        Engine.RunFrame(1);
        H.Call("4103", train);
        // After the reply is sent twice, one second apart, the list holds one entry, hero 9; there
        // is no entry for Id 2, a hero already in heroList.
        Assert.Equal(9, m.trainherolist.Single().hero.Id);
    }

    [Theory]
    [InlineData(1, 2, 0, 0, 2)]
    [InlineData(1, 0, 0, 0, 1)]
    [InlineData(0, 0, 1, 0, 3)]
    [InlineData(0, 3, 0, 0, 4)]
    public void A_transplant_sets_its_type_and_copies_stats_colours_and_skills(int s1, int s2, int hp, int atk, int type)
    {
        H.Boot();
        HeroVO own = new HeroVO { Id = 1, Name = "own" };
        H.M.heroList.Add(own);
        H.Call("4010", "{'ret':0,'data':{'Yzzs':5,'NeedYzzs':2,'Time':3,'Skill1':" + s1 + ",'Skill2':" + s2 + ",'Color1':2,'Color2':3,'Color3':4,'Color4':5,'AddBATK':" + atk + ",'AddBHP':" + hp +
            ",'Hero':{'Id':1,'Name':'new','BATK':7,'BHP':8,'Color4':5,'Skill':'6'}}}");
        Model_YiZhuan y = FrameCore.instance.Model.getModel<Model_YiZhuan>();
        Assert.Equal((type, 5, 5), (y.type, y.allcount, y.Color4));
        // The player's hero keeps its own name but takes the new BATK, BHP, Color4 and the skill
        // list [6].
        Assert.Equal(("own", 7, 8, 5, 6), (own.Name, own.BATK, own.BHP, own.Color4, own.skillList.Single()));
        H.Call("4011", "{'ret':0,'data':{'Yzzs':1,'NeedYzzs':2,'Time':3}}");
        Assert.Equal((1, 2, 3), (y.allcount, y.count, y.time));
    }
}

public class MarketTests
{
    [Fact]
    public void Locks_listings_and_purchases()
    {
        H.Boot();
        ModelData m = H.M;
        m.HeroindexVO = new HeroVO { Id = 1, Name = "a" };
        m.EquipVO = new EquipmentVO { Id = 2 };
        H.Call("5001", "{'ret':0}", H.F("ptype", "0"));
        // With ptype 0, 5001 locks the selected hero with Status 2; 5002 releases it again.
        Assert.Equal(2, m.HeroindexVO.Status);
        HeroVO hero = m.HeroindexVO;
        H.Call("5002", "{'ret':0}", H.F("ptype", "0"));
        Engine.RunFrame(0.6f);
        H.Call("5001", "{'ret':0,'data':{'Name':'b'}}", H.F("ptype", "1"));
        // With ptype 1 the equipment is locked instead, and the hero, released by 5002, keeps its
        // name.
        Assert.Equal((0, 2, "a"), (hero.Status, m.EquipVO.Status, hero.Name));
        Engine.RunFrame(0.6f);
        H.Call("5001", "{'ret':0,'data':{'Name':'b'}}", H.F("ptype", "0"));
        // A ptype 0 lock whose reply carries a Name renames the same hero object and locks it.
        Assert.Equal(("b", 2), (hero.Name, hero.Status));
        Assert.Same(hero, m.HeroindexVO);
        H.Call("5003", "{'ret':0,'data':[{'Id':1,'PType':0,'Price':5,'Type':1,'Data':{'Id':11,'Name':'h'}},{'Id':2,'PType':1,'Data':{'Id':12,'Name':'e'}},{'Id':1,'PType':0}]}");
        // The third listing repeats Id 1 with PType 0 and is not added again.
        Assert.Equal((1, 1), (m.marketHeroList.Count, m.marketEquipList.Count));
        m.MarketNodeVO = m.marketHeroList[0];
        H.Call("5004", "{'ret':0,'data':{'Gold':1,'Diam':2,'FName':'','Hero':{'Id':11}}}");
        // With an empty FName the bought hero joins the player's heroes and leaves the market
        // list.
        Assert.Equal((11, 0), (m.heroList[0].Id, m.marketHeroList.Count));
        Assert.Contains("|h|", H.Texts(H.View<Alert_NewItem>()));
        m.MarketNodeVO = m.marketEquipList[0];
        Engine.RunFrame(0.6f);
        H.Call("5004", "{'ret':0,'data':{'Gold':1,'Diam':2,'Equipment':{'Id':12}}}");
        Assert.Equal((12, 0), (m.EquipmentList[0].Id, m.marketEquipList.Count));
        Assert.Contains("|e|", H.Texts(H.View<Alert_NewItem>()));
    }

    [Fact]
    public void A_hero_bought_for_a_friend_shows_the_friend_purchase_and_is_not_added()
    {
        H.Boot();
        ModelData m = H.M;
        HeroVO h = new HeroVO { Id = 3, Name = "h" };
        m.FriendHerolist.Add(h);
        m.MarketNodeVO = TrainHeroVO.createVO(h, 1, 1, 50);
        // The non-empty FName marks a purchase for a friend.
        H.Call("5004", "{'ret':0,'data':{'Gold':1,'Diam':2,'FName':'友','Hero':{'Id':3}}}");
        Assert.Empty(m.heroList);
        Assert.Empty(m.FriendHerolist);
        // The hero is not added to the player's list, is taken off the friend list, and the alert
        // shows the friend, the hero and the price 50 given to createVO.
        Assert.StartsWith("友|h 50|", H.Texts(H.View<Alert_BuyFriendHero>()));
    }
}

public class FriendForgeTests
{
    [Fact]
    public void Friends_are_listed_once()
    {
        H.Boot();
        H.Call("6003", "{'ret':0,'data':[{'Id':1},{'Id':2},{'Id':1}]}");
        // The repeated Id 1 is listed once.
        Assert.Equal(new[] { 1, 2 }, H.M.Friendlist.Select(f => f.Id));
    }

    [Fact]
    public void The_forge_lists_scrolls_once_and_sets_its_equipment()
    {
        H.Boot();
        H.Call("7001", "{'ret':0,'data':{'Iron':5,'List':[{'ID':1},{'ID':2}]}}");
        H.Call("7003", "{'ret':0,'data':{'Iron':6,'List':[{'ID':2},{'ID':3}]}}");
        // Scroll 2 comes in both lists but is counted once: 1, 2, 3. Iron is taken from the later
        // reply.
        Assert.Equal((6, 3), (H.M.user.Iron, H.M.fslist.Count));
        H.Call("7002", "{'ret':0,'data':{'Id':4,'Durable':9}}");
        Assert.Equal(9, H.M.ForgeEquip.Durable);
    }
}

public class InventoryTests
{
    [Fact]
    public void Inventory_equip_unequip_recycle_and_repair()
    {
        H.Boot();
        ModelData m = H.M;
        H.Call("8001", "{'ret':0,'data':{'Debris':1,'Shovel':2,'Iron':3,'List':[{'Id':1,'CId':7,'Count':2}]}}", H.F("type", "4"));
        H.Call("8001", "{'ret':0,'data':{'Debris':1,'Shovel':2,'Iron':3,'List':[{'Id':1,'CId':7,'Count':5}]}}", H.F("type", "4"));
        H.Call("8001", "{'ret':0,'data':{'Debris':1,'Shovel':2,'Iron':3,'List':[{'Id':1,'Durable':3},{'Id':2},{'Id':1,'Durable':9}]}}", H.F("type", "1"));
        // A material sent again with the same Id takes the new count of 5 rather than adding to
        // it; of the repeated equipment Id 1, the first entry's Durable of 3 is kept.
        Assert.Equal((5, 2, 3), (m.MaterialList.Single().Count, m.EquipmentList.Count, m.EquipmentList[0].Durable));
        Config.instance.addConfig(LitJson.JsonMapper.ToObject("{'" + Config.HeroProfession + "':[{'ID':30,'Name':'骑士'}]}"));
        m.heroList.Add(new HeroVO { Id = 5, CId = 30, Name = "h" });
        m.EquipmentList[1].HeroId = 5;
        H.Call("8002", "{'ret':0,'data':{'OldId':2,'Hero':[{'Id':5,'BATK':4},{'Id':6}]}}", H.F("eid", "1", "hid", "5"));
        // Equipment 1 takes hero 5 and the profession name of CId 30. OldId 2 clears equipment 2's
        // hero, hero 5 takes BATK 4, and Id 6, not owned, is not added.
        Assert.Equal((5, "骑士", 0, 4, 1), (m.EquipmentList[0].HeroId, m.EquipmentList[0].HeroName, m.EquipmentList[1].HeroId, m.heroList[0].BATK, m.heroList.Count));
        Engine.RunFrame(0.6f);
        H.Call("8002", "{'ret':0,'data':{'OldId':0,'Hero':[]}}", H.F("eid", "1", "hid", "5"));
        // A reply with OldId 0 and no heroes unequips equipment 1, clearing both its hero id and
        // name.
        Assert.Equal((0, ""), (m.EquipmentList[0].HeroId, m.EquipmentList[0].HeroName));
        m.EquipVO = m.EquipmentList[0];
        H.Call("8004", "{'ret':0,'data':{'Debris':8}}");
        // The repair sets Debris to 8 and Durable to 50, and clears RepairDebris.
        Assert.Equal((8, 50, 0), (m.user.Debris, m.EquipVO.Durable, m.EquipVO.RepairDebris));
        H.Call("8003", "{'ret':0,'data':{'Debris':20}}");
        // Recycling removes the selected equipment 1, leaving only equipment 2.
        Assert.Equal((20, 2), (m.user.Debris, m.EquipmentList.Single().Id));
    }
}

public class AdventureTests
{
    [Fact]
    public void Adventure_lists_events_results_and_switches()
    {
        H.Boot(H.Login.Replace("99999", "1004"));
        ModelData m = H.M;
        H.Call("9001", "{'ret':0,'data':{'AdvenId':2,'List':[{'Id':1,'CId':3},{'Id':2,'CId':7},{'Id':1,'CId':9}]}}");
        // The repeated Id 1 is listed once, so there are two adventures.
        Assert.Equal((2, 2), (m.user.AdvenId, m.advenList.Count));
        H.Call("9002", "{'ret':0,'data':{'AdvenId':2,'Time':5,'AllTime':10,'List':[{'Id':1,'CId':6},{'Id':2}]}}");
        Assert.Equal((5, 10f, 2, false), (m.eventTime, m.maxEventTime, m.advenEventList.Count, AdvenEventListDecoding.isExchange));
        H.Call("9003", "{'ret':0,'data':{}}");
        Assert.NotNull(m.advenInfo);
        m.advenVO = m.advenEventList[0];
        H.Call("9004", "{'ret':0,'data':{'Time':4,'AllTime':10,'Gold':5,'Capacity':3,'RewardData':'2|1|1'}}", H.F("operation", "1"));
        // Operation 1 sets Gold to 105 and Capacity to 3, and keeps both events.
        Assert.Equal((105, 3, 2), (m.user.Gold, m.user.Capacity, m.advenEventList.Count));
        Alert_OpenDungeonNode node = H.View<Alert_OpenDungeonNode>();
        Assert.StartsWith("冒险|6|", H.Texts(node));
        node.Button_OK.onClick.Invoke();
        // Pressing OK on the dungeon alert opens the reward alert.
        Assert.True(H.View<Alert_Reward>().isShow);
        Engine.RunFrame(0.6f);
        H.Call("9004", "{'ret':0,'data':{'Time':3,'AllTime':10,'Hero':{'Id':8,'Name':'n'}}}", H.F("a", "b"));
        // A reply with a hero clears the selected event, removes it from the list and adds hero 8.
        Assert.Equal((null, 1, 8), (m.advenVO, m.advenEventList.Count, m.heroList[0].Id));
        m.advenVO = m.advenEventList[0];
        int before = H.Requests.Count;
        H.Call("9005", "{'ret':0}");
        H.Call("9007", "{'ret':0,'data':{'AdvenId':3}}");
        // Checked before the 9001 it asks for is answered, with the old list's AdvenId.
        Assert.Equal((3, 99999), (m.user.AdvenId, m.user.NewValue));
        H.PumpRequests(before + 4);
        // The two follow-up requests 9001 and 9002 join 9005 and 9007, and all four are compared
        // sorted, since replies can come back in any order.
        Assert.Equal(new[] { "9001", "9002", "9005", "9007" }, H.Requests.Skip(before).Select(r => r["t"]).OrderBy(t => t));
    }

    [Fact]
    public void A_battle_result_takes_adventure_coins_from_gold_and_adds_a_new_adventure()
    {
        H.Boot();
        H.Call("9008", "{'ret':0,'data':{'Time':1,'AllTime':2,'RewardData':'2|1|30,1|1|5,2|2|7','NewAdven':{'Id':4,'CId':4}}}");
        // The 2|1|30 reward takes 30 from Gold (100 - 30 = 70). All three reward entries are kept,
        // and NewAdven becomes the only adventure.
        Assert.Equal((70, 3, 4), (H.M.user.Gold, H.M.battleInfo.rewardList.Count, H.M.advenList.Single().Id));
        H.Call("9998", "{'ret':0,'data':{}}");
        // 9998 empties the battle reward list.
        Assert.Empty(H.M.battleInfo.rewardList);
    }
}
