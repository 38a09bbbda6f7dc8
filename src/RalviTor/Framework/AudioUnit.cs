// One playing sound, on its own AudioSource; Stop ends it.
using UnityEngine;

namespace RalviTor.Framework
{
    public class AudioUnit
    {
        private readonly AudioSource mSource;

        public AudioUnit(AudioSource source)
        {
            mSource = source;
        }

        /// <summary>
        /// Unity's overloaded null check makes this false once AudioManager has destroyed the
        /// AudioSource, and Stop then does nothing.
        /// </summary>
        public bool IsPlaying
        {
            get { return mSource != null && mSource.isPlaying; }
        }

        internal AudioSource Source
        {
            get { return mSource; }
        }

        public void Stop()
        {
            if (mSource != null)
            {
                mSource.Stop();
            }
        }
    }
}
