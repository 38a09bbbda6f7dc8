/*
 * Slides a showcase element out of view over a given duration, then parks it far along local z and
 * calls CustomHide on its SkuSceneElement and then the given callback.
 */
using DG.Tweening;
using UnityEngine;
using Mirenor.PaiBloks;
using RalviTor.Framework;

public class OnHideTween : MonoBehaviour
{
    Vector3 FromPos = Vector3.zero;
    Vector3 ToPos = new Vector3(20, 0, 30);
    /// <summary>
    /// Moves from the origin to (-20, 0, -30), while OnHideRight moves to (20, 0, 30). The final z
    /// of 100 keeps the element out of view until reuse.
    /// </summary>
    public void OnHideLeft(float duration, System.Action onComplete = null)
    {
        transform.localPosition = FromPos;
        transform.DOLocalMove(-ToPos, duration).OnComplete(() => {
            transform.localPosition = Vector3.forward * 100;
            gameObject.GetComponent<SkuSceneElement>().CustomHide();
            onComplete.InvokeGracefully();
        });
    }

    public void OnHideRight(float duration, System.Action onComplete = null)
    {
        transform.localPosition = FromPos;
        transform.DOLocalMove(ToPos, duration).OnComplete(() => {
            transform.localPosition = Vector3.forward * 100;
            gameObject.GetComponent<SkuSceneElement>().CustomHide();
            onComplete.InvokeGracefully();
        });
    }

}
