// Stand-in for the Unity engine: uGUI controls (Selectable, Button, Toggle, ToggleGroup, Slider, InputField, Dropdown) with their value and event rules.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>
    /// Imitates uGUI's controls. A value set by code goes through the control's Set method, which
    /// clamps or filters it, updates the shown graphics and fires onValueChanged unless called
    /// without notify. Button, Toggle and InputField react to a left click when active and
    /// interactable. Toggles register with their ToggleGroup while enabled, and the group turns the
    /// others off when one goes on. References left unwired are looked up by the editor's child
    /// names.
    /// </summary>
    public enum TouchScreenKeyboardType
    {
        Default = 0,
        ASCIICapable = 1,
        NumbersAndPunctuation = 2,
        URL = 3,
        NumberPad = 4,
        PhonePad = 5,
        NamePhonePad = 6,
        EmailAddress = 7,
        Social = 9,
        Search = 10
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Transitions are never applied: nothing tints or swaps the target graphic on hover, press or
    /// disable as Unity does. There is also no navigation or selection state.
    /// </summary>
    public class Selectable : UIBehaviour
    {
        public enum Transition
        {
            None = 0,
            ColorTint = 1,
            SpriteSwap = 2,
            Animation = 3
        }

        [SerializeField]
        Transition mTransition = Transition.ColorTint;
        [SerializeField]
        bool mInteractable = true;
        [SerializeField]
        Graphic mTargetGraphic;

        public Transition transition
        {
            get { return mTransition; }
            set { mTransition = value; }
        }

        public bool interactable
        {
            get { return mInteractable; }
            set { mInteractable = value; }
        }

        // Unwired, it is the object's own Graphic, as the editor sets it up.
        public Graphic targetGraphic
        {
            get
            {
                if (mTargetGraphic == null)
                {
                    mTargetGraphic = GetComponent<Graphic>();
                }
                return mTargetGraphic;
            }
            set { mTargetGraphic = value; }
        }

        public Image image
        {
            get { return targetGraphic as Image; }
            set { mTargetGraphic = value; }
        }

        // Interactable, and every CanvasGroup above allows interaction.
        public virtual bool IsInteractable()
        {
            return mInteractable && CanvasGroup.Allows(transform, false);
        }

        // The first object named name in this object's subtree that carries T: the editor's default wiring.
        internal T Child<T>(string name) where T : Component
        {
            Queue<Transform> queue = new Queue<Transform>();
            queue.Enqueue(transform);
            while (queue.Count > 0)
            {
                Transform t = queue.Dequeue();
                T found = t.name == name ? t.GetComponent<T>() : null;
                if (found != null)
                {
                    return found;
                }
                foreach (Transform child in t)
                {
                    queue.Enqueue(child);
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Only a pointer click invokes onClick here. Unity's Button also presses on a submit event.
    /// </summary>
    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField]
        ButtonClickedEvent mOnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return mOnClick; }
            set { mOnClick = value; }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable())
            {
                return;
            }
            mOnClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public enum ToggleTransition
        {
            None = 0,
            Fade = 1
        }

        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public ToggleTransition toggleTransition = ToggleTransition.Fade;
        public Graphic graphic;
        [SerializeField]
        ToggleGroup mGroup;
        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField]
        bool mIsOn;

        public ToggleGroup group
        {
            get { return mGroup; }
            set
            {
                mGroup = value;
                SetToggleGroup(mGroup, true);
                PlayEffect(true);
            }
        }

        public bool isOn
        {
            get { return mIsOn; }
            set { Set(value, true); }
        }

        public void SetIsOnWithoutNotify(bool value)
        {
            Set(value, false);
        }

        // A prefab binds references by name only: an unwired toggle joins a ToggleGroup on its parent.
        protected override void Awake()
        {
            if (mGroup == null && transform.parent != null)
            {
                mGroup = transform.parent.GetComponent<ToggleGroup>();
            }
        }

        protected override void OnEnable()
        {
            SetToggleGroup(mGroup, false);
            PlayEffect(true);
        }

        protected override void OnDisable()
        {
            SetToggleGroup(null, false);
        }

        void SetToggleGroup(ToggleGroup newGroup, bool setMemberValue)
        {
            if (mGroup != null)
            {
                mGroup.UnregisterToggle(this);
            }
            if (setMemberValue)
            {
                mGroup = newGroup;
            }
            if (newGroup != null && IsActive())
            {
                newGroup.RegisterToggle(this);
                if (mIsOn)
                {
                    newGroup.NotifyToggleOn(this);
                }
            }
        }

        // As in Unity: in a group that must keep one toggle on, turning the on toggle off keeps it on
        // and still reports the (unchanged) value.
        void Set(bool value, bool sendCallback)
        {
            if (mIsOn == value)
            {
                return;
            }
            mIsOn = value;
            if (mGroup != null && mGroup.isActiveAndEnabled && IsActive())
            {
                if (mIsOn || (!mGroup.AnyTogglesOn() && !mGroup.allowSwitchOff))
                {
                    mIsOn = true;
                    mGroup.NotifyToggleOn(this, sendCallback);
                }
            }
            PlayEffect(toggleTransition == ToggleTransition.None);
            if (sendCallback)
            {
                onValueChanged.Invoke(mIsOn);
            }
        }

        void PlayEffect(bool instant)
        {
            if (graphic != null)
            {
                graphic.CrossFadeAlpha(mIsOn ? 1f : 0f, instant ? 0f : 0.1f, true);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable())
            {
                return;
            }
            isOn = !isOn;
        }

        protected internal override string HostInfo()
        {
            return "isOn=" + mIsOn;
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        [SerializeField]
        bool mAllowSwitchOff;
        readonly List<Toggle> mToggles = new List<Toggle>();

        public bool allowSwitchOff
        {
            get { return mAllowSwitchOff; }
            set { mAllowSwitchOff = value; }
        }

        protected override void Start()
        {
            EnsureValidState();
        }

        protected override void OnEnable()
        {
            EnsureValidState();
        }

        /// <summary>
        /// Unity throws when the toggle is not registered with this group. Here an unregistered
        /// toggle simply turns every registered toggle off.
        /// </summary>
        public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            foreach (Toggle other in mToggles.ToArray())
            {
                if (other == toggle)
                {
                    continue;
                }
                if (sendCallback)
                {
                    other.isOn = false;
                }
                else
                {
                    other.SetIsOnWithoutNotify(false);
                }
            }
        }

        public void UnregisterToggle(Toggle toggle)
        {
            mToggles.Remove(toggle);
        }

        public void RegisterToggle(Toggle toggle)
        {
            if (!mToggles.Contains(toggle))
            {
                mToggles.Add(toggle);
            }
        }

        public void EnsureValidState()
        {
            if (!mAllowSwitchOff && !AnyTogglesOn() && mToggles.Count != 0)
            {
                mToggles[0].isOn = true;
                NotifyToggleOn(mToggles[0]);
            }
            Toggle[] active = ActiveToggles().ToArray();
            for (int i = 1; i < active.Length; i++)
            {
                active[i].isOn = false;
            }
        }

        public bool AnyTogglesOn()
        {
            return mToggles.Exists(t => t.isOn);
        }

        public IEnumerable<Toggle> ActiveToggles()
        {
            return mToggles.Where(t => t.isOn);
        }

        public void SetAllTogglesOff(bool sendCallback = true)
        {
            bool old = mAllowSwitchOff;
            mAllowSwitchOff = true;
            foreach (Toggle toggle in mToggles.ToArray())
            {
                if (sendCallback)
                {
                    toggle.isOn = false;
                }
                else
                {
                    toggle.SetIsOnWithoutNotify(false);
                }
            }
            mAllowSwitchOff = old;
        }
    }

    /// <summary>
    /// Nothing handles dragging, pointer presses or move events, so the value changes only through
    /// code.
    /// </summary>
    public class Slider : Selectable
    {
        public enum Direction
        {
            LeftToRight = 0,
            RightToLeft = 1,
            BottomToTop = 2,
            TopToBottom = 3
        }

        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField]
        RectTransform mFillRect;
        [SerializeField]
        RectTransform mHandleRect;
        [SerializeField]
        Direction mDirection = Direction.LeftToRight;
        [SerializeField]
        float mMinValue;
        [SerializeField]
        float mMaxValue = 1f;
        [SerializeField]
        bool mWholeNumbers;
        [SerializeField]
        float mValue;
        [SerializeField]
        SliderEvent mOnValueChanged = new SliderEvent();

        // Unwired, they are the editor's "Fill" and "Handle" children.
        public RectTransform fillRect
        {
            get
            {
                if (mFillRect == null)
                {
                    mFillRect = Child<RectTransform>("Fill");
                }
                return mFillRect;
            }
            set
            {
                mFillRect = value;
                UpdateVisuals();
            }
        }

        public RectTransform handleRect
        {
            get
            {
                if (mHandleRect == null)
                {
                    mHandleRect = Child<RectTransform>("Handle");
                }
                return mHandleRect;
            }
            set
            {
                mHandleRect = value;
                UpdateVisuals();
            }
        }

        public Direction direction
        {
            get { return mDirection; }
            set
            {
                mDirection = value;
                UpdateVisuals();
            }
        }

        public float minValue
        {
            get { return mMinValue; }
            set
            {
                if (mMinValue != value)
                {
                    mMinValue = value;
                    Set(mValue);
                    UpdateVisuals();
                }
            }
        }

        public float maxValue
        {
            get { return mMaxValue; }
            set
            {
                if (mMaxValue != value)
                {
                    mMaxValue = value;
                    Set(mValue);
                    UpdateVisuals();
                }
            }
        }

        public bool wholeNumbers
        {
            get { return mWholeNumbers; }
            set
            {
                if (mWholeNumbers != value)
                {
                    mWholeNumbers = value;
                    Set(mValue);
                    UpdateVisuals();
                }
            }
        }

        public virtual float value
        {
            get { return mWholeNumbers ? Mathf.Round(mValue) : mValue; }
            set { Set(value); }
        }

        public float normalizedValue
        {
            get { return Mathf.Approximately(mMinValue, mMaxValue) ? 0f : Mathf.InverseLerp(mMinValue, mMaxValue, value); }
            set { this.value = Mathf.Lerp(mMinValue, mMaxValue, value); }
        }

        public SliderEvent onValueChanged
        {
            get { return mOnValueChanged; }
            set { mOnValueChanged = value; }
        }

        protected override void OnEnable()
        {
            Set(mValue, false);
            UpdateVisuals();
        }

        protected virtual void Set(float input, bool sendCallback = true)
        {
            float newValue = Mathf.Clamp(input, mMinValue, mMaxValue);
            if (mWholeNumbers)
            {
                newValue = Mathf.Round(newValue);
            }
            if (mValue == newValue)
            {
                return;
            }
            mValue = newValue;
            UpdateVisuals();
            if (sendCallback)
            {
                mOnValueChanged.Invoke(newValue);
            }
        }

        // The fill spans from the start to the value, the handle sits at the value (anchors along the slider's axis).
        void UpdateVisuals()
        {
            bool vertical = mDirection == Direction.BottomToTop || mDirection == Direction.TopToBottom;
            bool reverse = mDirection == Direction.RightToLeft || mDirection == Direction.TopToBottom;
            float n = normalizedValue;
            RectTransform fill = fillRect;
            if (fill != null)
            {
                Image fillImage = fill.GetComponent<Image>();
                float from = 0f;
                float to = 1f;
                if (fillImage != null && fillImage.type == Image.Type.Filled)
                {
                    fillImage.fillAmount = n;
                }
                else if (reverse)
                {
                    from = 1f - n;
                }
                else
                {
                    to = n;
                }
                fill.anchorMin = vertical ? new Vector2(0f, from) : new Vector2(from, 0f);
                fill.anchorMax = vertical ? new Vector2(1f, to) : new Vector2(to, 1f);
            }
            RectTransform handle = handleRect;
            if (handle != null)
            {
                float at = reverse ? 1f - n : n;
                handle.anchorMin = vertical ? new Vector2(0f, at) : new Vector2(at, 0f);
                handle.anchorMax = vertical ? new Vector2(1f, at) : new Vector2(at, 1f);
            }
        }

        protected internal override string HostInfo()
        {
            return "value=" + value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// There is no keyboard or touch input, so the text changes only through the text property.
    /// </summary>
    public class InputField : Selectable, IPointerClickHandler
    {
        public enum ContentType
        {
            Standard = 0,
            Autocorrected = 1,
            IntegerNumber = 2,
            DecimalNumber = 3,
            Alphanumeric = 4,
            Name = 5,
            EmailAddress = 6,
            Password = 7,
            Pin = 8,
            Custom = 9
        }

        public enum InputType
        {
            Standard = 0,
            AutoCorrect = 1,
            Password = 2
        }

        public enum CharacterValidation
        {
            None = 0,
            Integer = 1,
            Decimal = 2,
            Alphanumeric = 3,
            Name = 4,
            EmailAddress = 5
        }

        public enum LineType
        {
            SingleLine = 0,
            MultiLineSubmit = 1,
            MultiLineNewline = 2
        }

        public class SubmitEvent : UnityEvent<string>
        {
        }

        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [SerializeField]
        Text mTextComponent;
        [SerializeField]
        Graphic mPlaceholder;
        [SerializeField]
        ContentType mContentType = ContentType.Standard;
        [SerializeField]
        InputType mInputType = InputType.Standard;
        [SerializeField]
        TouchScreenKeyboardType mKeyboardType = TouchScreenKeyboardType.Default;
        [SerializeField]
        LineType mLineType = LineType.SingleLine;
        [SerializeField]
        CharacterValidation mCharacterValidation = CharacterValidation.None;
        [SerializeField]
        int mCharacterLimit;
        [SerializeField]
        char mAsteriskChar = '*';
        [SerializeField]
        string mText = "";
        [SerializeField]
        SubmitEvent mOnEndEdit = new SubmitEvent();
        [SerializeField]
        OnChangeEvent mOnValueChanged = new OnChangeEvent();
        bool mFocused;

        public string text
        {
            get { return mText; }
            set { SetText(value, true); }
        }

        // Unwired, it is the editor's "Text" child.
        public Text textComponent
        {
            get
            {
                if (mTextComponent == null)
                {
                    mTextComponent = Child<Text>("Text");
                }
                return mTextComponent;
            }
            set
            {
                mTextComponent = value;
                UpdateLabel();
            }
        }

        public Graphic placeholder
        {
            get { return mPlaceholder; }
            set
            {
                mPlaceholder = value;
                UpdateLabel();
            }
        }

        public int characterLimit
        {
            get { return mCharacterLimit; }
            set { mCharacterLimit = Math.Max(0, value); }
        }

        public ContentType contentType
        {
            get { return mContentType; }
            set
            {
                mContentType = value;
                EnforceContentType();
            }
        }

        public InputType inputType
        {
            get { return mInputType; }
            set
            {
                mInputType = value;
                mContentType = ContentType.Custom;
                UpdateLabel();
            }
        }

        public TouchScreenKeyboardType keyboardType
        {
            get { return mKeyboardType; }
            set
            {
                mKeyboardType = value;
                mContentType = ContentType.Custom;
            }
        }

        public LineType lineType
        {
            get { return mLineType; }
            set
            {
                mLineType = value;
                if (mContentType != ContentType.Standard && mContentType != ContentType.Autocorrected)
                {
                    mContentType = ContentType.Custom;
                }
            }
        }

        public CharacterValidation characterValidation
        {
            get { return mCharacterValidation; }
            set
            {
                mCharacterValidation = value;
                mContentType = ContentType.Custom;
            }
        }

        public bool isFocused
        {
            get { return mFocused; }
        }

        public SubmitEvent onEndEdit
        {
            get { return mOnEndEdit; }
            set { mOnEndEdit = value; }
        }

        public OnChangeEvent onValueChanged
        {
            get { return mOnValueChanged; }
            set { mOnValueChanged = value; }
        }

        protected override void OnEnable()
        {
            UpdateLabel();
        }

        protected override void OnDisable()
        {
            // Unity's OnDisable calls DeactivateInputField, so disabling a focused field fires
            // onEndEdit there. Here the field only loses focus, silently.
            mFocused = false;
        }

        void SetText(string value, bool sendCallback)
        {
            if (mText == value)
            {
                return;
            }
            // No characterValidation is applied here. Unity drops characters that fail validation,
            // so "12a" under Integer validation is stored as is here but becomes "12" in Unity.
            value = (value ?? "").Replace("\0", "");
            if (mLineType == LineType.SingleLine)
            {
                value = value.Replace("\n", "").Replace("\t", "");
            }
            mText = mCharacterLimit > 0 && value.Length > mCharacterLimit ? value.Substring(0, mCharacterLimit) : value;
            UpdateLabel();
            if (sendCallback)
            {
                mOnValueChanged.Invoke(mText);
            }
        }

        // The shown text mirrors the value (masked for a password); the placeholder shows while it is empty.
        void UpdateLabel()
        {
            Text label = textComponent;
            if (label != null)
            {
                label.text = mInputType == InputType.Password ? new string(mAsteriskChar, mText.Length) : mText;
            }
            if (mPlaceholder != null)
            {
                mPlaceholder.enabled = mText.Length == 0;
            }
        }

        void EnforceContentType()
        {
            switch (mContentType)
            {
                case ContentType.Standard:
                    Configure(InputType.Standard, TouchScreenKeyboardType.Default, CharacterValidation.None, false);
                    break;
                case ContentType.Autocorrected:
                    Configure(InputType.AutoCorrect, TouchScreenKeyboardType.Default, CharacterValidation.None, false);
                    break;
                case ContentType.IntegerNumber:
                    Configure(InputType.Standard, TouchScreenKeyboardType.NumberPad, CharacterValidation.Integer, true);
                    break;
                case ContentType.DecimalNumber:
                    Configure(InputType.Standard, TouchScreenKeyboardType.NumbersAndPunctuation, CharacterValidation.Decimal, true);
                    break;
                case ContentType.Alphanumeric:
                    Configure(InputType.Standard, TouchScreenKeyboardType.ASCIICapable, CharacterValidation.Alphanumeric, true);
                    break;
                case ContentType.Name:
                    Configure(InputType.Standard, TouchScreenKeyboardType.Default, CharacterValidation.Name, true);
                    break;
                case ContentType.EmailAddress:
                    Configure(InputType.Standard, TouchScreenKeyboardType.EmailAddress, CharacterValidation.EmailAddress, true);
                    break;
                case ContentType.Password:
                    Configure(InputType.Password, TouchScreenKeyboardType.Default, CharacterValidation.None, true);
                    break;
                case ContentType.Pin:
                    Configure(InputType.Password, TouchScreenKeyboardType.NumberPad, CharacterValidation.Integer, true);
                    break;
            }
            UpdateLabel();
        }

        void Configure(InputType input, TouchScreenKeyboardType keyboard, CharacterValidation validation, bool singleLine)
        {
            mInputType = input;
            mKeyboardType = keyboard;
            mCharacterValidation = validation;
            if (singleLine)
            {
                mLineType = LineType.SingleLine;
            }
        }

        /// <summary>
        /// Unity defers activation to the next update and refuses a non-interactable field or a
        /// text without a font. Here focus is immediate and needs only a text component and an
        /// active object.
        /// </summary>
        public void ActivateInputField()
        {
            if (textComponent == null || !IsActive())
            {
                return;
            }
            mFocused = true;
            if (EventSystem.current != null)
            {
                EventSystem.current.SetSelectedGameObject(gameObject);
            }
        }

        // Ending an edit reports the text through onEndEdit.
        public void DeactivateInputField()
        {
            // Only code ends an edit here. Unity also ends one when the field is deselected.
            if (!mFocused)
            {
                return;
            }
            mFocused = false;
            mOnEndEdit.Invoke(mText);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable())
            {
                return;
            }
            ActivateInputField();
        }

        protected internal override string HostInfo()
        {
            return "text=" + Graphic.Quote(mText);
        }
    }

    /// <summary>
    /// The dropdown list never opens: there is no click handling or template, so only code changes
    /// the value.
    /// </summary>
    public class Dropdown : Selectable
    {
        public class OptionData
        {
            [SerializeField]
            string mText;
            [SerializeField]
            Sprite mImage;

            public OptionData()
            {
            }

            public OptionData(string text)
            {
                mText = text;
            }

            public OptionData(Sprite image)
            {
                mImage = image;
            }

            public OptionData(string text, Sprite image)
            {
                mText = text;
                mImage = image;
            }

            public string text
            {
                get { return mText; }
                set { mText = value; }
            }

            public Sprite image
            {
                get { return mImage; }
                set { mImage = value; }
            }
        }

        public class DropdownEvent : UnityEvent<int>
        {
        }

        [SerializeField]
        Text mCaptionText;
        [SerializeField]
        Image mCaptionImage;
        [SerializeField]
        int mValue;
        List<OptionData> mOptions = new List<OptionData>();
        // Stand-in only: a prefab's plain form of the options, texts separated by '|' (optionTexts="A|B|C").
        [SerializeField]
        string mOptionTexts;
        [SerializeField]
        DropdownEvent mOnValueChanged = new DropdownEvent();

        // Unwired, it is the editor's "Label" child.
        public Text captionText
        {
            get
            {
                if (mCaptionText == null)
                {
                    mCaptionText = Child<Text>("Label");
                }
                return mCaptionText;
            }
            set
            {
                mCaptionText = value;
                RefreshShownValue();
            }
        }

        public Image captionImage
        {
            get { return mCaptionImage; }
            set
            {
                mCaptionImage = value;
                RefreshShownValue();
            }
        }

        public List<OptionData> options
        {
            get { return mOptions; }
            set
            {
                mOptions = value;
                RefreshShownValue();
            }
        }

        public int value
        {
            get { return mValue; }
            set { Set(value, true); }
        }

        public DropdownEvent onValueChanged
        {
            get { return mOnValueChanged; }
            set { mOnValueChanged = value; }
        }

        protected override void Awake()
        {
            if (mOptions.Count == 0 && !string.IsNullOrEmpty(mOptionTexts))
            {
                AddOptions(mOptionTexts.Split('|').ToList());
            }
        }

        protected override void Start()
        {
            RefreshShownValue();
        }

        void Set(int value, bool sendCallback)
        {
            if (value == mValue || mOptions.Count == 0)
            {
                return;
            }
            mValue = Mathf.Clamp(value, 0, mOptions.Count - 1);
            RefreshShownValue();
            if (sendCallback)
            {
                mOnValueChanged.Invoke(mValue);
            }
        }

        public void RefreshShownValue()
        {
            OptionData data = mOptions.Count > 0 ? mOptions[Mathf.Clamp(mValue, 0, mOptions.Count - 1)] : null;
            Text caption = captionText;
            if (caption != null)
            {
                caption.text = data != null && data.text != null ? data.text : "";
            }
            if (mCaptionImage != null)
            {
                mCaptionImage.sprite = data != null ? data.image : null;
                mCaptionImage.enabled = mCaptionImage.sprite != null;
            }
        }

        public void AddOptions(List<OptionData> options)
        {
            mOptions.AddRange(options);
            RefreshShownValue();
        }

        public void AddOptions(List<string> options)
        {
            foreach (string text in options)
            {
                mOptions.Add(new OptionData(text));
            }
            RefreshShownValue();
        }

        public void ClearOptions()
        {
            mOptions.Clear();
            mValue = 0;
            RefreshShownValue();
        }

        protected internal override string HostInfo()
        {
            string caption = mOptions.Count > 0 ? mOptions[Mathf.Clamp(mValue, 0, mOptions.Count - 1)].text ?? "" : "";
            return "value=" + mValue + " " + Graphic.Quote(caption);
        }
    }
}
