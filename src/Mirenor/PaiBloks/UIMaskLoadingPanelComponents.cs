/*
 * Holds the inspector-assigned button and circle image that UIMaskLoadingPanel reads through
 * GetComponent; Clear drops both references.
 */
using RalviTor.Core;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class UIMaskLoadingPanelComponents : UnityEngine.MonoBehaviour
    {
        [SerializeField]
        public UnityEngine.UI.Button BtnBlueCircle;
        [SerializeField]
        public Image Circle;

        public void Clear()
        {
            BtnBlueCircle = null;
            Circle = null;
        }
    }
}
