// The audio manager (the id range from ModuleId.Audio): one-shot sounds, the looping background music, voices
// (one at a time), clips kept loaded, the sound (6001) and music (6002) switches, kept in PlayerPrefs, and music
// pause/resume. Clips are found by name in any bundle (SOUNDS, SKUMUSICBG...).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RalviTor.Framework
{
    [PTMonoSingletonPath("[Game]/AudioManager")]
    public class AudioManager : PTMgrBehaviour, ISingleton
    {
        /// <summary>
        /// PlayerPrefs keys that store 1 for on and 0 for off.
        /// </summary>
        private const string KEY_SOUND_ON = "AUDIO_SOUND_ON";
        private const string KEY_MUSIC_ON = "AUDIO_MUSIC_ON";

        /// <summary>
        /// Stays null until Init runs, and Init uses it to detect that it has already run.
        /// </summary>
        private ResLoader mResLoader;
        private AudioSource mMusicSource;
        private AudioSource mVoiceSource;
        private string mMusicName;
        private bool mMusicLoop;
        private readonly List<AudioUnit> mSoundUnits = new List<AudioUnit>();
        /// <summary>
        /// Clips kept by AddRetainAudio, looked up case-insensitively, so "Click" and "click" find
        /// the same entry.
        /// </summary>
        private readonly Dictionary<string, AudioClip> mRetainedClips = new Dictionary<string, AudioClip>(StringComparer.OrdinalIgnoreCase);

        public static AudioManager Instance
        {
            get { return PTMonoSingletonProperty<AudioManager>.Instance; }
        }

        protected override int MgrId
        {
            get { return ModuleId.Audio; }
        }

        private bool SoundOn
        {
            // A key that was never saved reads as 1, so sounds start on.
            get { return PlayerPrefs.GetInt(KEY_SOUND_ON, 1) == 1; }
        }

        public bool MusicOn
        {
            get { return PlayerPrefs.GetInt(KEY_MUSIC_ON, 1) == 1; }
        }

        /// <summary>
        /// Registers for the four switch and pause events and the four play or retain messages,
        /// then creates the loader and the two fixed AudioSources through Init.
        /// </summary>
        public void OnSingletonInit()
        {
            RegisterEvent(AudioEvent.SoundSwitch);
            RegisterEvent(AudioEvent.MusicSwitch);
            RegisterEvent(AudioEvent.PauseMusic);
            RegisterEvent(AudioEvent.ResumeMusic);
            RegisterEvent(AudioMsgId.PlaySound);
            RegisterEvent(AudioMsgId.PlayMusic);
            RegisterEvent(AudioMsgId.PlayVoice);
            RegisterEvent(AudioMsgId.AddRetainAudio);
            Init();
        }

        // Sets up the music and voice players; later calls change nothing.
        public void Init()
        {
            if (mResLoader != null)
            {
                return;
            }
            mResLoader = ResLoader.Allocate();
            mMusicSource = gameObject.AddComponent<AudioSource>();
            mVoiceSource = gameObject.AddComponent<AudioSource>();
        }

        // Null when sounds are off or there is no such clip.
        public AudioUnit PlaySound(string soundName, bool loop)
        {
            if (!SoundOn)
            {
                return null;
            }
            AudioClip clip = LoadClip(soundName);
            if (clip == null)
            {
                return null;
            }
            // Each sound gets its own new AudioSource component on this GameObject; Update
            // destroys the component once it stops playing, and a looping sound keeps it until
            // someone calls Stop on its unit.
            AudioSource source = gameObject.AddComponent<AudioSource>();
            source.clip = clip;
            source.loop = loop;
            source.Play();
            AudioUnit unit = new AudioUnit(source);
            mSoundUnits.Add(unit);
            return unit;
        }

        protected override void ProcessMsg(int eventId, PTMsg msg)
        {
            switch (eventId)
            {
                case (int)AudioEvent.SoundSwitch:
                    SwitchSound((msg as AudioMsgWithBool).on);
                    break;
                case (int)AudioEvent.MusicSwitch:
                    SwitchMusic((msg as AudioMsgWithBool).on);
                    break;
                case (int)AudioEvent.PauseMusic:
                    mMusicSource.Pause();
                    break;
                case (int)AudioEvent.ResumeMusic:
                    mMusicSource.UnPause();
                    break;
                case (int)AudioMsgId.PlaySound:
                    // Sounds requested by message never loop, and the returned unit is not kept by
                    // the sender.
                    PlaySound((msg as AudioSoundMsg).SoundName, false);
                    break;
                case (int)AudioMsgId.PlayMusic:
                    AudioMusicMsg musicMsg = msg as AudioMusicMsg;
                    PlayMusic(musicMsg.MusicName, musicMsg.Loop, musicMsg.AllowMusicOff);
                    break;
                case (int)AudioMsgId.PlayVoice:
                    PlayVoice((msg as AudioVoiceMsg).VoiceName);
                    break;
                case (int)AudioMsgId.AddRetainAudio:
                    string audioName = (msg as AddRetainAudioMsg).AudioName;
                    AudioClip clip = LoadClip(audioName);
                    if (clip != null)
                    {
                        // A name that loads no clip is not stored, so a later LoadClip tries the
                        // loader again.
                        mRetainedClips[audioName] = clip;
                    }
                    break;
            }
        }

        // The music named last plays again when music is switched back on.
        private void PlayMusic(string musicName, bool loop, bool allowMusicOff)
        {
            // Asking for the music that is already playing, in any letter case, keeps it running
            // without a restart; if it has stopped, it starts again.
            if (mMusicSource.isPlaying && string.Equals(mMusicName, musicName, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            // Name and loop are stored before the music-off check, so SwitchMusic(true) can start
            // this music later even when it was not played now.
            mMusicName = musicName;
            mMusicLoop = loop;
            mMusicSource.Stop();
            if (allowMusicOff && !MusicOn)
            {
                return;
            }
            AudioClip clip = LoadClip(musicName);
            if (clip != null)
            {
                mMusicSource.clip = clip;
                mMusicSource.loop = loop;
                mMusicSource.Play();
            }
        }

        private void PlayVoice(string voiceName)
        {
            mVoiceSource.Stop();
            AudioClip clip = SoundOn ? LoadClip(voiceName) : null;
            if (clip != null)
            {
                mVoiceSource.clip = clip;
                mVoiceSource.Play();
            }
        }

        private void SwitchSound(bool on)
        {
            // Saved at once with PlayerPrefs.Save, so the choice survives the app being closed.
            PlayerPrefs.SetInt(KEY_SOUND_ON, on ? 1 : 0);
            PlayerPrefs.Save();
            // Switching off stops every current sound and the voice; Update then destroys the
            // stopped sound sources. Switching on restarts nothing.
            if (!on)
            {
                foreach (AudioUnit unit in mSoundUnits)
                {
                    unit.Stop();
                }
                mVoiceSource.Stop();
            }
        }

        private void SwitchMusic(bool on)
        {
            PlayerPrefs.SetInt(KEY_MUSIC_ON, on ? 1 : 0);
            PlayerPrefs.Save();
            if (!on)
            {
                mMusicSource.Stop();
            }
            else if (mMusicName != null)
            {
                // MusicOn now reads 1, so the allowMusicOff check passes and the last music starts
                // again with its stored loop flag.
                PlayMusic(mMusicName, mMusicLoop, true);
            }
        }

        private AudioClip LoadClip(string clipName)
        {
            AudioClip clip;
            // Retained clips take precedence; any other name goes to the resource loader, and
            // callers treat a null result as no clip.
            if (!mRetainedClips.TryGetValue(clipName, out clip))
            {
                clip = mResLoader.LoadSync<AudioClip>(clipName);
            }
            return clip;
        }

        // Finished sounds give their AudioSource back.
        private void Update()
        {
            // Walks from the end so that RemoveAt does not shift an element that has not been
            // checked yet.
            for (int i = mSoundUnits.Count - 1; i >= 0; i--)
            {
                if (!mSoundUnits[i].IsPlaying)
                {
                    Destroy(mSoundUnits[i].Source);
                    mSoundUnits.RemoveAt(i);
                }
            }
        }
    }
}
