using UnityEngine;
using Mirenor.PaiBloks;


namespace Mirenor.PaiBloks
{
    public class PlatformHelper
    {
        public static bool IsAndroid
        {
            get
            {
                bool isAndroid = false;
                
#if mirenor_release || UNITY_ANDROID
                isAndroid = true;
#endif
                return isAndroid;
            }
        }

        public static bool IsEditor
        {
            get
            {
                bool isEditor = false;
#if UNITY_EDITOR
                isEditor = true;
#endif
                return isEditor;
            }
        }
        public static bool IsiOS
        {
            get
            {
                bool isIOS = false;
#if UNITY_IPHONE
                isIOS = true;
#endif
                return isIOS;
            }
        }

        public static bool IsIPhone {
            get {
                bool isPhone = false;
#if UNITY_IPHONE
                isPhone = true;
#endif
                return isPhone;
    }
        }

        public PlatformHelper()
        {
        }
    }
}
