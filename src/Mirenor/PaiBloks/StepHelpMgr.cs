/*
 * A paged help panel that shows each PBPointIntro step's tip text and media, with previous, next
 * and close buttons. UpdateData resets the state, copies the list, wires the button listeners and
 * shows step 0. Next moves forward one step, and on the last step it closes the panel instead.
 * Hide and Show switch only the child objects, so the panel object itself stays active. Button
 * sprites load through a ResLoader that Init allocates and OnDestroy recycles.
 */
using System.Collections.Generic;
using Mirenor.PaiBloks.Common;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class StepHelpMgr : MonoBehaviour
    {
        /// <summary>
        /// Group name passed to LoadSprite for every button sprite below.
        /// </summary>
        private const string AbName = "img_uihelpcontent";
        private const string NormalBtnBg = "icon_button_blue";
        private const string OKBtnBg = "icon_button_yellow";
        private const string ImgNextStep = "icon_button_nextstep";
        private const string ImgOKStep = "icon_button_ok";

        private Image mImgBg;
        private Image mImgNext;
        private Text mTxtTip;
        private UIIntroMgr mUIIntroMgr;

        private Button mBtnPre;
        private Button mBtnNext;
        private Button mBtnClose;

        private List<PBPointIntro> mPointIntros;
        private int mSumStep;
        private int mCurStep;

        private ResLoader mResLoader;

        private bool mIsShow;

        private bool isInit;

        private void Awake()
        {
            Init();
        }

        private void OnDestroy()
        {
            mResLoader.Recycle2Cache();
            mResLoader = null;
        }

        public void UpdateData(List<PBPointIntro> pbPointIntros)
        {
            // Init is called here as well because UpdateData can run before Awake.
            Init();
            // A null or empty list leaves the panel as it was, shown or hidden.
            if (pbPointIntros == null || pbPointIntros.Count <= 0)
            {
                return;
            }

            Show();

            // Resets the step to 0 and removes every button listener, so the listeners added by
            // RegisetClickEvent do not stack up over repeated calls.
            ClearData();

            // Takes a copy because ClearData later calls Clear on this list; sharing the caller's
            // list would empty it.
            mPointIntros = new List<PBPointIntro>(pbPointIntros);
            mSumStep = mPointIntros.Count;

            RegisetClickEvent();
            InitView(mSumStep);
        }

        private void InitView(int count)
        {
            mBtnPre.gameObject.SetActive(false);
            // The previous button always starts hidden at step 0, and a single step hides the next
            // button.
            mBtnNext.gameObject.SetActive(count != 1);
            UpdateBtnView(mCurStep);
        }

        private void RegisetClickEvent()
        {
            mBtnClose.onClick.AddListener(OnBtnCloseClick);

            // With one step only the close button gets a listener.
            if (mSumStep <= 1)
            {
                return;
            }

            mBtnPre.onClick.AddListener(OnBtnPreClick);
            mBtnNext.onClick.AddListener(OnBtnNextClick);
        }

        private void OnBtnPreClick()
        {
            PlaySound();
            // The previous button is visible only when the index is above 0, so clicking it cannot
            // take mCurStep below 0.
            mCurStep--;
            UpdateBtnView(mCurStep);
        }

        private void OnBtnNextClick()
        {
            // Example with 3 steps: at step 2 the next button shows OK, and a click makes mCurStep
            // 3, which closes the panel instead of showing a page; mCurStep stays 3 until the next
            // UpdateData.
            mCurStep++;
            if (mCurStep >= mSumStep)
            {
                OnBtnCloseClick();
                return;
            }

            PlaySound();
            UpdateBtnView(mCurStep);
        }

        private void OnBtnCloseClick()
        {
            PlaySound();
            Hide();
        }

        private void UpdateBtnView(int index)
        {
            // Keeps the mPointIntros lookup below from running past the last step.
            if (index >= mSumStep)
            {
                return;
            }

            mBtnPre.gameObject.SetActive(index > 0);
            // On the last step the next button switches to the OK sprites; with 3 steps, index 2
            // loads icon_button_yellow and icon_button_ok.
            var btnBg = index == mSumStep - 1 ? OKBtnBg : NormalBtnBg;
            var imgName = index == mSumStep - 1 ? ImgOKStep : ImgNextStep;
            mBtnNext.image.sprite = mResLoader.LoadSprite(AbName, btnBg);
            mImgNext.sprite = mResLoader.LoadSprite(AbName, imgName);

            var intro = mPointIntros[index];
            Debug.Log(StringHelper.ColorFormat("===>>>>>>" + intro, Color.cyan));
            SetTip(intro.TipContent);
            Play(intro);
            // The step's own audio is sent after any button sound from the click handler; an empty
            // AudioName sends nothing.
            PlaySound(intro.AudioName);
        }

        private void ClearData()
        {
            mPointIntros?.Clear();
            mSumStep = 0;
            mCurStep = 0;
            mBtnClose.onClick.RemoveAllListeners();
            mBtnPre.onClick.RemoveAllListeners();
            mBtnNext.onClick.RemoveAllListeners();
        }

        private void PlaySound(string name = "BUTTON")
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            PTUIManager.Instance.SendMsg(new AudioVoiceMsg(name));
        }

        private void SetBgColor(Color color)
        {
            mImgBg.color = color;
        }

        private void SetTip(string tip)
        {
            // The tip is a text key resolved through GetTextByKey, and an empty key clears the
            // text.
            mTxtTip.text = string.IsNullOrEmpty(tip)
            ? string.Empty
            : GameDataModule.GetTextByKey(tip);
        }

        private void Play(PBPointIntro intro)
        {
            mUIIntroMgr.Play(intro);
        }

        public bool IsShow { get { return mIsShow; } }

        private void Show()
        {
            mIsShow = true;
            ShowOrNot(transform, true);
        }

        public void Hide()
        {
            mIsShow = false;
            ShowOrNot(transform, false);
        }

        /// <summary>
        /// Toggles only direct children. When the panel object itself is inactive,
        /// activeInHierarchy is false for every child, so Show activates each of them and Hide
        /// changes nothing.
        /// </summary>
        private void ShowOrNot(Transform tran, bool isShow)
        {
            foreach (Transform child in tran)
            {
                if (isShow)
                {
                    if (!child.gameObject.activeInHierarchy)
                    {
                        child.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (child.gameObject.activeInHierarchy)
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
        }

        private void Init()
        {
            if (isInit)
            {
                return;
            }

            mResLoader = ResLoader.Allocate();
            mImgBg = transform.Find("Bg").GetComponent<Image>();
            // Needs the children Bg, Board/Tip, Board/UIIntroMgr, Board/BtnPre, Board/BtnNext
            // (with an Image child) and Board/BtnClose.
            mTxtTip = transform.Find("Board/Tip").GetComponent<Text>();
            mUIIntroMgr = transform.Find("Board/UIIntroMgr").GetComponent<UIIntroMgr>();
            mBtnPre = transform.Find("Board/BtnPre").GetComponent<Button>();
            mBtnNext = transform.Find("Board/BtnNext").GetComponent<Button>();
            mImgNext = mBtnNext.transform.Find("Image").GetComponent<Image>();
            mBtnClose = transform.Find("Board/BtnClose").GetComponent<Button>();

            mPointIntros = new List<PBPointIntro>();

            isInit = true;
        }
    }
}
