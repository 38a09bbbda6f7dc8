// Stand-in for the Unity engine: Screen (a 1280x720 landscape phone screen), SystemInfo (a fixed Android phone whose
// unique id is kept in the persistent data path) and WebCamTexture/WebCamDevice (one back camera whose frames are the
// PNG named by UNITY_WEBCAM_IMAGE, or a blank 640x480 image).
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class Screen
    {
        static int sLong = 1280;
        static int sShort = 720;
        static ScreenOrientation sOrientation = ScreenOrientation.LandscapeLeft;

        static bool Portrait
        {
            get { return sOrientation == ScreenOrientation.Portrait || sOrientation == ScreenOrientation.PortraitUpsideDown; }
        }

        public static int width
        {
            get { return Portrait ? sShort : sLong; }
        }

        public static int height
        {
            get { return Portrait ? sLong : sShort; }
        }

        /// <summary>
        /// This stub always gives 320, whatever the resolution set. Unity reports the device's real
        /// dpi, or 0 when it cannot be found.
        /// </summary>
        public static float dpi
        {
            get { return 320f; }
        }

        public static bool fullScreen { get; set; } = true;

        // AutoRotation keeps the current orientation: the phone is not turned.
        public static ScreenOrientation orientation
        {
            get { return sOrientation; }
            set
            {
                if (value != ScreenOrientation.AutoRotation && value != ScreenOrientation.Unknown)
                {
                    sOrientation = value;
                }
            }
        }

        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            sLong = Portrait ? height : width;
            sShort = Portrait ? width : height;
            fullScreen = fullscreen;
        }
    }

    public sealed class SystemInfo
    {
        static string sIdPath;
        static string sId;

        public static string deviceModel
        {
            get { return "Stand-in Android Phone"; }
        }

        public static DeviceType deviceType
        {
            get { return DeviceType.Handheld; }
        }

        public static string operatingSystem
        {
            get { return "Android OS 10 / API-29"; }
        }

        public static bool supportsAccelerometer
        {
            get { return true; }
        }

        public static bool supportsGyroscope
        {
            get { return true; }
        }

        // Generated once per persistent data path and kept there.
        public static string deviceUniqueIdentifier
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "device_unique_id");
                if (path != sIdPath)
                {
                    sId = File.Exists(path) ? File.ReadAllText(path).Trim() : null;
                    if (string.IsNullOrEmpty(sId))
                    {
                        sId = Guid.NewGuid().ToString("N");
                        File.WriteAllText(path, sId);
                    }
                    sIdPath = path;
                }
                return sId;
            }
        }
    }

    public struct WebCamDevice
    {
        internal string mName;
        internal bool mFront;

        public string name
        {
            get { return mName; }
        }

        public bool isFrontFacing
        {
            get { return mFront; }
        }
    }

    public sealed class WebCamTexture : Texture
    {
        Color32[] mFrame;
        int mFrameWidth;
        int mFrameHeight;

        public WebCamTexture() : this("", 0, 0, 0)
        {
        }

        public WebCamTexture(int requestedWidth, int requestedHeight) : this("", requestedWidth, requestedHeight, 0)
        {
        }

        public WebCamTexture(int requestedWidth, int requestedHeight, int requestedFPS) : this("", requestedWidth, requestedHeight, requestedFPS)
        {
        }

        public WebCamTexture(string deviceName) : this(deviceName, 0, 0, 0)
        {
        }

        /// <summary>
        /// This stub only stores the requested size and rate. Play takes the frame size from the
        /// image file, or falls back to 640x480. Unity instead uses the camera mode closest to the
        /// request.
        /// </summary>
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            this.deviceName = deviceName;
            this.requestedWidth = requestedWidth;
            this.requestedHeight = requestedHeight;
            this.requestedFPS = requestedFPS;
            mWidth = 16;
            mHeight = 16;
        }

        public static WebCamDevice[] devices
        {
            get { return new[] { new WebCamDevice { mName = "Camera", mFront = false } }; }
        }

        public string deviceName { get; set; }
        public float requestedFPS { get; set; }
        public int requestedWidth { get; set; }
        public int requestedHeight { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// In this stub this is true on every frame while playing, because the one frame never
        /// changes. In Unity it is true only on frames when a new camera image has arrived.
        /// </summary>
        public bool didUpdateThisFrame
        {
            get { return isPlaying; }
        }

        /// <summary>
        /// This stub gives 0 here and false for mirroring, so callers never rotate or flip the
        /// image. On a device, Unity reports the rotation and mirroring that the camera's image
        /// needs.
        /// </summary>
        public int videoRotationAngle
        {
            get { return 0; }
        }

        public bool videoVerticallyMirrored
        {
            get { return false; }
        }

        // 16x16 until the first frame has arrived, as in Unity.
        public override int width
        {
            get { return mFrame == null ? 16 : mFrameWidth; }
        }

        public override int height
        {
            get { return mFrame == null ? 16 : mFrameHeight; }
        }

        internal override Color32[] Pixels
        {
            get { return mFrame; }
        }

        public void Play()
        {
            string path = Environment.GetEnvironmentVariable("UNITY_WEBCAM_IMAGE");
            Color32[] frame = null;
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                bool alpha;
                frame = ImageCodec.Decode(File.ReadAllBytes(path), out mFrameWidth, out mFrameHeight, out alpha);
            }
            if (frame == null)
            {
                mFrameWidth = 640;
                mFrameHeight = 480;
                frame = ImageCodec.Blank(640, 480, new Color32(0, 0, 0, 255));
            }
            mFrame = frame;
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public Color32[] GetPixels32()
        {
            return mFrame == null ? new Color32[16 * 16] : (Color32[])mFrame.Clone();
        }

        public Color[] GetPixels()
        {
            Color32[] pixels = GetPixels32();
            Color[] result = new Color[pixels.Length];
            for (int i = 0; i < pixels.Length; i++)
            {
                result[i] = pixels[i];
            }
            return result;
        }
    }
}
