/*
 * Startup advert screen. Start loads "advertise.bin" from the asset bundle location into the
 * attached RawImage, then initializes the audio manager and shows the app loader.
 */
using UnityEngine;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class GameAdvertise : MonoBehaviour
    {
        [SerializeField]
        public AppLoader AppLoader;
        void Start()
        {
            var image = GetComponent<UnityEngine.UI.RawImage>();

            var advertiseUrl = PTFrameworkConfigData.AssetBundleName2Url("advertise.bin");
            var loadUrl = advertiseUrl;
            if (PlatformHelper.IsEditor || PlatformHelper.IsiOS)
            {
                loadUrl = "file://" + advertiseUrl;
            }
            else if (PlatformHelper.IsAndroid && !loadUrl.Contains("file://"))
            {
                loadUrl = "file://" + advertiseUrl;
            }
            Debug.Log(loadUrl);
            var www = new WWW(loadUrl);

            // Blocks the main thread until the download finishes. On error the image keeps its
            // current texture.
            while (!www.isDone)
            {
            }
            if (string.IsNullOrEmpty(www.error))
            {
                image.texture = www.texture;
            }
            www.Dispose();
           
            AudioManager.Instance.Init();
            this.AppLoader.gameObject.Show();
        }
    }
}
