/*
 * A single MonoBehaviour starts the gallery picker, receives its result messages and loads a
 * picked file into a Texture2D. Instance creates it lazily on a new GameObject. Callbacks arrive
 * at OnPickComplete or OnPickFailure and are forwarded to the public delegates, after which
 * callers pass the path to LoadPickedImage.
 */
namespace RalviTor.Utils.PTImgPicker {
    using UnityEngine;
    using System.Collections;

    //
    // Mono behaviour wrapper class for the image picker API
    // This is attached to a GameObject named "PTImagePicker"
    //
    public class PTImagePicker : MonoBehaviour {

        public System.Action<string> PickCompleted;
        public System.Action<string> PickFailed;

        private static PTImagePicker mInstance;

        public static PTImagePicker Instance {
            get {
                if (mInstance == null) {
                    GameObject unimgpicker = new GameObject("PTImagePicker");
                    mInstance = unimgpicker.AddComponent<PTImagePicker>();
                }

                return mInstance;
            }
        }

        public void Dispose() {
            GameObject.Destroy(gameObject);
        }

        void OnDestroy() {
            // Clearing the static reference lets the next Instance access build a fresh GameObject
            // instead of returning a destroyed component.
            mInstance = null;
        }


        /// <summary>
        /// This is always the Android implementation, so Show goes through the Android Java class
        /// on every platform.
        /// </summary>
        private IPicker picker = new PickerAndroid();

        //
        // This kicks off the workflow
        //
        public void Show(string title, string outputFileName, int maxSize) {
            picker.Show(title, outputFileName, maxSize);
        }

        public void Show() {
            picker.Show("PickImage", "ptimagepicker", 1024);
        }

        //
        // Once an image has been picked, it can be loaded
        // as a Texture2D with this function
        //
        public void LoadPickedImage(string path, System.Action<Texture2D> onLoadComplete) {
            StartCoroutine(LoadTexture(path, onLoadComplete));
        }

        public IEnumerator LoadTexture(string path, System.Action<Texture2D> onLoadComplete) {
            // LoadImage seems to only work on local file paths
            string url = "file://" + path;
            WWW www = new WWW(url);
            // Yielding the WWW suspends the coroutine until the file read finishes, so the
            // callback always runs on a later frame.
            yield return www;
            // Each read of www.texture makes a new Texture2D, so it is read once, and only after a
            // successful read; the request is then disposed.
            Texture2D texture = www.error == null ? www.texture : null;
            www.Dispose();
            // A read error and an undecodable file both hand null to the caller.
            if (texture == null) {
                Debug.LogError("Failed to load texture url:" + url);
                onLoadComplete(null);
            } else {
                onLoadComplete(texture);
            }
        }

        //
        // Callback from Java to Unity upon image pick completion
        // The path parameter specifies the local file path of the
        // saved image. If it's the empty string, no image was picked
        //
        void OnPickComplete(string path) {
            if (PickCompleted != null)
                PickCompleted(path);
        }

        //主要用于统计图片加载错误
        void OnPickFailure(string message) {
            if (PickFailed != null)
                PickFailed(message);
        }
    }
}
