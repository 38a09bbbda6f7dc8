/*
 * Holds one animation keyframe as a list of per-object item settings, and each item holds the
 * movements parsed from XML nodes. A movement always reads delay and duration. Then, depending on
 * its type, it reads either a destination position and angle or a spline keyframe index.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

public class PPKeyFrameInfo {
	public int index = 0;
	public List<PPFrameItemInfo> itemInfos = new List<PPFrameItemInfo>();
	public Mirenor.PaiBloks.Common.PBPointInfo pointInfo;


	public PPKeyFrameInfo() {

	}

	/// <summary>
	/// Items are kept in insertion order; no check is made for a repeated `targetId`.
	/// </summary>
	public void AddFrameItemInfo(PPFrameItemInfo itemInfo) {
		itemInfos.Add(itemInfo);
	}
}

public class PPFrameItemInfo {
	public int index = 0;
	public int targetId = 0;  // 物体的ID（动画节点的ID）
	public Vector3 initPos;
	public Vector3 initAngle;
	public bool IsUnit = false;
	public List<PPMovementInfo> movements = new List<PPMovementInfo>();
	
	public PPFrameItemInfo() {
		
	}

	/// <summary>
	/// Creates one movement per node in node order and appends it, so a second call adds to the
	/// movements already parsed.
	/// </summary>
	public void ParseMovements(XmlNodeList xmlNodes) {
		for(int i = 0; i < xmlNodes.Count; i++) {
			PPMovementInfo info = new PPMovementInfo();
			info.Parse(xmlNodes[i]);
			movements.Add(info);
		}
	}
}

public class PPMovementInfo {	
	public float delay = 0;
	public float duration = 0;
	public PPMovementType type = PPMovementType.Simple;
	public Vector3 destPosition;
	public Vector3 destAngle;
	/// <summary>
	/// -1 means unset; only a Spline movement writes this field.
	/// </summary>
	public int destSplineKeyframe = -1;


	public PPMovementInfo() {

	}

	public void Parse(XmlNode xmlNode) {
		// The "delay" and "duration" attributes are required; if either is missing, reading its
		// `Value` throws.
		delay = float.Parse(xmlNode.Attributes["delay"].Value, CultureInfo.InvariantCulture);
		duration = float.Parse(xmlNode.Attributes["duration"].Value, CultureInfo.InvariantCulture);
		// "type" is optional and holds an integer; when absent, the movement stays `Simple`.
		if(xmlNode.Attributes["type"] != null) {
			type = (PPMovementType)int.Parse(xmlNode.Attributes["type"].Value);
		}
		if(type == PPMovementType.Simple) {
			// The chained calls fill `destPosition` and then `destAngle` from the same node.
			xmlNode.GetPosInfo(out destPosition).GetAngleInfo(out destAngle);
		}
		else if(type == PPMovementType.Spline) {
			destSplineKeyframe = int.Parse(xmlNode.Attributes["destSplineKeyframe"].Value);
		}
	}
}
