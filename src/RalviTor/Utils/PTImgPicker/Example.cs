/*
 * Demo wiring for the picker. Start hooks the pick callback, the Pick button opens the gallery,
 * the picked path is loaded into a texture, and OnGUI draws that texture at its native size from
 * the top-left corner every frame.
 */
namespace RalviTor.Utils.PTImgPicker
{
    using UnityEngine;


    public class Example : MonoBehaviour {

        private Texture2D resultImg;

        private PTImagePicker imagePicker;

        void Start() {
            // Assigning with = replaces any handler registered earlier.
            PTImagePicker.Instance.PickCompleted = OnPickComplete;
        }

        private void OnPickComplete(string path) {
            Debug.Log(path + ">>>>>>");
            PTImagePicker.Instance.LoadPickedImage(path, OnLoadComplete);
        }

        void OnLoadComplete(Texture2D texture) {
            resultImg = texture;
        }

        void OnGUI() {

            if (resultImg != null) {
                GUI.DrawTexture(new Rect(0, 0, resultImg.width, resultImg.height), resultImg);
            }

            if (GUI.Button(new Rect(100, 100, 200, 100), "Pick")) {
                PTImagePicker.Instance.Show();
            }         
        }

        // Update is called once per frame
        void Update() {

        }
    }
}
