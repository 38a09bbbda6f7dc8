/*
 * Returns the elapsed time since the epoch built in the code, in seconds by default or in
 * milliseconds when tenBits is false, as a long.
 */
using System;
using UnityEngine;
using RalviTor;
using RalviTor.Core;
using RalviTor.Framework;

namespace RalviTor.Framework {
	/// <summary>
	/// 时间工具
	/// </summary>
	public static class TimeUtil {

		/// <summary>
		/// 获取当前时间的时间戳
		/// </summary>
		/// <returns>返回距离 1970年1月1号0点的秒数</returns>
		public static long GetTimeStamp(bool tenBits = true) {
			//编写时间戳转换代码
			TimeSpan timeSpan = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);
			long timestamp = 0;
			if(tenBits) {
				// Convert.ToInt64 rounds fractional seconds to the nearest whole value instead of
				// truncating them.
				timestamp = Convert.ToInt64(timeSpan.TotalSeconds);
			}
			else {
				timestamp = Convert.ToInt64(timeSpan.TotalMilliseconds);
			}
			
			return timestamp;
		}

	}
}
