// Stand-in for the Unity engine: WWW (real HTTP GET/POST with HttpClient on a background task, file:// from disk; host
// names listed in UNITY_HOSTS=name=127.0.0.1:port,... are sent to that address over http) and WWWForm.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient sClient = new HttpClient(new SocketsHttpHandler { AllowAutoRedirect = true }) { Timeout = Timeout.InfiniteTimeSpan };

        readonly CancellationTokenSource mCancel = new CancellationTokenSource();
        volatile bool mDone;
        string mError;
        byte[] mBytes = new byte[0];
        long mReceived;
        long mExpected = -1;
        Dictionary<string, string> mHeaders = new Dictionary<string, string>();

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, WWWForm form) : this(url, form.data, form.headers)
        {
        }

        public WWW(string url, byte[] postData) : this(url, postData, null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            Task.Run(() => Fetch(url, postData, headers ?? new Dictionary<string, string>()));
        }

        public string url { get; private set; }

        public bool isDone
        {
            get { return mDone; }
        }

        public override bool keepWaiting
        {
            get { return !mDone; }
        }

        public string error
        {
            get { return mDone ? mError : null; }
        }

        public byte[] bytes
        {
            get { return mDone ? mBytes : new byte[0]; }
        }

        /// <summary>
        /// This stub always decodes the body as UTF-8 and ignores any charset named in the
        /// response's Content-Type header, unlike Unity, whose text takes the encoding from that
        /// charset and falls back to UTF-8 only when there is none.
        /// </summary>
        public string text
        {
            get { return mDone ? Encoding.UTF8.GetString(mBytes) : ""; }
        }

        public int bytesDownloaded
        {
            get { return (int)Interlocked.Read(ref mReceived); }
        }

        public float progress
        {
            get
            {
                if (mDone)
                {
                    return 1f;
                }
                long expected = Interlocked.Read(ref mExpected);
                return expected > 0 ? Mathf.Clamp01((float)Interlocked.Read(ref mReceived) / expected) : 0f;
            }
        }

        public Dictionary<string, string> responseHeaders
        {
            get { return mDone ? mHeaders : new Dictionary<string, string>(); }
        }

        // A new texture on each call, as in Unity.
        public Texture2D texture
        {
            get
            {
                if (!mDone)
                {
                    return null;
                }
                Texture2D tex = new Texture2D(2, 2);
                tex.LoadImage(mBytes);
                return tex;
            }
        }

        public void Dispose()
        {
            mCancel.Cancel();
        }

        // UNITY_HOSTS maps host names to 127.0.0.1:port; a mapped URL goes there over plain http.
        internal static Uri Resolve(Uri uri)
        {
            string hosts = Environment.GetEnvironmentVariable("UNITY_HOSTS") ?? "";
            foreach (string entry in hosts.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = entry.Split(new[] { '=' }, 2);
                if (pair.Length == 2 && string.Equals(pair[0].Trim(), uri.Host, StringComparison.OrdinalIgnoreCase))
                {
                    UriBuilder builder = new UriBuilder(uri) { Scheme = "http" };
                    string[] target = pair[1].Trim().Split(':');
                    builder.Host = target[0];
                    builder.Port = target.Length > 1 ? int.Parse(target[1]) : 80;
                    return builder.Uri;
                }
            }
            return uri;
        }

        async Task Fetch(string address, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                Uri uri;
                if (!Uri.TryCreate(address, UriKind.Absolute, out uri))
                {
                    mError = "<url> malformed";
                }
                else if (uri.IsFile)
                {
                    if (File.Exists(uri.LocalPath))
                    {
                        mBytes = await File.ReadAllBytesAsync(uri.LocalPath, mCancel.Token);
                        mReceived = mBytes.Length;
                    }
                    else
                    {
                        mError = "Couldn't open file " + uri.LocalPath;
                    }
                }
                else
                {
                    await Send(Resolve(uri), postData, headers);
                }
            }
            catch (OperationCanceledException)
            {
                mError = mCancel.IsCancellationRequested ? "Request aborted" : "Request timeout";
            }
            catch (HttpRequestException e)
            {
                SocketException socket = e.InnerException as SocketException;
                if (socket != null && (socket.SocketErrorCode == SocketError.HostNotFound || socket.SocketErrorCode == SocketError.TryAgain || socket.SocketErrorCode == SocketError.NoData))
                {
                    mError = "Cannot resolve destination host";
                }
                else if (socket != null)
                {
                    mError = "Cannot connect to destination host";
                }
                else
                {
                    mError = e.Message;
                }
            }
            catch (Exception e)
            {
                mError = e.Message;
            }
            mDone = true;
        }

        async Task Send(Uri uri, byte[] postData, Dictionary<string, string> headers)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri))
            {
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                foreach (KeyValuePair<string, string> header in headers)
                {
                    if (request.Content != null && header.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                    {
                        request.Content.Headers.Remove(header.Key);
                        request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                    else
                    {
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
                using (HttpResponseMessage response = await sClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, mCancel.Token))
                {
                    Dictionary<string, string> received = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    received["STATUS"] = "HTTP/" + response.Version.ToString(2) + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    foreach (KeyValuePair<string, IEnumerable<string>> header in response.Headers)
                    {
                        received[header.Key] = string.Join(", ", header.Value);
                    }
                    foreach (KeyValuePair<string, IEnumerable<string>> header in response.Content.Headers)
                    {
                        received[header.Key] = string.Join(", ", header.Value);
                    }
                    mHeaders = received;
                    Interlocked.Exchange(ref mExpected, response.Content.Headers.ContentLength ?? -1);
                    using (Stream body = await response.Content.ReadAsStreamAsync(mCancel.Token))
                    using (MemoryStream copy = new MemoryStream())
                    {
                        byte[] buffer = new byte[16384];
                        int read;
                        while ((read = await body.ReadAsync(buffer, 0, buffer.Length, mCancel.Token)) > 0)
                        {
                            copy.Write(buffer, 0, read);
                            Interlocked.Add(ref mReceived, read);
                        }
                        mBytes = copy.ToArray();
                    }
                    if ((int)response.StatusCode >= 400)
                    {
                        mError = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
        }

        // Unity's URL encoding: space as '+', reserved and non-ASCII bytes as %xx (lower-case hex).
        public static string EscapeURL(string s)
        {
            return EscapeURL(s, Encoding.UTF8);
        }

        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null)
            {
                return null;
            }
            const string forbidden = "@&;:<>=?\"'/\\!#%+$,{}|^[]`";
            StringBuilder result = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                if (b == ' ')
                {
                    result.Append('+');
                }
                else if (b < 32 || b > 126 || forbidden.IndexOf((char)b) >= 0)
                {
                    result.Append('%').Append(b.ToString("x2"));
                }
                else
                {
                    result.Append((char)b);
                }
            }
            return result.ToString();
        }

        public static string UnEscapeURL(string s)
        {
            return UnEscapeURL(s, Encoding.UTF8);
        }

        public static string UnEscapeURL(string s, Encoding e)
        {
            if (s == null)
            {
                return null;
            }
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '+')
                {
                    bytes.Add((byte)' ');
                }
                else if (s[i] == '%' && i + 2 < s.Length && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2]))
                {
                    bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    bytes.AddRange(e.GetBytes(s[i].ToString()));
                }
            }
            return e.GetString(bytes.ToArray());
        }
    }

    // Fields only: urlencoded; with binary data: multipart/form-data.
    public sealed class WWWForm
    {
        readonly List<string> mNames = new List<string>();
        readonly List<byte[]> mValues = new List<byte[]>();
        readonly List<string> mFileNames = new List<string>();
        readonly List<string> mTypes = new List<string>();
        readonly string mBoundary = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N").Substring(0, 8);
        bool mMultipart;

        public void AddField(string fieldName, string value)
        {
            mNames.Add(fieldName);
            mValues.Add(Encoding.UTF8.GetBytes(value ?? ""));
            mFileNames.Add(null);
            mTypes.Add("text/plain; charset=\"utf-8\"");
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        public void AddBinaryData(string fieldName, byte[] contents)
        {
            AddBinaryData(fieldName, contents, null, null);
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName)
        {
            AddBinaryData(fieldName, contents, fileName, null);
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            mMultipart = true;
            mNames.Add(fieldName);
            mValues.Add(contents);
            mFileNames.Add(fileName ?? fieldName + ".dat");
            mTypes.Add(mimeType ?? "application/octet-stream");
        }

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> result = new Dictionary<string, string>();
                result["Content-Type"] = mMultipart ? "multipart/form-data; boundary=\"" + mBoundary + "\"" : "application/x-www-form-urlencoded";
                return result;
            }
        }

        public byte[] data
        {
            get
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    for (int i = 0; i < mNames.Count; i++)
                    {
                        if (mMultipart)
                        {
                            string part = "--" + mBoundary + "\r\nContent-Type: " + mTypes[i] + "\r\nContent-disposition: form-data; name=\"" + mNames[i] + "\""
                                + (mFileNames[i] != null ? "; filename=\"" + mFileNames[i] + "\"" : "") + "\r\n\r\n";
                            Write(stream, Encoding.UTF8.GetBytes(part));
                            Write(stream, mValues[i]);
                            Write(stream, Encoding.UTF8.GetBytes("\r\n"));
                        }
                        else
                        {
                            string pair = (i > 0 ? "&" : "") + WWW.EscapeURL(mNames[i]) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(mValues[i]));
                            Write(stream, Encoding.UTF8.GetBytes(pair));
                        }
                    }
                    if (mMultipart)
                    {
                        Write(stream, Encoding.UTF8.GetBytes("--" + mBoundary + "--\r\n"));
                    }
                    return stream.ToArray();
                }
            }
        }

        static void Write(Stream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
