/*
 * Places the improve block at a configured position, and makes its feedback button send
 * BtnFeedbackClick to ReceiveMsgFromMainPage receivers on this object and its ancestors.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RalviTor.FAQ {
    public class ImproveBlock : MonoBehaviour {
        private void Awake() {
            transform.Find("Content")
                .Find("BtnFeedback")
                .GetComponent<Button>()
                .onClick.AddListener(() => { SendMessageUpwards("ReceiveMsgFromMainPage", new object[] {
                    "BtnFeedbackClick"
                }); });

            GetComponent<RectTransform>().anchoredPosition = PTFAQConst.Instance.ImproveBlockPos;
        }
    }
}
