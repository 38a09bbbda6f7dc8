/*
 * Shows the prompt after a question is committed, finding it under the FAQ canvas on first use.
 * The close button runs the stored callback once, clears it and hides the prompt; the canvas
 * passes its teardown here.
 */
using UnityEngine;
using RalviTor.Framework;
using UnityEngine.UI;

namespace RalviTor.FAQ
{
    public class UICommitSuccessPrompt : MonoBehaviour
    {

        static UICommitSuccessPrompt mInstance = null;

        public static void Show(PTFAQCanvas.PTFAQCallback closeCallback)
        {
            if (null == mInstance)
            {
                mInstance = PTFAQCanvas.Instance.transform.Find("UICommitSuccessPrompt").GetComponent<UICommitSuccessPrompt>();
            }

            mInstance.mCloseCallback = closeCallback;
            mInstance.gameObject.SetActive(true);
        }

        PTFAQCanvas.PTFAQCallback mCloseCallback;

        void Awake()
        {
            var btnFinish = transform.Find("BtnClose").GetComponent<Button>();
            // The callback is cleared after it runs, so a repeated click cannot run it a second
            // time.
            btnFinish.onClick.AddListener(() =>
            {
                if (mCloseCallback != null)
                {
                    mCloseCallback();
                    mCloseCallback = null;
                }
                gameObject.SetActive(false);
            });
        }
    }
}
