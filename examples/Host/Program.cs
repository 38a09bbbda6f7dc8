// The host's part: registers the build's scenes (or a one-object scene) and hands over to the engine stand-in's player loop.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Program
{
    public static int Main(string[] args)
    {
        Assembly.Load("Assembly-CSharp");
        if (args.Length > 0)
        {
            Type type = PrefabText.ComponentType(args[0]);
            if (type == null)
            {
                Console.Error.WriteLine("no component type " + args[0]);
                return 1;
            }
            // Inactive until the values are set, so Awake sees them as it would a scene's serialized values; a UI object
            // (RectTransform), as in the app's scenes, which suits components of UI and other objects alike.
            GameObject go = new GameObject(args[0], typeof(RectTransform));
            go.SetActive(false);
            go.AddComponent(type);
            for (int i = 1; i < args.Length; i++)
            {
                int eq = args[i].IndexOf('=');
                if (eq <= 0 || !PrefabText.SetValue(go, args[i].Substring(0, eq), args[i].Substring(eq + 1)) && !SetPrefabCopy(go.GetComponent(type), args[i].Substring(0, eq), args[i].Substring(eq + 1)))
                {
                    Console.Error.WriteLine("cannot set " + args[i]);
                    return 1;
                }
            }
            go.SetActive(true);
        }
        else
        {
            string missing = RegisterAppScenes();
            if (missing != null)
            {
                Console.Error.WriteLine("missing component types: " + missing);
                return 1;
            }
            SceneManager.LoadScene(0);
        }
        PlayerLoop.Run(Console.In);
        return 0;
    }

    // A reference field points at a copy of the prefab of that name in Resources, as its scene wires it to the scene's object.
    static bool SetPrefabCopy(Component component, string field, string prefab)
    {
        FieldInfo f = component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        GameObject original = f == null ? null : Resources.Load<GameObject>(prefab);
        if (original == null)
        {
            return false;
        }
        GameObject copy = Object.Instantiate(original);
        copy.name = prefab;
        f.SetValue(component, copy.GetComponent(f.FieldType));
        return true;
    }

    // ---- The build's scenes. Returns the names of component types that are not compiled, or null. ----
    static string RegisterAppScenes()
    {
        Type mediaPlayer = PrefabText.ComponentType("MediaPlayerCtrl");
        Type splash = PrefabText.ComponentType("PTSplash");
        Type appLoader = PrefabText.ComponentType("AppLoader");
        Type uiCtrl = PrefabText.ComponentType("UICtrl");
        Type advertise = PrefabText.ComponentType("GameAdvertise");
        Type ptLog = PrefabText.ComponentType("PTLog");
        string missing = null;
        foreach (var pair in new[] { Tuple.Create("MediaPlayerCtrl", mediaPlayer), Tuple.Create("PTSplash", splash), Tuple.Create("AppLoader", appLoader), Tuple.Create("UICtrl", uiCtrl), Tuple.Create("GameAdvertise", advertise), Tuple.Create("PTLog", ptLog) })
        {
            if (pair.Item2 == null)
            {
                missing = missing == null ? pair.Item1 : missing + ", " + pair.Item1;
            }
        }
        if (missing != null)
        {
            return missing;
        }
        SceneManager.RegisterScene(0, "Splash", () =>
        {
            new GameObject("VideoManager", mediaPlayer);
            new GameObject("PTSplash", splash);
        });
        SceneManager.RegisterScene(1, "Main", () =>
        {
            new GameObject("PTLog", ptLog);
            GameObject loading = Object.Instantiate(Resources.Load<GameObject>("LoadingCanvas"));
            loading.name = "LoadingCanvas";
            // UICtrl waits inactive on its own object; AppLoader, inactive until the advertising shows it, shows UICtrl,
            // then destroys itself.
            GameObject ui = new GameObject("UICtrl");
            ui.SetActive(false);
            ui.AddComponent(uiCtrl);
            GameObject loader = new GameObject("AppLoader");
            loader.SetActive(false);
            Component component = loader.AddComponent(appLoader);
            foreach (FieldInfo f in appLoader.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.FieldType == uiCtrl)
                {
                    f.SetValue(component, ui.GetComponent(uiCtrl));
                }
            }
            // The advertising picture: GameAdvertise shows it on its RawImage, then shows AppLoader.
            GameObject ad = new GameObject("GameAdvertise", typeof(UnityEngine.UI.RawImage), advertise);
            advertise.GetField("AppLoader").SetValue(ad.GetComponent(advertise), component);
        });
        return null;
    }
}
