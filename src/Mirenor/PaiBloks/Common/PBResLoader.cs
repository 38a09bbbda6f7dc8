// Loads the 3D build scenes' assets (block prefabs, thumbs, textures, model configs, block_db), all held by one loader until Release.
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks.Common
{
    public class PBResLoader : PTSingleton<PBResLoader>
    {
        private ResLoader mResLoader;

        private ResLoader Loader
        {
            get { return mResLoader ?? (mResLoader = ResLoader.Allocate()); }
        }

        public T Load<T>(string assetName) where T : Object
        {
            return Loader.LoadSync<T>(assetName);
        }

        public T Load<T>(string bundleName, string assetName) where T : Object
        {
            return Loader.LoadSync<T>(bundleName, assetName);
        }

        public void Release()
        {
            mResLoader?.Recycle2Cache();
            mResLoader = null;
        }
    }
}
