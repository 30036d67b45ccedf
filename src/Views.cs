using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using wage;

/// <summary>
/// The waiting screen that a waitSend view shows until its ShowView.
/// </summary>
public class View_WaitSend : ViewBase
{
    protected override void initialize()
    {
        _LayerID = PanelLayer.wait;
        _quickExit = false;
        uiPath = "Public/View_WaitSend";
    }
}

/// <summary>
/// The tutorial. Its steps are the NewPlayer table's rows; while it is open, each ClickTarget event
/// moves UserVO.NewValue to the next step, and past the last one it closes as done (99999).
/// </summary>
public class View_NewPlayer : ViewBase
{
    public static string ClickTarget = "View_NewPlayer_ClickTarget";

    public Text Text_Step { get; set; }

    protected override void initialize()
    {
        _LayerID = PanelLayer.NewPlayer;
        _keepOut = false;
        uiPath = "Public/View_NewPlayer";
    }

    protected override void onOpen()
    {
        Core.addEvent(ClickTarget, next);
        showStep();
    }

    protected override void onClose()
    {
        Core.removeEvent(ClickTarget, next);
    }

    private void next(FrameEvent e)
    {
        UserVO user = Core.Model.getModel<ModelData>().user;
        APIBase step = Config.instance.getApiList(Config.NewPlayer).Find(a => (a as NewPlayerAPI).ID > user.NewValue);
        user.NewValue = step == null ? 99999 : (step as NewPlayerAPI).ID;
        if (step == null)
        {
            closeView();
        }
        else
        {
            showStep();
        }
    }

    private void showStep()
    {
        NewPlayerAPI api = Config.instance.getApiNode(Config.NewPlayer, Core.Model.getModel<ModelData>().user.NewValue) as NewPlayerAPI;
        Text_Step.text = api == null ? string.Empty : api.Desc;
    }
}

public class View_TechPage2 : ViewBase
{
    /// <summary>
    /// Skill ids to mark as new on the tech page.
    /// </summary>
    public static List<int> newTag = new List<int>();
}

public class View_MarketInfo : ViewBase
{
}

public class View_MarketInfo_Equip : ViewBase
{
}

public class View_SMithPageNode : MonoBehaviour
{
}
