// An animation effect: the AnimationClip named by its child Animation element, played on its node with a wrap mode for a duration.
using System;
using System.Globalization;
using System.Xml;
using UnityEngine;

public class PPAnimEffectInfo : PPEffectInfo
{
    public string AnimName;
    public WrapMode WrapMode;
    public float Duration;

    public override string ToString()
    {
        return base.ToString() + String.Format("AnimName:{0} WrapMode:{1} Duration:{2}", AnimName, WrapMode, Duration);
    }

    public override void Parse(XmlNode xmlNode)
    {
        base.Parse(xmlNode);
        var node = xmlNode.SelectSingleNode("Animation");
        AnimName = node.Attributes["animname"].Value;
        WrapMode = (WrapMode)Enum.Parse(typeof(WrapMode), node.Attributes["wrapmode"].Value);
        Duration = float.Parse(node.Attributes["duration"].Value, CultureInfo.InvariantCulture);
    }
}
