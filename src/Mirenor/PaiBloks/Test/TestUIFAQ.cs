/*
 * Test bootstrap for the FAQ canvas: loads resources and config, waits one frame end, sets the
 * canvas defaults and callbacks, then shows it.
 */
using UnityEngine;
using System.Collections;
using RalviTor.Framework;
using UnityEngine.UI;
using RalviTor.Localize;
using Mirenor.PaiBloks;
using RalviTor.FAQ;

namespace Mirenor.PaiBloks.Test
{

	public class TestUIFAQ : MonoBehaviour
	{
		[SerializeField]
		SystemLanguage mSystemLanguage = SystemLanguage.ChineseSimplified;

		IEnumerator Start()
		{
			PTMonoSingleton<ResMgr>.Instance.InitResMgr();
			PTSingleton<Mirenor.PaiBloks.ConfigManager>.Instance.Load();
			yield return new WaitForEndOfFrame();
			PTFAQCanvas.SetSettingDefaultValue (false, Speed.Fast);
			// The music toggle sends the same flag to both MusicSwitch and SoundSwitch, so one
			// switch drives both. The speed callback only logs.
			PTFAQCanvas.SetSettingBlockCallbacks (
				(bool musicOn) => {
				AudioManager.Instance.SendMsg (new AudioMsgWithBool ((int)AudioEvent.MusicSwitch, musicOn));
				AudioManager.Instance.SendMsg (new AudioMsgWithBool ((int)AudioEvent.SoundSwitch, musicOn));
				},
				(Speed speed)=>{ Debug.Log (speed);}
			);
			PTFAQCanvas.Instance.Show ();
		}
	}
}
