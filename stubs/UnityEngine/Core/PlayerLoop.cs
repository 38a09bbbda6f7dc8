// Stand-in for the Unity engine: the player loop (real-time frames, typed commands), Time and Input.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        const float FrameSeconds = 1f / 30f;
        static readonly List<KeyValuePair<Object, float>> sDestroys = new List<KeyValuePair<Object, float>>();
        static readonly Stopwatch sClock = Stopwatch.StartNew();
        static double sLastFrame = -1.0;
        internal static int sMainThread;

        public static event Action<string> Swiped;
        // A `tap` that reaches no UI clickable: a touch on the screen, for the gesture plug-in.
        public static event Action<string> Tapped;

        // The open windows of plug-in stand-ins (native dialogs) over the app, the last opened on top.
        internal static readonly List<INativeWindow> sNativeWindows = new List<INativeWindow>();

        public static void OpenNativeWindow(INativeWindow window)
        {
            sNativeWindows.Add(window);
        }

        // Runs one typed command (as the host's input does), for tests.
        public static void Command(string line)
        {
            Execute(line);
        }

        internal static bool TapOutsideUI(string name)
        {
            if (Tapped == null)
            {
                return false;
            }
            Tapped(name);
            return true;
        }

        internal static bool OnMainThread
        {
            get { return sMainThread == 0 || sMainThread == Environment.CurrentManagedThreadId; }
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            sDestroys.Add(new KeyValuePair<Object, float>(obj, t > 0f ? Time.time + t : float.MinValue));
        }

        // Frames with simulated time: each advances Time by 1/30 s without waiting.
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                Frame(FrameSeconds);
            }
        }

        // Frames in real time until cond holds (true) or timeoutSeconds of real time pass (false).
        public static bool RunUntil(Func<bool> cond, float timeoutSeconds)
        {
            double end = sClock.Elapsed.TotalSeconds + timeoutSeconds;
            while (!cond())
            {
                if (sClock.Elapsed.TotalSeconds >= end)
                {
                    return false;
                }
                RealFrame();
            }
            return true;
        }

        // The host's loop: real-time frames, one typed command at a time between frames, until quit or end of input.
        public static void Run(TextReader commands)
        {
            BlockingCollection<string> queue = new BlockingCollection<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = commands.ReadLine()) != null)
                {
                    queue.Add(line);
                }
                queue.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();
            double waitUntil = 0.0;
            while (!Application.IsQuitRequested)
            {
                RealFrame();
                if (Application.IsQuitRequested || sClock.Elapsed.TotalSeconds < waitUntil)
                {
                    continue;
                }
                string command;
                if (queue.TryTake(out command))
                {
                    try
                    {
                        waitUntil = Execute(command);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
                else if (queue.IsCompleted)
                {
                    RealFrame();
                    RealFrame();
                    break;
                }
            }
            Shutdown();
        }

        static double Execute(string line)
        {
            string text = line.Trim();
            if (text.Length == 0 || text.StartsWith("#"))
            {
                return 0.0;
            }
            int space = text.IndexOf(' ');
            string verb = space < 0 ? text : text.Substring(0, space);
            string rest = space < 0 ? "" : text.Substring(space + 1).Trim();
            switch (verb)
            {
                case "tap":
                    HostCommands.Tap(rest);
                    break;
                case "set":
                    int gap = rest.IndexOf(' ');
                    HostCommands.Set(gap < 0 ? rest : rest.Substring(0, gap), gap < 0 ? "" : rest.Substring(gap + 1));
                    break;
                case "swipe":
                    int across = rest.IndexOf(' ');
                    if (across > 0)
                    {
                        HostCommands.Swipe(rest.Substring(0, across), rest.Substring(across + 1).Trim());
                    }
                    else if (Swiped != null)
                    {
                        Swiped(rest);
                    }
                    break;
                case "key":
                    if (rest == "escape")
                    {
                        Input.Press(KeyCode.Escape);
                    }
                    else
                    {
                        Console.WriteLine("unknown key: " + rest);
                    }
                    break;
                case "wait":
                    return sClock.Elapsed.TotalSeconds + double.Parse(rest, CultureInfo.InvariantCulture);
                case "show":
                    HostCommands.Show(Console.Out);
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    Console.WriteLine("unknown command: " + text);
                    break;
            }
            Console.Out.Flush();
            return 0.0;
        }

        static void RealFrame()
        {
            double now = sClock.Elapsed.TotalSeconds;
            if (sLastFrame >= 0.0 && now - sLastFrame < FrameSeconds)
            {
                Thread.Sleep(TimeSpan.FromSeconds(FrameSeconds - (now - sLastFrame)));
                now = sClock.Elapsed.TotalSeconds;
            }
            float dt = sLastFrame < 0.0 ? FrameSeconds : (float)Math.Min(now - sLastFrame, 1.0 / 3.0);
            sLastFrame = now;
            Frame(dt);
        }

        internal static void Frame(float dt)
        {
            sMainThread = Environment.CurrentManagedThreadId;
            Time.Advance(dt);
            Input.NextFrame();
            Debug.DispatchQueued();
            SceneManager.LoadPending();
            Lifecycle.StartPhase();
            // This stub only ever sends Update and LateUpdate; FixedUpdate is never sent, unlike
            // Unity, which calls it on a fixed timestep ahead of Update.
            Lifecycle.Broadcast("Update");
            Coroutines.RunInvokes();
            Coroutines.RunPhase(false);
            Lifecycle.Broadcast("LateUpdate");
            GUI.Frame();
            Coroutines.RunPhase(true);
            RunDestroys();
        }

        static void RunDestroys()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                List<Object> due = new List<Object>();
                for (int i = sDestroys.Count - 1; i >= 0; i--)
                {
                    if (sDestroys[i].Value <= Time.time)
                    {
                        due.Insert(0, sDestroys[i].Key);
                        sDestroys.RemoveAt(i);
                    }
                }
                if (due.Count == 0)
                {
                    return;
                }
                foreach (Object obj in due)
                {
                    Object.DestroyImmediate(obj);
                }
            }
        }

        static void Shutdown()
        {
            foreach (MonoBehaviour mb in Lifecycle.Behaviours())
            {
                if (mb.isActiveAndEnabled)
                {
                    Lifecycle.Send(mb, "OnApplicationQuit");
                }
            }
            DestroyAll();
            Console.Out.Flush();
        }

        static void DestroyAll()
        {
            foreach (GameObject root in SceneObjects.Roots)
            {
                Object.DestroyImmediate(root);
            }
        }

        // For tests: destroys every object and forgets scenes, assets, timers and time.
        public static void Reset()
        {
            DestroyAll();
            sDestroys.Clear();
            Coroutines.Clear();
            Lifecycle.Clear();
            SceneManager.Clear();
            AssetLoader.Clear();
            Time.Reset();
            Input.Reset();
            Application.IsQuitRequested = false;
            sNativeWindows.Clear();
            sLastFrame = -1.0;
        }
    }

    public sealed class Time
    {
        static readonly Stopwatch sClock = Stopwatch.StartNew();

        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        /// <summary>
        /// Counts from when this stub's Time class is first set up and is not cleared by Reset,
        /// unlike Unity, which counts from game start.
        /// </summary>
        public static float realtimeSinceStartup
        {
            get { return (float)sClock.Elapsed.TotalSeconds; }
        }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            unscaledTime += dt;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = 0f;
            unscaledTime = 0f;
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only None and Escape exist in this stub, with Unity's values; Unity's KeyCode has a
        /// member for every key and mouse button.
        /// </summary>
        None = 0,
        Escape = 27
    }

    public sealed class Input
    {
        static readonly HashSet<KeyCode> sPressed = new HashSet<KeyCode>();
        static HashSet<KeyCode> sDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> sUp = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return sDown.Contains(key);
        }

        /// <summary>
        /// Reads the same set as GetKeyDown, so a key counts as held only in its down frame, unlike
        /// Unity, where GetKey stays true every frame until the key is released.
        /// </summary>
        public static bool GetKey(KeyCode key)
        {
            return sDown.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return sUp.Contains(key);
        }

        /// <summary>
        /// Mouse and touch input is never reported in this stub: buttons always read false,
        /// mousePosition is always the origin and touchCount is always 0, unlike Unity, which
        /// reports the device state.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }

        public static bool GetMouseButton(int button)
        {
            return false;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return false;
        }

        public static Vector3 mousePosition
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static int touchCount
        {
            get { return 0; }
        }

        // A typed key is down (and held) for one frame and up the frame after.
        internal static void Press(KeyCode key)
        {
            sPressed.Add(key);
        }

        internal static void NextFrame()
        {
            sUp = sDown;
            sDown = new HashSet<KeyCode>(sPressed);
            sPressed.Clear();
        }

        internal static void Reset()
        {
            sPressed.Clear();
            sDown.Clear();
            sUp.Clear();
        }
    }
}
