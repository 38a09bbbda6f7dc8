/*
 * Opens the gallery by calling the static show method of the Android plugin class with the title,
 * output name and size limit, then releases the Java class handle.
 */
namespace RalviTor.Utils.PTImgPicker {
    using UnityEngine;

    class PickerAndroid : IPicker {
        private static readonly string PickerClass = "com.mirenor.ralvitor.imgpicker.PTImgPicker";

        public void Show(string title, string outputFileName, int maxSize) {
            using (AndroidJavaClass picker = new AndroidJavaClass(PickerClass)) 
            {
                 picker.CallStatic("show", title, outputFileName, maxSize);
            }
        }
    }
}
