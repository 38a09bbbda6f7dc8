/*
 * Holds inspector-assigned references for the story-theme page; UIPlayStoryTheme uses the list
 * background, the icon button and the item template.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class UIPlayStoryThemeComponents : MonoBehaviour
    {
        [SerializeField]
        public Image ImgSkuListBG;

        [SerializeField]
        public Button BtnStoryThemeIcon;

        /// <summary>
        /// Template cloned once per theme item; it must carry a UIPlayStoryThemeItem component.
        /// </summary>
        [SerializeField]
        public Transform UIPlayStoryThemeItem;

        [SerializeField]
        public Button ImgBG;

        [SerializeField]
        public Image ImgSkuChoose;

        [SerializeField]
        public RawImage ImgSkuIcon;

        [SerializeField]
        public Image ImgFinish;

        [SerializeField]
        public Text TextSkuName;

        /// <summary>
        /// Only sets the fields to null; the objects themselves are not destroyed.
        /// </summary>
        public void Clear()
        {
            ImgSkuListBG = null;
            BtnStoryThemeIcon = null;
            UIPlayStoryThemeItem = null;

            ImgBG = null;
            ImgSkuChoose = null;
            ImgSkuIcon = null;
            ImgFinish = null;
            TextSkuName = null;
        }
    }
}
