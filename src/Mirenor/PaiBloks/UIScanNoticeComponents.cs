/*
 * Holds the notice dialog's OK button reference, which Clear drops by setting it to null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

namespace Mirenor.PaiBloks
{
	public class UIScanNoticeComponents : MonoBehaviour
	{
	    #region UIComponent
        [SerializeField]public Button BtnOK;
	    #endregion

	    public void Clear()
	    {
	      BtnOK = null;
	    }
	}
}
