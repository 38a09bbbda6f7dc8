/*
 * Writes a string plus a line break to a text file, creating the file or replacing its contents.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// 提供给外部调用的静态类
/// </summary>
public static class FileOperate
{
    /// <summary>
    /// 创建文本文件
    /// </summary>
    /// <param name="path">路径</param>
    /// <param name="fileName">文件名</param>
    /// <param name="info">信息</param>
    public static void CreateFile(string path,string fileName,string info)
    {
        StreamWriter sw;
        // The path and file name are joined with "//" as given.
        FileInfo t = new FileInfo(path + "//" + fileName);
        sw = t.CreateText();
        //以行的形式写入信息
        sw.WriteLine(info);
        sw.Close();
    }
}
