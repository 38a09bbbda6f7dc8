/*
 * Reports screen orientation from the current pixel size; a square screen is neither portrait nor
 * landscape.
 */
using UnityEngine;

namespace RalviTor.FAQ
{
	public class PTFAQResolution
	{
		public static bool IsPortrait {
			get {
				return Screen.width < Screen.height;
			}
		}

		public static bool IsLandScape {
			get {
				return Screen.width > Screen.height;
			}
		}
	}
}
