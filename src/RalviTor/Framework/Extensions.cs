// Extension methods of the framework: showing and hiding objects, chained transform setters, click registration, colours and null-safe invokes.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RalviTor.Framework {
	public static class GameObjectExtension {
		public static GameObject Show(this GameObject selfObj) {
			selfObj.SetActive(true);
			return selfObj;
		}

		public static GameObject Hide(this GameObject selfObj) {
			selfObj.SetActive(false);
			return selfObj;
		}

		/// <summary>
		/// Handlers are added with +=, so each call adds one more handler; nothing here removes
		/// them.
		/// </summary>
		public static void RegOnClickEvent(this GameObject selfObj, Action onClick) {
			PTUIEventListener.Get(selfObj).onClick += onClick;
		}

		public static void RegOnPointerDownEvent(this GameObject selfObj, Action<BaseEventData> onPointerDown) {
			PTUIEventListener.Get(selfObj).onPointerDown += onPointerDown;
		}

		public static void RegOnDragEvent(this GameObject selfObj, Action<BaseEventData> onBeginDrag, Action<BaseEventData> onEndDrag) {
			var listener = PTUIEventListener.Get(selfObj);
			listener.onBeginDrag += onBeginDrag;
			listener.onEndDrag += onEndDrag;
		}
	}

	public static class ComponentExtension {
		/// <summary>
		/// Returns the component as its own type T, so calls can be chained without a cast.
		/// </summary>
		public static T Show<T>(this T selfComponent) where T : Component {
			selfComponent.gameObject.SetActive(true);
			return selfComponent;
		}

		public static T Hide<T>(this T selfComponent) where T : Component {
			selfComponent.gameObject.SetActive(false);
			return selfComponent;
		}

		public static RectTransform rectTransform(this Component selfComponent) {
			// A direct cast: it throws InvalidCastException when the component's transform is not
			// a RectTransform.
			return (RectTransform)selfComponent.transform;
		}
	}

	public static class TransformExtension {
		public static Transform LocalPosition(this Transform selfTrans, Vector3 localPos) {
			selfTrans.localPosition = localPos;
			return selfTrans;
		}

		public static Transform LocalPositionX(this Transform selfTrans, float x) {
			// localPosition returns a copy of the struct, so the vector is read, changed and
			// written back; setting x on the property directly would not compile.
			var localPos = selfTrans.localPosition;
			localPos.x = x;
			selfTrans.localPosition = localPos;
			return selfTrans;
		}

		public static Transform LocalPositionY(this Transform selfTrans, float y) {
			var localPos = selfTrans.localPosition;
			localPos.y = y;
			selfTrans.localPosition = localPos;
			return selfTrans;
		}

		public static Transform LocalScale(this Transform selfTrans, Vector3 scale) {
			selfTrans.localScale = scale;
			return selfTrans;
		}

		public static Transform LocalScale(this Transform selfTrans, float scale) {
			// One factor for all axes: 2 gives a scale of (2, 2, 2).
			selfTrans.localScale = Vector3.one * scale;
			return selfTrans;
		}

		public static Transform LocalScaleY(this Transform selfTrans, float y) {
			var scale = selfTrans.localScale;
			scale.y = y;
			selfTrans.localScale = scale;
			return selfTrans;
		}

		/// <summary>
		/// Resets the transform relative to its parent, unlike Identity below.
		/// </summary>
		public static Transform LocalIdentity(this Transform selfTrans) {
			selfTrans.localPosition = Vector3.zero;
			selfTrans.localRotation = Quaternion.identity;
			selfTrans.localScale = Vector3.one;
			return selfTrans;
		}

		/// <summary>
		/// Position and rotation are set in world space, but scale can only be set locally, so the
		/// world scale still depends on the parents.
		/// </summary>
		public static Transform Identity(this Transform selfTrans) {
			selfTrans.position = Vector3.zero;
			selfTrans.rotation = Quaternion.identity;
			selfTrans.localScale = Vector3.one;
			return selfTrans;
		}

		public static void DestroyAllChild(this Transform selfTrans) {
			// Destroy takes effect at the end of the frame, so the children stay in the hierarchy
			// during the loop and the enumeration is not disturbed.
			foreach (Transform child in selfTrans) {
				UnityEngine.Object.Destroy(child.gameObject);
			}
		}
	}

	public static class ButtonExtension {
		// customClick (the click sound) runs before onClick; onPointerDown runs when the button is pressed.
		public static void RegOnClickEvent(this Button selfButton, UnityAction onClick, UnityAction customClick = null, UnityAction onPointerDown = null) {
			if (customClick != null) {
				selfButton.onClick.AddListener(customClick);
			}
			selfButton.onClick.AddListener(onClick);
			if (onPointerDown != null) {
				// The event data is dropped; each call adds another pointer-down handler.
				PTUIEventListener.Get(selfButton.gameObject).onPointerDown += data => onPointerDown();
			}
		}
	}

	public static class ObjectExtension {
		public static void DestroySelf<T>(this T selfObj) where T : UnityEngine.Object {
			UnityEngine.Object.Destroy(selfObj);
		}

		public static bool IsNull<T>(this T selfObj) where T : class {
			// With T a generic class type, == compares references, so Unity's overloaded null
			// check for destroyed objects does not apply here.
			return selfObj == null;
		}

		public static bool IsNotNull<T>(this T selfObj) where T : class {
			return selfObj != null;
		}
	}

	public static class StringExtension {
		public static string AddPrefix(this string selfStr, string prefix) {
			// The prefix goes in front: "abc".AddPrefix("x") gives "xabc".
			return prefix + selfStr;
		}
	}

	public static class ColorUtil {
		// "#RRGGBB" or "#RRGGBBAA" (or a colour name); an unreadable string gives the default colour.
		public static Color HtmlStringToColor(this string htmlString) {
			Color color;
			ColorUtility.TryParseHtmlString(htmlString, out color);
			return color;
		}
	}

	public static class FuncOrActionOrEventExtension {
		/// <summary>
		/// The null check lets an event or callback with no handlers be raised without a
		/// NullReferenceException.
		/// </summary>
		public static void InvokeGracefully(this Action selfAction) {
			if (selfAction != null) {
				selfAction();
			}
		}

		public static void InvokeGracefully<T>(this Action<T> selfAction, T t) {
			if (selfAction != null) {
				selfAction(t);
			}
		}

		public static void InvokeGracefully<T1, T2>(this Action<T1, T2> selfAction, T1 t1, T2 t2) {
			if (selfAction != null) {
				selfAction(t1, t2);
			}
		}
	}
}
