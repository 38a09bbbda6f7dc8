/*
 * Hosts the FAQ and feedback UI as one lazily created canvas and drives its page changes through a
 * small state machine. Instance loads a landscape or portrait prefab through a ResLoader and
 * instantiates it, and Awake finds the child pages and registers the states and transitions. Child
 * pages report button presses as object[] messages whose first element is an event name, and the
 * ReceiveMsg handlers pass those to the state machine. Dialogs such as UIBackDialog feed their
 * answers back in as further events. Leaving from the main page, or closing the commit success
 * prompt, destroys the canvas, clears the singleton and recycles the loader, so the next Instance
 * read builds a new canvas.
 */
using Mirenor.PaiBloks;
using UnityEngine;
using RalviTor.FAQ.PRIVATE;
using RalviTor.Framework;
using UnityEngine.UI;

namespace RalviTor.FAQ
{
    public class PTFAQCanvas : MonoBehaviour
    {
        public delegate void PTFAQCallback();

        PTFAQInfo mInfo;

        /// <summary>
        /// Built from PTFAQConfig.GenInfo on the first read and reused after that; a new canvas
        /// instance builds its own.
        /// </summary>
        public PTFAQInfo Info
        {
            get
            {
                if (mInfo == null)
                {
                    mInfo = PTFAQConfig.GenInfo();
                }

                return mInfo;
            }
        }


        private static string mLanguageSuffix = "ios_cn";

        public static string LanguageSuffix
        {
            set { mLanguageSuffix = value; }
        }

        private static string mPrivateBundleName;

        /// <summary>
        /// The name is built and cached on the first read, so LanguageSuffix has to be set before
        /// then; with the default suffix it reads ptfaq_ios_cn.
        /// </summary>
        public static string BundleName
        {
            get
            {
                if (mPrivateBundleName == null)
                {
                    mPrivateBundleName = "ptfaq_" + mLanguageSuffix;
                }

                return mPrivateBundleName;
            }
        }

        /// <summary>
        /// Allocated together with the canvas in Instance and recycled when the canvas is torn
        /// down, so it is null whenever no canvas exists.
        /// </summary>
        private static RalviTor.Framework.ResLoader mResLoader;

        static PTFAQCanvas mInstance;

        /// <summary>
        /// Creating the canvas here does not display any page; a caller still has to call Show,
        /// which starts the state machine.
        /// </summary>
        public static PTFAQCanvas Instance
        {
            get
            {
                if (null == mInstance)
                {
                    mResLoader = RalviTor.Framework.ResLoader.Allocate();

                    GameObject uiPrefab =
                        mResLoader.LoadSync<GameObject>(PTFAQResolution.IsLandScape ? "PTFAQCANVASLANDSCAPE" : "PTFAQCANVASPORTRAIT");
                    GameObject uiGo = Instantiate(uiPrefab);
                    mInstance = uiGo.GetComponent<PTFAQCanvas>();
                }

                return mInstance;
            }
        }

        //设置块回调参数
        public static bool DefaultMusicOn = true;
        public static Speed DefaultSpeed = Speed.Fast;
        private static bool mHasSettingBlock = false;
        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is true once SetSettingBlockCallbacks has run,
        /// or when the music, quality and game mode handlers are all set; if any one of those three
        /// is null, the second part is false.
        /// </summary>
        public static bool HasSettingBlock
        {
            get { return mHasSettingBlock || SettingBlock.OnMusicSwitchEvent != null && SettingBlock.OnQualitySettingEvent != null && null != SettingBlock.OnGameModeSettingEvent; }
        }

        /// <summary>
        /// Also sets the flag, which makes HasSettingBlock true from then on, whatever the quality
        /// and game mode handlers hold.
        /// </summary>
        public static void SetSettingBlockCallbacks(SettingBlock.MusicSwitchEvent onMusicSwitchEvent, SettingBlock.SpeedSettingEvent onSpeedSettingEvent)
        {
            SettingBlock.OnMusicSwitchEvent = onMusicSwitchEvent;
            SettingBlock.OnSpeedSettingEvent = onSpeedSettingEvent;
            mHasSettingBlock = true;
        }
        public static void UIDeviceInfoPadCallbacks(UIDeviceInfoPad.ButtonClickEvent onButtonClickEvent)
        {
            UIDeviceInfoPad.OnButtonClickEvent = onButtonClickEvent;
        }
        public static void SetSettingDefaultValue(bool musicOn, Speed speed)
        {
            DefaultMusicOn = musicOn;
            DefaultSpeed = speed;
        }

        /// <summary>
        /// 以下程序有限状态机
        /// </summary>
      
        [SerializeField]
        UIMainPage mMainPage;        
        [SerializeField]
        UIFeedbackPage mFeedbackPage;
        [SerializeField]
        UITopBarFrame mUITopBarFrame;

        /// <summary>
        /// All states and transitions are registered in Awake; each AddTranslation call gives the
        /// source state, the event name, the target state and the action run for that transition.
        /// </summary>
        PTFSMLite mFAQFsm = new PTFSMLite();

        void Awake()
        {
            DontDestroyOnLoad(this);

            // The serialized references are overwritten by looking the pages up by child name, so
            // the prefab must keep these exact child names.
            mMainPage = transform.Find("UIMainPage").GetComponent<UIMainPage>();
            mFeedbackPage = transform.Find("UIFeedbackPage").GetComponent<UIFeedbackPage>();
            mUITopBarFrame = transform.Find("UITopBarFrame").GetComponent<UITopBarFrame>();

            mFAQFsm.AddState("MAIN_PAGE");            
            mFAQFsm.AddState("FEEDBACK_PAGE");
            mFAQFsm.AddState("COMMIT_BACK_DIALOG");
            mFAQFsm.AddState("DEVICE_INFO");
            mFAQFsm.AddState("DESTROYED");

            mFAQFsm.AddTranslation("MAIN_PAGE", "BtnFeedbackClick", "FEEDBACK_PAGE",()=>
            {
                mMainPage.Hide();
                mFeedbackPage.Show();
            });
            
            // Leaving from the main page tears down the whole canvas; clearing mInstance lets the
            // next Instance read load a new one, and the loader is recycled only after its last
            // use here.
            mFAQFsm.AddTranslation("MAIN_PAGE", "BtnBackClick", "DESTROYED", () =>
            {
                Destroy(gameObject);
                mInstance = null;
                mResLoader.Recycle2Cache();
                mResLoader = null;
            });

            // Going back from the feedback page does not leave it directly: the dialog's buttons
            // feed Sure or Cancel back into the machine, which then runs one of the
            // COMMIT_BACK_DIALOG transitions below.
            mFAQFsm.AddTranslation("FEEDBACK_PAGE", "BtnBackClick", "COMMIT_BACK_DIALOG", () =>
            {
                UIBackDialog.Show(() =>
                {
                    mFAQFsm.HandleEvent("Sure");
                },()=>
                {
                    
                    mFAQFsm.HandleEvent("Cancel");
                });
            });

            // lastState tells the pad which page opened it, so its close message becomes
            // MAIN_PAGE:BtnCloseClick and leads back to this state.
            mFAQFsm.AddTranslation("MAIN_PAGE", "BtnDeviceInfoClick", "DEVICE_INFO", () =>
            {
                UIDeviceInfoPad.Instance.lastState = "MAIN_PAGE";
                UIDeviceInfoPad.Show();
            });
            // No action is needed on return, because the pad hides itself and the page behind it
            // was never hidden.
            mFAQFsm.AddTranslation("DEVICE_INFO", "MAIN_PAGE:BtnCloseClick", "MAIN_PAGE", () =>
            {
            });

            mFAQFsm.AddTranslation("FEEDBACK_PAGE", "BtnDeviceInfoClick", "DEVICE_INFO", () =>
            {
                UIDeviceInfoPad.Instance.lastState = "FEEDBACK_PAGE";
                UIDeviceInfoPad.Show();
            });
            mFAQFsm.AddTranslation("DEVICE_INFO", "FEEDBACK_PAGE:BtnCloseClick", "FEEDBACK_PAGE", () =>
            {
            });

            // Sure discards the feedback page and shows the main page again, while Cancel below
            // leaves the feedback page showing.
            mFAQFsm.AddTranslation("COMMIT_BACK_DIALOG", "Sure", "MAIN_PAGE", () =>
            {
                mFeedbackPage.Hide();
                mMainPage.Show();
            });

            mFAQFsm.AddTranslation("COMMIT_BACK_DIALOG", "Cancel", "FEEDBACK_PAGE", () =>
            {
            });


        }

        /// <summary>
        /// Call this after Instance; starting in MAIN_PAGE is what lets the button events above
        /// match their source state.
        /// </summary>
        public void Show()
        {
            mFAQFsm.Start("MAIN_PAGE");
            mMainPage.Show();

            mUITopBarFrame.gameObject.Show();
        }

        /// <summary>
        /// Handlers like this one are reached by name through Unity messaging, as UIDeviceInfoPad
        /// does with SendMessageUpwards, and each expects an object[] with the event name as a
        /// string in element 0.
        /// </summary>
        void ReceiveMsgFromMainPage(object msg)
        {
            var message = (object[])msg;
            switch ((string)message[0])
            {
                case "BtnFeedbackClick":
                   Debug.Log("进入问题上报/反馈界面");
                    mFAQFsm.HandleEvent("BtnFeedbackClick");
                    break;
            }
        }

       
        PTFAQCallback mEnterScreenShotPage;

        /// <summary>
        /// Only CommitQuestionSuccess leads on, to the canvas teardown, which runs when the success
        /// prompt is closed; a failed commit is only logged.
        /// </summary>
        void ReceiveMsgFromCommitQuestionPage(object msg)
        {
            var message = (object[]) msg;
            switch ((string) message[0])
            {
                case "ShowCommitingPad":
                    transform.Find("UICommitingPad").gameObject.SetActive(true);
                    break;
                case "HideCommitingPad":
                    transform.Find("UICommitingPad").gameObject.SetActive(false);
                    break;
                case "CommitQuestionSuccess":
                    Debug.Log("CommitQuestioinSuccess");
                    UICommitSuccessPrompt.Show(()=>
                    {
                        Destroy(gameObject);
                        mInstance = null;
                        mResLoader.Recycle2Cache();
                        mResLoader = null;
                    });
                    break;
                case "CommitQuestionFailed":
                    Debug.Log("CommitQuestionFailed");
                    break;
            }
        }


        /// <summary>
        /// The named cases and the default all forward the same string, so any event name a child
        /// sends reaches the machine unchanged, including composite names such as
        /// FEEDBACK_PAGE:BtnCloseClick.
        /// </summary>
        void ReceiveMsgFromChildPage(object msg)
        {
            var message = (object[])msg;
            switch ((string)message[0])
            {
                case "BtnCloseClick":
                    mFAQFsm.HandleEvent("BtnCloseClick");
                    break;
                case "BtnBackClick":
                    mFAQFsm.HandleEvent("BtnBackClick");
                    break;
                case "BtnDeviceInfoClick":
                    mFAQFsm.HandleEvent("BtnDeviceInfoClick");
                    break;
                default:
                    mFAQFsm.HandleEvent((string)message[0]);
                    break;
            }
        }

    }
}
