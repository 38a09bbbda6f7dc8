/*
 * Camera QR code scanner that shows the webcam feed on a quad. While in the scan state it tries a
 * ZXing decode about once per second until one yields text, then reports it through the detect
 * callback. Update drives a small state machine: GoToClose and GoToPause only set the state, and
 * the work happens on a following frame. OnPhotoSelected decodes a picked photo instead of the
 * camera image.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mirenor.Paibloks.BLECoding;
using UnityEngine;
using ZXing;

namespace Mirenor.PaiBloks
{
    public class ScanQRCode : MonoBehaviour
    {
        private WebCamTexture mWebCamTexture;
        private BarcodeReader mReader;
        private Vector2 mCamSize=new Vector2(640,480);
        public Transform Quad;
        private Action<string> mOnDetectCompleteCallback;
        private byte mScanState;
        private float mTimeCounter;
        private string mTestResult;

        void Start()
        {
            mReader = new BarcodeReader();
            mWebCamTexture = new WebCamTexture((int) mCamSize.x, (int) mCamSize.y);
            mWebCamTexture.requestedFPS = 12;
            mWebCamTexture.anisoLevel = 0;
            var devices = WebCamTexture.devices;
            // Uses the first camera in the device list; with no camera, this index throws.
            mWebCamTexture.deviceName = devices[0].name;

            Quad.gameObject.GetComponent<Renderer>().material.mainTexture = mWebCamTexture;
            mWebCamTexture.Play();
            float CameraAspect = mCamSize.x*1f/mCamSize.y;
            float ScreenAspect = Screen.width*1f/Screen.height;
            if (ScreenAspect > CameraAspect)
            {
                // Stretches the quad when the screen is wider than the 4:3 camera image. For
                // example, 1920x1080 gives 1.778/1.333 = 1.333 and a scale of about (3.555,
                // -2.667, 1); otherwise the scale from the scene is kept.
                Quad.localScale = new Vector3(2.666f*ScreenAspect/CameraAspect, -2f*ScreenAspect/CameraAspect, 1f);
            }

            // On Android the image is flipped: Nexus devices negate x, and all other devices
            // negate y.
            if (PlatformHelper.IsAndroid)
            {
                if (SpecialChecker.IsGoogleNexus())
                {
                    Quad.localScale = new Vector3(-Quad.localScale.x, 1f*Quad.localScale.y, 1f);
                }
                else
                {
                    Quad.localScale = new Vector3(Quad.localScale.x, -1f*Quad.localScale.y, 1f);
                }
            }

            this.StartScan();

        }

        /// <summary>
        /// 设置扫描完成的回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetDetectCompleteCallback(Action<string> callback)
        {
            mOnDetectCompleteCallback = callback;
        }

        /// <summary>
        /// 执行扫描操作
        /// </summary>
        public void StartScan()
        {
            if (PlatformHelper.IsEditor)
            {
                mTestResult = String.Empty;
            }
            mTimeCounter = 0;
            mScanState = GameConstDefine.STATE_SCAN_SCAN;
        }

        void Update()
        {
            switch (mScanState)
            {
                case GameConstDefine.STATE_SCAN_INIT:
                    break;
                case GameConstDefine.STATE_SCAN_SCAN:
                    mTimeCounter += Time.deltaTime;
                    // One decode attempt starts per second of accumulated time, not on every
                    // frame.
                    if (mTimeCounter >= 1f)
                    {
                        mTimeCounter = 0;
                        StartCoroutine(Scan());
                    }
                    break;
                case GameConstDefine.STATE_SCAN_FINISH:
                    break;
                case GameConstDefine.STATE_SCAN_CLOSE:
                    // DoClose destroys this object and sets the state to NONE, so it runs once.
                    DoClose();
                    break;
                case GameConstDefine.STATE_SCAN_NONE:
                    break;
                case GameConstDefine.STATE_SCAN_PAUSE:
                    DoPause();
                    break;
            }
        }

        void DoClose()
        {
            this.StopAllCoroutines();
            if (mWebCamTexture != null)
            {
                mWebCamTexture.Stop();
            }
            mReader = null;
            mOnDetectCompleteCallback = null;
            mScanState = GameConstDefine.STATE_SCAN_NONE;
            Destroy(this.gameObject);
        }

        public void GoToClose()
        {
            // Ignored once closing has started or finished, so repeated calls do not request a
            // second close.
            if (mScanState == GameConstDefine.STATE_SCAN_CLOSE || mScanState == GameConstDefine.STATE_SCAN_NONE)
            {
                return;
            }
            mScanState = GameConstDefine.STATE_SCAN_CLOSE;
        }

        public void GoToPause()
        {
            // Only a running scan can be paused; in any other state this call does nothing.
            if (mScanState == GameConstDefine.STATE_SCAN_SCAN)
            {
                mScanState = GameConstDefine.STATE_SCAN_PAUSE;
            }
        }

        private void DoPause()
        {
            if (mWebCamTexture != null)
            {
                mWebCamTexture.Pause();
            }
        }

        public void OnPhotoSelected(Texture2D texture)
        {
            string result = Decode(texture.GetPixels32(), texture.width, texture.height);
            // Unlike a camera scan, a null result is passed on too, and the state becomes FINISH
            // either way.
            OnDetectFinish(result);
            // The texture is destroyed here, so the caller must not use it after this call.
            Destroy(texture);
        }

        IEnumerator QuadShow(Texture2D texture)
        {
            // Shows the given texture on the quad for one second, then switches back to the camera
            // feed.
            Quad.gameObject.GetComponent<Renderer>().material.mainTexture = texture;
            yield return new WaitForSeconds(1f);
            Quad.gameObject.GetComponent<Renderer>().material.mainTexture = mWebCamTexture;
        }

        private void OnDetectFinish(string scanResult)
        {
            mScanState = GameConstDefine.STATE_SCAN_FINISH;
            if (mOnDetectCompleteCallback != null)
            {
                mOnDetectCompleteCallback(scanResult);
            }
        }

        IEnumerator Scan()
        {
            yield return new WaitForEndOfFrame();

            // Skips frames while the camera reports a width of 100 or less, as it does before its
            // first frames arrive.
            if (mWebCamTexture != null && mWebCamTexture.width > 100)
            {
                if (cacheColors == null)
                {
                    cacheColors = new Color32[mWebCamTexture.width*mWebCamTexture.height];
                }
                String Result = Decode(mWebCamTexture.GetPixels32(), mWebCamTexture.width, mWebCamTexture.height);
                if (PlatformHelper.IsEditor)
                {
                    // In the editor the decoded text is replaced by mTestResult, which StartScan
                    // clears. An editor scan therefore finishes only when that field holds text.
                    Result = mTestResult;
                }
                if (!String.IsNullOrEmpty(Result))
                {
                    // Reporting moves the state to FINISH, so Update starts no more scans until
                    // StartScan is called again.
                    OnDetectFinish(Result);
                }
            }
        }


        void OnDestroy()
        {
            Quad.gameObject.GetComponent<Renderer>().material.mainTexture = null;
            this.StopAllCoroutines();

            if (mWebCamTexture != null)
            {
                mWebCamTexture.Stop();
            }
            mWebCamTexture = null;
            mReader = null;
        }

        Color32[] cacheColors;
        public string Decode(Color32[] colors, int width, int height)
        {
            // Returns null when ZXing finds no code. DoClose and OnDestroy set mReader to null, so
            // decoding must happen before either runs.
            var result = mReader.Decode(colors, width, height);
            if (result != null)
            {
                return result.Text;
            }
            return null;
        }

    }
}
