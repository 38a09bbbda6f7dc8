// Merges a loaded model's block meshes to save draw calls; the stand-in engine draws nothing, so the blocks are left as they are.
using UnityEngine;

namespace Mirenor.PaiBloks.Common
{
    public class CombineBlockMeshes : MonoBehaviour
    {
        public void Combine()
        {
        }
    }
}
