// Stand-in for the Unity engine: GameObject, Component, Behaviour and MonoBehaviour (components, activation, messages, coroutines, invokes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        internal Transform mTransform;
        internal bool mActiveSelf = true;
        internal int mSceneHandle;
        int mLayer;
        string mTag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, SceneObjects.ActiveHandle, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        // sceneHandle 0 makes an object outside any scene (a loaded prefab, or a copy being built).
        internal GameObject(string name, int sceneHandle, bool rect)
        {
            this.name = name;
            mTransform = rect ? new RectTransform() : new Transform();
            mTransform.mGameObject = this;
            mComponents.Add(mTransform);
            mSceneHandle = sceneHandle;
            if (sceneHandle != 0)
            {
                SceneObjects.AddRoot(this);
            }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return mTransform; }
        }

        public int layer
        {
            get { return mLayer; }
            // Any int is stored here; Unity instead logs an error and keeps the old layer when the
            // value is outside 0 to 31.
            set { mLayer = value; }
        }

        public string tag
        {
            get { return mTag; }
            // Any string is accepted here; Unity throws a UnityException when the tag is not
            // defined in the tag manager.
            set { mTag = value; }
        }

        public bool CompareTag(string tag)
        {
            return mTag == tag;
        }

        public Scene scene
        {
            get { return SceneManager.SceneOf(SceneHandle); }
        }

        internal int SceneHandle
        {
            get { return mTransform.root.mGameObject.mSceneHandle; }
        }

        // Active self and all parents, whether or not in a scene (what GetComponent*(includeInactive=false) looks at).
        internal bool ActiveChain
        {
            get
            {
                for (Transform t = mTransform; t != null; t = t.mParent)
                {
                    if (!t.mGameObject.mActiveSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public bool activeSelf
        {
            get { return mActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { return !mDestroyed && ActiveChain && SceneHandle != 0; }
        }

        public void SetActive(bool value)
        {
            if (mActiveSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            mActiveSelf = value;
            Lifecycle.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (typeof(RectTransform).IsAssignableFrom(componentType))
            {
                return mTransform is RectTransform ? null : SwapToRect();
            }
            if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + componentType);
                return null;
            }
            // DisallowMultipleComponent is not checked, so a second copy of the same type is
            // always added; Unity refuses to add it and returns null.
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type req in new Type[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                {
                    if (req != null && !req.IsAbstract && !req.IsInterface && GetComponent(req) == null)
                    {
                        AddComponent(req);
                    }
                }
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            AttachComponent(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null && activeInHierarchy)
            {
                Lifecycle.AwakeAndEnable(mb);
            }
            return c;
        }

        internal void AttachComponent(Component c)
        {
            c.mGameObject = this;
            mComponents.Add(c);
            if (c is MonoBehaviour)
            {
                Lifecycle.Register((MonoBehaviour)c);
            }
        }

        RectTransform SwapToRect()
        {
            Transform old = mTransform;
            RectTransform rt = new RectTransform();
            rt.mGameObject = this;
            rt.mParent = old.mParent;
            if (old.mParent != null)
            {
                old.mParent.mChildren[old.mParent.mChildren.IndexOf(old)] = rt;
            }
            foreach (Transform child in old.mChildren)
            {
                child.mParent = rt;
            }
            rt.mChildren.AddRange(old.mChildren);
            rt.localPosition = old.localPosition;
            rt.mLocalRotation = old.mLocalRotation;
            rt.mLocalScale = old.mLocalScale;
            mComponents[mComponents.IndexOf(old)] = rt;
            mTransform = rt;
            old.mDestroyed = true;
            return rt;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in mComponents)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            return Cast<T>(GetComponents(typeof(T)));
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> result = new List<Component>();
            foreach (Component c in mComponents)
            {
                if (type.IsInstanceOfType(c))
                {
                    result.Add(c);
                }
            }
            return result.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentInChildren(type, false);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            Collect(type, includeInactive, found, true);
            return found.Count > 0 ? found[0] : null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive));
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return GetComponentsInChildren(type, false);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            Collect(type, includeInactive, found, false);
            return found.ToArray();
        }

        bool Collect(Type type, bool includeInactive, List<Component> found, bool firstOnly)
        {
            if (!includeInactive && !ActiveChain)
            {
                return false;
            }
            foreach (Component c in mComponents)
            {
                if (type.IsInstanceOfType(c))
                {
                    found.Add(c);
                    if (firstOnly)
                    {
                        return true;
                    }
                }
            }
            foreach (Transform child in mTransform.mChildren)
            {
                if (child.mGameObject.Collect(type, includeInactive, found, firstOnly) && firstOnly)
                {
                    return true;
                }
            }
            return false;
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)GetComponentInParent(typeof(T));
        }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = mTransform; t != null; t = t.mParent)
            {
                if (t.mGameObject.ActiveChain)
                {
                    Component c = t.mGameObject.GetComponent(type);
                    if (c != null)
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        static T[] Cast<T>(Component[] components)
        {
            T[] result = new T[components.Length];
            for (int i = 0; i < components.Length; i++)
            {
                result[i] = (T)(object)components[i];
            }
            return result;
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        public void SendMessage(string methodName, object value)
        {
            if (!Deliver(methodName, value))
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void SendMessageUpwards(string methodName)
        {
            SendMessageUpwards(methodName, null);
        }

        public void SendMessageUpwards(string methodName, object value)
        {
            bool received = false;
            for (Transform t = mTransform; t != null; t = t.mParent)
            {
                received |= t.mGameObject.Deliver(methodName, value);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        bool Deliver(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in mComponents.ToArray())
            {
                if (c is MonoBehaviour && !c.mDestroyed)
                {
                    MethodInfo m = Lifecycle.FindMethod(c.GetType(), methodName, 1) ?? Lifecycle.FindMethod(c.GetType(), methodName, 0);
                    if (m != null)
                    {
                        received = true;
                        Lifecycle.Call(c, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
                    }
                }
            }
            return received;
        }

        public static GameObject Find(string name)
        {
            bool anchored = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject go in SceneObjects.AllActive())
            {
                Transform t = go.mTransform;
                int i = parts.Length - 1;
                while (i >= 0 && t != null && t.name == parts[i])
                {
                    t = t.mParent;
                    i--;
                }
                if (i < 0 && (!anchored || t == null))
                {
                    return go;
                }
            }
            return null;
        }

        internal override void DestroyNow()
        {
            if (mDestroyed)
            {
                return;
            }
            if (activeInHierarchy)
            {
                Lifecycle.Deactivate(this);
            }
            List<GameObject> all = new List<GameObject>();
            Lifecycle.Flatten(this, all);
            foreach (GameObject go in all)
            {
                foreach (Component c in go.mComponents.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && mb.mAwake && !mb.mDestroyed)
                    {
                        mb.mAwake = false;
                        Lifecycle.Send(mb, "OnDestroy");
                    }
                }
            }
            foreach (GameObject go in all)
            {
                foreach (Component c in go.mComponents)
                {
                    c.Release();
                }
                go.mDestroyed = true;
            }
            Transform p = mTransform.mParent;
            if (p != null)
            {
                p.mChildren.RemoveAll(c => (object)c == mTransform);
                mTransform.mParent = null;
            }
            else
            {
                SceneObjects.RemoveRoot(this);
            }
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;

        public GameObject gameObject
        {
            get { return mGameObject; }
        }

        public Transform transform
        {
            get { return mGameObject.mTransform; }
        }

        public string tag
        {
            get { return mGameObject.tag; }
            set { mGameObject.tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return mGameObject.CompareTag(tag);
        }

        internal override string GetName()
        {
            return mGameObject != null ? mGameObject.name : base.GetName();
        }

        internal override void SetName(string value)
        {
            if (mGameObject != null)
            {
                mGameObject.name = value;
            }
            else
            {
                base.SetName(value);
            }
        }

        // What the host's `show` command prints after the component list (engine-ui overrides it).
        protected internal virtual string HostInfo()
        {
            return null;
        }

        public T GetComponent<T>()
        {
            return mGameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return mGameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return mGameObject.GetComponents<T>();
        }

        public Component[] GetComponents(Type type)
        {
            return mGameObject.GetComponents(type);
        }

        public T GetComponentInChildren<T>()
        {
            return mGameObject.GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return mGameObject.GetComponentInChildren<T>(includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return mGameObject.GetComponentInChildren(type, false);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            return mGameObject.GetComponentInChildren(type, includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return mGameObject.GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return mGameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return mGameObject.GetComponentsInChildren(type, false);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            return mGameObject.GetComponentsInChildren(type, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return mGameObject.GetComponentInParent<T>();
        }

        public Component GetComponentInParent(Type type)
        {
            return mGameObject.GetComponentInParent(type);
        }

        public void SendMessage(string methodName)
        {
            mGameObject.SendMessage(methodName, null);
        }

        public void SendMessage(string methodName, object value)
        {
            mGameObject.SendMessage(methodName, value);
        }

        public void SendMessageUpwards(string methodName)
        {
            mGameObject.SendMessageUpwards(methodName, null);
        }

        public void SendMessageUpwards(string methodName, object value)
        {
            mGameObject.SendMessageUpwards(methodName, value);
        }

        // Marks this component dead and drops its coroutines and invokes (callbacks were already sent).
        internal void Release()
        {
            mDestroyed = true;
            MonoBehaviour mb = this as MonoBehaviour;
            if ((object)mb != null)
            {
                Coroutines.StopAll(mb);
                Coroutines.CancelInvokes(mb, null);
                Lifecycle.Unregister(mb);
            }
        }

        internal override void DestroyNow()
        {
            if (mDestroyed)
            {
                return;
            }
            if (this is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
                return;
            }
            MonoBehaviour mb = this as MonoBehaviour;
            if ((object)mb != null)
            {
                if (mb.mEnableCalled)
                {
                    mb.mEnableCalled = false;
                    Lifecycle.Send(mb, "OnDisable");
                }
                if (mb.mAwake)
                {
                    mb.mAwake = false;
                    Lifecycle.Send(mb, "OnDestroy");
                }
            }
            mGameObject.mComponents.Remove(this);
            Release();
        }
    }

    public class Behaviour : Component
    {
        internal bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value)
                {
                    return;
                }
                mEnabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if ((object)mb == null || !mb.mAwake || mDestroyed || !mGameObject.activeInHierarchy)
                {
                    return;
                }
                if (value && !mb.mEnableCalled)
                {
                    mb.mEnableCalled = true;
                    Lifecycle.Send(mb, "OnEnable");
                }
                else if (!value && mb.mEnableCalled)
                {
                    mb.mEnableCalled = false;
                    Lifecycle.Send(mb, "OnDisable");
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return !mDestroyed && mEnabled && mGameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool mAwake;
        internal bool mEnableCalled;
        internal bool mStarted;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            return Coroutines.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Lifecycle.FindMethod(GetType(), methodName, value == null ? 0 : 1) ?? Lifecycle.FindMethod(GetType(), methodName, 1);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new object[] { value } : null);
            return Coroutines.Start(this, routine, methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Coroutines.Stop(this, c => c.mRoot == routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            Coroutines.Stop(this, c => c == routine);
        }

        public void StopCoroutine(string methodName)
        {
            Coroutines.Stop(this, c => c.mMethodName == methodName);
        }

        public void StopAllCoroutines()
        {
            Coroutines.StopAll(this);
        }

        public void Invoke(string methodName, float time)
        {
            Coroutines.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // A repeatRate of zero or less makes this a one-shot invoke in this stub; Unity throws
            // a UnityException for a repeat rate that is not above a small positive minimum.
            Coroutines.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Coroutines.CancelInvokes(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Coroutines.CancelInvokes(this, methodName);
        }

        public bool IsInvoking()
        {
            return Coroutines.IsInvoking(this, null);
        }

        public bool IsInvoking(string methodName)
        {
            return Coroutines.IsInvoking(this, methodName);
        }
    }
}
