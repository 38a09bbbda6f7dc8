/*
 * Builds one kit's model from a block config file under a child root named "blocks".
 */
using Mirenor.PaiBloks.Common;
using System.Collections.Generic;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class SKUSceneCar : MonoBehaviour
    {
	    GameObject mBlocks;
	    /// <summary>
	    /// Calling Init again first destroys the previous root, so only one model is kept. The root
	    /// is turned -45° about Y before blocks load, and its meshes are combined after all blocks
	    /// are placed.
	    /// </summary>
	    public void Init(string configFile)
	    {
	        if (mBlocks != null)
	        {
	            Destroy(mBlocks);
	        }

	        mBlocks = new GameObject("blocks");
	        mBlocks.transform.SetParent(transform, false);
			mBlocks.transform.localEulerAngles = new Vector3(0,-45,0);

	        var blockConfigInfo = PBBlockConfigManager.LoadBlockInfosWithoutAnim(configFile);
	        PPObjLoader.LoadBlocks(blockConfigInfo.SectionInfo, mBlocks.transform, new Dictionary<int, GameObject>(), 0);

	        var combineBlockMeshes = mBlocks.AddComponent<CombineBlockMeshes>();
            combineBlockMeshes.Combine();
	    }
    }
}
