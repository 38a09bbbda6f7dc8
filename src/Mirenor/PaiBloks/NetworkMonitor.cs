/*
 * Singleton component that checks network availability every two seconds and raises OnNetworkWell
 * each time a check finds a connection.
 */
using UnityEngine;
using System;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// 网络监听,监听是否有网
    /// </summary>
	[PTMonoSingletonPath("[Game]/NetworkMonitor")]
    public class NetworkMonitor : MonoBehaviour, ISingleton
    {
        public static NetworkMonitor Instance
        {
            get
            {
                return PTMonoSingletonProperty<NetworkMonitor>.Instance;
            }
        }

        /// <summary>
        /// 网络连通时执行的回调
        /// </summary>
        public Action OnNetworkWell;

        private float timer = 0f;
        private float mMonitorInterval = 2f;//监控间隔

        public void OnSingletonInit()
        {
        }

        /// <summary>
        /// Resets the countdown so the next check comes a full interval later.
        /// </summary>
        public void Init()
        {
            timer = 0f;
        }

        void Update()
        {
            timer += Time.deltaTime;
            // The timer must pass the interval strictly and restarts at 0, so checks repeat about
            // every 2 s.
            if (timer > mMonitorInterval)
            {
                timer = 0f;
                CheckNetworkState();
            }
        }

        void OnDestroy()
        {
            OnNetworkWell = null;
        }

        /// <summary>
        /// Fires on every check while connected, not just when a connection returns.
        /// </summary>
        private void CheckNetworkState()
        {
            if (NetWorkUtil.IsNoNet)
                return;
            OnNetworkWell.InvokeGracefully();
        }
    }
}
