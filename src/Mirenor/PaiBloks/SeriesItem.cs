/*
 * Drives one cell of a series grid: background, bottom shadow, SKU image, name label and its click
 * button. Init finds the children by the fixed names Bg, BgBottom, Image and Text only once. It
 * runs from both Awake and SetData, so SetData works even if Awake has not run yet, such as on an
 * inactive instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class SeriesItem : MonoBehaviour
    {

        protected Image mBg;
        protected Image mBgBottom;
        protected RawImage mImgSku;
        protected Button mBtnSeries;
        protected Text mSkuName;

        private Vector2 mOriginSize = new Vector2(256, 256);

        public void SetData(bool isPlaceHodler, Color bgColor, Color bgBottomColor, Texture2D skuTex, Action onBtnClick,
            float imgSkuSize = -1, float imgSkuPosY = -1000, string skuName = "")
        {
            Init();
            // A placeholder keeps its image and text but hides both backgrounds and cannot be
            // clicked.
            mBg.gameObject.SetActive(!isPlaceHodler);
            mBgBottom.gameObject.SetActive(!isPlaceHodler);
            mBtnSeries.interactable = !isPlaceHodler;
            mBg.color = bgColor;
            mBgBottom.color = bgBottomColor;
            mImgSku.texture = skuTex;
            mBtnSeries.onClick.RemoveAllListeners();
            mBtnSeries.onClick.AddListener(() => { onBtnClick.InvokeGracefully(); });
            mSkuName.text = skuName;
            // -1 and -1000 are sentinels meaning keep the prefab's own size and Y position.
            if (imgSkuSize != -1) ResetSize(imgSkuSize);
            if (imgSkuPosY != -1000) ResetPosY(imgSkuPosY);
        }

        /// <summary>
        /// 重置sku大小
        /// </summary>
        /// <param name="radio"></param>
        private void ResetSize(float radio)
        {
            // The size is square: 180 gives a 180 by 180 image.
            mImgSku.rectTransform.sizeDelta = Vector2.one * radio;
        }

        private void ResetPosY(float posY)
        {
            var tempPos = mImgSku.rectTransform.anchoredPosition;
            tempPos.y = posY;
            mImgSku.rectTransform.anchoredPosition = tempPos;
        }

        private bool isInit;
        private void Awake()
        {
            Init();
        }

        private void Init()
        {
            if (isInit) return;
            mBtnSeries = GetComponent<Button>();
            mBg = transform.Find("Bg").GetComponent<Image>();
            mBgBottom = transform.Find("BgBottom").GetComponent<Image>();
            mImgSku = transform.Find("Image").GetComponent<RawImage>();
            mSkuName = transform.Find("Text").GetComponent<Text>();
            OnInit();
            isInit = true;
        }

        /// <summary>
        /// Runs once, after the child lookups, for subclasses to find their own widgets.
        /// </summary>
        protected virtual void OnInit() { }
    }
}
