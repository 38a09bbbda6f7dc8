/*
 * Shows device and app details inside the FAQ canvas. Awake looks up the value texts under
 * Content, fills the labels from the canvas's text configuration, wires the close button and
 * writes the device values once. The canvas sets lastState before calling Show, and the close
 * button sends lastState plus :BtnCloseClick up to the canvas, so its state machine returns to the
 * page that opened the pad. While the pad is enabled, its close button is pushed onto the Android
 * back key listener, and closing pops it again.
 */
using UnityEngine;
using RalviTor.Core;
using RalviTor.Framework;
using UnityEngine.UI;

namespace RalviTor.FAQ
{
    public class UIDeviceInfoPad : MonoBehaviour
    {
        /// <summary>
        /// Optional host callback, called with true on each press of the close button, before the
        /// pad hides.
        /// </summary>
        public delegate void ButtonClickEvent(bool isClick);
        public static ButtonClickEvent OnButtonClickEvent = null;

        [SerializeField]
        Text mDeviceModelText;
        [SerializeField]
        Text mOSVersionText;
        [SerializeField]
        Text mSystemLanguageText;
        [SerializeField]
        Text mAppNameText;
        [SerializeField]
        Text mAppVersionText;
        [SerializeField]
        Text mDateText;

        public string DeveiceModel { set { mDeviceModelText.text = value; } }
        public string OSVersion { set { mOSVersionText.text = value; }  }
        public string SystemLanguage { set { mSystemLanguageText.text = value; } }
        public string AppName { set { mAppNameText.text = value; } }
        public string AppVersion { set { mAppVersionText.text = value; } }
        public string Date { set { mDateText.text = value; } }


        static UIDeviceInfoPad mInstance;
        /// <summary>
        /// Found lazily under the canvas by child name; OnDestroy clears it, so after the canvas is
        /// destroyed the next read finds the pad in the new canvas.
        /// </summary>
        public static UIDeviceInfoPad Instance
        {
            get
            {
                if (null == mInstance)
                {
                    mInstance = PTFAQCanvas.Instance.transform.Find("UIDeviceInfoPad").GetComponent<UIDeviceInfoPad>();
                }

                return mInstance;
            }
        }

        void Awake()
        {
            var textsRoot = transform.Find("Content");
            mDeviceModelText = textsRoot.Find("TextDeviceModelValue").GetComponent<Text>();
            mOSVersionText = textsRoot.Find("TextOSVersionValue").GetComponent<Text>();
            mSystemLanguageText = textsRoot.Find("TextSystemLanguageValue").GetComponent<Text>();
            mAppNameText = textsRoot.Find("TextAppNameValue").GetComponent<Text>();
            mAppVersionText = textsRoot.Find("TextAppVersionValue").GetComponent<Text>();
            mDateText = textsRoot.Find("TextDateValue").GetComponent<Text>();


            SetupTextConfig();

            transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(() =>
            {
                if (OnButtonClickEvent != null)
                {
                    OnButtonClickEvent(true);
                }

                 // For example, with lastState MAIN_PAGE this sends MAIN_PAGE:BtnCloseClick, which
                 // the canvas forwards unchanged to the DEVICE_INFO transition back to MAIN_PAGE.
                 SendMessageUpwards("ReceiveMsgFromChildPage", new object[] { lastState + ":BtnCloseClick" });
                gameObject.SetActive(false);

                // Pairs with the Push in OnEnable.
                PTMonoSingleton<AndroidBackKeyListener>.Instance.Pop();
            });

            DeveiceModel = SystemInfo.deviceModel;
            OSVersion = SystemInfo.operatingSystem;
            SystemLanguage = Application.systemLanguage.ToString();
            if (LanguageUtil.IsChinese)
            {
                AppName = Application.productName;
            }
            else
            {
                AppName = "Paibloks";
            }
            
            // Joins the app version and the resource version with an underscore, so versions 1.2
            // and 5 give 1.2_5.
            AppVersion = PTUniInterface.GetAppVersion() + "_" + Mirenor.PaiBloks.GameDataModule.res_version;
            // Month and day are not zero-padded, and the value is taken once in Awake, not each
            // time the pad is shown.
            Date = System.DateTime.Now.Year + "." + System.DateTime.Now.Month + "." + System.DateTime.Now.Day;
        }

        /// <summary>
        /// The labels are read through PTFAQCanvas.Instance.Info, so this call builds the info if
        /// nothing has read it yet.
        /// </summary>
        public void SetupTextConfig()
        {
            var textsRoot = transform.Find("Content");

            transform.Find("Title").GetComponent<Text>().text = PTFAQCanvas.Instance.Info.textConfig.DeviceInfoTitle;
            textsRoot.Find("TextDeviceModel").GetComponent<Text>().text = PTFAQCanvas.Instance.Info.textConfig.DeviceModel;
            textsRoot.Find("TextOSVersion").GetComponent<Text>().text = PTFAQCanvas.Instance.Info.textConfig.OSVersion;
            textsRoot.Find("TextSystemLanguage").GetComponent<Text>().text = PTFAQCanvas.Instance.Info.textConfig.SystemLanguage;
            textsRoot.Find("TextAppName").GetComponent<Text>().text = PTFAQCanvas.Instance.Info.textConfig.AppName;
            textsRoot.Find("TextAppVersion").GetComponent<Text>().text = PTFAQCanvas.Instance.Info.textConfig.AppVersion;
            textsRoot.Find("TextDate").GetComponent<Text>().text = PTFAQCanvas.Instance.Info.textConfig.Date;
        }
        /// <summary>
        /// Set by the canvas before Show; it has to be MAIN_PAGE or FEEDBACK_PAGE for the close
        /// event to match one of the canvas transitions.
        /// </summary>
        public string lastState;

        public static void Show()
        {
            Instance.gameObject.SetActive(true);
        }

        void OnEnable()
        {
            {
                // Runs on every enable, so each time the pad opens, its close button is registered
                // with the back key listener under this object's name.
                PTMonoSingleton<AndroidBackKeyListener>.Instance.Push(name,transform.Find("BtnClose").GetComponent<Button>().onClick);
            }
        }

        void OnDestroy()
        {
            mInstance = null;
        }
    }
}
