/*
 * Hosts the settings panel and wires its four controls to static delegates. Other code fills the
 * static events. If the panel is enabled, Awake picks the music switch layout by language, finds
 * the quality, game mode and speed controls, and hands each the delegate its static holds at that
 * moment. It then sets the localised titles and moves parts of the speed toggles for the language.
 */
using UnityEngine;
using UnityEngine.UI;
using RalviTor.FAQ;
using System;

using Action = RalviTor.FAQ.SettingBlock.SpeedSettingEvent;

namespace RalviTor.FAQ
{
	public class SettingBlock : UnityEngine.MonoBehaviour
	{	
		public delegate void MusicSwitchEvent (bool isOn);
		/// <summary>
		/// These statics must be assigned before Awake runs, because Awake copies the delegate each
		/// one holds then; a handler added later creates a new delegate that the controls never
		/// see.
		/// </summary>
		public static MusicSwitchEvent OnMusicSwitchEvent = null;

		public delegate void QualitySettingEvent (Quality quality);
		public static QualitySettingEvent OnQualitySettingEvent;

		public delegate void GameModeSettingEvent (GameMode gameMode);
		public static GameModeSettingEvent OnGameModeSettingEvent;

		public delegate void SpeedSettingEvent (Speed speed);
		public static SpeedSettingEvent OnSpeedSettingEvent;

		private MusicSwitch mMusicSwitch;
		private QualitySetting mQualitySetting;
		private GameModeSetting mGameModeSetting;
		private SpeedSetting mSpeedSetting;

		void Awake()
		{
			bool isShow = PTFAQCanvas.HasSettingBlock;
			// When the canvas has no settings block, the object is deactivated before any control
			// receives a callback.
			if(isShow == false){
				gameObject.SetActive(false);
				return;
			}

			Transform content = transform.Find ("Content");

			// Russian uses the long music switch layout and every other language the short one;
			// only the chosen one is activated here.
			if(LanguageUtil.IsRussian){
				mMusicSwitch = content.Find("MusicSwitchLong").GetComponent<MusicSwitch>();
			}else{
				mMusicSwitch = content.Find("MusicSwitchShort").GetComponent<MusicSwitch>();
			}

			mMusicSwitch.gameObject.SetActive(true);
			mQualitySetting = content.Find("QualitySetting").GetComponent<QualitySetting>();
			mGameModeSetting = content.Find("GameModeSetting").GetComponent<GameModeSetting>();
			mSpeedSetting = content.Find("SpeedSetting").GetComponent<SpeedSetting>();

			mMusicSwitch.MusicSwitchCallback = OnMusicSwitchEvent;
			mQualitySetting.QualitySettingCallback = OnQualitySettingEvent;
			mGameModeSetting.GameModeSettingCallback = OnGameModeSettingEvent;
			mSpeedSetting.SpeedSettingCallback = OnSpeedSettingEvent;

			TextConfig textConfig = PTFAQCanvas.Instance.Info.textConfig;
			content.Find ("TextMusic").GetComponent<Text> ().text = textConfig.SettingBlockMusicTitle;
			content.Find ("TextQuality").GetComponent<Text> ().text = textConfig.SettingBlockQualityTitle;
			content.Find ("TextGameMode").GetComponent<Text> ().text = textConfig.SettingBlockGameModeTitle;

			SetPos ();
		}

		/// <summary>
		/// Moves the slow toggle's background and checkmark together, and the fast toggle's label,
		/// using one set of fixed positions for Russian and another for all other languages.
		/// </summary>
		private void SetPos() {
			Transform bg = mSpeedSetting.transform.Find("Slow/Bg");
			Transform mark = mSpeedSetting.transform.Find("Slow/Checkmark");
			Transform text = mSpeedSetting.transform.Find("Fast/BlackText");
			if(LanguageUtil.IsRussian){
				bg.localPosition = new Vector3(270f, -5f, 0);
				mark.localPosition = new Vector3(270f, -5f, 0);
				text.localPosition = new Vector3(510f, -6f, 0);
			}else{
				bg.localPosition = new Vector3(351f, -5f, 0);
				mark.localPosition = new Vector3(351f, -5f, 0);
				text.localPosition = new Vector3(460f, -6f, 0);
			}
		}
	}
}
