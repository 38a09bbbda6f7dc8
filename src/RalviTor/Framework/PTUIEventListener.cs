// Pointer callbacks on any UI object: PTUIEventListener.Get(obj) adds the listener component that calls the assigned actions.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RalviTor.Framework {
	/// <summary>
	/// PTUIEventListener implements Unity's pointer and drag handler interfaces, so the EventSystem
	/// calls these methods on the object it is attached to.
	/// </summary>
	public class PTUIEventListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler,
		IBeginDragHandler, IDragHandler, IEndDragHandler {
		public Action onClick;
		public Action<BaseEventData> onPointerDown;
		public Action<BaseEventData> onPointerUp;
		public Action<BaseEventData> onBeginDrag;
		public Action<BaseEventData> onDrag;
		public Action<BaseEventData> onEndDrag;

		/// <summary>
		/// Returns the listener already on the object or adds one, so repeated calls share one
		/// component and its actions; assigning an action with = replaces the earlier handler,
		/// while += adds to it.
		/// </summary>
		public static PTUIEventListener Get(GameObject obj) {
			var listener = obj.GetComponent<PTUIEventListener>();
			return listener != null ? listener : obj.AddComponent<PTUIEventListener>();
		}

		/// <summary>
		/// onClick takes no event data, unlike the other five actions.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData) {
			onClick.InvokeGracefully();
		}

		public void OnPointerDown(PointerEventData eventData) {
			onPointerDown.InvokeGracefully(eventData);
		}

		public void OnPointerUp(PointerEventData eventData) {
			onPointerUp.InvokeGracefully(eventData);
		}

		public void OnBeginDrag(PointerEventData eventData) {
			onBeginDrag.InvokeGracefully(eventData);
		}

		public void OnDrag(PointerEventData eventData) {
			onDrag.InvokeGracefully(eventData);
		}

		public void OnEndDrag(PointerEventData eventData) {
			onEndDrag.InvokeGracefully(eventData);
		}
	}

	public static class PTUIEventUtil {
		/// <summary>
		/// Each call adds both handlers again, so calling it twice on one button runs each action
		/// twice; the down handler discards the pointer data and fires on press, before the click,
		/// which the Button raises on release.
		/// </summary>
		public static void OnClick(Button button, UnityAction onClick, UnityAction onClickDown) {
			button.onClick.AddListener(onClick);
			PTUIEventListener.Get(button.gameObject).onPointerDown += data => onClickDown();
		}
	}
}
