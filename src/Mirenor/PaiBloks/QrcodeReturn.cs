/*
 * Plain field bag for a returned QR code result. It has public fields only, and skus starts as an
 * empty list rather than null.
 */
using System;
using System.Collections.Generic;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// 返回二维码信息
    /// </summary>
    public class QrcodeReturn
    {
        /// <summary>
        /// 僵尸属性需要忽略，统一以后者命名
        /// </summary>
        public int erro_code;
        public int error_code;
        public string qrcode;
        public string error_message;
        public int event_hits;
        public Int64 event_id;
        public int excute_time;
        public string msg;
        public int service_id;
        public List<string> skus = new List<string>();
    }
}
