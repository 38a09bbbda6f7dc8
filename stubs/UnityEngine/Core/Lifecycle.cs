// Stand-in for the Unity engine: lifecycle messages by reflection (Awake, OnEnable, Start, Update...), the scene object registry, and Instantiate's deep copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();
        static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();

        public static void Register(MonoBehaviour mb)
        {
            sBehaviours.Add(mb);
        }

        public static void Unregister(MonoBehaviour mb)
        {
            sBehaviours.Remove(mb);
        }

        public static void Clear()
        {
            sBehaviours.Clear();
        }

        public static MonoBehaviour[] Behaviours()
        {
            return sBehaviours.ToArray();
        }

        // An instance method of that name and parameter count, private ones and base classes' included.
        public static MethodInfo FindMethod(Type type, string name, int argc)
        {
            string key = type.AssemblyQualifiedName + ":" + name + ":" + argc;
            MethodInfo found;
            lock (sMethods)
            {
                if (sMethods.TryGetValue(key, out found))
                {
                    return found;
                }
            }
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == argc && !m.IsGenericMethodDefinition)
                    {
                        found = m;
                        break;
                    }
                }
            }
            lock (sMethods)
            {
                sMethods[key] = found;
            }
            return found;
        }

        public static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        public static object Send(object target, string name, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), name, args.Length);
            return m == null ? null : Call(target, m, args.Length == 0 ? null : args);
        }

        public static void AwakeAndEnable(MonoBehaviour mb)
        {
            if (!mb.mAwake)
            {
                mb.mAwake = true;
                Send(mb, "Awake");
            }
            if (mb.mEnabled && !mb.mEnableCalled && !mb.mDestroyed && mb.mGameObject.activeInHierarchy)
            {
                mb.mEnableCalled = true;
                Send(mb, "OnEnable");
            }
        }

        // After a change to activeSelf or parent: sends the activation or deactivation messages.
        public static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (!was && now)
            {
                Activate(go);
            }
            else if (was && !now)
            {
                Deactivate(go);
            }
        }

        public static void Activate(GameObject go)
        {
            foreach (Component c in go.mComponents.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null && !mb.mDestroyed)
                {
                    if (!go.activeInHierarchy)
                    {
                        return;
                    }
                    AwakeAndEnable(mb);
                }
            }
            foreach (Transform child in go.mTransform.mChildren.ToArray())
            {
                if (child.mGameObject.activeInHierarchy)
                {
                    Activate(child.mGameObject);
                }
            }
        }

        public static void Deactivate(GameObject go)
        {
            foreach (Component c in go.mComponents.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null)
                {
                    if (mb.mEnableCalled)
                    {
                        mb.mEnableCalled = false;
                        Send(mb, "OnDisable");
                    }
                    Coroutines.StopAll(mb);
                }
            }
            foreach (Transform child in go.mTransform.mChildren.ToArray())
            {
                if (child.mGameObject.mActiveSelf)
                {
                    Deactivate(child.mGameObject);
                }
            }
        }

        public static void Flatten(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.mTransform.mChildren)
            {
                Flatten(child.mGameObject, into);
            }
        }

        public static void StartPhase()
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (!mb.mStarted && mb.mAwake && mb.isActiveAndEnabled)
                {
                    mb.mStarted = true;
                    IEnumerator routine = Send(mb, "Start") as IEnumerator;
                    if (routine != null && mb.isActiveAndEnabled)
                    {
                        Coroutines.Start(mb, routine, null);
                    }
                }
            }
        }

        public static void Broadcast(string name)
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.mStarted && mb.isActiveAndEnabled && FindMethod(mb.GetType(), name, 0) != null)
                {
                    Send(mb, name);
                }
            }
        }
    }

    // The root GameObjects of the loaded scenes (the active scene and DontDestroyOnLoad).
    internal static class SceneObjects
    {
        public const int DontDestroyHandle = -1;
        public static int ActiveHandle = 1;
        internal static readonly List<GameObject> sRoots = new List<GameObject>();

        public static IEnumerable<GameObject> Roots
        {
            get { return sRoots.ToArray(); }
        }

        public static void AddRoot(GameObject go)
        {
            if (!sRoots.Contains(go))
            {
                sRoots.Add(go);
            }
        }

        public static void RemoveRoot(GameObject go)
        {
            sRoots.RemoveAll(r => (object)r == go);
        }

        public static void MoveToScene(GameObject go, int handle)
        {
            go.mSceneHandle = handle;
        }

        // Every GameObject that is active in the hierarchy, depth first from the roots.
        public static IEnumerable<GameObject> AllActive()
        {
            List<GameObject> result = new List<GameObject>();
            foreach (GameObject root in sRoots.ToArray())
            {
                Collect(root, result);
            }
            return result;
        }

        static void Collect(GameObject go, List<GameObject> into)
        {
            if (!go.mActiveSelf || go.mDestroyed)
            {
                return;
            }
            into.Add(go);
            foreach (Transform child in go.mTransform.mChildren)
            {
                Collect(child.mGameObject, into);
            }
        }
    }

    // Instantiate: copies a hierarchy with its components and fields, pointing references inside it at the copy.
    // Private fields holding other class instances (caches, dictionaries) are not copied: the copy keeps its own, as in Unity.
    internal static class Cloner
    {
        public static Object Instantiate(Object original, Transform parent, bool worldStays, bool setPose, Vector3 position, Quaternion rotation)
        {
            if (!original)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject srcGo = original as GameObject;
            if ((object)srcGo == null && original is Component)
            {
                srcGo = ((Component)original).gameObject;
            }
            if ((object)srcGo == null)
            {
                // A plain Object that is not a GameObject or Component, such as a
                // ScriptableObject, is copied with MemberwiseClone, so its arrays, lists and class
                // instances stay shared with the original, unlike Unity, which copies serialized
                // data by value.
                Object copy = (Object)original.CloneShallow();
                copy.mInstanceId = Object.NextId();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<object, Object> map = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject root = CopyObject(srcGo, null, map, sources);
            foreach (Component src in sources)
            {
                CopyFields(src, map[src], map);
            }
            root.name = srcGo.name + "(Clone)";
            Transform rt = root.mTransform;
            if (parent != null)
            {
                rt.SetParentCore(parent, false);
                if (worldStays)
                {
                    rt.position = srcGo.mTransform.position;
                    rt.rotation = srcGo.mTransform.rotation;
                }
            }
            else
            {
                root.mSceneHandle = SceneObjects.ActiveHandle;
                SceneObjects.AddRoot(root);
                rt.position = srcGo.mTransform.position;
                rt.rotation = srcGo.mTransform.rotation;
            }
            if (setPose)
            {
                rt.position = position;
                rt.rotation = rotation;
            }
            if (root.activeInHierarchy)
            {
                Lifecycle.Activate(root);
            }
            return map[original];
        }

        static GameObject CopyObject(GameObject src, Transform parent, Dictionary<object, Object> map, List<Component> sources)
        {
            GameObject go = new GameObject(src.name, 0, src.mTransform is RectTransform);
            go.mActiveSelf = src.mActiveSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            map[src] = go;
            map[src.mTransform] = go.mTransform;
            Transform t = go.mTransform;
            if (parent != null)
            {
                t.mParent = parent;
                parent.mChildren.Add(t);
            }
            if (src.mTransform is RectTransform)
            {
                ((RectTransform)t).CopyLayout((RectTransform)src.mTransform);
            }
            else
            {
                t.mLocalPosition = src.mTransform.mLocalPosition;
            }
            t.mLocalRotation = src.mTransform.mLocalRotation;
            t.mLocalScale = src.mTransform.mLocalScale;
            foreach (Component c in src.mComponents)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour)
                {
                    ((Behaviour)copy).mEnabled = ((Behaviour)c).mEnabled;
                }
                go.AttachComponent(copy);
                map[c] = copy;
                sources.Add(c);
            }
            foreach (Transform child in src.mTransform.mChildren)
            {
                CopyObject(child.mGameObject, t, map, sources);
            }
            return go;
        }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(object);
        }

        static bool IsEventType(Type t)
        {
            for (; t != null; t = t.BaseType)
            {
                if (t.Namespace == "UnityEngine.Events")
                {
                    return true;
                }
            }
            return false;
        }

        static void CopyFields(Component src, Object dst, Dictionary<object, Object> map)
        {
            for (Type t = src.GetType(); !IsEngineBase(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        continue;
                    }
                    if (IsEventType(f.FieldType))
                    {
                        // An event field only gets a new empty instance, and only when the copy's
                        // is null, so listeners set up on the original are not carried over,
                        // unlike Unity, which copies an event's serialized persistent listeners.
                        if (f.GetValue(dst) == null && f.GetValue(src) != null && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
                        {
                            f.SetValue(dst, Activator.CreateInstance(f.FieldType));
                        }
                        continue;
                    }
                    Type ft = f.FieldType;
                    // Private fields of value, string, Object, array or List type are copied even
                    // without SerializeField, unlike Unity, whose Instantiate copies only
                    // serialized fields; a public field of another class type ends up holding the
                    // original's instance, where Unity would give the copy its own.
                    if (ft.IsValueType || ft == typeof(string) || typeof(Object).IsAssignableFrom(ft) || ft.IsArray || IsList(ft)
                        || f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                    {
                        f.SetValue(dst, MapValue(f.GetValue(src), map));
                    }
                }
            }
        }

        static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        static object MapValue(object value, Dictionary<object, Object> map)
        {
            if (value == null)
            {
                return null;
            }
            Object o = value as Object;
            if ((object)o != null)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                if (array.Rank == 1 && !array.GetType().GetElementType().IsValueType)
                {
                    for (int i = 0; i < copy.Length; i++)
                    {
                        copy.SetValue(MapValue(copy.GetValue(i), map), i);
                    }
                }
                return copy;
            }
            Type type = value.GetType();
            if (IsList(type))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    list.Add(MapValue(item, map));
                }
                return list;
            }
            return value;
        }
    }
}
