/*
 * Drives one entry in a movie thumbnail list. Init looks up the Frame, BtnIconMask, Icon and
 * IconName children once, hides the frame and clears the caption. Each public method calls Init
 * first, so it works even before Unity's Start has run.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class MovieItem : MonoBehaviour
    {
        private GameObject mFrameObj;
        // iconMask，由于RawImage，img会重叠出现黄框的情况
        private Button mBtnIconMask;
        private RawImage mIcon;
        private Text mIconName;
        private bool isInit;

        private void Start()
        {
            Init();
        }

        public void SetData(string text, System.Action onBtnIconMaskClick)
        {
            Init();
            mIconName.text = text;
            // Clearing the old listeners first stops a reused item from also firing earlier
            // callbacks. A null callback makes the click do nothing.
            mBtnIconMask.onClick.RemoveAllListeners();
            mBtnIconMask.onClick.AddListener(()=> 
            {
                if (onBtnIconMaskClick != null)
                {
                    onBtnIconMaskClick();
                }
            });
        }

        public void SetData(Texture texture)
        {
            Init();
            mIcon.texture = texture;
        }

        public void UpdateSelectView(bool isShow)
        {
            Init();
            mFrameObj.SetActive(isShow);
        }

        private void Init()
        {
            if (isInit)
            {
                return;
            }
            mFrameObj = transform.Find("Frame").gameObject;
            mBtnIconMask = transform.Find("BtnIconMask").GetComponent<Button>();
            mIcon = transform.Find("BtnIconMask/Icon").GetComponent<RawImage>();
            mIconName = transform.Find("BtnIconMask/IconName").GetComponent<Text>();
            mFrameObj.SetActive(false);
            mIconName.text = string.Empty;
            isInit = true;
        }
    }
}
