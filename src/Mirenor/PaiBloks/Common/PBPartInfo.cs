// A part as the parts lists show it: one block prefab, how many of it a step or model uses, its thumb and its detail ("text key|number").
using System.Collections.Generic;
using System.Linq;

namespace Mirenor.PaiBloks.Common
{
    public class PBPartDetail
    {
        public string Description;
        public string Number;

        public PBPartDetail(string detail)
        {
            string[] fields = (detail ?? string.Empty).Split('|');
            Description = fields[0];
            Number = fields.Length > 1 ? fields[1] : string.Empty;
        }
    }

    public class PBPartInfo
    {
        public string PrefabName;
        public string ThumbName;
        public int Count;
        public PPBlockInfo BlockInfo;
        public PBPartDetail PartDetail;

        // Groups blocks by prefab, in order of first use, adding up their counts.
        public static List<PBPartInfo> FromBlocks(IEnumerable<PPBlockInfo> blocks)
        {
            List<PBPartInfo> partInfos = new List<PBPartInfo>();
            foreach (PPBlockInfo block in blocks)
            {
                PBPartInfo partInfo = partInfos.Find(p => p.PrefabName == block.Prefab);
                if (partInfo == null)
                {
                    partInfo = new PBPartInfo()
                    {
                        PrefabName = block.Prefab,
                        ThumbName = block.Thumb,
                        BlockInfo = block,
                        PartDetail = new PBPartDetail(block.Detail)
                    };
                    partInfos.Add(partInfo);
                }
                partInfo.Count += block.Count;
            }
            return partInfos;
        }
    }

    public static class PBPartInfoExtension
    {
        public static bool HasMultiPartType(this List<PBPartInfo> partInfos)
        {
            return partInfos.Select(p => PPBlockDB.Instance.GetLargeParticlesType(p.PrefabName)).Distinct().Count() > 1;
        }
    }
}
