/*
 * Exposes app-level CPU and memory usage as static floats by forwarding each call to a native
 * function linked into the iOS binary.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace RalviTor.Log
{
    public class PTIOSMonitor
    {

        /// <summary>
        /// The __Internal library name binds to native code statically linked into the app, not to
        /// a separately loaded library.
        /// </summary>
        [DllImport("__Internal", EntryPoint = "GetCpuUsageAppLevel")]
        private static extern float GetCpuUsageAppLevel();

        [DllImport("__Internal", EntryPoint = "GetMemoryUsageAppLevel")]
        private static extern float GetMemoryUsageAppLevel();

        public static float GetCpuUsage()
        {
            return GetCpuUsageAppLevel();
        }

        public static float GetMemoryUsage()
        {
            return GetMemoryUsageAppLevel();
        }


    }
}
