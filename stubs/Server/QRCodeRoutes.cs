// Part of the server stand-in: the QR redeem endpoint. A POST {"qrcode", "deviceID"} signed in the "sigin" header
// (md5 hex of the code's UTF-8 bytes followed by the body) is looked up in data/qrcode/codes.json (code -> kit ids and
// the device that redeemed it); a free code is recorded as redeemed by that device and answers its kits.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace PaiBloks.Server
{
    public partial class GameServer
    {
        public const int QRCodeBadSign = 40301, QRCodeUnknown = 40401, QRCodeUsed = 40901;
        // "qrcode:deviceID" of each redemption answered with kits.
        public readonly List<string> Redemptions = new List<string>();
        JsonObject mQRCodes;

        partial void AddQRCodeRoutes()
        {
            mQRCodes = JsonNode.Parse(File.ReadAllText(Path.Combine(mDataDir, "qrcode", "codes.json"))).AsObject();
            mRoutes["/qrcode/"] = HandleQRCode;
        }

        void HandleQRCode(HttpListenerContext ctx)
        {
            byte[] body;
            using (var ms = new MemoryStream())
            {
                ctx.Request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            JsonObject request = null;
            try { request = JsonNode.Parse(body).AsObject(); } catch (System.Exception) { }
            string qrcode = request == null ? null : (string)request["qrcode"];
            string deviceId = request == null ? null : (string)request["deviceID"];
            if (ctx.Request.HttpMethod != "POST" || string.IsNullOrEmpty(qrcode) || string.IsNullOrEmpty(deviceId))
            {
                Reply(ctx, 400, QRCodeReply(qrcode, 40001, "bad request", null));
                return;
            }
            string sign = string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(qrcode).Concat(body).ToArray()).Select(b => b.ToString("x2")));
            if (ctx.Request.Headers["sigin"] != sign)
            {
                Reply(ctx, 403, QRCodeReply(qrcode, QRCodeBadSign, "bad sign", null));
                return;
            }
            lock (mQRCodes)
            {
                JsonObject code = mQRCodes[qrcode] as JsonObject;
                if (code == null)
                {
                    Reply(ctx, 200, QRCodeReply(qrcode, QRCodeUnknown, "unknown qrcode", null));
                    return;
                }
                string usedBy = (string)code["usedBy"];
                if (!string.IsNullOrEmpty(usedBy) && usedBy != deviceId)
                {
                    Reply(ctx, 200, QRCodeReply(qrcode, QRCodeUsed, "qrcode already used", null));
                    return;
                }
                code["usedBy"] = deviceId;
                lock (Redemptions) { Redemptions.Add(qrcode + ":" + deviceId); }
                Reply(ctx, 200, QRCodeReply(qrcode, 0, "", code["skus"].DeepClone().AsArray()));
            }
        }

        static string QRCodeReply(string qrcode, int code, string message, JsonArray skus)
        {
            return new JsonObject
            {
                ["erro_code"] = code, ["error_code"] = code, ["qrcode"] = qrcode ?? "", ["error_message"] = message,
                ["msg"] = code == 0 ? "ok" : message, ["skus"] = skus ?? new JsonArray(),
            }.ToJsonString();
        }
    }
}
