/*
 * Runs the yes/no confirmation that appears when leaving the feedback page. Show finds the dialog
 * under the FAQ canvas on first use, stores the two callbacks and activates it, and each button
 * then runs its own callback at most once and hides the dialog.
 */
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace RalviTor.FAQ
{
	public class UIBackDialog : MonoBehaviour {
		static UIBackDialog mInstance = null;

		/// <summary>
		/// A later Show replaces any callbacks still pending from an earlier one; both default to
		/// null, and then the buttons only hide the dialog.
		/// </summary>
		public static void Show(PTFAQCanvas.PTFAQCallback sureCallback = null, PTFAQCanvas.PTFAQCallback cancelCallback = null)
		{
			if (null == mInstance)
			{
                mInstance = PTFAQCanvas.Instance.transform.Find("UIBackDialog").GetComponent<UIBackDialog>();
			}

		    mInstance.mSureCallback = sureCallback;
		    mInstance.mCancelCallback = cancelCallback;
		    mInstance.gameObject.SetActive(true);
		}


        Button mBtnSure;

        Button mBtnCancel;

        Text mTitle;

        Text mTextContent;

        PTFAQCanvas.PTFAQCallback mSureCallback;

        PTFAQCanvas.PTFAQCallback mCancelCallback;

        void Awake()
        {
            mBtnSure = transform.Find("BtnSure").GetComponent<Button>();

            mBtnCancel = transform.Find("BtnCancel").GetComponent<Button>();

            mTitle = transform.Find("Title").GetComponent<Text>();

            mTextContent = transform.Find("ContentText").GetComponent<Text>();

            // The callback runs before the hide, so in the canvas's case the Sure event has
            // already switched pages when the dialog disappears; clearing it keeps a second click
            // from repeating it.
            mBtnSure.onClick.AddListener(() =>
            {
                if (mSureCallback != null)
                {
                    mSureCallback();
                    mSureCallback = null;
                }
                privateHide();
            });

            mBtnCancel.onClick.AddListener(() =>
            {
				if (mCancelCallback != null)
				{
					mCancelCallback();
					mCancelCallback = null;
				}
                privateHide();
            });
        }

        void privateShow(string title,string contentText,string sureText,string cancelText, PTFAQCanvas.PTFAQCallback sureCallback = null, PTFAQCanvas.PTFAQCallback cancelCallback = null)
        {
			gameObject.SetActive(true);
            mTitle.text = title;
            mTextContent.text = contentText;
            mBtnSure.GetComponentInChildren<Text>().text = sureText;
            mBtnCancel.GetComponentInChildren<Text>().text = cancelText;

            mSureCallback = sureCallback;
            mCancelCallback = cancelCallback;
        }

	    void privateHide()
	    {
	        gameObject.SetActive(false);
	    }
	}
}
