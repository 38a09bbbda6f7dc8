/*
 * Optionally registers two setting callbacks on PTFAQCanvas, then shows its shared instance after
 * the frame ends.
 */
using UnityEngine;
using System.Collections;
using RalviTor.FAQ;

namespace RalviTor.FAQ
{
	public class FAQTest : MonoBehaviour
	{
		[SerializeField]bool UseSetting;

		/// <summary>
		/// Returning IEnumerator makes Unity run Start as a coroutine, so the yield can delay Show.
		/// </summary>
		IEnumerator Start ()
		{
			if (UseSetting)
			{
				PTFAQCanvas.SetSettingBlockCallbacks (musicOn => {
					Debug.Log (musicOn);
				}, speed => {
					Debug.Log ("speed:" + speed);
				});
			}

			yield return new WaitForEndOfFrame ();
			PTFAQCanvas.Instance.Show ();
		}
	}
}
