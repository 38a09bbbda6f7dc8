/*
 * Keeps a list of TimeItem timers so they can all be cancelled together. Add creates the list on
 * first use and rejects items while m_IsUseAble is false. Clear cancels every item before emptying
 * the list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RalviTor.Framework {
	/// <summary>
	/// 定时器助手类
	/// </summary>
	public class TimerHelper {

		#region variable

		protected List<TimeItem>	m_TimeItemList;
		protected bool				m_IsUseAble	= true;

		#endregion

		#region function Basic

		/* Init */
		/// <summary>
		/// 初始化定时器助手类
		/// </summary>
		public TimerHelper() {
		}
		/* Logic */

		/// <summary>
		/// 取消当前定时器列表中的所有定时器
		/// </summary>
		public void Clear() {

			if (m_TimeItemList != null) {

				// Iterating from the end cancels the most recently added timer first.
				for (int index = m_TimeItemList.Count - 1; index >= 0; index--) {
					
					m_TimeItemList[index].Cancel();
				}

				m_TimeItemList.Clear();
			}
		}

		public void Add(TimeItem item) {
			
			if (!m_IsUseAble) {
				Log.E("TimeHelper Not Use Able...");
				return;
			}
			
			if (m_TimeItemList == null) {
				m_TimeItemList = new List<TimeItem>(2);
			}
			
			m_TimeItemList.Add(item);
		}
		

		#endregion
	}
}
