// The game's host object: a lasting MonoBehaviour that runs coroutines for plain classes and carries the hot
// update; PTDeviceId identifies the device.
using RalviTor.Framework;
using UnityEngine;

namespace RalviTor
{
    public class PTUGame : PTMonoSingleton<PTUGame>
    {
        public string PTDeviceId
        {
            get { return SystemInfo.deviceUniqueIdentifier; }
        }
    }
}
