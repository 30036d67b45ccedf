/*
 * Each test boots a fresh client with H.Boot, sets model or config state, advances fake time with
 * Engine.RunFrame and then reads back the model, the rendered screen text or the requests the
 * local server recorded. Expected values come from summing frame lengths, so changing a frame's
 * length or moving it shifts every value checked after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using wage;
using Xunit;

public class ClockTests
{
    [Fact]
    public void UIRoot_Update_ticks_model_timers_each_second_and_polls_2001_every_second_tick()
    {
        H.Boot();
        ModelData m = H.M;
        m.pubTime = 5;
        m.pubHerolist.Add(new HeroVO { Id = 1, DropTime = 10 });
        m.heroList.Add(new HeroVO { Id = 2, MatingTime = 2 });
        m.advenEventList.Add(new AdvenEventVO { CId = (int)DeBugProject.Enums.AdvenID.魔鬼的交易, BattleTime = 10 });
        m.advenEventList.Add(new AdvenEventVO { CId = 1, BattleTime = 10 });
        m.advenList.Add(new AdvenVO { CId = 2, WinCount = 3, EventTime = 0.5f });
        m.advenList.Add(new AdvenVO { CId = 1, WinCount = 3, EventTime = 0.5f });
        int refresh = 0;
        FrameCore.instance.addEvent("UpHeroList", e => refresh++);
        // Sixteen frames of 0.25 s make four seconds, so each per-second counter moves by 4:
        // pubTime 5 to 1, DropTime 10 to 6 and MatingTime 2 to -2.
        for (int i = 0; i < 16; i++) Engine.RunFrame(0.25f);
        // Waits for the login 1001, the two 2001 polls that four ticks give at one poll per two
        // ticks, and one 9001, then lets their replies be handled.
        H.PumpRequests(4);
        Assert.Equal(1, m.pubTime);
        Assert.Equal((4, 6), (m.pubHerolist[0].Time, m.pubHerolist[0].DropTime));
        // UpHeroList fires exactly once, while MatingTime keeps counting below zero.
        Assert.Equal((-2, 1), (m.heroList[0].MatingTime, refresh));
        // Only the entry with the enum CId counts down; the CId 1 entry keeps its 10.
        Assert.Equal(new[] { 6, 10 }, m.advenEventList.Select(e => e.BattleTime));
        // The CId 2 entry ends 2 lower (0.5 to -1.5), while the CId 1 entry stays at 0.5.
        Assert.Equal(new[] { -1.5f, 0.5f }, m.advenList.Select(a => a.EventTime));
        // The list is sorted because polls and replies can reach the server in any order.
        Assert.Equal(new[] { "1001", "2001", "2001", "9001" }, H.Requests.Select(r => r["t"]).OrderBy(t => t));
    }
}

public class TipTests
{
    /// <summary>
    /// At position (0, 0) this 100 x 50 area covers the top-left corner of the screen. Mouse y 710
    /// on a 720-high screen is 10 down from the top, which puts it inside this area.
    /// </summary>
    static GameObject Target(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<RectTransform>().sizeDelta = new Vector2(100, 50);
        return go;
    }

    [Fact]
    public void Holding_the_pointer_on_a_tipped_object_opens_its_tip_after_100ms_and_leaving_closes_it()
    {
        H.Boot();
        Config.instance.addConfig(JsonMapper.ToObject("{'" + Config.Tip + "':[{'ID':1,'TipClass':'TipBase'}]}"));
        GameObject a = Target("a"), b = Target("b");
        b.transform.position = new Vector3(200, -100);
        TipManager.instance.addTip(1, a, "hello");
        TipManager.instance.addTip(1, b, "other");
        Input.mousePosition = new Vector3(10, 710);
        Engine.RunFrame(0.05f);
        // Two 0.05 s frames do not yet open the tip; the third one does.
        Engine.RunFrame(0.05f);
        Assert.DoesNotContain("TipBase", H.Screen);
        Engine.RunFrame(0.05f);
        // Carriage returns are stripped so the expected newline matches on any platform.
        Assert.Contains("Canvas600\n    TipBase: hello", H.Screen.Replace("\r", ""));
        // Mouse y 600 is 120 down from the top, inside b at (200, -100). Moving there closes a's
        // tip in the same frame, and b's tip opens one 0.1 s frame later.
        Input.mousePosition = new Vector3(250, 600);
        Engine.RunFrame(0.1f);
        Assert.DoesNotContain("TipBase", H.Screen);
        Engine.RunFrame(0.1f);
        Assert.Contains("TipBase: other", H.Screen);
        Transform tip = FrameCore.instance.View.getLayer(PanelLayer.Tip).go.transform.GetChild(0);
        // The tip sits 15 right of and 15 below the pointer: (250, -120) plus (15, -15) gives
        // (265, -135).
        Assert.Equal((265f, -135f), (tip.position.x, tip.position.y));
        Input.mousePosition = new Vector3(500, 500);
        Engine.RunFrame(0.05f);
        Assert.DoesNotContain("TipBase", H.Screen);
    }

    [Fact]
    public void ButtonMode_shows_the_hover_cursor_only_over_its_object()
    {
        H.Boot();
        GameObject a = Target("a");
        TipManager.ButtonMode(a);
        Input.mousePosition = new Vector3(10, 710);
        Engine.RunFrame(0.05f);
        Assert.Same(Resources.Load<Texture2D>("UIRes/Public/overStyle"), Cursor.current);
        // Turning the mode off clears the cursor even while the pointer stays on a.
        TipManager.ButtonMode(a, false);
        Engine.RunFrame(0.05f);
        Assert.Null(Cursor.current);
    }
}

public class MsgTests
{
    [Fact]
    public void A_prompt_shows_on_the_message_layer_and_goes_after_its_time()
    {
        H.Boot();
        FrameCore.instance.Msg.addMsg("hi");
        Assert.Contains("Canvas850\n    Msg: hi", H.Screen.Replace("\r", ""));
        // The prompt is still shown after 1.5 s and is gone once 2 s have passed in total.
        Engine.RunFrame(1.5f);
        Assert.Contains("Msg: hi", H.Screen);
        Engine.RunFrame(0.5f);
        Assert.DoesNotContain("Msg: hi", H.Screen);
    }
}

public class EventTests
{
    [Fact]
    public void Listeners_run_once_each_in_order_until_removed()
    {
        H.Boot();
        List<string> seen = new List<string>();
        Action<FrameEvent> a = e => seen.Add("a" + e.data), b = e => seen.Add("b" + e.name);
        FrameCore.instance.addEvent("x", a);
        FrameCore.instance.addEvent("x", b);
        // Adding a a second time adds nothing, so the first dispatch runs a once and then b, in
        // first-registration order.
        FrameCore.instance.addEvent("x", a);
        FrameCore.instance.dispatchEvent("x", 1);
        FrameCore.instance.removeEvent("x", a);
        FrameCore.instance.dispatchEvent("x");
        FrameCore.instance.dispatchEvent("y");
        Assert.Equal(new[] { "a1", "bx", "bx" }, seen);
        Assert.True(EventManager.instance.hasEvent("x", b));
        Assert.False(EventManager.instance.hasEvent("x", a));
        seen.Clear();
        Action<FrameEvent> once = null;
        // This listener removes itself during its own dispatch. b, added after it, still runs in
        // that same dispatch, and the next dispatch runs only b.
        once = e => { seen.Add("once"); FrameCore.instance.removeEvent("z", once); };
        FrameCore.instance.addEvent("z", once);
        FrameCore.instance.addEvent("z", b);
        FrameCore.instance.dispatchEvent("z");
        FrameCore.instance.dispatchEvent("z");
        Assert.Equal(new[] { "once", "bz", "bz" }, seen);
    }
}

/// <summary>
/// Grid cell used by the setGridListData test. SetData writes the VO's Name into Text_Title, so
/// Text_Title must be bound before SetData runs.
/// </summary>
public class Node : MonoBehaviour, IAutoLayoutNode
{
    public Text Text_Title { get; set; }
    public void SetData(VO vo, Action<VO> clickBack) => Text_Title.text = vo.getStrV("Name");
}

public class UnitTests
{
    [Fact]
    public void setGridListData_reuses_pools_and_resizes()
    {
        H.Boot();
        GameObject parent = new GameObject("grid");
        parent.AddComponent<RectTransform>().sizeDelta = new Vector2(300, 1);
        parent.AddComponent<GridLayoutGroup>().spacing = new Vector2(0, 10);
        List<Node> nodes = new List<Node>(), pool = new List<Node>();
        List<VO> data = Enumerable.Range(0, 7).Select(i => (VO)new HeroVO { Name = "h" + i }).ToList();
        // Seven items at three per row make three rows of 50 with two gaps of 10: 3 x 50 + 2 x 10
        // = 170.
        Unit.setGridListData(data, nodes, pool, "Public/Alerts/Alert_Text", parent.transform, 3, 50);
        Assert.Equal(170, parent.GetComponent<RectTransform>().sizeDelta.y);
        Assert.Equal("h6", nodes[6].Text_Title.text);
        Node first = nodes[0], last = nodes[6];
        // Two items fill one row, so the height drops to 50. The five surplus nodes move to the
        // pool, and nodes[0] is kept rather than rebuilt.
        Unit.setGridListData(data.Take(2).ToList(), nodes, pool, "Public/Alerts/Alert_Text", parent.transform, 3, 50);
        Assert.Equal((2, 5, 50f), (nodes.Count, pool.Count, parent.GetComponent<RectTransform>().sizeDelta.y));
        Assert.Same(first, nodes[0]);
        // Four items use the two kept nodes plus two taken from the pool. The test expects the
        // former seventh node to come back first.
        Unit.setGridListData(data.Skip(3).ToList(), nodes, pool, "Public/Alerts/Alert_Text", parent.transform, 3, 50);
        Assert.Same(last, nodes[2]);
        // Only the four nodes in use remain children of the grid, so pooled nodes are detached
        // from it.
        Assert.Equal(4, parent.transform.childCount);
        Unit.setGridListData(new List<VO>(), nodes, pool, "Public/Alerts/Alert_Text", parent.transform, 3, 50);
        Assert.Equal(0, parent.GetComponent<RectTransform>().sizeDelta.y);
    }

    [Fact]
    public void setText_clamps_the_width_to_the_text_only_outside_the_range()
    {
        H.Boot();
        Text t = new GameObject("t").AddComponent<Text>();
        t.gameObject.AddComponent<RectTransform>().sizeDelta = new Vector2(150, 20);
        // An ASCII character counts half the font size and the CJK character the full size: 7 x 4
        // + 14 = 42.
        Assert.Equal(7 * 4 + 14, Unit.getTextWidth("abcd中", 14));
        // Twenty characters at 7 give 140, inside the 100 to 200 range, so the width stays 150.
        // "ab" gives 14, so the width rises to the floor of 100.
        Unit.setText(t, new string('a', 20));
        Assert.Equal(150, t.rectTransform.sizeDelta.x);
        Unit.setText(t, "ab");
        Assert.Equal(100, t.rectTransform.sizeDelta.x);
        // Sixty characters give 420, so the width caps at 200 and the text is not cut.
        Unit.setText(t, new string('a', 60));
        Assert.Equal((200f, 60), (t.rectTransform.sizeDelta.x, t.text.Length));
    }

    [Fact]
    public void ButtonEnabled_swaps_to_the_disabled_art_and_back_and_ImageGray_sets_the_gray_material()
    {
        H.Boot();
        GameObject go = new GameObject("b");
        Button b = go.AddComponent<Button>();
        Image img = go.AddComponent<Image>();
        img.sprite = Assets.getSprite("Assets/Resources/Public/button2.png");
        // Disabling keeps the sprite name but swaps its texture to button4; enabling swaps it back
        // to button2.
        Unit.ButtonEnabled(b, false);
        Assert.Equal((false, "button2"), (b.enabled, img.sprite.name));
        Assert.Same(Resources.Load<Texture2D>("Public/button4"), img.sprite.texture);
        Unit.ButtonEnabled(b, true);
        Assert.Same(Resources.Load<Texture2D>("Public/button2"), img.sprite.texture);
        // Note the flag: false applies the Gray material and true removes it.
        Unit.ImageGray(img, false);
        Assert.Equal("Gray", img.material.name);
        Unit.ImageGray(img, true);
        Assert.NotEqual("Gray", img.material.name);
    }

    [Fact]
    public void The_small_helpers()
    {
        H.Boot();
        Assert.True(Unit.hasKey(JsonMapper.ToObject("{\"a\":1}"), "a"));
        Assert.False(Unit.hasKey(JsonMapper.ToObject("{\"a\":1}"), "b"));
        Assert.False(Unit.hasKey(JsonMapper.ToObject("[1]"), "a"));
        Assert.False(Unit.hasKey(null, "a"));

        Config.instance.addConfig(JsonMapper.ToObject("{\"" + Config.Science + "\":[{\"Type\":1,\"LV\":3},{\"Type\":1,\"LV\":5},{\"Type\":2,\"LV\":9}]}"));
        // Only Type 1 rows count, so the 9 from the Type 2 row is ignored and the highest level is
        // 5.
        Assert.Equal(5, Unit.getScienceMaxLV(1));

        string file = Path.GetTempFileName();
        File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
        Assert.Equal(new byte[] { 1, 2, 3 }, Unit.ReadFile(file));

        // The large screen size applies only while setPosition runs; it is set back to 1280 x 720
        // before the assertion.
        Screen.width = 2560;
        Screen.height = 1440;
        GameObject target = new GameObject("tip");
        target.AddComponent<RectTransform>().sizeDelta = new Vector2(100, 50);
        Input.mousePosition = new Vector3(1000, 300);
        Unit.setPosition(target.transform, new GameObject("p").transform);
        Screen.width = 1280;
        Screen.height = 720;
        // This equals the mouse scaled by 1280/2560 to (500, 150), flipped to y = -570 from the
        // top, then moved 10 right and 10 down.
        Assert.Equal((510f, -580f), (target.transform.position.x, target.transform.position.y));
    }

    [Fact]
    public void getSplitValue_parts_add_up_near_the_average_and_keep_the_sign()
    {
        List<int> parts = Unit.getSplitValue(-100, 4);
        Assert.Equal(-100, parts.Sum());
        // The first three parts stay within 6 of the average -25 and keep its sign; the last part
        // is not range-checked.
        Assert.All(parts.Take(3), p => Assert.InRange(p, -31, -19));
        // Asking for zero parts gives an empty list, and splitting zero gives zeros.
        Assert.Empty(Unit.getSplitValue(5, 0));
        Assert.Equal(new[] { 0, 0 }, Unit.getSplitValue(0, 2));
    }
}
