/*
 * Drives a small state machine that opens a device camera into a WebCamTexture, waits for the
 * first real frame, and then shows it on the VideoBack renderer scaled to the screen. StartCamera
 * and the deferred switch request both go through OpenCamera, which sets WAITFORFINISH. Update
 * then polls WaitForOpen each frame until the texture reports a usable size. Once the state is
 * FINISHSTART, pause, resume and capture are allowed. Destroying stops the texture and removes the
 * whole GameObject.
 */
using UnityEngine;
using System;
using Mirenor.Paibloks.BLECoding;

/// <summary>
/// 摄象头打开、关闭管理器
/// </summary>
public class PTARWebCam : MonoBehaviour {
	private WebCamTexture webCamTexture;

	public int frameRequest = 30;
	public Vector2 camSize = new Vector2(640, 480);
	public DeviceType deviceType = DeviceType.DEVICE_BACK;

	public bool enableVideoBack;             // enable videobg 
	[HideInInspector]
	public Renderer videoBack;              // videobg renderer object

	/// <summary>
	/// Starts as NONE, the enum default, so a switch is allowed before any start.
	/// </summary>
	private CameraState camState;            // being state

	private Action onOpenFinish;
	public enum DeviceType
	{
		DEVICE_FRONT,
		DEVICE_BACK
	}
	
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

	private void Awake()
	{
		Init();
	}

	public void Init()
	{
		// Init needs a child named VideoBack with a Renderer, since ResetResolution scales that
		// object straight away.
		videoBack = transform.Find("VideoBack").GetComponent<Renderer>();
        ResetResolution();
	}
	
	/// <summary>
	/// 启动摄象头，开始显示
	/// </summary>
	/// <param name="onFinish">完成后回调函数</param>
    public bool StartCamera(Action onFinish, DeviceType camType = DeviceType.DEVICE_BACK)
	{
		// Only a start still waiting for frames is refused; a start during FINISHSTART releases the
		// current texture and opens a new one.
		if(camState == CameraState.STARTING || camState == CameraState.WAITFORFINISH)
			return false;

		camState = CameraState.STARTING;

        deviceType = camType;
        OpenCamera(onFinish, deviceType);
        return true;
	}

	/// <summary>
	/// 切换摄象头捕捉方向
	/// </summary>
	public void GotoSwitchCamera()
	{
		if(camState != CameraState.FINISHSTART && camState != CameraState.NONE)
			return;

		StopWebCamTexture();

		// The reopen is deferred to the next Update, which calls DoReopen.
		camState = CameraState.SWITCHING;
	}

	/// <summary>
	/// 关闭摄象头
	/// </summary>
	public void GotoDestroyCamera()
	{
		if(camState == CameraState.DESTROY)
			return;
		// The state is set before destroying, so repeated calls return early.
		camState = CameraState.DESTROY;

		DoDestroyCamera();
	}

	private void DoDestroyCamera()
	{
		// Clearing the callback stops a pending open from reporting completion for a camera that
		// is being destroyed.
		onOpenFinish = null;
        
		StopWebCamTexture();

		Destroy(gameObject);
	}

	/// <summary>
	/// 切换摄象头
	/// </summary>
	private void DoReopen()
    {
		camState = CameraState.STARTING;
		deviceType = (deviceType == DeviceType.DEVICE_BACK) ? DeviceType.DEVICE_FRONT : DeviceType.DEVICE_BACK;

        // Switching passes no callback, so the caller is not notified when the new camera is
        // ready.
        OpenCamera(null, deviceType);
	}

	/// <summary>
	/// 摄象头重新显示
	/// </summary>
	/// <returns></returns>
	public bool ResumeCamera()
	{
		if(camState != CameraState.FINISHSTART)
			return false;

        webCamTexture.Play();

        return true;
	}

	/// <summary>
	/// 摄象头暂停显示
	/// </summary>
	/// <returns></returns>
	public bool PauseCamera()
	{
		if(camState != CameraState.FINISHSTART)
			return false;

        // The state stays FINISHSTART, so ResumeCamera can restart the same texture.
        webCamTexture.Stop();

		return true;
	}

    /// <summary>
    /// 关闭WebCameraTexture
    /// </summary>
    private void StopWebCamTexture() {
        if (webCamTexture != null)
        {
            webCamTexture.Stop();
			Destroy(webCamTexture);
            webCamTexture = null;
        }
    }

	/// <summary>
	/// 服务中，每Frame更新摄象头状态
	/// </summary>
    private void Update() {
        switch (camState)
        {
            case CameraState.SWITCHING:
                DoReopen();
                break;

            case CameraState.FINISHSTART:
				break;

            case CameraState.CLOSE:
                break;

            // webcam start
            case CameraState.WAITFORFINISH:
                WaitForOpen();
                break;
        }
    }
    /// <summary>
    ///格式化分辨率
    /// </summary>
    private void ResetResolution()
    {
        // Example: a 640x480 camera gives camRatio 1.333, and a 1920x1080 screen gives 1.778. The
        // quotient is 1.333, so the scale is (3.555, 2.667, 1).
        float camRatio = camSize.x * 1.0f / camSize.y;
        float screenRatio = Screen.width * 1.0f / Screen.height;

        Debug.Log(camRatio + "     screenRatio >>>>> :" + screenRatio);
        // When the screen ratio is below the camera ratio, the scale is left as it was.
        if (screenRatio >= camRatio)
        {
            // landscape screen or screenratio greater than camRatio
            if (deviceType == DeviceType.DEVICE_FRONT)
            {
                // The negative x scale mirrors the front camera image horizontally.
                videoBack.transform.localScale = new Vector3(-2.666f * screenRatio / camRatio, 2f * screenRatio / camRatio, 1);
            }
            else
            {
                //for Galaxy Nexus phone
                if (SpecialChecker.IsGoogleNexus())
                {                    
                    // When SpecialChecker.IsGoogleNexus returns true, the y scale is negated as
                    // well.
                    videoBack.transform.localScale = new Vector3(-2.666f * screenRatio / camRatio, -2f * screenRatio / camRatio, 1);
                }
                else
                {
                    videoBack.transform.localScale = new Vector3(2.666f * screenRatio / camRatio, 2f * screenRatio / camRatio, 1);
                }
            }
        }
    }

	/// <summary>
	/// 捕捉照片
	/// </summary>
	/// <returns>The photo.</returns>
	/// <param name="onComplete">On complete.</param>
    public Texture2D CapturePhoto(Action<Texture2D, DeviceType> onComplete) {
        if (camState != CameraState.FINISHSTART)
        {
            return null;
        }

		// The current frame is copied into a new ARGB32 texture at the camera's reported size.
		Texture2D photo = new Texture2D(webCamTexture.width, webCamTexture.height, TextureFormat.ARGB32, false);
        Color32[] pixels = webCamTexture.GetPixels32();
        photo.SetPixels32(pixels);
        photo.Apply();

		// onComplete must be non-null. It runs synchronously before the feed is paused.
		onComplete(photo, deviceType);
        
        PauseCamera();

        return photo;
	}

    /// <summary>
    /// unity4.6.2对android摄象头的开启完成判定无效，使用此函数启动打开摄象头，直接判断动作
    /// </summary>
    private void WaitForOpen()
    {
        if (webCamTexture != null)
        {
			// This check runs every frame until both dimensions exceed 16. The real size then
			// replaces camSize, so the scale matches the actual feed.
			if(webCamTexture.width> 16 && webCamTexture.height > 16)
			{
				camSize.x = webCamTexture.width;
				camSize.y = webCamTexture.height;
				ResetResolution();
				//显示第三视频信息
				videoBack.material.mainTexture = webCamTexture;

				camState = CameraState.FINISHSTART;
                if (onOpenFinish != null) {
                    onOpenFinish();
                }
			}
        }
        else
        {
			// With no texture at all, the open is reported as finished anyway.
			camState = CameraState.FINISHSTART;
            if (onOpenFinish != null) {
                onOpenFinish();
            }
        }
    }

    private void OpenCamera(Action onFinish, DeviceType deviceType)
    {
        onOpenFinish = onFinish;
        StopWebCamTexture();

        // Only a front-facing device is searched for. A back request, or no front device, falls
        // through to the default camera.
        for (int i = 0; i < WebCamTexture.devices.Length; i++)
        {            
            WebCamDevice device = WebCamTexture.devices[i];
            if (device.isFrontFacing && deviceType == DeviceType.DEVICE_FRONT)
            {
                webCamTexture = new WebCamTexture(device.name, (int)camSize.x, (int)camSize.y, frameRequest);
                break;
            }
        }

        if (webCamTexture == null)
        {
            webCamTexture = new WebCamTexture((int)camSize.x, (int)camSize.y, frameRequest);
        }        

        // This overrides the frameRequest rate passed to the constructor.
        webCamTexture.requestedFPS = 12f;
        webCamTexture.Play();
        camState = CameraState.WAITFORFINISH;
    }
}
