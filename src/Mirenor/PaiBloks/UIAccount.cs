/*
 * Runs one account page that switches among login, register and forgotten-password views, with the
 * current view kept in mPanelType. InitUI gets the UIAccountComponents on the same object, starts
 * in the login view and calls ShowPanel. Button handlers change mPanelType and call ShowPanel
 * again, which shows or hides panels, tabs and buttons for that view and clears the shared
 * verification fields. Update then checks the input fields every frame and shows one button from
 * each Active/Lose pair, depending on whether the current view's fields are filled. The SMS-code
 * button starts a 60-second countdown coroutine, which ShowPanel stops when it enters the register
 * or forget view.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// 用户类
    /// </summary>
    public class UIAccount : PTUIBehaviour
    {
        //页面类型
        private PanelType mPanelType;

        // 感知玩家界面组件 
        private UIAccountComponents mUIComponents = null;

       // UI数据
        private UIAccountData mData;

        /// <summary>
        /// Label colour of the selected tab (login or register) in ShowPanel.
        /// </summary>
        private Color mYellow = new Color(1f, 0.8f, 0.12f, 1.0f);
        /// <summary>
        /// Black at 0.34 alpha, used for the label of the unselected tab, so it shows as a
        /// translucent dark shade.
        /// </summary>
        private Color mGrey = new Color(0.0f / 255.0f, 0.0f / 255.0f, 0.0f / 255.0f, 0.34f);

        // 正在运行的倒计时
        private Coroutine mNoteCoroutine;


        #region  界面显示
        
        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="uiData"></param>
        protected override void InitUI(IUIData uiData = null)
        {
            // RegisterUIEvent, ShowPanel and Update all read mUIComponents, so this object must
            // carry a UIAccountComponents before any of them runs.
            mUIComponents = GetComponent<UIAccountComponents>();

            // The as cast gives null when the page opens with no data or with another IUIData
            // type.
            mData = uiData as UIAccountData;

           // The page always opens on the login view, whatever view was active when it was last
           // shown.
           mPanelType = PanelType.LogIn;

            ShowPanel();

        }

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="msg"></param>
        protected override void ProcessMsg(int eventId, RalviTor.Framework.PTMsg msg)
        {
        }


        /// <summary>
        /// 界面UI元素的点击事件
        /// </summary>
        protected override void RegisterUIEvent()
        {

            // 离开按钮监听
            mUIComponents.BtnExit_Button.onClick.AddListener(() =>
            {
            });

            // 返回-
            mUIComponents.BtnBack_Button.onClick.AddListener(() =>
            {
                // ShowPanel shows the back button only in the forget view, so this handler leads
                // from forget back to login.
                mPanelType = PanelType.LogIn;
                ShowPanel();
            });

            // 跳到登录-
            mUIComponents.BtnToLogIn_Button.onClick.AddListener(() =>
            {
                mPanelType = PanelType.LogIn;
                ShowPanel();
            });

            // 跳到注册-
            mUIComponents.BtnToRegister_Button.onClick.AddListener(() =>
            {
                mPanelType = PanelType.Register;
                ShowPanel();
            });

            // 登录界面的输入手机号码的叉叉按钮-
            mUIComponents.BtnLogInRepeal_Button.onClick.AddListener(() =>
            {
                // Once the text is empty, Update hides this clear button and shows the grey login
                // button on the next frame.
                mUIComponents.LogInCellPhone_InputField.text = string.Empty;
            });

            // 小眼睛
            mUIComponents.BtnLogInVisible_Button.onClick.AddListener(()=>
            {
                // BtnLogInVisible is the button shown while the password is masked; pressing it
                // swaps in the closed-eye button and switches to Standard so the typed characters
                // show.
                mUIComponents.BtnLogInInVisible_Button.gameObject.Show();
                mUIComponents.BtnLogInVisible_Button.gameObject.Hide();
                mUIComponents.LogInPassWord_InputField.contentType = InputField.ContentType.Standard;
                // Gives focus back to the password field after the button click so typing can go
                // on at once.
                mUIComponents.LogInPassWord_InputField.ActivateInputField();
            });

            // 闭着的眼睛
            mUIComponents.BtnLogInInVisible_Button.onClick.AddListener(() =>
            {
                // Reverse of the handler above: masks the password again and swaps back to the
                // open-eye button.
                mUIComponents.BtnLogInVisible_Button.gameObject.Show();
                mUIComponents.BtnLogInInVisible_Button.gameObject.Hide();
                mUIComponents.LogInPassWord_InputField.contentType = InputField.ContentType.Password;
                mUIComponents.LogInPassWord_InputField.ActivateInputField();

            });

            // 登录
            {
                mUIComponents.BtnLogInActive_Button.onClick.AddListener(()=> {

                }
                
                );
            }

            // 跳到忘记
            mUIComponents.BtnForget_Button.onClick.AddListener(() =>
            {
                mPanelType = PanelType.Forget;
                ShowPanel();
            });

            // QQ登录
            mUIComponents.BtnQQ_Button.onClick.AddListener(() =>
            {

            });

            // 微博登录
            mUIComponents.BtnWeiBo_Button.onClick.AddListener(() =>
            {

            });

            // 微信登录
            mUIComponents.BtnWeChat_Button.onClick.AddListener(() =>
            {

            });

            // 验证界面输入手机号码的叉叉按钮-
            mUIComponents.BtnVerifyRepeal_Button.onClick.AddListener(() =>
            {
                mUIComponents.VerifyCellPhone_InputField.text = string.Empty;
            });

            // 获取验证码
            mUIComponents.BtnNoteActive_Button.onClick.AddListener(()=> 
            {
                // The handle is kept so that ShowPanel can stop the countdown when the user moves
                // to the register or forget view.
                mNoteCoroutine = StartCoroutine(OnClickGetNote());
            });

            // 整行的眼睛
            mUIComponents.BtnNewPassWordVisible_Button.onClick.AddListener(()=> 
            {
                // Same visible/masked toggle as on the login panel, applied to the new-password
                // field in the verification panel.
                mUIComponents.BtnNewPassWordInVisible_Button.gameObject.Show();
                mUIComponents.BtnNewPassWordVisible_Button.gameObject.Hide();
                mUIComponents.NewPassWord_InputField.contentType = InputField.ContentType.Standard;
                mUIComponents.NewPassWord_InputField.ActivateInputField();
            });

            // 整行的闭着的眼睛
            mUIComponents.BtnNewPassWordInVisible_Button.onClick.AddListener(() =>
            {
                mUIComponents.BtnNewPassWordInVisible_Button.gameObject.Hide();
                mUIComponents.BtnNewPassWordVisible_Button.gameObject.Show();
                mUIComponents.NewPassWord_InputField.contentType = InputField.ContentType.Password;
                mUIComponents.NewPassWord_InputField.ActivateInputField();
            });

            // 注册
            mUIComponents.BtnRegisterActive_Button.onClick.AddListener(() =>
            {

            });

            // 完成
            mUIComponents.BtnCompleteActive_Button.onClick.AddListener(() =>
            {

            });

            // 弹窗确定
            mUIComponents.BtnOK_Button.onClick.AddListener(() =>
            {

            });
        }

        /// <summary>
        /// 打开界面
        /// </summary>
        protected override void OnShow()
        {
            // OnShow, OnHide and OnClose only pass through to the base class.
            base.OnShow();
        }

        /// <summary>
        /// 关闭后仍然加载
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        protected override void OnClose()
        {
            base.OnClose();
        }

        /// <summary>
        /// 在编辑界面Log
        /// </summary>
        /// <param name="content"></param>
        private void ShowLog(string content) 
        {
            // Adds a fixed tag to the message so log output from this page can be told apart.
            Debug.Log("[ UIAccount:]"+ content);
        }

        /// <summary>
        /// 面板显示
        /// </summary>
        private void ShowPanel()
        {
            // Each case sets the whole visible state for its view, so the result does not depend
            // on which view was shown before.
            switch (mPanelType)
            {
                case PanelType.LogIn:

                    mUIComponents.BtnBack_Button.gameObject.Hide();
                    mUIComponents.BtnToLogIn_Button.gameObject.Show();
                    mUIComponents.BtnToRegister_Button.gameObject.Show();
                    // Each tab button needs a child named Text with a Text component, or this
                    // lookup throws. The selected tab label gets mYellow and the other gets mGrey.
                    mUIComponents.BtnToLogIn_Button.transform.Find("Text").GetComponent<Text>().color  = mYellow;
                    mUIComponents.BtnToRegister_Button.transform.Find("Text").GetComponent<Text>().color = mGrey;

                    mUIComponents.LogInPanel_Transform.gameObject.Show();
                    mUIComponents.NoteVerifyPanel_Transform.gameObject.Hide();

                    // The popup and hint are hidden on every switch, except that the register view
                    // shows the hint again below.
                    mUIComponents.PopUpPanel_Image.gameObject.Hide();

                    mUIComponents.Hint_Text.gameObject.Hide();

                    break;
                case PanelType.Register:

                    mUIComponents.BtnBack_Button.gameObject.Hide();
                    mUIComponents.BtnToLogIn_Button.gameObject.Show();
                    mUIComponents.BtnToRegister_Button.gameObject.Show();
                    mUIComponents.BtnToLogIn_Button.transform.Find("Text").GetComponent<Text>().color  = mGrey;
                    mUIComponents.BtnToRegister_Button.transform.Find("Text").GetComponent<Text>().color = mYellow;

                    // In the register view, Update only drives the Register pair, so the forget
                    // view's Complete pair must be hidden here and then stays hidden.
                    mUIComponents.BtnCompleteActive_Button.gameObject.Hide();
                    mUIComponents.BtnCompleteLose_Button.gameObject.Hide();

                    // Register and forget use the same verification panel and fields, so the
                    // fields are cleared on every entry to either view. This keeps input from
                    // carrying over between them.
                    mUIComponents.VerifyCellPhone_InputField.text = string.Empty;
                    mUIComponents.NoteVerifyPassWord_InputField.text = string.Empty; ;
                    mUIComponents.NewPassWord_InputField.text = string.Empty;

                    mUIComponents.BtnNoteActive_Button.gameObject.Show();
                    mUIComponents.BtnNoteLose_Button.gameObject.Hide();
                    // The code button is set back to its clickable state just above, and any
                    // countdown still running is stopped so it cannot change the button later.
                    if (mNoteCoroutine != null) StopCoroutine(mNoteCoroutine);

                    mUIComponents.LogInPanel_Transform.gameObject.Hide();
                    mUIComponents.NoteVerifyPanel_Transform.gameObject.Show();

                    mUIComponents.PopUpPanel_Image.gameObject.Hide();

                    mUIComponents.Hint_Text.gameObject.Show();

                    break;
                case PanelType.Forget:

                    // The forget view hides both tabs and shows only the back button as the way
                    // out.
                    mUIComponents.BtnBack_Button.gameObject.Show();
                    mUIComponents.BtnToLogIn_Button.gameObject.Hide();
                    mUIComponents.BtnToRegister_Button.gameObject.Hide();

                    // Mirror of the register case: Update only drives the Complete pair in this
                    // view, so the Register pair is hidden once here.
                    mUIComponents.BtnRegisterActive_Button.gameObject.Hide();
                    mUIComponents.BtnRegisterLose_Button.gameObject.Hide();

                    mUIComponents.VerifyCellPhone_InputField.text = string.Empty;
                    mUIComponents.NoteVerifyPassWord_InputField.text = string.Empty; ;
                    mUIComponents.NewPassWord_InputField.text = string.Empty;

                    mUIComponents.BtnNoteActive_Button.gameObject.Show();
                    mUIComponents.BtnNoteLose_Button.gameObject.Hide();
                    if (mNoteCoroutine != null) StopCoroutine(mNoteCoroutine);

                    mUIComponents.LogInPanel_Transform.gameObject.Hide();
                    mUIComponents.NoteVerifyPanel_Transform.gameObject.Show();

                    mUIComponents.PopUpPanel_Image.gameObject.Hide();
                    
                    mUIComponents.Hint_Text.gameObject.Hide();

                    break;

                // Any other PanelType value leaves the current visibility as it is.
                default:
                    break;

                
            }
        }

        /// <summary>
        /// 60秒倒计时
        /// </summary>
        /// <returns></returns>
        IEnumerator OnClickGetNote()
        {
            // Waits one frame before swapping the code button for its disabled counterpart.
            yield return 0;
            mUIComponents.BtnNoteLose_Button.gameObject.Show();
            mUIComponents.BtnNoteActive_Button.gameObject.Hide();
            // Runs 60 times, once per second. The label reads "59秒后重新发送" first and "0秒后重新发送" last,
            // and about 60 seconds after the click the active button comes back.
            for (int i = 59; i >= 0; i--)
            {
                mUIComponents.BtnNoteLose_Button.transform.Find("Text").GetComponent<Text>().text = i + "秒后重新发送";
                yield return new WaitForSeconds(1f);
            }
            // Only reached if the coroutine is not stopped by ShowPanel first.
            mUIComponents.BtnNoteActive_Button.gameObject.Show();
            mUIComponents.BtnNoteLose_Button.gameObject.Hide();
        }

        #endregion

        #region 界面交互
        /// <summary>
        /// 输入的变化
        /// </summary>
        private void Update()
        {

            // Polls the fields each frame rather than using change events, so each button's state
            // follows the current text within one frame.
            switch (mPanelType)
            {
                case PanelType.LogIn:

                    // Worked case: phone "123" and password empty shows BtnLogInLose and hides
                    // BtnLogInActive; once both fields are non-empty, the pair swaps.
                    if (mUIComponents.LogInCellPhone_InputField.text != string.Empty && mUIComponents.LogInPassWord_InputField.text != string.Empty)
                    {
                        mUIComponents.BtnLogInActive_Button.gameObject.Show();
                        mUIComponents.BtnLogInLose_Button.gameObject.Hide();
                    }
                    else
                    {
                        mUIComponents.BtnLogInActive_Button.gameObject.Hide();
                        mUIComponents.BtnLogInLose_Button.gameObject.Show();
                    }
                    // The clear button for the phone field is only visible while there is text to
                    // clear.
                    if (mUIComponents.LogInCellPhone_InputField.text != string.Empty)
                    {
                        mUIComponents.BtnLogInRepeal_Button.gameObject.Show();
                    }
                    else
                    {
                        mUIComponents.BtnLogInRepeal_Button.gameObject.Hide();
                    }
                    break;

                case PanelType.Register:
                    // All three verification fields must be non-empty to show the active Register
                    // button. Whitespace counts as filled because only the empty string is tested.
                    if (mUIComponents.VerifyCellPhone_InputField.text != string.Empty
                        && mUIComponents.NoteVerifyPassWord_InputField.text != string.Empty
                        && mUIComponents.NewPassWord_InputField.text != string.Empty)
                    {
                        mUIComponents.BtnRegisterActive_Button.gameObject.Show();
                        mUIComponents.BtnRegisterLose_Button.gameObject.Hide();
                    }
                    else
                    {
                        mUIComponents.BtnRegisterActive_Button.gameObject.Hide();
                        mUIComponents.BtnRegisterLose_Button.gameObject.Show();
                    }
                    if (mUIComponents.VerifyCellPhone_InputField.text != string.Empty)
                    {
                        mUIComponents.BtnVerifyRepeal_Button.gameObject.Show();
                    }
                    else
                    {
                        mUIComponents.BtnVerifyRepeal_Button.gameObject.Hide();
                    }

                    break;
                case PanelType.Forget:
                    // Same three-field rule as register, but it drives the Complete pair, since
                    // the forget view shares the panel.
                    if (mUIComponents.VerifyCellPhone_InputField.text != string.Empty
                        && mUIComponents.NoteVerifyPassWord_InputField.text != string.Empty
                        && mUIComponents.NewPassWord_InputField.text != string.Empty)
                    {
                        mUIComponents.BtnCompleteActive_Button.gameObject.Show();
                        mUIComponents.BtnCompleteLose_Button.gameObject.Hide();
                    }
                    else
                    {
                        mUIComponents.BtnCompleteActive_Button.gameObject.Hide();
                        mUIComponents.BtnCompleteLose_Button.gameObject.Show();
                    }
                    if (mUIComponents.VerifyCellPhone_InputField.text != string.Empty)
                    {
                        mUIComponents.BtnVerifyRepeal_Button.gameObject.Show();
                    }
                    else
                    {
                        mUIComponents.BtnVerifyRepeal_Button.gameObject.Hide();
                    }
                    break;
                default:
                    break;
            }
                
        }



        #endregion
    }
}
