// Small utilities: version comparison, the platform folder name, MD5 and network reachability.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace RalviTor.Core
{
    public static class PTUtils
    {
        // 1 when version b is newer than a, -1 when older, 0 when equal; dotted numbers compare part by part
        // ("1.10.0" is newer than "1.9.2"), missing parts count as 0.
        public static int CompareVersion(string a, string b)
        {
            string[] partsA = a.Split('.');
            string[] partsB = b.Split('.');
            for (int i = 0; i < Math.Max(partsA.Length, partsB.Length); i++)
            {
                int numberA = i < partsA.Length ? int.Parse(partsA[i]) : 0;
                int numberB = i < partsB.Length ? int.Parse(partsB[i]) : 0;
                if (numberA != numberB)
                {
                    return numberB > numberA ? 1 : -1;
                }
            }
            return 0;
        }

        // The build's target platform, the name of the bundles folder (AssetBundles/Android).
        public static string GetPlatformName()
        {
            return "Android";
        }

        // Lowercase hex MD5 of the text's UTF-8 bytes.
        public static string Md5Sum(string input)
        {
            return Md5Sum(Encoding.UTF8.GetBytes(input));
        }

        public static string Md5Sum(byte[] bytes)
        {
            StringBuilder hex = new StringBuilder();
            foreach (byte b in MD5.HashData(bytes))
            {
                hex.Append(b.ToString("x2"));
            }
            return hex.ToString();
        }

        public static bool IsNetworkReachable()
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }
    }
}
