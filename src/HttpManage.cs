using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Sends commands as HttpNode coroutines and is attached to the UIRoot object on first use.
/// </summary>
public class HttpManage : MonoBehaviour
{
    private static HttpManage _instance;

    /// <summary>
    /// These commands skip the 0.5 s repeat filter.
    /// </summary>
    private List<string> ExcludeCMD = new List<string> { "9002", "4006", "3001", "8001" };

    private Dictionary<string, HttpNode> List = new Dictionary<string, HttpNode>();

    private Dictionary<string, float> OldSend = new Dictionary<string, float>();

    public static HttpManage instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = UIRoot.instance.gameObject.AddComponent<HttpManage>();
            }
            return _instance;
        }
    }

    public void execute(string cmd, Dictionary<string, string> data = null, Action callBack = null, Action error = null)
    {
        // Find gives null for unlisted commands, so the filter applies to all of them.
        if (string.IsNullOrEmpty(ExcludeCMD.Find((string i) => i == cmd)))
        {
            if (OldSend.ContainsKey(cmd))
            {
                // A repeat within 0.5 s is dropped without calling either callback, and the stored
                // time is not refreshed.
                if (UnityEngine.Time.time - OldSend[cmd] <= 0.5f) //0.5秒内的重复请求忽略
                {
                    return;
                }
                OldSend[cmd] = UnityEngine.Time.time;
            }
            else
            {
                OldSend.Add(cmd, Time.time);
            }
        }
        // Each send has its own HttpNode, so a send still in flight keeps its callbacks; List holds
        // the latest one per command.
        HttpNode httpNode = new HttpNode();
        httpNode.Command = cmd;
        List[cmd] = httpNode;
        StartCoroutine(httpNode.Send(data, callBack, error));
    }

    public void remove(string cmd)
    {
        List.Remove(cmd);
    }
}
