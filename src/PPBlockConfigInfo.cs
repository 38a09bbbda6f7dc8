// A model config: the block tree (from PPEffectConfigInfo), the build keyframes in step order and the model's bounding box.
using System.Collections.Generic;
using UnityEngine;

public class PPBlockConfigInfo : PPEffectConfigInfo
{
    public List<PPKeyFrameInfo> KeyFrameInfos = new List<PPKeyFrameInfo>();
    public Bounds BoundBox;
}
