// Indexes the asset bundles: one folder per bundle under {persistentDataPath}/AssetBundles/Android/ (hot-updated,
// these win) and {streamingAssetsPath}/AssetBundles/Android/, and which bundles hold an asset of a given name.
// Bundle and asset names are matched ignoring case.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RalviTor.Framework
{
    public class ResMgr : PTMonoSingleton<ResMgr>
    {
        private Dictionary<string, AssetBundleRes> mBundles = new Dictionary<string, AssetBundleRes>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<AssetBundleRes>> mAssetIndex = new Dictionary<string, List<AssetBundleRes>>(StringComparer.OrdinalIgnoreCase);

        // Can run again (after a hot update): bundles already opened from the same folder are kept.
        public void InitResMgr()
        {
            Dictionary<string, AssetBundleRes> oldBundles = new Dictionary<string, AssetBundleRes>();
            foreach (List<AssetBundleRes> list in mAssetIndex.Values)
            {
                list.ForEach(r => oldBundles[r.Folder] = r);
            }
            mBundles = new Dictionary<string, AssetBundleRes>(StringComparer.OrdinalIgnoreCase);
            mAssetIndex.Clear();
            AddBundles(FilePath.PersistentDataPath + PTFrameworkConfigData.AB_RELATIVE_PATH, oldBundles);
            AddBundles(FilePath.StreamingAssetsPath + PTFrameworkConfigData.AB_RELATIVE_PATH, oldBundles);
            foreach (AssetBundleRes res in oldBundles.Values)
            {
                if (!mBundles.ContainsValue(res) && !mAssetIndex.Values.Any(l => l.Contains(res)))
                {
                    res.Unload();
                }
            }
        }

        public T GetRes<T>(string bundleName) where T : class
        {
            AssetBundleRes res;
            mBundles.TryGetValue(bundleName, out res);
            return res as T;
        }

        // The bundles that hold a file named assetName (without extension): persistent ones first, then by name.
        public List<AssetBundleRes> FindBundles(string assetName)
        {
            List<AssetBundleRes> bundles;
            mAssetIndex.TryGetValue(assetName, out bundles);
            return bundles;
        }

        private void AddBundles(string root, Dictionary<string, AssetBundleRes> oldBundles)
        {
            if (!Directory.Exists(root))
            {
                return;
            }
            string[] folders = Directory.GetDirectories(root);
            Array.Sort(folders, StringComparer.Ordinal);
            foreach (string folder in folders)
            {
                string bundleName = Path.GetFileName(folder);
                AssetBundleRes res;
                if (!oldBundles.TryGetValue(folder, out res))
                {
                    res = new AssetBundleRes(bundleName, folder);
                }
                // A bundle that a hot update wrote to persistent data wins; its files that were not
                // downloaded are still found in the StreamingAssets copy, indexed after it.
                if (!mBundles.ContainsKey(bundleName))
                {
                    mBundles.Add(bundleName, res);
                }
                string[] files = Directory.GetFiles(folder);
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    string assetName = Path.GetFileNameWithoutExtension(file);
                    List<AssetBundleRes> bundles;
                    if (!mAssetIndex.TryGetValue(assetName, out bundles))
                    {
                        mAssetIndex.Add(assetName, bundles = new List<AssetBundleRes>());
                    }
                    if (!bundles.Contains(res))
                    {
                        bundles.Add(res);
                    }
                }
            }
        }
    }
}
