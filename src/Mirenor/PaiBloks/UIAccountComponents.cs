/*
 * Holds the inspector-assigned references for the account page. These are the view tabs, the login
 * panel with its phone, password and social-login buttons, the verification panel used by both the
 * register and forgotten-password views, and the popup. UIAccount reads these public fields
 * directly and toggles their GameObjects. Several buttons come in Active/Lose pairs, and UIAccount
 * keeps only one of each pair visible at a time. Clear drops every reference.
 */
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    /// <summary>
    ///用户登录界面组件类
    /// </summary>
    public class UIAccountComponents : MonoBehaviour
    {

        [SerializeField]
        public Button BtnExit_Button;             // 离开btn

        [SerializeField]
        public Button BtnBack_Button;              // 返回btn

        [SerializeField]
        public Button BtnToLogIn_Button;                    // 到登录btn

        [SerializeField]
        public Button BtnToRegister_Button;                    // 到注册btn

        [SerializeField]
        public Transform LogInPanel_Transform;                      // 登录面板

        /// <summary>
        /// Together with BtnLogInLose_Button, one of the pair is visible at a time; UIAccount shows
        /// this one only when both the phone and password fields are non-empty.
        /// </summary>
        [SerializeField]
        public Button BtnLogInActive_Button;  // 让登录高亮

        [SerializeField]
        public Button BtnLogInLose_Button;    // 让登录灰色

        [SerializeField]
        public Button BtnForget_Button;       // 忘记按钮

        [SerializeField]
        public Button BtnQQ_Button;          // QQ登录

        [SerializeField]
        public Button BtnWeiBo_Button;       // 微博登录

        [SerializeField]
        public Button BtnWeChat_Button;           // 微信登录

        [SerializeField]
        public InputField LogInCellPhone_InputField;
        [SerializeField]
        public Button BtnLogInRepeal_Button;             //取消登录Btn

        [SerializeField]
        public InputField LogInPassWord_InputField;         //登录的密码
        /// <summary>
        /// Shown while the password is readable; clicking it sets the field back to Password
        /// content type and shows BtnLogInVisible_Button again.
        /// </summary>
        [SerializeField]
        public Button BtnLogInInVisible_Button;          //开启眼睛
        /// <summary>
        /// Shown while the password is masked; clicking it makes the password readable and shows
        /// BtnLogInInVisible_Button instead.
        /// </summary>
        [SerializeField]
        public Button BtnLogInVisible_Button;             //闭上眼睛
        [SerializeField]
        public Text Error_Text;                            //错误文字


        /// <summary>
        /// Used by both the register and forget views; UIAccount clears its three input fields each
        /// time either view is entered.
        /// </summary>
        [SerializeField]
        public Transform NoteVerifyPanel_Transform;         //注册的面板的节点
        /// <summary>
        /// UIAccount shows this only in the register view, and only when phone, SMS code and new
        /// password are all non-empty; otherwise it shows BtnRegisterLose_Button.
        /// </summary>
        [SerializeField]
        public Button BtnRegisterActive_Button;       //激活注册
        [SerializeField]
        public Button BtnRegisterLose_Button;         //失效注册
        /// <summary>
        /// Forget-view counterpart of the Register pair, driven by the same three input fields.
        /// </summary>
        [SerializeField]
        public Button BtnCompleteActive_Button;        //激活完成
        [SerializeField]
        public Button BtnCompleteLose_Button;          //失效完成
        [SerializeField]
        public Text Hint_Text;                          //注册提示文字

        [SerializeField]
        public InputField VerifyCellPhone_InputField;   //验证手机（帐户）的Field
        [SerializeField]
        public Button BtnVerifyRepeal_Button;           //清空验证手机的撤销按钮

        [SerializeField]
        public InputField NoteVerifyPassWord_InputField;  // 验证短信的密码
        /// <summary>
        /// Hidden during the countdown, which writes the remaining seconds into the child named
        /// Text of BtnNoteLose_Button.
        /// </summary>
        [SerializeField]
        public Button BtnNoteActive_Button;             //单次获取短信按钮
        [SerializeField]
        public Button BtnNoteLose_Button;               //60秒倒数时无用的按钮

        [SerializeField]
        public InputField NewPassWord_InputField;       //新的密码
        [SerializeField]
        public Button BtnNewPassWordVisible_Button;          //开启眼睛
        [SerializeField]
        public Button BtnNewPassWordInVisible_Button;             //闭上眼睛

        /// <summary>
        /// Hidden by every ShowPanel case in UIAccount.
        /// </summary>
        [SerializeField]
        public Image PopUpPanel_Image;                 //弹窗面板
        [SerializeField]
        public Button  BtnOK_Button;                     //弹窗确定键
        [SerializeField]
        public Text PopUpText_Text;                     //弹窗文字


        /// <summary>
        /// 注销
        /// </summary>
        public void Clear()
        {
            // Only nulls this component's references; the referenced objects stay in the scene.
            // UIAccount's Update and handlers dereference these fields, so Clear must not run
            // while that page is still updating.
            BtnExit_Button = null;
            BtnBack_Button = null;
            BtnToLogIn_Button = null;
            BtnToRegister_Button = null;

            LogInPanel_Transform = null;

            BtnLogInActive_Button = null;
            BtnLogInLose_Button = null;

            BtnForget_Button = null;

            BtnQQ_Button = null;
            BtnWeiBo_Button = null;
            BtnWeChat_Button = null;


            LogInCellPhone_InputField = null;
            BtnLogInRepeal_Button = null;

            LogInPassWord_InputField = null;
            BtnLogInInVisible_Button = null;
            BtnLogInVisible_Button = null;
            Error_Text = null;


            NoteVerifyPanel_Transform = null;

            BtnRegisterActive_Button = null;
            BtnRegisterLose_Button = null;

            BtnCompleteActive_Button = null;
            BtnCompleteLose_Button = null;

            Hint_Text = null;

            VerifyCellPhone_InputField = null;
            BtnVerifyRepeal_Button = null;

            NoteVerifyPassWord_InputField = null;

            BtnNoteActive_Button = null;

            BtnNoteLose_Button = null;

            NewPassWord_InputField = null;
            BtnNewPassWordVisible_Button = null;
            BtnNewPassWordInVisible_Button = null;

            PopUpPanel_Image = null;
            BtnOK_Button = null;
            PopUpText_Text = null;

        }
    }
}
