/*
 * Holds the feedback form's four check boxes, its free-text question field and its contact field,
 * labels them from the canvas text config, and turns the user's picks into JSON. Awake finds every
 * control by child path and empties them, so SetupTextConfig, GenJsonData and GetContact depend on
 * Awake having run first. GenJsonData walks the check boxes and then the text field. Both helpers
 * increment the shared mQuestionCount, which is how GenJsonData tells an empty form from one with
 * answers.
 */
using JsonData = LitJson.JsonData;
using RalviTor.Core;
using UnityEngine;
using UnityEngine.UI;

namespace RalviTor.FAQ {
    public class CommitQuestionContent : MonoBehaviour {
        [SerializeField]
        private Transform mChoiceArea;

        [SerializeField]
        private Transform mOtherArea;

        [SerializeField]
        private Transform mContactArea;

        private Toggle mChoiceCheckBox1;
        private Toggle mChoiceCheckBox2;
        private Toggle mChoiceCheckBox3;
        private Toggle mChoiceCheckBox4;
        private InputField mOtherQuestionInput;
        private InputField mContactInputField;
        private int mQuestionCount;

        private void Awake() {
            // Awake replaces any inspector-assigned areas by looking them up under fixed child
            // names. If a child is renamed, Find returns null and the chained Find calls below
            // throw.
            mChoiceArea = transform.Find("1.ChoiceArea");
            mOtherArea = transform.Find("2.OtherArea");
            mContactArea = transform.Find("3.ContactArea");

            mChoiceCheckBox1 = mChoiceArea.Find("CheckBox1").GetComponent<Toggle>();
            mChoiceCheckBox2 = mChoiceArea.Find("CheckBox2").GetComponent<Toggle>();
            mChoiceCheckBox3 = mChoiceArea.Find("CheckBox3").GetComponent<Toggle>();
            mChoiceCheckBox4 = mChoiceArea.Find("CheckBox4").GetComponent<Toggle>();
            mOtherQuestionInput = mOtherArea.Find("QuestionInput").GetComponent<InputField>();
            mContactInputField = mContactArea.Find("ContactInputField").GetComponent<InputField>();


            ClearAllContent();
        }

        public void ClearAllContent() {
            mChoiceCheckBox1.isOn = false;
            mChoiceCheckBox2.isOn = false;
            mChoiceCheckBox3.isOn = false;
            mChoiceCheckBox4.isOn = false;
            mOtherQuestionInput.text = string.Empty;
            mContactInputField.text = string.Empty;
        }

        public void SetupTextConfig() {
            // Labels come from PTFAQCanvas.Instance.Info, so that info must be loaded before this
            // runs. Each check box's caption is its first Text in children, and GenJsonData reads
            // that same Text back as the question.
            TextConfig textConfig = PTFAQCanvas.Instance.Info.textConfig;

            mChoiceArea.Find("Title").GetComponent<Text>().text = textConfig.ChoiceAreaTitle;
            mChoiceCheckBox1.GetComponentInChildren<Text>().text = textConfig.ChoiceAreaCheckBox1;
            mChoiceCheckBox2.GetComponentInChildren<Text>().text = textConfig.ChoiceAreaCheckBox2;
            mChoiceCheckBox3.GetComponentInChildren<Text>().text = textConfig.ChoiceAreaCheckBox3;
            mChoiceCheckBox4.GetComponentInChildren<Text>().text = textConfig.ChoiceAreaCheckBox4;

            mOtherArea.Find("Title").GetComponent<Text>().text = textConfig.OtherAreaTitle;
            mOtherQuestionInput.transform.Find("Placeholder")
                .GetComponent<Text>()
                .text = textConfig.OtherAreaPlaceHolder;

            mContactArea.Find("Title").GetComponent<Text>().text = textConfig.ContactAreaTitle;
            mContactInputField.transform.Find("Placeholder")
                .GetComponent<Text>()
                .text = textConfig.ContactAreaPlaceHolder;
        }

        public JsonData GenJsonData() {
            JsonData result = new JsonData();

            // The counter is reset on every call because the helpers only ever increment it.
            // Checked boxes all use category 1 and the free-text field uses category 3, so two
            // checked boxes plus typed text give three entries and a count of 3.
            mQuestionCount = 0;
            AddCheckBoxToJsonData(1, mChoiceCheckBox1, result);
            AddCheckBoxToJsonData(1, mChoiceCheckBox2, result);
            AddCheckBoxToJsonData(1, mChoiceCheckBox3, result);
            AddCheckBoxToJsonData(1, mChoiceCheckBox4, result);
            AddInputFieldToJsonData(3, mOtherQuestionInput, result);

            // Returning null instead of an empty array lets the caller leave the questions key out
            // entirely.
            if (mQuestionCount == 0) {
                return null;
            } else {
                return result;
            }
        }

        public string GetContact() {
            return mContactInputField.text;
        }

        public void Clear() {
            mChoiceCheckBox1.isOn = false;
            mChoiceCheckBox2.isOn = false;
            mChoiceCheckBox3.isOn = false;
            mChoiceCheckBox4.isOn = false;
            mOtherQuestionInput.text = string.Empty;
            mContactInputField.text = string.Empty;
        }

        /// <summary>
        /// Each entry is serialized with ToJson before it is added, so the result array holds JSON
        /// strings, not nested objects.
        /// </summary>
        private void AddCheckBoxToJsonData(int category, Toggle checkBox, JsonData toJsonData) {
            if (checkBox.isOn) {
                mQuestionCount++;
                JsonData data = new JsonData();
                data["category"] = category;
                data["question"] = checkBox.GetComponentInChildren<Text>().text;
                toJsonData.Add(data.ToJson());
            }
        }

        private void AddInputFieldToJsonData(int category, InputField inputField, JsonData toJsonData) {
            // Only null or empty text is skipped, so input made only of spaces still counts as a
            // question.
            if (!string.IsNullOrEmpty(inputField.text)) {
                mQuestionCount++;
                JsonData data = new JsonData();
                data["category"] = category;
                data["question"] = inputField.text;
                toJsonData.Add(data.ToJson());
            }
        }
    }
}
