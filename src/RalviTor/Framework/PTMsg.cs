// Messages: a PTMsg carries an int id; the manager that owns the id's range of 3000 hands it to the behaviours that registered the id.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace RalviTor.Framework {
	public class PTMsg {
		public int EventID { get; set; }

		public PTMsg() {
		}

		public PTMsg(int eventId) {
			EventID = eventId;
		}
	}

	// The first id of each manager's range.
	public class ModuleId {
		public const int UI = 3000;
		public const int Audio = 6000;
		public const int SKU = 9000;
	}

	// Audio ids: AudioMsgWithBool is sent with 6001 (sound on/off) and 6002 (music on/off).
	public enum AudioEvent {
		SoundSwitch = ModuleId.Audio + 1,
		MusicSwitch,
		PauseMusic,
		ResumeMusic
	}

	public interface IManager {
		void RegisterEvent(int eventId, PTMonoBehaviour listener);
		void UnRegisterEvent(int eventId, PTMonoBehaviour listener);
		void SendMsg(PTMsg msg);
	}

	// The behaviours that registered each id, in registration order.
	internal class PTEventTable {
		private readonly Dictionary<int, List<PTMonoBehaviour>> mListeners = new Dictionary<int, List<PTMonoBehaviour>>();

		public void Add(int eventId, PTMonoBehaviour listener) {
			List<PTMonoBehaviour> listeners;
			if (!mListeners.TryGetValue(eventId, out listeners)) {
				mListeners[eventId] = listeners = new List<PTMonoBehaviour>();
			}
			if (!listeners.Contains(listener)) {
				listeners.Add(listener);
			}
		}

		public void Remove(int eventId, PTMonoBehaviour listener) {
			List<PTMonoBehaviour> listeners;
			if (mListeners.TryGetValue(eventId, out listeners)) {
				listeners.Remove(listener);
			}
		}

		public void Dispatch(PTMsg msg) {
			List<PTMonoBehaviour> listeners;
			if (!mListeners.TryGetValue(msg.EventID, out listeners)) {
				return;
			}
			foreach (var listener in listeners.ToArray()) {
				// A destroyed listener is dropped rather than called.
				if (listener == null) {
					listeners.Remove(listener);
				} else {
					listener.Process(msg);
				}
			}
		}
	}

	// Finds the owner of an id's range: PTUIManager for the UI range, else the singleton PTMgrBehaviour
	// (an ISingleton subclass) whose MgrId starts the range, created on first use.
	internal static class PTMsgCenter {
		public const int RangeSize = 3000;

		private static Dictionary<int, Type> sManagerTypes;

		public static void SendMsg(PTMsg msg) {
			var owner = GetOwner(msg.EventID);
			if (owner == null) {
				Log.E("No manager owns message id " + msg.EventID);
				return;
			}
			owner.SendMsg(msg);
		}

		internal static IManager GetOwner(int eventId) {
			var mgrId = eventId / RangeSize * RangeSize;
			if (mgrId == ModuleId.UI) {
				return PTUIManager.Instance;
			}
			if (sManagerTypes == null) {
				sManagerTypes = typeof(PTMgrBehaviour).Assembly.GetTypes()
					.Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(PTMgrBehaviour)) && typeof(ISingleton).IsAssignableFrom(t))
					.ToDictionary(t => ((PTMgrBehaviour)RuntimeHelpers.GetUninitializedObject(t)).ManagerId);
			}
			Type type;
			if (!sManagerTypes.TryGetValue(mgrId, out type)) {
				return null;
			}
			return (IManager)typeof(PTMonoSingletonProperty<>).MakeGenericType(type).GetProperty("Instance").GetValue(null);
		}
	}

	public abstract class PTMonoBehaviour : MonoBehaviour {
		private readonly List<KeyValuePair<IManager, int>> mRegistered = new List<KeyValuePair<IManager, int>>();

		protected abstract IManager mMgr { get; }

		public virtual void SendMsg(PTMsg msg) {
			PTMsgCenter.SendMsg(msg);
		}

		public void SendEvent<T>(T eventId) where T : IConvertible {
			SendMsg(new PTMsg(eventId.ToInt32(null)));
		}

		protected void RegisterEvent<T>(T eventId) where T : IConvertible {
			RegisterEvent<T>(eventId.ToInt32(null));
		}

		// For id sets written as classes of const int (SkuEvent): RegisterEvent<SkuEvent>(SkuEvent.X).
		protected void RegisterEvent<T>(int eventId) {
			var mgr = mMgr;
			mgr.RegisterEvent(eventId, this);
			mRegistered.Add(new KeyValuePair<IManager, int>(mgr, eventId));
		}

		protected virtual void ProcessMsg(int eventId, PTMsg msg) {
		}

		internal void Process(PTMsg msg) {
			ProcessMsg(msg.EventID, msg);
		}

		internal void UnRegisterAllEvents() {
			foreach (var registered in mRegistered) {
				registered.Key.UnRegisterEvent(registered.Value, this);
			}
			mRegistered.Clear();
		}

		protected virtual void OnDestroy() {
			UnRegisterAllEvents();
		}
	}

	public abstract class PTMgrBehaviour : PTMonoBehaviour, IManager {
		private readonly PTEventTable mEvents = new PTEventTable();

		protected abstract int MgrId { get; }

		internal int ManagerId {
			get { return MgrId; }
		}

		protected override IManager mMgr {
			get { return this; }
		}

		// The owner of the range delivers; any other manager (SKUSceneCtrl shares SKUManager's MgrId) forwards.
		public override void SendMsg(PTMsg msg) {
			if (PTMsgCenter.GetOwner(msg.EventID) == (IManager)this) {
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
	}
}
