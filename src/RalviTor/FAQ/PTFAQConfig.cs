/*
 * Parses the help centre's XML settings in two stages. LoadConfig takes config text and reads the
 * game id. It also reads the url of whichever child the faq node's default attribute names. It
 * keeps both values in static fields and then adds a PTFAQCache component to the same GameObject.
 * GenInfo later loads the bundled FAQ asset, copies the two stored values into a new PTFAQInfo,
 * and fills in its questions, its answers with their steps, and every screen label. Because the id
 * and url are static, LoadConfig must run before GenInfo, or the info carries the fields' initial
 * values.
 */
using System.Xml;
using RalviTor.Framework;
using UnityEngine;

namespace RalviTor.FAQ {
    public class PTFAQConfig : MonoBehaviour {

        public PTFAQConfig () { }

        /// <summary>
        /// These fields are shared by every instance and by the static GenInfo, and only LoadConfig
        /// writes them.
        /// </summary>
        static string mGameId = string.Empty;
        static string mUrl = string.Empty;

        /// <summary>
        /// Expects a config root with a faq child holding gameid and default attributes. A missing
        /// node or attribute throws NullReferenceException, and PTFAQCache is then not added.
        /// </summary>
        public void LoadConfig (string content) {

            XmlDocument document = new XmlDocument ();
            // Clearing the resolver stops LoadXml from fetching external DTDs or entities that the
            // text references.
            document.XmlResolver = null;
            document.LoadXml (content);

            XmlNode root = document.SelectSingleNode ("config/faq");
            mGameId = root.Attributes["gameid"].Value.ToString ();
            string defaultChannel = root.Attributes["default"].Value.ToString ();

            // The XmlNode indexer returns the first child element with that name. For example, if
            // default is set to "a", the url comes from the first <a> element under config/faq.
            XmlNode defaultNode = root[defaultChannel];
            mUrl = defaultNode.Attributes["url"].Value.ToString ();

            Debug.Log ("PTFAQConfig.LoadConfig gameid:" + mGameId + " url:" + mUrl);

            // This runs last, so the component is added only once both values have been parsed and
            // stored.
            gameObject.AddComponent<PTFAQCache> ();
        }

        /// <summary>
        /// Builds a fresh PTFAQInfo on every call and re-reads and re-parses the asset each time.
        /// Apart from the static id and url strings, the result shares nothing with earlier calls.
        /// </summary>
        public static PTFAQInfo GenInfo () {
            ResLoader loader = ResLoader.Allocate ();
            // The asset must be a TextAsset. If the loader returns null or another type, the
            // as-cast yields null and the next line throws.
            TextAsset resAsset = loader.LoadSync ("ptfaq_config") as TextAsset;
            string content = resAsset.text;
            loader.Recycle2Cache ();

            XmlDocument document = new XmlDocument ();
            document.XmlResolver = null;
            document.LoadXml (content);

            PTFAQInfo info = new PTFAQInfo ();
            info.GameId = mGameId;
            info.Url = mUrl;

            Debug.Log ("PTFAQConfig.GetInfo " + info.GameId + " :" + info.Url);

            /// 问题
            XmlNode commonQuestionsNode = document.SelectSingleNode ("faq_config/common_questions");
            // Each child must be an element with integer id and content attributes. A non-element
            // child such as an XML comment has null Attributes and throws here.
            XmlNodeList commonQuestionsList = commonQuestionsNode.ChildNodes;
            XmlNode tempQuestionNode = null;
            for (int i = 0; i < commonQuestionsList.Count; i++) {
                tempQuestionNode = commonQuestionsList[i];
                PTFAQQuestionInfo question = new PTFAQQuestionInfo ();
                // int.Parse throws FormatException on a non-numeric id and OverflowException
                // outside the Int32 range, which aborts the whole load.
                question.id = int.Parse (tempQuestionNode.Attributes["id"].Value.ToString ());
                question.content = tempQuestionNode.Attributes["content"].Value.ToString ();
                info.questions.Add (question);
                question.Description ();
            }

            /// 回答
            XmlNode commonAnswersNode = document.SelectSingleNode ("faq_config/common_answers");
            XmlNodeList commonAnswersList = commonAnswersNode.ChildNodes;
            XmlNode tempAnswerNode = null;
            // Answers are nested three deep: answer elements hold step elements, and each step
            // holds text elements. Their content attributes become the step's lines in document
            // order.
            for (int i = 0; i < commonAnswersList.Count; i++) {
                tempAnswerNode = commonAnswersList[i];
                PTFAQAnswerInfo answer = new PTFAQAnswerInfo ();
                answer.questionId = int.Parse (tempAnswerNode.Attributes["questionId"].Value.ToString ());

                XmlNodeList stepsList = tempAnswerNode.ChildNodes;
                XmlNode tempStepNode = null;
                for (int j = 0; j < stepsList.Count; j++) {
                    tempStepNode = stepsList[j];
                    PTFAQStepInfo step = new PTFAQStepInfo ();
                    // Every step needs an imageName attribute. A step with no text children is
                    // still added, with an empty text list.
                    step.imageName = tempStepNode.Attributes["imageName"].Value.ToString ();
                    XmlNodeList txtList = tempStepNode.ChildNodes;
                    for (int k = 0; k < txtList.Count; k++) {
                        step.texts.Add (txtList[k].Attributes["content"].Value.ToString ());
                    }
                    answer.steps.Add (step);
                }
                // Answers are stored keyed by questionId rather than in sequence, so each answer
                // is matched to its question by this id and not by position.
                info.answers.Add (answer.questionId, answer);
            }

            /// 文本配置- 设备信息
            XmlNode deviceInfoNode = document.SelectSingleNode ("faq_config/device_info");
            // Each label below reads a fixed attribute of a named child element. If any element or
            // attribute is missing, the indexer yields null and the call throws, so the asset must
            // supply every label.
            info.textConfig.DeviceInfoTitle = deviceInfoNode.Attributes["title"].Value.ToString ();
            info.textConfig.DeviceModel = deviceInfoNode["device_model"].Attributes["text"].Value.ToString ();
            info.textConfig.OSVersion = deviceInfoNode["os_version"].Attributes["text"].Value.ToString ();
            info.textConfig.SystemLanguage = deviceInfoNode["system_language"].Attributes["text"].Value.ToString ();
            info.textConfig.AppName = deviceInfoNode["app_name"].Attributes["text"].Value.ToString ();
            info.textConfig.AppVersion = deviceInfoNode["app_version"].Attributes["text"].Value.ToString ();
            info.textConfig.Date = deviceInfoNode["date"].Attributes["text"].Value.ToString ();

            /// 文本配置- 设置模块
            XmlNode settingBlockNode = document.SelectSingleNode ("faq_config/setting_block");
            info.textConfig.SettingBlockTitle = settingBlockNode.Attributes["title"].Value.ToString ();
            info.textConfig.SettingBlockMusicTitle = settingBlockNode["music"].Attributes["title"].Value.ToString ();
            info.textConfig.SettingBlockMusicOn = settingBlockNode["music"].Attributes["on"].Value.ToString ();
            info.textConfig.SettingBlockMusicOff = settingBlockNode["music"].Attributes["off"].Value.ToString ();
            info.textConfig.SettingBlockQualityTitle = settingBlockNode["quality"].Attributes["title"].Value.ToString ();
            info.textConfig.SettingBlockQualityHigh = settingBlockNode["quality"].Attributes["high"].Value.ToString ();
            info.textConfig.SettingBlockQualityMiddle = settingBlockNode["quality"].Attributes["middle"].Value.ToString ();
            info.textConfig.SettingBlockQualityLow = settingBlockNode["quality"].Attributes["low"].Value.ToString ();
            info.textConfig.SettingBlockGameModeTitle = settingBlockNode["game_mode"].Attributes["title"].Value.ToString ();
            info.textConfig.SettingBlockGameModeDifficult = settingBlockNode["game_mode"].Attributes["difficult"].Value.ToString ();
            info.textConfig.SettingBlockGameModeNormal = settingBlockNode["game_mode"].Attributes["normal"].Value.ToString ();
            info.textConfig.SettingBlockGameModeEasy = settingBlockNode["game_mode"].Attributes["easy"].Value.ToString ();

            /// 文本配置- 帮助模块
            XmlNode helpBlockNode = document.SelectSingleNode ("faq_config/help_block");
            info.textConfig.HelpBlockTitle = helpBlockNode.Attributes["title"].Value.ToString ();
            info.textConfig.HelpBlockQRTitle1 = helpBlockNode["qr"].Attributes["title1"].Value.ToString ();
            info.textConfig.HelpBlockQRTitle2 = helpBlockNode["qr"].Attributes["title2"].Value.ToString ();
            info.textConfig.HelpBlockHotlineTitle = helpBlockNode["hotline"].Attributes["title"].Value.ToString ();
            info.textConfig.HelpBlockHotlineContent = helpBlockNode["hotline"].Attributes["content"].Value.ToString ();
            info.textConfig.HelpBlockOnlineTimeTitle = helpBlockNode["online_time"].Attributes["title"].Value.ToString ();
            info.textConfig.HelpBlockOnlineTimeContent = helpBlockNode["online_time"].Attributes["content"].Value.ToString ();

            /// 文本配置- 提升模块
            XmlNode improveBlockNode = document.SelectSingleNode ("faq_config/improve_block");
            info.textConfig.ImproveBlockTitle = improveBlockNode.Attributes["title"].Value.ToString ();
            info.textConfig.ImproveBlockDescription = improveBlockNode["description"].Attributes["text"].Value.ToString ();
            info.textConfig.ImproveBlockBtnFeedback = improveBlockNode["btn_feedback"].Attributes["text"].Value.ToString ();

            /// 文本配置- FAQ模块
            XmlNode faqBlockNode = document.SelectSingleNode ("faq_config/faq_block");
            info.textConfig.FAQBlockTitle = faqBlockNode.Attributes["title"].Value.ToString ();

            /// 文本配置- 反馈模块
            XmlNode feedbackNode = document.SelectSingleNode ("faq_config/feedback");
            info.textConfig.FeedbackTitle = feedbackNode.Attributes["title"].Value.ToString ();

            /// 文本配置- 反馈模块-选择区域
            XmlNode feedbackChoiceAreaNode = feedbackNode["choice_area"];
            // The three area nodes are looked up relative to feedback, so choice_area, other_area
            // and contact_area must be its direct children, not siblings under faq_config.
            info.textConfig.ChoiceAreaTitle = feedbackChoiceAreaNode.Attributes["title"].Value.ToString ();
            info.textConfig.ChoiceAreaCheckBox1 = feedbackChoiceAreaNode["check_box1"].Attributes["text"].Value.ToString ();
            info.textConfig.ChoiceAreaCheckBox2 = feedbackChoiceAreaNode["check_box2"].Attributes["text"].Value.ToString ();
            info.textConfig.ChoiceAreaCheckBox3 = feedbackChoiceAreaNode["check_box3"].Attributes["text"].Value.ToString ();
            info.textConfig.ChoiceAreaCheckBox4 = feedbackChoiceAreaNode["check_box4"].Attributes["text"].Value.ToString ();

            /// 文本配置- 反馈模块-其他区域
            XmlNode feedbackOtherAreaNode = feedbackNode["other_area"];
            info.textConfig.OtherAreaTitle = feedbackOtherAreaNode.Attributes["title"].Value.ToString ();
            info.textConfig.OtherAreaPlaceHolder = feedbackOtherAreaNode["placeholder"].Attributes["text"].Value.ToString ();

            /// 文本配置- 反馈模块-联系方式区域
            XmlNode feedbackContactAreaNode = feedbackNode["contact_area"];
            info.textConfig.ContactAreaTitle = feedbackContactAreaNode.Attributes["title"].Value.ToString ();
            info.textConfig.ContactAreaPlaceHolder = feedbackContactAreaNode["placeholder"].Attributes["text"].Value.ToString ();

            // The submit button label also sits directly under feedback, beside the three areas.
            info.textConfig.UIBtnCommitQuestion = feedbackNode["btn_commit_question"].Attributes["text"].Value.ToString ();

            // Questions and step texts keep the order of their elements in the asset.
            return info;
        }
    }
}
