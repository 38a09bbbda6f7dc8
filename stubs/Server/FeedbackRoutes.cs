// Part of the server stand-in: the help centre's feedback upload (/faq/feedback, the url of the app's PTFAQNetConfig), from data/feedback/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

namespace PaiBloks.Server
{
    public partial class GameServer
    {
        // Accepted uploads in order: {"gameid", "content" (the feedback JSON), "image" (the saved file's name or null)}.
        public readonly List<JsonObject> Feedback = new List<JsonObject>();

        // POST /faq/feedback with the form fields gameid and content (the feedback JSON object), and optionally a file
        // field image (multipart). A game id that data/feedback/settings.json does not list is refused (403), a missing
        // or malformed content or a too large image is a bad request (400); an accepted upload is recorded (Feedback
        // and a file under data/feedback/<folder>/) and answered with its number.
        partial void AddFeedbackRoutes()
        {
            string dir = Path.Combine(mDataDir, "feedback");
            mRoutes["/faq/feedback"] = ctx =>
            {
                JsonObject settings = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "settings.json"))).AsObject();
                if (ctx.Request.HttpMethod != "POST") { Reply(ctx, 405, Answer(405, "POST only")); return; }
                Dictionary<string, byte[]> form = ReadForm(ctx.Request);
                string gameId = Field(form, "gameid"), content = Field(form, "content");
                if (!settings["gameIds"].AsArray().Any(id => (string)id == gameId)) { Reply(ctx, 403, Answer(403, "unknown gameid " + gameId)); return; }
                JsonObject feedback = null;
                try { feedback = JsonNode.Parse(content ?? "") as JsonObject; } catch (System.Text.Json.JsonException) { }
                if (feedback == null) { Reply(ctx, 400, Answer(400, "content is not a JSON object")); return; }
                byte[] image;
                form.TryGetValue("image", out image);
                if (image != null && image.Length > (int)settings["maxImageBytes"]) { Reply(ctx, 400, Answer(400, "image too large")); return; }
                string folder = Path.Combine(dir, (string)settings["folder"]);
                Directory.CreateDirectory(folder);
                int number;
                JsonObject record;
                lock (Feedback)
                {
                    number = Directory.GetFiles(folder, "*.json").Length + 1;
                    record = new JsonObject { ["gameid"] = gameId, ["content"] = feedback, ["image"] = image == null ? null : number + ".img" };
                    Feedback.Add(record);
                    if (image != null) { File.WriteAllBytes(Path.Combine(folder, number + ".img"), image); }
                    File.WriteAllText(Path.Combine(folder, number + ".json"), record.ToJsonString());
                }
                Reply(ctx, 200, new JsonObject { ["http_code"] = "200", ["data"] = new JsonObject { ["id"] = number } }.ToJsonString());
            };
        }

        static string Answer(int code, string message)
        {
            return new JsonObject { ["http_code"] = code.ToString(), ["data"] = message }.ToJsonString();
        }

        static string Field(Dictionary<string, byte[]> form, string name)
        {
            byte[] value;
            return form.TryGetValue(name, out value) ? Encoding.UTF8.GetString(value) : null;
        }

        // The fields of an urlencoded or multipart/form-data body.
        static Dictionary<string, byte[]> ReadForm(HttpListenerRequest request)
        {
            var form = new Dictionary<string, byte[]>();
            byte[] body;
            using (var copy = new MemoryStream()) { request.InputStream.CopyTo(copy); body = copy.ToArray(); }
            string type = request.ContentType ?? "";
            int b = type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (b < 0)
            {
                foreach (string pair in Encoding.UTF8.GetString(body).Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] kv = pair.Split('=', 2);
                    form[WebUtility.UrlDecode(kv[0])] = Encoding.UTF8.GetBytes(WebUtility.UrlDecode(kv.Length > 1 ? kv[1] : ""));
                }
                return form;
            }
            byte[] boundary = Encoding.ASCII.GetBytes("--" + type.Substring(b + 9).Trim('"', ' '));
            int pos = IndexOf(body, boundary, 0);
            while (pos >= 0)
            {
                int start = pos + boundary.Length + 2, headEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                int next = IndexOf(body, boundary, start);
                if (headEnd < 0 || next < 0) { break; }
                string head = Encoding.UTF8.GetString(body, start, headEnd - start);
                int n = head.IndexOf("name=\"", StringComparison.OrdinalIgnoreCase);
                if (n >= 0)
                {
                    string name = head.Substring(n + 6, head.IndexOf('"', n + 6) - n - 6);
                    form[name] = body.Skip(headEnd + 4).Take(next - 2 - headEnd - 4).ToArray();
                }
                pos = next;
            }
            return form;
        }

        static int IndexOf(byte[] data, byte[] part, int from)
        {
            for (int i = from; i <= data.Length - part.Length; i++)
            {
                int j = 0;
                while (j < part.Length && data[i + j] == part[j]) { j++; }
                if (j == part.Length) { return i; }
            }
            return -1;
        }
    }
}
