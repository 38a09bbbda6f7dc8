/*
 * Base component for scene effects, carrying an id and a type. `Play` and `Stop` do nothing here,
 * and `ToString` returns an empty string.
 */
using System;
using UnityEngine;

namespace Mirenor.PaiBloks.Common
{
    /// <summary>
    /// 特效的基类
    /// </summary>
    public class PBEffect : MonoBehaviour 
    {
        /// <summary>
        /// 每个特效的ID，用于标识每个特效
        /// </summary>
        public string PID;
        public EffectType EffectType;
        public virtual void Play() { }
        public virtual void Stop() { }
        public override string ToString() { return String.Empty; }
    }
}
