/*
 * Groups one animation configuration: a root section, nodes looked up by integer key, and a list
 * of effects. All three start empty and not null.
 */
using System.Collections.Generic;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using RalviTor.Core;
using Mirenor.PaiBloks.Common;

#region 动画配置信息
/// <summary>
/// PP配置数据类的基类
/// </summary>
public class PPEffectConfigInfo
{
    public PPSectionInfo SectionInfo;  // section node的数据
    /// <summary>
    /// Keyed by an integer, so each key holds a single node.
    /// </summary>
    public Dictionary<int, PPAnimNodeInfo> AnimNodeInfos;  // block node的数据，用于设置block动画
    public List<PPEffectInfo> EffectInfos;  // 特效的数据
    
    public PPEffectConfigInfo()
    {
        AnimNodeInfos = new Dictionary<int, PPAnimNodeInfo>();
        SectionInfo = new PPSectionInfo();
        EffectInfos = new List<PPEffectInfo>();
    }
}
#endregion
