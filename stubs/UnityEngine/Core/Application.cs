// Stand-in for the Unity engine: Application (paths, platform and language from the settings, log events, quit) and Debug (writes to stderr).
using System;
using System.Collections.Concurrent;
using System.IO;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public sealed class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        // Stand-in only: set by Quit(); the player loop ends when it is set.
        public static bool IsQuitRequested { get; internal set; }

        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }

        static string Setting(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? null : value;
        }

        static string Folder(string path)
        {
            return Path.GetFullPath(path).Replace('\\', '/').TrimEnd('/');
        }

        public static string persistentDataPath
        {
            get
            {
                string path = Folder(Setting("UNITY_PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".paibloks"));
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string dataPath
        {
            get { return Folder(Setting("UNITY_DATA_PATH") ?? "Assets"); }
        }

        public static string streamingAssetsPath
        {
            get { return dataPath + "/StreamingAssets"; }
        }

        public static RuntimePlatform platform
        {
            // Always Android in this stub, whereas Unity reports the platform the player is
            // actually running on.
            get { return RuntimePlatform.Android; }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                SystemLanguage language;
                string value = Setting("UNITY_SYSTEM_LANGUAGE");
                // Read from the UNITY_SYSTEM_LANGUAGE variable, and Simplified Chinese when it is
                // unset or cannot be parsed; Unity takes the language from the operating system.
                return value != null && Enum.TryParse(value, true, out language) ? language : SystemLanguage.ChineseSimplified;
            }
        }

        public static NetworkReachability internetReachability
        {
            get
            {
                // Chosen by the UNITY_REACHABILITY variable ("carrier", "none", and local network
                // for anything else or unset), not by the device's real connection as in Unity.
                switch ((Setting("UNITY_REACHABILITY") ?? "wifi").ToLowerInvariant())
                {
                    case "carrier":
                        return NetworkReachability.ReachableViaCarrierDataNetwork;
                    case "none":
                        return NetworkReachability.NotReachable;
                    default:
                        return NetworkReachability.ReachableViaLocalAreaNetwork;
                }
            }
        }

        public static string version
        {
            get { return "1.0.0"; }
        }

        public static string productName
        {
            get { return "PaiBloks"; }
        }

        public static string identifier
        {
            get { return "com.mirenor.paibloks"; }
        }

        public static bool isEditor
        {
            // Fixed to false here, unlike Unity, which gives true when running inside the editor.
            get { return false; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static void Quit()
        {
            // Only sets the flag; Unity closes the running player.
            IsQuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            // Only logs the URL, whereas Unity hands it to the system to open.
            Debug.Log("OpenURL: " + url);
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type, bool threaded)
        {
            LogCallback handler = threaded ? logMessageReceivedThreaded : logMessageReceived;
            if (handler != null)
            {
                handler(condition, stackTrace, type);
            }
        }
    }

    public sealed class Debug
    {
        [ThreadStatic]
        static bool sInHandler;
        static readonly ConcurrentQueue<Tuple<string, string, LogType>> sQueued = new ConcurrentQueue<Tuple<string, string, LogType>>();

        public static void Log(object message)
        {
            Write(LogType.Log, message, "");
        }

        public static void Log(object message, Object context)
        {
            Write(LogType.Log, message, "");
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message, "");
        }

        public static void LogWarning(object message, Object context)
        {
            Write(LogType.Warning, message, "");
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message, Environment.StackTrace);
        }

        public static void LogError(object message, Object context)
        {
            Write(LogType.Error, message, Environment.StackTrace);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write(LogType.Log, string.Format(format, args), "");
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            Write(LogType.Warning, string.Format(format, args), "");
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Write(LogType.Error, string.Format(format, args), Environment.StackTrace);
        }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }

        public static void LogException(Exception exception, Object context)
        {
            LogException(exception);
        }

        static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Error.WriteLine(type == LogType.Log ? text : type + ": " + text);
            if (type == LogType.Exception)
            {
                Console.Error.WriteLine(stackTrace);
            }
            if (sInHandler)
            {
                return;
            }
            sInHandler = true;
            try
            {
                Application.RaiseLog(text, stackTrace, type, true);
                if (PlayerLoop.OnMainThread)
                {
                    Application.RaiseLog(text, stackTrace, type, false);
                }
                else
                {
                    sQueued.Enqueue(Tuple.Create(text, stackTrace, type));
                }
            }
            finally
            {
                sInHandler = false;
            }
        }

        // Messages logged on other threads reach logMessageReceived on the main thread, at the next frame.
        internal static void DispatchQueued()
        {
            Tuple<string, string, LogType> item;
            while (sQueued.TryDequeue(out item))
            {
                Application.RaiseLog(item.Item1, item.Item2, item.Item3, false);
            }
        }
    }
}
