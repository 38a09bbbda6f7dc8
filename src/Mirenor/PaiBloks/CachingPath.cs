using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public static class CachingPath
    {
        const string CACHING_DIR = "PTBlockCache";

        static string PersistentDataPath
        {
            get
            {
                if (PlatformHelper.IsEditor)
                {
                    // Replace changes every "Assets" in the path. So <project>/Assets becomes
                    // <project>/PersistentDataPath, which keeps editor data beside the project.
                    return Application.dataPath.Replace("Assets", "PersistentDataPath");
                }
                return Application.persistentDataPath;
            }
        }

        public static string CachePath
        {
            get
            {
                return IOUtils.CreateDirIfNotExists(
                    IOUtils.CombinePath(PersistentDataPath, CACHING_DIR)
                    );
            }
        }

        public static string WWWCachePath => IOUtils.CreateDirIfNotExists(
                    IOUtils.CombinePath(PersistentDataPath, CACHING_DIR)
                    ).AddPrefix("file:///");
    }
}
