// Stand-in for the Unity engine: Canvas, CanvasGroup and CanvasScaler (which sizes a root canvas to the screen).
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        [SerializeField]
        RenderMode mRenderMode = RenderMode.ScreenSpaceOverlay;
        [SerializeField]
        int mSortingOrder;
        [SerializeField]
        bool mOverrideSorting;
        [SerializeField]
        Camera mWorldCamera;
        [SerializeField]
        float mPlaneDistance = 100f;
        float mScaleFactor = 1f;

        public RenderMode renderMode
        {
            get { return mRenderMode; }
            set { mRenderMode = value; }
        }

        public int sortingOrder
        {
            get { return mSortingOrder; }
            set { mSortingOrder = value; }
        }

        public bool overrideSorting
        {
            get { return mOverrideSorting; }
            set { mOverrideSorting = value; }
        }

        public Camera worldCamera
        {
            get { return mWorldCamera; }
            set { mWorldCamera = value; }
        }

        public float planeDistance
        {
            get { return mPlaneDistance; }
            set { mPlaneDistance = value; }
        }

        public float scaleFactor
        {
            get { return mScaleFactor; }
            set { mScaleFactor = value; }
        }

        public bool isRootCanvas
        {
            get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; }
        }

        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; t != null; t = t.parent)
                {
                    Canvas c = t.GetComponent<Canvas>();
                    if (c != null)
                    {
                        root = c;
                    }
                }
                return root;
            }
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField]
        float mAlpha = 1f;
        [SerializeField]
        bool mInteractable = true;
        [SerializeField]
        bool mBlocksRaycasts = true;
        [SerializeField]
        bool mIgnoreParentGroups;

        public float alpha
        {
            get { return mAlpha; }
            set { mAlpha = Mathf.Clamp01(value); }
        }

        public bool interactable
        {
            get { return mInteractable; }
            set { mInteractable = value; }
        }

        public bool blocksRaycasts
        {
            get { return mBlocksRaycasts; }
            set { mBlocksRaycasts = value; }
        }

        public bool ignoreParentGroups
        {
            get { return mIgnoreParentGroups; }
            set { mIgnoreParentGroups = value; }
        }

        // Whether the enabled groups over t (up to one that ignores its parents) all allow interaction or raycasts.
        internal static bool Allows(Transform t, bool raycasts)
        {
            for (; t != null; t = t.parent)
            {
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled)
                    {
                        continue;
                    }
                    if (raycasts ? !g.mBlocksRaycasts : !g.mInteractable)
                    {
                        return false;
                    }
                    if (g.mIgnoreParentGroups)
                    {
                        return true;
                    }
                }
            }
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize = 0,
            ScaleWithScreenSize = 1,
            ConstantPhysicalSize = 2
        }

        public enum ScreenMatchMode
        {
            MatchWidthOrHeight = 0,
            Expand = 1,
            Shrink = 2
        }

        [SerializeField]
        ScaleMode mUiScaleMode = ScaleMode.ConstantPixelSize;
        [SerializeField]
        float mScaleFactor = 1f;
        [SerializeField]
        Vector2 mReferenceResolution = new Vector2(800f, 600f);
        [SerializeField]
        ScreenMatchMode mScreenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        [SerializeField]
        float mMatchWidthOrHeight;

        public ScaleMode uiScaleMode
        {
            get { return mUiScaleMode; }
            set { mUiScaleMode = value; }
        }

        public float scaleFactor
        {
            get { return mScaleFactor; }
            set { mScaleFactor = Mathf.Max(0.01f, value); }
        }

        public Vector2 referenceResolution
        {
            get { return mReferenceResolution; }
            set { mReferenceResolution = value; }
        }

        public ScreenMatchMode screenMatchMode
        {
            get { return mScreenMatchMode; }
            set { mScreenMatchMode = value; }
        }

        public float matchWidthOrHeight
        {
            get { return mMatchWidthOrHeight; }
            set { mMatchWidthOrHeight = value; }
        }

        /// <summary>
        /// This stub has no OnDisable, so a disabled scaler leaves its last scale on the canvas,
        /// whereas Unity's CanvasScaler resets the canvas scale factor to 1 when it is disabled.
        /// </summary>
        protected override void OnEnable()
        {
            Handle();
        }

        protected virtual void Update()
        {
            Handle();
        }

        // A root screen-space canvas covers the screen: its size is the screen size over the scale factor.
        void Handle()
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null || !canvas.isRootCanvas || canvas.renderMode == RenderMode.WorldSpace)
            {
                return;
            }
            float w = Screen.width;
            float h = Screen.height;
            float scale = mScaleFactor;
            if (mUiScaleMode == ScaleMode.ScaleWithScreenSize)
            {
                float sx = w / mReferenceResolution.x;
                float sy = h / mReferenceResolution.y;
                scale = mScreenMatchMode == ScreenMatchMode.Expand ? Math.Min(sx, sy)
                    : mScreenMatchMode == ScreenMatchMode.Shrink ? Math.Max(sx, sy)
                    : (float)Math.Pow(2.0, Math.Log(sx, 2.0) * (1f - mMatchWidthOrHeight) + Math.Log(sy, 2.0) * mMatchWidthOrHeight);
            }
            else if (mUiScaleMode == ScaleMode.ConstantPhysicalSize)
            {
                // Constant physical size ignores the screen DPI and the physical unit in this stub
                // and always scales by 1, unlike Unity, which derives the scale from the DPI.
                scale = 1f;
            }
            canvas.scaleFactor = scale;
            // In Unity the root canvas sizes its own RectTransform; here the scaler sets the
            // anchors, centred position, size and scale itself, so a 1600×1200 screen at scale 2
            // gives an 800×600 rect scaled back up to full screen.
            RectTransform rt = (RectTransform)transform;
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.zero;
            rt.pivot = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = new Vector2(w / scale, h / scale);
            rt.anchoredPosition = new Vector2(w * 0.5f, h * 0.5f);
            rt.localScale = new Vector3(scale, scale, scale);
        }
    }
}
