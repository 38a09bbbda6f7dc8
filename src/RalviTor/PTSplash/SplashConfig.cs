/*
 * Asset-backed flags, loaded from Resources as SplashConfig, that PTSplash reads to choose its
 * intro video.
 */
using UnityEngine;

namespace RalviTor.PTSplash
{
    public class SplashConfig : ScriptableObject
    {
        [SerializeField]
        public bool m_splash_internal = false;

        [SerializeField]
        public bool m_splash_oversea = false;

        [SerializeField]
        public bool m_splash_teach = false;
    }
}
