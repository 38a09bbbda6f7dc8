// Loads assets from the bundles that ResMgr indexed, by asset name alone (whichever bundle holds it) or by
// bundle and asset name, ignoring case; it retains each bundle it loads from until Recycle2Cache.
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace RalviTor.Framework
{
    public class ResLoader
    {
        private readonly List<AssetBundleRes> mRetainedBundles = new List<AssetBundleRes>();

        // The optional argument (some callers pass null) plays no part in loading.
        public static ResLoader Allocate(string name = null)
        {
            return new ResLoader();
        }

        public T LoadSync<T>(string assetName) where T : Object
        {
            List<AssetBundleRes> bundles = PTMonoSingleton<ResMgr>.Instance.FindBundles(assetName);
            if (bundles != null)
            {
                foreach (AssetBundleRes res in bundles)
                {
                    T asset = Load<T>(res, assetName);
                    if (asset != null)
                    {
                        return asset;
                    }
                }
            }
            Debug.LogWarning("ResLoader: no " + typeof(T).Name + " named " + assetName);
            return null;
        }

        public T LoadSync<T>(string bundleName, string assetName) where T : Object
        {
            AssetBundleRes res = PTMonoSingleton<ResMgr>.Instance.GetRes<AssetBundleRes>(bundleName);
            T asset = res == null ? null : Load<T>(res, assetName);
            List<AssetBundleRes> bundles = PTMonoSingleton<ResMgr>.Instance.FindBundles(assetName);
            for (int i = 0; asset == null && bundles != null && i < bundles.Count; i++)
            {
                if (string.Equals(bundles[i].BundleName, bundleName, System.StringComparison.OrdinalIgnoreCase))
                {
                    asset = Load<T>(bundles[i], assetName);
                }
            }
            if (asset == null)
            {
                Debug.LogWarning("ResLoader: no " + typeof(T).Name + " named " + assetName + " in bundle " + bundleName);
            }
            return asset;
        }

        public Object LoadSync(string assetName)
        {
            return LoadSync<Object>(assetName);
        }

        public Sprite LoadSprite(string spriteName)
        {
            return LoadSync<Sprite>(spriteName);
        }

        public Sprite LoadSprite(string bundleName, string spriteName)
        {
            return LoadSync<Sprite>(bundleName, spriteName);
        }

        // Releases the bundles this loader used; the loader can go on loading afterwards.
        public void Recycle2Cache()
        {
            foreach (AssetBundleRes res in mRetainedBundles)
            {
                res.Release(this);
            }
            mRetainedBundles.Clear();
        }

        private T Load<T>(AssetBundleRes res, string assetName) where T : Object
        {
            if (!mRetainedBundles.Contains(res))
            {
                res.Retain(this);
                mRetainedBundles.Add(res);
            }
            return res.assetBundle.LoadAsset<T>(assetName);
        }
    }
}
