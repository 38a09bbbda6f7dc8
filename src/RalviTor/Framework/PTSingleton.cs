// Singletons: plain classes made through their non-public constructor, and MonoBehaviours found or created at a hierarchy path.
using System;
using UnityEngine;

namespace RalviTor.Framework {
	public interface ISingleton {
		void OnSingletonInit();
	}

	public abstract class PTSingleton<T> where T : class {
		private static T sInstance;

		public static T Instance {
			get {
				if (sInstance == null) {
					sInstance = (T)Activator.CreateInstance(typeof(T), true);
					var singleton = sInstance as ISingleton;
					if (singleton != null) {
						singleton.OnSingletonInit();
					}
				}
				return sInstance;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class PTMonoSingletonPathAttribute : Attribute {
		public PTMonoSingletonPathAttribute(string pathInHierarchy) {
			PathInHierarchy = pathInHierarchy;
		}

		public string PathInHierarchy { get; private set; }
	}

	public abstract class PTMonoSingleton<T> : MonoBehaviour, ISingleton where T : MonoBehaviour {
		private static T sInstance;

		public static T Instance {
			get {
				if (sInstance == null) {
					PTMonoSingletonCreator.Create(ref sInstance);
				}
				return sInstance;
			}
		}

		public virtual void OnSingletonInit() {
		}
	}

	public static class PTMonoSingletonProperty<T> where T : MonoBehaviour, ISingleton {
		private static T sInstance;

		public static T Instance {
			get {
				if (sInstance == null) {
					PTMonoSingletonCreator.Create(ref sInstance);
				}
				return sInstance;
			}
		}
	}

	internal static class PTMonoSingletonCreator {
		// Finds the component on the object at the type's path ([PTMonoSingletonPath] or the type name), creating
		// the objects and the component that are missing, then caches it and calls OnSingletonInit. The path
		// exists before AddComponent, so an Awake that asks for the instance finds (and caches) this one.
		public static void Create<T>(ref T cache) where T : MonoBehaviour {
			var attribute = (PTMonoSingletonPathAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(PTMonoSingletonPathAttribute));
			var names = (attribute != null ? attribute.PathInHierarchy : typeof(T).Name).Split('/');
			var obj = GameObject.Find(names[0]);
			if (obj == null) {
				obj = new GameObject(names[0]);
				UnityEngine.Object.DontDestroyOnLoad(obj);
			}
			for (int i = 1; i < names.Length; i++) {
				var child = obj.transform.Find(names[i]);
				if (child == null) {
					child = new GameObject(names[i]).transform;
					child.SetParent(obj.transform, false);
				}
				obj = child.gameObject;
			}
			var instance = obj.GetComponent<T>();
			if (instance == null) {
				instance = obj.AddComponent<T>();
			}
			if (cache == null) {
				cache = instance;
				var singleton = instance as ISingleton;
				if (singleton != null) {
					singleton.OnSingletonInit();
				}
			}
		}
	}
}
