/*
 * Holds the inspector-assigned references to the capture panel's buttons, frame image and photo
 * image, which UICaptureMenu reads, wires up and resizes for each layout.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class UICaptureMenuComponents : MonoBehaviour
    {
        [SerializeField]
        public Button BtnCapture;
        [SerializeField]
        public Button BtnBack;
        [SerializeField]
        public Button BtnSwitch;
        [SerializeField]
        public Image  Framework;
        [SerializeField]
        public RawImage  Photo;
        [SerializeField]
        public Button BtnWeibo;
        [SerializeField]
        public Button BtnWechat;
        [SerializeField]
        public Button BtnClose;

        /// <summary>
        /// Only drops the references; the buttons and images themselves remain in the scene.
        /// </summary>
        public void Clear()
        {
            BtnCapture = null;
            BtnBack = null;
            BtnSwitch = null;
            Framework = null;
            Photo = null;
            BtnWeibo = null;
            BtnWechat = null;
            BtnClose = null;
        }
    }
}
