// Photo capture, the AR camera, the account form, the pop-up box and the bad-network panel, each started from its
// Test* scene script as the host starts it (a one-object scene), and the rules their buttons rest on.
using System;
using System.Collections.Generic;
using System.IO;
using Mirenor.PaiBloks;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace PaiBloks.Tests
{
    /// <summary>
    /// Checks the camera, account, pop-up and bad-network screens started from their Test* scene
    /// scripts, driving them by invoking button clicks, sending keys and changing the orientation
    /// between player-loop steps. Camera cases point UNITY_WEBCAM_IMAGE at a stored picture and
    /// clear it in a finally block, so later tests start without it. Camera release is checked
    /// through Unity's overloaded ==, under which a destroyed texture compares equal to null. The
    /// lookup helpers use GameObject.Find, which finds only active objects.
    /// </summary>
    public class ScreenTests
    {
        /// <summary>
        /// Picture path under the repository root; each camera case sets it as UNITY_WEBCAM_IMAGE
        /// before its scene starts.
        /// </summary>
        static readonly string CameraImage = Path.Combine(AppHarness.Root, "tests", "PaiBloks.Tests", "data", "kit-qr-PBK101A7Q2M9.png");

        /// <summary>
        /// Returns the object still inactive, so the script's Awake has not run and the caller can
        /// wire fields (as the AR case does with arWebCam) before activating it.
        /// </summary>
        static GameObject StartScene(string scene)
        {
            GameObject go = new GameObject(scene);
            go.SetActive(false);
            go.AddComponent(PrefabText.ComponentType(scene));
            return go;
        }

        /// <summary>
        /// Fails with the button's name when it is missing or hidden, instead of with a
        /// NullReferenceException; Invoke calls the listeners directly, without the event system's
        /// interactable check.
        /// </summary>
        static void Tap(string name)
        {
            GameObject go = GameObject.Find(name);
            Assert.True(go != null && go.activeInHierarchy, name + " is not shown");
            go.GetComponent<Button>().onClick.Invoke();
        }

        /// <summary>
        /// Returns null when no active object has that name or it lacks the component; callers that
        /// dereference the result fail there.
        /// </summary>
        static T Find<T>(string name) where T : Component
        {
            GameObject go = GameObject.Find(name);
            return go == null ? null : go.GetComponent<T>();
        }

        [Fact]
        public void ThePhotoGoesToThePersistentFolderAndTheAlbum_CloseAndSwitchReopenTheCamera()
        {
            using (AppHarness app = new AppHarness(withServer: false))
            {
                Environment.SetEnvironmentVariable("UNITY_WEBCAM_IMAGE", CameraImage);
                try
                {
                    StartScene("TestCaptureMenu").SetActive(true);
                    Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("BtnCapture"), 10f), "the camera does not start");
                    Tap("BtnCapture");
                    string album = Path.Combine(app.PersistentPath, "DCIM");
                    // The album is the DCIM folder under the persistent path, and it must hold
                    // exactly one file.
                    Assert.True(PlayerLoop.RunUntil(() => Directory.Exists(album) && Directory.GetFiles(album).Length == 1, 5f), "the album has no photo");
                    // The saved photo sits in the persistent root under the photo_blocks_ prefix;
                    // its bytes must equal the album copy.
                    string[] photos = Directory.GetFiles(app.PersistentPath, "photo_blocks_*.png");
                    Assert.Single(photos);
                    byte[] bytes = File.ReadAllBytes(photos[0]);
                    Assert.Equal(bytes, File.ReadAllBytes(Directory.GetFiles(album)[0]));
                    Texture2D photo = new Texture2D(2, 2);
                    Assert.True(photo.LoadImage(bytes));
                    // The decoded photo must be exactly as wide as the screen.
                    Assert.Equal(Screen.width, photo.width);
                    Assert.True(AppHarness.Active("PhotoFrame"));

                    Tap("BtnClose");
                    Assert.False(AppHarness.Active("PhotoFrame"));
                    Renderer videoBack = Find<Renderer>("VideoBack");
                    Texture shown = videoBack.material.mainTexture;
                    // The cast throws unless the renderer still shows a WebCamTexture, and
                    // isPlaying shows that closing the photo resumed the stream.
                    Assert.True(((WebCamTexture)shown).isPlaying, "closing the photo does not resume the camera");
                    Tap("BtnSwitch");
                    // A texture other than the one saved before the switch means a new camera was
                    // opened instead of the old one being restarted.
                    Assert.True(PlayerLoop.RunUntil(() => videoBack.material.mainTexture != null && videoBack.material.mainTexture != shown, 5f), "switching does not reopen the camera");
                    Assert.True(((WebCamTexture)videoBack.material.mainTexture).isPlaying);
                }
                finally
                {
                    // This is cleared even when an assertion fails, so the next test starts
                    // without a webcam picture set.
                    Environment.SetEnvironmentVariable("UNITY_WEBCAM_IMAGE", null);
                }
            }
        }

        [Fact]
        public void TheBackKeyOnAPhotoUnlocksTheRotationAndReturnsToTheCamera()
        {
            using (new AppHarness(withServer: false))
            {
                Environment.SetEnvironmentVariable("UNITY_WEBCAM_IMAGE", CameraImage);
                try
                {
                    StartScene("TestCaptureMenu").SetActive(true);
                    Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("BtnCapture"), 10f), "the camera does not start");
                    // On Android the app's start turns the listener off: the screen reads the back key itself.
                    AndroidBackKeyListener.Instance.Enable = false;
                    Tap("BtnCapture");
                    Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("PhotoFrame"), 5f));
                    // The frame's size is read before the back key, so the portrait check below
                    // can compare against it.
                    RectTransform frame = Find<Image>("Framework").rectTransform;
                    // Escape is the Android back key; two steps give the screen time to read it
                    // and close the photo.
                    PlayerLoop.Command("key escape");
                    PlayerLoop.Step(2);
                    Assert.False(AppHarness.Active("PhotoFrame"));
                    // All four autorotate flags must be on again after leaving the photo.
                    Assert.True(Screen.autorotateToPortrait && Screen.autorotateToPortraitUpsideDown && Screen.autorotateToLandscapeLeft && Screen.autorotateToLandscapeRight, "the rotation stays locked");
                    // The phone turned to portrait: the camera screen no longer lays out the hidden photo.
                    Vector2 size = frame.sizeDelta;
                    Screen.orientation = ScreenOrientation.Portrait;
                    PlayerLoop.Step(2);
                    Assert.Equal(size, frame.sizeDelta);
                }
                finally
                {
                    // Puts the orientation back to landscape left for the tests that follow.
                    Screen.orientation = ScreenOrientation.LandscapeLeft;
                    Environment.SetEnvironmentVariable("UNITY_WEBCAM_IMAGE", null);
                }
            }
        }

        [Fact]
        public void TheARWebCamSceneStartsItsWiredCamera()
        {
            using (new AppHarness(withServer: false))
            {
                Environment.SetEnvironmentVariable("UNITY_WEBCAM_IMAGE", CameraImage);
                try
                {
                    GameObject go = StartScene("TestARWebCam");
                    // The prefab is instantiated and handed to arWebCam while the script's object
                    // is still inactive, so its start uses this camera.
                    PTARWebCam cam = Object.Instantiate(Resources.Load<GameObject>("ARWebCam")).GetComponent<PTARWebCam>();
                    go.GetComponent<TestARWebCam>().arWebCam = cam;
                    go.SetActive(true);
                    Assert.True(PlayerLoop.RunUntil(() => cam.videoBack.material.mainTexture is WebCamTexture, 5f), "the camera does not start");
                    // The wired camera must report a size of 240 by 240 once it runs.
                    Assert.Equal(new Vector2(240, 240), cam.camSize);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("UNITY_WEBCAM_IMAGE", null);
                }
            }
        }

        [Fact]
        public void ASwitchWhileThePhotoIsShownOpensANewCamera_AStartAgainReleasesTheOldOne()
        {
            using (new AppHarness(withServer: false))
            {
                Environment.SetEnvironmentVariable("UNITY_WEBCAM_IMAGE", CameraImage);
                try
                {
                    StartScene("TestCaptureMenu").SetActive(true);
                    Renderer videoBack = null;
                    // The assignment inside the lambda keeps the renderer found on the passing
                    // poll; the condition also needs a texture and an active capture button.
                    Assert.True(PlayerLoop.RunUntil(() => (videoBack = Find<Renderer>("VideoBack")) != null && videoBack.material.mainTexture != null && AppHarness.Active("BtnCapture"), 10f), "the camera does not start");
                    // This is the texture shown before capture, which the switch below must not
                    // replay.
                    Texture paused = videoBack.material.mainTexture;
                    Tap("BtnCapture");
                    Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("PhotoFrame"), 5f));
                    Tap("BtnSwitch");
                    Assert.True(PlayerLoop.RunUntil(() => videoBack.material.mainTexture != paused, 5f), "switching replays the paused camera");
                    // Unity's == reports a destroyed object as null, so this requires the paused
                    // texture to have been destroyed, not just replaced.
                    Assert.True(paused == null, "the paused camera is not released");

                    PTMobileWebCam cam = Find<PTMobileWebCam>("ARcamera(Clone)");
                    Texture running = videoBack.material.mainTexture;
                    // A first start is accepted. A second start, made before the new camera
                    // delivers frames, must be refused. One step later, the texture that was
                    // running must be destroyed.
                    Assert.True(cam.StartCamera(null));
                    Assert.False(cam.StartCamera(null), "a start still waiting for frames is not refused");
                    PlayerLoop.Step();
                    Assert.True(running == null, "the camera that was running is not released");
                }
                finally
                {
                    Environment.SetEnvironmentVariable("UNITY_WEBCAM_IMAGE", null);
                }
            }
        }

        [Fact]
        public void TheARWebCamOpensTheCameraAskedFor_ASwitchAfterAPauseOpensTheOther()
        {
            using (new AppHarness(withServer: false))
            {
                Environment.SetEnvironmentVariable("UNITY_WEBCAM_IMAGE", CameraImage);
                try
                {
                    PTARWebCam cam = Object.Instantiate(Resources.Load<GameObject>("ARWebCam")).GetComponent<PTARWebCam>();
                    // Asks for the front camera explicitly; the negative x scale checked next
                    // mirrors its picture.
                    Assert.True(cam.StartCamera(null, PTARWebCam.DeviceType.DEVICE_FRONT));
                    Assert.True(PlayerLoop.RunUntil(() => cam.videoBack.material.mainTexture is WebCamTexture, 5f), "the camera does not start");
                    Assert.True(cam.videoBack.transform.localScale.x < 0, "the picture is not mirrored as the front camera's");

                    Texture front = cam.videoBack.material.mainTexture;
                    // PauseCamera must succeed. The switch must then destroy the paused front
                    // texture, play a new one and restore a positive x scale.
                    Assert.True(cam.PauseCamera());
                    cam.GotoSwitchCamera();
                    Assert.True(PlayerLoop.RunUntil(() => cam.videoBack.material.mainTexture != front, 5f), "switching replays the paused front camera");
                    Assert.True(front == null && ((WebCamTexture)cam.videoBack.material.mainTexture).isPlaying);
                    Assert.True(cam.videoBack.transform.localScale.x > 0);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("UNITY_WEBCAM_IMAGE", null);
                }
            }
        }

        [Fact]
        public void TheLoginButtonComesOnWithPhoneAndPassword_TheSmsButtonCountsDownAMinute()
        {
            using (new AppHarness(withServer: false))
            {
                StartScene("TestUIAccount").SetActive(true);
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("UIAccount"), 10f));
                PlayerLoop.Step();
                // With both fields empty, only the Lose variant of the login button shows. The
                // Active variant appears once phone and password are both non-empty, and it goes
                // again when the phone is cleared.
                Assert.True(AppHarness.Active("BtnLogInLose_Button"));
                Assert.False(AppHarness.Active("BtnLogInActive_Button"));
                InputField phone = Find<InputField>("LogInCellPhone_InputField");
                phone.text = "13800000000";
                PlayerLoop.Step();
                Assert.False(AppHarness.Active("BtnLogInActive_Button"));
                Find<InputField>("LogInPassWord_InputField").text = "secret";
                PlayerLoop.Step();
                Assert.True(AppHarness.Active("BtnLogInActive_Button"));
                Assert.False(AppHarness.Active("BtnLogInLose_Button"));
                phone.text = "";
                PlayerLoop.Step();
                Assert.False(AppHarness.Active("BtnLogInActive_Button"));

                Tap("BtnToRegister_Button");
                // Requesting the SMS code swaps BtnNoteActive for BtnNoteLose, whose Text child
                // carries the countdown.
                Tap("BtnNoteActive_Button");
                PlayerLoop.Step();
                Text count = GameObject.Find("BtnNoteLose_Button").transform.Find("Text").GetComponent<Text>();
                // Right after the tap the label reads 59; after 31 steps it reads 58.
                Assert.Equal("59秒后重新发送", count.text);
                Assert.False(AppHarness.Active("BtnNoteActive_Button"));
                PlayerLoop.Step(31);
                Assert.Equal("58秒后重新发送", count.text);
                // 62 * 30 = 1860 steps, more than the 58 remaining counts at 31 steps each (1798),
                // after which the active SMS button returns.
                PlayerLoop.Step(62 * 30);
                Assert.True(AppHarness.Active("BtnNoteActive_Button"));
                Assert.False(AppHarness.Active("BtnNoteLose_Button"));
            }
        }

        [Theory]
        [InlineData("BtnYes", "yes click")]
        [InlineData("BtnNo", "no click")]
        public void APopUpButtonClosesTheBoxAndCallsItsCallback(string button, string logged)
        {
            using (new AppHarness(withServer: false))
            {
                // A new process logs at the normal level (scene 1's LoadingCanvas, started by other tests, lowers it).
                Log.Level = Log.LogLevel.Normal;
                List<string> logs = new List<string>();
                // Every log line is kept; the last assertion filters the ones ending in " click".
                Application.LogCallback log = (text, trace, type) => logs.Add(text);
                Application.logMessageReceived += log;
                StartScene("TestUIPopUpBox").SetActive(true);
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("UIPopUpBox"), 10f));
                Assert.Equal("网络提醒", Find<Text>("Title").text);
                Assert.Equal("网络连接失败，请稍后再试", Find<Text>("Hint").text);
                Assert.Equal("OK", Find<Text>("YesText").text);
                Assert.Equal("NO", Find<Text>("NoText").text);
                // A box with two buttons keeps the single BtnOK hidden.
                Assert.False(AppHarness.Active("BtnOK"));
                Tap(button);
                PlayerLoop.Step();
                Application.logMessageReceived -= log;
                // After one step the manager no longer holds the box, so the click also closed it.
                Assert.Null(PTUIManager.Instance.GetUI<UIPopUpBox>());
                Assert.False(AppHarness.Active("UIPopUpBox"));
                // Exactly one click line, the tapped button's, must be logged, so the other
                // callback did not run.
                Assert.Equal(new[] { logged }, logs.FindAll(l => l.EndsWith(" click")));
            }
        }

        [Fact]
        public void AOneButtonPopUpShowsOnlyOK_ItClosesTheBoxAndCallsItsCallback()
        {
            using (new AppHarness(withServer: false))
            {
                // The resource manager is initialised here because no scene script runs before
                // OpenUI.
                PTMonoSingleton<ResMgr>.Instance.InitResMgr();
                int called = 0;
                // A single entry in BtnTexts gives the one-button layout; OnBtnOKClick counts its
                // calls so the test can require exactly one.
                PTUIManager.Instance.OpenUI<UIPopUpBox>(0, new UIPopUpBoxData { BtnTexts = new[] { "OK" }, TitleText = "t", HintText = "h", OnBtnOKClick = () => called++ });
                Assert.Equal("OK", Find<Text>("OKText").text);
                Assert.False(AppHarness.Active("BtnYes"));
                Assert.False(AppHarness.Active("BtnNo"));
                Tap("BtnOK");
                PlayerLoop.Step();
                Assert.Equal(1, called);
                Assert.False(AppHarness.Active("UIPopUpBox"));
            }
        }

        [Fact]
        public void TheBadNetSceneShowsThePanel()
        {
            using (new AppHarness(withServer: false))
            {
                StartScene("TestUIBadNet").SetActive(true);
                // Only the panel's appearance within the limit is checked.
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("UIBadNet"), 10f), "the bad-network panel is not shown");
            }
        }
    }
}
