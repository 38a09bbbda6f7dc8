/*
 * DOTween helpers that move a scene element between two local positions and then show it, and that
 * build an endlessly looping highlight pulse on a material.
 */
using DG.Tweening;
using RalviTor.Framework;
using System;
using UnityEngine;

namespace Mirenor.PaiBloks {
    public static class TweenHelper {
        //做SKU场景移动的动画
        public static void DOSkuSceneTweend(this Transform trsf, float duration, Vector3 fromPos, Vector3 toPos, Action onComplete = null) {
            trsf.localPosition = fromPos;
            trsf.DOLocalMove(toPos, duration).OnComplete( () => {
                // The moved object must carry a SkuSceneElement component.
                trsf.GetComponent<SkuSceneElement>().CustomShow();
                onComplete.InvokeGracefully();
            });
        }

        public static Sequence DOLighHigh(this Material mat, Color lightColor, Color originalColor, float firstDuration, float secDuration) {
            // When present, the _Color_benti property is snapped to the light colour after the
            // first half and restored to its call-time value after the second.
            bool isBenti = mat.HasProperty("_Color_benti");
            Color colorBenti = Color.clear;
            if (isBenti) {
                colorBenti = mat.GetColor("_Color_benti");
            }
            Sequence lightSequence = DOTween.Sequence()
                .Append(mat.DOColor(lightColor, firstDuration).SetEase(Ease.OutExpo))
                .AppendCallback(()=> {               
                    if (isBenti) {
                        mat.SetColor("_Color_benti", lightColor);
                    }
                 })
                .Append(mat.DOColor(originalColor, secDuration).SetEase(Ease.OutExpo))
                .AppendCallback(() => {
                    if (isBenti) {
                        mat.SetColor("_Color_benti", colorBenti);
                    }
                })
                .SetLoops(-1);
            return lightSequence;
        }
    }
}
