// The Android activity's own calls through the Java class com.mirenor.ralvitor.PTAndroidInterface: the kind of
// device ("Paibot", "Paipad" or another) and activity methods called by name.
using RalviTor.Framework;
using UnityEngine;

namespace RalviTor
{
    public class PTAndroidInterface : PTSingleton<PTAndroidInterface>
    {
        private const string JAVA_CLASS = "com.mirenor.ralvitor.PTAndroidInterface";

        private PTAndroidInterface()
        {
        }

        public string GetPTDeviceType()
        {
            using (AndroidJavaClass java = new AndroidJavaClass(JAVA_CLASS))
            {
                return java.CallStatic<string>("getPTDeviceType");
            }
        }

        public void CallMethod(string methodName)
        {
            using (AndroidJavaClass java = new AndroidJavaClass(JAVA_CLASS))
            {
                java.CallStatic(methodName);
            }
        }
    }
}
