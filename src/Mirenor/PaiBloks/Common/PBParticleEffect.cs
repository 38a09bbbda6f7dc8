/*
 * Wraps a particle GameObject, moves it under this effect and drives its ParticleSystem.
 */
using UnityEngine;

namespace Mirenor.PaiBloks.Common
{
	public class PBParticleEffect : PBEffect
	{
		public GameObject ParticleObj;

		public PBParticleEffect ()
		{
		}

		private ParticleSystem PS
		{
			// Read through ParticleObj on each access, so SetData must run before Play or Stop.
			get{ return ParticleObj.GetCom<ParticleSystem>(); }
		}

		public void SetData(string pid, EffectType effectType, GameObject go)
		{
			this.PID = pid;
			this.EffectType = effectType;
			this.ParticleObj = go;
			// Passing false keeps the object's local position, rotation and scale relative to the
			// new parent.
			go.transform.SetParent (transform, false);
			// Stops any playback so the particles start only when Play is called.
			if (PS.isPlaying) {
				PS.Stop ();
			}
		}

		public override void Play()
		{
			Debug.Log ("particle play");
			PS.Play ();
		}

		public override void Stop()
		{
			Debug.Log ("particle stop");
			PS.Stop ();
		}

		public override string ToString ()
		{
			return string.Format ("Name:{0}", ParticleObj.name);
		}
	}
}
