// Stand-in for the Android album picker com.mirenor.ralvitor.imgpicker.PTImgPicker: the picked image is the file
// named by UNITY_ALBUM_IMAGE, copied to {persistentDataPath}/{outputFileName}{extension} and reported to the
// "PTImagePicker" object's OnPickComplete(path); with no such file it reports OnPickFailure.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace AndroidJava
{
    [AndroidJavaStandIn("com.mirenor.ralvitor.imgpicker.PTImgPicker")]
    public class PTImgPicker
    {
        public static readonly List<string> Calls = new List<string>();

        public static void show(string title, string outputFileName, int maxSize)
        {
            Calls.Add("show " + title + " " + outputFileName + " " + maxSize);
            GameObject receiver = GameObject.Find("PTImagePicker");
            string album = Environment.GetEnvironmentVariable("UNITY_ALBUM_IMAGE");
            if (string.IsNullOrEmpty(album) || !File.Exists(album))
            {
                Debug.Log("[Android PTImgPicker] no album image (UNITY_ALBUM_IMAGE)");
                receiver.SendMessage("OnPickFailure", "no image picked");
                return;
            }
            string path = Path.Combine(Application.persistentDataPath, outputFileName + Path.GetExtension(album));
            File.Copy(album, path, true);
            Debug.Log("[Android PTImgPicker] picked " + album);
            receiver.SendMessage("OnPickComplete", path);
        }
    }
}
