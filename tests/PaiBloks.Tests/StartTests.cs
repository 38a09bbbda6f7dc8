// The start (splash, advertising, main menu), its log file, the framework rules it rests on, and the OnGUI overlays.
using System.IO;
using System.Linq;
using Mirenor.umeng;
using Mirenor.PaiBloks;
using RalviTor.Framework;
using RalviTor.HotUpdate;
using RalviTor.Localize;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace PaiBloks.Tests
{
    /// <summary>
    /// Starts the app through scene 1 and checks what the start produces: the advertising picture,
    /// the main menu with music, device activation, the log file and the English layout. Other
    /// cases exercise the framework pieces the start uses: messages routed by id range, singletons
    /// under [Game], CSV tables, asset lookup across bundles and texts chosen by system language.
    /// The CSV case parses a string and needs no harness.
    /// </summary>
    public class StartTests
    {
        const string NoNewResources = "{\"resources\": []}";

        [Fact]
        public void StartReachesTheMainMenuWithMusicAndActivatesTheDevice()
        {
            using (var app = new AppHarness(settings: NoNewResources))
            {
                app.StartScene1();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMainMenu>() != null, 20f));
                // Five extra steps let the menu finish opening before its buttons and the loading
                // canvas are checked.
                PlayerLoop.Step(5);
                Assert.False(AppHarness.Active("LoadingCanvas"));
                Assert.True(AppHarness.Active("BtnStart") && AppHarness.Active("BtnSetting") && AppHarness.Active("BtnMoreFunny"));
                // The start also opens the mask loading panel, which the manager still holds.
                Assert.NotNull(PTUIManager.Instance.GetUI<UIMaskLoadingPanel>());
                Assert.Contains(AudioManager.Instance.GetComponents<AudioSource>(), s => s.clip != null && s.clip.name == "BGM" && s.isPlaying);
                // An activation must reach the server, and its recorded entry must end in ":0".
                Assert.True(PlayerLoop.RunUntil(() => app.Server.Activations.Count > 0, 5f));
                Assert.EndsWith(":0", app.Server.Activations[0]);
            }
        }

        [Fact]
        public void TheStartShowsTheAdvertisingPictureBeforeTheMainMenu()
        {
            using (var app = new AppHarness(settings: NoNewResources))
            {
                app.StartScene1();
                RawImage picture = GameObject.Find("GameAdvertise").GetComponent<RawImage>();
                // The picture is empty before the first step and 1 pixel wide after it, while the
                // main menu is still closed.
                Assert.Null(picture.texture);
                PlayerLoop.Step();
                Assert.Equal(1, picture.texture.width);
                Assert.Null(PTUIManager.Instance.GetUI<UIMainMenu>());
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMainMenu>() != null, 20f));
            }
        }

        [Fact]
        public void AnErrorLoggedInTheAppReachesTheLogFileAndPlainMessagesDoNot()
        {
            // An unsupported system language makes the app log an error, which must be written to
            // ptlog.txt.
            using (var app = new AppHarness("Icelandic", settings: NoNewResources))
            {
                app.StartScene1();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMainMenu>() != null, 20f));
                string log = File.ReadAllText(Path.Combine(app.PersistentPath, "ptlog.txt"));
                Assert.Contains("[ERROR] There is not support Icelandic now!", log);
                // Lines tagged [Umeng] must stay out of the file.
                Assert.DoesNotContain("[Umeng]", log);
            }
        }

        [Fact]
        public void AnOnGUIButtonTappedByItsTextRunsItsBranchOnly()
        {
            using (new AppHarness(withServer: false))
            {
                // The recorded analytics calls are cleared, so only this case's calls are checked.
                Umeng.Analytics.Calls.Clear();
                new GameObject("Example", typeof(Example));
                PlayerLoop.Step();
                // Tapping the text FinishLevel must record that branch's call and no other level
                // call.
                PlayerLoop.Command("tap FinishLevel");
                PlayerLoop.Step();
                Assert.Equal(new[] { "FinishLevel your level name" }, Umeng.Analytics.Calls.Where(c => c.Contains("Level")));
            }
        }

        [Fact]
        public void MainMenuHidesChineseOnlyPartsInEnglish()
        {
            using (var app = new AppHarness("English", settings: NoNewResources))
            {
                app.StartScene1();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMainMenu>() != null, 20f));
                Assert.True(AppHarness.Active("BtnStart"));
                // English keeps BtnStart but hides BtnMoreFunny, the slogan and the icon.
                Assert.False(AppHarness.Active("BtnMoreFunny") || AppHarness.Active("Slogan") || AppHarness.Active("ImgIcon"));
            }
        }

        [Fact]
        public void MessagesReachTheOwnerOfTheirIdRangeCreatedOnFirstUse()
        {
            using (new AppHarness(withServer: false))
            {
                PTMonoSingleton<ResMgr>.Instance.InitResMgr();
                // No AudioManager exists until a message in its id range is sent; sending one
                // creates it, and the false flag turns music off.
                Assert.Null(Object.FindObjectOfType<AudioManager>());
                PTUIManager.Instance.SendMsg(new AudioMsgWithBool(6002, false));
                Assert.NotNull(Object.FindObjectOfType<AudioManager>());
                Assert.False(AudioManager.Instance.MusicOn);

                // The flag is reset first, so the assertion shows that the message sent through
                // AudioManager reached the loading panel.
                UIMaskLoadingPanel.CircleLoading = false;
                PTUIManager.Instance.OpenUI<UIMaskLoadingPanel>(4);
                AudioManager.Instance.SendMsg(new PTMsg((int)UIMaskLoadingPanelEvent.BeginCircleLoading));
                Assert.True(UIMaskLoadingPanel.CircleLoading);
            }
        }

        [Fact]
        public void SingletonsAreCreatedOnceAtTheirPathWithRequiredComponents()
        {
            using (new AppHarness(withServer: false))
            {
                // Repeated Instance calls return the same object, placed as AppMgr under [Game].
                AppMgr first = AppMgr.Instance;
                Assert.Same(first, AppMgr.Instance);
                Assert.Equal("[Game]", first.transform.parent.name);
                Assert.Same(first.gameObject, GameObject.Find("[Game]/AppMgr"));
                // TaldeTor must carry PTServerInfo and PTResUpdate once created.
                TaldeTor taldeTor = TaldeTor.Instance;
                Assert.NotNull(taldeTor.GetComponent<PTServerInfo>());
                Assert.NotNull(taldeTor.GetComponent<PTResUpdate>());
            }
        }

        [Fact]
        public void CsvTablesAreKeyedByTheFirstColumnInFileOrder()
        {
            // The quoted field keeps its comma, and rows are keyed by ID and kept in file order, 7
            // then 3.
            var config = (GameMediaUrlConfig)GameMediaUrlConfig.LoadConfig("ID,Type,Url\n7,test,\"http://a/b,c\"\n3,online,http://x/\n");
            Assert.Equal("http://x/", config.GetUrl());
            Assert.Equal("http://a/b,c", config.GetItemById(7).Url);
            // The ID can be given as a number or as text; a missing ID returns null.
            Assert.Equal("test", config.GetItemById("7").Type);
            Assert.Equal(new[] { 7, 3 }, config.Items.Select(i => i.ID));
            Assert.Null(config.GetItemById(5));
        }

        [Fact]
        public void AssetsAreFoundByNameAcrossBundlesPersistentFirst()
        {
            using (var app = new AppHarness(withServer: false))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(app.BundlePath("gameconfigdata/QRCodeUrl.csv")));
                // A copy written to the persistent bundle path must win over the built-in table.
                File.WriteAllText(app.BundlePath("gameconfigdata/QRCodeUrl.csv"), "ID,Type,Url\n0,online,http://persistent/\n");
                PTMonoSingleton<ResMgr>.Instance.InitResMgr();
                ResLoader loader = ResLoader.Allocate();
                // Names match regardless of case, a second argument picks the asset inside a named
                // bundle, and an unknown name gives null.
                Assert.Contains("http://persistent/", loader.LoadSync<TextAsset>("QRCODEURL").text);
                Assert.Contains("online", loader.LoadSync<TextAsset>("GAMECONFIGDATA", "gamemediaurl").text);
                Assert.NotNull(loader.LoadSync<GameObject>("uimainmenu"));
                Assert.Null(loader.LoadSync<TextAsset>("NoSuchAsset"));
            }
        }

        [Theory]
        [InlineData("English", "The performance of this device is low")]
        [InlineData("Portuguese", "O desempenho do dispositivo é baixo")]
        [InlineData("ChineseSimplified", "当前设备性能较低，可能影响使用体验")]
        public void TextsComeFromTheSystemLanguagesColumn(string language, string expected)
        {
            using (new AppHarness(language, withServer: false))
            {
                PTMonoSingleton<ResMgr>.Instance.InitResMgr();
                // The language manager is set up from the loaded I18n config, and the text for
                // CurrentDevice comes from the column of the language given to the harness.
                ConfigManager.Instance.Load();
                PTLanguageManager.Instance.Init(ConfigManager.Instance.GetConfig<I18nConfig>());
                Assert.Equal(expected, PTLanguageManager.Instance.Text4Key("CurrentDevice"));
            }
        }
    }
}
