/*
 * Slides a showcase element from an offset to the local origin, then calls CustomShow on its
 * SkuSceneElement and then the given callback.
 */
using DG.Tweening;
using UnityEngine;
using Mirenor.PaiBloks;
using RalviTor.Framework;

public class OnShowTween: MonoBehaviour
{
    Vector3 FromPos = new Vector3( -18f, 0f, -28f);
    Vector3 ToPos = Vector3.zero;

    /// <summary>
    /// Enters from (18, 0, 28), the negated FromPos, while OnShowRight enters from (-18, 0, -28).
    /// Both end at zero, where CustomShow places the element again.
    /// </summary>
    public void OnShowLeft(float duration, System.Action onComplete = null)
    {
        Debug.Log(name + ":OnShow");

        transform.localPosition = -FromPos;
        transform.DOLocalMove(ToPos, duration).OnComplete(() =>
        {
            gameObject.GetComponent<SkuSceneElement>().CustomShow();
            onComplete.InvokeGracefully();
        });
    }

    public void OnShowRight(float duration, System.Action onComplete = null)
    {
        Debug.Log(name + ":OnShow");

        transform.localPosition = FromPos;

        transform.DOLocalMove(ToPos, duration).OnComplete(() =>
        {
            gameObject.GetComponent<SkuSceneElement>().CustomShow();
            onComplete.InvokeGracefully();
        });
    }
}
