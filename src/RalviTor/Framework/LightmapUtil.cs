// Scene lighting helpers: the ambient light colour given as an HTML colour string.
using UnityEngine;

namespace RalviTor.Framework {
	public static class LightmapUtil {
		public static void SetAmbientLightHTMLStringColor(string htmlColor) {
			RenderSettings.ambientLight = htmlColor.HtmlStringToColor();
		}
	}
}
