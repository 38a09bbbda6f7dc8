// Stand-in for the Unity engine: uGUI graphics (Graphic, Image, RawImage, Text with measured preferred sizes, Mask, Shadow); nothing is drawn.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum HorizontalWrapMode
    {
        Wrap = 0,
        Overflow = 1
    }

    public enum VerticalWrapMode
    {
        Truncate = 0,
        Overflow = 1
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        static Material sDefaultMaterial;

        [SerializeField]
        protected Material mMaterial;
        [SerializeField]
        Color mColor = Color.white;
        [SerializeField]
        bool mRaycastTarget = true;
        // What CrossFadeColor/CrossFadeAlpha change: the renderer's tint, not color.
        Color mRendererColor = Color.white;

        /// <summary>
        /// Unity takes this material from Canvas.GetDefaultCanvasMaterial; this stub builds its own
        /// from Shader.Find once and keeps it in sDefaultMaterial.
        /// </summary>
        public static Material defaultGraphicMaterial
        {
            get
            {
                if (sDefaultMaterial == null)
                {
                    sDefaultMaterial = new Material(Shader.Find("UI/Default"));
                    sDefaultMaterial.name = "Default UI Material";
                }
                return sDefaultMaterial;
            }
        }

        public virtual Color color
        {
            get { return mColor; }
            set { mColor = value; }
        }

        public virtual bool raycastTarget
        {
            get { return mRaycastTarget; }
            set { mRaycastTarget = value; }
        }

        public virtual Material defaultMaterial
        {
            get { return defaultGraphicMaterial; }
        }

        public virtual Material material
        {
            get { return mMaterial != null ? mMaterial : defaultMaterial; }
            set { mMaterial = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        public Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
        }

        /// <summary>
        /// Empty in this stub; Unity's SetAllDirty marks layout, vertices and material for rebuild.
        /// Nothing is rebuilt here, so calling it changes no state.
        /// </summary>
        public virtual void SetAllDirty()
        {
        }

        public virtual void SetNativeSize()
        {
        }

        // No renderer ticks a fade: the target is applied at once, whatever the duration.
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            mRendererColor = useAlpha ? targetColor : new Color(targetColor.r, targetColor.g, targetColor.b, mRendererColor.a);
        }

        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            mRendererColor = new Color(mRendererColor.r, mRendererColor.g, mRendererColor.b, alpha);
        }

        internal static string Quote(string text)
        {
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"";
        }

        internal static string NameOf(Object asset)
        {
            return asset == null ? "none" : asset.name.Length > 0 ? asset.name : "unnamed";
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
        [SerializeField]
        bool mMaskable = true;

        public bool maskable
        {
            get { return mMaskable; }
            set { mMaskable = value; }
        }
    }

    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple = 0,
            Sliced = 1,
            Tiled = 2,
            Filled = 3
        }

        public enum FillMethod
        {
            Horizontal = 0,
            Vertical = 1,
            Radial90 = 2,
            Radial180 = 3,
            Radial360 = 4
        }

        [SerializeField]
        Sprite mSprite;
        Sprite mOverrideSprite;
        [SerializeField]
        Type mType = Type.Simple;
        [SerializeField]
        bool mPreserveAspect;
        [SerializeField]
        FillMethod mFillMethod = FillMethod.Radial360;
        [SerializeField]
        float mFillAmount = 1f;
        [SerializeField]
        int mFillOrigin;

        public Sprite sprite
        {
            get { return mSprite; }
            set { mSprite = value; }
        }

        public Sprite overrideSprite
        {
            get { return mOverrideSprite != null ? mOverrideSprite : mSprite; }
            set { mOverrideSprite = value; }
        }

        public Type type
        {
            get { return mType; }
            set { mType = value; }
        }

        public bool preserveAspect
        {
            get { return mPreserveAspect; }
            set { mPreserveAspect = value; }
        }

        public FillMethod fillMethod
        {
            get { return mFillMethod; }
            set { mFillMethod = value; }
        }

        public float fillAmount
        {
            get { return mFillAmount; }
            set { mFillAmount = Mathf.Clamp01(value); }
        }

        public int fillOrigin
        {
            get { return mFillOrigin; }
            set { mFillOrigin = value; }
        }

        // The sprite's pixel size, scaled by the canvas's 100 reference pixels per unit over the sprite's own.
        public override void SetNativeSize()
        {
            Sprite s = overrideSprite;
            if (s == null)
            {
                return;
            }
            // Example: a 64×32 sprite at 50 pixels per unit gives scale 2 and a size of 128×64,
            // whatever canvas holds the Image. No SetAllDirty follows, unlike Unity's version.
            float scale = 100f / s.pixelsPerUnit;
            RectTransform rt = rectTransform;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(s.rect.width * scale, s.rect.height * scale);
        }

        protected internal override string HostInfo()
        {
            return "sprite=" + NameOf(overrideSprite);
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField]
        Texture mTexture;
        [SerializeField]
        Rect mUVRect = new Rect(0f, 0f, 1f, 1f);

        public Texture texture
        {
            get { return mTexture; }
            set { mTexture = value; }
        }

        public Rect uvRect
        {
            get { return mUVRect; }
            set { mUVRect = value; }
        }

        public override void SetNativeSize()
        {
            if (mTexture == null)
            {
                return;
            }
            RectTransform rt = rectTransform;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(Mathf.Round(mTexture.width * mUVRect.width), Mathf.Round(mTexture.height * mUVRect.height));
        }

        protected internal override string HostInfo()
        {
            return "texture=" + NameOf(mTexture);
        }
    }

    // Measures text without a font: a character is half the font size wide (CJK and full-width ones the whole size),
    // and a line is 1.15 font sizes high times lineSpacing.
    public class Text : MaskableGraphic
    {
        static readonly Regex sRichTag = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>", RegexOptions.IgnoreCase);

        [SerializeField]
        Font mFont;
        [SerializeField]
        string mText = "";
        [SerializeField]
        int mFontSize = 14;
        [SerializeField]
        FontStyle mFontStyle = FontStyle.Normal;
        [SerializeField]
        TextAnchor mAlignment = TextAnchor.UpperLeft;
        [SerializeField]
        bool mRichText = true;
        [SerializeField]
        bool mBestFit;
        [SerializeField]
        HorizontalWrapMode mHorizontalOverflow = HorizontalWrapMode.Wrap;
        [SerializeField]
        VerticalWrapMode mVerticalOverflow = VerticalWrapMode.Truncate;
        [SerializeField]
        float mLineSpacing = 1f;

        public virtual string text
        {
            get { return mText; }
            set { mText = value ?? ""; }
        }

        public Font font
        {
            get { return mFont; }
            set { mFont = value; }
        }

        public int fontSize
        {
            get { return mFontSize; }
            set { mFontSize = value; }
        }

        public FontStyle fontStyle
        {
            get { return mFontStyle; }
            set { mFontStyle = value; }
        }

        public TextAnchor alignment
        {
            get { return mAlignment; }
            set { mAlignment = value; }
        }

        public bool supportRichText
        {
            get { return mRichText; }
            set { mRichText = value; }
        }

        public bool resizeTextForBestFit
        {
            get { return mBestFit; }
            set { mBestFit = value; }
        }

        public HorizontalWrapMode horizontalOverflow
        {
            get { return mHorizontalOverflow; }
            set { mHorizontalOverflow = value; }
        }

        public VerticalWrapMode verticalOverflow
        {
            get { return mVerticalOverflow; }
            set { mVerticalOverflow = value; }
        }

        public float lineSpacing
        {
            get { return mLineSpacing; }
            set { mLineSpacing = value; }
        }

        public virtual float preferredWidth
        {
            get
            {
                float widest = 0f;
                foreach (string line in Shown().Split('\n'))
                {
                    widest = Math.Max(widest, Width(line));
                }
                return widest;
            }
        }

        public virtual float preferredHeight
        {
            get
            {
                string shown = Shown();
                if (shown.Length == 0)
                {
                    return 0f;
                }
                float limit = mHorizontalOverflow == HorizontalWrapMode.Wrap ? rectTransform.rect.width : 0f;
                int lines = 0;
                foreach (string line in shown.Split('\n'))
                {
                    lines += limit > 0f ? WrappedLines(line, limit) : 1;
                }
                return lines * mFontSize * 1.15f * mLineSpacing;
            }
        }

        string Shown()
        {
            return mRichText ? sRichTag.Replace(mText, "") : mText;
        }

        float CharWidth(char c)
        {
            bool wide = (c >= 0x1100 && c <= 0x115F) || (c >= 0x2E80 && c <= 0xA4CF) || (c >= 0xAC00 && c <= 0xD7A3)
                || (c >= 0xF900 && c <= 0xFAFF) || (c >= 0xFE30 && c <= 0xFE4F) || (c >= 0xFF00 && c <= 0xFF60) || (c >= 0xFFE0 && c <= 0xFFE6);
            return mFontSize * (wide ? 1f : 0.5f);
        }

        float Width(string s)
        {
            float w = 0f;
            foreach (char c in s)
            {
                w += CharWidth(c);
            }
            return w;
        }

        // Greedy wrapping: a run of Latin letters moves to the next line whole, other characters break anywhere.
        int WrappedLines(string line, float limit)
        {
            List<string> tokens = new List<string>();
            for (int i = 0; i < line.Length;)
            {
                int j = i + 1;
                if (char.IsLetterOrDigit(line[i]) && CharWidth(line[i]) < mFontSize)
                {
                    while (j < line.Length && char.IsLetterOrDigit(line[j]) && CharWidth(line[j]) < mFontSize)
                    {
                        j++;
                    }
                }
                tokens.Add(line.Substring(i, j - i));
                i = j;
            }
            int lines = 1;
            float x = 0f;
            foreach (string token in tokens)
            {
                float w = Width(token);
                if (x + w <= limit)
                {
                    x += w;
                    continue;
                }
                if (x > 0f)
                {
                    lines++;
                    x = 0f;
                    if (token == " ")
                    {
                        continue;
                    }
                }
                foreach (char c in token)
                {
                    if (x > 0f && x + CharWidth(c) > limit)
                    {
                        lines++;
                        x = 0f;
                    }
                    x += CharWidth(c);
                }
            }
            return lines;
        }

        protected internal override string HostInfo()
        {
            return "text=" + Quote(mText);
        }
    }

    public class Mask : UIBehaviour
    {
        [SerializeField]
        bool mShowMaskGraphic = true;

        public bool showMaskGraphic
        {
            get { return mShowMaskGraphic; }
            set { mShowMaskGraphic = value; }
        }
    }

    /// <summary>
    /// Empty in this stub; Unity's RectMask2D clips its children's graphics to its rect, while here
    /// nothing is clipped.
    /// </summary>
    public class RectMask2D : UIBehaviour
    {
    }

    public class Shadow : UIBehaviour
    {
        [SerializeField]
        Color mEffectColor = new Color(0f, 0f, 0f, 0.5f);
        [SerializeField]
        Vector2 mEffectDistance = new Vector2(1f, -1f);
        [SerializeField]
        bool mUseGraphicAlpha = true;

        public Color effectColor
        {
            get { return mEffectColor; }
            set { mEffectColor = value; }
        }

        public Vector2 effectDistance
        {
            get { return mEffectDistance; }
            set { mEffectDistance = value; }
        }

        public bool useGraphicAlpha
        {
            get { return mUseGraphicAlpha; }
            set { mUseGraphicAlpha = value; }
        }
    }

    /// <summary>
    /// Unity's Outline draws the effect at four offsets around the graphic; this stub adds nothing
    /// to Shadow.
    /// </summary>
    public class Outline : Shadow
    {
    }
}
