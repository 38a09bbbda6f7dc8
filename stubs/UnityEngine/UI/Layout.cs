// Stand-in for the Unity engine: plain uGUI auto layout (horizontal/vertical/grid groups, ContentSizeFitter, LayoutElement, LayoutRebuilder).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>
    /// Lays out uGUI children at once rather than on the next canvas update.
    /// LayoutRebuilder.Rebuild walks a subtree children first, letting each enabled
    /// ContentSizeFitter resize its object from LayoutRebuilder.Size and each enabled LayoutGroup
    /// place its active children. Groups and fitters ask for a rebuild on enable, and again from
    /// LateUpdate when the sizes they last used change. RectOffset only holds the four padding
    /// values and their sums.
    /// </summary>
    public class RectOffset
    {
        public int left;
        public int right;
        public int top;
        public int bottom;

        public RectOffset()
        {
        }

        public RectOffset(int left, int right, int top, int bottom)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }

        public int horizontal
        {
            get { return left + right; }
        }

        public int vertical
        {
            get { return top + bottom; }
        }
    }
}

namespace UnityEngine.UI
{
    public class LayoutElement : UIBehaviour
    {
        [SerializeField]
        bool mIgnoreLayout;
        [SerializeField]
        float mMinWidth = -1f;
        [SerializeField]
        float mMinHeight = -1f;
        [SerializeField]
        float mPreferredWidth = -1f;
        [SerializeField]
        float mPreferredHeight = -1f;
        [SerializeField]
        float mFlexibleWidth = -1f;
        [SerializeField]
        float mFlexibleHeight = -1f;

        public bool ignoreLayout
        {
            get { return mIgnoreLayout; }
            set { mIgnoreLayout = value; }
        }

        public float minWidth
        {
            get { return mMinWidth; }
            set { mMinWidth = value; }
        }

        public float minHeight
        {
            get { return mMinHeight; }
            set { mMinHeight = value; }
        }

        public float preferredWidth
        {
            get { return mPreferredWidth; }
            set { mPreferredWidth = value; }
        }

        public float preferredHeight
        {
            get { return mPreferredHeight; }
            set { mPreferredHeight = value; }
        }

        public float flexibleWidth
        {
            get { return mFlexibleWidth; }
            set { mFlexibleWidth = value; }
        }

        public float flexibleHeight
        {
            get { return mFlexibleHeight; }
            set { mFlexibleHeight = value; }
        }
    }

    // Lays its active children out whenever their sizes or its own size change (checked each LateUpdate),
    // on enable, and when LayoutRebuilder asks.
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour
    {
        /// <summary>
        /// Padding is not serialized here, unlike Unity's. Changing padding or childAlignment
        /// starts no rebuild on its own, because the LateUpdate key holds only sizes.
        /// </summary>
        RectOffset mPadding = new RectOffset();
        [SerializeField]
        TextAnchor mChildAlignment = TextAnchor.UpperLeft;
        string mArranged;

        public RectOffset padding
        {
            get { return mPadding; }
            set { mPadding = value; }
        }

        public TextAnchor childAlignment
        {
            get { return mChildAlignment; }
            set { mChildAlignment = value; }
        }

        protected RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }

        protected List<RectTransform> rectChildren
        {
            get
            {
                List<RectTransform> children = new List<RectTransform>();
                foreach (Transform child in transform)
                {
                    RectTransform rt = child as RectTransform;
                    LayoutElement element = child.GetComponent<LayoutElement>();
                    if (rt != null && child.gameObject.activeSelf && (element == null || !element.enabled || !element.ignoreLayout))
                    {
                        children.Add(rt);
                    }
                }
                return children;
            }
        }

        // The size along an axis (0 horizontal, 1 vertical) that the children ask for, padding included.
        internal abstract float Size(int axis, bool preferred);

        internal abstract void Arrange();

        // Where the children's block starts on an axis: the alignment share of the free space after the leading padding.
        protected float StartOffset(int axis, float used)
        {
            float available = rectTransform.rect.size[axis] - (axis == 0 ? mPadding.horizontal : mPadding.vertical);
            float share = axis == 0 ? ((int)mChildAlignment % 3) * 0.5f : ((int)mChildAlignment / 3) * 0.5f;
            return (axis == 0 ? mPadding.left : mPadding.top) + (available - used) * share;
        }

        protected static void Place(RectTransform child, int axis, float inset, float size)
        {
            child.SetInsetAndSizeFromParentEdge(axis == 0 ? RectTransform.Edge.Left : RectTransform.Edge.Top, inset, size);
        }

        protected override void OnEnable()
        {
            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
        }

        protected virtual void LateUpdate()
        {
            StringBuilder key = new StringBuilder(rectTransform.rect.size.ToString("G"));
            foreach (RectTransform child in rectChildren)
            {
                key.Append(LayoutRebuilder.Size(child, 0, true)).Append(',').Append(LayoutRebuilder.Size(child, 1, true))
                    .Append(child.sizeDelta.ToString("G"));
            }
            if (key.ToString() != mArranged)
            {
                LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
                mArranged = key.ToString();
            }
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField]
        float mSpacing;
        [SerializeField]
        bool mChildForceExpandWidth = true;
        [SerializeField]
        bool mChildForceExpandHeight = true;
        [SerializeField]
        bool mChildControlWidth = true;
        [SerializeField]
        bool mChildControlHeight = true;

        public float spacing
        {
            get { return mSpacing; }
            set { mSpacing = value; }
        }

        public bool childForceExpandWidth
        {
            get { return mChildForceExpandWidth; }
            set { mChildForceExpandWidth = value; }
        }

        public bool childForceExpandHeight
        {
            get { return mChildForceExpandHeight; }
            set { mChildForceExpandHeight = value; }
        }

        public bool childControlWidth
        {
            get { return mChildControlWidth; }
            set { mChildControlWidth = value; }
        }

        public bool childControlHeight
        {
            get { return mChildControlHeight; }
            set { mChildControlHeight = value; }
        }

        internal abstract int MainAxis { get; }

        // A controlled child gets its preferred (or minimum) size, otherwise it keeps its own.
        float ChildSize(RectTransform child, int axis, bool preferred)
        {
            return (axis == 0 ? mChildControlWidth : mChildControlHeight) ? LayoutRebuilder.Size(child, axis, preferred) : child.rect.size[axis];
        }

        internal override float Size(int axis, bool preferred)
        {
            List<RectTransform> children = rectChildren;
            float total = 0f;
            foreach (RectTransform child in children)
            {
                float s = ChildSize(child, axis, preferred);
                total = axis == MainAxis ? total + s : Math.Max(total, s);
            }
            if (axis == MainAxis && children.Count > 1)
            {
                total += mSpacing * (children.Count - 1);
            }
            return total + (axis == 0 ? padding.horizontal : padding.vertical);
        }

        /// <summary>
        /// Flexible and minimum sizes are never used here. A controlled child always starts from
        /// its preferred size, even when the group is too small, and leftover space is split
        /// equally only under force expand with control. Unity instead shrinks children toward
        /// their minimum sizes and shares spare space by flexible weight.
        /// </summary>
        internal override void Arrange()
        {
            List<RectTransform> children = rectChildren;
            if (children.Count == 0)
            {
                return;
            }
            int main = MainAxis;
            int cross = 1 - main;
            bool controlMain = main == 0 ? mChildControlWidth : mChildControlHeight;
            bool controlCross = cross == 0 ? mChildControlWidth : mChildControlHeight;
            bool expandMain = main == 0 ? mChildForceExpandWidth : mChildForceExpandHeight;
            bool expandCross = cross == 0 ? mChildForceExpandWidth : mChildForceExpandHeight;
            Vector2 inner = rectTransform.rect.size - new Vector2(padding.horizontal, padding.vertical);
            float[] sizes = new float[children.Count];
            float used = mSpacing * (children.Count - 1);
            for (int i = 0; i < children.Count; i++)
            {
                sizes[i] = ChildSize(children[i], main, true);
                used += sizes[i];
            }
            float extra = controlMain && expandMain && inner[main] > used ? (inner[main] - used) / children.Count : 0f;
            float at = StartOffset(main, used + extra * children.Count);
            for (int i = 0; i < children.Count; i++)
            {
                float size = sizes[i] + extra;
                Place(children[i], main, at, size);
                float crossSize = controlCross && expandCross ? inner[cross] : ChildSize(children[i], cross, true);
                Place(children[i], cross, StartOffset(cross, crossSize), crossSize);
                at += size + mSpacing;
            }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        internal override int MainAxis
        {
            get { return 0; }
        }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        internal override int MainAxis
        {
            get { return 1; }
        }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner
        {
            UpperLeft = 0,
            UpperRight = 1,
            LowerLeft = 2,
            LowerRight = 3
        }

        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        public enum Constraint
        {
            Flexible = 0,
            FixedColumnCount = 1,
            FixedRowCount = 2
        }

        [SerializeField]
        Corner mStartCorner = Corner.UpperLeft;
        [SerializeField]
        Axis mStartAxis = Axis.Horizontal;
        [SerializeField]
        Vector2 mCellSize = new Vector2(100f, 100f);
        [SerializeField]
        Vector2 mSpacing = Vector2.zero;
        [SerializeField]
        Constraint mConstraint = Constraint.Flexible;
        [SerializeField]
        int mConstraintCount = 2;

        public Corner startCorner
        {
            get { return mStartCorner; }
            set { mStartCorner = value; }
        }

        public Axis startAxis
        {
            get { return mStartAxis; }
            set { mStartAxis = value; }
        }

        public Vector2 cellSize
        {
            get { return mCellSize; }
            set { mCellSize = value; }
        }

        public Vector2 spacing
        {
            get { return mSpacing; }
            set { mSpacing = value; }
        }

        public Constraint constraint
        {
            get { return mConstraint; }
            set { mConstraint = value; }
        }

        public int constraintCount
        {
            get { return mConstraintCount; }
            set { mConstraintCount = Math.Max(1, value); }
        }

        // Columns: fixed, derived from a fixed row count, or as many as fit the width.
        int Columns(int count, bool forWidth)
        {
            if (mConstraint == Constraint.FixedColumnCount)
            {
                return mConstraintCount;
            }
            if (mConstraint == Constraint.FixedRowCount)
            {
                return Math.Max(1, (count + mConstraintCount - 1) / mConstraintCount);
            }
            if (forWidth)
            {
                return Math.Max(1, (int)Math.Ceiling(Math.Sqrt(count)));
            }
            float width = rectTransform.rect.width - padding.horizontal;
            return Math.Max(1, (int)Math.Floor((width + mSpacing.x + 0.001f) / (mCellSize.x + mSpacing.x)));
        }

        /// <summary>
        /// The preferred flag is ignored, so the minimum size equals the preferred size. Unity's
        /// minimum width for a Flexible grid is a single column.
        /// </summary>
        internal override float Size(int axis, bool preferred)
        {
            int count = rectChildren.Count;
            int columns = Math.Min(Columns(count, axis == 0), Math.Max(1, count));
            int cells = axis == 0 ? columns : (count + columns - 1) / columns;
            float body = cells > 0 ? cells * mCellSize[axis] + (cells - 1) * mSpacing[axis] : 0f;
            return body + (axis == 0 ? padding.horizontal : padding.vertical);
        }

        internal override void Arrange()
        {
            List<RectTransform> children = rectChildren;
            int count = children.Count;
            if (count == 0)
            {
                return;
            }
            int columns = Math.Min(Columns(count, false), count);
            int rows = (count + columns - 1) / columns;
            // With a vertical start axis, the row count still comes from the column count. Unity
            // takes it from the height (Flexible) or from constraintCount (FixedRowCount). For
            // example, 5 children with a fixed row count of 4 fill 3 rows here and 4 rows in
            // Unity.
            if (mStartAxis == Axis.Vertical)
            {
                rows = Math.Min(rows, count);
                columns = (count + rows - 1) / rows;
            }
            float usedX = columns * mCellSize.x + (columns - 1) * mSpacing.x;
            float usedY = rows * mCellSize.y + (rows - 1) * mSpacing.y;
            float startX = StartOffset(0, usedX);
            float startY = StartOffset(1, usedY);
            for (int i = 0; i < count; i++)
            {
                int col = mStartAxis == Axis.Horizontal ? i % columns : i / rows;
                int row = mStartAxis == Axis.Horizontal ? i / columns : i % rows;
                if ((int)mStartCorner % 2 == 1)
                {
                    col = columns - 1 - col;
                }
                if ((int)mStartCorner / 2 == 1)
                {
                    row = rows - 1 - row;
                }
                Place(children[i], 0, startX + col * (mCellSize.x + mSpacing.x), mCellSize.x);
                Place(children[i], 1, startY + row * (mCellSize.y + mSpacing.y), mCellSize.y);
            }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained = 0,
            MinSize = 1,
            PreferredSize = 2
        }

        [SerializeField]
        FitMode mHorizontalFit = FitMode.Unconstrained;
        [SerializeField]
        FitMode mVerticalFit = FitMode.Unconstrained;
        Vector2 mFitted = new Vector2(-1f, -1f);

        public FitMode horizontalFit
        {
            get { return mHorizontalFit; }
            set { mHorizontalFit = value; }
        }

        public FitMode verticalFit
        {
            get { return mVerticalFit; }
            set { mVerticalFit = value; }
        }

        protected override void OnEnable()
        {
            Fit();
        }

        // Refits when the wanted size changes, so a size set by code stands until the content changes.
        protected virtual void LateUpdate()
        {
            RectTransform rt = (RectTransform)transform;
            for (int axis = 0; axis < 2; axis++)
            {
                FitMode mode = axis == 0 ? mHorizontalFit : mVerticalFit;
                if (mode != FitMode.Unconstrained && LayoutRebuilder.Size(rt, axis, mode == FitMode.PreferredSize) != mFitted[axis])
                {
                    LayoutRebuilder.MarkLayoutForRebuild(rt);
                    return;
                }
            }
        }

        internal void Fit()
        {
            RectTransform rt = (RectTransform)transform;
            for (int axis = 0; axis < 2; axis++)
            {
                FitMode mode = axis == 0 ? mHorizontalFit : mVerticalFit;
                if (mode != FitMode.Unconstrained)
                {
                    mFitted[axis] = LayoutRebuilder.Size(rt, axis, mode == FitMode.PreferredSize);
                    rt.SetSizeWithCurrentAnchors(axis == 0 ? RectTransform.Axis.Horizontal : RectTransform.Axis.Vertical, mFitted[axis]);
                }
            }
        }
    }

    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            Rebuild(layoutRoot);
        }

        // Rebuilds at once (Unity waits for the canvas update), from the topmost group or fitter that controls rect.
        public static void MarkLayoutForRebuild(RectTransform rect)
        {
            RectTransform root = rect;
            for (Transform t = rect.parent; t != null && t.GetComponent<LayoutGroup>() != null; t = t.parent)
            {
                root = (RectTransform)t;
            }
            Rebuild(root);
        }

        // Children first (their sizes feed the parent's), then this object's fitter, then its group places the children.
        static void Rebuild(RectTransform rt)
        {
            foreach (Transform child in rt)
            {
                if (child is RectTransform && child.gameObject.activeSelf)
                {
                    Rebuild((RectTransform)child);
                }
            }
            ContentSizeFitter fitter = rt.GetComponent<ContentSizeFitter>();
            if (fitter != null && fitter.enabled)
            {
                fitter.Fit();
            }
            LayoutGroup group = rt.GetComponent<LayoutGroup>();
            if (group != null && group.enabled)
            {
                group.Arrange();
            }
        }

        // The preferred (or minimum) size of a layout element along an axis: a LayoutElement's setting, else what a
        // group, a Text or an Image's sprite asks for, else nothing.
        internal static float Size(RectTransform rt, int axis, bool preferred)
        {
            LayoutElement element = rt.GetComponent<LayoutElement>();
            if (element != null && element.enabled)
            {
                float set = preferred ? (axis == 0 ? element.preferredWidth : element.preferredHeight) : (axis == 0 ? element.minWidth : element.minHeight);
                if (set >= 0f)
                {
                    return set;
                }
            }
            LayoutGroup group = rt.GetComponent<LayoutGroup>();
            if (group != null && group.enabled)
            {
                return group.Size(axis, preferred);
            }
            if (!preferred)
            {
                return 0f;
            }
            Text text = rt.GetComponent<Text>();
            if (text != null && text.enabled)
            {
                return axis == 0 ? text.preferredWidth : text.preferredHeight;
            }
            Image image = rt.GetComponent<Image>();
            if (image != null && image.enabled && image.overrideSprite != null)
            {
                Rect r = image.overrideSprite.rect;
                return axis == 0 ? r.width : r.height;
            }
            return 0f;
        }
    }
}
