// Reads model-config XML: <section>/<block>/<texture> tree, <bounds>, <keyframes> (<item>, <movement>, <point>) and <effects>.
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace Mirenor.PaiBloks.Common
{
    /// <summary>
    /// Static readers that fill config objects from an already loaded XmlDocument. Each public Load
    /// method reads a different child of the document element, so the three can be run on the same
    /// document independently.
    /// </summary>
    public static class PPLiteracy
    {
        public static void LoadBlockInfo(XmlDocument xmlDoc, PPEffectConfigInfo configInfo)
        {
            // The single top-level <section> is parsed at position 0. While recursing, every
            // section and block is added to configInfo.AnimNodeInfos under its id.
            configInfo.SectionInfo = ParseSection(xmlDoc.DocumentElement.SelectSingleNode("section"), 0, configInfo.AnimNodeInfos);
        }

        // Keyframes are the build steps in document order; a keyframe's index (and its items' and point's) is its step number from 1.
        public static void LoadKeyFrameInfo(XmlDocument xmlDoc, PPBlockConfigInfo configInfo)
        {
            // The <bounds> element is required, and its center and size become the model's Bounds.
            XmlNode boundsNode = xmlDoc.DocumentElement.SelectSingleNode("bounds");
            configInfo.BoundBox = new Bounds(boundsNode.GetVector("center"), boundsNode.GetVector("size"));
            XmlNodeList frameNodes = xmlDoc.DocumentElement.SelectNodes("keyframes/keyframe");
            for (int i = 0; i < frameNodes.Count; i++)
            {
                PPKeyFrameInfo frameInfo = new PPKeyFrameInfo();
                // Step numbers start at 1, so the third <keyframe> in the document gets index 3.
                frameInfo.index = i + 1;
                foreach (XmlNode itemNode in frameNodes[i].SelectNodes("item"))
                {
                    PPFrameItemInfo itemInfo = new PPFrameItemInfo();
                    // Every item carries its frame's step number, so an item can be matched to its
                    // step without its frame.
                    itemInfo.index = frameInfo.index;
                    // The target attribute is required and must be an integer id.
                    itemInfo.targetId = int.Parse(itemNode.Attributes["target"].Value);
                    // A missing unit attribute counts as false. bool.Parse accepts "true" or
                    // "false" in any letter case.
                    itemInfo.IsUnit = bool.Parse(GetAttribute(itemNode, "unit", "false"));
                    itemNode.GetPosInfo(out itemInfo.initPos).GetAngleInfo(out itemInfo.initAngle);
                    itemInfo.ParseMovements(itemNode.SelectNodes("movement"));
                    frameInfo.AddFrameItemInfo(itemInfo);
                }
                XmlNode pointNode = frameNodes[i].SelectSingleNode("point");
                // The <point> element is optional; without it the frame's pointInfo keeps its
                // default.
                if (pointNode != null)
                {
                    List<PBPointIntro> intros = new List<PBPointIntro>();
                    // Intros keep document order. The <sprite> child and the animinfo attribute
                    // are read separately from them.
                    foreach (XmlNode introNode in pointNode.SelectNodes("intro"))
                    {
                        intros.Add(ParseIntro(introNode));
                    }
                    frameInfo.pointInfo = new PBPointInfo(frameInfo.index, pointNode.Attributes["animinfo"].Value,
                        ParseIntro(pointNode.SelectSingleNode("sprite")), intros);
                }
                configInfo.KeyFrameInfos.Add(frameInfo);
            }
        }

        public static void LoadEffectInfo(XmlDocument xmlDoc, List<PPEffectInfo> effectInfos)
        {
            foreach (XmlNode effectNode in xmlDoc.DocumentElement.SelectNodes("effects/effect"))
            {
                // Enum.Parse matches the effecttype name exactly, so a name that is not an
                // EffectType member throws ArgumentException.
                EffectType effectType = (EffectType)Enum.Parse(typeof(EffectType), effectNode.Attributes["effecttype"].Value);
                // "Particle" makes a particle effect; the only other member, "Animation", makes an
                // animation effect. The chosen subclass then reads its own child elements in
                // Parse.
                PPEffectInfo effectInfo = effectType == EffectType.Particle ? (PPEffectInfo)new PPParticleEffectInfo() : new PPAnimEffectInfo();
                effectInfo.Parse(effectNode);
                effectInfos.Add(effectInfo);
            }
        }

        /// <summary>
        /// Position is this node's place among its parent's section and block children, and it
        /// serves as the default Index.
        /// </summary>
        private static PPSectionInfo ParseSection(XmlNode sectionNode, int position, Dictionary<int, PPAnimNodeInfo> animNodeInfos)
        {
            PPSectionInfo sectionInfo = new PPSectionInfo();
            // The section registers itself before its children, so AnimNodeInfos is filled in
            // depth-first document order.
            ParseNode(sectionNode, sectionInfo, NodeType.Section, position, animNodeInfos);
            // Only section and block children advance the counter. For
            // <section><!--c--><block/><section/></section>, the block gets position 0 and the
            // inner section position 1.
            int childPosition = 0;
            foreach (XmlNode childNode in sectionNode.ChildNodes)
            {
                if (childNode.Name == "section")
                {
                    sectionInfo.AddSubNode(ParseSection(childNode, childPosition++, animNodeInfos));
                }
                else if (childNode.Name == "block")
                {
                    PPBlockInfo blockInfo = new PPBlockInfo();
                    ParseNode(childNode, blockInfo, NodeType.Block, childPosition++, animNodeInfos);
                    blockInfo.Prefab = childNode.Attributes["prefab"].Value;
                    // If there is no thumb attribute, the block's thumbnail name is its prefab
                    // name.
                    blockInfo.Thumb = GetAttribute(childNode, "thumb", blockInfo.Prefab);
                    // A missing count attribute means one block.
                    blockInfo.Count = int.Parse(GetAttribute(childNode, "count", "1"));
                    blockInfo.Hide = bool.Parse(GetAttribute(childNode, "hide", "false"));
                    blockInfo.Detail = GetAttribute(childNode, "detail", null);
                    blockInfo.SplineInfo = GetAttribute(childNode, "spline", null);
                    blockInfo.ParseTextures(childNode.SelectNodes("texture"));
                    sectionInfo.AddSubNode(blockInfo);
                }
            }
            return sectionInfo;
        }

        private static void ParseNode(XmlNode xmlNode, PPAnimNodeInfo nodeInfo, NodeType type, int position, Dictionary<int, PPAnimNodeInfo> animNodeInfos)
        {
            nodeInfo.Type = type;
            nodeInfo.Id = int.Parse(xmlNode.Attributes["id"].Value);
            // An explicit index attribute overrides the position. A third child without index gets
            // Index 2.
            nodeInfo.Index = int.Parse(GetAttribute(xmlNode, "index", position.ToString()));
            xmlNode.GetPosInfo(out nodeInfo.EditorPos).GetAngleInfo(out nodeInfo.EditorAngle);
            // Sections and blocks share one id space. Dictionary.Add throws if an id appears twice
            // anywhere in the tree.
            animNodeInfos.Add(nodeInfo.Id, nodeInfo);
        }

        private static PBPointIntro ParseIntro(XmlNode introNode)
        {
            return new PBPointIntro()
            {
                Type = (ContentType)Enum.Parse(typeof(ContentType), GetAttribute(introNode, "type", "Anim")),
                AssetName = GetAttribute(introNode, "asset", null),
                AnimName = GetAttribute(introNode, "anim", null),
                AudioName = GetAttribute(introNode, "audio", null),
                TipContent = GetAttribute(introNode, "tip", null)
            };
        }

        /// <summary>
        /// The default is used only when the attribute is absent. An attribute that is present but
        /// empty returns its empty value.
        /// </summary>
        private static string GetAttribute(XmlNode xmlNode, string name, string defaultValue)
        {
            XmlAttribute attribute = xmlNode.Attributes[name];
            return attribute == null ? defaultValue : attribute.Value;
        }
    }
}
