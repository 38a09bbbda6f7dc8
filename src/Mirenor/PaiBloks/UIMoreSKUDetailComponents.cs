/*
 * Holds the detail page's widget references assigned in the inspector, which UIMoreSKUDetail reads
 * through GetComponent; Clear sets all nine to null.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class UIMoreSKUDetailComponents : MonoBehaviour
    {
        //----------------------------------------------------
        //                       按钮
        //----------------------------------------------------
        [SerializeField]
        public Button BtnBack;

        //----------------------------------------------------
        //                       文本
        //----------------------------------------------------
        [SerializeField]
        public Transform NameCommon;
        /// <summary>
        /// Its parent, the title block, is moved in SetNewPos to sit above BgCard.
        /// </summary>
        [SerializeField]
        public Text TypeText;
        [SerializeField]
        public Image TypeIcon;
        /// <summary>
        /// Tinted from the scene config's CardColor; its position and height anchor where the title
        /// and movie button move.
        /// </summary>
        [SerializeField]
        public Image BgCard;
        [SerializeField]
        public Text Subtitle;

        //----------------------------------------------------
        //                       图片
        //----------------------------------------------------
        [SerializeField]
        public Button ItemCar;
        [SerializeField]
        public ScrollRect ScrollRect;
        [SerializeField]
        public Button BtnMovie;

        /// <summary>
        /// Drops every widget reference; after this, any read of a field from UIMoreSKUDetail would
        /// get null.
        /// </summary>
        public void Clear()
        {
            BtnBack = null;
            NameCommon = null;
            TypeText = null;
            TypeIcon = null;
            BgCard = null;
            Subtitle = null;
            ItemCar = null;
            ScrollRect = null;
            BtnMovie = null;
        }
    }
}
