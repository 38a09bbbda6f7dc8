/*
 * Treats the screen as 4:3 when its long side over its short side is at most 1.5, in either
 * orientation; 2048×1536 gives 1.33 and true, while 1920×1080 gives 1.78 and false.
 */
using UnityEngine;
using RalviTor.Framework;
using RalviTor.Core;
using Mirenor.PaiBloks;

namespace Mirenor.PaiBloks
{
    public class ScreenInfo : PTMonoSingleton<ScreenInfo>
    {
        /// <summary>
        /// 是否是4:3的机型
        /// </summary>
        public bool ScreenIs43()
        {
            bool is43 = false;
            float h = Screen.width;
            float v = Screen.height;
            if (h > v){
                is43 = h / v > 1.5f ? false : true;
            }else{
                is43 = v / h > 1.5f ? false : true;
            }
            return is43;
        }
    }
}
