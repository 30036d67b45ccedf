/*
 * Dialog classes built on AlertBase. Each setData turns its arguments into a title and a message
 * through show, which also stores the callback that OK runs. Most of them use the shared text
 * prefab set in AlertBase.initialize. Alert_SellItem loads its own prefab and replaces okClick so
 * that it returns the typed count. Alert_Reward takes no arguments: it reads its contents from
 * ModelData each time it opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine.UI;
using wage;

public class Alert_showTxt : AlertBase
{
    public Text Text_OK { get; set; }

    /// <summary>
    /// okLabel replaces the OK button's caption after show has filled in the title and the message.
    /// </summary>
    public void setData(string title, string txt, Action callBack, string okLabel)
    {
        show(title, txt, callBack);
        Text_OK.text = okLabel;
    }
}

public class Alert_NewItem : AlertBase
{
    public void setData(VO vo, string title)
    {
        show(title, vo.getStrV("Name"));
    }
}

public class Alert_Exchange : AlertBase
{
    public void setData(string title, string msg, int iconType, int count, Action callBack)
    {
        // The count is added to the message, so a message "金币" with count 3 shows "金币 ×3".
        show(title, msg + " ×" + count, callBack);
    }
}

public class Alert_SellItem : AlertBase
{
    public InputField InputField_Count { get; set; }

    private Action<int, int> sellBack;

    private int type;

    protected override void initialize()
    {
        _LayerID = PanelLayer.Alert;
        uiPath = "Public/Alerts/Alert_SellItem";
    }

    /// <summary>
    /// OK hands the callback the type and the count typed in.
    /// </summary>
    public void setData(Action<int, int> callBack, string title, int type)
    {
        // No callback is passed here, because the overridden okClick calls sellBack and never runs
        // callBack.
        show(title, string.Empty);
        sellBack = callBack;
        this.type = type;
        // Each time the dialog is set up, the count field starts again at 1.
        InputField_Count.text = "1";
    }

    protected override void okClick()
    {
        closeView();
        // The dialog closes before the text is parsed. If the field is empty or holds something
        // that is not a number, int.Parse throws and sellBack does not run.
        sellBack(type, int.Parse(InputField_Count.text));
    }
}

public class Alert_BuyFriendHero : AlertBase
{
    public void setData(HeroVO vo, string friendName, int price, int priceType)
    {
        show(friendName, vo.Name + " " + price);
    }
}

public class Alert_TuiYi : AlertBase
{
    public void setData(Action callBack)
    {
        show("退役", string.Empty, callBack);
    }
}

public class Alert_TuiYiReSult : AlertBase
{
    public void setData(HeroVO hero, JsonData value)
    {
        show(hero.Name, value.ToJson());
    }
}

public class Alert_EesolveEquip : AlertBase
{
    public void setData(EquipmentVO equip, Action callBack)
    {
        show("回收装备", equip.Name, callBack);
    }
}

public class Alert_SelectLeaderSkill : AlertBase
{
    public void setData(ScienceSkillVO skillvo)
    {
        show("技能", skillvo.id.ToString());
    }
}

public class Alert_TechLevel : AlertBase
{
    public void setData(ScienceNodeVO vo, Action callBack)
    {
        show(vo.id.ToString(), "LV " + vo.lv, callBack);
    }
}

public class Alert_TechLevel2 : Alert_TechLevel
{
}

public class Alert_TechResearch : AlertBase
{
    public void setData(int price1, int price2)
    {
        show("研究", price1 + " / " + price2);
    }
}

public class Alert_TechResetPoint : AlertBase
{
}

public class Alert_unLockSkill : AlertBase
{
    public void setData(List<int> list)
    {
        // The ids are joined with commas, so a list [3, 7] shows "3,7".
        show("新技能", string.Join(",", list));
    }
}

/// <summary>
/// Shows the model's reward title, message and rewards ("type|ID|Count" each).
/// </summary>
public class Alert_Reward : AlertBase
{
    protected override void onOpen()
    {
        ModelData m = FrameCore.instance.Model.getModel<ModelData>();
        // Each reward is written as type|ID|Count, the rewards are joined with commas, and the
        // list goes on a new line under the message. For example, type 2, ID 5, Count 3 gives
        // "2|5|3".
        show(m.rewardTitle, m.rewardMsg + "\n" + string.Join(",", m.rewardList.Select(r => r.type + "|" + r.ID + "|" + r.Count)));
    }
}

public class Alert_OpenDungeonNode : AlertBase
{
    public void SetData(AdvenEventVO vo, Action callBack)
    {
        // A null event shows an empty message; otherwise the event's CId is shown.
        show("冒险", vo == null ? string.Empty : vo.CId.ToString(), callBack);
    }
}
