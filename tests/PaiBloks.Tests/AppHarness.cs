// Test helper: the engine stand-in's settings for one test, the server stand-in in the test process, and scene 1
// (PTLog, the loading canvas, UICtrl, AppLoader and the advertising) built as the host builds it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using Mirenor.PaiBloks;
using PaiBloks.Server;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PaiBloks.Tests
{
    /// <summary>
    /// Sets up one test's world and tears it down. The constructor writes process-wide environment
    /// variables (paths, language, reachability, host map) and picks one free port that both
    /// UNITY_HOSTS and the GameServer use. It also gives the server a private copy of its data,
    /// with any settings merged in. A test then calls StartScene1, drives PlayerLoop until some
    /// state appears, and checks files through BundlePath or objects through Active. Dispose resets
    /// PlayerLoop and disposes the server if one was started.
    /// </summary>
    public sealed class AppHarness : IDisposable
    {
        /// <summary>
        /// Found once, when the type is first used; the app's Assets folder and the server's seed
        /// data are located under it.
        /// </summary>
        public static readonly string Root = FindRoot();
        /// <summary>
        /// A fresh folder for each harness, so every test starts with no downloaded files; the
        /// server's copy sits beside it with a -server suffix.
        /// </summary>
        public readonly string PersistentPath = Path.Combine(Path.GetTempPath(), "paibloks-test-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Null when withServer is false; Dispose checks for that.
        /// </summary>
        public GameServer Server;

        // settings: a JSON object whose keys replace the server's settings (null keeps its data's own, with the newer
        // resource version).
        public AppHarness(string language = "ChineseSimplified", string reachability = "wifi", bool withServer = true, string settings = null)
        {
            PlayerLoop.Reset();
            // A new process for each run: the start's static flags begin cleared.
            GameDataModule.AppStoreHasNew = false;
            GameDataModule.ResHasNew = false;
            // These variables are process-wide, which is why the assembly attribute above turns
            // off parallel tests: two harnesses at once would overwrite each other's paths and
            // port.
            Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Path.Combine(Root, "Assets"));
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", PersistentPath);
            Environment.SetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE", language);
            Environment.SetEnvironmentVariable("UNITY_REACHABILITY", reachability);
            int port = FreePort();
            Environment.SetEnvironmentVariable("UNITY_HOSTS", "127.0.0.1=127.0.0.1:" + port + ",api.device-service.example=127.0.0.1:" + port);
            if (withServer)
            {
                // Path.Combine with one argument returns it unchanged; copying keeps the seed data
                // under stubs untouched by the settings merge below.
                string data = Path.Combine(PersistentPath + "-server");
                CopyDir(Path.Combine(Root, "stubs", "Server", "data"), data);
                if (settings != null)
                {
                    // A shallow merge: each top-level key in settings replaces the server's value
                    // and all other keys stay, so {"version_latest": "1.2.0"} changes only that
                    // key. DeepClone is needed because a node still owned by the parsed settings
                    // object cannot be added to another parent.
                    JsonObject all = JsonNode.Parse(File.ReadAllText(Path.Combine(data, "settings.json"))).AsObject();
                    foreach (var pair in JsonNode.Parse(settings).AsObject())
                    {
                        all[pair.Key] = pair.Value.DeepClone();
                    }
                    File.WriteAllText(Path.Combine(data, "settings.json"), all.ToJsonString());
                }
                Server = new GameServer(data, port);
            }
        }

        public string BundlePath(string file)
        {
            return Path.Combine(PersistentPath, "AssetBundles", "Android", file);
        }

        // Scene 1 as the host registers it; returns its loading canvas.
        public LoadingCanvas StartScene1()
        {
            new GameObject("PTLog", typeof(RalviTor.Log.PTLog));
            GameObject loading = Object.Instantiate(Resources.Load<GameObject>("LoadingCanvas"));
            loading.name = "LoadingCanvas";
            GameObject ui = new GameObject("UICtrl");
            ui.SetActive(false);
            UICtrl ctrl = ui.AddComponent<UICtrl>();
            GameObject loader = new GameObject("AppLoader");
            loader.SetActive(false);
            AppLoader appLoader = loader.AddComponent<AppLoader>();
            // If the field is renamed or removed, GetField returns null and this line throws
            // NullReferenceException.
            typeof(AppLoader).GetField("mUICtrl", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(appLoader, ctrl);
            new GameObject("GameAdvertise", typeof(UnityEngine.UI.RawImage), typeof(GameAdvertise)).GetComponent<GameAdvertise>().AppLoader = appLoader;
            return loading.GetComponent<LoadingCanvas>();
        }

        public static bool Active(string name)
        {
            GameObject go = GameObject.Find(name);
            // False both for a missing object and for one that exists but is inactive in the
            // hierarchy.
            return go != null && go.activeInHierarchy;
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
            if (Server != null)
            {
                Server.Dispose();
            }
        }

        static int FreePort()
        {
            // Port 0 lets the OS pick a free loopback port; the listener is stopped at once so the
            // server or a test's listener can bind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static void CopyDir(string from, string to)
        {
            // Target paths come from replacing the source prefix. Directories are made first so
            // every File.Copy finds its folder, and the root is created even when the source has
            // no subfolders.
            foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(dir.Replace(from, to));
            }
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                File.Copy(file, file.Replace(from, to));
            }
        }

        static string FindRoot()
        {
            string dir = AppContext.BaseDirectory;
            // Walks up from the test binaries' folder to the one holding PaiBloks.sln. If no
            // ancestor has it, GetDirectoryName returns null at the root and Path.Combine throws
            // ArgumentNullException.
            while (!File.Exists(Path.Combine(dir, "PaiBloks.sln")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }
    }
}
