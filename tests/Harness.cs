using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using GameServer;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using wage;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the client as the host does, against the server stand-in on a free port, and drives frames.
/// </summary>
public static class H
{
    public static readonly Server server;
    public static readonly string url;
    public const string Login = "{'ret':0,'data':{'UserName':'p','Gold':100,'Iron':20,'Capacity':5,'Diam':10,'Wallet':3,'PayCount':0,'AdvenId':1,'Shovel':1,'Skin':'s','Gender':1,'NewValue':99999}}";

    static H()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        server = new Server(new JObject());
        server.Start(port);
        url = "http://127.0.0.1:" + port + "/";
    }

    public static ModelData M => FrameCore.instance.Model.getModel<ModelData>();

    public static List<Dictionary<string, string>> Requests
    {
        get { lock (server.requests) return server.requests.ToList(); }
    }

    /// <summary>Forgets every singleton and scene object, then starts the client and waits for its login.</summary>
    public static GameObject Boot(string login = Login)
    {
        foreach (Type t in typeof(GameMain).Assembly.GetTypes())
            t.GetField("_instance", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.SetValue(null, null);
        Engine.Reset();
        Thread.Sleep(100); // lets the last test's requests land before they are forgotten
        lock (server.requests) { server.requests.Clear(); server.queries.Clear(); }
        server.replies = new JObject();
        Reply("1001", login);
        GameObject go = new GameObject("UIRoot");
        go.AddComponent<GameMain>().serviceUrl = url;
        bool done = false;
        Engine.RunFrame(0.001f);
        FrameCore.instance.addEvent("ServerData_1001", e => done = true);
        Pump(() => done);
        return go;
    }

    public static void Reply(string cmd, string json) => server.replies[cmd] = JObject.Parse(json);

    /// <summary>Sends cmd through FrameCore.call with the reply given, and waits for either callback.</summary>
    public static void Call(string cmd, string reply, Dictionary<string, string> fields = null)
    {
        Reply(cmd, reply);
        bool done = false;
        FrameCore.instance.call(cmd, fields, () => done = true, () => done = true);
        Pump(() => done);
    }

    public static Dictionary<string, string> F(params string[] kv)
    {
        Dictionary<string, string> d = new Dictionary<string, string>();
        for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
        return d;
    }

    public static void Pump(Func<bool> until, float dt = 0.001f)
    {
        for (int i = 0; i < 3000 && !until(); i++)
        {
            Engine.RunFrame(dt);
            Thread.Sleep(1);
        }
        Assert.True(until());
    }

    /// <summary>Runs frames until the server has seen n requests and their replies are handled.</summary>
    public static void PumpRequests(int n)
    {
        Pump(() => Requests.Count >= n);
        for (int i = 0; i < 20; i++) { Engine.RunFrame(0.001f); Thread.Sleep(1); }
    }

    public static T View<T>() where T : ViewBase => FrameCore.instance.View.getView<T>();

    public static string Screen => Engine.Render(UIRoot.instance.root);

    public static string Texts(ViewBase v) => string.Join("|", v.gameObject.GetComponentsInChildren<Text>().Select(t => t.text));
}
