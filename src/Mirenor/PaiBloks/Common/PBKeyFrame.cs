// One build step (keyframe) on a loaded model: its step number (Index, from 1), its key point, and its items, each moving one node.
using System.Collections.Generic;
using UnityEngine;

namespace Mirenor.PaiBloks.Common
{
    public class PBKeyFrameItem
    {
        public PPFrameItemInfo Info;
        public PPAnimNodeInfo NodeInfo;
        public GameObject Target;

        public bool IsUnit
        {
            get { return Info.IsUnit; }
        }
    }

    public class PBKeyFrame
    {
        public int Index;
        public PBPointInfo PointInfo;
        public List<PBKeyFrameItem> Items = new List<PBKeyFrameItem>();

        public bool IsGuidePoint
        {
            get { return PointInfo != null; }
        }

        public bool IsUnit
        {
            get { return Items.Exists(item => item.IsUnit); }
        }
    }
}
