/*
 * Abstract base for series list panels that sets up shared UI references and background visuals.
 * Awake calls Init, which runs once: it caches the RectTransform and its starting size, finds the
 * two background images and the UIMoreSkuPanel, then calls the InitData hook so subclasses can use
 * those references. The Find helpers fill a subclass's fields by fixed child paths, and SkuConfig
 * is loaded lazily on first use.
 */
using DG.Tweening;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;


namespace Mirenor.PaiBloks
{
    /// <summary>
    /// 子电影列表基类
    /// </summary>
    public abstract class SeriesPanel : MonoBehaviour
    {
        protected Image mBg;
        protected Image mBgTex;
        protected Color mMainColor;
        protected RectTransform mRectTransform;
        protected UIMoreSkuPanel mCurPanel;
        /// <summary>
        /// Holds the whole sizeDelta (width and height) captured in Init, which ResetRectSize puts
        /// back.
        /// </summary>
        private Vector2 mOriginWidth;
        private SkuConfig mSkuConfig;
        protected SkuConfig SkuConfig
        {
            get
            {
                // The ?? assignment caches the config, so it is fetched only while the cached
                // value is still null.
                return mSkuConfig ?? (mSkuConfig = PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>());
            }
        }

        protected SkuItem GetSkuItemBySkuID(int skuId)
        {
            return SkuConfig.GetItemBySkuId(skuId);
        }

        protected string mVideoPath = "PromotionalFilms/";
        protected int UIOrder = 99;
        protected int StandardCount = 3;

        void Awake()
        {
            // Init is public and guarded, so a caller may run it before Awake, and Awake then
            // returns early.
            Init();
        }

        void OnDisable()
        {
            OnInDisable();
        }

        private bool isInit;
        public void Init()
        {
            if (isInit)
                return;
            mRectTransform = GetComponent<RectTransform>();
            mOriginWidth = mRectTransform.sizeDelta;
            mBg = transform.Find("BgCanvas/Bg").GetComponent<Image>();
            mBgTex = transform.Find("BgCanvas/BgTex").GetComponent<Image>();
            mCurPanel = PTUIManager.Instance.GetUI<UIMoreSkuPanel>();
            // InitData runs only after the base references are assigned, so overrides can use mBg,
            // mBgTex and mCurPanel.
            InitData();

            // The flag is set last, so if a lookup above throws, the next Init call starts over.
            isInit = true;
        }

        protected void SetData(Color bgColor, Sprite bgTex)
        {
            mMainColor = bgColor;
            if (bgTex != null)
            {
                // With a sprite, a white tint shows it in its own colours; without one, Bg becomes
                // a plain fill of mMainColor.
                mBg.color = Color.white;
                mBg.sprite = bgTex;
            }
            else
            {
                mBg.color = mMainColor;
            }
            // BgTex is hidden but still receives the sprite, which may be null.
            mBgTex.gameObject.SetActive(false);
            mBgTex.sprite = bgTex;
        }

        protected void ResetRectSize()
        {
            mRectTransform.sizeDelta = mOriginWidth;
        }

        protected virtual void InitData() { }

        protected virtual void OnInDisable() { }

        public virtual void ShowVideo() { }

        /// <summary>
        /// 寻找带标题的成员
        /// </summary>
        protected void FindHeadTitleVarible(Transform transform, ref Button title, ref Text ageRange, ref Text slogan, ref Button btnVideoPlane, ref VideoPlayerMgr vpMgr)
        {
            title = transform.Find("Title").GetComponent<Button>();
            // GetComponentInChildren lets the Text sit on a child of AgeRange rather than on
            // AgeRange itself.
            ageRange = transform.Find("AgeRange").GetComponentInChildren<Text>();
            slogan = transform.Find("Slogan").GetComponent<Text>();
            btnVideoPlane = transform.Find("BtnVideoPlane").GetComponent<Button>();
            // The player is searched for under BtnVideoPlane, so this line depends on the previous
            // lookup succeeding.
            vpMgr = btnVideoPlane.transform.Find("ImgVideo").GetComponent<VideoPlayerMgr>();
        }

        /// <summary>
        /// 寻找不带标题的成员
        /// </summary>
        protected void FindNoTitleVarible(Transform transform, ref Image bgPoint, ref Image role, ref Image tale, ref Transform grid_4, ref Transform spanGrid)
        {
            bgPoint = transform.Find("BgPoint").GetComponent<Image>();
            role = transform.Find("Role").GetComponent<Image>();
            // Tale lives under BgCanvas, unlike the other children found here.
            tale = transform.Find("BgCanvas/Tale").GetComponent<Image>();
            grid_4 = transform.Find("Grid_4");
            spanGrid = transform.Find("SpanGrid");
        }
    }
}
