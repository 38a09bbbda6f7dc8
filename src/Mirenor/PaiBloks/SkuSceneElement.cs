/*
 * One showcase slot that owns a loaded kit model under its CarOffset child and can be shown,
 * hidden or returned to SkuScenePool. Assigning ElementSkuInfo replaces the model, and the element
 * rests at z = 100 until CustomShow puts it at the origin.
 */
using UnityEngine;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class SkuSceneElement : MonoBehaviour
    {
	    SKUInfo mSkuInfo;

	    GameObject mSkuCarGameObj;
	    
	    Transform mCarOffsetTrans;

		ResLoader mResLoader;

		void Awake()
	    {
			mResLoader = ResLoader.Allocate();

		    mCarOffsetTrans = transform.Find("CarOffset");
	    }

		void OnDestroy()
		{
			mResLoader.Recycle2Cache();
			mResLoader = null;
		}

	    public SKUInfo ElementSkuInfo
	    {
		    get
		    {
			    return mSkuInfo;
		    }
		    // Reloads only when a different SKUInfo reference is assigned; assigning the same
		    // object again keeps the current model.
		    set
		    {
			    if (mSkuInfo != value)
			    {
				    if (mSkuCarGameObj != null)
				    {
					    Destroy(mSkuCarGameObj);
				    }

				    mSkuInfo = value;

					LoadCar();
				}
		    }
	    }

	    /// <summary>
	    /// Uses SkuMenuConfig when it is set, otherwise SceneSkuConfig. Rotation and Position are
	    /// applied only when non-zero, so a zero vector keeps the prefab's value.
	    /// </summary>
	    public void LoadCar()
        {
	        var skuSceneCarPrefab = mResLoader.LoadSync("SceneCar");
	        mSkuCarGameObj = Instantiate(skuSceneCarPrefab as GameObject);
	        
	        var skuSceneCar = mSkuCarGameObj.transform.Find("Cars").gameObject.GetComponent<SKUSceneCar>();

			mSkuCarGameObj.transform.SetParent(mCarOffsetTrans);
			mSkuCarGameObj.transform.LocalIdentity();

			var skuConfig = PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>();
			var skuItem = skuConfig.GetItemBySkuId(mSkuInfo.SKUCode);

			string file;
			Debug.Log(mSkuInfo.SKUCode);
			if (string.IsNullOrEmpty(skuItem.SkuMenuConfig))
			{
				file = skuItem.SceneSkuConfig;
			}
			else
			{
				file = skuItem.SkuMenuConfig;
			}

			skuSceneCar.Init(file);

			skuSceneCar.transform.LocalScale(mSkuInfo.Scale);
			if (mSkuInfo.Rotation != Vector3.zero)
			{
				skuSceneCar.transform.localRotation = Quaternion.Euler(mSkuInfo.Rotation);
			}
			if (mSkuInfo.Position != Vector3.zero)
			{
				skuSceneCar.transform.localPosition = mSkuInfo.Position;
			}

		    transform.localPosition = Vector3.forward * 100;
        }

	    public System.Action OnRayClick;
	    
	    public void CustomShow()
	    {
		  	transform.localPosition = Vector3.zero;
			SkuScenePool.Instance.RecycleScene(this);
	    }

	    /// <summary>
	    /// Showing and hiding both hand the element to the pool.
	    /// </summary>
	    public void CustomHide()
	    {
			SkuScenePool.Instance.RecycleScene(this);
	    }
    }
}
