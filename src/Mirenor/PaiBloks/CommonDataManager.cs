/*
 * Stores small app flags and the last seen app version in PlayerPrefs so they survive restarts.
 * Each int property reads its key with a default of 0, so a flag that was never written reads as
 * 0, and its setter saves right away. Car state and story theme locks use keys built from an id or
 * passed in by the caller. IsFirstEnterGame stays true until SetAPPCurVersion stores the current
 * version.
 */
using UnityEngine;
using RalviTor.Core;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
	public class CommonDataManager : PTSingleton<CommonDataManager>
	{
		private const string ADVERTISEINDEX = "ADVERTISEINDEX";
		
		private const string ISSECOND = "IsSecond";

		private const string KEY_ACTIVED_CARS = "KEY_ACTIVED_CARS";

		private const string KEY_SHOW_INSTRUCTION = "KEY_SHOW_INSTRUCTION"; 

		/* 第一次打开相机 */
		private const string IS_FIRST_OPEN_CAMERA = "IS_FIRST_OPEN_CAMERA";

		/* 第一次打开相册 */
		private const string IS_FIRST_OPEN_ALBUM = "IS_FIRST_OPEN_ALBUM";

		/* 是否提示性能不足 */
		private const string LOW_DEVICE = "LOW_DEVICE";

		private const string KEY_PAIBLOKS_GUID_UIPLAY = "KEY_PAIBLOKS_GUID_UIPLAY";

		//本地存储的 App 版本号标识
		private const string APP_CUR_VERSION = "APP_CUR_VERSION";

		private const string GUIDE_UIPLAY = "GUIDE_UIPLAY";


		/// <summary>
		/// Private so other code cannot create instances with new.
		/// </summary>
		private CommonDataManager ()
		{
		}
		
		public int AdvertiseIndex
		{
			get{
				return PlayerPrefs.GetInt(ADVERTISEINDEX, 0);
			}
			set{
				PlayerPrefs.SetInt(ADVERTISEINDEX,value);
				PlayerPrefs.Save();
			}
		}

		public int IsFirstOpenCamera
		{
			get{
				return PlayerPrefs.GetInt(IS_FIRST_OPEN_CAMERA, 0);
			}
			set{
				PlayerPrefs.SetInt(IS_FIRST_OPEN_CAMERA, value);
				PlayerPrefs.Save();
			}
		}


		public int IsFirstOpenAlbum
		{
			get{
				return PlayerPrefs.GetInt(IS_FIRST_OPEN_ALBUM, 0);
			}
			set{
				PlayerPrefs.SetInt(IS_FIRST_OPEN_ALBUM, value);
				PlayerPrefs.Save();
			}
		}

		public int IsShowLowDevice
		{
			get{
				return PlayerPrefs.GetInt(LOW_DEVICE,0);
			}
			set{
				PlayerPrefs.SetInt(LOW_DEVICE, value);
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// The key is the prefix joined with the id, so id 7 reads "KEY_ACTIVED_CARS7" and an unset
		/// id returns 0.
		/// </summary>
		public int GetCarsState(int id)
		{
			return PlayerPrefs.GetInt(KEY_ACTIVED_CARS+id,0);	
		}

		/// <summary>
		/// After deletion the next GetCarsState for this id returns the default 0 again.
		/// </summary>
		public void DelCarsData(int id)
		{
			PlayerPrefs.DeleteKey(KEY_ACTIVED_CARS+id);
		}

		public int WheelVideoState
		{
			get {
				return PlayerPrefs.GetInt (KEY_SHOW_INSTRUCTION, 0);
			}
			set {
				PlayerPrefs.SetInt (KEY_SHOW_INSTRUCTION, value);
				PlayerPrefs.Save ();
			}
		}

		/// <summary>
		/// The caller's string is used directly as the key; 0 means never unlocked and
		/// UnLockStoryTheme writes 1.
		/// </summary>
		public int GetStoryThemeLockState(string key)
		{
			return PlayerPrefs.GetInt(key, 0);
		}

		public void UnLockStoryTheme(string key)
		{
			PlayerPrefs.SetInt(key, 1);
		}

		public bool GetGuideUIPlayOver()
		{
			// True only when the stored value is exactly 1; any other stored number counts as not
			// finished.
			return PlayerPrefs.GetInt(GUIDE_UIPLAY, 0)==1;
		}

		public void SetGuideUIPlayOver()
		{
			PlayerPrefs.SetInt(GUIDE_UIPLAY,1);
		}

		public bool IsFirstEnterGame
		{
			get{
				// With no stored version the default "0.0.0" is compared, so a fresh install reads
				// true, and an upgrade from "1.2.0" to "1.3.0" also reads true.
				return !PlayerPrefs.GetString (APP_CUR_VERSION, "0.0.0").Equals (Application.version);
			}
		}

		public void SetAPPCurVersion()
		{
			PlayerPrefs.SetString (APP_CUR_VERSION, Application.version);
			PlayerPrefs.Save ();
		}
	}
}
