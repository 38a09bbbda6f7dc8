// Stand-in for the Unity engine: ScrollRect (positions from the content and viewport rects, inertia, elastic/clamped bounds, onValueChanged).
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Scrolls content inside a view rect, with movement driven only by code that sets velocity or
    /// a position. LateUpdate then applies elastic pull-back, inertia or clamping, and raises
    /// onValueChanged when the position or bounds differ from the last recorded state. Unlike
    /// Unity's ScrollRect, it takes no drag or scroll-wheel events (scrollSensitivity is used by
    /// nothing here) and drives no scrollbars. It also keeps its velocity across a disable, where
    /// Unity zeroes it.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        public enum MovementType
        {
            Unrestricted = 0,
            Elastic = 1,
            Clamped = 2
        }

        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField]
        RectTransform mContent;
        [SerializeField]
        bool mHorizontal = true;
        [SerializeField]
        bool mVertical = true;
        [SerializeField]
        MovementType mMovementType = MovementType.Elastic;
        [SerializeField]
        float mElasticity = 0.1f;
        [SerializeField]
        bool mInertia = true;
        [SerializeField]
        float mDecelerationRate = 0.135f;
        [SerializeField]
        float mScrollSensitivity = 1f;
        [SerializeField]
        RectTransform mViewport;
        [SerializeField]
        ScrollRectEvent mOnValueChanged = new ScrollRectEvent();
        Vector2 mVelocity;
        Vector2 mPrevPosition;
        Vector4 mPrevBounds;

        public RectTransform content
        {
            get { return mContent; }
            set { mContent = value; }
        }

        public RectTransform viewport
        {
            get { return mViewport; }
            set { mViewport = value; }
        }

        public bool horizontal
        {
            get { return mHorizontal; }
            set { mHorizontal = value; }
        }

        public bool vertical
        {
            get { return mVertical; }
            set { mVertical = value; }
        }

        public MovementType movementType
        {
            get { return mMovementType; }
            set { mMovementType = value; }
        }

        public float elasticity
        {
            get { return mElasticity; }
            set { mElasticity = value; }
        }

        public bool inertia
        {
            get { return mInertia; }
            set { mInertia = value; }
        }

        public float decelerationRate
        {
            get { return mDecelerationRate; }
            set { mDecelerationRate = value; }
        }

        public float scrollSensitivity
        {
            get { return mScrollSensitivity; }
            set { mScrollSensitivity = value; }
        }

        public Vector2 velocity
        {
            get { return mVelocity; }
            set { mVelocity = value; }
        }

        public ScrollRectEvent onValueChanged
        {
            get { return mOnValueChanged; }
            set { mOnValueChanged = value; }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return NormalizedPosition(0); }
            set { SetNormalizedPosition(value, 0); }
        }

        public float verticalNormalizedPosition
        {
            get { return NormalizedPosition(1); }
            set { SetNormalizedPosition(value, 1); }
        }

        public void StopMovement()
        {
            mVelocity = Vector2.zero;
        }

        RectTransform ViewRect
        {
            get { return mViewport != null ? mViewport : (RectTransform)transform; }
        }

        // The view's rect and the content's rect in the view's space; content smaller than the view counts
        // as the view's size, placed by the content's pivot (as Unity does).
        void Bounds(out Vector2 viewMin, out Vector2 viewSize, out Vector2 contentMin, out Vector2 contentSize)
        {
            RectTransform view = ViewRect;
            Rect vr = view.rect;
            viewMin = new Vector2(vr.x, vr.y);
            viewSize = new Vector2(vr.width, vr.height);
            Rect cr = mContent.rect;
            Vector3 a = view.InverseTransformPoint(mContent.TransformPoint(new Vector3(cr.x, cr.y, 0f)));
            Vector3 b = view.InverseTransformPoint(mContent.TransformPoint(new Vector3(cr.x + cr.width, cr.y + cr.height, 0f)));
            contentMin = new Vector2(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y));
            contentSize = new Vector2(Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
            for (int axis = 0; axis < 2; axis++)
            {
                float excess = viewSize[axis] - contentSize[axis];
                if (excess > 0f)
                {
                    contentMin[axis] -= excess * mContent.pivot[axis];
                    contentSize[axis] = viewSize[axis];
                }
            }
        }

        float NormalizedPosition(int axis)
        {
            if (mContent == null)
            {
                return 0f;
            }
            Vector2 viewMin, viewSize, contentMin, contentSize;
            Bounds(out viewMin, out viewSize, out contentMin, out contentSize);
            if (contentSize[axis] <= viewSize[axis] || Mathf.Approximately(contentSize[axis], viewSize[axis]))
            {
                return viewMin[axis] > contentMin[axis] ? 1f : 0f;
            }
            return (viewMin[axis] - contentMin[axis]) / (contentSize[axis] - viewSize[axis]);
        }

        void SetNormalizedPosition(float value, int axis)
        {
            if (mContent == null)
            {
                return;
            }
            Vector2 viewMin, viewSize, contentMin, contentSize;
            Bounds(out viewMin, out viewSize, out contentMin, out contentSize);
            float wantedMin = viewMin[axis] - value * (contentSize[axis] - viewSize[axis]);
            Vector2 position = mContent.anchoredPosition;
            float moved = position[axis] + wantedMin - contentMin[axis];
            if (Mathf.Abs(position[axis] - moved) > 0.01f)
            {
                position[axis] = moved;
                mContent.anchoredPosition = position;
                mVelocity[axis] = 0f;
            }
        }

        // How far the content (shifted by delta) must move to come back inside the view.
        Vector2 CalculateOffset(Vector2 delta)
        {
            Vector2 offset = Vector2.zero;
            if (mMovementType == MovementType.Unrestricted)
            {
                return offset;
            }
            Vector2 viewMin, viewSize, contentMin, contentSize;
            Bounds(out viewMin, out viewSize, out contentMin, out contentSize);
            for (int axis = 0; axis < 2; axis++)
            {
                if (axis == 0 ? !mHorizontal : !mVertical)
                {
                    continue;
                }
                float min = contentMin[axis] + delta[axis];
                float minOffset = viewMin[axis] - min;
                float maxOffset = viewMin[axis] + viewSize[axis] - (min + contentSize[axis]);
                if (minOffset < -0.001f)
                {
                    offset[axis] = minOffset;
                }
                else if (maxOffset > 0.001f)
                {
                    offset[axis] = maxOffset;
                }
            }
            return offset;
        }

        protected override void OnEnable()
        {
            UpdatePrevData();
        }

        protected virtual void LateUpdate()
        {
            if (mContent == null)
            {
                return;
            }
            float dt = Time.unscaledDeltaTime;
            Vector2 offset = CalculateOffset(Vector2.zero);
            if (dt > 0f && (offset != Vector2.zero || mVelocity != Vector2.zero))
            {
                Vector2 position = mContent.anchoredPosition;
                for (int axis = 0; axis < 2; axis++)
                {
                    if (mMovementType == MovementType.Elastic && offset[axis] != 0f)
                    {
                        float speed = mVelocity[axis];
                        position[axis] = Mathf.SmoothDamp(position[axis], position[axis] + offset[axis], ref speed, mElasticity, Mathf.Infinity, dt);
                        mVelocity[axis] = Mathf.Abs(speed) < 1f ? 0f : speed;
                    }
                    else if (mInertia)
                    {
                        mVelocity[axis] *= Mathf.Pow(mDecelerationRate, dt);
                        if (Mathf.Abs(mVelocity[axis]) < 1f)
                        {
                            mVelocity[axis] = 0f;
                        }
                        position[axis] += mVelocity[axis] * dt;
                    }
                    else
                    {
                        mVelocity[axis] = 0f;
                    }
                }
                if (mMovementType == MovementType.Clamped)
                {
                    position += CalculateOffset(position - mContent.anchoredPosition);
                }
                Vector2 current = mContent.anchoredPosition;
                if (!mHorizontal)
                {
                    position.x = current.x;
                }
                if (!mVertical)
                {
                    position.y = current.y;
                }
                if (position != current)
                {
                    mContent.anchoredPosition = position;
                }
            }
            if (mContent.anchoredPosition != mPrevPosition || BoundsKey() != mPrevBounds)
            {
                UpdatePrevData();
                mOnValueChanged.Invoke(normalizedPosition);
            }
        }

        Vector4 BoundsKey()
        {
            Vector2 viewMin, viewSize, contentMin, contentSize;
            Bounds(out viewMin, out viewSize, out contentMin, out contentSize);
            return new Vector4(viewSize.x, viewSize.y, contentSize.x, contentSize.y);
        }

        void UpdatePrevData()
        {
            if (mContent != null)
            {
                mPrevPosition = mContent.anchoredPosition;
                mPrevBounds = BoundsKey();
            }
        }
    }
}
