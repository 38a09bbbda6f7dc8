/*
 * One collapsible FAQ entry. Its toggle shows the question; switching the toggle on builds the
 * answer's images and texts under Content from PTFAQCanvas answer data, and switching it off tears
 * them down. Each toggle change updates the icons and the content, then sends UpdateFAQItems
 * upward so the owning list re-stacks. Everything created while the entry is open is tracked in
 * three lists, so HideContent can unload textures, destroy sprites and destroy spawned objects.
 * FAQBlock reads Spreading and ContentHeight, and may move the toggle elsewhere before reseating
 * it with SetupToggleTop or SetupToggleBottom.
 */
using System.Collections.Generic;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace RalviTor.FAQ {
    public class FAQItem : MonoBehaviour {
        private Toggle mToggle;
        private Text mQuestionText;

        private GameObject mUpIconGo;
        private GameObject mDownIconGo;

        [SerializeField]
        private RectTransform mContent;

        [SerializeField]
        private Transform mTutoImagePrefab;

        [SerializeField]
        private Transform mTextPrefab;

        private int mAnswerIndex;

        private bool mSpreading;
        private bool mFloating;

        /// <summary>
        /// The loader is allocated with the component and recycled in OnDestroy. Textures loaded
        /// through it are also unloaded one by one in HideContent.
        /// </summary>
        private ResLoader mResLoader = ResLoader.Allocate();

        private List<Texture2D> mTextureRes = new List<Texture2D>();
        private List<Sprite> mSpriteRes = new List<Sprite>();
        private List<GameObject> mDynamicManagedGo = new List<GameObject>();

        /// <summary>
        /// This is the key into the answers collection, and it must be set before the toggle is
        /// first switched on.
        /// </summary>
        public int AnswerIndex {
            set { mAnswerIndex = value; }
        }

        private void Awake() {
            mToggle = transform.Find("Toggle").GetComponent<Toggle>();
            mQuestionText = mToggle.transform.Find("Title").GetComponent<Text>();

            mUpIconGo = mToggle.transform.Find("UpIcon").gameObject;
            mDownIconGo = mToggle.transform.Find("DownIcon").gameObject;

            mToggle.onValueChanged.AddListener((bool isOn) => {
                UpdateView(isOn);
                SendMessageUpwards("UpdateFAQItems");
            });

            mContent = transform.Find("Content").GetComponent<RectTransform>();

            // The serialized prefab fields are replaced here by loader results, so inspector
            // values for them have no effect after Awake.
            mTutoImagePrefab = mResLoader.LoadSync<GameObject>("QTutoImage").transform;
            mTextPrefab = mResLoader.LoadSync<GameObject>("QText").transform;
        }

        public void SetupToggleTop() {
            RectTransform toggleRect = mToggle.GetComponent<RectTransform>();
            toggleRect.SetParent(this.transform);
            // Both reseat methods move the toggle back under this item with a height of 127. The
            // bottom variant also lowers it by the current content height.
            toggleRect.anchoredPosition = new Vector2(0, -63.5f);
            toggleRect.sizeDelta = new Vector2(toggleRect.sizeDelta.x, 127);
            toggleRect.localScale = Vector2.one;
        }


        public void SetupToggleBottom() {
            RectTransform toggleRect = mToggle.GetComponent<RectTransform>();
            toggleRect.SetParent(this.transform);
            toggleRect.anchoredPosition = new Vector2(0, -63.5f - ContentHeight);
            toggleRect.sizeDelta = new Vector2(toggleRect.sizeDelta.x, 127);
            toggleRect.localScale = Vector2.one;
        }

        public Transform GetFloatToggle() {
            return mToggle.transform;
        }

        public string QuestionText {
            get { return mQuestionText.text; }

            set { mQuestionText.text = value; }
        }

        /// <summary>
        /// Height of the answer area. HideContent sets it to 0, and Show sets it to the summed
        /// height of everything placed.
        /// </summary>
        public float ContentHeight {
            get { return mContent.sizeDelta.y; }
        }

        public bool Spreading {
            get { return mSpreading; }
        }

        public bool Floating {
            get { return mFloating; }
            set { mFloating = value; }
        }

        private void UpdateView(bool isOn) {
            if (isOn) {
                mUpIconGo.gameObject.SetActive(true);
                mDownIconGo.gameObject.SetActive(false);
                ShowContent();
                mSpreading = true;
            } else {
                mUpIconGo.gameObject.SetActive(false);
                mDownIconGo.gameObject.SetActive(true);

                HideContent();
                mSpreading = false;
            }
        }

        private void ShowContent() {
            Show(PTFAQCanvas.Instance.Info.answers[mAnswerIndex]);
        }

        /// <summary>
        /// Calling Show with an empty step list only re-activates and re-anchors Content. Show
        /// writes the height inside its step loop, so with no steps the height has to be zeroed
        /// here separately.
        /// </summary>
        private void HideContent() {
            PTFAQAnswerInfo answerInfo = new PTFAQAnswerInfo();
            answerInfo.steps = new List<PTFAQStepInfo>();
            Show(answerInfo);

            Vector2 pos = mContent.sizeDelta;
            pos.y = 0;
            mContent.sizeDelta = pos;


            // Textures are unloaded, the sprites built on them are destroyed, and then the spawned
            // objects are destroyed. Each list is cleared so the next Show starts empty.
            foreach (Texture2D res in mTextureRes) {
                Resources.UnloadAsset(res);
            }

            mTextureRes.Clear();

            foreach (Sprite sprite in mSpriteRes) {
                Object.Destroy(sprite);
            }

            mSpriteRes.Clear();

            foreach (GameObject go in mDynamicManagedGo) {
                Object.Destroy(go);
            }

            mDynamicManagedGo.Clear();
        }

        public void Show(PTFAQAnswerInfo answerInfo) {
            gameObject.SetActive(true);
            // posOffset is where the next element goes, and addedPosOffsetHeight is the running
            // total; they are equal after each element. An image of height 300 followed by texts
            // of preferred height 40 and 60 lands at 0, -300 and -340, for a content height of
            // 400.
            float posOffset = 0;
            float addedPosOffsetHeight = 0;
            mContent.anchoredPosition = new Vector2(mContent.anchoredPosition.x, -127);

            List<PTFAQStepInfo> steps = answerInfo.steps;

            for (int index = 0; index < steps.Count; index++) {
                PTFAQStepInfo step = steps[index];

                // A step may have an image, texts, or both. An image is placed above that step's
                // texts.
                if (!string.IsNullOrEmpty(step.imageName)) {
                    Texture2D texture2D = mResLoader.LoadSync<Texture2D>(
                        PTFAQCanvas.BundleName, step.imageName);
                    // The sprite covers the whole texture with a centered pivot. Both the sprite
                    // and the texture are kept so HideContent can release them.
                    Sprite spriteTex = Sprite.Create(texture2D,
                        new Rect(0, 0, texture2D.width, texture2D.height),
                        Vector2.one * 0.5f);

                    mTextureRes.Add(texture2D);
                    mSpriteRes.Add(spriteTex);

                    Transform imageTrans = Instantiate(mTutoImagePrefab);
                    Image image = imageTrans.GetComponent<Image>();
                    image.sprite = spriteTex;
                    image.SetNativeSize();
                    imageTrans.SetParent(mContent);
                    imageTrans.localScale = Vector3.one;
                    imageTrans.localRotation = Quaternion.identity;
                    imageTrans.GetComponent<RectTransform>().anchoredPosition = Vector2.up * -posOffset;
                    addedPosOffsetHeight += imageTrans.GetComponent<RectTransform>().sizeDelta.y;

                    posOffset = addedPosOffsetHeight;

                    mDynamicManagedGo.Add(imageTrans.gameObject);
                }

                List<string> texts = step.texts;

                for (int tIndex = 0; tIndex < texts.Count; tIndex++) {
                    Transform textTrans = Instantiate(mTextPrefab);
                    textTrans.SetParent(mContent);
                    textTrans.localScale = Vector3.one;
                    textTrans.localRotation = Quaternion.identity;
                    textTrans.GetComponent<RectTransform>().anchoredPosition =
                        new Vector2(0, -posOffset);
                    Text textContent = textTrans.GetComponent<Text>();
                    // Each line gets a leading wide space character before it is sized.
                    textContent.text = "　" + texts[tIndex];

                    textContent.SetNativeSize();

                    mDynamicManagedGo.Add(textTrans.gameObject);

                    addedPosOffsetHeight += textContent.preferredHeight;
                    posOffset = addedPosOffsetHeight;
                }

                // The height is rewritten after every step, so it ends as the total for all steps.
                Vector2 pos = mContent.sizeDelta;
                pos.y = addedPosOffsetHeight;
                mContent.sizeDelta = pos;
            }
        }

        public void Hide() {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// The loader is recycled and nulled here, so no loads may run after destruction.
        /// </summary>
        private void OnDestroy() {
            mResLoader.Recycle2Cache();
            mResLoader = null;
        }
    }
}
