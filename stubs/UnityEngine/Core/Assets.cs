// Stand-in for the Unity engine: Resources and AssetBundle, reading asset files (kind by extension) from Assets/Resources and bundle folders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Resources
    {
        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            // Reads loose files under dataPath's Resources folder, falling back to a
            // case-insensitive match of folder and file name, rather than Unity's packed build
            // resources.
            string full = Path.Combine(Application.dataPath, "Resources", path);
            string file = AssetLoader.FindFile(Path.GetDirectoryName(full), Path.GetFileName(full), systemTypeInstance);
            return file == null ? null : AssetLoader.Load(file, systemTypeInstance, null);
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            AssetLoader.Forget(assetToUnload);
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Finished at once without unloading anything, whereas Unity frees assets that nothing
            // references.
            AsyncOperation op = new AsyncOperation();
            op.mDone = true;
            return op;
        }
    }

    // A bundle is a folder holding one file per asset.
    public sealed class AssetBundle : Object
    {
        static readonly HashSet<string> sOpen = new HashSet<string>(StringComparer.Ordinal);
        string mFolder;
        readonly List<Object> mLoaded = new List<Object>();

        public static AssetBundle LoadFromFile(string path)
        {
            // A bundle here is a folder; Unity opens an archive file at this path.
            if (!Directory.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            string folder = Path.GetFullPath(path).TrimEnd('/', '\\');
            if (!sOpen.Add(folder))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            AssetBundle bundle = new AssetBundle();
            bundle.mFolder = folder;
            bundle.name = Path.GetFileName(folder);
            return bundle;
        }

        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return (T)LoadAsset(name, typeof(T));
        }

        public Object LoadAsset(string name, Type type)
        {
            string file = AssetLoader.FindFile(mFolder, Path.GetFileName(name), type);
            return file == null ? null : AssetLoader.Load(file, type, mLoaded);
        }

        public string[] GetAllAssetNames()
        {
            List<string> names = new List<string>();
            foreach (string file in Directory.GetFiles(mFolder))
            {
                // Names are built from the bundle folder's name and the file names, not from the
                // project paths Unity records when it builds the bundle.
                names.Add(("assets/" + name + "/" + Path.GetFileName(file)).ToLowerInvariant());
            }
            names.Sort(StringComparer.Ordinal);
            return names.ToArray();
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in mLoaded)
                {
                    AssetLoader.Forget(asset);
                    asset.mDestroyed = true;
                }
            }
            mLoaded.Clear();
            sOpen.Remove(mFolder);
            mDestroyed = true;
        }

        internal static void CloseAll()
        {
            sOpen.Clear();
        }
    }

    internal static class AssetLoader
    {
        static readonly Dictionary<string, Object> sCache = new Dictionary<string, Object>();
        static readonly string[] sText = { ".txt", ".csv", ".xml", ".json", ".bytes", ".html", ".htm", ".yaml", ".fnt" };
        static readonly string[] sImage = { ".png", ".jpg", ".jpeg" };
        static readonly string[] sAudio = { ".wav", ".mp3", ".ogg" };

        // The type an asset file gives by its extension, or null for a kind the stand-in does not load.
        static Type KindOf(string file)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (ext == ".prefab")
            {
                return typeof(GameObject);
            }
            if (Array.IndexOf(sImage, ext) >= 0)
            {
                return typeof(Texture2D);
            }
            if (Array.IndexOf(sText, ext) >= 0)
            {
                return typeof(TextAsset);
            }
            if (ext == ".asset")
            {
                return typeof(ScriptableObject);
            }
            if (Array.IndexOf(sAudio, ext) >= 0)
            {
                return typeof(AudioClip);
            }
            if (ext == ".anim")
            {
                return typeof(AnimationClip);
            }
            // Other kinds, such as materials or shaders, cannot be loaded here and give null,
            // though Unity loads them.
            return null;
        }

        static bool Fits(Type kind, Type want)
        {
            return want.IsAssignableFrom(kind)
                || (kind == typeof(GameObject) && typeof(Component).IsAssignableFrom(want))
                || (kind == typeof(Texture2D) && want == typeof(Sprite))
                || (kind == typeof(ScriptableObject) && typeof(ScriptableObject).IsAssignableFrom(want));
        }

        // The file in dir whose name without extension is name (exact case first, then any case) and whose kind fits.
        public static string FindFile(string dir, string name, Type want)
        {
            dir = ExistingDir(dir);
            if (dir == null)
            {
                return null;
            }
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (StringComparison cmp in new StringComparison[] { StringComparison.Ordinal, StringComparison.OrdinalIgnoreCase })
            {
                foreach (string file in files)
                {
                    Type kind = KindOf(file);
                    if (kind != null && Fits(kind, want)
                        && (string.Equals(Path.GetFileNameWithoutExtension(file), name, cmp) || string.Equals(Path.GetFileName(file), name, cmp)))
                    {
                        return file;
                    }
                }
            }
            return null;
        }

        // The folder itself, or the one whose path differs from it only in case.
        static string ExistingDir(string dir)
        {
            if (Directory.Exists(dir))
            {
                return dir;
            }
            string parent = Path.GetDirectoryName(dir);
            parent = string.IsNullOrEmpty(parent) || parent == dir ? null : ExistingDir(parent);
            if (parent == null)
            {
                return null;
            }
            foreach (string sub in Directory.GetDirectories(parent))
            {
                if (string.Equals(Path.GetFileName(sub), Path.GetFileName(dir), StringComparison.OrdinalIgnoreCase))
                {
                    return sub;
                }
            }
            return null;
        }

        public static Object Load(string file, Type want, List<Object> loadedBy)
        {
            Type kind = KindOf(file);
            Type make = kind;
            if (kind == typeof(Texture2D) && want == typeof(Sprite))
            {
                make = typeof(Sprite);
            }
            else if (kind == typeof(ScriptableObject))
            {
                make = typeof(ScriptableObject).IsAssignableFrom(want) && !want.IsAbstract && want != typeof(ScriptableObject)
                    ? want : PrefabText.TypeByName(Path.GetFileNameWithoutExtension(file), typeof(ScriptableObject));
                if (make == null)
                {
                    return null;
                }
            }
            string key = Path.GetFullPath(file) + "|" + make.FullName;
            Object asset;
            if (!sCache.TryGetValue(key, out asset) || !asset)
            {
                asset = Create(file, make, loadedBy);
                sCache[key] = asset;
                if (loadedBy != null)
                {
                    loadedBy.Add(asset);
                }
            }
            if (asset is GameObject && typeof(Component).IsAssignableFrom(want))
            {
                return ((GameObject)asset).GetComponent(want);
            }
            return want.IsInstanceOfType(asset) ? asset : null;
        }

        static Object Create(string file, Type make, List<Object> loadedBy)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            Object asset;
            if (make == typeof(GameObject))
            {
                asset = PrefabText.Load(file);
            }
            else if (make == typeof(Texture2D))
            {
                Texture2D tex = new Texture2D(2, 2);
                tex.LoadImage(File.ReadAllBytes(file));
                asset = tex;
            }
            else if (make == typeof(Sprite))
            {
                Texture2D tex = (Texture2D)Load(file, typeof(Texture2D), loadedBy);
                // Any image can be taken as a sprite covering the full texture with a centred
                // pivot; Unity gives a sprite only for textures imported as sprites.
                asset = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            else if (make == typeof(TextAsset))
            {
                asset = new TextAsset(File.ReadAllBytes(file));
            }
            else if (make == typeof(AudioClip))
            {
                asset = AudioClip.FromFile(file);
            }
            else if (make == typeof(AnimationClip))
            {
                asset = AnimationClip.FromFile(file);
            }
            else
            {
                // The .asset file is read as JSON through JsonUtility, not in Unity's own
                // serialized asset format.
                ScriptableObject so = ScriptableObject.CreateInstance(make);
                JsonUtility.FromJsonOverwrite(new TextAsset(File.ReadAllBytes(file)).text, so);
                asset = so;
            }
            asset.name = name;
            return asset;
        }

        public static void Forget(Object asset)
        {
            foreach (KeyValuePair<string, Object> entry in new List<KeyValuePair<string, Object>>(sCache))
            {
                if (ReferenceEquals(entry.Value, asset))
                {
                    sCache.Remove(entry.Key);
                }
            }
        }

        public static void Clear()
        {
            sCache.Clear();
            AssetBundle.CloseAll();
        }
    }
}
