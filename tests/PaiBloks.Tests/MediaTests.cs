// The kit's videos (UIMovie with the server's video list, MovieInfoMgr, VideoPlayerMgr) and the rules they rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using Mirenor.PaiBloks;
using PaiBloks.Test;
using RalviTor.Framework;
using RalviTor.Localize;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace PaiBloks.Tests
{
    public class MediaTests
    {
        [Fact]
        public void UIMovieListsTheServersCartoonsOfTheSeriesAndPlaysThemInTurn()
        {
            using (var app = new MovieApp())
            {
                new GameObject("TestUIMovie").AddComponent<TestUIMovie>();
                UIMovie movie = app.WaitForList(2);
                Assert.Equal(new[] { "积木小镇 第1集", "积木小镇 第2集" }, MovieApp.ItemNames(movie));
                Assert.Equal(new[] { "type=Animation&series=Blok" }, app.Server.MovieRequests);
                Assert.Equal("积木城市系列", movie.TitleName.text);
                // The bumper first, then the first cartoon; at its end the next one.
                Assert.True(PlayerLoop.RunUntil(() => app.Playing("blok_ep1.mp4"), 10f));
                Assert.False(AppHarness.Active("BtnLogoMoviePlane"));
                Assert.True(PlayerLoop.RunUntil(() => app.Playing("blok_ep2.mp4"), 10f));
                Assert.Equal(new[] { "blok_ep1.mp4" }, app.Ended);
                Assert.Equal("积木小镇 第2集", movie.MovieName.text);
            }
        }

        [Fact]
        public void AChosenVideoPlaysToItsEndAndAMissingOneOrAServerErrorShowsWhatTheCodeShows()
        {
            using (var app = new MovieApp())
            {
                File.Delete(app.ServerFile("files", "blok_ep1.mp4"));
                string list = app.ServerFile("movies.json");
                File.Move(list, list + ".off");
                new GameObject("TestUIMovie").AddComponent<TestUIMovie>();
                UIMovie movie = null;
                Assert.True(PlayerLoop.RunUntil(() => (movie = PTUIManager.Instance.GetUI<UIMovie>()) != null && movie.NetworkErrorPanel.gameObject.activeSelf, 10f));
                Assert.Equal("服务器开小差了，请稍后再试", movie.NetworkErrorPanel.GetComponentInChildren<Text>().text);

                // A gateway's own error page (not JSON) in place of the list shows the same error.
                using (GatewayPage gateway = new GatewayPage())
                {
                    movie.NetworkErrorPanel.GetComponentInChildren<Button>().onClick.Invoke();
                    Assert.False(movie.NetworkErrorPanel.gameObject.activeSelf);
                    Assert.True(PlayerLoop.RunUntil(() => movie.NetworkErrorPanel.gameObject.activeSelf, 10f));
                }

                // Replay asks for the list again (twice in one click): it is listed once.
                File.Move(list + ".off", list);
                movie.NetworkErrorPanel.GetComponentInChildren<Button>().onClick.Invoke();
                app.WaitForList(2);
                // The first video is gone: the player reports it and UIMovie loads it again, with its spinner.
                Assert.True(PlayerLoop.RunUntil(() => app.Errors >= 3, 10f));
                Assert.False(movie.NetworkErrorPanel.gameObject.activeSelf);
                Assert.True(AppHarness.Active("CircleLoadingGo"));
                Assert.Equal(2, MovieApp.ItemNames(movie).Count);
                Assert.Equal(2, MovieInfoMgr.Instance.MovieListCount);

                movie.MovieScroll.content.GetChild(1).Find("BtnIconMask").GetComponent<Button>().onClick.Invoke();
                Assert.Equal("积木小镇 第2集", movie.MovieName.text);
                Assert.True(movie.MovieScroll.content.GetChild(1).Find("Frame").gameObject.activeSelf);
                Assert.True(PlayerLoop.RunUntil(() => app.Ended.Contains("blok_ep2.mp4"), 10f));
            }
        }

        // The single video of a kit, opened as UIMoreSKUDetail opens it: it plays (no saved series progress is needed),
        // closes at its end and leaves the series' cartoon progress as it was.
        [Fact]
        public void AKitsUnboxVideoPlaysToItsEndAndKeepsTheSeriesCartoonProgress()
        {
            using (var app = new MovieApp())
            {
                // The list also holds an unbox video with no kit number yet, and kit 101's video twice.
                JsonArray movies = JsonNode.Parse(File.ReadAllText(app.ServerFile("movies.json"))).AsArray();
                JsonNode unbox = movies.First(m => (string)m["type"] == "UnBox");
                JsonNode unnumbered = unbox.DeepClone();
                unnumbered["index"] = "";
                movies.Insert(0, unnumbered);
                movies.Add(unbox.DeepClone());
                File.WriteAllText(app.ServerFile("movies.json"), movies.ToJsonString());
                MovieApp.Boot();
                GameSaveMgr.Instance.SaveSeriesMovieData(new SeriesMovieSavedData { Series = "Blok", Index = 1, ScanTime = 1 });
                bool loaded = false;
                MovieInfoMgr.Instance.OnloadComplete += () => loaded = true;
                PTUIManager.Instance.SendMsg(new RequestMoviesMsg(MovieInfoEvent.GetUnBoxData, MovieSeries.Blok));
                Assert.True(PlayerLoop.RunUntil(() => loaded, 10f));
                Assert.Single(MovieInfoMgr.Instance.MovieBlocksDict);
                Assert.True(MovieInfoMgr.Instance.MovieBlocksDict.ContainsKey(101));
                UIMovie movie = PTUIManager.Instance.OpenUI<UIMovie>(0, new UIMovieData { FromUI = UIFrom.UIMoreSKUDetail, MovieInfo = MovieInfoMgr.Instance.MovieBlocksDict[101] });
                app.Hook(movie.NormalMoviePlane.GetComponent<MediaPlayerCtrl>());
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMovie>() == null, 10f));
                PlayerLoop.Step(2);
                Assert.Equal(new[] { "unbox_101.mp4" }, app.Ended);
                SeriesMovieSavedData saved = GameSaveMgr.Instance.GetSeriesMovieData("Blok");
                Assert.Equal(1, saved.Index);
                Assert.Equal(1, saved.ScanTime);
            }
        }

        // The series title opens the showcase of the series' row (its frames and characters); its web frame gets its video
        // from the server's series display list and plays it, then the showcase is back.
        [Fact]
        public void ASeriesDisplayFramePlaysItsVideoAndGoesBackToTheDisplay()
        {
            using (var app = new MovieApp())
            {
                UIMoreSkuPanel more = MovieApp.OpenCatalogue();
                Assert.False(more.Content.Find("HeadPanel(Clone)/Title").GetComponent<Button>().interactable);
                Button title = more.Content.Find("SeriesTitlePanel(Clone)/Title").GetComponent<Button>();
                Assert.True(title.interactable);
                title.onClick.Invoke();
                UISeriesDisplayPanel panel = PTUIManager.Instance.GetUI<UISeriesDisplayPanel>();
                Assert.False(AppHarness.Active("UIMoreSkuPanel"));
                Assert.Equal("display_bg_city", panel.Bg.sprite.name);
                Assert.Equal(new[] { "role_blok_1", "role_blok_2" }, panel.RoleContent.GetComponentsInChildren<RoleItem>().Select(r => r.GetComponent<Image>().sprite.name));
                Assert.Equal("frame_blok_1", panel.FrameContent.GetChild(1).GetComponent<Image>().sprite.name);
                Assert.True(PlayerLoop.RunUntil(() => MovieInfoMgr.Instance.GetSeriesDisplayInfoByKey("web_blok_1") != null, 10f));
                Assert.Single(MovieInfoMgr.Instance.SeriesDisplayMovies);
                Assert.Equal(new[] { "type=SeriesDisplay&series=Blok" }, app.Server.MovieRequests);

                panel.FrameContent.GetChild(0).Find("BtnPlay").GetComponent<Button>().onClick.Invoke();
                UIMovie movie = PTUIManager.Instance.GetUI<UIMovie>();
                app.Hook(movie.NormalMoviePlane.GetComponent<MediaPlayerCtrl>());
                Assert.False(panel.gameObject.activeSelf);
                Assert.Equal("城市展示", movie.MovieName.text);
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMovie>() == null, 10f));
                Assert.Equal(new[] { "blok_display_1.mp4" }, app.Ended);
                Assert.True(panel.gameObject.activeSelf);
                // A drag to the left across the frame sends it off tilted to the left, for the next frame.
                PlayerLoop.Command("swipe left FrameItem(Clone)");
                PlayerLoop.Step(30);
                Assert.Equal(15f, panel.FrameContent.GetChild(0).localEulerAngles.z, 3);
            }
        }

        // A series panel with its cartoons on loops its video and its video plane opens the series' cartoons from the
        // server; back returns to the catalogue.
        [Fact]
        public void ASeriesVideoPlaneOpensTheSeriesCartoons()
        {
            using (var app = new MovieApp())
            {
                UIMoreSkuPanel more = MovieApp.OpenCatalogue();
                Transform plane = more.Content.Find("SeriesTitlePanel(Clone)/BtnVideoPlane");
                Assert.True(plane.gameObject.activeSelf);
                Assert.EndsWith("/series_blok.mp4", plane.Find("ImgVideo").GetComponent<MediaPlayerCtrl>().m_strFileName);
                plane.GetComponent<Button>().onClick.Invoke();
                UIMovie movie = app.WaitForList(2);
                Assert.Equal(new[] { "type=Animation&series=Blok" }, app.Server.MovieRequests);
                Assert.True(PlayerLoop.RunUntil(() => app.Playing("blok_ep1.mp4"), 10f));
                movie.BtnBack.onClick.Invoke();
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("UIMoreSkuPanel"), 2f));
            }
        }

        // With no network the error shows; when the network is back the list loads and plays.
        [Fact]
        public void UIMovieGoesOnWhenTheNetworkComesBack()
        {
            using (var app = new MovieApp("none"))
            {
                new GameObject("TestUIMovie").AddComponent<TestUIMovie>();
                UIMovie movie = null;
                Assert.True(PlayerLoop.RunUntil(() => (movie = PTUIManager.Instance.GetUI<UIMovie>()) != null && movie.NetworkErrorPanel.gameObject.activeSelf, 10f));
                Assert.Equal("网络连接失败，请检查网络", movie.NetworkErrorPanel.GetComponentInChildren<Text>().text);
                Assert.True(PlayerLoop.RunUntil(() => MovieInfoMgr.Instance.MovieListCount == 2, 10f));
                PlayerLoop.Step(2);
                Assert.Empty(MovieApp.ItemNames(movie));
                Environment.SetEnvironmentVariable("UNITY_REACHABILITY", "wifi");
                app.WaitForList(2);
                Assert.False(movie.NetworkErrorPanel.gameObject.activeSelf);
                Assert.True(PlayerLoop.RunUntil(() => app.Playing("blok_ep1.mp4"), 10f));

                // On mobile data the cartoon waits under the data prompt; back on wifi it plays again.
                Environment.SetEnvironmentVariable("UNITY_REACHABILITY", "carrier");
                Assert.True(PlayerLoop.RunUntil(() => movie.NetWorkFlowPanel.gameObject.activeSelf, 2f));
                Assert.False(app.Playing("blok_ep1.mp4"));
                Environment.SetEnvironmentVariable("UNITY_REACHABILITY", "wifi");
                Assert.True(PlayerLoop.RunUntil(() => app.Playing("blok_ep1.mp4"), 10f));
                Assert.False(movie.NetWorkFlowPanel.gameObject.activeSelf);
            }
        }

        // A saved place past the end of the server's list (it lists fewer cartoons now) starts at the first cartoon.
        [Fact]
        public void UIMovieStartsAtTheFirstCartoonWhenTheSavedOneIsNoLongerListed()
        {
            using (var app = new MovieApp())
            {
                MovieApp.Boot();
                GameSaveMgr.Instance.SaveSeriesMovieData(new SeriesMovieSavedData { Series = "Blok", Index = 2, ScanTime = 1 });
                PTUIManager.Instance.OpenUI<UIMovie>(0, new UIMovieData { FromUI = UIFrom.UIMoreSkuPanel });
                UIMovie movie = app.WaitForList(2);
                Assert.True(PlayerLoop.RunUntil(() => app.Playing("blok_ep1.mp4"), 10f));
                Assert.Equal("积木小镇 第1集", movie.MovieName.text);
            }
        }

        // MoviePlayCtrl on a video object: a seek lands on the asked second while playing and after a stop, and a
        // player error reaches OnVideoError.
        [Fact]
        public void MoviePlayCtrlSeeksToTheAskedSecondAndReportsAPlayerError()
        {
            using (new AppHarness(withServer: false))
            {
                GameObject video = new GameObject("Video", typeof(RawImage), typeof(MediaPlayerCtrl));
                MoviePlayCtrl ctrl = video.AddComponent<MoviePlayCtrl>();
                MediaPlayerCtrl player = video.GetComponent<MediaPlayerCtrl>();
                int errors = 0;
                ctrl.OnVideoError = () => errors++;
                ctrl.LoadMovie("logo.mp4");
                Assert.True(PlayerLoop.RunUntil(() => ctrl.MovieTime == 1, 3f));
                ctrl.MovieSeekTo(1);
                Assert.Equal(1000, player.GetSeekPosition());
                ctrl.MovieStop();
                ctrl.MovieSeekTo(1);
                Assert.Equal(1000, player.GetSeekPosition());

                ctrl.LoadMovie("missing.mp4");
                Assert.True(PlayerLoop.RunUntil(() => errors == 1, 2f));
            }
        }

        // A material given to VideoPlayerMgr (as the inspector gives it) goes onto its RawImage, which has none of its own.
        [Fact]
        public void VideoPlayerMgrPutsItsVideoMaterialOnTheRawImage()
        {
            using (new AppHarness(withServer: false))
            {
                GameObject video = new GameObject("Video");
                video.SetActive(false);
                RawImage image = video.AddComponent<RawImage>();
                video.AddComponent<MediaPlayerCtrl>();
                VideoPlayerMgr mgr = video.AddComponent<VideoPlayerMgr>();
                mgr.VideoMaterial = new Material(Shader.Find("Unlit/Unlit_YUV"));
                video.SetActive(true);
                Assert.Same(mgr.VideoMaterial, image.material);
            }
        }

        // Closing the cartoon list while offline, with the list loaded but no cartoon begun, closes it.
        [Fact]
        public void UIMovieClosesWhenNoCartoonWasBegun()
        {
            using (var app = new MovieApp("none"))
            {
                new GameObject("TestUIMovie").AddComponent<TestUIMovie>();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMovie>() != null && MovieInfoMgr.Instance.MovieListCount == 2, 10f));
                PTUIManager.Instance.CloseUI<UIMovie>();
                PTUIManager.Instance.CloseUI<UISeriesDisplayPanel>();
                PlayerLoop.Step(2);
                Assert.Null(GameObject.Find("UIMovie"));
            }
        }
    }

    // A gateway in front of the server (UNITY_HOSTS points 127.0.0.1 at it) that answers every request with its own
    // HTML error page; disposing it points the host back.
    sealed class GatewayPage : IDisposable
    {
        readonly HttpListener mListener = new HttpListener();
        readonly string mHosts = Environment.GetEnvironmentVariable("UNITY_HOSTS");

        public GatewayPage()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            mListener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            mListener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext ctx = mListener.GetContext();
                        byte[] page = Encoding.UTF8.GetBytes("<html><body><h1>502 Bad Gateway</h1></body></html>");
                        ctx.Response.StatusCode = 502;
                        ctx.Response.ContentType = "text/html";
                        ctx.Response.OutputStream.Write(page, 0, page.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            Environment.SetEnvironmentVariable("UNITY_HOSTS", "127.0.0.1=127.0.0.1:" + port);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_HOSTS", mHosts);
            mListener.Close();
        }
    }

    // A harness for the video screens: counts what the players (MediaPlayerCtrl) report and closes UIMovie at the end.
    sealed class MovieApp : IDisposable
    {
        readonly AppHarness mApp;
        public readonly List<string> Ended = new List<string>();
        public int Errors;

        public MovieApp(string reachability = "wifi")
        {
            mApp = new AppHarness(reachability: reachability);
        }

        public PaiBloks.Server.GameServer Server { get { return mApp.Server; } }

        public string ServerFile(params string[] path)
        {
            return Path.Combine(new[] { mApp.PersistentPath + "-server", "media" }.Concat(path).ToArray());
        }

        // TestUIMovie's start, without opening the screen.
        public static void Boot()
        {
            PTMonoSingleton<ResMgr>.Instance.InitResMgr();
            PTSingleton<ConfigManager>.Instance.Load();
            PTMonoSingleton<PTLanguageManager>.Instance.Init(PTSingleton<ConfigManager>.Instance.GetConfig<I18nConfig>());
            AudioManager.Instance.Init();
        }

        // The catalogue, as TestUIMoreSkuPanel opens it.
        public static UIMoreSkuPanel OpenCatalogue()
        {
            new GameObject("TestUIMoreSkuPanel").AddComponent<TestUIMoreSkuPanel>();
            UIMoreSkuPanel more = null;
            Assert.True(PlayerLoop.RunUntil(() => (more = PTUIManager.Instance.GetUI<UIMoreSkuPanel>()) != null, 10f));
            return more;
        }

        public static List<string> ItemNames(UIMovie movie)
        {
            return movie.MovieScroll.content.GetComponentsInChildren<Text>().Where(t => t != null && t.name == "IconName").Select(t => t.text).ToList();
        }

        // Waits for the opened UIMovie to list count videos, hooking its main player's reports.
        public UIMovie WaitForList(int count)
        {
            UIMovie movie = null;
            Assert.True(PlayerLoop.RunUntil(() => (movie = PTUIManager.Instance.GetUI<UIMovie>()) != null && ItemNames(movie).Count == count, 10f));
            Hook(movie.NormalMoviePlane.GetComponent<MediaPlayerCtrl>());
            return movie;
        }

        public bool Playing(string file)
        {
            UIMovie movie = PTUIManager.Instance.GetUI<UIMovie>();
            MediaPlayerCtrl ctrl = movie == null ? null : movie.NormalMoviePlane.GetComponent<MediaPlayerCtrl>();
            if (ctrl != null && !mHooked.Contains(ctrl))
            {
                Hook(ctrl);
            }
            return ctrl != null && ctrl.m_strFileName.EndsWith("/" + file) && ctrl.GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING;
        }

        readonly List<MediaPlayerCtrl> mHooked = new List<MediaPlayerCtrl>();

        public void Hook(MediaPlayerCtrl ctrl)
        {
            if (mHooked.Contains(ctrl))
            {
                return;
            }
            mHooked.Add(ctrl);
            // The name is taken at the first frame: at the end UIMovie's own handler has already loaded the next one.
            string playing = null;
            ctrl.OnVideoFirstFrameReady += () => playing = Path.GetFileName(ctrl.m_strFileName);
            ctrl.OnEnd += () => Ended.Add(playing);
            ctrl.OnVideoError += (a, b) => Errors++;
        }

        public void Dispose()
        {
            try
            {
                PTUIManager.Instance.CloseUI<UIMovie>();
                PTUIManager.Instance.CloseUI<UISeriesDisplayPanel>();
            }
            finally
            {
                EasyTouch.SetUICompatibily(true);
                mApp.Dispose();
            }
        }
    }
}
