/*
 * Declares a parameterless callback type and a static entry point that takes a behaviour, a form,
 * and success and failure callbacks.
 */
using System.Collections;
using UnityEngine;

namespace RalviTor.FAQ
{
	public class PTFAQService:MonoBehaviour
	{
		public delegate void ServiceCallback();

		public static void UploadForm(MonoBehaviour behaviour, WWWForm form, ServiceCallback successCallback, ServiceCallback failedCallback) {
			behaviour.StartCoroutine(Upload(form, successCallback, failedCallback));
		}

		// Posts the form, with the game id, to the feedback url of the FAQ network config (PTFAQConfig.LoadConfig).
		static IEnumerator Upload(WWWForm form, ServiceCallback successCallback, ServiceCallback failedCallback) {
			PTFAQInfo info = PTFAQConfig.GenInfo();
			form.AddField("gameid", info.GameId);
			WWW www = new WWW(info.Url, form);
			yield return www;
			if (string.IsNullOrEmpty(www.error)) {
				successCallback();
			} else {
				Debug.LogWarning("PTFAQService.UploadForm failed: " + www.error);
				failedCallback();
			}
		}
	}
}
