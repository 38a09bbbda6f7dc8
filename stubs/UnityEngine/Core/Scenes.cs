// Stand-in for the Unity engine: UnityEngine.SceneManagement (scenes registered by the host, loaded at the next frame).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Only name and buildIndex are exposed here, unlike Unity's Scene, which also offers handle,
    /// path, isLoaded, IsValid and GetRootGameObjects.
    /// </summary>
    public struct Scene
    {
        internal int mHandle;
        internal string mName;
        internal int mBuildIndex;

        public string name
        {
            get { return mName; }
        }

        public int buildIndex
        {
            get { return mBuildIndex; }
        }
    }

    public static class SceneManager
    {
        sealed class Registered
        {
            public int BuildIndex;
            public string Name;
            public Action Build;
        }

        static readonly List<Registered> sRegistered = new List<Registered>();
        static readonly Dictionary<int, Scene> sScenes = new Dictionary<int, Scene>();
        static Registered sPending;
        static int sLastHandle = 1;

        static SceneManager()
        {
            Clear();
        }

        // Stand-in only: the host tells which scenes the build has; build creates the scene's root objects.
        public static void RegisterScene(int buildIndex, string name, Action build)
        {
            sRegistered.RemoveAll(r => r.BuildIndex == buildIndex);
            Registered reg = new Registered();
            reg.BuildIndex = buildIndex;
            reg.Name = name;
            reg.Build = build;
            sRegistered.Add(reg);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Request(sRegistered.Find(r => r.BuildIndex == sceneBuildIndex), sceneBuildIndex.ToString());
        }

        /// <summary>
        /// Only an exact match on a registered name is found here, while Unity also accepts the
        /// scene's path.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Request(sRegistered.Find(r => r.Name == sceneName), sceneName);
        }

        static void Request(Registered reg, string what)
        {
            if (reg == null)
            {
                Debug.LogError("Scene '" + what + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            sPending = reg;
        }

        public static Scene GetActiveScene()
        {
            return SceneOf(SceneObjects.ActiveHandle);
        }

        internal static Scene SceneOf(int handle)
        {
            Scene scene;
            if (!sScenes.TryGetValue(handle, out scene))
            {
                scene.mBuildIndex = -1;
            }
            return scene;
        }

        // At the start of a frame: the previous scene's objects go (DontDestroyOnLoad ones stay), then the new one is built.
        internal static void LoadPending()
        {
            Registered reg = sPending;
            if (reg == null)
            {
                return;
            }
            sPending = null;
            foreach (GameObject root in SceneObjects.Roots)
            {
                if (root.mSceneHandle != SceneObjects.DontDestroyHandle)
                {
                    Object.DestroyImmediate(root);
                }
            }
            sLastHandle++;
            Add(sLastHandle, reg.Name, reg.BuildIndex);
            SceneObjects.ActiveHandle = sLastHandle;
            reg.Build();
        }

        static void Add(int handle, string name, int buildIndex)
        {
            Scene scene = new Scene();
            scene.mHandle = handle;
            scene.mName = name;
            scene.mBuildIndex = buildIndex;
            sScenes[handle] = scene;
        }

        internal static void Clear()
        {
            sRegistered.Clear();
            sScenes.Clear();
            sPending = null;
            sLastHandle = 1;
            Add(1, "Untitled", -1);
            Add(SceneObjects.DontDestroyHandle, "DontDestroyOnLoad", -1);
            SceneObjects.ActiveHandle = 1;
        }
    }
}
