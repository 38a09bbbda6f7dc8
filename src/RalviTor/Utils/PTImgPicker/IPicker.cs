// A platform's album picker: shows the album and reports the picked image to PTImagePicker.
namespace RalviTor.Utils.PTImgPicker {
    interface IPicker {
        void Show(string title, string outputFileName, int maxSize);
    }
}
