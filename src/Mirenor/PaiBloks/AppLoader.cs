/*
 * Bootstrap object: Awake logs the type name of the AppMgr singleton, then Start shows the
 * serialized UI controller and destroys this loader's own GameObject.
 */
using UnityEngine;
using RalviTor.Core;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class AppLoader : MonoBehaviour
    {
        [SerializeField]
        private UICtrl mUICtrl;
        private void Awake()
        {
            RalviTor.Framework.Log.I("Init[{0}]", (AppMgr.Instance.GetType().Name));
        }

        private void Start()
        {
            mUICtrl.gameObject.Show();
            Destroy(this.gameObject);
        }
    }
}
