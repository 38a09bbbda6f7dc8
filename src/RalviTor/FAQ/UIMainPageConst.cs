// Layout figures of the FAQ main page (reference pixels of the portrait and landscape canvas prefabs): block positions,
// the base scroll height, and the FAQ list's item height, offsets and the scroll position where its first item reaches the top.
using UnityEngine;

namespace RalviTor.FAQ
{
    /// <summary>
    /// Implemented for portrait and landscape. Item height (127), FAQItemPosYBase (20),
    /// BaseFAQBlockAdditionHeight (40) and AdditionSizeYBase (0) are equal in both; scroll height,
    /// block positions, AdditionPosYBase, FAQItemFirstFloor and the toggle offset differ.
    /// </summary>
    public interface IUIMainPageConst
    {
        float BaseScrollContentHeight { get; }
        Vector2 FAQBlockPos { get; }
        Vector2 ImproveBlockPos { get; }
        float FAQItemPosYBase { get; }
        float FAQItemSizeHeight { get; }
        float BaseFAQBlockAdditionHeight { get; }
        float AdditionSizeYBase { get; }
        float AdditionPosYBase { get; }
        float FAQItemFirstFloor { get; }
        Vector2 TogglePosInFAQItem { get; }
    }

    public class UIMainPagePortraitConst : IUIMainPageConst
    {
        public float BaseScrollContentHeight { get { return 1500f; } }
        /// <summary>
        /// The improve block's y of -960 lies 300 units above this block's -1260; in landscape the
        /// gap is 260 (-700 against -960).
        /// </summary>
        public Vector2 FAQBlockPos { get { return new Vector2(0f, -1260f); } }
        public Vector2 ImproveBlockPos { get { return new Vector2(0f, -960f); } }
        public float FAQItemPosYBase { get { return 20f; } }
        public float FAQItemSizeHeight { get { return 127f; } }
        public float BaseFAQBlockAdditionHeight { get { return 40f; } }
        public float AdditionSizeYBase { get { return 0f; } }
        public float AdditionPosYBase { get { return -150f; } }
        /// <summary>
        /// 70 less than the 1500 base scroll height; the landscape pair is 1110 against 1200, a gap
        /// of 90.
        /// </summary>
        public float FAQItemFirstFloor { get { return 1430f; } }
        /// <summary>
        /// Toggle offset inside an FAQ item: 163.5 below the item's origin here, 153.5 in
        /// landscape.
        /// </summary>
        public Vector2 TogglePosInFAQItem { get { return new Vector2(0f, -163.5f); } }
    }

    public class UIMainPageLandscapeConst : IUIMainPageConst
    {
        public float BaseScrollContentHeight { get { return 1200f; } }
        public Vector2 FAQBlockPos { get { return new Vector2(0f, -960f); } }
        public Vector2 ImproveBlockPos { get { return new Vector2(0f, -700f); } }
        public float FAQItemPosYBase { get { return 20f; } }
        public float FAQItemSizeHeight { get { return 127f; } }
        public float BaseFAQBlockAdditionHeight { get { return 40f; } }
        public float AdditionSizeYBase { get { return 0f; } }
        public float AdditionPosYBase { get { return -130f; } }
        public float FAQItemFirstFloor { get { return 1110f; } }
        public Vector2 TogglePosInFAQItem { get { return new Vector2(0f, -153.5f); } }
    }
}
