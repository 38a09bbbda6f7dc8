/*
 * Shows a list of parts as 3D models that the user can page through with left and right arrows.
 * InitUI loads a prefab through a ResLoader and instantiates the BlockPartsCtrl that renders the
 * models. OnShow takes the start index and list from the page data, sets the arrows, loads the
 * models and updates the description and tip panel. The arrows move the index and call the
 * controller, and the back button returns to UIPlay. OnClose releases the back-key entry, the
 * instance and the loader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalviTor.Core;
using RalviTor.Framework;
using Mirenor.PaiBloks.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// Page data: the list to browse, the start Index into it, the model configuration file name
    /// and whether the tip panel is shown.
    /// </summary>
    public class UIBlock3DPartsData : UIPageData
    {
        public UIFrom FromUI;
        public List<PBPartInfo> BlockPartsList;        //零件集合
        public int Index;
        public string ConfigFile;         // 模型配置文件名称
        public bool HasMultiPart;                       // 该零件类型是否具有多个子零件
    }

    public class UIBlock3DParts : PTUIBehaviour
    {
        [SerializeField]
        public Button BtnBack;
        [SerializeField]
        public Button BtnLeft;
        [SerializeField]
        public Button BtnRight;
        [SerializeField]
        public RectTransform Tips;
        [SerializeField]
        public Text Desc;

        private int mCurIndex;
        private BlockPartsCtrl mBlockPartsCtrl;
        private ResLoader mResLoader;
        private int mCount;
        private Image mIcon;
        private Text mCornerText;
        private Text mTipText;
        private UIBlock3DPartsData mData;

        protected override void InitUI(IUIData uiData = null)
        {
            // The loader stays allocated until OnClose recycles it.
            mResLoader = ResLoader.Allocate();
            mData = uiData as UIBlock3DPartsData;
            var prefab = mResLoader.LoadSync<GameObject>("GAMEPREFAB", "BLOCKPARTS");
            mBlockPartsCtrl = Instantiate(prefab).GetComponent<BlockPartsCtrl>();
        }

        protected override void ProcessMsg(int eventId, PTMsg msg)
        {
        }

        protected override void RegisterUIEvent()
        {
            BtnBack.RegOnClickEvent(() =>
            {
                var play = PTUIManager.Instance.GetUI<UIPlay>();
                play.Show();

                // When opened from the parts list, going back also reopens that list and calls
                // UpdateBtnBackView(false) and SetEnableCtrl(false) on UIPlay.
                if (mData.FromUI == UIFrom.UICarPartsList)
                {
                    PTUIManager.Instance.ShowUI<UICarPartsList>();
                    play.UpdateBtnBackView(false);
                    play.SetEnableCtrl(false);
                }

                Hide();
            }, (() =>
            {
                SendMsg(new AudioSoundMsg("BUTTON"));
            }), null);

            // Registers the back button's click event under this object's name; OnClose calls Pop
            // to match this Push.
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Push(name, BtnBack.onClick);

            BtnLeft.RegOnClickEvent(() =>
            {
                ShowNextPart(true);
                
            }, null, null);

            BtnRight.RegOnClickEvent(() =>
            {
                ShowNextPart(false);
            });
        }

        protected override void OnShow()
        {
            // OnShow reads mData, so RefreshWithData must be called before the page is shown again
            // for new data to take effect.
            mCurIndex = mData.Index;
            mCount = mData.BlockPartsList.Count;

            RefreshArrowState();

            mBlockPartsCtrl.LoadBlockParts(mData.BlockPartsList,mData.ConfigFile,mData.Index);
            mBlockPartsCtrl.gameObject.SetActive(true);
            UpdateTipView(); // 显示描述
           
        }

        protected override void OnHide()
        {
            mBlockPartsCtrl.gameObject.SetActive(false);
        }

        protected override void OnClose()
        {
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Pop();
            DestroyObject(mBlockPartsCtrl.gameObject);
            mResLoader.Recycle2Cache();
            mResLoader = null;
        }

        public void RefreshWithData(UIBlock3DPartsData pagedata)
        {
            mData = pagedata;
        }

        private void RefreshArrowState()
        {
            // Example with 5 parts: index 0 hides left and shows right, index 4 shows left and
            // hides right, and with 1 part both arrows are hidden.
            BtnLeft.gameObject.SetActive(mCurIndex != 0);
            BtnRight.gameObject.SetActive(mCurIndex != mCount - 1);
        }

        /// <summary>
        /// 翻页切换
        /// </summary>
        /// <param name="isLeftClick"></param>
        private void ShowNextPart(bool isLeftClick)
        {
            // Clicks are ignored while the controller reports that its move is not finished, so
            // the index cannot run ahead of the displayed model.
            if (!mBlockPartsCtrl.IsFinishMove)
                return;

            // Repeats the bounds check behind the arrow visibility, so a click at either end does
            // nothing.
            var canMove = isLeftClick ? mCurIndex > 0 : mCurIndex < mCount - 1;
            if (!canMove) return;

            SendMsg(new AudioSoundMsg("PAGE_SLIDE"));  // 模型切换声音
            // The index changes before the arrows refresh and before the controller receives it in
            // ShowNextPart.
            mCurIndex = isLeftClick ? mCurIndex - 1 : mCurIndex + 1;
            RefreshArrowState();
            UpdateTipView(); // 显示描述
            mBlockPartsCtrl.ShowNextPart(isLeftClick, mCurIndex);
        }

        /// <summary>
        /// 显示零件对应的文字描述。
        /// </summary>
        private void UpdateTipView()
        {
            // The description is shown only when its key is non-empty, and the visible text is
            // looked up through GameDataModule by that key.
            var detail=mBlockPartsCtrl.GetCurPartDetail;
            Desc.gameObject.SetActive(!string.IsNullOrEmpty(detail.Description));
            if (!string.IsNullOrEmpty(detail.Description))
            {
                Desc.text = GameDataModule.GetTextByKey(detail.Description);
            }

            // 显示tips
            var partTypeInfo = GameDataModule.GetPartTypeInfo(mBlockPartsCtrl.GetCurParticlesType);
            // The background colour follows the part type even when the tip panel is hidden.
            mBlockPartsCtrl.SetBgColor(partTypeInfo.BgColor);  
            if (!mData.HasMultiPart)
            {
                Tips.gameObject.SetActive(false);
                return;
            }
            Tips.gameObject.SetActive(true);
            // The Icon, its child Text and the tip Text are found once and then cached for later
            // calls.
            if (mIcon == null)
            {
                mIcon = Tips.Find("Icon").GetComponent<Image>();
                mCornerText = mIcon.GetComponentInChildren<Text>();
            }
            if (mTipText == null)
            {
                mTipText = Tips.Find("Text").GetComponent<Text>();
            }

            mIcon.color = partTypeInfo.CornerColor;
            mCornerText.text = partTypeInfo.CornerText;
            // TipText is used as a composite format string with detail.Number as its single
            // argument.
            mTipText.text = string.Format(partTypeInfo.TipText, detail.Number);
        }

        

    }

   
}
