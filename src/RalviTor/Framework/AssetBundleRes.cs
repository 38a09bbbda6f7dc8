// One asset bundle folder, opened on first use; the loaders that load from it retain it, and it is
// unloaded when the last of them releases it (opened again when next used).
using UnityEngine;

namespace RalviTor.Framework
{
    public class AssetBundleRes : RefCounter
    {
        private AssetBundle mAssetBundle;

        public AssetBundleRes(string bundleName, string folder)
        {
            BundleName = bundleName;
            Folder = folder;
        }

        public string BundleName { get; private set; }

        public string Folder { get; private set; }

        public AssetBundle assetBundle
        {
            get
            {
                if (mAssetBundle == null)
                {
                    mAssetBundle = AssetBundle.LoadFromFile(Folder);
                }
                return mAssetBundle;
            }
        }

        // Loaded assets stay valid (Unload(false)).
        public void Unload()
        {
            if (mAssetBundle != null)
            {
                mAssetBundle.Unload(false);
                mAssetBundle = null;
            }
        }

        protected override void OnZeroRef()
        {
            Unload();
        }
    }
}
