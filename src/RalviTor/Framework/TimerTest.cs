/*
 * A MonoBehaviour that logs the current time in Start; its three handlers log either the time or
 * the tick value they receive.
 */
using System;
using UnityEngine;

namespace RalviTor.Framework {
	public class TimerTest : MonoBehaviour {

		void Start() {
			
			
			Log.I(DateTime.Now);
			
		}
		
		private void OnTimeTick(int tick) {
			
			Log.I("TickTick:"+DateTime.Now);
			
		}
		
		private void OnDateTimeTick(int tick) {
			
			Log.I("DateTimeTick:"+tick);
			
		}
		
		private void OnScaleTimeTick(int tick) {
			
			Log.I("ScaleTickTick:"+tick);
				
			
		}
	}
}
