// Part of the server stand-in: the video list (GameMediaUrl's online row, /media/) and the video and thumbnail files (/media/files/), from data/media/.
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace PaiBloks.Server
{
    public partial class GameServer
    {
        // Requests of the video list, as "type=...&series=..." (recorded in order).
        public readonly System.Collections.Generic.List<string> MovieRequests = new System.Collections.Generic.List<string>();

        // /media/?type=T&series=S: the videos of data/media/movies.json of that type and series (an absent parameter
        // matches every value), each with the URLs of its video and thumbnail under /media/files/; a type the server
        // does not know is refused (400 in the reply), a list it cannot read is a server error (500).
        partial void AddMediaRoutes()
        {
            string dir = Path.Combine(mDataDir, "media");
            string[] types = { "Animation", "UnBox", "SeriesDisplay" };
            mRoutes["/media/"] = ctx =>
            {
                string type = ctx.Request.QueryString["type"], series = ctx.Request.QueryString["series"];
                lock (MovieRequests) { MovieRequests.Add("type=" + type + "&series=" + series); }
                if (type != null && !types.Contains(type))
                {
                    Reply(ctx, 200, new JsonObject { ["http_status_code"] = 400, ["msg"] = "unknown type " + type, ["data"] = new JsonArray() }.ToJsonString());
                    return;
                }
                JsonArray all;
                try { all = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "movies.json"))).AsArray(); }
                catch (Exception e) when (e is IOException || e is System.Text.Json.JsonException || e is InvalidOperationException)
                {
                    Reply(ctx, 500, new JsonObject { ["http_status_code"] = 500, ["msg"] = "video list unreadable: " + e.Message }.ToJsonString());
                    return;
                }
                var data = new JsonArray();
                foreach (JsonNode movie in all)
                {
                    if ((type == null || (string)movie["type"] == type) && (series == null || string.Equals((string)movie["series"], series, StringComparison.OrdinalIgnoreCase)))
                    {
                        var item = movie.DeepClone().AsObject();
                        item.Remove("file");
                        item["link_address"] = BaseUrl + "/media/files/" + (string)movie["file"];
                        item["image"] = BaseUrl + "/media/files/" + (string)movie["image"];
                        data.Add(item);
                    }
                }
                Reply(ctx, 200, new JsonObject { ["http_status_code"] = 200, ["msg"] = "ok", ["data"] = data }.ToJsonString(new System.Text.Json.JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
            };
            string files = Path.Combine(dir, "files");
            foreach (string file in Directory.Exists(files) ? Directory.GetFiles(files) : new string[0])
            {
                string path = file;
                mRoutes["/media/files/" + Path.GetFileName(path)] = ctx =>
                {
                    if (!File.Exists(path)) { Reply(ctx, 404, "not found"); return; }
                    Reply(ctx, 200, File.ReadAllBytes(path), path.EndsWith(".png") ? "image/png" : "video/mp4");
                };
            }
        }
    }
}
