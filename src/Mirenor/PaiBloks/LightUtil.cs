/*
 * Turns the scene's default directional light on and off through a reference found by name on
 * first use.
 */
using UnityEngine;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// 光源管理实用类
    /// </summary>
    public static class LightUtil
    {
        private static GameObject mPrivateDefaultDirectionalLight;
        /// <summary>
        /// Looked up by the exact name "Directional light" whenever the cache is null. For Unity
        /// objects that includes a destroyed one, so a light replaced after a scene change is found
        /// again.
        /// </summary>
        private static GameObject mDefaultDirectionalLight
        {
            get
            {
                if (null == mPrivateDefaultDirectionalLight)
                {
                    mPrivateDefaultDirectionalLight = GameObject.Find("Directional light");
                }
                return mPrivateDefaultDirectionalLight;
            }
        }
        public static void OpenDefaultDirectionLight()
        {
            mDefaultDirectionalLight.Show();
        }
        public static void CloseDefaultDirectionLight()
        {
            mDefaultDirectionalLight.Hide();
        }
    }
}
