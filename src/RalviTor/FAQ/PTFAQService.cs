/*
 * Declares a parameterless callback type and a static entry point that takes a behaviour, a form,
 * and success and failure callbacks.
 */
using UnityEngine;

namespace RalviTor.FAQ
{
	public class PTFAQService:MonoBehaviour
	{
		public delegate void ServiceCallback();

		public static void UploadForm(MonoBehaviour behaviour, WWWForm form, ServiceCallback successCallback, ServiceCallback failedCallback) {
			return;
		}
	}
}
