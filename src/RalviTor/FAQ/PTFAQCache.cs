/*
 * Keeps up to five JSON strings in PlayerPrefs under PTFAQCACHE0 to PTFAQCACHE4, keeping the
 * newest when full. The queue property loads the stored entries and deletes their keys. Save
 * appends an entry, trims the queue and writes every remaining entry back under keys counted from
 * zero, then drops the in-memory queue so the next access reloads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using RalviTor.Core;

namespace RalviTor.FAQ
{
	public class PTFAQCache:MonoBehaviour
	{
		public const string PREFIX = "PTFAQCACHE";

		private static Queue<string> mCachedItemQueue = null;

		public static void Save(string jsonContent) {
			Debug.Log (@"@@@@:Cached JsonConten:" + @jsonContent);
			CachedItemQueue.Enqueue (@jsonContent);
			// The oldest entries leave first: adding one to five stored entries gives six, one is
			// dropped, and the five left are saved.
			if (CachedItemQueue.Count > 5) {
				int count = CachedItemQueue.Count;
				for (int i = 0; i < count - 5; i++) {
					mCachedItemQueue.Dequeue();
				}
			}
			Debug.Log (@"@@@@:Current");
			int index = 0;
			foreach (var item in mCachedItemQueue) {
				PlayerPrefs.SetString(PREFIX + index, item);
				index++;
				Debug.Log (@"@@@@:" + @item);
			}
			mCachedItemQueue.Clear ();
			mCachedItemQueue = null;
		}

		public static Queue<string> CachedItemQueue {
			get {
				if (mCachedItemQueue == null) {
					mCachedItemQueue = new Queue<string>();
					for (int i = 0; i < 5; i ++) {
						if (PlayerPrefs.HasKey(PREFIX + i)) {
							mCachedItemQueue.Enqueue(PlayerPrefs.GetString(PREFIX + i));
							PlayerPrefs.DeleteKey(PREFIX + i);
						}
					}
				}
				return mCachedItemQueue;
			}
		}

		/// <summary>
		/// Waits half a second after start and acts only when the network is reachable.
		/// </summary>
		IEnumerator Start() {
			yield return new WaitForSeconds(0.5f);
			if (PTUtils.IsNetworkReachable ()) {
				UploadCachedItem();
			}
		}

		private void UploadCachedItem() {
			if (CachedItemQueue.Count == 0) {
				return;
			}
			string item = CachedItemQueue.Dequeue ();
			if (item != null) {
				WWWForm form = new WWWForm();
				form.AddField("content", item);
				PTFAQService.UploadForm(this, form, UploadCachedItem, () => Save(item));
			}
		}
	}
}
