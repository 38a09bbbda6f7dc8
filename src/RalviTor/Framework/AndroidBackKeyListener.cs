// The Android back key: panels push their back button's click event; Escape invokes the top one while the listener is enabled.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RalviTor.Framework {
	public class AndroidBackKeyListener : PTMonoSingleton<AndroidBackKeyListener> {
		public bool Enable = true;

		private readonly List<KeyValuePair<string, UnityEvent>> mEntries = new List<KeyValuePair<string, UnityEvent>>();

		public void Push(string name, UnityEvent onBack) {
			mEntries.Add(new KeyValuePair<string, UnityEvent>(name, onBack));
		}

		public void Pop() {
			if (mEntries.Count > 0) {
				mEntries.RemoveAt(mEntries.Count - 1);
			}
		}

		private void Update() {
			if (Enable && mEntries.Count > 0 && Input.GetKeyDown(KeyCode.Escape)) {
				var top = mEntries[mEntries.Count - 1];
				Log.I("Back key: {0}", top.Key);
				top.Value.Invoke();
			}
		}
	}
}
