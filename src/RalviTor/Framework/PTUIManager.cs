// UI panels: PTUIManager opens each panel from the prefab named after its class under a layer of the UI root canvas, and owns the UI message range.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RalviTor.Framework {
	public interface IUIData {
	}

	public class UIPageData : IUIData {
	}

	public class UILayer {
		/// <summary>
		/// GetLayer turns a layer number into a child named "Layer" plus the number, so -1 gives
		/// "Layer-1"; layers are made on first use, so their drawing order follows creation order,
		/// not the number.
		/// </summary>
		public const int BgLayer = -1;
	}

	[PTMonoSingletonPath("UIRoot")]
	public class PTUIManager : PTMonoSingleton<PTUIManager>, IManager {
		/// <summary>
		/// Keyed by the class's short name, so only one panel of each class is open at a time.
		/// </summary>
		private readonly Dictionary<string, PTUIBehaviour> mAllUI = new Dictionary<string, PTUIBehaviour>();
		private readonly PTEventTable mEvents = new PTEventTable();
		private ResLoader mResLoader;
		private CanvasScaler mCanvasScaler;

		/// <summary>
		/// Gives the UIRoot object its Canvas and the CanvasScaler that SetResolution and
		/// SetMatchOnWidthOrHeight later adjust.
		/// </summary>
		private void Awake() {
			gameObject.AddComponent<Canvas>();
			mCanvasScaler = gameObject.AddComponent<CanvasScaler>();
			mResLoader = ResLoader.Allocate();
		}

		// An open panel is shown again as it is (the data of its first opening stays); a new one is registered
		// before InitUI, so that GetUI finds it from inside its own InitUI.
		public T OpenUI<T>(int layer = 0, IUIData data = null) where T : PTUIBehaviour {
			var name = typeof(T).Name;
			var ui = GetUI<T>();
			if (ui == null) {
				// The prefab must be indexed under the class's short name with the panel component
				// on its root; renaming the copy drops the "(Clone)" suffix.
				var obj = Instantiate(mResLoader.LoadSync<GameObject>(name));
				obj.name = name;
				// false keeps the prefab's local position, rotation and scale under the layer.
				obj.transform.SetParent(GetLayer(layer), false);
				ui = obj.GetComponent<T>();
				mAllUI[name] = ui;
				ui.Init(data);
			}
			ui.Show();
			return ui;
		}

		public T GetUI<T>() where T : PTUIBehaviour {
			PTUIBehaviour ui;
			mAllUI.TryGetValue(typeof(T).Name, out ui);
			return ui == null ? null : (T)ui;
		}

		public void ShowUI<T>() where T : PTUIBehaviour {
			var ui = GetUI<T>();
			if (ui != null) {
				ui.Show();
			}
		}

		public void HideUI<T>() where T : PTUIBehaviour {
			var ui = GetUI<T>();
			if (ui != null) {
				ui.Hide();
			}
		}

		public void CloseUI<T>() where T : PTUIBehaviour {
			var ui = GetUI<T>();
			if (ui != null) {
				CloseUI(ui);
			}
		}

		/// <summary>
		/// Only the exact instance registered under its class name is removed and destroyed, so
		/// closing an already closed panel does nothing.
		/// </summary>
		internal void CloseUI(PTUIBehaviour ui) {
			PTUIBehaviour open;
			if (mAllUI.TryGetValue(ui.GetType().Name, out open) && open == ui) {
				mAllUI.Remove(ui.GetType().Name);
				ui.Close();
			}
		}

		public void SetResolution(int width, int height) {
			mCanvasScaler.referenceResolution = new Vector2(width, height);
		}

		/// <summary>
		/// 0 scales the canvas by screen width against the reference width, 1 by height, and values
		/// between blend the two.
		/// </summary>
		public void SetMatchOnWidthOrHeight(float match) {
			mCanvasScaler.matchWidthOrHeight = match;
		}

		public float GetCurMatchOrHeight() {
			return mCanvasScaler.matchWidthOrHeight;
		}

		public void SendMsg(PTMsg msg) {
			// Integer division finds the range start: 3005 / 3000 = 1, times 3000 = 3000, so it is
			// dispatched here; 6001 gives 6000 and is forwarded to that range's owner.
			if (msg.EventID / PTMsgCenter.RangeSize * PTMsgCenter.RangeSize == ModuleId.UI) {
				mEvents.Dispatch(msg);
			} else {
				PTMsgCenter.SendMsg(msg);
			}
		}

		void IManager.RegisterEvent(int eventId, PTMonoBehaviour listener) {
			mEvents.Add(eventId, listener);
		}

		void IManager.UnRegisterEvent(int eventId, PTMonoBehaviour listener) {
			mEvents.Remove(eventId, listener);
		}

		private Transform GetLayer(int layer) {
			var name = "Layer" + layer;
			var layerTrans = transform.Find(name);
			if (layerTrans == null) {
				layerTrans = new GameObject(name).transform;
				layerTrans.SetParent(transform, false);
			}
			return layerTrans;
		}
	}

	public static class UIMgr {
		public static T OpenPanel<T>(int layer = 0, IUIData data = null) where T : PTUIBehaviour {
			return PTUIManager.Instance.OpenUI<T>(layer, data);
		}

		public static void ClosePanel<T>() where T : PTUIBehaviour {
			PTUIManager.Instance.CloseUI<T>();
		}
	}

	public abstract class PTUIBehaviour : PTMonoBehaviour {
		protected override IManager mMgr {
			get { return PTUIManager.Instance; }
		}

		protected virtual void InitUI(IUIData uiData = null) {
		}

		protected virtual void RegisterUIEvent() {
		}

		protected virtual void OnShow() {
		}

		protected virtual void OnHide() {
		}

		protected virtual void OnClose() {
		}

		/// <summary>
		/// OpenUI calls this only for a new instance, so InitUI and then RegisterUIEvent run before
		/// its first Show.
		/// </summary>
		internal void Init(IUIData data) {
			InitUI(data);
			RegisterUIEvent();
		}

		public void Show() {
			gameObject.SetActive(true);
			OnShow();
		}

		/// <summary>
		/// OnHide runs while the object is still active, mirroring Show, which activates before
		/// OnShow.
		/// </summary>
		public void Hide() {
			OnHide();
			gameObject.SetActive(false);
		}

		public void CloseSelf() {
			PTUIManager.Instance.CloseUI(this);
		}

		/// <summary>
		/// Unregisters before Destroy, which takes effect at frame end; OnDestroy then finds the
		/// registration list already empty.
		/// </summary>
		internal void Close() {
			OnClose();
			UnRegisterAllEvents();
			Destroy(gameObject);
		}
	}
}
