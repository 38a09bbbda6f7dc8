/*
 * Sets this background's scale once in Awake: 40 by 55 when PTDeviceUtil reports a pad resolution,
 * otherwise a square 40 by 40.
 */
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class GamePlayCameraBgResolutionCtrl : MonoBehaviour
    {
        private void Awake()
        {
            if (PTDeviceUtil.PadResolution())
            {
                transform.localScale = new Vector3(40f, 55f, 1f);
            }
            else
            {
                transform.localScale = new Vector3(40f, 40f, 1f);
            }
        }
    }
}
