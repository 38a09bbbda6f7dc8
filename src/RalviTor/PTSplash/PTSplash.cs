/*
 * Shows the intro screen. On start, unless the screen is already landscape, it asks the Android
 * bridge to set the game angle on two device types. It then loads the SplashConfig asset, hides
 * the native splash, picks and plays an intro video, and sets a six-second timer. Whichever comes
 * first, the video's end event or the timer, loads scene index 1. mHasFinish keeps that load to
 * one time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace RalviTor.PTSplash
{
    public class PTSplash : MonoBehaviour
    {
        /// <summary>
        /// Found on the scene object named VideoManager in GetSplashConfigByAsset; OnDestroy uses
        /// it to release the video.
        /// </summary>
        private MediaPlayerCtrl mMediaPlayerCtrl;

        /// <summary>
        /// Set by the first of OnEnd or GoToNextScene, so the later caller returns without loading
        /// the scene again.
        /// </summary>
        private bool mHasFinish;

        // Use this for initialization
        void Start()
        {
            // A landscape screen needs no change, so only the else branch touches the device
            // angle.
            if (Screen.orientation == ScreenOrientation.LandscapeLeft ||
                Screen.orientation == ScreenOrientation.LandscapeLeft ||
                Screen.orientation == ScreenOrientation.LandscapeRight)
            { }
            else
            {
                string device = PTAndroidInterface.Instance.GetPTDeviceType();
                if (device == "Paibot" || device == "Paipad")
                {
                    // A failing native call is logged and swallowed, so startup still goes on to
                    // GetSplashConfigByAsset.
                    try
                    {
                        PTAndroidInterface.Instance.CallMethod("SetPaiBotAngleForGame");
                    }
                    catch (System.Exception)
                    {
                        Debug.LogError("SetPaiBotAngleForGame");
                    }
                }
            }
            GetSplashConfigByAsset();
        }

        private void GetSplashConfigByAsset()
        {
            SplashConfig config = LoadConfig();
            PTAndroidInterface.Instance.CallMethod("hideMirenorSplash");
            mMediaPlayerCtrl = GameObject.Find("VideoManager").GetComponent<MediaPlayerCtrl>();
            PlaySplashVideo(config);
            mMediaPlayerCtrl.OnEnd += OnEnd;
            // The timer runs whatever the video length: a longer video is cut off after six
            // seconds, and a shorter one moves on through OnEnd first.
            Invoke("GoToNextScene", 6.0f); // 6s
        }

        private SplashConfig LoadConfig()
        {
            SplashConfig config = Resources.Load<SplashConfig>("SplashConfig");
            if (config == null)
            {
                Debug.LogError("Not Find SplashConfig.");
            }
            return config;
        }

        /// <summary>
        /// The teach flag wins first. On a Chinese system language, the internal flag chooses
        /// internal or oversea. Otherwise the oversea flag decides. For example, with teach false,
        /// oversea false and an English system, the result is splash_internal.mp4.
        /// </summary>
        private void PlaySplashVideo(SplashConfig config)
        {
            bool isInternal = config.m_splash_internal;
            bool isOverSea = config.m_splash_oversea;
            bool isTeach = config.m_splash_teach;
            if (isTeach)
            {
                mMediaPlayerCtrl.m_strFileName = "splash_teach.mp4";
            }
            else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                if (isInternal)
                {
                    mMediaPlayerCtrl.m_strFileName = "splash_internal.mp4";
                }
                else
                {
                    mMediaPlayerCtrl.m_strFileName = "splash_oversea.mp4";
                }
            }
            else if (isOverSea)
            {
                mMediaPlayerCtrl.m_strFileName = "splash_oversea.mp4";
            }
            else
            {
                mMediaPlayerCtrl.m_strFileName = "splash_internal.mp4";
            }
            mMediaPlayerCtrl.Load(mMediaPlayerCtrl.m_strFileName);
            mMediaPlayerCtrl.Play();
            mMediaPlayerCtrl.m_bAutoPlay = true;
        }

        private void GoToNextScene()
        {
            if (mHasFinish)
            {
                return;
            }
            else
            {
                mHasFinish = true;
            }
            SceneManager.LoadScene(1);
        }

        private void OnEnd()
        {
            if (mHasFinish)
            {
                return;
            }
            else
            {
                mHasFinish = true;
            }
            SceneManager.LoadScene(1);
        }

        void OnDestroy()
        {
            // Runs when the scene unloads after either trigger, stopping playback and freeing the
            // video texture.
            mMediaPlayerCtrl.Stop();
            mMediaPlayerCtrl.DeleteVideoTexture();
        }
    }
}
