// The host's part of the engine: makes the scene's object with the start on it, gives it the
// server address from the command line, runs frames for some seconds and prints the screen.
using System;
using System.Threading;
using UnityEngine;

class Program
{
    static void Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: Example SERVER_URL [SECONDS]");
            return;
        }
        GameObject scene = new GameObject("UIRoot");
        scene.AddComponent<GameMain>().serviceUrl = args[0];
        int frames = (args.Length > 1 ? int.Parse(args[1]) : 5) * 20;
        for (int i = 0; i < frames; i++)
        {
            Engine.RunFrame(0.05f);
            Thread.Sleep(50);
        }
        Console.WriteLine(Engine.Render(scene.transform));
    }
}
