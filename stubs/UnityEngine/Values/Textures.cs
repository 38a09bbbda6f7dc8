// Stand-in for the Unity engine: Texture, Texture2D (real RGBA pixels, rows bottom first as in Unity), ImageConversion
// (PNG/JPG through StbImageSharp/StbImageWriteSharp), Sprite and RenderTexture (a blank pixel buffer).
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Texture2D here keeps its pixels in a managed Color32 array, rows bottom first, which
    /// SetPixels, LoadImage and ReadPixels write and GetPixels and EncodeToPNG read. Unlike Unity,
    /// nothing reaches a GPU: a RenderTexture only ever holds transparent black or the color a
    /// Clear put in it, and ReadPixels copies from that array.
    /// </summary>
    public class Texture : Object
    {
        internal int mWidth;
        internal int mHeight;

        public virtual int width
        {
            get { return mWidth; }
            set { throw new NotSupportedException("Texture.width can't be set"); }
        }

        public virtual int height
        {
            get { return mHeight; }
            set { throw new NotSupportedException("Texture.height can't be set"); }
        }

        public TextureWrapMode wrapMode { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public int anisoLevel { get; set; } = 1;

        // The pixels a texture shows now, rows bottom first; null when it has none (a webcam not yet playing).
        internal virtual Color32[] Pixels
        {
            get { return null; }
        }
    }

    public sealed class Texture2D : Texture
    {
        Color32[] mPixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            Allocate(width, height, textureFormat);
            mipmapCount = mipChain ? MipCount(width, height) : 1;
        }

        /// <summary>
        /// The linear flag is ignored in this stub, so colors are stored as given, while Unity uses
        /// it to choose linear rather than sRGB sampling.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear) : this(width, height, textureFormat, mipChain)
        {
        }

        public TextureFormat format { get; private set; }
        public int mipmapCount { get; private set; }

        internal override Color32[] Pixels
        {
            get { return mPixels; }
        }

        static int MipCount(int w, int h)
        {
            int n = 1;
            for (int s = Math.Max(w, h); s > 1; s >>= 1)
            {
                n++;
            }
            return n;
        }

        void Allocate(int w, int h, TextureFormat textureFormat)
        {
            mWidth = w;
            mHeight = h;
            format = textureFormat;
            mPixels = new Color32[w * h];
            Color32 blank = new Color32(205, 205, 205, HasAlpha ? (byte)205 : (byte)255);
            for (int i = 0; i < mPixels.Length; i++)
            {
                mPixels[i] = blank;
            }
        }

        bool HasAlpha
        {
            get { return format != TextureFormat.RGB24 && format != TextureFormat.RGB565 && format != TextureFormat.DXT1 && format != TextureFormat.ETC_RGB4; }
        }

        Color32 Stored(Color32 c)
        {
            if (!HasAlpha)
            {
                c.a = 255;
            }
            return c;
        }

        int Index(int x, int y)
        {
            if (wrapMode == TextureWrapMode.Repeat)
            {
                x = ((x % mWidth) + mWidth) % mWidth;
                y = ((y % mHeight) + mHeight) % mHeight;
            }
            else
            {
                x = Mathf.Clamp(x, 0, mWidth - 1);
                y = Mathf.Clamp(y, 0, mHeight - 1);
            }
            return y * mWidth + x;
        }

        public Color GetPixel(int x, int y)
        {
            return mPixels[Index(x, y)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            mPixels[Index(x, y)] = Stored(color);
        }

        public Color[] GetPixels()
        {
            return GetPixels(0, 0, mWidth, mHeight);
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Color[] result = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
            {
                for (int col = 0; col < blockWidth; col++)
                {
                    result[row * blockWidth + col] = mPixels[(y + row) * mWidth + x + col];
                }
            }
            return result;
        }

        public Color32[] GetPixels32()
        {
            return (Color32[])mPixels.Clone();
        }

        /// <summary>
        /// The mip level is ignored in this stub and the full-size pixels come back, unlike Unity,
        /// which returns the pixels of that smaller level.
        /// </summary>
        public Color32[] GetPixels32(int miplevel)
        {
            return GetPixels32();
        }

        public void SetPixels(Color[] colors)
        {
            SetPixels(0, 0, mWidth, mHeight, colors);
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            if (colors.Length < blockWidth * blockHeight)
            {
                throw new ArgumentException("Array size must be at least width*height");
            }
            for (int row = 0; row < blockHeight; row++)
            {
                for (int col = 0; col < blockWidth; col++)
                {
                    mPixels[(y + row) * mWidth + x + col] = Stored(colors[row * blockWidth + col]);
                }
            }
        }

        public void SetPixels32(Color32[] colors)
        {
            if (colors.Length < mPixels.Length)
            {
                throw new ArgumentException("Array size must be at least width*height");
            }
            for (int i = 0; i < mPixels.Length; i++)
            {
                mPixels[i] = Stored(colors[i]);
            }
        }

        /// <summary>
        /// The mip level is ignored here, so the full-size level is always written, while Unity
        /// writes the given level.
        /// </summary>
        public void SetPixels32(Color32[] colors, int miplevel)
        {
            SetPixels32(colors);
        }

        /// <summary>
        /// An empty body in this stub, because writes already land in mPixels; Unity's Apply
        /// uploads the pixels to the GPU and, by default, rebuilds the mipmaps.
        /// </summary>
        public void Apply()
        {
        }

        public void Apply(bool updateMipmaps)
        {
        }

        /// <summary>
        /// makeNoLongerReadable is ignored here, so the pixels stay readable, whereas in Unity
        /// later pixel reads on such a texture fail.
        /// </summary>
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable)
        {
        }

        // As in Unity, the contents after a resize are undefined (here: blank).
        public bool Resize(int width, int height)
        {
            Allocate(width, height, format);
            return true;
        }

        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap)
        {
            Allocate(width, height, format);
            mipmapCount = hasMipMap ? MipCount(width, height) : 1;
            return true;
        }

        // Reads from RenderTexture.active (the screen when none: black, nothing is drawn); rect's origin is bottom left.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture rt = RenderTexture.active;
            int sx = (int)source.x;
            int sy = (int)source.y;
            int w = (int)source.width;
            int h = (int)source.height;
            for (int row = 0; row < h; row++)
            {
                for (int col = 0; col < w; col++)
                {
                    int tx = destX + col;
                    int ty = destY + row;
                    if (tx < 0 || ty < 0 || tx >= mWidth || ty >= mHeight)
                    {
                        continue;
                    }
                    Color32 c = new Color32(0, 0, 0, 255);
                    if (rt != null)
                    {
                        int rx = sx + col;
                        int ry = sy + row;
                        if (rx >= 0 && ry >= 0 && rx < rt.width && ry < rt.height)
                        {
                            c = rt.Pixels[ry * rt.width + rx];
                        }
                    }
                    mPixels[ty * mWidth + tx] = Stored(c);
                }
            }
        }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            ReadPixels(source, destX, destY);
        }

        internal bool Load(byte[] data)
        {
            int w, h;
            bool alpha;
            Color32[] pixels = ImageCodec.Decode(data, out w, out h, out alpha);
            if (pixels == null)
            {
                // Unity shows a small question-mark image for data it cannot read.
                Allocate(8, 8, TextureFormat.RGBA32);
                for (int i = 0; i < mPixels.Length; i++)
                {
                    mPixels[i] = (i / 8 + i) % 2 == 0 ? new Color32(255, 0, 0, 255) : new Color32(255, 255, 255, 255);
                }
                return false;
            }
            mWidth = w;
            mHeight = h;
            format = alpha ? TextureFormat.ARGB32 : TextureFormat.RGB24;
            mPixels = pixels;
            mipmapCount = mipmapCount > 1 ? MipCount(w, h) : 1;
            return true;
        }

        internal byte[] Encode(bool jpg, int quality)
        {
            return ImageCodec.Encode(mPixels, mWidth, mHeight, HasAlpha && !jpg, jpg, quality);
        }
    }

    public static class ImageConversion
    {
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            return tex.Load(data);
        }

        /// <summary>
        /// markNonReadable is ignored in this stub, so the loaded pixels stay readable, unlike
        /// Unity.
        /// </summary>
        public static bool LoadImage(this Texture2D tex, byte[] data, bool markNonReadable)
        {
            return tex.Load(data);
        }

        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            return tex.Encode(false, 0);
        }

        public static byte[] EncodeToJPG(this Texture2D tex)
        {
            return tex.Encode(true, 75);
        }

        public static byte[] EncodeToJPG(this Texture2D tex, int quality)
        {
            return tex.Encode(true, Mathf.Clamp(quality, 1, 100));
        }
    }

    // PNG/JPG <-> Color32 rows bottom first.
    internal static class ImageCodec
    {
        public static Color32[] Decode(byte[] data, out int width, out int height, out bool alpha)
        {
            width = 0;
            height = 0;
            alpha = false;
            if (data == null || data.Length == 0)
            {
                return null;
            }
            StbImageSharp.ImageResult image;
            try
            {
                image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            }
            catch (Exception)
            {
                return null;
            }
            width = image.Width;
            height = image.Height;
            alpha = image.SourceComp == StbImageSharp.ColorComponents.RedGreenBlueAlpha || image.SourceComp == StbImageSharp.ColorComponents.GreyAlpha;
            Color32[] pixels = new Color32[width * height];
            byte[] src = image.Data;
            for (int row = 0; row < height; row++)
            {
                int from = (height - 1 - row) * width * 4;
                for (int col = 0; col < width; col++)
                {
                    int i = from + col * 4;
                    pixels[row * width + col] = new Color32(src[i], src[i + 1], src[i + 2], src[i + 3]);
                }
            }
            return pixels;
        }

        public static byte[] Encode(Color32[] pixels, int width, int height, bool alpha, bool jpg, int quality)
        {
            int comps = alpha ? 4 : 3;
            byte[] raw = new byte[width * height * comps];
            for (int row = 0; row < height; row++)
            {
                int to = (height - 1 - row) * width * comps;
                for (int col = 0; col < width; col++)
                {
                    Color32 c = pixels[row * width + col];
                    int i = to + col * comps;
                    raw[i] = c.r;
                    raw[i + 1] = c.g;
                    raw[i + 2] = c.b;
                    if (alpha)
                    {
                        raw[i + 3] = c.a;
                    }
                }
            }
            StbImageWriteSharp.ColorComponents components = alpha ? StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha : StbImageWriteSharp.ColorComponents.RedGreenBlue;
            using (MemoryStream stream = new MemoryStream())
            {
                StbImageWriteSharp.ImageWriter writer = new StbImageWriteSharp.ImageWriter();
                if (jpg)
                {
                    writer.WriteJpg(raw, width, height, components, stream, quality);
                }
                else
                {
                    writer.WritePng(raw, width, height, components, stream);
                }
                return stream.ToArray();
            }
        }

        public static Color32[] Blank(int width, int height, Color32 color)
        {
            Color32[] pixels = new Color32[width * height];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = color;
            }
            return pixels;
        }
    }

    public sealed class Sprite : Object
    {
        Sprite()
        {
        }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }
        public float pixelsPerUnit { get; private set; }
        public Vector4 border { get { return Vector4.zero; } }
        public bool packed { get { return false; } }

        // In pixels from the rect's bottom-left corner, as in Unity.
        public Vector2 pivot { get; private set; }

        public Bounds bounds
        {
            get
            {
                Vector2 size = rect.size / pixelsPerUnit;
                Vector2 center = (rect.size * 0.5f - pivot) / pixelsPerUnit;
                return new Bounds(new Vector3(center.x, center.y, 0f), new Vector3(size.x, size.y, 0f));
            }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            if (texture == null)
            {
                throw new ArgumentNullException("texture");
            }
            if (rect.x < 0f || rect.y < 0f || rect.xMax > texture.width || rect.yMax > texture.height)
            {
                throw new ArgumentException("Could not create sprite (" + rect.x + ", " + rect.y + ", " + rect.width + ", " + rect.height + ") from a " + texture.width + "x" + texture.height + " texture.");
            }
            Sprite sprite = new Sprite();
            sprite.texture = texture;
            sprite.rect = rect;
            sprite.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            sprite.pixelsPerUnit = pixelsPerUnit;
            sprite.name = texture.name;
            return sprite;
        }
    }

    public class RenderTexture : Texture
    {
        Color32[] mPixels;
        bool mCreated;

        public RenderTexture(int width, int height, int depth)
        {
            mWidth = width;
            mHeight = height;
            this.depth = depth;
        }

        public static RenderTexture active { get; set; }

        public int depth { get; set; }

        public override int width
        {
            get { return mWidth; }
            set { mWidth = value; mPixels = null; }
        }

        public override int height
        {
            get { return mHeight; }
            set { mHeight = value; mPixels = null; }
        }

        internal override Color32[] Pixels
        {
            get
            {
                Create();
                return mPixels;
            }
        }

        public bool Create()
        {
            if (mPixels == null || mPixels.Length != mWidth * mHeight)
            {
                mPixels = ImageCodec.Blank(mWidth, mHeight, new Color32(0, 0, 0, 0));
            }
            mCreated = true;
            return true;
        }

        public bool IsCreated()
        {
            return mCreated;
        }

        public void Release()
        {
            mPixels = null;
            mCreated = false;
        }

        // What a camera's clear leaves: nothing is drawn on top.
        internal void Clear(Color color)
        {
            Create();
            Color32 c = color;
            for (int i = 0; i < mPixels.Length; i++)
            {
                mPixels[i] = c;
            }
        }
    }
}
