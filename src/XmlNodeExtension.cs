// Reads the "x,y,z" vector attributes of model-config XML nodes ("pos", "angle", ...; invariant decimals); a missing attribute gives zero.
using System.Globalization;
using System.Xml;
using UnityEngine;

public static class XmlNodeExtension
{
    /// <summary>
    /// Returns the same node so reads can chain, as in node.GetPosInfo(out p).GetAngleInfo(out a).
    /// </summary>
    public static XmlNode GetPosInfo(this XmlNode xmlNode, out Vector3 pos)
    {
        pos = xmlNode.GetVector("pos");
        return xmlNode;
    }

    public static XmlNode GetAngleInfo(this XmlNode xmlNode, out Vector3 angle)
    {
        angle = xmlNode.GetVector("angle");
        return xmlNode;
    }

    public static Vector3 GetVector(this XmlNode xmlNode, string attributeName)
    {
        // Attributes is null for nodes that are not elements, so this needs an element node.
        XmlAttribute attribute = xmlNode.Attributes[attributeName];
        if (attribute == null)
        {
            return Vector3.zero;
        }
        // "1.5, 0,-2" gives (1.5, 0, -2), since float.Parse accepts surrounding spaces; fewer than
        // three parts throws IndexOutOfRangeException.
        string[] values = attribute.Value.Split(',');
        return new Vector3(float.Parse(values[0], CultureInfo.InvariantCulture),
            float.Parse(values[1], CultureInfo.InvariantCulture),
            float.Parse(values[2], CultureInfo.InvariantCulture));
    }
}
