// The texts of the FAQ, settings, help, feedback and device-info screens, read from the FAQ config.
namespace RalviTor.FAQ
{
    /// <summary>
    /// A plain holder of texts: every field is a public string with no initializer, so any text
    /// that is never assigned stays null.
    /// </summary>
    public class TextConfig
    {
        public string DeviceInfoTitle;
        public string DeviceModel;
        public string OSVersion;
        public string SystemLanguage;
        public string AppName;
        public string AppVersion;
        public string Date;
        public string SettingBlockTitle;
        public string SettingBlockMusicTitle;
        public string SettingBlockMusicOn;
        public string SettingBlockMusicOff;
        public string SettingBlockQualityTitle;
        /// <summary>
        /// The three quality texts follow the order of the Quality values High, Middle, Low, the
        /// order of the panel's toggles.
        /// </summary>
        public string SettingBlockQualityHigh;
        public string SettingBlockQualityMiddle;
        public string SettingBlockQualityLow;
        public string SettingBlockGameModeTitle;
        /// <summary>
        /// The three game mode texts follow the order of the GameMode values Difficult, Normal,
        /// Easy.
        /// </summary>
        public string SettingBlockGameModeDifficult;
        public string SettingBlockGameModeNormal;
        public string SettingBlockGameModeEasy;
        public string HelpBlockTitle;
        public string HelpBlockHotlineTitle;
        public string HelpBlockHotlineContent;
        public string HelpBlockOnlineTimeTitle;
        public string HelpBlockOnlineTimeContent;
        public string HelpBlockQRTitle1;
        public string HelpBlockQRTitle2;
        public string ImproveBlockTitle;
        public string ImproveBlockDescription;
        public string ImproveBlockBtnFeedback;
        public string FAQBlockTitle;
        public string FeedbackTitle;
        public string ChoiceAreaTitle;
        /// <summary>
        /// The four check box captions of the feedback screen's choice area, followed by the texts
        /// of the free-text area, the contact area and the commit button.
        /// </summary>
        public string ChoiceAreaCheckBox1;
        public string ChoiceAreaCheckBox2;
        public string ChoiceAreaCheckBox3;
        public string ChoiceAreaCheckBox4;
        public string OtherAreaTitle;
        public string OtherAreaPlaceHolder;
        public string ContactAreaTitle;
        public string ContactAreaPlaceHolder;
        public string UIBtnCommitQuestion;
    }
}
