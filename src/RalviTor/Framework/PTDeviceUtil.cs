// Screen classes by aspect ratio (long side over short side): pads up to 1.5 (4:3, 3:2), phones above it
// (16:10, 16:9), and long phones above 1.9 (18:9 and longer, e.g. 19.5:9 = 2.17).
using System;
using UnityEngine;

namespace RalviTor.Framework
{
    public static class PTDeviceUtil
    {
        private static float Aspect
        {
            get { return (float)Math.Max(Screen.width, Screen.height) / Math.Min(Screen.width, Screen.height); }
        }

        public static bool PadResolution()
        {
            return Aspect <= 1.5f;
        }

        public static bool PhoneResolution()
        {
            return Aspect > 1.5f && Aspect <= 1.9f;
        }

        public static bool Phone217Resolution()
        {
            return Aspect > 1.9f;
        }
    }
}
