/*
 * Locates asset bundle folders and the resconfig.json to load, fetches URL text with a timeout,
 * and MD5-hashes strings. GetLocalConfigPath checks the persistent data folder first, which is the
 * tree PersistenceABDir points at, and then the copy shipped in streaming assets.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Text;
using System;
using System.Collections.Generic;
using LitJson;
using Hashtable = System.Collections.Hashtable;
using RalviTor.HotUpdate;

namespace RalviTor.HotUpdate
{
	public class Util {
		public static string PersistenceABDir {
			get { return Application.persistentDataPath + "/" + AsssetBundleDir + "/" + RalviTor.Core.PTPlatformUtil.GetPlatformName(); }
		}

		public static string TempABDownloadDir {
			get { return Application.persistentDataPath + "/ralvitor_datas_temp"; }
		}

		private const string AsssetBundleDir = "AssetBundles";

		private static float _getAvailableDiskSpaceMB() {
			return 400f;
		}

		public static IEnumerator GetTextWWW(string from, float timeout, Action<string> callback) {
			WWW loader = new WWW(from);
			float duration = 0f;
			// The timeout is a sum of frame deltas, so it counts scaled game seconds rather than
			// wall-clock time.
			while (!loader.isDone && duration < timeout) {
				duration += Time.deltaTime;
				yield return 0;
			}
			// An error and a timeout both hand null to the callback. A successful load passes the
			// text only when it is non-null.
			if (loader.error != null || duration >= timeout) {
				UnityEngine.Debug.Log(loader.error);
				if (callback != null) {
					callback(null);
				}
			} else if (loader.text != null && callback != null) {
				callback(loader.text);
			}
			loader.Dispose();
		}

		public static string CreateMD5Hash(string input) {
			System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
			byte[] inputBytes = Encoding.ASCII.GetBytes(input);
			byte[] hashBytes = md5.ComputeHash(inputBytes);
			StringBuilder sb = new StringBuilder();
			// Each byte becomes two lowercase hex digits, so the 16-byte digest gives a
			// 32-character string.
			for (int i = 0; i < hashBytes.Length; i++) {
				sb.Append(hashBytes[i].ToString("x2"));
			}
			return sb.ToString();
		}

		//先从持久化后去config， 若没有去StreamingAssets里面拿
		public static string GetLocalConfigPath() {
			string localConfig = Util.AsssetBundleDir + System.IO.Path.DirectorySeparatorChar + RalviTor.Core.PTPlatformUtil.GetPlatformName()
				+ System.IO.Path.DirectorySeparatorChar + "resconfig.json"; 
			string localConfigPath =  Application.persistentDataPath + System.IO.Path.DirectorySeparatorChar + localConfig;
			if(!File.Exists(localConfigPath)) { //如果没有拿，就去包体拿
				localConfigPath = Application.streamingAssetsPath + System.IO.Path.DirectorySeparatorChar + localConfig;
			} 
			return localConfigPath.Contains("://") ? localConfigPath : "file://" + localConfigPath;
		}
	}
}
