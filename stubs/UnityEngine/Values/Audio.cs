// Stand-in for the Unity engine: AudioClip (length from a WAV header) and AudioSource (plays silently: isPlaying lasts the
// clip's length in unscaled game time, for ever when looping).
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        AudioClip()
        {
        }

        public float length { get; private set; }
        public int frequency { get; private set; }
        public int channels { get; private set; }
        public int samples { get; private set; }

        // A RIFF/WAVE file's fmt and data chunks give its length; other files (mp3...) give 0.
        internal static AudioClip FromFile(string path)
        {
            AudioClip clip = new AudioClip();
            clip.name = Path.GetFileNameWithoutExtension(path);
            byte[] data = File.ReadAllBytes(path);
            if (data.Length < 12 || Encoding.ASCII.GetString(data, 0, 4) != "RIFF" || Encoding.ASCII.GetString(data, 8, 4) != "WAVE")
            {
                return clip;
            }
            int blockAlign = 0;
            for (int pos = 12; pos + 8 <= data.Length;)
            {
                string id = Encoding.ASCII.GetString(data, pos, 4);
                int size = BitConverter.ToInt32(data, pos + 4);
                if (id == "fmt " && pos + 24 <= data.Length)
                {
                    clip.channels = BitConverter.ToInt16(data, pos + 10);
                    clip.frequency = BitConverter.ToInt32(data, pos + 12);
                    blockAlign = BitConverter.ToInt16(data, pos + 20);
                }
                else if (id == "data" && blockAlign > 0 && clip.frequency > 0)
                {
                    clip.samples = Math.Min(size, data.Length - pos - 8) / blockAlign;
                    clip.length = (float)clip.samples / clip.frequency;
                    break;
                }
                pos += 8 + size + (size & 1);
            }
            return clip;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        bool mPlaying;
        bool mPaused;
        float mStart;
        float mPlayed;
        float mOneShotEnd = -1f;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1f;

        static float Now
        {
            get { return Time.unscaledTime; }
        }

        float Played
        {
            get { return mPlayed + (mPlaying && !mPaused ? Now - mStart : 0f); }
        }

        public bool isPlaying
        {
            get
            {
                bool main = mPlaying && !mPaused && clip != null && (loop || Played < clip.length);
                return main || (!mPaused && Now < mOneShotEnd);
            }
        }

        public void Play()
        {
            if (clip == null)
            {
                return;
            }
            mPlaying = true;
            mPaused = false;
            mPlayed = 0f;
            mStart = Now;
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        /// <summary>
        /// volumeScale is ignored in this stub, and so is the source's volume, since nothing is
        /// heard; in Unity the one-shot's loudness is volume times volumeScale. Only clip.length
        /// counts here, and it moves the end of isPlaying out to whichever one-shot finishes last.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null)
            {
                mOneShotEnd = Math.Max(mOneShotEnd, Now + clip.length);
            }
        }

        public void Stop()
        {
            mPlaying = false;
            mPaused = false;
            mPlayed = 0f;
            mOneShotEnd = -1f;
        }

        public void Pause()
        {
            if (mPlaying && !mPaused)
            {
                mPlayed = Played;
                mPaused = true;
            }
        }

        public void UnPause()
        {
            if (mPaused)
            {
                mPaused = false;
                mStart = Now;
            }
        }
    }
}
