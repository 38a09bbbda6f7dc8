// The resource hot update at start: the download and its branches (mobile data, no network, up to date).
using System.IO;
using Mirenor.PaiBloks;
using RalviTor.Framework;
using RalviTor.Localize;
using UnityEngine;
using Xunit;

namespace PaiBloks.Tests
{
    /// <summary>
    /// Each test builds its own AppHarness, so it starts with an empty persistent folder and its
    /// own server data. It then starts scene 1 and lets PlayerLoop.RunUntil step the app, with a
    /// limit, until the main menu, a prompt or a window shows. Outcomes are read from files under
    /// BundlePath, from active objects and from Application.IsQuitRequested. Buttons are pressed by
    /// invoking their onClick. Two tests run without the seeded server, one of them with its own
    /// HTTP listener on the mapped port.
    /// </summary>
    public class HotUpdateTests
    {
        [Fact]
        public void StartDownloadsChangedAndNewFilesAndTheAppReadsThem()
        {
            using (var app = new AppHarness("English"))
            {
                LoadingCanvas loading = app.StartScene1();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMainMenu>() != null, 20f));
                // Read after the main menu appears, so this is the last text the download showed.
                Assert.StartsWith("Updating resources2/2", loading.UIDownloadProgress.ResultText.text);
                float shown = loading.UIDownloadProgress.ProgressSlider.value;
                Assert.True(shown > 0f, "the bar does not move");
                // The label is the slider value cut down to a whole percent: 0.999 gives "99%" and
                // 1 gives "100%".
                Assert.Equal((int)(shown * 100) + "%", loading.UIDownloadProgress.PercentText.text);
                Assert.True(File.Exists(app.BundlePath("csvconfigdata/I18n.csv")));
                Assert.True(File.Exists(app.BundlePath("skumusicbg/BGM_2001.wav")));
                // Only changed and new files are fetched: QRCodeUrl.csv is not downloaded, yet its
                // config still loads in the last check.
                Assert.False(File.Exists(app.BundlePath("gameconfigdata/QRCodeUrl.csv")));
                // Spaces are removed so the check does not depend on how the JSON is formatted.
                Assert.Contains("\"resversion\":\"2\"", File.ReadAllText(app.BundlePath("resconfig.json")).Replace(" ", ""));
                // The harness was started with English, so the key gives the English text.
                Assert.Equal("This device is slow; the app may lag", PTLanguageManager.Instance.Text4Key("CurrentDevice"));
                Assert.NotNull(ConfigManager.Instance.GetConfig<SkuConfig>().GetItemBySkuId(101));
                Assert.NotNull(ConfigManager.Instance.GetConfig<QRCodeUrlConfig>());
            }
        }

        [Fact]
        public void AnUpToDateAppDownloadsNothing()
        {
            using (var app = new AppHarness())
            {
                app.StartScene1();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMainMenu>() != null, 20f));
                // The first start has already brought resources up to date. A second start on the
                // same folder, after a downloaded file is deleted, does not fetch it again.
                File.Delete(app.BundlePath("csvconfigdata/I18n.csv"));
                PlayerLoop.Reset();
                app.StartScene1();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMainMenu>() != null, 20f));
                Assert.False(File.Exists(app.BundlePath("csvconfigdata/I18n.csv")));
            }
        }

        [Fact]
        public void OnMobileDataThePromptAsksFirst()
        {
            using (var app = new AppHarness(reachability: "carrier"))
            {
                app.StartScene1();
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("PromptBox"), 10f));
                // Ten more frames with the prompt open show that nothing downloads before the
                // player answers.
                PlayerLoop.Step(10);
                Assert.False(File.Exists(app.BundlePath("csvconfigdata/I18n.csv")));
                GameObject.Find("BtnUpdate").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMainMenu>() != null, 20f));
                Assert.True(File.Exists(app.BundlePath("csvconfigdata/I18n.csv")));
            }
        }

        [Fact]
        public void OnMobileDataAFirstLaunchThatPutsItOffQuits()
        {
            using (var app = new AppHarness(reachability: "carrier"))
            {
                app.StartScene1();
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("PromptBox"), 10f));
                // The persistent folder is new, so this is a first launch, and putting the update
                // off requests quit instead of going on.
                GameObject.Find("BtnAfter").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                Assert.True(Application.IsQuitRequested);
            }
        }

        [Fact]
        public void AFirstLaunchWithoutNetworkShowsTheWindowThatQuits()
        {
            // No server: the mapped port has no listener, so the check cannot connect.
            using (var app = new AppHarness(withServer: false))
            {
                app.StartScene1();
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("DonwloadPopBox"), 10f));
                Assert.Null(PTUIManager.Instance.GetUI<UIMainMenu>());
                GameObject.Find("BtnSure").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                Assert.True(Application.IsQuitRequested);
            }
        }

        [Fact]
        public void ANewerAppOnTheServerShowsTheStorePromptWhoseCancelGoesOn()
        {
            // Only version_latest is replaced in the server settings, so the server reports a
            // newer app.
            using (var app = new AppHarness("English", settings: "{\"version_latest\": \"1.2.0\"}"))
            {
                // Dialogs is static and outlives a test, so it is cleared before counting this
                // test's dialogs.
                AndroidJava.PTUniInterface.Dialogs.Clear();
                app.StartScene1();
                Assert.True(PlayerLoop.RunUntil(() => AndroidJava.PTUniInterface.Dialogs.Count > 0, 10f));
                Assert.True(GameDataModule.AppStoreHasNew);
                Assert.Equal("A new version is available", AndroidJava.PTUniInterface.Dialogs[0].Title);
                // Answers the dialog with Cancel; the start should then go on to the main menu
                // without quitting.
                PlayerLoop.Command("tap Cancel");
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMainMenu>() != null, 20f));
                Assert.False(Application.IsQuitRequested);
            }
        }

        // A server that answers the check with a page that is not JSON (a Wi-Fi sign-in page, say) fails the check
        // like a server that is down: a first launch shows the window that quits.
        [Fact]
        public void ACheckAnsweredWithAPageThatIsNotJsonShowsTheWindowThatQuits()
        {
            using (var app = new AppHarness(withServer: false))
            using (var page = new System.Net.HttpListener())
            {
                string hosts = System.Environment.GetEnvironmentVariable("UNITY_HOSTS");
                page.Prefixes.Add("http://127.0.0.1:" + hosts.Substring(hosts.LastIndexOf(':') + 1) + "/");
                page.Start();
                // Answers every request with the same HTML page and HttpListener's default status
                // 200, until the listener stops.
                System.Threading.Tasks.Task.Run(() =>
                {
                    while (page.IsListening)
                    {
                        // GetContext blocks for the next request; once the using block disposes
                        // the listener, it throws and the task ends.
                        System.Net.HttpListenerContext ctx = page.GetContext();
                        byte[] body = System.Text.Encoding.UTF8.GetBytes("<html><body>Sign in to the network</body></html>");
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                });
                app.StartScene1();
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("DonwloadPopBox"), 10f));
                Assert.Null(PTUIManager.Instance.GetUI<UIMainMenu>());
            }
        }
    }
}
