// Stand-in for the game's server, which is not rebuilt: it answers each posted command with the
// reply stored for it in a JSON file (command -> whole reply object), or {"ret":0} when it has none.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class Server
    {
        readonly HttpListener listener = new HttpListener();

        /// <summary>Command -> whole reply object.</summary>
        public JObject replies;

        /// <summary>The fields of each request received, in order.</summary>
        public readonly List<Dictionary<string, string>> requests = new List<Dictionary<string, string>>();

        /// <summary>The query string of each request received, in order.</summary>
        public readonly List<string> queries = new List<string>();

        public Server(JObject replies)
        {
            this.replies = replies;
        }

        public void Start(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            listener.BeginGetContext(Answer, null);
        }

        void Answer(IAsyncResult result)
        {
            HttpListenerContext context;
            try { context = listener.EndGetContext(result); }
            catch (Exception) { return; }
            listener.BeginGetContext(Answer, null);
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            Dictionary<string, string> fields = body.Split('&', StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split('=')).ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p.Length > 1 ? p[1] : ""));
            lock (requests)
            {
                requests.Add(fields);
                queries.Add(context.Request.Url.Query);
            }
            Console.WriteLine(string.Join(" ", fields.Select(f => f.Key + "=" + f.Value)));
            string t = fields.TryGetValue("t", out string cmd) ? cmd : "";
            byte[] reply = Encoding.UTF8.GetBytes((replies[t] ?? new JObject { ["ret"] = 0 }).ToString(Newtonsoft.Json.Formatting.None));
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }

        public void Stop() => listener.Close();

        static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: GameServer PORT REPLIES.json");
                return;
            }
            new Server(JObject.Parse(File.ReadAllText(args[1]))).Start(int.Parse(args[0]));
            Console.WriteLine("listening on 127.0.0.1:" + args[0]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
