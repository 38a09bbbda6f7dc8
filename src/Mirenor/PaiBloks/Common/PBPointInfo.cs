// A key point of a build: the step it marks, the mascot animation played on reaching it, and the help pages (intros) shown there once.
using System.Collections.Generic;

namespace Mirenor.PaiBloks.Common
{
    public enum ContentType
    {
        Tire,
        Img,
        Anim
    }

    public class PBPointIntro
    {
        public ContentType Type;
        public string AssetName;
        public string AnimName;
        public string AudioName;
        public string TipContent;

        public override string ToString()
        {
            return string.Format("Type:{0} AssetName:{1} AnimName:{2} AudioName:{3} TipContent:{4}", Type, AssetName, AnimName, AudioName, TipContent);
        }
    }

    public class PBPointInfo
    {
        public int StepIndex;
        public string AnimInfo;
        public PBPointIntro SpriteAnimInfo;
        private readonly List<PBPointIntro> mPointIntros;

        public PBPointInfo(int stepIndex, string animInfo, PBPointIntro spriteAnimInfo, List<PBPointIntro> pointIntros)
        {
            StepIndex = stepIndex;
            AnimInfo = animInfo;
            SpriteAnimInfo = spriteAnimInfo;
            mPointIntros = pointIntros;
        }

        // A copy: the point's own list stays as it is.
        public List<PBPointIntro> GetPointIntroList()
        {
            return new List<PBPointIntro>(mPointIntros);
        }

        public override string ToString()
        {
            return string.Format("StepIndex:{0} AnimInfo:{1} SpriteAnimInfo:[{2}] Intros:{3}", StepIndex, AnimInfo, SpriteAnimInfo, mPointIntros.Count);
        }
    }
}
