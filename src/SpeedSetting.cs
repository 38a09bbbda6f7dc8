/*
 * Shows a two-way speed choice that starts from the shared default speed and writes back to it.
 * Awake sets the toggles and their markers before subscribing, so start-up raises no event; later
 * switches update the view and report the speed.
 */
using UnityEngine;
using UnityEngine.UI;
using RalviTor.FAQ;

using Action = RalviTor.FAQ.SettingBlock.SpeedSettingEvent;

public class SpeedSetting : UnityEngine.MonoBehaviour
{
	[SerializeField]
	private Toggle mSlowToggle;
	[SerializeField]
	private Toggle mFastToggle;

	private Action mSpeedSettingCallback;
	public Action SpeedSettingCallback {
		set { this.mSpeedSettingCallback = value; }
	}

	void Awake() {

		// Any value other than Slow is shown as Fast.
		if (PTFAQCanvas.DefaultSpeed == Speed.Slow) {
			mSlowToggle.isOn = true;
			mFastToggle.isOn = false;
		} else {
			mFastToggle.isOn = true;
			mSlowToggle.isOn = false;
		}

		UpdateView (PTFAQCanvas.DefaultSpeed);
		mSlowToggle.onValueChanged.AddListener (delegate(bool value) {
			if(value){
				UpdateView(Speed.Slow);
				SendEvent(Speed.Slow);
			}
		});

		mFastToggle.onValueChanged.AddListener (delegate(bool value) {
			if(value){
				UpdateView(Speed.Fast);
				SendEvent(Speed.Fast);
			}
		});
	}

	/// <summary>
	/// The selected toggle hides its Bg child and the other shows it, so both toggles need a child
	/// named Bg.
	/// </summary>
	public void UpdateView(Speed speed) {
		switch (speed) {
		case Speed.Fast:
			mFastToggle.transform.Find("Bg").gameObject.SetActive(false);
			mSlowToggle.transform.Find("Bg").gameObject.SetActive(true);
			break;

		case Speed.Slow:
			mFastToggle.transform.Find("Bg").gameObject.SetActive(true);
			mSlowToggle.transform.Find("Bg").gameObject.SetActive(false);
			break;

		}
	}

	private void SendEvent(Speed speed) {
		if (mSpeedSettingCallback != null) {
			// The default speed is stored only when a callback is set, so without one the choice
			// is not carried into the next Awake.
			PTFAQCanvas.DefaultSpeed = speed;
			mSpeedSettingCallback (speed);
		}
	}
}
