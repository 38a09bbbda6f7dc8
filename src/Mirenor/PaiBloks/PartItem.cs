/*
 * Shows one part entry: background colour, part texture, amount text, an optional corner badge and
 * a click callback. SetData also calls Init, so the child lookups are ready even if it runs before
 * Awake.
 */
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class PartItem : MonoBehaviour
    {
        private Image mImgBg;
        private RawImage mImgPart;
        private Button mBtnPart;
        private Text mTxtNum;
        private Image mImgCorner;
        private Text mTxtCorner;

        private bool isInit;

        private void Awake()
        {
            Init();
        }

        public void SetData(Color bgColor, Texture partTexture, string amount, bool isShowCorner, System.Action onClick)
        {
            Init();
            mImgBg.color = bgColor;
            mImgPart.texture = partTexture;
            mTxtNum.text = amount;
            mImgCorner.gameObject.SetActive(isShowCorner);
            // Clearing the old listeners keeps a single click handler when the item is reused with
            // new data.
            mBtnPart.onClick.RemoveAllListeners();
            mBtnPart.onClick.AddListener(() => onClick());
        }

        /// <summary>
        /// Changes only how the badge looks; whether it is visible is set by isShowCorner in
        /// SetData.
        /// </summary>
        public void SetCorner(Color color, string text)
        {
            mImgCorner.color = color;
            mTxtCorner.text = text;
        }

        public void Init()
        {
            if (isInit)
            {
                return;
            }
            
            // Needs children named Bg, ImgPart (with a Button), TextNum and ImgCorner (with a Text
            // below it); a missing child makes Find return null, and the GetComponent call then
            // throws.
            mImgBg = transform.Find("Bg").GetComponent<Image>();
            mImgPart = transform.Find("ImgPart").GetComponent<RawImage>();
            mBtnPart = mImgPart.GetComponent<Button>();
            mTxtNum = transform.Find("TextNum").GetComponent<Text>();
            mImgCorner = transform.Find("ImgCorner").GetComponent<Image>();
            mTxtCorner = mImgCorner.GetComponentInChildren<Text>();
            isInit = true;
        }
    }
}
