/*
 * Runs a camera panel that shows a live back-camera feed and lets the user take a photo. The photo
 * is shown in a frame sized for the screen shape and orientation, then saved as a PNG file and to
 * the album. InitUI loads and starts the camera, and RegisterUIEvent wires the buttons. A photo
 * arrives through OnPhotoCaptured, which pauses the camera, lays out the frame and moves
 * mData.CaptuerState to 2. Update polls that state every frame: it re-lays out the photo when the
 * orientation changes, and maps Escape to closing the photo or, outside state 2, to leaving the
 * panel through ChangeToModelDone.
 */
using RalviTor.Core;
using RalviTor.Framework;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Mirenor.PaiBloks
{

	public class UICaptureMenu : PTUIBehaviour
	{
		/// <summary>
		/// Camera component on the instance created from the "ARcamera" prefab; it is paused while
		/// a photo is shown and destroyed in OnClose.
		/// </summary>
		private PTMobileWebCam mMiniCam;
		private string mPhotoPath;
		/// <summary>
		/// Picks which of the two layout methods SetPhotoSize uses; InitUI sets it to false.
		/// </summary>
		private bool mShowButton;
		/// <summary>
		/// The serialized value is replaced by a new instance in InitUI, so any value set in the
		/// inspector is discarded.
		/// </summary>
		[SerializeField]
		private UICaptureMenuData mData;

		/// <summary>
		/// Allocated together with the object and recycled in OnClose, after which it is null and
		/// can no longer load anything.
		/// </summary>
		private ResLoader mResLoader = ResLoader.Allocate();

		/// <summary>
		/// Child named "PhotoFrame"; it is active only while a captured photo is on screen.
		/// </summary>
		private Transform mPhotoFrame;
		private UICaptureMenuComponents mUIComponents;
		/// <summary>
		/// Loads the camera prefab synchronously, instantiates it and starts the back camera, then
		/// allows auto-rotation to all four orientations so the preview follows the device.
		/// mUIComponents is assigned here, and RegisterUIEvent reads its buttons.
		/// </summary>
		protected override void InitUI(IUIData uiData = null)
		{
			mUIComponents = GetComponent<UICaptureMenuComponents>();
			mData = new UICaptureMenuData();

			var cam = mResLoader.LoadSync<GameObject> ("ARcamera");
			var obj = Object.Instantiate(cam);
			mMiniCam = obj.GetComponent<PTMobileWebCam> ();
			mPhotoFrame = transform.Find("PhotoFrame");

			mMiniCam.StartCamera(null, PTMobileWebCam.WebDeviceType.DEVICE_BACK);

			Screen.orientation = ScreenOrientation.AutoRotation;
			Screen.autorotateToPortrait = true;
			Screen.autorotateToPortraitUpsideDown = true;
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;

			mShowButton = false;
		}

		protected override void ProcessMsg(int key, PTMsg msg)
		{

		}

		/// <summary>
		/// On Android it forces LandscapeLeft and waits five more frames, giving the rotation time
		/// to apply before the reference resolution becomes 1280x720 with match value 0 (width).
		/// Three further frames pass before this panel is closed and UIModelDone is opened.
		/// </summary>
		private static IEnumerator ChangeToModelDone()
		{
			yield return new WaitForEndOfFrame();

			if(PlatformHelper.IsAndroid) {

				Screen.orientation = ScreenOrientation.LandscapeLeft;

				yield return new WaitForEndOfFrame();
				yield return new WaitForEndOfFrame();
				yield return new WaitForEndOfFrame();
				yield return new WaitForEndOfFrame();
				yield return new WaitForEndOfFrame();

			}

			PTUIManager.Instance.SetResolution(1280, 720);
			PTUIManager.Instance.SetMatchOnWidthOrHeight(0);

			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();

			UIMgr.ClosePanel<UICaptureMenu>();
            UIMgr.OpenPanel<UIModelDone>();
		}

		protected override void RegisterUIEvent()
		{
			// HasClickedBack lets this handler run only once; without it, a second click or an
			// Escape handled in Update would start ChangeToModelDone again. The second lambda only
			// plays the button sound.
			ButtonExtension.RegOnClickEvent(mUIComponents.BtnBack, () =>
			{
				if(mData.HasClickedBack)
				{
					Debug.Log("capture btn click return!!!");
					return;
				}

				Debug.Log("capture btn click!!!");
				mData.HasClickedBack = true;
				Screen.orientation = ScreenOrientation.LandscapeLeft;
				StartCoroutine(ChangeToModelDone());
			}, () =>
			{
				SendMsg(new AudioSoundMsg("BUTTON"));
			}, null);
			// Registers the back button's click event under this panel's name so the Android back
			// key can trigger it; OnClose pops the entry.
			PTMonoSingleton<AndroidBackKeyListener>.Instance.Push(name, mUIComponents.BtnBack.onClick);

			ButtonExtension.RegOnClickEvent(mUIComponents.BtnCapture, () =>
			{
				// Locks rotation to the current family: in landscape, portrait auto-rotation is
				// turned off, otherwise landscape is. The flags stay off until the close button or
				// Escape in state 2 restores them. If the album permission check returns false, no
				// photo is taken, but the lock still applies.
				if(IsLandscape(Screen.orientation))
				{
					Screen.autorotateToPortrait = false;
					Screen.autorotateToPortraitUpsideDown = false;
				}
				else
				{
					Screen.autorotateToLandscapeLeft = false;
					Screen.autorotateToLandscapeRight = false;
				}

				if(FunctionHelper.CheckAndAddAlbumPermission())
				{
					mMiniCam.CapturePhoto(OnPhotoCaptured);
				}

			}, () =>
			{
				SendMsg(new AudioSoundMsg("BUTTON"));
			}, null);

			// Undoes a capture: restores full auto-rotation, hides the photo frame, resumes the
			// live camera and sets CaptuerState back to 0. Update repeats these same steps for
			// Escape in state 2.
			ButtonExtension.RegOnClickEvent(mUIComponents.BtnClose, () =>
			{
				Screen.orientation = ScreenOrientation.AutoRotation;
				Screen.autorotateToPortrait = true;
				Screen.autorotateToPortraitUpsideDown = true;
				Screen.autorotateToLandscapeLeft = true;
				Screen.autorotateToLandscapeRight = true;
				mPhotoFrame.gameObject.SetActive(false);
				mMiniCam.ResumeCamera();
				GotoNone();
			}, () =>
			{
				SendMsg(new AudioSoundMsg("BUTTON"));
			}, null);

			ButtonExtension.RegOnClickEvent(mUIComponents.BtnSwitch, () =>
			{
				mMiniCam.GotoSwitchCamera();
			}, () =>
			{
				SendMsg(new AudioSoundMsg("BUTTON"));
			}, null);
		}

		/// <summary>
		/// Callback from CapturePhoto. The camera is paused, and the path is built from
		/// persistentDataPath and Time.time, for example ".../photo_blocks_12.5.png". The texture
		/// is assigned and the layout applied before the frame becomes visible, and only then is
		/// the state recorded.
		/// </summary>
		private void OnPhotoCaptured(Texture2D photo, ScreenOrientation orientatin)
		{
			mMiniCam.PauseCamera();
			mPhotoPath = Application.persistentDataPath +"/photo_blocks_" + Time.time + ".png";
			mUIComponents.Photo.texture = photo;
			SetPhotoSize(mShowButton);
			mPhotoFrame.gameObject.SetActive(true);
			GotoPhotoShow();
			// Started by the method name as a string, so renaming ActivePhotoFrame breaks this
			// call without a compile error.
			StartCoroutine("ActivePhotoFrame", photo);
		}

		/// <summary>
		/// Waits for the end of the frame, encodes the texture to PNG and writes it to mPhotoPath.
		/// It then passes the same bytes and their length to the album save, under a name built
		/// from Time.time at that moment.
		/// </summary>
		private IEnumerator ActivePhotoFrame(Texture2D photo)
		{
			yield return new WaitForEndOfFrame ();

			var bytes = photo.EncodeToPNG();
			File.WriteAllBytes(mPhotoPath, bytes);
			RalviTor.Core.PTUniInterface.SavePhotoToAlbum("photo_blocks_" + Time.time + ".png", bytes, bytes.Length);
		}


		/// <summary>
		/// Pops the back-key entry pushed in RegisterUIEvent, destroys the camera and returns
		/// loaded resources to the cache.
		/// </summary>
		protected override void OnClose()
		{
			base.OnClose();
			PTMonoSingleton<AndroidBackKeyListener>.Instance.Pop();
			mMiniCam.GotoDestroyCamera();
			mResLoader.Recycle2Cache();
			mResLoader = null;
		}

		/// <summary>
		/// 转到拍照显示状态
		/// </summary>
		private void GotoPhotoShow()
		{
			// State 2 marks a shown photo. Update compares Orientation against the screen every
			// frame, so it must start at the orientation the photo was laid out in.
			mData.CaptuerState = 2;
			mData.Orientation = Screen.orientation;
			mData.InitOrientation = mData.Orientation;
		}

		/// <summary>
		/// 转到无状态
		/// </summary>
		private void GotoNone()
		{
			mData.CaptuerState = 0;
		}

		/// <summary>
		/// Returns true for either landscape orientation; AutoRotation and the portrait values give
		/// false.
		/// </summary>
		private static bool IsLandscape(ScreenOrientation ori)
		{
			return ori == ScreenOrientation.LandscapeLeft || ori == ScreenOrientation.LandscapeRight
				|| ori == ScreenOrientation.LandscapeLeft;
		}

		/// <summary>
		/// The capture button is hidden while the camera has no video feed and shown again when it
		/// has one; this check runs every frame, even after back was triggered.
		/// </summary>
		private void Update()
		{
			if(mMiniCam.VideoBackIsNull)
			{
				mUIComponents.BtnCapture.gameObject.Hide();
			}
			else
			{
				mUIComponents.BtnCapture.gameObject.Show();
			}
			
			// Once back has been triggered, no state handling runs, so Escape cannot start
			// ChangeToModelDone a second time.
			if (mData == null || mData.HasClickedBack)
			{
				return;
			}

			switch(mData.CaptuerState)
			{
			case 2:
				{
					// Re-applies the layout only when Screen.orientation differs from the stored
					// value, for example on a change from Portrait to LandscapeLeft, and then
					// stores the new value.
					if(mData.Orientation != Screen.orientation)
					{
						SetPhotoSize(mShowButton);
						mData.Orientation = Screen.orientation;
					}
						
					if(Input.GetKeyDown(KeyCode.Escape))
					{
						Screen.orientation = ScreenOrientation.AutoRotation;
						Screen.autorotateToPortrait = true;
						Screen.autorotateToPortraitUpsideDown = true;
						Screen.autorotateToLandscapeLeft = true;
						Screen.autorotateToLandscapeRight = true;
						mPhotoFrame.gameObject.SetActive(false);
						mMiniCam.ResumeCamera();
						GotoNone();
					}
				}
				break;
			// Any state other than 2, including 0 after GotoNone, treats Escape like the back
			// button, but without its sound.
			default:
				{
					if(Input.GetKeyDown(KeyCode.Escape))
					{
						mData.HasClickedBack = true;
						Screen.orientation = ScreenOrientation.LandscapeLeft;
						StartCoroutine(ChangeToModelDone());
					}
				}
				break;
			}
		}

		/// <summary>
		/// Chooses between the layout with share buttons and the one without them; both read the
		/// screen ratio and the current orientation.
		/// </summary>
		private void SetPhotoSize(bool isShowBuuton)
		{
			if(isShowBuuton)
			{
				SetPhotoSizeShowButton();
			}
			else
			{
				SetPhotoSizeHideButton();
			}
		}

		/// <summary>
		/// Applies one of four fixed layouts, by 4:3 or other screen and by landscape or portrait.
		/// The photo and its parent get the same size so the image fills its frame, and rotation is
		/// cleared. The photo sits 60 or 65 units higher, leaving room for the Wechat and Weibo
		/// buttons placed below it. Photo sizes follow the screen shape: 640x480 on 4:3 screens,
		/// and 640x360 or 450x800 on other screens.
		/// </summary>
		private void SetPhotoSizeShowButton()
		{
			if(PTMonoSingleton<ScreenInfo>.Instance.ScreenIs43())
			{
				if(IsLandscape(Screen.orientation))
				{
					mUIComponents.Framework.rectTransform.sizeDelta = new Vector2(704, 656);
					mUIComponents.Framework.rectTransform.localPosition = new Vector3(0, 52, 0);

					//图片和外框重合
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(640, 480);
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().localPosition = new Vector3(0, 60f, 0);
					mUIComponents.Photo.rectTransform.sizeDelta = new Vector2(640, 480);
					mUIComponents.Photo.rectTransform.localEulerAngles = Vector3.zero;
					//按钮布局
					mUIComponents.BtnClose.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(106, 86);
					mUIComponents.BtnClose.transform.localPosition = new Vector3(315, 270, 0);

					mUIComponents.BtnWechat.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(310, 100);
					mUIComponents.BtnWeibo.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(310, 100);
					mUIComponents.BtnWechat.transform.localPosition = new Vector3(-165, -253, 0);
					mUIComponents.BtnWeibo.transform.localPosition = new Vector3(165, -253, 0);
				}
				else
				{
					mUIComponents.Framework.rectTransform.sizeDelta = new Vector2(730, 1100);
					mUIComponents.Framework.rectTransform.localPosition = Vector3.zero;

					//图片和外框重合
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(660, 880);
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().localPosition = new Vector3(0, 60f, 0);
					mUIComponents.Photo.rectTransform.sizeDelta = new Vector2(660, 880);
					mUIComponents.Photo.rectTransform.localEulerAngles = Vector3.zero;
					//按钮布局
					mUIComponents.BtnClose.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(127.2f, 103.2f);
					mUIComponents.BtnClose.transform.localPosition = new Vector3(340, 480, 0);

					mUIComponents.BtnWechat.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(310, 100);
					mUIComponents.BtnWeibo.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(310, 100);
					mUIComponents.BtnWechat.transform.localPosition = new Vector3(-176, -459, 0);
					mUIComponents.BtnWeibo.transform.localPosition = new Vector3(176, -459, 0);
				}
			}
			else
			{
				if(IsLandscape(Screen.orientation))
				{
					mUIComponents.Framework.rectTransform.sizeDelta = new Vector2(700, 550);
					mUIComponents.Framework.rectTransform.localPosition = new Vector3(0, 0, 0);


					//图片和外框重合
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(640, 360);
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().localPosition = new Vector3(0, 65f, 0);
					mUIComponents.Photo.rectTransform.sizeDelta = new Vector2(640, 360);
					mUIComponents.Photo.rectTransform.localEulerAngles = Vector3.zero;
					//按钮布局
					mUIComponents.BtnClose.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(106, 86);
					mUIComponents.BtnClose.transform.localPosition = new Vector3(315, 217, 0);

					mUIComponents.BtnWechat.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(310, 100);
					mUIComponents.BtnWeibo.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(310, 100);
					mUIComponents.BtnWechat.transform.localPosition = new Vector3(-165, -196, 0);
					mUIComponents.BtnWeibo.transform.localPosition = new Vector3(165, -196, 0);
				}
				else
				{
					mUIComponents.Framework.rectTransform.sizeDelta = new Vector2(495, 970);
					mUIComponents.Framework.rectTransform.localPosition = Vector3.zero;


					//图片和外框重合
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(450, 800);
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().localPosition = new Vector3(0, 65f, 0);
					mUIComponents.Photo.rectTransform.sizeDelta = new Vector2(450, 800);
					mUIComponents.Photo.rectTransform.localEulerAngles = Vector3.zero;
					//按钮布局
					mUIComponents.BtnClose.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(106, 86);
					mUIComponents.BtnClose.transform.localPosition = new Vector3(245, 430 ,0);

					mUIComponents.BtnWechat.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(215, 100);
					mUIComponents.BtnWeibo.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(215, 100);
					mUIComponents.BtnWechat.transform.localPosition = new Vector3(-118, -412, 0);
					mUIComponents.BtnWeibo.transform.localPosition = new Vector3(118, -412, 0);
				}
			}
		}

		/// <summary>
		/// Covers the same four cases as SetPhotoSizeShowButton, but with the photo centred, a
		/// smaller frame and only the close button placed. The share buttons keep whatever position
		/// and size they already had.
		/// </summary>
		private void SetPhotoSizeHideButton()
		{
			if(PTMonoSingleton<ScreenInfo>.Instance.ScreenIs43())
			{
				if(IsLandscape(Screen.orientation))
				{
					mUIComponents.Framework.rectTransform.sizeDelta = new Vector2(704, 550);
					mUIComponents.Framework.rectTransform.localPosition = Vector3.zero;

					//图片和外框重合
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(640, 480);
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
					mUIComponents.Photo.rectTransform.sizeDelta = new Vector2(640, 480);
					mUIComponents.Photo.rectTransform.localEulerAngles = Vector3.zero;
					//按钮布局
					mUIComponents.BtnClose.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(106, 86);
					mUIComponents.BtnClose.transform.localPosition = new Vector3(330, 220, 0);

				}
				else
				{
					mUIComponents.Framework.rectTransform.sizeDelta = new Vector2(730, 960);
					mUIComponents.Framework.rectTransform.localPosition = Vector3.zero;

					//图片和外框重合
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(660, 880);
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
					mUIComponents.Photo.rectTransform.sizeDelta = new Vector2(660, 880);
					mUIComponents.Photo.rectTransform.localEulerAngles = Vector3.zero;
					//按钮布局
					mUIComponents.BtnClose.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(106, 86);
					mUIComponents.BtnClose.transform.localPosition = new Vector3(330, 420, 0);
				}
			}
			else
			{
				if(IsLandscape(Screen.orientation))
				{
					mUIComponents.Framework.rectTransform.sizeDelta = new Vector2(700, 430);
					mUIComponents.Framework.rectTransform.localPosition = new Vector3(0, 0, 0);


					//图片和外框重合
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(640, 360);
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
					mUIComponents.Photo.rectTransform.sizeDelta = new Vector2(640, 360);
					mUIComponents.Photo.rectTransform.localEulerAngles = Vector3.zero;
					//按钮布局
					mUIComponents.BtnClose.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(106, 86);
					mUIComponents.BtnClose.transform.localPosition = new Vector3(330, 165, 0);

				}
				else
				{
					// Example for portrait on a non-4:3 screen: a 900x1600 photo inside a 990x1700
					// frame leaves a border of 45 units at each side and 50 at the top and bottom.
					mUIComponents.Framework.rectTransform.sizeDelta = new Vector2(990, 1700);
					mUIComponents.Framework.rectTransform.localPosition = Vector3.zero;


					//图片和外框重合
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(900, 1600);
					mUIComponents.Photo.transform.parent.GetComponent<RectTransform>().localPosition = Vector3.zero;
					mUIComponents.Photo.rectTransform.sizeDelta = new Vector2(900, 1600);
					mUIComponents.Photo.rectTransform.localEulerAngles = Vector3.zero;
					//按钮布局
					mUIComponents.BtnClose.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(106, 86);
					mUIComponents.BtnClose.transform.localPosition = new Vector3(460, 785 ,0);
				}
			}
		}
	}
}
