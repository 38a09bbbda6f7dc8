/*
 * Component holder for the network page; it holds no references, so Clear has nothing to release.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// 网络
    /// </summary>
    public class UIBadNetComponents : MonoBehaviour
    {

        public void Clear()
        {

        }
    }
}
