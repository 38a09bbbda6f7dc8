/*
 * Uses a slider set to 0 or 1 as a music on/off switch. It starts from PTFAQCanvas.DefaultMusicOn
 * and tints its background green for on and gray for off. Each change calls the assigned callback
 * and stores the new state back into DefaultMusicOn.
 */
using RalviTor.Core;
using UnityEngine;
using UnityEngine.UI;

namespace RalviTor.FAQ {
    public class MusicSwitch : MonoBehaviour {
        private SettingBlock.MusicSwitchEvent mMusicSettingCallback;

        private Image background;
        [SerializeField]
        private Color mGreenColor;
        public SettingBlock.MusicSwitchEvent MusicSwitchCallback {
            set { mMusicSettingCallback = value; }
        }

        private void Awake() {
            background = transform.Find("Background").gameObject.GetComponent<Image>();
            // The on color is taken from the background's authored color, replacing any inspector
            // value. It must be read before the gray for off can be applied.
            mGreenColor = background.color;
            bool isMusicOn = PTFAQCanvas.DefaultMusicOn;
            if (isMusicOn) {
                GetComponent<Slider>().value = 1;
                background.color = mGreenColor;
            }
            else {
                GetComponent<Slider>().value = 0;
                background.color = new Color(189f/255f, 189f/255f, 189f/255f);
            }
            
            GetComponent<Slider>().onValueChanged.AddListener(value => {
                // With no callback assigned, slider changes leave both the color and
                // DefaultMusicOn unchanged. Any nonzero value counts as on.
                if (mMusicSettingCallback != null) {
                    Debug.LogWarningFormat(StringHelper.ColorFormat("music value:{0}", Color.green), value);

                    if (value == 0) {
                        mMusicSettingCallback.Invoke(false);
                        PTFAQCanvas.DefaultMusicOn = false;
                        background.color = new Color(189f/255f, 189f/255f, 189f/255f);
                        //从开到关
                    } else {
                        mMusicSettingCallback.Invoke(true);
                        background.color = mGreenColor;
                        PTFAQCanvas.DefaultMusicOn = true;
                        //从关到开
                    }
                }
            });
        }
    }
}
