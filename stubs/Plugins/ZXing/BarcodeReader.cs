// Stand-in for the Unity build of ZXing's BarcodeReader: decodes Color32 pixels with ZXing.Net's generic reader.
using UnityEngine;

namespace ZXing
{
    public class BarcodeReader : BarcodeReaderGeneric
    {
        public Result Decode(Color32[] colors, int width, int height)
        {
            byte[] rgba = new byte[colors.Length * 4];
            for (int i = 0; i < colors.Length; i++)
            {
                rgba[i * 4] = colors[i].r;
                rgba[i * 4 + 1] = colors[i].g;
                rgba[i * 4 + 2] = colors[i].b;
                rgba[i * 4 + 3] = colors[i].a;
            }
            return Decode(rgba, width, height, RGBLuminanceSource.BitmapFormat.RGBA32);
        }
    }
}
