// The step-by-step 3D build (UIPlay), its done screen (UIModelDone), and the step rules they rest on.
using System.Linq;
using Mirenor.PaiBloks;
using Mirenor.PaiBloks.Common;
using RalviTor.Framework;
using UnityEngine;
using Xunit;

namespace PaiBloks.Tests
{
    public class PlayTests
    {
        // config_cwzs_01: step 1 drops block 1 from (0,5,0) to (0,0,0), step 2 blocks 2 and 3 (one part, x2, with a key
        // point and its help), step 3 block 4.
        static UIPlay StartTestScene()
        {
            GameObject scene = new GameObject("TestUIPlayPanel");
            scene.SetActive(false);
            scene.AddComponent<TestUIPlayPanel>();
            PrefabText.SetValue(scene, "mSelectedSKUID", "101");
            scene.SetActive(true);
            return WaitForPlay();
        }

        // As UICarList opens it: the kit 101's first car row.
        static UIPlay OpenKitCar()
        {
            PTMonoSingleton<ResMgr>.Instance.InitResMgr();
            PTSingleton<ConfigManager>.Instance.Load();
            PTMonoSingleton<RalviTor.Localize.PTLanguageManager>.Instance.Init(PTSingleton<ConfigManager>.Instance.GetConfig<I18nConfig>());
            PTSingleton<CommonDataManager>.Instance.SetGuideUIPlayOver();
            SkuCarItem car = ResourceManager.Instance.GetAssembleCars(101)[0];
            PTUIManager.Instance.OpenUI<UIPlay>(0, new UIPlayData() { SelectedSKUID = 101, SkuCarItem = car });
            return WaitForPlay();
        }

        static UIPlay WaitForPlay()
        {
            Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIPlay>() != null && Block(1) != null, 10f));
            return PTUIManager.Instance.GetUI<UIPlay>();
        }

        static GameObject Block(int id)
        {
            GameObject section = GameObject.Find("GAMEPLAY(Clone)/Model/ModelRoot/Section0");
            return section == null || section.transform.childCount < id ? null : section.transform.GetChild(id - 1).gameObject;
        }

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
                UIPlay play = StartTestScene();
                Assert.Equal("0/3", play.StepsTextWhite.text);
                Assert.False(Block(1).activeSelf || Block(4).activeSelf);
                Assert.Equal(new Vector3(0, 5, 0), Block(1).transform.localPosition);

                play.BtnNext.onClick.Invoke();
                Assert.True(Block(1).activeSelf);
                Assert.Equal("1/3", play.StepsTextWhite.text);
                Assert.True(AppHarness.Active("GuideUIPlayPanel(Clone)"));
                GameObject.Find("GuideUIPlayPanel(Clone)/StepContent/SkipButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                PlayerLoop.Step(90);
                Assert.False(AppHarness.Active("GuideUIPlayPanel(Clone)"));
                Assert.Equal(Vector3.zero, Block(1).transform.localPosition);
                Assert.True(play.BtnPrevActive.gameObject.activeSelf);
                Assert.Equal("x1", play.ScrollPreview.content.GetChild(0).Find("TextNum").GetComponent<UnityEngine.UI.Text>().text);

                Next(play);
                Assert.Equal(2f, play.Steps.value);
                Assert.True(Block(2).activeSelf && Block(3).activeSelf && !Block(4).activeSelf);
                Assert.Equal(new Vector3(0.5f, 1, 0), Block(3).transform.localPosition);
                Assert.True(play.BtnHelp.gameObject.activeSelf);
                Assert.Equal("把两块白色积木并排放在底座上", play.HelpContent.Find("Board/Tip").GetComponent<UnityEngine.UI.Text>().text);
                play.HelpContent.Find("Board/BtnClose").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();

                play.BtnPrevActive.onClick.Invoke();
                PlayerLoop.Step(90);
                Assert.Equal("1/3", play.StepsTextWhite.text);
                Assert.True(Block(1).activeSelf);
                Assert.False(Block(2).activeSelf || Block(3).activeSelf);
                Assert.Equal(new Vector3(0.5f, 6, 0), Block(3).transform.localPosition);
            }
        }

        [Fact]
        public void LastStepOpensTheDoneScreenWhoseReplayAndBackWork()
        {
            using (new AppHarness(withServer: false))
            {
                UIPlay play = OpenKitCar();
                Next(play);
                Next(play);
                Next(play);
                Assert.True(Block(4).activeSelf);
                Assert.Equal(new Vector3(0, 2, 0), Block(4).transform.localPosition);
                Assert.Null(PTUIManager.Instance.GetUI<UIModelDone>());

                play.BtnNext.onClick.Invoke();
                UIModelDone done = PTUIManager.Instance.GetUI<UIModelDone>();
                Assert.NotNull(done);
                Assert.False(play.gameObject.activeSelf);
                Assert.True(AppHarness.Active("BlockBuildComplete(Clone)/SpineEffect/done_101(Clone)"));
                Assert.False(done.BtnPlay.gameObject.activeSelf);
                GameObject dropRoot = GameObject.Find("BlockBuildComplete(Clone)/ModelRoot/Section0");
                Assert.True(PlayerLoop.RunUntil(() => dropRoot.transform.GetChild(3).gameObject.activeSelf, 3f));
                Assert.True(PlayerLoop.RunUntil(() => done.BtnPlay.gameObject.activeSelf, 3f));
                Assert.Equal(new Vector3(0, 2, 0), dropRoot.transform.GetChild(3).localPosition);

                done.BtnPlay.onClick.Invoke();
                Assert.False(dropRoot.transform.GetChild(0).gameObject.activeSelf);
                Assert.True(PlayerLoop.RunUntil(() => done.BtnPlay.gameObject.activeSelf, 3f));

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
                PTUIEventListener slider = PTUIEventListener.Get(play.Steps.gameObject);
                slider.onPointerDown(null);
                play.Steps.value = 3;
                slider.onPointerUp(null);
                Assert.Equal("3/3", play.StepsTextWhite.text);
                Assert.True(Enumerable.Range(1, 4).All(id => Block(id).activeSelf));
                Assert.Equal(new Vector3(-0.5f, 1, 0), Block(2).transform.localPosition);
                Assert.Equal(new Vector3(0, 7, 0), Block(4).transform.localPosition);
                PlayerLoop.Step(90);
                Assert.Equal(new Vector3(0, 2, 0), Block(4).transform.localPosition);

                ModelManager model = GameObject.Find("GAMEPLAY(Clone)/Model").GetComponent<ModelManager>();
                PBPartInfo part = model.GetKeyPartInfos(2).Single();
                Assert.Equal(2, part.Count);
                Assert.Equal("PartWhite01", part.PartDetail.Description);
                Assert.Equal(new[] { 2, 2 }, model.BlockTypeInfos().Select(p => p.Count));

                slider.onPointerDown(null);
                play.Steps.value = 1;
                slider.onPointerUp(null);
                PlayerLoop.Step(90);
                Assert.False(Block(2).activeSelf || Block(4).activeSelf);
                play.BtnPrevActive.onClick.Invoke();
                Assert.Equal("0/3", play.StepsTextWhite.text);
                Assert.False(Block(1).activeSelf);
                Assert.False(play.BtnPrevActive.gameObject.activeSelf);
                Assert.False(play.ScrollPreview.gameObject.activeSelf);
                Assert.True(play.Steps.interactable);

                UnityEngine.UI.Button point = play.PointContent.Find("KeyPoint(Clone)/Handle").GetComponent<UnityEngine.UI.Button>();
                Assert.True(point.gameObject.activeInHierarchy);
                point.onClick.Invoke();
                Assert.Equal("2/3", play.StepsTextWhite.text);
                Assert.True(Block(2).activeSelf && Block(3).activeSelf && !Block(4).activeSelf);
            }
        }
    }
}
