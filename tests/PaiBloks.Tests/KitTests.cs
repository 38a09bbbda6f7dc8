// The kits: the kit menu from the main menu, unlocking a kit by scanning its QR code (server redeem), moving between
// kits, the story kit's instructions and theme, the battery help, the more-kits panel, and the rules they rest on.
using System;
using System.IO;
using System.Linq;
using Mirenor.PaiBloks;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace PaiBloks.Tests
{
    public class KitTests
    {
        const string NoNewResources = "{\"resources\": []}";
        const string FreeCode = "PBK101A7Q2M9", UsedCode = "PBK101C4W8N3", SetCode = "PBK102D5R7X4", StoryCode = "PBK028P3T6K1";

        // A started app at the main menu; the camera shows a QR code of the given text, if any.
        sealed class KitApp : IDisposable
        {
            public readonly AppHarness App;

            public KitApp(string qrText = null)
            {
                App = new AppHarness(settings: NoNewResources);
                // The image path is built from the harness's persistent path, so the app must
                // exist before this is set, and it is set before the scene starts; a null text
                // clears the variable.
                Environment.SetEnvironmentVariable("UNITY_WEBCAM_IMAGE", qrText == null ? null : WriteQRCode(qrText, App.PersistentPath + "-qr.png"));
                App.StartScene1();
                // Every test starts from here: the main menu must appear within 20 seconds or the
                // test fails before its own steps run.
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMainMenu>() != null, 20f));
            }

            /// <summary>
            /// Shared by every test to press a button by its object name.
            /// </summary>
            public static void Tap(string name)
            {
                GameObject go = GameObject.Find(name);
                // Fails with the button's name in the message when no such object is found or it
                // is hidden.
                Assert.True(go != null && go.activeInHierarchy, name + " is not shown");
                // Fires the click listeners directly rather than through pointer input, so nothing
                // in front of the button stops the press.
                go.GetComponent<Button>().onClick.Invoke();
            }

            /// <summary>
            /// Needs the main menu on screen, as the constructor leaves it; it goes main menu, kit
            /// menu, scan screen, waiting up to 2 seconds for each screen.
            /// </summary>
            public void OpenScan()
            {
                Tap("BtnStart");
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UISKUMenu>() != null, 2f));
                Tap("BtnFirstAdd");
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIScanMenu>() != null, 2f));
            }

            // The kit menu takes EasyTouch's static tap and swipe events until it closes: close it before the objects go.
            public static void CloseKitMenu()
            {
                PTUIManager.Instance.CloseUI<UISKUMenu>();
            }

            public void Dispose()
            {
                // Closing the kit menu comes before the app is disposed, for the reason given on
                // CloseKitMenu.
                CloseKitMenu();
                // Cleared so a later test that passes no QR text starts with no camera image.
                Environment.SetEnvironmentVariable("UNITY_WEBCAM_IMAGE", null);
                App.Dispose();
            }
        }

        // A QR code PNG made with ZXing.Net's writer, the way a kit's box carries it.
        static string WriteQRCode(string text, string path)
        {
            // The matrix is asked for 240 by 240, so the PNG has that size; the writer adds the
            // quiet margin inside it.
            var matrix = new ZXing.QrCode.QRCodeWriter().encode(text, ZXing.BarcodeFormat.QR_CODE, 240, 240);
            // Row-major buffer: one Color32 per module, row after row.
            var pixels = new Color32[matrix.Width * matrix.Height];
            for (int y = 0; y < matrix.Height; y++)
                for (int x = 0; x < matrix.Width; x++)
                    pixels[y * matrix.Width + x] = matrix[x, y] ? new Color32(0, 0, 0, 255) : new Color32(255, 255, 255, 255);
            var tex = new Texture2D(matrix.Width, matrix.Height);
            tex.SetPixels32(pixels);
            // The PNG is written to the given path and the same path is returned, so a caller can
            // pass it straight on as an environment variable value.
            File.WriteAllBytes(path, tex.EncodeToPNG());
            return path;
        }

        /// <summary>
        /// Puts the code in the id query parameter; the kit-number tests pass the same form with a
        /// number as the id.
        /// </summary>
        static string QRText(string code) { return "https://www.paibloks.example/scan?id=" + code; }

        [Fact]
        public void WithNoKitTheKitMenuShowsOnlyTheAddKitPath()
        {
            using (var kit = new KitApp())
            {
                KitApp.Tap("BtnStart");
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UISKUMenu>() != null, 2f));
                // Three frames go by before the main menu's absence is checked, both as a managed
                // UI and as a scene object.
                PlayerLoop.Step(3);
                Assert.Null(PTUIManager.Instance.GetUI<UIMainMenu>());
                Assert.Null(GameObject.Find("UIMainMenu"));
                // With no kit unlocked, both add buttons show and the showcase and its scene
                // object are absent.
                Assert.True(AppHarness.Active("BtnFirstAdd") && AppHarness.Active("BtnAdd"));
                Assert.False(AppHarness.Active("SKUShow"));
                Assert.Null(GameObject.Find("SKUSCENE(Clone)"));
                KitApp.Tap("BtnFirstAdd");
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIScanMenu>() != null, 2f));
                // Opening the scan screen also closes the kit menu.
                Assert.Null(PTUIManager.Instance.GetUI<UISKUMenu>());
            }
        }

        [Fact]
        public void ScanningAFreeCodeUnlocksItsKitWhichTheKitMenuAndItsModelListShow()
        {
            using (var kit = new KitApp(QRText(FreeCode)))
            {
                kit.OpenScan();
                // The redeem goes to the server, so up to 10 seconds are allowed for the kit menu
                // to replace the scan screen.
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UISKUMenu>() != null, 10f));
                Assert.Null(PTUIManager.Instance.GetUI<UIScanMenu>());
                // Assert.Single also checks that exactly one redemption was recorded; it is the
                // code and this device's id joined by a colon.
                Assert.Equal(FreeCode + ":" + RalviTor.PTUGame.Instance.PTDeviceId, Assert.Single(kit.App.Server.Redemptions));
                Assert.Equal(new[] { 101 }, SKUManager.Instance.ShowedSkuList.Select(s => s.SKUCode));
                // The server then records an activation whose entry ends in the kit number,
                // ":101".
                Assert.True(PlayerLoop.RunUntil(() => kit.App.Server.Activations.Any(a => a.EndsWith(":101")), 5f));
                // The kit's showcase loads and the name board shows the kit.
                UISKUMenu menu = PTUIManager.Instance.GetUI<UISKUMenu>();
                // The showcase and name board are checked only once the loading circle has gone.
                Assert.True(PlayerLoop.RunUntil(() => !UIMaskLoadingPanel.CircleLoading, 5f));
                Assert.True(AppHarness.Active("SKUShow"));
                Assert.Equal("积木城市系列", menu.TypeSubtitle.text);
                Assert.StartsWith("警车", menu.NameSubtitle.text);
                Assert.NotNull(GameObject.Find("SKUSCENE(Clone)"));
                // The build button opens the kit's models.
                menu.BtnBuild.onClick.Invoke();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UICarList>() != null, 2f));
                UICarList list = PTUIManager.Instance.GetUI<UICarList>();
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("ContentPad") && AppHarness.Active("BtnBack"), 3f));
                var pages = list.ScrollRectImage.content.GetComponentsInChildren<CarListPageItem>();
                // The model list shows the kit's two models in this order, each page item's name
                // read from Button/Name.
                Assert.Equal(new[] { "旅行警车", "警车一号" }, pages.Select(p => p.transform.Find("Button/Name").GetComponent<Text>().text));
                // The unlock was saved: a new start shows the kit.
                KitApp.CloseKitMenu();
                PlayerLoop.Reset();
                kit.App.StartScene1();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMainMenu>() != null, 20f));
                // The unlock survived the restart: the new start lists kit 101 again.
                Assert.Equal(new[] { 101 }, SKUManager.Instance.ShowedSkuList.Select(s => s.SKUCode));
            }
        }

        [Fact]
        public void ScanningAKitNumberUnlocksItOnTheDeviceWithTheAddedKitCartoon()
        {
            // The id here is a bare kit number, not a code: the unlock happens on the device, with
            // no call to the server.
            using (var kit = new KitApp("https://www.paibloks.example/scan?id=101"))
            {
                kit.OpenScan();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UICarUnlock>() != null, 10f));
                // No redemption is recorded, yet kit 101 is active, so the unlock did not go
                // through the redeem request.
                Assert.Empty(kit.App.Server.Redemptions);
                Assert.Equal(new[] { 101 }, SKUManager.Instance.ActivedSkuList.Select(s => s.SKUCode));
                // The unlock screen builds the kit's model in 3-D; at least one mesh must sit
                // under its first section.
                Assert.NotEmpty(GameObject.Find("BlockScanUnlock(Clone)/Blok/BlokRoot/Section0").GetComponentsInChildren<MeshRenderer>());
                Assert.Equal("图片仅供参考，请以实物为准", GameObject.Find("DisclaimerTip/TextDes").GetComponent<Text>().text);
                KitApp.Tap("BtnStart");
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UISKUMenu>() != null, 2f));
                // Leaving for the kit menu removes the unlock model within a second.
                Assert.True(PlayerLoop.RunUntil(() => GameObject.Find("BlockScanUnlock(Clone)") == null, 1f));
            }
        }

        [Fact]
        public void WithTheServerDownAScanShowsTheBadNetworkNoteAndUnlocksNothing()
        {
            using (var kit = new KitApp(QRText(FreeCode)))
            {
                // The server is shut before the scan, so the redeem request can get no answer.
                kit.App.Server.Dispose();
                kit.OpenScan();
                // The note must show within 15 seconds and then hide by itself within 3.
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("UIBadNet"), 15f));
                Assert.True(PlayerLoop.RunUntil(() => !AppHarness.Active("UIBadNet"), 3f));
                Assert.Empty(SKUManager.Instance.ShowedSkuList);
                // The scan screen stays open so the user can try again.
                Assert.NotNull(PTUIManager.Instance.GetUI<UIScanMenu>());
            }
        }

        [Fact]
        public void AScanAnsweredByAGatewayErrorPageShowsTheBadNetworkNoteAndUnlocksNothing()
        {
            using (var kit = new KitApp(QRText(FreeCode)))
            {
                // The server's address answers every request (the start's kit list post too) with a proxy's error page.
                int port = kit.App.Server.Port;
                kit.App.Server.Dispose();
                using (var gateway = new System.Net.HttpListener())
                {
                    gateway.Prefixes.Add("http://127.0.0.1:" + port + "/");
                    gateway.Start();
                    // Declared null first so the lambda can name itself when it re-arms the
                    // listener.
                    AsyncCallback answer = null;
                    answer = r =>
                    {
                        System.Net.HttpListenerContext ctx;
                        // Once the listener is disposed at the end of the using block, the pending
                        // callback's EndGetContext throws; returning there ends the loop.
                        try { ctx = gateway.EndGetContext(r); } catch (Exception) { return; }
                        // Re-armed before this answer is written, so the next request is accepted
                        // while this one is answered.
                        gateway.BeginGetContext(answer, null);
                        byte[] page = System.Text.Encoding.UTF8.GetBytes("<html><body>502 Bad Gateway</body></html>");
                        ctx.Response.StatusCode = 502;
                        ctx.Response.ContentType = "text/html";
                        ctx.Response.OutputStream.Write(page, 0, page.Length);
                        ctx.Response.Close();
                    };
                    gateway.BeginGetContext(answer, null);
                    kit.OpenScan();
                    Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("UIBadNet"), 15f));
                    // With a 502 HTML page in place of a reply, the scan shows both the
                    // bad-network note and the QR error panel.
                    Assert.True(AppHarness.Active("ScanErrorQRCPanel"));
                    Assert.Empty(SKUManager.Instance.ShowedSkuList);
                }
            }
        }

        [Fact]
        public void TheMoreKitsPanelShowsTheSeriesOfKitsOnSale()
        {
            using (var kit = new KitApp())
            {
                KitApp.Tap("BtnMoreFunny");
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMoreSkuPanel>() != null, 2f));
                UIMoreSkuPanel panel = PTUIManager.Instance.GetUI<UIMoreSkuPanel>();
                // Assert.Single also checks that the panel builds exactly one series.
                SeriesTitlePanel series = Assert.Single(panel.Content.GetComponentsInChildren<SeriesTitlePanel>());
                Assert.Equal("3+", series.transform.Find("AgeRange/Text").GetComponent<Text>().text);
                SeriesItem item = series.GetComponentsInChildren<SeriesItem>()[0];
                Assert.Equal("警车", item.transform.Find("Text").GetComponent<Text>().text);
                // The panel background must equal the colour parsed from that hex string.
                Assert.Equal("#3C8CE7".HtmlStringToColor(), panel.Bg.color);
                // A kit opens its detail: its models' names and the first model built in 3-D; back returns.
                item.GetComponent<Button>().onClick.Invoke();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMoreSKUDetail>() != null, 2f));
                Assert.False(AppHarness.Active("UIMoreSkuPanel"));
                var detail = PTUIManager.Instance.GetUI<UIMoreSKUDetail>().GetComponent<UIMoreSKUDetailComponents>();
                // Line breaks are normalised to "\n", so the check holds whatever newline the text
                // uses.
                Assert.Equal("旅行警车\nTravelling Police Car", detail.Subtitle.text.Replace(Environment.NewLine, "\n"));
                // Up to 2 seconds are allowed for the detail's model to build its first section.
                Assert.True(PlayerLoop.RunUntil(() => GameObject.Find("BlockBuildMoreInfo(Clone)/Blok/BlokRoot/Section0") != null, 2f));
                detail.BtnBack.onClick.Invoke();
                // The detail's back button shows the more-kits panel again, and that panel's back
                // button returns to the main menu.
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("UIMoreSkuPanel"), 2f));
                panel.BtnBack.onClick.Invoke();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMainMenu>() != null, 2f));
            }
        }

        /// <summary>
        /// Run twice: once with the code the server treats as used, once with a code it does not
        /// know.
        /// </summary>
        [Theory]
        [InlineData(UsedCode)]
        [InlineData("PBK999Z0Z0Z0")]
        public void AUsedOrUnknownCodeUnlocksNothingAndShowsTheErrorPanel(string code)
        {
            using (var kit = new KitApp(QRText(code)))
            {
                kit.OpenScan();
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("ScanErrorQRCPanel"), 10f));
                // Both codes give the same message in the error panel.
                Assert.Equal("二维码无法识别，请扫描积木包装盒上的二维码", GameObject.Find("ErrorText").GetComponent<Text>().text);
                Assert.Empty(SKUManager.Instance.ShowedSkuList);
                // Neither code is recorded as a redemption, the used one included.
                Assert.Empty(kit.App.Server.Redemptions);
                Assert.NotNull(PTUIManager.Instance.GetUI<UIScanMenu>());
            }
        }

        [Fact]
        public void AUsedCodePickedFromTheAlbumShowsTheErrorPanelWithoutTheLoadingCircle()
        {
            using (var kit = new KitApp())
            {
                // The album image is set only for this test; the try/finally clears it even when
                // an assertion fails, since the harness's Dispose clears only the camera variable.
                Environment.SetEnvironmentVariable("UNITY_ALBUM_IMAGE", WriteQRCode(QRText(UsedCode), kit.App.PersistentPath + "-album.png"));
                try
                {
                    kit.OpenScan();
                    // Two frames let the scan screen settle before the album button is pressed.
                    PlayerLoop.Step(2);
                    KitApp.Tap("BtnAlbum");
                    // The loading circle is up right after the tap, before any frame has run.
                    Assert.True(UIMaskLoadingPanel.CircleLoading);
                    Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("ScanErrorQRCPanel"), 10f));
                    // Once the error panel shows, the blue circle hides within 2 seconds.
                    Assert.True(PlayerLoop.RunUntil(() => !AppHarness.Active("BtnBlueCircle"), 2f));
                    Assert.Empty(SKUManager.Instance.ShowedSkuList);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("UNITY_ALBUM_IMAGE", null);
                }
            }
        }

        // The kit menu of the unlocked kits, once its showcase has loaded.
        static UISKUMenu LoadedKitMenu()
        {
            Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UISKUMenu>() != null, 10f));
            Assert.True(PlayerLoop.RunUntil(() => !UIMaskLoadingPanel.CircleLoading, 5f));
            PlayerLoop.Step(2);
            return PTUIManager.Instance.GetUI<UISKUMenu>();
        }

        // The build's key point markers, by the step each marks.
        static int[] KeyPointMarks(UIPlay play)
        {
            // Only sliders named "KeyPoint(Clone)" count; each value is cut to an int step number.
            // For example, the story kit's first model gives {1}.
            return play.PointContent.GetComponentsInChildren<Slider>().Where(s => s.name == "KeyPoint(Clone)").Select(s => (int)s.value).ToArray();
        }

        [Fact]
        public void TheStoryKitOpensItsInstructionsWhoseThemeBuildsItsModelsOneAfterAnother()
        {
            using (var kit = new KitApp(QRText(StoryCode)))
            {
                kit.OpenScan();
                // With the police car unlocked too, the story kit is the second kit.
                PTUIManager.Instance.SendMsg(new ActivatedSKUBySKUIDMsg(101));
                LoadedKitMenu().BtnBack.onClick.Invoke();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMainMenu>() != null, 2f));
                PlayerLoop.Step(2);
                KitApp.Tap("BtnStart");
                UISKUMenu menu = LoadedKitMenu();
                // The right arrow moves from the first kit to the second, the story kit.
                menu.BtnRight.onClick.Invoke();
                Assert.True(PlayerLoop.RunUntil(() => menu.NameSubtitle.text.StartsWith("宠物医院"), 2f));
                menu.BtnBuild.onClick.Invoke();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIInstructionsPanel>() != null, 2f));
                // The story kit's build button opens its instructions, not the model list the
                // police car opens.
                Assert.Null(PTUIManager.Instance.GetUI<UICarList>());
                // The variety models past the first page fill a second page, with a point for each page; the templates are
                // hidden. A point and a drag move between the pages.
                UIInstructionsPanel panel = PTUIManager.Instance.GetUI<UIInstructionsPanel>();
                Assert.Equal(new[] { "猫咪车", "小狗车" }, panel.ScrollRectImage.content.Find("PageGrid(Clone)").GetComponentsInChildren<CarListPageItem>().Select(i => i.transform.Find("Button/Name").GetComponent<Text>().text));
                // The four template objects are all inactive; only their clones are shown.
                Assert.DoesNotContain(new[] { panel.ThemeItem, panel.VertItem, panel.PageGrid, panel.PageItem }, t => t.gameObject.activeSelf);
                // Single throws unless exactly one point has the yellow active sprite, so this
                // also checks that one page alone is marked; the sprite name is used as it stands.
                Func<string> activePoint = () => panel.Points.GetComponentsInChildren<Image>().Single(i => i.sprite.name == "DOT_YELLLOW_ACTIVE").name;
                // Thirty frames let the page scroll settle before the active point is read.
                PlayerLoop.Step(30);
                Assert.Equal("Point_0", activePoint());
                PlayerLoop.Command("tap Point_1");
                PlayerLoop.Step(30);
                Assert.Equal("Point_1", activePoint());
                // A right swipe on the scroll view goes back from page 1 to page 0.
                PlayerLoop.Command("swipe right ScrollRectImage");
                PlayerLoop.Step(30);
                Assert.Equal("Point_0", activePoint());
                GameObject theme = GameObject.Find("ThemeItem(Clone)");
                Assert.Equal("宠物医院\nPet Clinic", theme.transform.Find("Button/NameCard/Text").GetComponent<Text>().text);
                // The variety models stay locked until the theme is built; the theme opens the build of its first model.
                Assert.True(AppHarness.Active("VertItem(Clone)/Item1/LockButton"));
                theme.transform.Find("Button").GetComponent<Button>().onClick.Invoke();
                // The build is ready when the theme bar and the loading mask are open and the
                // circle has cleared.
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIPlayStoryTheme>() != null && PTUIManager.Instance.GetUI<UIMaskLoadingPanel>() != null && !UIMaskLoadingPanel.CircleLoading, 5f));
                Assert.Null(PTUIManager.Instance.GetUI<UISKUMenu>());
                UIPlay play = PTUIManager.Instance.GetUI<UIPlay>();
                // The step text reads "current/total": the first model has 2 steps.
                Assert.Equal("0/2", play.StepsTextWhite.text);
                var items = PTUIManager.Instance.GetUI<UIPlayStoryTheme>().GetComponentsInChildren<UIPlayStoryThemeItem>();
                Assert.Equal(new[] { "宠物诊所", "宠物病房", "宠物乐园" }, items.Select(i => i.transform.Find("TextSkuName").GetComponent<Text>().text));
                Assert.Equal(new[] { 1 }, KeyPointMarks(play));
                // Another model of the theme replaces the build, its steps, its key points and its analytics page; then back to the first.
                Umeng.Analytics.Calls.Clear();
                items[1].transform.Find("ImgBG").GetComponent<Button>().onClick.Invoke();
                PlayerLoop.Step(2);
                // The old model's page ends before the new one's begins; page names join the
                // screen, the theme and the model with dashes.
                Assert.Equal(new[] { "PageEnd 车库-宠物医院-宠物诊所", "PageBegin 车库-宠物医院-宠物病房" }, Umeng.Analytics.Calls.Where(c => c.StartsWith("Page")));
                // The second model has 3 steps and one key point, at step 3.
                Assert.Equal("0/3", play.StepsTextWhite.text);
                Assert.Equal(new[] { 3 }, KeyPointMarks(play));
                items[0].transform.Find("ImgBG").GetComponent<Button>().onClick.Invoke();
                PlayerLoop.Step(2);
                Assert.Equal("0/2", play.StepsTextWhite.text);
                // Only the chosen model's ImgSkuChoose marker is active.
                Assert.True(items[0].transform.Find("ImgSkuChoose").gameObject.activeSelf);
                Assert.False(items[1].transform.Find("ImgSkuChoose").gameObject.activeSelf);
            }
        }

        [Fact]
        public void ASetKitsCodeUnlocksTheKitsItNamesAndASwipeMovesToTheNextKitWhichTheSaveKeeps()
        {
            using (var kit = new KitApp(QRText(SetCode)))
            {
                kit.OpenScan();
                UISKUMenu menu = LoadedKitMenu();
                // One code unlocks three kits, listed in this order.
                Assert.Equal(new[] { 101, 102, 0 }, SKUManager.Instance.ShowedSkuList.Select(s => s.SKUCode));
                Assert.StartsWith("警车", menu.NameSubtitle.text);
                // At the first kit there is no left arrow.
                Assert.False(AppHarness.Active("BtnLeft"));
                // The user's swipe, as the host's typed input gives it.
                typeof(PlayerLoop).GetMethod("Execute", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { "swipe left" });
                Assert.True(PlayerLoop.RunUntil(() => menu.NameSubtitle.text.StartsWith("城市警务套装"), 2f));
                Assert.True(AppHarness.Active("BtnLeft") && AppHarness.Active("BtnRight"));
                // The swipe also stores the newly chosen kit's number.
                Assert.Equal(102, SKUManager.Instance.SKUMenuSelectedSKUID);
                // A new start opens the kit menu at the kit last chosen.
                KitApp.CloseKitMenu();
                PlayerLoop.Reset();
                kit.App.StartScene1();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMainMenu>() != null, 20f));
                KitApp.Tap("BtnStart");
                // After the restart the kit menu opens at kit 102, not at the first kit.
                Assert.StartsWith("城市警务套装", LoadedKitMenu().NameSubtitle.text);
            }
        }

        [Fact]
        public void ASetKitIsUnlockedOnceEveryKitItDependsOnIs()
        {
            using (var kit = new KitApp())
            {
                PTUIManager.Instance.SendMsg(new ActivatedSKUBySKUIDMsg(101));
                // Kit 101 alone shows only itself.
                Assert.Equal(new[] { 101 }, SKUManager.Instance.ShowedSkuList.Select(s => s.SKUCode));
                PTUIManager.Instance.SendMsg(new ActivatedSKUBySKUIDMsg(0));
                // Once kit 0 is active as well, kit 102 shows too, between them.
                Assert.Equal(new[] { 101, 102, 0 }, SKUManager.Instance.ShowedSkuList.Select(s => s.SKUCode));
            }
        }

        [Fact]
        public void TheKitMenuOpensAtTheFirstKitWhenTheSavedKitIsNotShown()
        {
            using (var kit = new KitApp())
            {
                // The saved choice is set to 102 before 102 is shown; only 101 gets activated.
                PTUIManager.Instance.SendMsg(new UpdateSKUMenuSelectedSkuIdMsg(102));
                PTUIManager.Instance.SendMsg(new ActivatedSKUBySKUIDMsg(101));
                KitApp.Tap("BtnStart");
                Assert.StartsWith("警车", LoadedKitMenu().NameSubtitle.text);
                // Since 102 is not shown, the menu opens at 101 and the saved choice is replaced
                // with 101.
                Assert.Equal(101, SKUManager.Instance.SKUMenuSelectedSKUID);
            }
        }

        [Fact]
        public void TheStoryKitsInstructionsReleaseTheirPicturesWhenClosed()
        {
            using (var kit = new KitApp())
            {
                AssetBundleRes dots = PTMonoSingleton<ResMgr>.Instance.GetRes<AssetBundleRes>("img_skumoreseries");
                // The count is read first, not taken as zero, so the check measures only the
                // panel's own hold.
                int held = dots.RefCount;
                // Opens kit 28's instructions directly, as if from the kit menu, without going
                // through that menu.
                PTUIManager.Instance.OpenUI<UIInstructionsPanel>(0, new UIInstructionsPanelData(28, UIFrom.UISKUMenu));
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("BtnBack"), 2f));
                // While the panel is open it holds exactly one more reference to the bundle.
                Assert.Equal(held + 1, dots.RefCount);
                PTUIManager.Instance.GetUI<UIInstructionsPanel>().BtnBack.onClick.Invoke();
                Assert.True(PlayerLoop.RunUntil(() => GameObject.Find("UIInstructionsPanel") == null, 2f));
                // Closing the panel gives that reference back.
                Assert.Equal(held, dots.RefCount);
            }
        }

        [Fact]
        public void ScanningTheNumberOfAKitWithBatteriesShowsTheBatteryHelpInTheKitMenu()
        {
            // Kit number 0 unlocks on the device, with no code.
            using (var kit = new KitApp("https://www.paibloks.example/scan?id=0"))
            {
                kit.OpenScan();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UICarUnlock>() != null, 10f));
                KitApp.Tap("BtnStart");
                LoadedKitMenu();
                // The battery help opens by itself once the kit menu has loaded.
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("UICellExplain"), 2f));
                var help = PTUIManager.Instance.GetUI<UICellExplain>().GetComponent<UICellExplainComponents>();
                help.BtnExplain.onClick.Invoke();
                // Pressing the explain button hides the prompt and shows the first step.
                Assert.False(AppHarness.Active("PromptPlane"));
                Assert.Equal("安装电池", help.FirstStepTitle.text);
                Assert.StartsWith("1.用螺丝刀拧开电池盒盖", help.FirstStepText.text);
                help.BtnNext.onClick.Invoke();
                // Next swaps the first step plane for the second.
                Assert.True(AppHarness.Active("SecondStepPlane") && !AppHarness.Active("FirstStepPlane"));
                Assert.EndsWith("3.检查电线是否插紧", help.SecondStepText.text);
                help.BtnComplete.onClick.Invoke();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UICellExplain>() == null, 1f));
                // Completing the help closes it within a second and leaves the kit menu open.
                Assert.NotNull(PTUIManager.Instance.GetUI<UISKUMenu>());
            }
        }

        // Builds the model on show to its last step and confirms it on the done screen.
        static void BuildToTheEndAndConfirm(UIPlay play)
        {
            // Presses next until the text starts with the step count, for example "2/" when
            // maxValue is 2; each press gets 90 frames. The float 2 prints as "2", so the prefix
            // matches.
            while (!play.StepsTextWhite.text.StartsWith(play.Steps.maxValue + "/"))
            {
                play.BtnNext.onClick.Invoke();
                PlayerLoop.Step(90);
            }
            // One more press past the last step opens the done screen; it is read right away, with
            // no frame in between.
            play.BtnNext.onClick.Invoke();
            UIModelDone done = PTUIManager.Instance.GetUI<UIModelDone>();
            done.BtnComplete.onClick.Invoke();
            // Returns once the done screen has closed and the build screen is active again, plus
            // two frames.
            Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIModelDone>() == null && play.gameObject.activeSelf, 2f));
            PlayerLoop.Step(2);
        }

        // Opens the story kit's first model, its guide already seen; gives the theme bar's items.
        static UIPlay OpenStoryModel(out UIPlayStoryThemeItem[] items)
        {
            // The build guide is marked as seen, so no guide opens before the test's presses.
            PTSingleton<CommonDataManager>.Instance.SetGuideUIPlayOver();
            // Opens kit 28's first assembled model straight into the build screen.
            PTUIManager.Instance.OpenUI<UIPlay>(0, new UIPlayData() { SelectedSKUID = 28, SkuCarItem = ResourceManager.Instance.GetAssembleCars(28)[0] });
            Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIPlayStoryTheme>() != null && !UIMaskLoadingPanel.CircleLoading, 5f));
            items = PTUIManager.Instance.GetUI<UIPlayStoryTheme>().GetComponentsInChildren<UIPlayStoryThemeItem>();
            return PTUIManager.Instance.GetUI<UIPlay>();
        }

        [Fact]
        public void AStoryThemeMovesOnToAModelNotYetBuilt()
        {
            using (var kit = new KitApp())
            {
                UIPlayStoryThemeItem[] items;
                UIPlay play = OpenStoryModel(out items);
                // The first model built, the theme moves on to the second; the user goes back to the first, then on to the third.
                BuildToTheEndAndConfirm(play);
                // After the first model is built, the theme moves to the second, a 3-step model.
                Assert.Equal("0/3", play.StepsTextWhite.text);
                items[0].transform.Find("ImgBG").GetComponent<Button>().onClick.Invoke();
                // The user picks the first model and then the third; only the last pick is built
                // next.
                items[2].transform.Find("ImgBG").GetComponent<Button>().onClick.Invoke();
                PlayerLoop.Step(2);
                // The third built, the theme moves on to the second, the one not yet built.
                BuildToTheEndAndConfirm(play);
                // After the third is built, the theme moves to the one model not yet built, the
                // second.
                Assert.Equal("0/3", play.StepsTextWhite.text);
                Assert.True(items[1].transform.Find("ImgSkuChoose").gameObject.activeSelf);
            }
        }

        [Fact]
        public void AStoryThemeModelBuiltAgainCountsOnce()
        {
            using (var kit = new KitApp())
            {
                UIPlayStoryThemeItem[] items;
                UIPlay play = OpenStoryModel(out items);
                // The first model built twice, then the second: the third is still to build, and the variety models stay locked.
                BuildToTheEndAndConfirm(play);
                items[0].transform.Find("ImgBG").GetComponent<Button>().onClick.Invoke();
                PlayerLoop.Step(2);
                BuildToTheEndAndConfirm(play);
                // Building the first model again still moves on to the second, not the third.
                Assert.Equal("0/3", play.StepsTextWhite.text);
                BuildToTheEndAndConfirm(play);
                // After the second is built, the theme moves to the third, a 2-step model.
                Assert.Equal("0/2", play.StepsTextWhite.text);
                Assert.True(items[2].transform.Find("ImgSkuChoose").gameObject.activeSelf);
                // Finishing models in the theme does not go back to the kit menu.
                Assert.Null(PTUIManager.Instance.GetUI<UISKUMenu>());
                // With the third model not yet built, the theme's saved lock state must not be 1.
                Assert.NotEqual(1, PTSingleton<CommonDataManager>.Instance.GetStoryThemeLockState("ThemeTitle28"));
            }
        }
    }
}
