/*
 * A page shown when a model is finished. It either plays a finished film or builds a completion
 * scene with a block-drop animation, Spine effects and optional travel images. It then sends the
 * player on. InitUI saves and disables EasyTouch, then picks the video or build path from
 * IsShowMovie. OnClose undoes all of this: it restores EasyTouch, pops the back key, destroys the
 * scene instance, stops audio and recycles the loader. The button handlers route to UIPlay, the
 * SKU menu, or the instruction and car-list panels.
 */
using UnityEngine;
using System.Collections;
using RalviTor.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using RalviTor.Core;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// The derived properties all read through SkuCarItem, so it must be set before any of them is
    /// read.
    /// </summary>
    public class UIModelDoneData : UIPageData
    {
        public int SelectedSKUID;
        public bool IsStoryMainGroup;
        public bool IsShowInstruction;
        public bool IsBuildingComplete;
        public string SpineEffectName;
        public SkuCarItem SkuCarItem;
        
        public string ConfigFile { get { return SkuCarItem.ConfigFile; } }
        public string TravelName { get { return SkuCarItem.TravelName; } }
        public string TravelCarName { get { return SkuCarItem.TravelCarName; } }
        public string VideoPath { get { return SkuCarItem.FinishedFilmName; } }
        /// <summary>
        /// A non-empty finished film name switches the whole page to video mode.
        /// </summary>
        public bool IsShowMovie { get { return !string.IsNullOrEmpty(VideoPath); } }
    }

	public class UIModelDone : PTUIBehaviour
	{
        [SerializeField]
        public RawImage Img_Video;
        [SerializeField]
        public Image RoomTravel;
        [SerializeField]
        public Image Car;
        [SerializeField]
        public RectTransform UISpineEffect;
        [SerializeField]
        public Button BtnPlay;
        [SerializeField]
        public Button BtnComplete;
        [SerializeField]
        public Button BtnBack;

        private static Action app;
        private PTBuildCompleteAnim mBlockBuildFinishAnim;
        private GameObject mCarCompletePlay;
        private UIModelDoneData mData;
        /// <summary>
        /// Allocated with the object, then recycled and set to null in OnClose, so every load must
        /// happen between InitUI and OnClose.
        /// </summary>
        private RalviTor.Framework.ResLoader mResLoader = RalviTor.Framework.ResLoader.Allocate();
        private AudioUnit mAudioUnit;
        private Transform mSpineEffect;
        /// <summary>
        /// EasyTouch state as it was before this page disabled it; OnClose puts it back.
        /// </summary>
        private bool easyTouchEnable;
        private VideoPlayerMgr mVideoPlayerMgr;
          
        protected override void InitUI(IUIData uiData = null)
        {
            mData = uiData as UIModelDoneData;
            InitUIData();
            InitUIView();
        }

        protected override void ProcessMsg(int key, RalviTor.Framework.PTMsg msg)
        {
        }

        protected override void RegisterUIEvent()
        {
            // Passed as the extra action on every button registration below, so every click also
            // sends the button sound.
            UnityEngine.Events.UnityAction actionSound = () => {
                SendMsg(new AudioSoundMsg("BUTTON"));
            };
            BtnPlay.RegOnClickEvent(() =>
            {
                BtnPlay.gameObject.Hide();
                // BtnPlay is only shown by the InitBlocksOfDropAnim callback, in the build path
                // without a travel name.
                mBlockBuildFinishAnim.PlayDropAnim();
            }, actionSound);

            BtnBack.RegOnClickEvent(() =>
            {
                CloseSelf();
                PTUIManager.Instance.OpenUI<UIPlay>();
            }, actionSound);
            // Android back acts as BtnBack; OnClose pops it, so this push and that pop must stay
            // paired.
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Push(name, BtnBack.onClick);

            BtnComplete.RegOnClickEvent(() =>
            {
                if (mData.IsBuildingComplete)
                {
                    if (mData.IsStoryMainGroup)
                    {
                        SkuConfig skuConfig = ConfigManager.Instance.GetConfig<SkuConfig>();
                        SkuItem skuItem = skuConfig.GetItemBySkuId(mData.SelectedSKUID);
                        SkuStoryThemeConfig skuStoryThemeConfig = ConfigManager.Instance.GetConfig<SkuStoryThemeConfig>();
                        // The story theme is looked up by the SKU item's Name, then unlocked by
                        // its title text key.
                        SkuStoryThemeItem skuStoryThemeItem = skuStoryThemeConfig.GetItemById(skuItem.Name);
                        CommonDataManager.Instance.UnLockStoryTheme(skuStoryThemeItem.ThemeTitleTextKey);
                    }

                    GoToSkuMenu();
                }
                else
                {
                    CloseSelf();
                    PTUIManager.Instance.OpenUI<UIPlay>();
                    SendEvent<UIPlayStoryThemeEvent>(UIPlayStoryThemeEvent.CompletePlay);
                }
            }, actionSound);
        }

        #region 生命周期

        protected override void OnShow()
        {
        }

        protected override void OnHide()
        {
        }

        protected override void OnClose()
        {
            EasyTouch.SetEnabled(easyTouchEnable);
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Pop();
            // Destroys the completion scene instance created in InitBuildObjView.
            Destroy(mCarCompletePlay);
            if (mAudioUnit != null)
            {
                mAudioUnit.Stop();
                mAudioUnit = null;
            }

            mResLoader.Recycle2Cache();
            mResLoader = null;
        }
        
        #endregion
     
        #region private Function

        private void InitUIData()
        {
            easyTouchEnable = EasyTouch.GetEnabled();
            EasyTouch.SetEnabled(false);
        }

        private void InitUIView()
        {
            BtnPlay.gameObject.SetActive(false);
            // The video container is the parent of Img_Video and is shown only in movie mode.
            Img_Video.transform.parent.gameObject.SetActive(mData.IsShowMovie);
            if (mData.IsShowMovie)
            {
                ProcessPlayVideo();
            }
            else
            {
                InitBuildObjView();
                // InitBuildAnimView reads mCarCompletePlay, so InitBuildObjView must run first.
                InitBuildAnimView();
            }
        }

        private void ProcessPlayVideo()
        {
            mVideoPlayerMgr = Img_Video.GetComponent<VideoPlayerMgr>();
            mVideoPlayerMgr.OnVideoReady = () =>
            {
                Debug.Log("Video is Ready!");
                mVideoPlayerMgr.Play();
            };
            mVideoPlayerMgr.IsAutoPlay = true;
            mVideoPlayerMgr.Loop = false;
            mVideoPlayerMgr.LoadVideo(mData.VideoPath.Film2Url());
        }


        private void InitBuildObjView()
        {
            GameObject CarCompletePlayPrefab = mResLoader.LoadSync<GameObject>("BlockBuildComplete");
            mCarCompletePlay = UnityEngine.Object.Instantiate(CarCompletePlayPrefab);
            mCarCompletePlay.SetActive(true);
            // SpineEffectName is a semicolon-separated list. With "A;UIB", A is placed under the
            // scene's SpineEffect child and UIB under the UISpineEffect transform.
            if (!string.IsNullOrEmpty(mData.SpineEffectName))
            {
                mSpineEffect = mCarCompletePlay.transform.Find("SpineEffect");
                string[] spliteffectName = mData.SpineEffectName.Split(';');
                for (int i = 0; i < spliteffectName.Length; i++)
                {
                    GameObject SpineEffect = mResLoader.LoadSync<GameObject>(spliteffectName[i]);
                    if (spliteffectName[i].Contains("UI"))
                    {
                        // UI effects copy the prefab's local position and scale onto the clone
                        // under UISpineEffect.
                        Vector3 pos = SpineEffect.transform.localPosition;
                        Vector3 scale = SpineEffect.transform.localScale;
                        GameObject.Instantiate(SpineEffect, UISpineEffect).transform.LocalPosition(pos).LocalScale(scale).Show();
                    }
                    else
                    {
                        GameObject.Instantiate(SpineEffect, mSpineEffect);
                    }
                }
                // The delayed travel voice sequence starts only when effects were given and a
                // travel name is set.
                if (!string.IsNullOrEmpty(mData.TravelName))
                {
                    StartCoroutine(OpenPrefab(1.0f));
                }
            }
        }

        private void InitBuildAnimView()
        {
            mBlockBuildFinishAnim = mCarCompletePlay.GetComponentInChildren<PTBuildCompleteAnim>();
            Debug.Log(mData.TravelName);

            // With no travel name, the drop animation is built from ConfigFile and a finish sound
            // plays. Otherwise the animation is hidden and the room and car sprites are shown.
            if (string.IsNullOrEmpty(mData.TravelName))
            {
                mBlockBuildFinishAnim.InitBlocksOfDropAnim(mData.ConfigFile, () => { BtnPlay.gameObject.Show(); });
                mAudioUnit = AudioManager.Instance.PlaySound("CARTOON_FOR_3D_BUILDING_FINISH", false);
            }
            else
            {
                mBlockBuildFinishAnim.Hide<PTBuildCompleteAnim>();
                RoomTravel.sprite = mResLoader.LoadSprite("ROOMTRAVEL", mData.TravelName);
                Car.sprite = mResLoader.LoadSprite("ROOMTRAVELCAR", mData.TravelCarName);
                RoomTravel.Show();
            }
        }

        private void GoToSkuMenu()
        { 
            // Opens the SKU menu, closes this page and UIPlay, then opens either the instructions
            // or the car list on top.
            UIMgr.OpenPanel<UISKUMenu>(0, new UISKUMenuData() { FromUI = UIFrom.UIModeDone });
            CloseSelf();
            PTUIManager.Instance.CloseUI<UIPlay>();
            if (mData.IsShowInstruction)
            {
                UIMgr.OpenPanel<UIInstructionsPanel>(0, new UIInstructionsPanelData(mData.SelectedSKUID, UIFrom.UIModeDone));
            }
            else
            {
                UIMgr.OpenPanel<UICarList>(0, new UICarListData() { SelectedSKUID = mData.SelectedSKUID, FromUI = UIFrom.UIModeDone });
            }
           
        }

        private IEnumerator OpenPrefab(float duration)
        {
            yield return new WaitForSeconds(duration);
            // Finds clones by Unity's "(Clone)" suffix: an effect named "UIStar" is found as
            // "UIStar(Clone)". The "UI" filter matches the one used when the effects were created.
            foreach (string effectName in mData.SpineEffectName.Split(';').Where(n => n.Contains("UI")))
            {
                UISpineEffect.Find(effectName + "(Clone)").Hide();
            }

            GameObject speekPrefab = mResLoader.LoadSync<GameObject>("SPEEK");
            Vector3 speelPos = speekPrefab.transform.localPosition;
            Vector3 speekScale = speekPrefab.transform.localScale;
            Transform speek = GameObject.Instantiate(speekPrefab, UISpineEffect).transform.LocalPosition(speelPos).LocalScale(speekScale).Show();
            // Kept in mAudioUnit so that OnClose can stop the voice.
            mAudioUnit = AudioManager.Instance.PlaySound(mData.TravelName, false);

            // After four seconds, looping is turned off on the speaking Spine animation.
            yield return new WaitForSeconds(4f);
            speek.GetComponent<Spine.Unity.SkeletonAnimation>().loop = false;
        }

        #endregion
    }
}
