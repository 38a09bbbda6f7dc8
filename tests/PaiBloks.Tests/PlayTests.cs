// The step-by-step 3D build (UIPlay), its done screen (UIModelDone), and the step rules they rest on.
using System.Globalization;
using System.Linq;
using Mirenor.PaiBloks;
using Mirenor.PaiBloks.Common;
using RalviTor.Framework;
using UnityEngine;
using Xunit;

namespace PaiBloks.Tests
{
    /// <summary>
    /// Exercises the step-by-step build screen and its done screen on kit 101's cars, each test
    /// inside an AppHarness started without a server. Scenes open either as the test scene opens
    /// them or as the car list does, and WaitForPlay holds until the step counter has text. Block
    /// looks up a model block by its one-based id, and Next presses next and then runs 90 frames.
    /// Assertions check block visibility and positions, the step counter and the screens that open
    /// in turn.
    /// </summary>
    public class PlayTests
    {
        // config_cwzs_01: step 1 drops block 1 from (0,5,0) to (0,0,0), step 2 blocks 2 and 3 (one part, x2, with a key
        // point and its help), step 3 block 4. Kit 101's cars: 0 the travel car, config_cwzs_02 (100 steps, one brick
        // each), 1 config_cwzs_01.
        static UIPlay StartTestScene()
        {
            // The object starts inactive so that mSelectedSKUID can be set on it before activation
            // lets TestUIPlayPanel start with the value.
            GameObject scene = new GameObject("TestUIPlayPanel");
            scene.SetActive(false);
            scene.AddComponent<TestUIPlayPanel>();
            PrefabText.SetValue(scene, "mSelectedSKUID", "101");
            scene.SetActive(true);
            return WaitForPlay();
        }

        // As UICarList opens it: one of kit 101's car rows.
        static UIPlay OpenKitCar(int row = 1)
        {
            // Resources, config and language start in this order, because the language manager is
            // fed the I18nConfig and so needs the config already loaded.
            PTMonoSingleton<ResMgr>.Instance.InitResMgr();
            PTSingleton<ConfigManager>.Instance.Load();
            PTMonoSingleton<RalviTor.Localize.PTLanguageManager>.Instance.Init(PTSingleton<ConfigManager>.Instance.GetConfig<I18nConfig>());
            // Done before opening, unlike in StartTestScene, where the first press of next brings
            // up GuideUIPlayPanel.
            PTSingleton<CommonDataManager>.Instance.SetGuideUIPlayOver();
            SkuCarItem car = ResourceManager.Instance.GetAssembleCars(101)[row];
            PTUIManager.Instance.OpenUI<UIPlay>(0, new UIPlayData() { SelectedSKUID = 101, SkuCarItem = car });
            return WaitForPlay();
        }

        /// <summary>
        /// Shared by both openers and by the reopen in the saved-step test. It fails the test if
        /// the counter is still empty after 10 s.
        /// </summary>
        static UIPlay WaitForPlay()
        {
            // The step count shows once all blocks are loaded.
            Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIPlay>() != null && PTUIManager.Instance.GetUI<UIPlay>().StepsTextWhite.text != "", 10f));
            // Fetched again because the UI is only created while the loop runs.
            return PTUIManager.Instance.GetUI<UIPlay>();
        }

        /// <summary>
        /// Maps a one-based id to child id-1 of Section0. It returns null when the model is missing
        /// or has too few children: with four children, Block(4) gives child 3 and Block(5) gives
        /// null.
        /// </summary>
        static GameObject Block(int id)
        {
            GameObject section = GameObject.Find("GAMEPLAY(Clone)/Model/ModelRoot/Section0");
            return section == null || section.transform.childCount < id ? null : section.transform.GetChild(id - 1).gameObject;
        }

        /// <summary>
        /// Runs 90 frames after the press, the 3 s the tests count on for a dropping block to reach
        /// its place.
        /// </summary>
        static void Next(UIPlay play)
        {
            play.BtnNext.onClick.Invoke();
            PlayerLoop.Step(90);
        }

        [Fact]
        public void ModelOpensAndStepsForwardAndBackWithItsBlocks()
        {
            using (new AppHarness(withServer: false))
            {
                // StartTestScene does not mark the guide as over, so the first step brings up the
                // guide panel.
                UIPlay play = StartTestScene();
                // At step 0 no block is shown, and block 1 waits above its place at (0,5,0).
                Assert.Equal("0/3", play.StepsTextWhite.text);
                Assert.False(Block(1).activeSelf || Block(4).activeSelf);
                Assert.Equal(new Vector3(0, 5, 0), Block(1).transform.localPosition);

                // No frames run here, so at step 1 block 1 is shown but has not dropped yet. Its
                // position is checked only after the guide is skipped and 90 frames pass.
                play.BtnNext.onClick.Invoke();
                Assert.True(Block(1).activeSelf);
                Assert.Equal("1/3", play.StepsTextWhite.text);
                Assert.True(AppHarness.Active("GuideUIPlayPanel(Clone)"));
                GameObject.Find("GuideUIPlayPanel(Clone)/StepContent/SkipButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                PlayerLoop.Step(90);
                Assert.False(AppHarness.Active("GuideUIPlayPanel(Clone)"));
                // After the frames, block 1 has dropped the 5 units from (0,5,0) to (0,0,0).
                Assert.Equal(Vector3.zero, Block(1).transform.localPosition);
                Assert.True(play.BtnPrevActive.gameObject.activeSelf);
                // The preview lists the current step's parts: step 1 uses one brick, shown as x1.
                Assert.Equal("x1", play.ScrollPreview.content.GetChild(0).Find("TextNum").GetComponent<UnityEngine.UI.Text>().text);

                Next(play);
                Assert.Equal(2f, play.Steps.value);
                Assert.True(Block(2).activeSelf && Block(3).activeSelf && !Block(4).activeSelf);
                Assert.Equal(new Vector3(0.5f, 1, 0), Block(3).transform.localPosition);
                // Step 2 has a key point, so the help button and its tip show. The tip is closed
                // before going back.
                Assert.True(play.BtnHelp.gameObject.activeSelf);
                Assert.Equal("把两块白色积木并排放在底座上", play.HelpContent.Find("Board/Tip").GetComponent<UnityEngine.UI.Text>().text);
                play.HelpContent.Find("Board/BtnClose").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();

                // Going back to step 1 hides blocks 2 and 3 and lifts block 3 again: (0.5,6,0) is
                // its place (0.5,1,0) raised by 5, the same rise block 1 started with.
                play.BtnPrevActive.onClick.Invoke();
                PlayerLoop.Step(90);
                Assert.Equal("1/3", play.StepsTextWhite.text);
                Assert.True(Block(1).activeSelf);
                Assert.False(Block(2).activeSelf || Block(3).activeSelf);
                Assert.Equal(new Vector3(0.5f, 6, 0), Block(3).transform.localPosition);
            }
        }

        [Fact]
        public void AModelsBlocksMoveInTheirTimeOnADeviceWithCommaDecimals()
        {
            // The current culture is saved so that finally restores it even when an assertion
            // fails. de-DE writes decimals with a comma, and block timing must still work under
            // it.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (new AppHarness(withServer: false))
                {
                    // Block 1 takes 0.5 s to drop to its place, well within the 3 s that Next waits.
                    Next(OpenKitCar());
                    // Block 1 of config_cwzs_01 must be in its place once the 90 frames of Next
                    // have run.
                    Assert.Equal(Vector3.zero, Block(1).transform.localPosition);
                }
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void LastStepOpensTheDoneScreenWhoseReplayAndBackWork()
        {
            using (new AppHarness(withServer: false))
            {
                // Three Next calls reach step 3 of 3, and the fourth press opens the done screen
                // instead.
                UIPlay play = OpenKitCar();
                Next(play);
                Next(play);
                Next(play);
                Assert.True(Block(4).activeSelf);
                Assert.Equal(new Vector3(0, 2, 0), Block(4).transform.localPosition);
                Assert.Null(PTUIManager.Instance.GetUI<UIModelDone>());

                // No frames run after this press: the done screen, the hidden play screen and the
                // done_101 spine effect all exist at once.
                play.BtnNext.onClick.Invoke();
                UIModelDone done = PTUIManager.Instance.GetUI<UIModelDone>();
                Assert.NotNull(done);
                Assert.False(play.gameObject.activeSelf);
                Assert.True(AppHarness.Active("BlockBuildComplete(Clone)/SpineEffect/done_101(Clone)"));
                Assert.False(done.BtnPlay.gameObject.activeSelf);
                // The done screen replays the build in its own model copy. BtnPlay starts hidden
                // and appears within 3 s, after the fourth block in the copy is shown.
                GameObject dropRoot = GameObject.Find("BlockBuildComplete(Clone)/ModelRoot/Section0");
                Assert.True(PlayerLoop.RunUntil(() => dropRoot.transform.GetChild(3).gameObject.activeSelf, 3f));
                Assert.True(PlayerLoop.RunUntil(() => done.BtnPlay.gameObject.activeSelf, 3f));
                Assert.Equal(new Vector3(0, 2, 0), dropRoot.transform.GetChild(3).localPosition);

                // Replay hides the copy's blocks again at once, and the play button comes back
                // within 3 s.
                done.BtnPlay.onClick.Invoke();
                Assert.False(dropRoot.transform.GetChild(0).gameObject.activeSelf);
                Assert.True(PlayerLoop.RunUntil(() => done.BtnPlay.gameObject.activeSelf, 3f));

                // Back closes the done screen after one frame and shows the play screen again,
                // still at 3/3.
                done.BtnBack.onClick.Invoke();
                PlayerLoop.Step();
                Assert.Null(PTUIManager.Instance.GetUI<UIModelDone>());
                Assert.True(play.gameObject.activeSelf);
                Assert.Equal("3/3", play.StepsTextWhite.text);
            }
        }

        [Fact]
        public void SliderAndKeyPointJumpToTheirStepAndBackAtTheStartNothingIsShown()
        {
            using (new AppHarness(withServer: false))
            {
                UIPlay play = OpenKitCar();
                // Jumping with the slider shows all four blocks at once. Blocks from earlier steps
                // are already in place, but block 4 sits 5 above its place at (0,7,0) until 90
                // frames bring it to (0,2,0).
                PlayerLoop.Command("set Steps 3");
                Assert.Equal("3/3", play.StepsTextWhite.text);
                Assert.True(Enumerable.Range(1, 4).All(id => Block(id).activeSelf));
                Assert.Equal(new Vector3(-0.5f, 1, 0), Block(2).transform.localPosition);
                Assert.Equal(new Vector3(0, 7, 0), Block(4).transform.localPosition);
                PlayerLoop.Step(90);
                Assert.Equal(new Vector3(0, 2, 0), Block(4).transform.localPosition);

                ModelManager model = GameObject.Find("GAMEPLAY(Clone)/Model").GetComponent<ModelManager>();
                // Step 2 has one key part type, counted twice, and BlockTypeInfos gives two types
                // with two blocks each, four blocks in all.
                PBPartInfo part = model.GetKeyPartInfos(2).Single();
                Assert.Equal(2, part.Count);
                Assert.Equal("PartWhite01", part.PartDetail.Description);
                Assert.Equal(new[] { 2, 2 }, model.BlockTypeInfos().Select(p => p.Count));

                // At step 1, blocks of later steps are hidden. One more back reaches 0, where the
                // back button and the preview hide but the slider stays usable.
                PlayerLoop.Command("set Steps 1");
                PlayerLoop.Step(90);
                Assert.False(Block(2).activeSelf || Block(4).activeSelf);
                play.BtnPrevActive.onClick.Invoke();
                Assert.Equal("0/3", play.StepsTextWhite.text);
                Assert.False(Block(1).activeSelf);
                Assert.False(play.BtnPrevActive.gameObject.activeSelf);
                Assert.False(play.ScrollPreview.gameObject.activeSelf);
                Assert.True(play.Steps.interactable);

                // The key-point handle can still be reached at step 0 and jumps straight to step
                // 2, showing blocks 2 and 3 but not block 4.
                UnityEngine.UI.Button point = play.PointContent.Find("KeyPoint(Clone)/Handle").GetComponent<UnityEngine.UI.Button>();
                Assert.True(point.gameObject.activeInHierarchy);
                point.onClick.Invoke();
                Assert.Equal("2/3", play.StepsTextWhite.text);
                Assert.True(Block(2).activeSelf && Block(3).activeSelf && !Block(4).activeSelf);
            }
        }

        [Fact]
        public void ALongModelReopensAtItsSavedStepAfterARestartTooAndAShortOneAtZero()
        {
            using (new AppHarness(withServer: false))
            {
                // Row 0 is the 100-step model, which keeps its step across closes.
                UIPlay play = OpenKitCar(0);
                Assert.Equal("0/100", play.StepsTextWhite.text);
                Next(play);
                Next(play);
                Next(play);
                // Back closes the build screen, and the ItemPage button, once active, reopens it.
                play.BtnBack.onClick.Invoke();
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("ItemPage(Clone)/Button"), 3f));
                Assert.Null(PTUIManager.Instance.GetUI<UIPlay>());
                GameObject.Find("ItemPage(Clone)/Button").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                play = WaitForPlay();
                // After 30 frames the restored step 3 shows block 3 in its place at (-2.5,0,0),
                // and block 4 stays hidden.
                PlayerLoop.Step(30);
                Assert.Equal("3/100", play.StepsTextWhite.text);
                Assert.True(Block(3).activeSelf && !Block(4).activeSelf);
                Assert.Equal(new Vector3(-2.5f, 0, 0), Block(3).transform.localPosition);

                // A new process with the same saves.
                PTUIManager.Instance.CloseUI<UIPlay>();
                // The reopen runs the whole start-up of OpenKitCar again and still finds step 3.
                PlayerLoop.Reset();
                Assert.Equal("3/100", OpenKitCar(0).StepsTextWhite.text);

                // A short model (under 100 steps) saves no step.
                PTUIManager.Instance.CloseUI<UIPlay>();
                // Row 1 has 3 steps: after one Next and a reopen, the counter is back at 0/3.
                PlayerLoop.Step();
                Next(OpenKitCar(1));
                PTUIManager.Instance.CloseUI<UIPlay>();
                PlayerLoop.Step();
                Assert.Equal("0/3", OpenKitCar(1).StepsTextWhite.text);
            }
        }

        [Fact]
        public void TheTravelCarsDoneScreenShowsItsTravelSceneAndItsButtonsWork()
        {
            using (new AppHarness(withServer: false))
            {
                // Counts logged exceptions for the whole run. The handler is removed in finally so
                // it stops counting when the test ends.
                int exceptions = 0;
                Application.LogCallback onLog = (text, stack, type) => exceptions += type == UnityEngine.LogType.Exception ? 1 : 0;
                Application.logMessageReceived += onLog;
                try
                {
                    UIPlay play = OpenKitCar(0);
                    // Moves the slider to the end as a drag would, with pointer down, value 100
                    // and pointer up, then 30 frames. This leaves the model at its last step, so
                    // next opens the done screen.
                    PTUIEventListener slider = PTUIEventListener.Get(play.Steps.gameObject);
                    slider.onPointerDown(null);
                    play.Steps.value = 100;
                    slider.onPointerUp(null);
                    PlayerLoop.Step(30);
                    play.BtnNext.onClick.Invoke();
                    UIModelDone done = PTUIManager.Instance.GetUI<UIModelDone>();
                    // For the travel car, the done screen shows the EIFFEL room and car sprites
                    // but no BlockBuildComplete model, and the play button stays hidden.
                    Assert.True(done.RoomTravel.gameObject.activeSelf);
                    Assert.Equal("EIFFEL", done.RoomTravel.sprite.name);
                    Assert.Equal("EIFFEL_CAR", done.Car.sprite.name);
                    Assert.False(AppHarness.Active("BlockBuildComplete(Clone)"));
                    Assert.False(done.BtnPlay.gameObject.activeSelf);
                    // After 33 frames the SPEEK spine effect shows and loops, and after 121 more
                    // frames its loop is off.
                    PlayerLoop.Step(33);
                    Transform speek = done.UISpineEffect.Find("SPEEK(Clone)");
                    Assert.True(speek.gameObject.activeSelf);
                    Assert.True(speek.GetComponent<Spine.Unity.SkeletonAnimation>().loop);
                    PlayerLoop.Step(121);
                    Assert.False(speek.GetComponent<Spine.Unity.SkeletonAnimation>().loop);

                    // Back returns to the play screen. Next reopens the done screen, and its
                    // complete button closes the play screen and leaves the car list open.
                    done.BtnBack.onClick.Invoke();
                    PlayerLoop.Step();
                    Assert.True(play.gameObject.activeSelf);
                    Assert.Null(GameObject.Find("BlockBuildComplete(Clone)"));
                    play.BtnNext.onClick.Invoke();
                    PTUIManager.Instance.GetUI<UIModelDone>().BtnComplete.onClick.Invoke();
                    PlayerLoop.Step();
                    Assert.Null(PTUIManager.Instance.GetUI<UIPlay>());
                    Assert.NotNull(PTUIManager.Instance.GetUI<UICarList>());
                    // Closing UISKUMenu also falls inside the counted span, and the count must
                    // still be zero.
                    PTUIManager.Instance.CloseUI<UISKUMenu>();
                    Assert.Equal(0, exceptions);
                }
                finally
                {
                    Application.logMessageReceived -= onLog;
                }
            }
        }
    }
}
