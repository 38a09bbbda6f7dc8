/*
 * Makes three quality toggles, High, Middle and Low, act as a single choice and reports the chosen
 * quality. Awake finds the toggles by child name, subscribes to each, then forces High on. Every
 * switch to on runs UpdateView to lock the chosen toggle and release the others, then SendEvent
 * passes the quality to the callback SettingBlock assigned.
 */
using UnityEngine;
using UnityEngine.UI;

using Action = RalviTor.FAQ.SettingBlock.QualitySettingEvent;
using System;

namespace RalviTor.FAQ
{
	public class QualitySetting : UnityEngine.MonoBehaviour
	{
		private Toggle mHighToggle;
		private GameObject mHighBlackTextGo;

		private Toggle mMiddleToggle;
		private GameObject mMiddleBlackTextGo;

		private Toggle mLowToggle;
		private GameObject mLowBlackTextGo;

		/// <summary>
		/// Set through the write-only property; it stays null until then, and SendEvent does
		/// nothing while it is null.
		/// </summary>
		private Action mQualitySettingCallback;
		public Action QualitySettingCallback {
			set { this.mQualitySettingCallback = value; }
		}

		private int mCurIndex;
		
		void Awake() {
			mHighToggle = transform.Find ("High").GetComponent<Toggle>();
			mHighBlackTextGo = mHighToggle.transform.Find ("Background").Find("BlackText").gameObject;

			mMiddleToggle = transform.Find ("Middle").GetComponent<Toggle>();
			mMiddleBlackTextGo = mMiddleToggle.transform.Find ("Background").Find("BlackText").gameObject;

			mLowToggle = transform.Find ("Low").GetComponent<Toggle>();
			mLowBlackTextGo = mLowToggle.transform.Find ("Background").Find("BlackText").gameObject;

			// Only a switch to on acts; the off events raised when UpdateView clears the other
			// toggles are ignored.
			mHighToggle.onValueChanged.AddListener (delegate(bool valueOn) {
				if (valueOn) {
					UpdateView(0);
					SendEvent (Quality.High);
				}
			});

			mMiddleToggle.onValueChanged.AddListener (delegate(bool valueOn) {
				if (valueOn) {
					UpdateView(1);
					SendEvent (Quality.Middle);
				}
			});

			mLowToggle.onValueChanged.AddListener (delegate(bool valueOn){
				if(valueOn) {
					UpdateView(2);
					SendEvent (Quality.Low);
				}
			});

			// Setting isOn to the value it already holds raises no change event, so High is
			// cleared first; the switch to true then fires its listener, which sets up the view
			// and sends the first event.
			mHighToggle.isOn = false;
			mHighToggle.isOn = true;
		}

		/// <summary>
		/// Index 0, 1 and 2 mean High, Middle and Low, and any other index changes nothing. The
		/// chosen toggle is made non-interactable so tapping it again cannot turn it off, and its
		/// BlackText is hidden; the other two are turned off, made clickable and show their
		/// BlackText.
		/// </summary>
		private void UpdateView(int index) {
			switch (index) {

                case 0:
                    mHighToggle.interactable = false;
                    mHighBlackTextGo.SetActive(false);
                    mMiddleToggle.isOn = false;
                    mMiddleToggle.interactable = true;
                    mMiddleBlackTextGo.SetActive(true);
                    mLowToggle.isOn = false;
                    mLowToggle.interactable = true;
                    mLowBlackTextGo.SetActive(true);

                    break;

                case 1:
                    mMiddleToggle.interactable = false;
                    mMiddleBlackTextGo.SetActive(false);
                    mHighToggle.isOn = false;
                    mHighToggle.interactable = true;
                    mHighBlackTextGo.SetActive(true);

                    mLowToggle.isOn = false;
                    mLowToggle.interactable = true;
                    mLowBlackTextGo.SetActive(true);
                    break;
                case 2:
                    mLowToggle.interactable = false;
                    mLowBlackTextGo.SetActive(false);
                    mHighToggle.isOn = false;
                    mHighToggle.interactable = true;
                    mHighBlackTextGo.SetActive(true);

                    mMiddleToggle.isOn = false;
                    mMiddleToggle.interactable = true;
                    mMiddleBlackTextGo.SetActive(true);
                    break;
			}
		}

		private void SendEvent(Quality quality) {
			if (mQualitySettingCallback != null) {
				mQualitySettingCallback (quality);
			}
		}
	}
}
