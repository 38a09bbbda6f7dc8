/*
 * Strips the extension and then any leading directories from an asset path, so "Assets/Res/a.png"
 * becomes "Assets/Res/a" and then "a"; null stays null.
 */
using System;
using UnityEngine;

namespace RalviTor.Framework {
	public class PathHelper {

		public static string FileNameWithoutSuffix (string name) {
			if (name == null) {
				return null;
			}
			var lastDot = name.LastIndexOf ('.');
			// Requiring lastDot > 0 leaves a name whose only dot comes first, such as ".meta",
			// unchanged.
			if (lastDot > 0) {
				return name.Substring (0, lastDot);
			}
			return name;
		}

		public static string FullAssetPath2Name (string fullPath) {
			var path = FileNameWithoutSuffix (fullPath);
			if (path == null) {
				return null;
			}
			var lastDot = path.LastIndexOf ('/');
			if (lastDot > 0) {
				return path.Substring (lastDot + 1);
			}
			return path;
		}
	}
}
