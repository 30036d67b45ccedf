using System;
using UnityEngine.UI;

/// <summary>
/// A dialog on layer Alert: its OK button calls okClick, closing it by default, and its close
/// button closes it. Dialogs that only show a title and a text share one prefab.
/// </summary>
public class AlertBase : ViewBase
{
    public Button Button_OK { get; set; }
    public Button Button_Close { get; set; }
    public Text Text_Title { get; set; }
    public Text Text_Msg { get; set; }

    protected Action callBack;

    protected override void initialize()
    {
        _LayerID = PanelLayer.Alert;
        uiPath = "Public/Alerts/Alert_Text";
    }

    protected override void onCreate()
    {
        if (Button_OK != null)
        {
            Button_OK.onClick.AddListener(okClick);
        }
        if (Button_Close != null)
        {
            Button_Close.onClick.AddListener(closeView);
        }
    }

    /// <summary>
    /// Shows a title and a text and keeps the callback that OK runs.
    /// </summary>
    protected void show(string title, string msg, Action callBack = null)
    {
        Text_Title.text = title;
        Text_Msg.text = msg;
        this.callBack = callBack;
    }

    protected virtual void okClick()
    {
        closeView();
        if (callBack != null)
        {
            callBack();
        }
    }
}
