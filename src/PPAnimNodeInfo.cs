/*
 * Describes animation nodes read from XML. A section keeps its child nodes in a list ordered by
 * `Index`, a block carries its prefab, count, visibility and parsed textures, and a texture holds
 * its prefab and editor pose. `PosAngle` pairs a position with an angle.
 */
using System.Collections.Generic;
using System.Xml;
using Mirenor.PaiBloks.Common;
using UnityEngine;

/// <summary>
/// 动画Node（section,block,effect等）的基类，均包含下面几个字段
/// </summary>
public class PPAnimNodeInfo
{
    public Vector3 EditorPos;
    public Vector3 EditorAngle;
    public int Index = 0;
    public int Id;
    public NodeType Type;

    /// <summary>
    /// Left null here, so code that reads it must allocate or check it first.
    /// </summary>
    public List<PPFrameItemInfo> frameItemInfos = null;	// 每个物体（动画节点）相关的所有帧动作的设置（3d模式）
}

/// <summary>
/// 每个section的数据
/// </summary>
public class PPSectionInfo : PPAnimNodeInfo
{
    /// <summary>
    /// 该section的所有子节点（可以是block node,effect node等）
    /// </summary>
    public List<PPAnimNodeInfo> NodeInfos = new List<PPAnimNodeInfo>();

    /// <summary>
    /// Keeps children ordered by `Index`; a node whose index is already present goes after it.
    /// </summary>
    public void AddSubNode(PPAnimNodeInfo nodeInfo)
    {
        // A node out of order goes after the last one with an index not above its own: adding 3
        // to [1, 5] gives [1, 3, 5], and adding 0 gives [0, 1, 5].
        if (NodeInfos.Count > 0 && nodeInfo.Index < NodeInfos[NodeInfos.Count - 1].Index)
        {
            NodeInfos.Insert(NodeInfos.FindLastIndex(n => n.Index <= nodeInfo.Index) + 1, nodeInfo);
        }
        else
        {
            NodeInfos.Add(nodeInfo);
        }
    }
}

/// <summary>
/// 每个块的数据
/// </summary>
public class PPBlockInfo : PPAnimNodeInfo
{
    public string Prefab;
    public string Thumb;

    public int Count = 1;
    public bool Hide = false;
    public string Detail;
    public PPTextureInfo[] Textures;
    public string SplineInfo;


    public void ParseTextures(XmlNodeList nodeList)
    {
        // Each call replaces the whole array, sized to the node count; an empty list gives an
        // empty array.
        Textures = new PPTextureInfo[nodeList.Count];
        for (int i = 0; i < nodeList.Count; i++)
        {
            PPTextureInfo texInfo = new PPTextureInfo();
            texInfo.Parse(nodeList[i]);
            Textures[i] = texInfo;
        }
    }
}

/// <summary>
/// 贴图的数据
/// </summary>
public class PPTextureInfo
{
    public string Prefab;
    public Vector3 EditorPos;
    public Vector3 EditorAngle;

    public void Parse(XmlNode node)
    {
        // The texture's prefab name comes from the "type" attribute, which must be present.
        Prefab = node.Attributes["type"].Value;
        node.GetPosInfo(out EditorPos).GetAngleInfo(out EditorAngle);
    }
}

public class PosAngle
{
    public Vector3 Pos;

    public Vector3 Angle;

    /// <summary>
    /// Both vectors start at zero.
    /// </summary>
    public PosAngle()
    {
        Pos = new Vector3();
        Angle = new Vector3();
    }

    public PosAngle(Vector3 p, Vector3 a)
    {
        Pos = p;
        Angle = a;
    }

    public override string ToString()
    {
        // Produces text such as "Pos:(0.0, 1.0, 0.0) Angle:(0.0, 90.0, 0.0)".
        return string.Format("Pos:{0} Angle:{1}", Pos, Angle);
    }
}
