// The app's data folders as path prefixes ending with '/'.
using UnityEngine;

namespace RalviTor.Framework
{
    public static class FilePath
    {
        public static string PersistentDataPath
        {
            get { return Application.persistentDataPath + "/"; }
        }

        public static string StreamingAssetsPath
        {
            get { return Application.streamingAssetsPath + "/"; }
        }
    }
}
