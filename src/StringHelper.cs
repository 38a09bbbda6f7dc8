/*
 * String extensions for rich-text colour tags, colour parsing, and vector parsing. They also check
 * for digits-only text, pull numbers out of text, escape URLs, and turn a bundle-relative film
 * path into a file URL.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using RalviTor.Framework;
using System;
using System.Text;
using Mirenor.PaiBloks;

public static class StringHelper{

	  public static string ColorFormat(this string text, Color color)
    {
       // ToHtmlStringRGBA gives eight hex digits with no '#', so the tag adds one; red becomes
       // <color=#FF0000FF>.
       return string.Format("<color=#{0}>{1}</color>", ColorUtility.ToHtmlStringRGBA(color), text);
    }
    /// <summary>
    /// Color16进制字符串格式化
    /// </summary>
    public static string ColorFormat(this string text, string HexColorStr)
    {
        // Adds '#' only when the caller left it off, so "FF0000" and "#FF0000" give the same tag.
        if (HexColorStr.StartsWith("#"))
        {
            return string.Format("<color={0}>{1}</color>", HexColorStr, text);
        }
        return string.Format("<color=#{0}>{1}</color>", HexColorStr, text);
    }

    public static Color ToColor(this string text)
    {
        Color color = UnityEngine.Color.white;
        ColorUtility.TryParseHtmlString(text, out color);
        return color;
    }

    public static string RemoveSlash(this string text)
    {
        // Removes every backslash, not just leading or trailing ones, and then trims whitespace.
        return text.Replace("\\", string.Empty).Trim();
    }

    public static Vector3 StringToVector3(this string str)
    {
        if (str.Contains("("))
        {
            str = str.Replace("(", string.Empty);
        }
        if (str.Contains(")"))
        {
            str = str.Replace(")", string.Empty);
        }
        // "(1, 2.5, 3)" loses its brackets and splits into three parts; fewer than three parts
        // throws, and extra parts are ignored.
        string[] strs = str.Split(',');
        return new Vector3(Convert.ToSingle(strs[0]), Convert.ToSingle(strs[1]), Convert.ToSingle(strs[2]));
    }

    /// <summary>
    /// 判断字符串是否是纯数字
    /// </summary>
    /// <param name="message"></param>
    /// <returns></returns>
    public static bool isNumberic(string message)
    {
        // Matches one or more digits and nothing else, so signs, decimal points and empty input
        // all fail.
        Regex rex = new Regex(@"^\d+$");
        if (rex.IsMatch(message))
        {
           return true;
        }
        else
        {
          return false;
        }
    }


    //传入字符串获取其中的数值部分,主要用在单手指移动的距离上,因为可能会传入XXF或者XXM
    public static float GetFloatFromStr(string message)
    {
        string pattern = @"[+-]?\d+[\.]?\d*";
        // Takes the first signed number, so "12.5F" gives 12.5 and "-3M" gives -3; text with no
        // digits makes float.Parse throw.
        string result = Regex.Match(message, pattern).Value;
        return float.Parse(result);
    }

    public static string ToURL(this string content, Encoding ecoding = null)
    {
        if (ecoding == null)
            ecoding = Encoding.UTF8;
        return WWW.EscapeURL(content, ecoding);
    }

    public static string Film2Url(this string path)
    {
        string assetRelaPath = PTFrameworkConfigData.AB_RELATIVE_PATH + path;
        string assetFullPath = FilePath.PersistentDataPath + assetRelaPath;
        if (System.IO.File.Exists(assetFullPath))
        {
            if (PlatformHelper.IsEditor || PlatformHelper.IsiOS)
            {
                return "file://" + assetFullPath;
            }
            else if (PlatformHelper.IsAndroid && !assetFullPath.Contains("file://"))
            {
                return "file://" + assetFullPath;
            }
        }
        return assetRelaPath;
    }
}
