/*
 * Shows one SKU's detail page. The page has a scrolling row of thumbnail buttons, one per
 * assembled car, and a 3D block model of the chosen car on a tinted background. InitUI does the
 * setup: it collects the car name keys, builds the buttons, loads the model scene and shows the
 * car at the index passed in. It also subscribes the handler that reveals the unboxing-video
 * button. Picking a car sets mCarChangeIndex, then ChangeBtnState moves the highlight and
 * ShowBlockModel reloads the model and labels. Page begin/end analytics messages are sent on open,
 * close, car switch and movie opening, named by the car's text in the cn language.
 */
using DG.Tweening;
using RalviTor.Core;
using RalviTor.Framework;
using Mirenor.PaiBloks;
using Mirenor.PaiBloks.Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class UIMoreSKUDetail : PTUIBehaviour
    {
        private ScrollRect mScrollRect;
        private RectTransform mScrollContent;
        private List<Transform> mBlockBtnList = new List<Transform>();
        /// <summary>
        /// Loads the prefab, sprites and textures used here; OnClose recycles it and sets it to
        /// null, so nothing can load through it after closing.
        /// </summary>
        ResLoader mResLoader = ResLoader.Allocate(null);
        private BlokBuildMgr mBlokBuildMgr;
        private GameObject mBlockObj;
        private bool mIsLoadFinish = false;
		private SkuMoreInfoItem mSkuMoreInfoItem;
		/// <summary>
		/// Index of the selected car, used at once into mBlockNames, mBlockBtnList and
		/// mSkuMoreInfoItem.ConfigFile, so those three lists must line up.
		/// </summary>
		private int mCarChangeIndex;//小车索引
		/// <summary>
		/// Index of the highlighted button; -1 means none yet, so the first ChangeBtnState call
		/// skips un-highlighting and the end/begin analytics pair.
		/// </summary>
		int mCarCurrentIndex = -1;
		/// <summary>
		/// Fixed to cn, so analytics page names are looked up in that language whatever the UI
		/// language is.
		/// </summary>
		string mLanguage;
		/// <summary>
		/// Car name text keys in the order of the SKU's car config items; filled by InitCarNames
		/// before anything indexes it.
		/// </summary>
		private List<string> mBlockNames = new List<string>();
		private UIMoreSKUDetailComponents mUIComponents;
		private UIMoreSKUDetailData mData;

		/// <summary>
		/// Order matters. InitCarNames must run before ShowBlockModel and the analytics messages,
		/// because both index mBlockNames. mScrollContent must be set before InitBtnItems parents
		/// clones to it. mBlokBuildMgr must exist before LoadBg and ShowBlockModel.
		/// </summary>
		protected override void InitUI(IUIData uiData = null)
        {
            mUIComponents = GetComponent<UIMoreSKUDetailComponents>();
            mData = uiData as UIMoreSKUDetailData;
            //详情UI打开马上发送请求获取解包和视频数据
            SendMsg(new RequestMoviesMsg(MovieInfoEvent.GetUnBoxData, mData.GetMovieSeries));
			//埋点
			mLanguage = Languages.cn.ToString();
			// Resetting before filling keeps button and name indices starting at 0 and forces the
			// first highlight.
			mCarCurrentIndex = -1;
            mBlockBtnList.Clear();
            mBlockNames.Clear();
            InitCarNames();
            // BtnMovieShow runs when MovieInfoMgr finishes loading; OnClose removes it again.
            MovieInfoMgr.Instance.OnloadComplete += BtnMovieShow;
            mCarChangeIndex = mData.CarChangeIndex;
            mScrollRect = mUIComponents.ScrollRect.gameObject.GetComponent<ScrollRect>();
            mScrollContent = mScrollRect.content;
            SkuMoreInfoConfig skuMoreInfoConfig = ConfigManager.Instance.GetConfig<SkuMoreInfoConfig>();
            mSkuMoreInfoItem = skuMoreInfoConfig.GetItemBySkuId(mData.SKUID);
            GameObject res = mResLoader.LoadSync<GameObject>("BlockBuildMoreInfo");
            // The instance carries the BlokBuildMgr and the ColorPlane renderer; OnClose destroys
            // it.
            mBlockObj = Instantiate<GameObject>(res);
            mBlokBuildMgr = mBlockObj.GetComponentInChildren<BlokBuildMgr>();
            InitBtnItems();
            //确定案件场景背景
            SkuSceneInfoConfig config = ConfigManager.Instance.GetConfig<SkuSceneInfoConfig>();
            SkuSceneInfoItem skuSceneInfoItem = config.GetItemById(mData.SKUSceneType);
			// LoadBg returns without change if no ColorPlane renderer is found.
			LoadBg(mBlokBuildMgr.GetColorPlane("ColorPlane"), skuSceneInfoItem);
            string colorStr = skuSceneInfoItem.CardColor;
            Color color = ColorUtil.HtmlStringToColor(colorStr);
            mUIComponents.BgCard.color = color;
            ShowBlockModel();
			// Coming back from the movie page, that page's analytics session for this car is ended
			// before the detail page's session begins again.
			if (mData.FromUI == UIFrom.UIMoreSKUMovie)
				SendMsg(new DataCollectionEndPageMsg() { PageName = GameConstDefine.GENGDUO_XILIE_SKU_BAIBIAN_SHIPING(mData.SeriesName, mData.SKUName, GameDataModule.GetTextByKey(mBlockNames[mCarChangeIndex], mLanguage)) });
			SendMsg(new DataCollectionBeginPageMsg() { PageName = GameConstDefine.GENGDUO_XILIE_SKU_BAIBIAN(mData.SeriesName, mData.SKUName, GameDataModule.GetTextByKey(mBlockNames[mCarChangeIndex], mLanguage)) });
        }

        /// <summary>
        /// Undoes InitUI and RegisterUIEvent: pops the back-key entry, destroys the model instance,
        /// recycles the loader and unsubscribes, then ends the analytics page for the selected car.
        /// </summary>
        protected override void OnClose()
        {
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Pop();
            Destroy(mBlockObj);
            mResLoader.Recycle2Cache();
            mResLoader = null;
            MovieInfoMgr.Instance.OnloadComplete -= BtnMovieShow;
            SendMsg(new DataCollectionEndPageMsg() { PageName = GameConstDefine.GENGDUO_XILIE_SKU_BAIBIAN(mData.SeriesName, mData.SKUName, GameDataModule.GetTextByKey(mBlockNames[mCarChangeIndex], mLanguage)) });
        }

        /// <summary>
        /// The back button's onClick is also pushed to the Android back-key listener, so the
        /// hardware back key closes this page and shows UIMoreSkuPanel the same way. The movie
        /// button only hides this page, keeping its state, while UIMovie opens.
        /// </summary>
        protected override void RegisterUIEvent()
        {
            UnityAction clickSoundAction = () =>
            {
                SendMsg(new AudioSoundMsg("BUTTON"));
            };
            UnityAction backBtnAction = () =>
            {
                CloseSelf();
                PTUIManager.Instance.ShowUI<UIMoreSkuPanel>();
            };
            mUIComponents.BtnBack.RegOnClickEvent(backBtnAction, clickSoundAction);
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Push(name, mUIComponents.BtnBack.onClick);
            UnityAction BtnMovieAction = () =>
            {
                Hide();
                SendMsg(new DataCollectionBeginPageMsg() { PageName = GameConstDefine.GENGDUO_XILIE_SKU_BAIBIAN_SHIPING(mData.SeriesName, mData.SKUName, GameDataModule.GetTextByKey(mBlockNames[mCarChangeIndex], mLanguage)) });
                // The dictionary indexer needs this SKU's key; BtnMovieShow only shows the button
                // once that key exists.
                PTUIManager.Instance.OpenUI<UIMovie>(0, new UIMovieData { FromUI = UIFrom.UIMoreSKUDetail, MovieInfo = MovieInfoMgr.Instance.MovieBlocksDict[mData.SKUID] });
            };
            mUIComponents.BtnMovie.RegOnClickEvent(BtnMovieAction, clickSoundAction);
        }

        /// <summary>
        /// Shows the movie button only when this SKU has movie data and the UI language is Chinese;
        /// it never hides it.
        /// </summary>
        private void BtnMovieShow()
        {
            if (MovieInfoMgr.Instance.MovieBlocksDict.ContainsKey(mData.SKUID) && LanguageUtil.IsChinese)
                mUIComponents.BtnMovie.Show();
        }

        /// <summary>
        /// Writes to sharedMaterial, so every renderer using that material gets the same colours
        /// and weight.
        /// </summary>
        private static void LoadBg(MeshRenderer renderer, SkuSceneInfoItem skuSceneInfoItem)
        {
            if (renderer == null)
                return;
            renderer.sharedMaterial.SetColor("_Color1", ColorUtil.HtmlStringToColor(skuSceneInfoItem.SkuMoreDetailColor1));
            renderer.sharedMaterial.SetColor("_Color2", ColorUtil.HtmlStringToColor(skuSceneInfoItem.SkuMoreDetailColor2));
            renderer.sharedMaterial.SetFloat("_Weights", skuSceneInfoItem.SkuMoreDetailWeights);
        }

        //显示小车
        private void ShowBlockModel()
        {
            // Labels are refreshed first, then the model is built from the config file at the
            // selected index; OnLoadCarFinish runs when loading ends.
            SetSkuName(mSkuMoreInfoItem, mCarChangeIndex);
            string configFile = mSkuMoreInfoItem.ConfigFile[mCarChangeIndex];
            mBlokBuildMgr.Init(configFile, new PBCameraData
            {
                ResultCameraPosOffset = new Vector3(-4, 1f, -2.2f)
            }, OnLoadCarFinish, 0.9f);
        }

        private void OnLoadCarFinish()
        {
            mIsLoadFinish = true;
        }

        /// <summary>
        /// Sets the control-type icon, colour and series title. The subtitle depends on the
        /// language: Chinese shows the local name with the English name on a second line, Russian
        /// is wrapped by NewlineByStr, and other languages show the plain name. The coroutine then
        /// repositions the title and movie button.
        /// </summary>
        private void SetSkuName(SkuMoreInfoItem skuMoreInfo, int selectedCarIndex)
        {
            SkuItem skuItem = mData.GetItemBySkuID(skuMoreInfo.SkuId);
            SkuCtrlTypeInfoItem skuCtrlTypeInfoItem = mData.GetItemByCtrlType(skuItem.SKUCtlType);
            mUIComponents.TypeIcon.sprite = mResLoader.LoadSprite("IMAGE_CTRLTYPE", skuCtrlTypeInfoItem.Icon);
            mUIComponents.TypeText.color = ColorUtil.HtmlStringToColor(skuCtrlTypeInfoItem.TextColor);
            mUIComponents.TypeText.text = GameDataModule.GetTextByKey(skuItem.SeriesTitleTextKey);
            if (LanguageUtil.IsChinese)
            {
                var englishLanguage = Languages.en.ToString();
                mUIComponents.Subtitle.text = GameDataModule.GetTextByKey(mBlockNames[selectedCarIndex]) + System.Environment.NewLine + GameDataModule.GetTextByKey(mBlockNames[selectedCarIndex], englishLanguage);
            }
            else if (LanguageUtil.IsRussian)
            {
                mUIComponents.Subtitle.text = NewlineByStr(GameDataModule.GetTextByKey(mBlockNames[selectedCarIndex]));
            }
            else
            {
                mUIComponents.Subtitle.text = GameDataModule.GetTextByKey(mBlockNames[selectedCarIndex]);
            }
            StartCoroutine(SetNewPos());
        }

        IEnumerator SetNewPos()
        {
            // Waiting to the end of the frame lets layout resize to the new text before rect
            // heights are read.
            yield return new WaitForEndOfFrame();
            //改变Title坐标
            //Title为非激活状态下，height有偏差
            mUIComponents.TypeText.transform.parent.transform.DOLocalMoveY(mUIComponents.BgCard.transform.localPosition.y + mUIComponents.BgCard.rectTransform.rect.height / 2 + mUIComponents.TypeText.transform.parent.GetComponent<RectTransform>().rect.height / 2 + 20, 0.3f);
            //改变开箱视频Btn坐标
            mUIComponents.BtnMovie.transform.DOLocalMoveX(mUIComponents.BgCard.transform.localPosition.x + mUIComponents.NameCommon.localPosition.x, 0.3f);
            // Target Y is card Y plus NameCommon Y, minus half the card height, half the button
            // height and 40. For example, 0 + 100 − 200 − 30 − 40 = −170 for a 400-high card and a
            // 60-high button.
            mUIComponents.BtnMovie.transform.DOLocalMoveY(mUIComponents.BgCard.transform.localPosition.y + mUIComponents.NameCommon.localPosition.y - mUIComponents.BgCard.rectTransform.rect.height / 2 - mUIComponents.BtnMovie.GetComponent<RectTransform>().rect.height / 2 - 40, 0.3f);
        }
		/// <summary>
		/// 初始化小车btn
		/// </summary>
		private void InitBtnItems()
        {
            // One button per assembled car; its position in this list is the car index used
            // everywhere else.
            List<SkuCarItem> list = PTMonoSingleton<ResourceManager>.Instance.GetAssembleCars(mData.SKUID);
            int count = list.Count;
            // The "ItemCar" child is a template: it is cloned per car and then deactivated.
            GameObject mGameObjectContainer = transform.Find("ItemCar").gameObject;
            for (int i = 0; i < count; i++)
            {
                GameObject clone = GameObject.Instantiate<GameObject>(mGameObjectContainer);
                
                clone.transform.SetParent(mScrollContent, false);
                RawImage mCarImg = clone.transform.Find("Car").GetComponent<RawImage>();
                // Copying i gives each delegate its own index; capturing the for-loop variable
                // would leave every button with the final value.
                int index = i;
                PTUIEventListener.Get(clone.GetComponent<Button>().gameObject).onClick = delegate ()
               {
                   SendMsg(new AudioSoundMsg("BUTTON"));
                   mCarChangeIndex = index;
                   ChangeBtnState();
                   ShowBlockModel();
               };
                mCarImg.texture = mResLoader.LoadSync<Texture>(list[i].Thumb);
                mBlockBtnList.Add(clone.transform);
            }
            mGameObjectContainer.SetActive(false);
            // Highlights the car index passed in through the page data.
            ChangeBtnState();
        }

        /// <summary>
        /// Returns early when the same car is clicked again. Otherwise it restores the old button
        /// and sends an end/begin analytics pair for the old and new car. It then highlights the
        /// new button by hiding its own Image, showing its child "Image" and raising its "Car"
        /// child to Y 8.
        /// </summary>
        private void ChangeBtnState()
        {
            if (mCarCurrentIndex == mCarChangeIndex)
                return;
            if (mCarCurrentIndex != -1)
            {
				mBlockBtnList[mCarCurrentIndex].GetComponent<Image>().enabled = true;
				mBlockBtnList[mCarCurrentIndex].Find("Image").GetComponent<Image>().enabled = false;
                mBlockBtnList[mCarCurrentIndex].Find("Car").LocalPositionY(0);
				//埋点
				SendMsg(new DataCollectionEndPageMsg() { PageName = GameConstDefine.GENGDUO_XILIE_SKU_BAIBIAN(mData.SeriesName, mData.SKUName, GameDataModule.GetTextByKey(mBlockNames[mCarCurrentIndex], mLanguage)) });
				SendMsg(new DataCollectionBeginPageMsg() { PageName = GameConstDefine.GENGDUO_XILIE_SKU_BAIBIAN(mData.SeriesName, mData.SKUName, GameDataModule.GetTextByKey(mBlockNames[mCarChangeIndex], mLanguage)) });
			}
			mBlockBtnList[mCarChangeIndex].GetComponent<Image>().enabled = false;
			mBlockBtnList[mCarChangeIndex].Find("Image").GetComponent<Image>().enabled = true;
            mBlockBtnList[mCarChangeIndex].Find("Car").LocalPositionY(8f);
            mCarCurrentIndex = mCarChangeIndex;
        }

        /// <summary>
        /// Wraps words greedily by joined length without spaces, breaking before a word that takes
        /// the run past 15. "Super Fast Racing Car" gives 9, then 15 (kept), then 18, so it becomes
        /// "Super Fast Racing" and "Car" on the next line. A single word over 15 stays whole, and
        /// an empty name returns empty.
        /// </summary>
        private string NewlineByStr(string name)
        {
            string result = string.Empty;
            var words = name.Split(' ');
            var longestWord = words[0];
            for (int i = 1; i < words.Length; i++)
            {
                longestWord += words[i];
                if (longestWord.Length > 15)
                {
                    words[i - 1] = words[i - 1] + System.Environment.NewLine;
                    longestWord = words[i];
                }
                else
                {
                    words[i - 1] = words[i - 1] + " ";
                }
            }
            foreach (string word in words)
            {
                result += word;
            }
            return result;
        }

        /// <summary>
        /// Takes the SKU's car config file name from SkuConfig and loads that file through
        /// ResourceManager, keeping item order.
        /// </summary>
        private void InitCarNames()
        {
            SkuConfig skuConfig = ConfigManager.Instance.GetConfig<SkuConfig>();
            SkuItem skuItems = skuConfig.GetItemBySkuId(mData.SKUID);
            SkuCarConfig skuCarConfig= PTMonoSingleton<ResourceManager>.Instance.GetConfig<SkuCarConfig>(skuItems.ConfigFile);
            foreach (var skuCarItem in skuCarConfig.Items) {
                mBlockNames.Add(skuCarItem.NameTextKey);
            }
        }
    }
}
