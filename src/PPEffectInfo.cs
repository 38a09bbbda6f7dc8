/*
 * Reads an effect's id and type from XML attributes. The particle variant then also reads the
 * object name from a child `Particle` element.
 */
using System;
using System.Xml;
using Mirenor.PaiBloks.Common;

/// <summary>
/// 特效的相关数据
/// </summary>
public class PPEffectInfo {
	public string PID;
	public EffectType EffectType;

	public PPEffectInfo() {

	}

	public PPEffectInfo(string pid, EffectType effectType) {
		PID = pid;
		EffectType = effectType;
	}

	public override string ToString() {
		return String.Format("PID:{0} EffectType:{1}", PID, EffectType);
	}

	public virtual void Parse(XmlNode xmlNode) {
		PID = xmlNode.Attributes["pid"].Value;
		// `Enum.Parse` matches the attribute against the enum member names, case-sensitively, and
		// also accepts a numeric string.
		EffectType = (EffectType) Enum.Parse(typeof(EffectType), xmlNode.Attributes["effecttype"].Value);
	}
}

/// <summary>
/// 粒子特效
/// </summary>
public class PPParticleEffectInfo : PPEffectInfo {
	public string ParticleObjName;  // 特效的类型


	public PPParticleEffectInfo() {

	}

	public override string ToString () {
		// Appended with no separator, giving for example "PID:p1 EffectType:XParticleObjName:y".
		return base.ToString() + String.Format("ParticleObjName:{0}", ParticleObjName);
	}

	public override void Parse(XmlNode xmlNode) {
		base.Parse (xmlNode);
		// Takes the first child element named `Particle`; that child and its "particleobjname"
		// attribute must exist.
		var node = xmlNode.SelectSingleNode("Particle");
		ParticleObjName = node.Attributes["particleobjname"].Value;
	}
}
