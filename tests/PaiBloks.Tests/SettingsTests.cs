// Help, settings and feedback (the main menu's BtnSetting): the FAQ list, the music and speed settings, the feedback
// upload with its offline cache, and the rules they rest on.
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Mirenor.PaiBloks;
using PaiBloks.Server;
using RalviTor.FAQ;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace PaiBloks.Tests
{
    /// <summary>
    /// Drives the help centre opened from the main menu's BtnSetting: its FAQ list and answers, the
    /// music and speed settings, and feedback uploads. Each case starts the app with its own
    /// harness and game server, then reaches UI parts by fixed paths under the centre's canvas and
    /// invokes them directly. Persistence is checked by PlayerLoop.Reset and a new start with the
    /// same harness. The offline cache is checked by disposing the server and starting another on
    /// the same port and folder.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// Settings JSON with an empty resources array, handed to each harness.
        /// </summary>
        const string NoNewResources = "{\"resources\": []}";
        /// <summary>
        /// Path prefixes of the main page and the feedback form; the callers append the rest of
        /// each path.
        /// </summary>
        const string Main = "UIMainPage/Scroll View/Viewport/Content/";
        const string Form = "UIFeedbackPage/Scroll View/Viewport/Content/";

        // Starts the app up to the main menu and taps its BtnSetting; returns the help centre.
        static PTFAQCanvas OpenHelp(AppHarness app)
        {
            app.StartScene1();
            Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMainMenu>() != null, 20f));
            PlayerLoop.Step(5);
            PTUIManager.Instance.GetUI<UIMainMenu>().BtnSetting.onClick.Invoke();
            PlayerLoop.Step(2);
            return PTFAQCanvas.Instance;
        }

        /// <summary>
        /// Transform.Find returns null for a wrong path, so a misspelled path fails here with a
        /// NullReferenceException.
        /// </summary>
        static T At<T>(PTFAQCanvas canvas, string path) where T : Component
        {
            return canvas.transform.Find(path).GetComponent<T>();
        }

        /// <summary>
        /// Opens the form, ticks the second choice, types the question and submits without waiting;
        /// the upload lists the ticked choice's question first and the typed one second.
        /// </summary>
        static void Commit(PTFAQCanvas canvas, string question)
        {
            At<Button>(canvas, Main + "ImproveBlock/Content/BtnFeedback").onClick.Invoke();
            PlayerLoop.Step(2);
            At<Toggle>(canvas, Form + "1.ChoiceArea/CheckBox2").isOn = true;
            At<InputField>(canvas, Form + "2.OtherArea/QuestionInput").text = question;
            At<Button>(canvas, Form + "BtnCommitQuestion").onClick.Invoke();
        }

        // The questions of an upload (each a JSON text of its own).
        static string[] Questions(JsonObject upload)
        {
            // Each entry of content.questions is a string that holds its own JSON, so it is parsed
            // again to read question.
            return upload["content"]["questions"].AsArray().Select(q => (string)JsonNode.Parse((string)q)["question"]).ToArray();
        }

        static string[] ListedQuestions(PTFAQCanvas canvas)
        {
            // Only active rows count, so inactive children of Content are left out; each row's
            // title is read from Toggle/Title.
            return canvas.transform.Find(Main + "FAQBlock/Content").Cast<Transform>().Where(t => t.gameObject.activeSelf)
                .Select(t => t.Find("Toggle/Title").GetComponent<Text>().text).ToArray();
        }

        [Fact]
        public void BtnSettingOpensTheHelpCentreWithTheConfiguredQuestions()
        {
            using (var app = new AppHarness(settings: NoNewResources))
            {
                PTFAQCanvas canvas = OpenHelp(app);
                Assert.True(AppHarness.Active("UIMainPage") && AppHarness.Active("UITopBarFrame") && AppHarness.Active("SettingBlock"));
                Assert.Equal("常见问题", At<Text>(canvas, Main + "FAQBlock/Title").text);
                At<Button>(canvas, Main + "FAQBlock/BtnSpread").onClick.Invoke();
                PlayerLoop.Step();
                Assert.Equal(new[] { "积木拼错了怎么办？", "遥控器连不上怎么办？" }, ListedQuestions(canvas));
            }
        }

        [Fact]
        public void MusicSwitchStopsTheBgmAndSpeedReachesTheSaveBothKeptAfterARestart()
        {
            using (var app = new AppHarness(settings: NoNewResources))
            {
                PTFAQCanvas canvas = OpenHelp(app);
                Slider music = At<Slider>(canvas, Main + "SettingBlock/Content/MusicSwitchShort");
                // Music starts on at 1; setting 0 and ticking Fast must take effect after one
                // step.
                Assert.Equal(1f, music.value);
                music.value = 0;
                At<Toggle>(canvas, Main + "SettingBlock/Content/SpeedSetting/Fast").isOn = true;
                PlayerLoop.Step();
                Assert.False(AudioManager.Instance.MusicOn);
                Assert.DoesNotContain(AudioManager.Instance.GetComponents<AudioSource>(), s => s.clip != null && s.clip.name == "BGM" && s.isPlaying);
                Assert.Equal((int)Speed.Fast, SKUManager.Instance.BlockSpeed);

                // After Reset and a second start from the same harness, the BGM must stay silent
                // and both controls must come back as saved.
                PlayerLoop.Reset();
                canvas = OpenHelp(app);
                Assert.DoesNotContain(AudioManager.Instance.GetComponents<AudioSource>(), s => s.clip != null && s.clip.name == "BGM" && s.isPlaying);
                Assert.Equal(0f, At<Slider>(canvas, Main + "SettingBlock/Content/MusicSwitchShort").value);
                Assert.True(At<Toggle>(canvas, Main + "SettingBlock/Content/SpeedSetting/Fast").isOn);
            }
        }

        [Fact]
        public void FeedbackReachesTheServerAndWhileItIsDownIsCachedForTheNextStart()
        {
            using (var app = new AppHarness(settings: NoNewResources))
            {
                PTFAQCanvas canvas = OpenHelp(app);
                Commit(canvas, "第三步缺了一块");
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active("UICommitSuccessPrompt"), 5f));
                // Single requires exactly one upload.
                JsonObject upload = app.Server.Feedback.Single();
                Assert.Equal("paibloks", (string)upload["gameid"]);
                Assert.Equal(new[] { "图纸看不懂", "第三步缺了一块" }, Questions(upload));
                Assert.False(AppHarness.Active("UICommitingPad"));

                // Closing the prompt closes the centre and releases its bundle; BtnSetting opens it again.
                At<Button>(canvas, "UICommitSuccessPrompt/BtnClose").onClick.Invoke();
                PlayerLoop.Step(2);
                // A reference count of 0 shows that closing released the bundle; BtnSetting must
                // then reload the centre on its main page.
                Assert.Equal(0, PTMonoSingleton<ResMgr>.Instance.GetRes<AssetBundleRes>(PTFAQCanvas.BundleName).RefCount);
                PTUIManager.Instance.GetUI<UIMainMenu>().BtnSetting.onClick.Invoke();
                PlayerLoop.Step(2);
                canvas = PTFAQCanvas.Instance;
                Assert.True(AppHarness.Active("UIMainPage") && !AppHarness.Active("UIFeedbackPage"));

                // The port is kept so the server created below listens where the app sends.
                int port = app.Server.Port;
                app.Server.Dispose();
                Commit(canvas, "离线时的反馈");
                // With the server gone, the submission is stored under the PlayerPrefs key
                // PTFAQCACHE0, and neither the success prompt nor the progress pad stays up.
                Assert.True(PlayerLoop.RunUntil(() => PlayerPrefs.HasKey("PTFAQCACHE0"), 5f));
                Assert.False(AppHarness.Active("UICommitSuccessPrompt") || AppHarness.Active("UICommitingPad"));

                // Same port and folder as the first server, so its received folder already holds
                // the first upload.
                app.Server = new GameServer(app.PersistentPath + "-server", port);
                PlayerLoop.Reset();
                app.StartScene1();
                // The next start sends the cached feedback and drops the key, leaving 2 files in
                // received: the first upload and this one.
                Assert.True(PlayerLoop.RunUntil(() => app.Server.Feedback.Count == 1, 20f));
                Assert.Equal(new[] { "图纸看不懂", "离线时的反馈" }, Questions(app.Server.Feedback[0]));
                Assert.False(PlayerPrefs.HasKey("PTFAQCACHE0"));
                Assert.Equal(2, Directory.GetFiles(Path.Combine(app.PersistentPath + "-server", "feedback", "received"), "*.json").Length);
            }
        }

        // A question opens the answer whose questionId is its id, whatever its place in the list.
        [Fact]
        public void AQuestionOpensTheAnswerWithItsId()
        {
            using (var app = new AppHarness(settings: NoNewResources))
            {
                PTFAQCanvas canvas = OpenHelp(app);
                At<Button>(canvas, Main + "FAQBlock/BtnSpread").onClick.Invoke();
                PlayerLoop.Step();
                // Ticking the second active row's toggle expands its Content, whose children are
                // read one step later.
                Transform second = canvas.transform.Find(Main + "FAQBlock/Content").Cast<Transform>().Where(t => t.gameObject.activeSelf).ElementAt(1);
                second.Find("Toggle").GetComponent<Toggle>().isOn = true;
                PlayerLoop.Step();
                // Children without a Text are compared by name, so a stray non-text child breaks
                // the match.
                Assert.Equal(new[] { "　打开主控电源，长按配对键三秒。", "　仍然不行请更换电池。" },
                    second.Find("Content").Cast<Transform>().Select(t => t.GetComponent<Text>() != null ? t.GetComponent<Text>().text : t.name));
            }
        }

        // The server takes feedback only for the game ids of its settings; a refused upload stays cached in the app.
        [Fact]
        public void FeedbackOfAnUnknownGameIsRefusedAndStaysCached()
        {
            using (var app = new AppHarness(settings: NoNewResources))
            {
                string settings = Path.Combine(app.PersistentPath + "-server", "feedback", "settings.json");
                // Renaming the game id in the server's feedback settings makes the server refuse
                // paibloks uploads.
                File.WriteAllText(settings, File.ReadAllText(settings).Replace("\"paibloks\"", "\"another-game\""));
                PTFAQCanvas canvas = OpenHelp(app);
                Commit(canvas, "反馈");
                Assert.True(PlayerLoop.RunUntil(() => PlayerPrefs.HasKey("PTFAQCACHE0"), 5f));
                Assert.Empty(app.Server.Feedback);
                Assert.False(AppHarness.Active("UICommitSuccessPrompt"));
            }
        }
    }
}
