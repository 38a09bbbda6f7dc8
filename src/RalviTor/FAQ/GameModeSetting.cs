/*
 * Forwards the child dropdown's selected index to a callback as a GameMode. The option order must
 * match the enum order, and the callback must be assigned before the first change.
 */
using RalviTor.Core;
using UnityEngine;
using UnityEngine.UI;

namespace RalviTor.FAQ {
    public class GameModeSetting : MonoBehaviour {
        private SettingBlock.GameModeSettingEvent mGameModeSettingCallback;

        public SettingBlock.GameModeSettingEvent GameModeSettingCallback {
            set { mGameModeSettingCallback = value; }
        }

        private void Awake() {
            transform.Find("Dropdown").GetComponent<Dropdown>().onValueChanged.AddListener(index => {
                mGameModeSettingCallback((GameMode)index);
            });
        }
    }
}
