// Folder and path helpers.
using System.IO;

namespace RalviTor.Framework
{
    public static class IOUtils
    {
        // Creates the folder when missing and gives the path back, so calls can be chained; also path.CreateDirIfNotExists().
        public static string CreateDirIfNotExists(this string dirFullPath)
        {
            if (!Directory.Exists(dirFullPath))
            {
                Directory.CreateDirectory(dirFullPath);
            }
            return dirFullPath;
        }

        public static string CombinePath(string path1, string path2)
        {
            return Path.Combine(path1, path2).Replace('\\', '/');
        }
    }
}
