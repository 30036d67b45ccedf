/*
 * Drives the client's server channel through FrameCore.instance.call and checks several things:
 * the form and query string each command sends, how a failed reply is reported, and the order in
 * which a reply's config, rewards, decoder, callback and event take effect. It also checks the
 * half-second filter on repeated commands, the wait limit, network errors, and which decoders run
 * on replies without data. Each test begins with H.Boot, and the time the channel measures moves
 * with Engine.RunFrame, so a repeat or a timeout is decided by the frame clock.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GameServer;
using UnityEngine;
using wage;
using Xunit;

public class ChannelTests
{
    [Fact]
    public void Start_logs_in_through_the_channel_and_opens_the_tutorial()
    {
        // Replacing 99999 with 0 in the login reply leaves the tutorial unfinished, so it opens;
        // with the reply left as it is, LoginTests sees no tutorial view.
        H.Boot(H.Login.Replace("99999", "0"));
        Assert.Equal("1001", H.Requests[0]["t"]);
        // The command is also sent as the query string "?" + t, read under the lock on the
        // server's request list.
        lock (H.server.requests) Assert.Equal("?1001", H.server.queries[0]);
        Assert.Equal("p", H.M.user.UserName);
        Assert.True(H.View<View_NewPlayer>().isShow);
    }

    [Fact]
    public void The_form_carries_command_session_and_fields()
    {
        H.Boot();
        Common.sid = "s1";
        Common.swfkey = "k1";
        H.Call("1002", "{'ret':0,'data':{'Wallet':7}}", H.F("a", "b c"));
        Dictionary<string, string> form = H.Requests[1];
        // The shared static session values are reset before the assert, so a failing assert cannot
        // carry them into later tests.
        Common.sid = Common.swfkey = string.Empty;
        Assert.Equal(H.F("t", "1002", "sid", "s1", "swfkey", "k1", "a", "b c"), form);
        lock (H.server.requests) Assert.Equal("?1002", H.server.queries[1]);
    }

    [Fact]
    public void A_failure_shows_its_msg_and_runs_only_the_error_callback()
    {
        H.Boot();
        H.Reply("1002", "{'ret':2,'msg':'no','data':{'Wallet':7}}");
        string seen = "";
        FrameCore.instance.addEvent("ServerData_1002", e => seen += "event");
        FrameCore.instance.call("1002", null, () => seen += "ok", () => seen += "error");
        H.Pump(() => seen != "");
        H.PumpRequests(2);
        Assert.Equal("error", seen);
        // The reply's Wallet of 7 is not applied on ret 2; the user keeps the 3 it had after boot.
        Assert.Equal(3, H.M.user.Wallet);
        Assert.Contains("Msg: no", H.Screen);
    }

    [Fact]
    public void Config_and_rewards_apply_before_the_decoder_then_callback_then_event()
    {
        H.Boot();
        H.M.MaterialList.Add(new MaterialVO { Id = 1, CId = 7, Count = 1 });
        H.Reply("1003", "{'ret':0,'config':{'" + Config.Currency + "':[{'ID':1,'FIELD':'Gold'}]},'data':{'Gold':500,'RewardData':'1|1|25,2|7|3,2|8|3,1|9|1'}}");
        List<string> order = new List<string>();
        FrameCore.instance.addEvent("ServerData_1003", e => order.Add("event " + (e.data as LitJson.JsonData)["Gold"]));
        FrameCore.instance.call("1003", null, () => order.Add("callback " + H.M.user.getGold), null);
        H.Pump(() => order.Count == 2);
        // The decoder saw Gold already raised by the currency reward: 500 - 125.
        Assert.Equal(new[] { "callback 375", "event 500" }, order);
        // The 2|7|3 reward adds its 3 to the listed material with CId 7: 1 + 3 = 4.
        Assert.Equal(4, H.M.MaterialList[0].Count);
    }

    [Fact]
    public void Repeats_within_half_a_second_are_dropped_except_for_listed_commands()
    {
        H.Boot();
        FrameCore.instance.call("1002");
        FrameCore.instance.call("1002");
        // Two sends of one command in flight together each get their own callback.
        string seen = "";
        FrameCore.instance.call("8001", H.F("type", "4"), () => seen += "1");
        FrameCore.instance.call("8001", H.F("type", "4"), () => seen += "2");
        H.Pump(() => seen.Length == 2);
        Assert.Equal("12", string.Concat(seen.OrderBy(c => c)));
        H.PumpRequests(4);
        // At this point only 0.3 s has passed since the first 1002, so the next 1002 is dropped
        // and the count stays at 4; after a further 0.3 s (0.6 in all) the third 1002 goes out,
        // making 5.
        Engine.RunFrame(0.3f);
        FrameCore.instance.call("1002");
        H.PumpRequests(4);
        Assert.Equal(4, H.Requests.Count);
        Engine.RunFrame(0.3f);
        FrameCore.instance.call("1002");
        H.PumpRequests(5);
        // The results are sorted because requests in flight together may reach the server in
        // either order.
        Assert.Equal(new[] { "1001", "1002", "1002", "8001", "8001" }, H.Requests.Select(r => r["t"]).OrderBy(t => t));
    }

    [Fact]
    public void A_reply_after_the_wait_limit_is_dropped_and_a_network_error_runs_the_error_callback()
    {
        H.Boot();
        TcpListener slow = new TcpListener(IPAddress.Loopback, 0);
        slow.Start();
        Common.serviceUrl = "http://127.0.0.1:" + ((IPEndPoint)slow.LocalEndpoint).Port + "/";
        string seen = "";
        FrameCore.instance.call("1002", null, () => seen += "ok", () => seen += "error");
        // One frame moves the clock past the wait limit before the server has even accepted the
        // connection, so the reply that follows is too late.
        Engine.RunFrame(Common.maxWaitTime + 1);
        using (TcpClient client = slow.AcceptTcpClient())
        {
            Thread.Sleep(100);
            client.GetStream().Read(new byte[4096], 0, 4096);
            client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 9\r\n\r\n{\"ret\":0}"));
            // Frames keep running after the late reply is written, giving the channel time to
            // receive it; it must still run neither callback.
            for (int i = 0; i < 100; i++) { Engine.RunFrame(0.001f); Thread.Sleep(1); }
        }
        slow.Stop();
        Assert.Equal("", seen);
        // With the listener stopped, this call cannot connect, and the resulting network error
        // runs the error callback.
        FrameCore.instance.call("1002", null, () => seen += "ok", () => seen += "error");
        H.Pump(() => seen != "");
        Assert.Equal("error", seen);
    }

    [Fact]
    public void Replies_without_data_reach_only_the_mandatory_decoders()
    {
        H.Boot();
        H.M.MsgCenterList.Add(new MsgCenterVO { Id = 4 });
        H.Call("1002", "{'ret':0}");
        H.Call("6002", "{'ret':0}", H.F("id", "4"));
        // The reply without data leaves Wallet at its boot value of 3, yet 6002 still removes
        // message 4, so its decoder runs without data.
        Assert.Equal(3, H.M.user.Wallet);
        Assert.Empty(H.M.MsgCenterList);
    }
}
