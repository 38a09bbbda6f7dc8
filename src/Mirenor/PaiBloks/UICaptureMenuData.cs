/*
 * Plain data passed to the capture menu: the initial and current screen orientation, a byte
 * CaptuerState and whether back was clicked.
 */
using DG.Tweening;
using RalviTor.Framework;
using PTZXing;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class UICaptureMenuData : IUIData
    {
        public ScreenOrientation InitOrientation;
        public ScreenOrientation Orientation;
        public byte CaptuerState;
        public bool HasClickedBack;
    }
}
