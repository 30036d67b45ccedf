/*
 * Uses small test views to check how the view manager places panels on numbered canvas layers,
 * hides other views on the same layer, caches and reuses view objects, shows the wait screen and
 * runs the login tutorial. The alert tests open each Alert helper and read its texts, then press
 * OK and count callbacks. The last test watches a friend request reach the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using wage;
using Xunit;

/// <summary>
/// Modal test view on the POPUP_1 layer, built from the alert prefab. opens counts onOpen calls, so
/// a reuse from the cache shows up as a second call.
/// </summary>
public class PopupView : ViewBase
{
    public Text Text_Title { get; set; }
    public int opens;
    protected override void initialize()
    {
        _LayerID = PanelLayer.POPUP_1;
        uiPath = "Public/Alerts/Alert_Text";
    }
    protected override void onOpen() => opens++;
}

public class OtherPopupView : PopupView { }

/// <summary>
/// Same prefab placed on the Scene layer, with _keepOut cleared.
/// </summary>
public class SceneView : PopupView
{
    protected override void initialize()
    {
        _LayerID = PanelLayer.Scene;
        _keepOut = false;
        uiPath = "Public/Alerts/Alert_Text";
    }
}

/// <summary>
/// Adds _waitSend to the POPUP_1 setup, so its first open waits for ShowView.
/// </summary>
public class WaitingView : PopupView
{
    protected override void initialize()
    {
        base.initialize();
        _waitSend = true;
    }
}

/// <summary>
/// Sets no uiPath, so opening it only produces an error message.
/// </summary>
public class MissingView : ViewBase { }

public class ViewTests
{
    static string Parent(ViewBase v) => v.transform.parent.name;

    [Fact]
    public void Views_open_on_ordered_layers_close_others_on_theirs_and_reopen_from_the_cache()
    {
        H.Boot();
        FrameCore.instance.openView<PopupView>();
        PopupView v = H.View<PopupView>();
        // POPUP_1 is Canvas200. The modal view gets a ViewObstructImage backdrop as its first
        // child, and Text_Title is bound to the child with that name.
        Assert.Equal(("Canvas200", "ViewObstructImage"), (Parent(v), v.transform.GetChild(0).name));
        Assert.Equal("Text_Title", v.Text_Title.name);
        v.Text_Title.text = "kept";
        FrameCore.instance.openView<OtherPopupView>();
        // Opening another view on the same layer hides v and moves it under cacheLayer. The root
        // keeps its layers in order, Canvas100 before Canvas200, with cacheLayer after them.
        FrameCore.instance.openView<SceneView>();
        Assert.Equal((false, "cacheLayer"), (v.isShow, Parent(v)));
        Assert.Equal(new[] { "Canvas100", "Canvas200", "cacheLayer" }, Enumerable.Range(0, 3).Select(i => UIRoot.instance.root.GetChild(i).name));
        GameObject first = v.gameObject;
        // Reopening reuses the cached object: onOpen runs a second time, the edited text survives,
        // OtherPopupView is hidden and the Scene-layer view is left shown.
        FrameCore.instance.openView<PopupView>();
        Assert.Equal((true, false, 2, "kept"), (v.isShow, H.View<OtherPopupView>().isShow, v.opens, v.Text_Title.text));
        Assert.Same(first, v.gameObject);
        Assert.True(H.View<SceneView>().isShow);
        FrameCore.instance.closeView<PopupView>();
        Assert.False(v.isShow);
        // A view with no prefab shows a message naming its type instead of throwing.
        FrameCore.instance.openView<MissingView>();
        Assert.Contains("Msg: 未找到对象：MissingView", H.Screen);
    }

    [Fact]
    public void A_click_on_the_backdrop_closes_a_modal_view()
    {
        H.Boot();
        FrameCore.instance.openView<PopupView>();
        // The test expects (100, 620) to land on the backdrop rather than the panel.
        Engine.Click(new Vector3(100, 620));
        Assert.False(H.View<PopupView>().isShow);
    }

    [Fact]
    public void A_waitSend_view_shows_the_wait_screen_until_ShowView_on_its_first_open()
    {
        H.Boot();
        FrameCore.instance.openView<WaitingView>();
        WaitingView v = H.View<WaitingView>();
        // On first open the view stays inactive, and View_WaitSend shows on Canvas800 until
        // ShowView is called.
        Assert.Equal((false, true), (v.gameObject.activeSelf, H.View<View_WaitSend>().isShow));
        Assert.Equal("Canvas800", Parent(H.View<View_WaitSend>()));
        v.ShowView();
        Assert.Equal((true, false), (v.gameObject.activeSelf, H.View<View_WaitSend>().isShow));
        v.closeView();
        // A second open skips the wait screen.
        FrameCore.instance.openView<WaitingView>();
        Assert.False(H.View<View_WaitSend>().isShow);
    }

    [Fact]
    public void The_tutorial_opened_at_login_moves_on_at_each_ClickTarget()
    {
        // The login starts the tutorial at step 1001 and carries a NewPlayer config with two
        // steps, 1001 and 1004.
        H.Boot(H.Login.Replace("'NewValue':99999}", "'NewValue':1001},'config':{'" + Config.NewPlayer + "':[{'ID':1001,'Desc':'一'},{'ID':1004,'Desc':'二'}]}"));
        Assert.Contains("Canvas900\n    View_NewPlayer\n      Text_Step: 一", H.Screen.Replace("\r", ""));
        // Each ClickTarget moves NewValue to the next row. After the last row it becomes 99999 and
        // the view closes.
        FrameCore.instance.dispatchEvent(View_NewPlayer.ClickTarget);
        Assert.Equal(1004, H.M.user.NewValue);
        Assert.Contains("Text_Step: 二", H.Screen);
        FrameCore.instance.dispatchEvent(View_NewPlayer.ClickTarget);
        Assert.Equal((99999, false), (H.M.user.NewValue, H.View<View_NewPlayer>().isShow));
    }
}

public class AlertTests
{
    static int ok;

    /// <summary>
    /// Opens an alert and expects it on Canvas750 with its texts, joined by "|", starting as given.
    /// It then presses OK and expects the alert closed with exactly callbacks calls counted. ok is
    /// reset first, so each check counts only its own calls.
    /// </summary>
    static void Check<T>(Action open, string texts, int callbacks = 0) where T : AlertBase
    {
        ok = 0;
        open();
        T v = H.View<T>();
        Assert.Equal((true, "Canvas750"), (v.isShow, v.transform.parent.name));
        Assert.StartsWith(texts, H.Texts(v));
        v.Button_OK.onClick.Invoke();
        Assert.Equal((false, callbacks), (v.isShow, ok));
    }

    [Fact]
    public void Every_alert_helper_shows_its_data_and_OK_runs_the_callback_given()
    {
        H.Boot();
        Action cb = () => ok++;
        HeroVO hero = new HeroVO { Name = "h" };
        Check<Alert_showTxt>(() => Alert.showTextAlert("t", "x", cb, "好"), "t|x|好", 1);
        // Helpers that receive no cb expect zero calls after OK.
        Check<Alert_NewItem>(() => Alert.newItem(hero, "新"), "新|h|");
        Check<Alert_Exchange>(() => Alert.Exchange("t", "m", 1, 3, cb), "t|m ×3|", 1);
        Check<Alert_BuyFriendHero>(() => Alert.BuyFriendHero(hero, "f", 9, 1), "f|h 9|");
        Check<Alert_TuiYi>(() => Alert.TuiYi(cb), "退役|", 1);
        Check<Alert_TuiYiReSult>(() => Alert.TuiYiResult(hero, JsonMapper.ToObject("{\"Capacity\":1}")), "h|{\"Capacity\":1}|");
        Check<Alert_EesolveEquip>(() => Alert.EesolveEquip(new EquipmentVO { Name = "e" }, cb), "回收装备|e|", 1);
        Check<Alert_SelectLeaderSkill>(() => Alert.ChangeLeaderSkill(new ScienceSkillVO { id = 5 }), "技能|5|");
        Check<Alert_TechLevel>(() => Alert.TechLevel(new ScienceNodeVO { id = 3, lv = 2 }, cb), "3|LV 2|", 1);
        Check<Alert_TechLevel2>(() => Alert.TechLevel2(new ScienceNodeVO { id = 4, lv = 1 }, cb), "4|LV 1|", 1);
        Check<Alert_TechResearch>(() => Alert.TechResearch(1, 2), "研究|1 / 2|");
        Check<Alert_TechResetPoint>(() => Alert.TechResetPoint(), "|");
        Check<Alert_unLockSkill>(() => Alert.unLockSkill(JsonMapper.ToObject("[7,8]")), "新技能|7,8|");
        // unLockSkill also appends the skill ids to View_TechPage2.newTag.
        Assert.Equal(new[] { 7, 8 }, View_TechPage2.newTag.Skip(View_TechPage2.newTag.Count - 2));
        H.M.rewardTitle = "T";
        H.M.rewardMsg = "M";
        H.M.rewardList = RewardVO.createVoList("1|2|3");
        // Alert_Reward reads its title, message and list from the model values set just above.
        Check<Alert_Reward>(() => FrameCore.instance.openView<Alert_Reward>(), "T|M\n1|2|3|");
        Check<Alert_OpenDungeonNode>(() => { FrameCore.instance.openView<Alert_OpenDungeonNode>(); H.View<Alert_OpenDungeonNode>().SetData(new AdvenEventVO { CId = 6 }, cb); }, "冒险|6|", 1);

        List<int> sold = new List<int>();
        // The callback receives the type passed in (2) and the count typed into the field (5).
        Alert.SellItem((type, count) => sold.AddRange(new[] { type, count }), "卖", 2);
        Alert_SellItem sell = H.View<Alert_SellItem>();
        sell.InputField_Count.text = "5";
        sell.Button_OK.onClick.Invoke();
        Assert.Equal((false, 2, 5), (sell.isShow, sold[0], sold[1]));
        Alert.showTextAlert();
        H.View<Alert_showTxt>().Button_Close.onClick.Invoke();
        Assert.False(H.View<Alert_showTxt>().isShow);
    }

    [Fact]
    public void AddFriend_refuses_an_empty_name_else_sends_6001_and_closes_on_the_reply()
    {
        H.Boot();
        // Pressing OK with the name still empty shows a prompt and sends nothing, which the Single
        // check at the end confirms.
        Alert.AddFriend();
        Alert_AddFriend v = H.View<Alert_AddFriend>();
        v.Button_OK.onClick.Invoke();
        Assert.Contains("Msg: 请输入好友名字", H.Screen);
        v.InputField_Name.text = "bob";
        v.Button_OK.onClick.Invoke();
        // With a name entered, OK sends 6001, and the view closes once the reply is handled.
        H.Pump(() => !v.isShow);
        Assert.Equal(H.F("t", "6001", "name", "bob"), H.Requests.Last());
        Assert.Single(H.Requests, r => r["t"] == "6001");
        Assert.Contains("Msg: 请求已发出", H.Screen);
    }
}
