/*
 * Reports the current connection type from Unity's reachability and splits a URL's query string
 * into a name-to-value dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mirenor.PaiBloks {
    public class NetWorkUtil {
        public static NetWorkState CurNetState {
            get {
                // Carrier data is checked before Wi-Fi, and no reachability maps to
                // NetWorkState.Null.
                if (IsFlow) {
                    return NetWorkState.Flow;
                }
                if (IsWifi) {
                    return NetWorkState.Wifi;
                }
                return NetWorkState.Null;
            }
        }

        public static bool IsFlow {
            get { return Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork; }
        }

        public static bool IsWifi {
            get { return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static bool IsNoNet {
            get { return Application.internetReachability == NetworkReachability.NotReachable; }
        }

        public static Dictionary<string, string> GetUrlParas(string url) {
            Dictionary<string, string> Paras = new Dictionary<string, string>();
            try {
                Uri uri = new Uri(url);
                string query = uri.Query;
                query = query.Substring(1, query.Length - 1);
                string[] pairs = query.Split('&');
                foreach (string p in pairs) {
                    string[] tmparr = p.Split('=');
                    if (tmparr.Length > 1) {
                        Paras[tmparr[0]] = tmparr[1];
                    }
                }
            } catch (Exception e) {
                Debug.Log(e);
            }
            return Paras;
        }
    }
}
