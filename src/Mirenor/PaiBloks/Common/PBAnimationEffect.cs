/*
 * Plays a stored animation clip on this object's Animation component under the name "default",
 * using the configured wrap mode.
 */
using UnityEngine;

namespace Mirenor.PaiBloks.Common
{
	public class PBAnimationEffect : PBEffect
	{
		public AnimationClip AnimClip;
		public WrapMode WarpMode;
		/// <summary>
		/// Only stored and printed here.
		/// </summary>
		public float Duration;

		public PBAnimationEffect ()
		{
		}

		private Animation Anim
		{
			// Looked up on each access rather than cached.
			get{ return gameObject.GetCom<Animation>(); }
		}

		public void SetData(string pid, EffectType effectType, AnimationClip animationClip, WrapMode mode, float duration)
		{
			this.PID = pid;
			this.EffectType = effectType;
			this.AnimClip = animationClip;
			this.WarpMode = mode;
			this.Duration = duration;
		}

		public override void Play()
		{
			Anim.clip = AnimClip;
			AnimClip.wrapMode = WarpMode;
			Anim.wrapMode = WarpMode;
			// The clip is registered again under "default" on each Play, so the next line always
			// plays this clip.
			Anim.AddClip (AnimClip, "default");
			Anim.Play ("default");
			Debug.Log ("Anim play");
		}

		public override void Stop()
		{
			// Calls Stop only while something is playing.
			if (Anim.isPlaying) {
				Anim.Stop ();
				Debug.Log ("Anim stop");
			}
		}

		public override string ToString ()
		{
			return string.Format ("Name:{0} Mode:{1} Duration:{2}", AnimClip.name, WarpMode, Duration);
		}
	}
}
