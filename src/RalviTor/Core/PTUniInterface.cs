// The phone's native services through the Java class com.mirenor.ralvitor.core.PTUniInterface: dialogs, camera
// and album permissions, the app version, saving a photo to the album. A dialog answers by
// UnitySendMessage("PTUniInterface", "OnDialogButton", "0" for its ok button, "1" for cancel).
using System;
using UnityEngine;

namespace RalviTor.Core
{
    /// <summary>
    /// A MonoBehaviour only so that one instance, on a named GameObject, can receive the Java
    /// dialog reply; every public member is a static wrapper around a static method of the Java
    /// class.
    /// </summary>
    public class PTUniInterface : MonoBehaviour
    {
        private const string JAVA_CLASS = "com.mirenor.ralvitor.core.PTUniInterface";
        private const string CAMERA_PERMISSION = "android.permission.CAMERA";
        private const string ALBUM_PERMISSION = "android.permission.READ_EXTERNAL_STORAGE";

        /// <summary>
        /// Created by the first ShowDialog and kept across scene loads by DontDestroyOnLoad, so
        /// every dialog shares this one receiver and its callbacks.
        /// </summary>
        private static PTUniInterface sReceiver;

        private Action mOnOk;
        private Action mOnCancel;

        public static void ShowSystemAlertWithConfirm(string title, string message, string ok, Action onOk)
        {
            // A null cancel text and a null cancel callback give a dialog with only the ok button.
            ShowDialog(title, message, ok, null, onOk, null);
        }

        public static void ShowNewAppVersionInAppStore(string url, string title, string ok, string cancel, Action onOk, Action onCancel)
        {
            // The message is empty; on ok the URL is opened first and onOk runs after it.
            ShowDialog(title, "", ok, cancel, () =>
            {
                CallStatic("openUrl", url);
                onOk();
            }, onCancel);
        }

        public static void ShowNewAppVersionInAppStoreForeceUpdate(string url, string title, string ok, Action onOk)
        {
            ShowDialog(title, "", ok, null, () =>
            {
                CallStatic("openUrl", url);
                onOk();
            }, null);
        }

        public static bool HasCameraPermission()
        {
            return CallStatic<bool>("hasPermission", CAMERA_PERMISSION);
        }

        public static bool HasAlbumPermission()
        {
            return CallStatic<bool>("hasPermission", ALBUM_PERMISSION);
        }

        // The Java side asks with hint and the two buttons, and opens the app's settings on confirm.
        public static void GotoCameraPermissionSettingView(string hint, string confirm, string cancel)
        {
            CallStatic("gotoPermissionSetting", CAMERA_PERMISSION, hint, confirm, cancel);
        }

        public static void GotoAlbumPermissionSetting(string hint, string confirm, string cancel)
        {
            CallStatic("gotoPermissionSetting", ALBUM_PERMISSION, hint, confirm, cancel);
        }

        public static string GetAppVersion()
        {
            return CallStatic<string>("getAppVersion");
        }

        public static void SavePhotoToAlbum(string fileName, byte[] bytes, int length)
        {
            CallStatic("savePhotoToAlbum", fileName, bytes, length);
        }

        private static void ShowDialog(string title, string message, string ok, string cancel, Action onOk, Action onCancel)
        {
            if (sReceiver == null)
            {
                GameObject receiverObj = new GameObject("PTUniInterface");
                DontDestroyOnLoad(receiverObj);
                sReceiver = receiverObj.AddComponent<PTUniInterface>();
            }
            // Only one pair of callbacks is held, so showing a second dialog before the first is
            // answered replaces them, and the first dialog's answer then runs the second dialog's
            // callbacks.
            sReceiver.mOnOk = onOk;
            sReceiver.mOnCancel = onCancel;
            CallStatic("showDialog", sReceiver.gameObject.name, "OnDialogButton", title, message, ok, cancel);
        }

        private void OnDialogButton(string button)
        {
            // Any reply other than "0" selects the cancel callback, which is null for one-button
            // dialogs, so then nothing runs.
            Action action = button == "0" ? mOnOk : mOnCancel;
            // Cleared before the callback runs, so a callback that opens another dialog keeps the
            // callbacks it just set, and a repeated reply runs nothing.
            mOnOk = null;
            mOnCancel = null;
            if (action != null)
            {
                action();
            }
        }

        private static void CallStatic(string method, params object[] args)
        {
            // Each call creates a new AndroidJavaClass, and the using block disposes it
            // afterwards, releasing its Java reference.
            using (AndroidJavaClass java = new AndroidJavaClass(JAVA_CLASS))
            {
                java.CallStatic(method, args);
            }
        }

        private static T CallStatic<T>(string method, params object[] args)
        {
            using (AndroidJavaClass java = new AndroidJavaClass(JAVA_CLASS))
            {
                return java.CallStatic<T>(method, args);
            }
        }
    }
}
