/*
 * Feedback page that gathers the form answers, device details, contact and optional photo hashes
 * into one JSON string and uploads it. Show stores the hashes, clears the form and applies labels
 * once. The commit button then runs GenJsonContent and CommitQuestion in that order. Upload
 * progress and results are sent upward as ReceiveMsgFromCommitQuestionPage messages.
 */
using System.Collections.Generic;
using JsonData = LitJson.JsonData;
using RalviTor.Core;
using UnityEngine;
using UnityEngine.UI;

namespace RalviTor.FAQ {
    public class UIFeedbackPage : MonoBehaviour {
        [SerializeField]
        private RectTransform mContentRectTrans;

        private UIDeviceInfoPad mDeviceInfo;

        private CommitQuestionContent mChoiceQuestion;

        private List<string> mHashes;

        private bool mTextConfigSetuped;

        private void Awake() {
            mChoiceQuestion = transform.Find("Scroll View").GetComponent<ScrollRect>().content.GetComponent<CommitQuestionContent>();
            mChoiceQuestion.transform.Find("BtnCommitQuestion")
                .GetComponent<Button>()
                .onClick.AddListener(() => {
                    Debug.Log("CommitQUestionPage:OnCommitQUestionClick");
                    string jsonContent = GenJsonContent();
                    CommitQuestion(jsonContent);
                });
        }


        private string GenJsonContent() {
            JsonData jsonData = new JsonData();
            jsonData["gameVersion"] = PTUniInterface.GetAppVersion();
            jsonData["OSVersion"] = SystemInfo.operatingSystem;
            jsonData["OSLanguage"] = Application.systemLanguage.ToString();
            jsonData["dateTime"] = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            jsonData["phoneNumber"] = mChoiceQuestion.GetContact();
            // Hashes go out with one commit only, because the list is cleared and dropped
            // afterwards. Show keeps the caller's list rather than a copy, so the caller's list is
            // emptied too.
            if (mHashes != null) {
                JsonData photos = new JsonData();
                for (int index = 0; index < mHashes.Count; index++) {
                    photos.Add(mHashes[index]);
                }

                jsonData["photos"] = photos;

                mHashes.Clear();
                mHashes = null;
            }

            // The questions key is left out when the form has no checked box and no typed
            // question.
            JsonData questinos = mChoiceQuestion.GenJsonData();
            if (questinos != null) {
                jsonData["questions"] = questinos;
            }

            return jsonData.ToJson();
        }

        private void CommitQuestion(string jsonContent) {
            SendMessageUpwards("ReceiveMsgFromCommitQuestionPage", new object[] { "ShowCommitingPad" });
            WWWForm form = new WWWForm();
            form.AddField("content", jsonContent);
            // Both outcomes hide the progress pad before reporting the result. Only the failure
            // path passes the JSON to PTFAQCache.Save.
            PTFAQService.UploadForm(this, form, () => {
                SendMessageUpwards("ReceiveMsgFromCommitQuestionPage", new object[] { "HideCommitingPad" });
                SendMessageUpwards("ReceiveMsgFromCommitQuestionPage", new object[] { "CommitQuestionSuccess" });
            }, () => {
                SendMessageUpwards("ReceiveMsgFromCommitQuestionPage", new object[] { "HideCommitingPad" });
                SendMessageUpwards("ReceiveMsgFromCommitQuestionPage", new object[] { "CommitQuestionFailed" });
                PTFAQCache.Save(jsonContent);
            });
        }

        public void Show(List<string> hashes = null) {
            // An empty list is treated like null, so no photos key is written.
            if ((hashes == null) || (hashes.Count == 0)) {
                mHashes = null;
            } else {
                mHashes = hashes;
            }

            gameObject.SetActive(true);
            mChoiceQuestion.ClearAllContent();
            SetupTextConfig();
            RectTransform rect = transform.Find("Scroll View")
                                    .GetComponent<ScrollRect>()
                                    .content.GetComponent<RectTransform>();
            // The scroll content is reset to a fixed anchored position on every show.
            rect.anchoredPosition = new Vector2(-768, 0);
        }

        private void SetupTextConfig() {
            // Labels are written once per page instance, and later Show calls skip this.
            if (mTextConfigSetuped) {
                return;
            }

            mTextConfigSetuped = true;

            TextConfig textConfig = PTFAQCanvas.Instance.Info.textConfig;

            mChoiceQuestion.transform.Find("BtnCommitQuestion")
                .GetComponentInChildren<Text>().text = textConfig.UIBtnCommitQuestion;
            mChoiceQuestion.SetupTextConfig();
        }

        public void Hide() {
            gameObject.SetActive(false);
        }
    }
}
