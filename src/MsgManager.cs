/*
 * Prompt lines on layer Mesg, each with a countdown in ms. advanceTime takes the elapsed time off
 * every countdown and removes the lines whose time has run out. timeRun does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Prompt messages: each shows as a line of text on layer Mesg and is taken off after showTime ms.
/// </summary>
public class MsgManager
{
    private static MsgManager _instance;

    public int showTime = 2000;

    private List<KeyValuePair<GameObject, int>> msgList = new List<KeyValuePair<GameObject, int>>();

    public static MsgManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MsgManager();
            }
            return _instance;
        }
    }

    public void addMsg(string msg)
    {
        GameObject go = new GameObject("Msg");
        go.AddComponent<RectTransform>();
        go.AddComponent<Text>().text = msg;
        ViewManager.instance.getLayer(PanelLayer.Mesg).addChild(go);
        msgList.Add(new KeyValuePair<GameObject, int>(go, showTime));
    }

    public void advanceTime(int time)
    {
        // The loop walks backwards so that RemoveAt does not shift entries it has not reached yet.
        for (int i = msgList.Count - 1; i >= 0; i--)
        {
            int left = msgList[i].Value - time;
            // With showTime 2000 and ticks of 50 ms, a message reaches 0 on the 40th tick and is
            // removed on that tick.
            if (left <= 0)
            {
                ViewManager.instance.getLayer(PanelLayer.Mesg).removeChild(msgList[i].Key);
                msgList.RemoveAt(i);
            }
            else
            {
                // KeyValuePair cannot be changed, so the entry is replaced with a new pair holding
                // the lower count.
                msgList[i] = new KeyValuePair<GameObject, int>(msgList[i].Key, left);
            }
        }
    }

    public void timeRun()
    {
    }
}
