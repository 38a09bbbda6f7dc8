// Stand-in for the game's HTTP server: answers each endpoint from its data folder and the request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace PaiBloks.Server
{
    public partial class GameServer : IDisposable
    {
        readonly HttpListener mListener = new HttpListener();
        readonly string mDataDir;
        readonly JsonObject mSettings;
        public readonly List<string> Activations = new List<string>();
        // More endpoints, by path, added by the other parts of this class (QR redeem, video list, feedback).
        readonly Dictionary<string, Action<HttpListenerContext>> mRoutes = new Dictionary<string, Action<HttpListenerContext>>();
        public int Port { get; private set; }

        public GameServer(string dataDir, int port = 0)
        {
            mDataDir = Path.GetFullPath(dataDir);
            mSettings = JsonNode.Parse(File.ReadAllText(Path.Combine(mDataDir, "settings.json"))).AsObject();
            Port = port != 0 ? port : (int)mSettings["port"];
            mListener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            AddQRCodeRoutes();
            AddMediaRoutes();
            AddFeedbackRoutes();
            mListener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }

        void Loop()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = mListener.GetContext(); } catch (Exception) { return; }
                try { Handle(ctx); }
                catch (Exception e) { Console.WriteLine("server: " + e.Message); ctx.Response.Abort(); }
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            var query = ctx.Request.QueryString;
            Console.WriteLine("server: " + ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery);
            if (path == (string)mSettings["updatePath"])
            {
                HandleUpdate(ctx, query["gameid"], query["version_res"], query["sign"]);
            }
            else if (path == "/block/deviceSku/add")
            {
                HandleActivation(ctx, query["device_id"], query["sku_id"], query["sign"]);
            }
            else if (mRoutes.ContainsKey(path))
            {
                mRoutes[path](ctx);
            }
            else if (path.StartsWith("/res/"))
            {
                string file = Path.GetFullPath(Path.Combine(mDataDir, "res", Uri.UnescapeDataString(path.Substring(5))));
                if (!file.StartsWith(mDataDir) || !File.Exists(file)) { Reply(ctx, 404, "not found"); return; }
                Reply(ctx, 200, File.ReadAllBytes(file), "application/octet-stream");
            }
            else
            {
                Reply(ctx, 404, "not found");
            }
        }

        // Resource update: gameid, version_res (app version without dots) and sign = md5 of the query and the game key.
        void HandleUpdate(HttpListenerContext ctx, string gameId, string versionRes, string sign)
        {
            if (gameId != (string)mSettings["gameId"] || sign != Md5(string.Format("gameid={0}&version_res={1}{2}", gameId, versionRes, (string)mSettings["key"])))
            {
                Reply(ctx, 403, "bad sign");
                return;
            }
            var resource = new JsonArray();
            foreach (var entry in mSettings["resources"].AsArray())
            {
                if ((string)entry["version_res_current"] == versionRes)
                {
                    resource.Add(entry.DeepClone());
                }
            }
            var data = new JsonObject
            {
                ["messages"] = new JsonObject { ["start_msg"] = "", ["calculate_msg"] = "", ["qrcode_msg"] = "" },
                ["resource"] = resource,
                ["name"] = (string)mSettings["name"],
                ["game_appid"] = gameId,
                ["version_latest"] = (string)mSettings["version_latest"],
                ["server_resource_online"] = BaseUrl + "/res",
            };
            Reply(ctx, 200, new JsonObject { ["http_code"] = "200", ["data"] = data }.ToJsonString());
        }

        // Device activation: records the device and its kits when the sign (sorted query + secret key) matches.
        void HandleActivation(HttpListenerContext ctx, string deviceId, string skuId, string sign)
        {
            string expected = Md5(string.Format("device_id={0}&sku_id={1}{2}", deviceId, skuId, (string)mSettings["deviceSecretKey"]));
            bool ok = sign == expected && !string.IsNullOrEmpty(deviceId);
            if (ok)
            {
                lock (Activations) { Activations.Add(deviceId + ":" + skuId); }
            }
            Reply(ctx, 200, new JsonObject { ["http_code"] = ok ? "200" : "403", ["data"] = ok ? "ok" : "bad sign", ["elapsed"] = "0" }.ToJsonString());
        }

        partial void AddQRCodeRoutes();
        partial void AddMediaRoutes();
        partial void AddFeedbackRoutes();

        public static string Md5(string text)
        {
            return string.Concat(MD5.HashData(Encoding.ASCII.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        internal static void Reply(HttpListenerContext ctx, int status, string text)
        {
            Reply(ctx, status, Encoding.UTF8.GetBytes(text), "application/json; charset=utf-8");
        }

        internal static void Reply(HttpListenerContext ctx, int status, byte[] body, string type)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        public void Dispose()
        {
            mListener.Close();
        }
    }
}
