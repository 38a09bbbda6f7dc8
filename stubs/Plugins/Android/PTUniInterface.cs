// Stand-in for the Android Java side of RalviTor.Core.PTUniInterface (com.mirenor.ralvitor.core.PTUniInterface):
// permissions are granted; dialogs, settings pages and store links are recorded in Calls; a shown dialog is a native
// window over the app (the host's `show` lists it) that waits for `tap` of a button's text, which answers it through
// GameObject.Find(receiver).SendMessage(method, "0"|"1") as the Java side's UnitySendMessage does; saved photos go to
// {persistentDataPath}/DCIM/.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace AndroidJava
{
    [AndroidJavaStandIn("com.mirenor.ralvitor.core.PTUniInterface")]
    public class PTUniInterface
    {
        public class Dialog : INativeWindow
        {
            public string Receiver;
            public string Method;
            public string Title;
            public string Message;
            public string Ok;
            public string Cancel;
            public bool Answered;

            public string HostInfo()
            {
                return Answered ? null : Title + (Message == "" ? "" : " | " + Message) + " | [" + Ok + "]" + (Cancel == null ? "" : " [" + Cancel + "]");
            }

            // The user taps the button of that text: ok answers 0, cancel 1.
            public bool Press(string button)
            {
                if (Answered || button != Ok && button != Cancel)
                {
                    return false;
                }
                Answered = true;
                Record("press " + button);
                GameObject.Find(Receiver).SendMessage(Method, button == Ok ? "0" : "1");
                return true;
            }
        }

        public static readonly List<string> Calls = new List<string>();
        public static readonly List<Dialog> Dialogs = new List<Dialog>();

        static void Record(string call)
        {
            Calls.Add(call);
            Debug.Log("[Android PTUniInterface] " + call);
        }

        // cancel is null for a dialog with one button.
        public static void showDialog(string receiver, string method, string title, string message, string ok, string cancel)
        {
            Dialog dialog = new Dialog { Receiver = receiver, Method = method, Title = title, Message = message, Ok = ok, Cancel = cancel };
            Dialogs.Add(dialog);
            PlayerLoop.OpenNativeWindow(dialog);
            Record("showDialog " + title + " | " + message + " | " + ok + (cancel == null ? "" : " | " + cancel));
        }

        public static bool hasPermission(string permission)
        {
            Record("hasPermission " + permission);
            return true;
        }

        public static void gotoPermissionSetting(string permission, string hint, string confirm, string cancel)
        {
            Record("gotoPermissionSetting " + permission + " | " + hint + " | " + confirm + " | " + cancel);
        }

        public static void openUrl(string url)
        {
            Record("openUrl " + url);
        }

        public static string getAppVersion()
        {
            return Application.version;
        }

        public static void savePhotoToAlbum(string fileName, byte[] bytes, int length)
        {
            string folder = Path.Combine(Application.persistentDataPath, "DCIM");
            Directory.CreateDirectory(folder);
            using (FileStream file = File.Create(Path.Combine(folder, fileName)))
            {
                file.Write(bytes, 0, length);
            }
            Record("savePhotoToAlbum " + fileName + " " + length);
        }
    }
}
