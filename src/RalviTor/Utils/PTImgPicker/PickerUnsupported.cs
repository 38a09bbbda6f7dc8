/*
 * Fallback picker that only logs an error and, if a GameObject named Unimgpicker exists, sends it
 * an OnFailure message with the same text.
 */
namespace RalviTor.Utils.PTImgPicker {
    using UnityEngine;


    class PickerUnsupported : IPicker {
        public void Show(string title, string outputFileName, int maxSize) {
            string msg = "Unimgpicker is not supported on this platform.";
            Debug.LogError(msg);
            GameObject gameObjct = GameObject.Find("Unimgpicker");
            if (gameObjct != null) {
                gameObjct.SendMessage("OnFailure", msg);
            }
        }
    }
}
