/*
 * Lazily picks the main-page layout constants for portrait or landscape and hands out that one
 * shared instance.
 */
using UnityEngine;
namespace RalviTor.FAQ {

    public class PTFAQConst {

        public PTFAQConst () { }

        private static IUIMainPageConst mUIMainPageConst;

        public static IUIMainPageConst Instance {
            get {
                // Orientation is checked only on first access, and later changes keep the first
                // choice.
                if (mUIMainPageConst == null) {
                    if (PTFAQResolution.IsPortrait) {
                        mUIMainPageConst = new UIMainPagePortraitConst ();
                    } else {
                        mUIMainPageConst = new UIMainPageLandscapeConst ();
                    }
                }
                return mUIMainPageConst;
            }
        }
    }
}
