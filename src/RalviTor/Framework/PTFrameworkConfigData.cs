// Where the asset bundles live: a folder per bundle under AB_RELATIVE_PATH, in the persistent data path
// (hot-updated copies) and in StreamingAssets (shipped with the app).
using System.IO;

namespace RalviTor.Framework
{
    public static class PTFrameworkConfigData
    {
        public const string AB_RELATIVE_PATH = "AssetBundles/Android/";

        // The full path of a file in the bundles folder: the hot-updated copy when there is one, else the shipped one.
        public static string AssetBundleName2Url(string name)
        {
            string persistentPath = FilePath.PersistentDataPath + AB_RELATIVE_PATH + name;
            if (File.Exists(persistentPath))
            {
                return persistentPath;
            }
            return FilePath.StreamingAssetsPath + AB_RELATIVE_PATH + name;
        }
    }
}
