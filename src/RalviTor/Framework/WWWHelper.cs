// Runs HTTP GETs on a lasting object and calls back with the text or texture, or with null on an error or when
// the timeout (seconds of frame time) passes first; Sigin signs the QR redeem request.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using RalviTor.Core;
using UnityEngine;

namespace RalviTor.Framework
{
    public class WWWHelper : PTMonoSingleton<WWWHelper>
    {
        private readonly List<WWW> mRequests = new List<WWW>();

        public void WWWGetText(string url, float timeout, Action<string> onFinish)
        {
            StartCoroutine(Get(url, timeout, www => onFinish(www == null ? null : www.text)));
        }

        public void WWWGetTexture(string url, float timeout, Action<Texture2D> onFinish)
        {
            StartCoroutine(Get(url, timeout, www => onFinish(www == null ? null : www.texture)));
        }

        // Drops every running request without calling back.
        public void StopAllWWWW()
        {
            StopAllCoroutines();
            foreach (WWW www in mRequests)
            {
                www.Dispose();
            }
            mRequests.Clear();
        }

        // The "sigin" header of the QR redeem POST: lowercase hex MD5 of the QR text's UTF-8 bytes followed by the
        // request body's bytes.
        public string Sigin(string qrcode, byte[] body)
        {
            byte[] qrBytes = Encoding.UTF8.GetBytes(qrcode);
            byte[] signed = new byte[qrBytes.Length + body.Length];
            qrBytes.CopyTo(signed, 0);
            body.CopyTo(signed, qrBytes.Length);
            return PTUtils.Md5Sum(signed);
        }

        private IEnumerator Get(string url, float timeout, Action<WWW> onFinish)
        {
            WWW www = new WWW(url);
            mRequests.Add(www);
            float duration = 0f;
            while (!www.isDone && duration < timeout)
            {
                duration += Time.deltaTime;
                yield return null;
            }
            mRequests.Remove(www);
            if (!www.isDone || !string.IsNullOrEmpty(www.error))
            {
                Debug.Log("WWWHelper: " + url + " failed: " + (www.isDone ? www.error : "timeout"));
                onFinish(null);
            }
            else
            {
                onFinish(www);
            }
            www.Dispose();
        }
    }
}
