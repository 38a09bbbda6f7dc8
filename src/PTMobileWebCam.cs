/*
 * Streams a device camera into a WebCamTexture shown on the child VideoBack renderer, sized to
 * fill the view of the child Camera. Opening is asynchronous: StartCamera or a switch calls
 * OpenCamera, which starts playback and sets WAITFORFINISH. Update then polls WaitForOpen until
 * real frames arrive, stores the frame size, attaches the texture and flags a relayout.
 * UpdateOrientation lays out VideoBack whenever the screen orientation changes or that flag is
 * set, and ResizeByWebCam then matches its aspect to the camera frame. camState gates pause,
 * resume, switching and capture, which only act once the camera has finished starting.
 */
using System;
using System.Collections;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;

public class PTMobileWebCam: MonoBehaviour
{
    /// <summary>
    /// Update acts only on SWITCHING (reopen) and WAITFORFINISH (poll); pause, resume and capture
    /// require FINISHSTART.
    /// </summary>
    private enum CameraState
    {
        NONE,
        STARTING,
        FINISHSTART,
        SWITCHING,
        CLOSE,
        DESTROY,
        WAITFORFINISH
    }

    public enum WebDeviceType
    {
        DEVICE_FRONT,

        DEVICE_BACK
    }

    /// <summary>
    /// Frame rate requested when the WebCamTexture is created.
    /// </summary>
    public int frameRequest = 30;

    /// <summary>
    /// Requested resolution; WaitForOpen overwrites it with the real frame size, so later opens
    /// request that size.
    /// </summary>
    public Vector2 camSize = new Vector2(640, 480);

    /// <summary>
    /// Actual frame size, zero until the first open completes, which keeps ResizeByWebCam from
    /// acting before then.
    /// </summary>
    private Vector2 WebCamSize = Vector2.zero;

    private WebCamTexture webCamTexture;

    public WebDeviceType webCamType = WebDeviceType.DEVICE_BACK;

    public bool enableVideoBack;

    [HideInInspector]
    public Renderer videoBack;

    private Camera _targetCam;

    private CameraState camState;

    /// <summary>
    /// Orientation VideoBack was last laid out for; it is also the orientation passed to
    /// CapturePhoto callbacks.
    /// </summary>
    private ScreenOrientation orientation;

    /// <summary>
    /// Forces one relayout even when the orientation is unchanged; set once a new texture is
    /// attached.
    /// </summary>
    private bool resetContent;

    private Action onOpenFinish;

    /// <summary>
    /// True until WaitForOpen assigns the webcam texture to the material.
    /// </summary>
    public bool VideoBackIsNull => videoBack.material.mainTexture == null;

    private void Awake()
    {
        // Init needs children named "Camera" and "VideoBack", so they must exist before Awake
        // runs.
        Init();
    }

    /// <summary>
    /// Keeps the larger of the x and z scales and recomputes the other from the frame aspect,
    /// keeping its sign. Example: scale (1, 1, 0.5625) with a 640x480 frame gives z = 1 * 480 / 640
    /// = 0.75.
    /// </summary>
    private void ResizeByWebCam()
    {
        if (WebCamSize != Vector2.zero && WebCamSize.x != 16f)
        {
            float scaleX = videoBack.transform.localScale.x;
            float scaleZ = videoBack.transform.localScale.z;
            if (Math.Abs(scaleX) > Math.Abs(scaleZ))
            {
                if (scaleZ < 0f)
                {
                    scaleZ = -Math.Abs(scaleX) * WebCamSize.y / WebCamSize.x;
                }
                else
                {
                    scaleZ = Math.Abs(scaleX) * WebCamSize.y / WebCamSize.x;
                }
            }
            else if (scaleX < 0f)
            {
                scaleX = -Math.Abs(scaleZ) * WebCamSize.x / WebCamSize.y;
            }
            else
            {
                scaleX = Math.Abs(scaleZ) * WebCamSize.x / WebCamSize.y;
            }
            videoBack.transform.localScale = new Vector3(scaleX, videoBack.transform.localScale.y, scaleZ);
            Debug.Log(videoBack.transform.localScale + " van ResizeByWebCam");
        }
    }

    public void Init()
    {
        _targetCam = transform.Find("Camera").GetComponent<Camera>();
        videoBack = transform.Find("VideoBack").GetComponent<Renderer>();
        videoBack.transform.localPosition = new Vector3(0f, 0f, 91.6f);
        orientation = Screen.orientation;
    }

    /// <summary>
    /// Returns false while a start is still waiting for frames; otherwise it opens the camera and
    /// returns true, and onFinish runs later from Update once frames arrive.
    /// </summary>
    public bool StartCamera(Action onFinish, WebDeviceType deviceType = WebDeviceType.DEVICE_BACK)
    {
        if (camState == CameraState.STARTING || camState == CameraState.WAITFORFINISH)
        {
            return false;
        }
        camState = CameraState.STARTING;
        OpenCamera(onFinish, deviceType);
        return true;
    }

    /// <summary>
    /// Allowed only from FINISHSTART or NONE. It stops and drops the texture here; the next Update
    /// calls DoReopen to open the opposite camera.
    /// </summary>
    public void GotoSwitchCamera()
    {
        if (camState != CameraState.FINISHSTART && camState != CameraState.NONE)
        {
            return;
        }
        StopWebCamTexture();
        camState = CameraState.SWITCHING;
    }

    public void GotoDestroyCamera()
    {
        // Guard so repeated calls destroy only once.
        if (camState != CameraState.DESTROY)
        {
            camState = CameraState.DESTROY;
            DoDestroyCamera();
        }
    }

    private void DoDestroyCamera()
    {
        // Cleared first so a pending open cannot invoke its callback on a destroyed object.
        onOpenFinish = null;
        StopWebCamTexture();
        Destroy(gameObject);
    }

    /// <summary>
    /// Reopens with no callback, so switching cameras never calls the original onFinish.
    /// </summary>
    private void DoReopen()
    {
        camState = CameraState.STARTING;
        webCamType = ((webCamType == WebDeviceType.DEVICE_BACK) ? WebDeviceType.DEVICE_FRONT : WebDeviceType.DEVICE_BACK);
        OpenCamera(null, webCamType);
    }

    /// <summary>
    /// Plays the same texture again; PauseCamera only stops it, so nothing needs reopening.
    /// </summary>
    public bool ResumeCamera()
    {
        if (camState != CameraState.FINISHSTART)
        {
            return false;
        }
        webCamTexture.Play();
        return true;
    }

    public bool PauseCamera()
    {
        if (camState != CameraState.FINISHSTART)
        {
            return false;
        }
        webCamTexture.Stop();
        return true;
    }

    private void StopWebCamTexture()
    {
        if (webCamTexture != null)
        {
            webCamTexture.Stop();
            Destroy(webCamTexture);
            webCamTexture = null;
        }
    }

    /// <summary>
    /// WAITFORFINISH runs before UpdateOrientation in the same frame, so the relayout flag set by
    /// WaitForOpen is applied right away.
    /// </summary>
    private void Update()
    {
        switch (camState)
        {
            case CameraState.SWITCHING:
                DoReopen();
                break;
            case CameraState.WAITFORFINISH:
                WaitForOpen();
                break;
        }
        UpdateOrientation();
    }

    private void UpdateOrientation()
    {
        // Skips all layout work unless the orientation changed or a new texture was attached.
        if (orientation == Screen.orientation && !resetContent)
        {
            return;
        }
        if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            PTUIManager.Instance.SetResolution(1280, 720);
            PTUIManager.Instance.SetMatchOnWidthOrHeight(0f);
        }
        else
        {
            PTUIManager.Instance.SetResolution(720, 1280);
            PTUIManager.Instance.SetMatchOnWidthOrHeight(1f);
        }
        float viewWidth = 0f;
        float viewHeight = 0f;
        // Width and height are swapped below when they disagree with the orientation, so
        // screenWidth is always the short side in portrait and the long side in landscape.
        int screenHeight = Screen.height;
        int screenWidth = Screen.width;
        if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
        {
            if (screenHeight < screenWidth)
            {
                int swap = screenWidth;
                screenWidth = screenHeight;
                screenHeight = swap;
            }
            // Twice the orthographic size is the view height in world units; the width follows
            // from the screen ratio. Example: size 5 on a 1080x1920 portrait screen gives 10 and
            // 10 * 1080 / 1920 = 5.625, so the rear camera gets scale (1, 1, 0.5625).
            viewHeight = _targetCam.orthographicSize * 2f;
            viewWidth = viewHeight * screenWidth / screenHeight;
            videoBack.transform.localEulerAngles = new Vector3(0f, 270f, 90f);
            // Negative scale components mirror the picture: the front camera, the upside-down
            // orientation and the special-device check each get their own sign pattern.
            if (webCamType == WebDeviceType.DEVICE_FRONT)
            {
                if (Screen.orientation == ScreenOrientation.Portrait)
                {
                    videoBack.transform.localScale = new Vector3(-viewHeight / 10f, 1f, viewWidth / 10f);
                }
                else
                {
                    videoBack.transform.localScale = new Vector3(viewHeight / 10f, 1f, -viewWidth / 10f);
                }
            }
            else if (Mirenor.Paibloks.BLECoding.SpecialChecker.IsGoogleNexus())
            {
                if (Screen.orientation == ScreenOrientation.PortraitUpsideDown)
                {
                    videoBack.transform.localScale = new Vector3(viewHeight / 10f, 1f, viewWidth / 10f);
                }
                else
                {
                    videoBack.transform.localScale = new Vector3(-viewHeight / 10f, 1f, -viewWidth / 10f);
                }
            }
            else if (Screen.orientation == ScreenOrientation.PortraitUpsideDown)
            {
                videoBack.transform.localScale = new Vector3(-viewHeight / 10f, 1f, -viewWidth / 10f);
            }
            else
            {
                videoBack.transform.localScale = new Vector3(viewHeight / 10f, 1f, viewWidth / 10f);
            }
            Debug.Log(videoBack.transform.localScale + ":van potrait localScale********");
        }
        else if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeLeft)
        {
            if (screenHeight > screenWidth)
            {
                int swap = screenWidth;
                screenWidth = screenHeight;
                screenHeight = swap;
            }
            // Same sizing as portrait, but with the long side as width and a different rotation
            // for the plane.
            viewHeight = _targetCam.orthographicSize * 2f;
            viewWidth = viewHeight * screenWidth / screenHeight;
            videoBack.transform.localEulerAngles = new Vector3(90f, 180f, 0f);
            Debug.Log(webCamType + " van webCamType----------->>>>>>");
            if (webCamType == WebDeviceType.DEVICE_FRONT)
            {
                videoBack.transform.localScale = new Vector3(-viewWidth / 10f, 1f, viewHeight / 10f);
            }
            else if (Mirenor.Paibloks.BLECoding.SpecialChecker.IsGoogleNexus())
            {
                videoBack.transform.localScale = new Vector3(-viewWidth / 10f, 1f, -viewHeight / 10f);
            }
            else
            {
                videoBack.transform.localScale = new Vector3(viewWidth / 10f, 1f, viewHeight / 10f);
            }
        }
        else if (Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            if (screenHeight > screenWidth)
            {
                int swap = screenWidth;
                screenWidth = screenHeight;
                screenHeight = swap;
            }
            viewHeight = _targetCam.orthographicSize * 2f;
            viewWidth = viewHeight * screenWidth / screenHeight;
            videoBack.transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
            if (webCamType == WebDeviceType.DEVICE_FRONT)
            {
                videoBack.transform.localScale = new Vector3(-viewWidth / 10f, 1f, viewHeight / 10f);
            }
            else if (Mirenor.Paibloks.BLECoding.SpecialChecker.IsGoogleNexus())
            {
                videoBack.transform.localScale = new Vector3(-viewWidth / 10f, 1f, -viewHeight / 10f);
            }
            else
            {
                videoBack.transform.localScale = new Vector3(viewWidth / 10f, 1f, viewHeight / 10f);
            }
        }
        // Saved only after layout, so the early return above holds until the next change.
        orientation = Screen.orientation;
        resetContent = false;
        // Layout sets scale from the screen only; this step then corrects it to the camera's
        // aspect.
        ResizeByWebCam();
    }

    public void CapturePhoto(Action<Texture2D, ScreenOrientation> onComplete)
    {
        StartCoroutine(CapturePhotoByWeb(onComplete));
    }

    /// <summary>
    /// Renders _targetCam into a screen-sized render texture and copies it into a new RGB24
    /// Texture2D. The temporary render texture is released and the camera's target restored; the
    /// Texture2D is passed to the callback and not destroyed here.
    /// </summary>
    private IEnumerator CapturePhotoByWeb(Action<Texture2D, ScreenOrientation> onComplete)
    {
        // Waits until the frame has finished rendering before reading pixels back.
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        RenderTexture mRenderTex = new RenderTexture(width, height, 24);
        _targetCam.targetTexture = mRenderTex;
        _targetCam.Render();
        // ReadPixels reads from the active render texture, so it has to be set before that call.
        RenderTexture.active = mRenderTex;
        Texture2D mTexture = new Texture2D(width, height, TextureFormat.RGB24, false);
        mTexture.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
        mTexture.Apply();
        _targetCam.targetTexture = null;
        RenderTexture.active = null;
        mRenderTex.Release();
        Destroy(mRenderTex);
        onComplete?.Invoke(mTexture, orientation);
    }

    /// <summary>
    /// Copies the current webcam frame into a new ARGB32 texture, hands it to the callback
    /// synchronously and also returns it. Returns null without calling back if the camera has not
    /// finished starting.
    /// </summary>
    public Texture2D CaptureWebcamTexture(Action<Texture2D, WebDeviceType> onComplete)
    {
        if (camState != CameraState.FINISHSTART)
        {
            return null;
        }
        Texture2D photo = new Texture2D(webCamTexture.width, webCamTexture.height, TextureFormat.ARGB32, false);
        Color32[] pixels = webCamTexture.GetPixels32();
        photo.SetPixels32(pixels);
        photo.Apply();
        onComplete.Invoke(photo, webCamType);
        return photo;
    }

    /// <summary>
    /// Called every frame while WAITFORFINISH. The texture reports 16x16 until real frames arrive,
    /// so the state stays unchanged until both sides exceed 16.
    /// </summary>
    private void WaitForOpen()
    {
        if (webCamTexture != null)
        {
            if (webCamTexture.width > 16 && webCamTexture.height > 16)
            {
                camSize.x = webCamTexture.width;
                camSize.y = webCamTexture.height;
                WebCamSize.x = webCamTexture.width;
                WebCamSize.y = webCamTexture.height;
                videoBack.material.mainTexture = webCamTexture;
                resetContent = true;
                camState = CameraState.FINISHSTART;
                if (onOpenFinish != null)
                {
                    onOpenFinish();
                }
            }
        }
        else
        {
            // With no texture the open is treated as finished at once, and onOpenFinish is still
            // invoked.
            camState = CameraState.FINISHSTART;
            if (onOpenFinish != null)
            {
                onOpenFinish();
            }
        }
    }

    /// <summary>
    /// Releases the current texture, then uses the first front-facing device only when the front
    /// camera is asked for. Otherwise, or if none is found, it uses the default device and records
    /// the type as DEVICE_BACK.
    /// </summary>
    private void OpenCamera(Action onFinish, WebDeviceType deviceType)
    {
        onOpenFinish = onFinish;
        StopWebCamTexture();
        for (int i = 0; i < WebCamTexture.devices.Length; i++)
        {
            WebCamDevice device = WebCamTexture.devices[i];
            if (device.isFrontFacing && deviceType == WebDeviceType.DEVICE_FRONT)
            {
                webCamTexture = new WebCamTexture(device.name, (int)camSize.x, (int)camSize.y, frameRequest);
                webCamType = WebDeviceType.DEVICE_FRONT;
                break;
            }
        }
        if (webCamTexture == null)
        {
            webCamTexture = new WebCamTexture((int)camSize.x, (int)camSize.y, frameRequest);
            webCamType = WebDeviceType.DEVICE_BACK;
        }
        webCamTexture.Play();
        // From here Update polls WaitForOpen until frames arrive.
        camState = CameraState.WAITFORFINISH;
    }
}
