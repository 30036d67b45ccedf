/*
 * Carries one command request to the server and applies its reply. Send posts the command, session
 * fields and caller fields as a form, then waits frame by frame with a time limit. On success it
 * loads any config into Config, adds any rewards to the player model, and hands the data to
 * ServerData's decoder for the command. It then runs the success callback and dispatches an event
 * named after the command. A positive ret instead shows the server message and runs only the error
 * callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
public class HttpNode
{
	public string Command;

	private Action _callback;

	private Action _errorback;

	private float time;

	private ModelData model;

	private bool _failure;

    /// <summary>
    /// These commands have their decoders run even when the reply has no data, and the decoders
    /// receive null.
    /// </summary>
    private List<string> MandatoryCMD = new List<string>() { "5001", "5002", "6002", "6004", "2005", "2006" };

    public HttpNode()
    {
        this.Command = string.Empty;
        this.model = wage.FrameCore.instance.Model.getModel<ModelData>();
    }

	public IEnumerator Send(Dictionary<string, string> obj, Action callBack, Action errorBack)
	{
		// Start time for the maxWaitTime check in the wait loop.
		time = UnityEngine.Time.time;
		_callback = callBack;
		_errorback = errorBack;

		WWWForm form = new WWWForm();
		// The command goes both in the form field t and in the URL query.
		form.AddField("t", Command);
		if (!string.IsNullOrEmpty(Common.sid))
		{
			form.AddField("sid", Common.sid);
		}
		if (!string.IsNullOrEmpty(Common.swfkey))
		{
			form.AddField("swfkey", Common.swfkey);
		}
		if (obj != null)
		{
			foreach (KeyValuePair<string, string> field in obj)
			{
				form.AddField(field.Key, field.Value);
			}
		}
		string _url = Common.serviceUrl + "?" + this.Command;
		Dictionary<string, string> headers = form.headers;

		// Only overwrites a Cookie header that the form already carries; none is added otherwise.
		if (headers.ContainsKey("Cookie"))
		{
			headers["Cookie"] = Common.Cookie;
		}

		WWW w = new WWW(_url, form.data, headers);

        while (!w.isDone)
        {
            // A node flagged as failed, or still waiting maxWaitTime after its start, is unregistered
            // and its callbacks dropped.
            if (this._failure || UnityEngine.Time.time - Common.maxWaitTime > this.time)
            {
                HttpManage.instance.remove(Command);
                _callback = null;
                _errorback = null;
                yield break;
            }
            yield return new WaitForEndOfFrame();
        }

        // A request that failed, or an error status, runs only the error callback.
        if (w.error != null)
        {
            Debug.LogError(w.error);
            if (_errorback != null)
            {
                _errorback();
            }
            _callback = null;
            _errorback = null;
            yield break;
        }

		JsonData value = JsonMapper.ToObject(w.text);

        // Zero or below counts as success; a non-numeric ret makes int.Parse throw.
        if (int.Parse(value["ret"].ToString()) > 0)
        {
            if (Unit.hasKey(value, "msg") && value["msg"] != null)
            {
                wage.FrameCore.instance.Msg.addMsg(value["msg"].ToString());
            }
            if (_errorback != null)
            {
                _errorback();
            }
        }
        else
        {
            // Debug text of the request fields, sent as the httptest event. It stays as this
            // placeholder when there were no fields.
            string text = "无数据";
            if (obj != null)
            {
                text = "t=" + this.Command + ",";
                foreach (KeyValuePair<string, string> field in obj)
                {
                    text += field.Key + "=" + field.Value + ",";
                }
            }

            if (Command != "1002" && Command != "2001")
            {
                wage.FrameCore.instance.dispatchEvent("httptest", "请求参数：" + text + "\n返回数据： " + w.text);
            }

            // Config is merged before the data is decoded, so decoders and callbacks can look up
            // rows it added.
            if (Unit.hasKey(value, "config") && value["config"] != null)
            {
                Config.instance.addConfig(value["config"]);
            }

            if (Unit.hasKey(value, "data") && value["data"] != null)
            {
                JsonData jsonData = value["data"];
                if (Unit.hasKey(jsonData, "RewardData"))
                {
                    List<RewardVO> rewards = RewardVO.createVoList(jsonData["RewardData"].ToString());
                    for (int j = 0; j < rewards.Count; j++)
                    {
                        UpDataItem(rewards[j]);
                    }
                }
                ServerData.instance.Analysis(value["data"], this.Command, obj);
            }
            else
            {
                // Without data, the decoders for all other commands are skipped.
                if (MandatoryCMD.Contains(Command))
                {
                    ServerData.instance.Analysis(null, this.Command, obj);
                }
            }
            if (_callback != null)
            {
                _callback();
            }
            // Listeners get the raw data node, or null when the reply has none.
            wage.FrameCore.instance.dispatchEvent("ServerData_" + Command, Unit.hasKey(value, "data") ? value["data"] : null);
        }
        // Cleared so the node keeps no handlers once its reply is handled.
        _callback = null;
        _errorback = null;
    }

    private void UpDataItem(RewardVO vo)
    {
        // Type 1 is a currency: the currency row's FIELD names an int property on model.user,
        // which is read and written by reflection. For example, 100 plus a reward Count of 20
        // stores 120. Any other type adds to the material with that CId, and an unknown ID changes
        // nothing.
        if (vo.type == 1)
        {
            CurrencyAPI currencyAPI = Config.instance.getApiNode(Config.Currency, vo.ID) as CurrencyAPI;
            if (currencyAPI != null)
            {
                object value = model.user.GetType().GetProperty(currencyAPI.FIELD).GetValue(model.user, null);
                if (value != null)
                {
                    model.user.GetType().GetProperty(currencyAPI.FIELD).SetValue(model.user, (int)value + vo.Count, null);
                }
            }
        }
        else
        {
            MaterialVO materialVO = model.MaterialList.Find((MaterialVO i) => i.CId == vo.ID);
            if (materialVO != null)
            {
                materialVO.Count += vo.Count;
            }
        }
    }
}
