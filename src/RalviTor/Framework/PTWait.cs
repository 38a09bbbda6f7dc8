/*
 * Wraps waits as IEnumerators that callers yield inside Unity coroutines; the seconds and frame
 * waits turn UniRx timers into yield instructions.
 */
using System;
using System.Collections;
using UnityEngine;
using UniRx;

namespace RalviTor.Framework {
	/// <summary>
	/// 协程Wait
	/// </summary>
	public class PTWait {

		/// <summary> ForSeconds(等待指定的秒数) </summary>
		public static IEnumerator ForSeconds (float seconds) {
			// 协程等待的时间， yield return
			yield return Observable.Timer (TimeSpan.FromSeconds (seconds)).ToYieldInstruction ();
		}

		public static IEnumerator ForFrames (int frameCount) {
			// 协程等待的时间： yield return
			yield return Observable.TimerFrame (frameCount, FrameCountType.Update).ToYieldInstruction ();
		}

		/// <summary> 直到条件判断为真 </summary>
		public static IEnumerator Until (Func<bool> match) {
			// 等到条件为真的时候，执行下面的条件
			while (!match ()) {
				// The condition is checked before each yield, so one that is already true ends the
				// wait in the same frame; otherwise it is polled once per frame.
				yield return null;
			}
		}
	}
}
