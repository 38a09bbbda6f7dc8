/*
 * Builds the signed request URL that reports SKU ids for this device to the block service. The
 * parameters are paired as DataInfo, sorted by key and joined as key=value with &. That string is
 * hashed with MD5 together with a fixed key string to form the sign, which goes into the query
 * beside the raw values.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using RalviTor;
using RalviTor.Core;

namespace Mirenor.PaiBloks
{
    public class NetworkDataModule
    {
        static string BaseUrl = "https://api.device-service.example/";
        static string BaseBlockUrl = "block/deviceSku/";

        static string Add = "add?";
        static string DeviceID_SecretKey = "YOUR_DEVICE_ID_SECRET_KEY";

        public static string GetPostDeviceActiveSku(int skuid)
        {
            return GetPostDeviceActiveSku(new List<int>() { skuid });
        }

        public static string GetPostDeviceActiveSku(List<int> skuids)
        {
            string device_id = PTUGame.Instance.PTDeviceId;
            // Several ids are joined with commas, e.g. [3, 7] gives "3,7", so one request covers
            // all of them.
            string sku_id = string.Join(",", skuids.ToStringArray());
            Debug.Log(sku_id);

            List<DataInfo> dataList = new List<DataInfo>() { new DataInfo("device_id", device_id), new DataInfo("sku_id", sku_id) };
            string sign = GetSign(dataList);
            var url = GetPostDeviceIDUrl(sign, device_id, sku_id);
            Debug.Log(url);
            return url;

        }


        private static string GetPostDeviceIDUrl(string sign, string device_id, string sku_id)
        {
            return string.Format("{0}{1}{2}sign={3}&device_id={4}&sku_id={5}", BaseUrl, BaseBlockUrl, Add, sign, device_id, sku_id).Trim();
        }


        private static string GetSign(List<DataInfo> datas)
        {
            string info = SortInfoCustom(datas);
            return SignInfo(info);
        }

        /// <summary>
        /// 自定义 ASCII 排序（A-Z ASC)
        /// </summary>
        private static string SortInfoCustom(List<DataInfo> datas)
        {
            // Sorts the caller's list in place by key. For the two keys used here, device_id comes
            // before sku_id, giving device_id=D&sku_id=3,7.
            datas.Sort((DataInfo firstPair, DataInfo nextPair) =>
            {
                return firstPair.Key.CompareTo(nextPair.Key);//字典排序
            });

            string str = string.Empty;
            int i = 0;
            foreach (var item in datas)
            {
                // No separator goes before the first pair, so the string never starts with &.
                if (i == 0)
                {
                    str += item.Key + "=" + item.Value;
                }
                else
                {
                    str += "&" + item.Key + "=" + item.Value;
                }
                i++;
            }
            return str;
        }

        /// <summary>
        /// 签名加密信息
        /// </summary>
        private static string SignInfo(string info)
        {
            // The key string is appended after the sorted pairs before hashing, so the same pairs
            // in the same order always yield the same sign.
            return PTUtils.Md5Sum(info + DeviceID_SecretKey);
        }

    }

    public class DataInfo
    {
        public string Key;
        public string Value;

        public DataInfo(string Key, string value)
        {
            this.Key = Key;
            this.Value = value;
        }

    }

    public class BasicUrlInfo
    {
        public string http_code;
        public string data;
        public string elapsed;
    }
}
