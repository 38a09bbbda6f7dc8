// Stand-in for the Android Java side of RalviTor.Core.PTUniInterface (com.mirenor.ralvitor.core.PTUniInterface):
// permissions are granted; dialogs, settings pages and store links are recorded in Calls, and a shown dialog waits
// for Press(button), which answers it through GameObject.Find(receiver).SendMessage(method, "0"|"1") as the Java
// side's UnitySendMessage does; saved photos go to {persistentDataPath}/DCIM/.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace AndroidJava
{
    [AndroidJavaStandIn("com.mirenor.ralvitor.core.PTUniInterface")]
    public class PTUniInterface
    {
        public class Dialog
        {
            public string Receiver;
            public string Method;
            public string Title;
            public string Message;
            public string Ok;
            public string Cancel;
            public bool Answered;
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
            Dialogs.Add(new Dialog { Receiver = receiver, Method = method, Title = title, Message = message, Ok = ok, Cancel = cancel });
            Record("showDialog " + title + " | " + message + " | " + ok + (cancel == null ? "" : " | " + cancel));
        }

        // The user taps a button of the last unanswered dialog: 0 = ok, 1 = cancel. False when none is waiting.
        public static bool Press(int button)
        {
            for (int i = Dialogs.Count - 1; i >= 0; i--)
            {
                Dialog dialog = Dialogs[i];
                if (!dialog.Answered)
                {
                    dialog.Answered = true;
                    Record("press " + (button == 0 ? dialog.Ok : dialog.Cancel));
                    GameObject.Find(dialog.Receiver).SendMessage(dialog.Method, button.ToString());
                    return true;
                }
            }
            return false;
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
