// The messages AudioManager handles besides AudioMsgWithBool and AudioEvent: a sound, the background music, a voice,
// and a clip to keep loaded. Their ids follow AudioEvent's in the audio range.
namespace RalviTor.Framework
{
    public enum AudioMsgId
    {
        PlaySound = ModuleId.Audio + 10,
        PlayMusic,
        PlayVoice,
        AddRetainAudio
    }

    public class AudioSoundMsg : PTMsg
    {
        public string SoundName;

        public AudioSoundMsg(string soundName) : base((int)AudioMsgId.PlaySound)
        {
            SoundName = soundName;
        }
    }

    // With allowMusicOff false the music plays even while the music setting is off.
    public class AudioMusicMsg : PTMsg
    {
        public string MusicName;
        public bool Loop;
        public bool AllowMusicOff;

        public AudioMusicMsg(string musicName, bool loop = true, bool allowMusicOff = true) : base((int)AudioMsgId.PlayMusic)
        {
            MusicName = musicName;
            Loop = loop;
            AllowMusicOff = allowMusicOff;
        }
    }

    public class AudioVoiceMsg : PTMsg
    {
        public string VoiceName;

        public AudioVoiceMsg(string voiceName) : base((int)AudioMsgId.PlayVoice)
        {
            VoiceName = voiceName;
        }
    }

    public class AddRetainAudioMsg : PTMsg
    {
        public string AudioName;

        public AddRetainAudioMsg(string audioName) : base((int)AudioMsgId.AddRetainAudio)
        {
            AudioName = audioName;
        }
    }
}
