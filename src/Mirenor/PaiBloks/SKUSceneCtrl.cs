/*
 * Drives the 3D showcase: Load instantiates the scene prefab and attaches this controller, and
 * LoadScenes fills the element pool over several frames. MoveNext and MovePrevious swap the
 * visible element with slide tweens while the ground colour changes to match. Swiping is gated by
 * EnableSwipe, which stays off until loading ends and is turned back on when each colour fade
 * completes. The current element's OnRayClick is routed to RayCrash, which asks the menu to open
 * the car list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RalviTor.Framework;
using DG.Tweening;

namespace Mirenor.PaiBloks
{
	public class SKUSceneCtrl : PTMgrBehaviour
	{
		protected override int MgrId { get { return ModuleId.SKU; } }
		protected override IManager mMgr { get { return PTUIManager.Instance; } }

		ResLoader mResLoader;
		protected ResLoader ResLoader { set { mResLoader = value; } }

		bool mEnableSwipe = false;
		/// <summary>
		/// Writes are ignored until loading has finished, so nothing can turn swiping on early.
		/// </summary>
		public bool EnableSwipe
		{
			get { return mEnableSwipe; }
			set
			{
				if (mLoadingFinish)
				{
					mEnableSwipe = value;
				}
			}
		}

		bool mLoadingFinish = false;

		MeshRenderer mBgRenderer;

		GameObject mScenePrefab;

		List<SKUInfo> mOrderedSKUActiveInfos;

		SkuSceneElement mCurElement;
		SkuSceneElement mBeforeElement;
		/// <summary>
		/// Shared by the slide tweens and the colour fade, so swiping comes back as the slide ends.
		/// </summary>
		float mDuration = 0.75f;

		public static SKUSceneCtrl Load()
		{
			var loader = ResLoader.Allocate();

			var prefab = loader.LoadSync<GameObject>("SKUSCENEPREFAB", "SKUSCENE");
			var scene = Instantiate(prefab);

			var ctrl = scene.AddComponent<SKUSceneCtrl>();
			ctrl.ResLoader = loader;

			ctrl.Init();

			return ctrl;
		}

		public void Init()
		{
			transform.Find("CameraIpad").gameObject.Show();
			transform.Find("CameraIphone").gameObject.Hide();
			transform.LocalIdentity();
			gameObject.SetActive(true);

			mBgRenderer = transform.Find("CameraIpad/Ground_00").GetComponent<MeshRenderer>();
		}

		/// <summary>
		/// The stored list is the caller's own list, so clearing it here also empties it for the
		/// caller. Destroy then triggers OnDestroy, which drops the pool.
		/// </summary>
		public void UnLoad()
		{
			RalviTor.Framework.PTSingleton<Common.PBResLoader>.Instance.Release();
			mResLoader.Recycle2Cache();
			mResLoader = null;

			StopAllCoroutines();

			mOrderedSKUActiveInfos.Clear();

			Destroy(gameObject);
		}

		//载入
		public void LoadScenes(List<SKUInfo> orderedSkuActiveInfos, int selectedIndex)
		{
			mOrderedSKUActiveInfos = orderedSkuActiveInfos;

			StartCoroutine(LoadSceneContent(selectedIndex));
		}

		/// <summary>
		/// Yields a frame before each element so that model building is spread over frames. The
		/// pool returns null once a scene type already holds two elements, and those null results
		/// are not parented.
		/// </summary>
		IEnumerator LoadSceneContent(int selectedIndex)
		{
			for (int i = 0; i < mOrderedSKUActiveInfos.Count; i++)
			{
				yield return null;
				var skuSceneElement = SkuScenePool.Instance.AddScene(mOrderedSKUActiveInfos[i]);
				if(skuSceneElement != null)
					skuSceneElement.transform.SetParent(transform);
			}

			//设置初始车辆
			mCurElement = SkuScenePool.Instance.GetSceneWithCar(mOrderedSKUActiveInfos[selectedIndex]);
			// The first element appears without a slide and the ground colour is set without a
			// fade, so swiping is enabled directly below instead of by a fade callback.
			mCurElement.CustomShow();
			ChangeBGColor(selectedIndex, false);

			SendEvent<UISKUMenuEvent>(UISKUMenuEvent.CarLoadFinish);


			mLoadingFinish = true;
			mEnableSwipe = true;
		}


		/// <summary>
		/// Turns swiping off until the colour fade ends and moves the click handler from the old
		/// element to the new one. The new element slides in from (-18, 0, -28) and the old one
		/// slides out to (20, 0, 30); MovePrevious mirrors these offsets.
		/// </summary>
		public void MoveNext(int index)
		{
			mEnableSwipe = false;
			mBeforeElement = mCurElement;
			mBeforeElement.OnRayClick -= RayCrash;

			mCurElement = SkuScenePool.Instance.GetSceneWithCar(mOrderedSKUActiveInfos[index]);

			mCurElement.GetComponent<OnShowTween>().OnShowRight(mDuration);

			mCurElement.OnRayClick += RayCrash;

			mBeforeElement.GetComponent<OnHideTween>().OnHideRight(mDuration);
			ChangeBGColor(index);
		}

		public void MovePrevious(int index)
		{
			mEnableSwipe = false;

			mBeforeElement = mCurElement;
			mBeforeElement.OnRayClick -= RayCrash;

			mCurElement = SkuScenePool.Instance.GetSceneWithCar(mOrderedSKUActiveInfos[index]);

			mCurElement.GetComponent<OnShowTween>().OnShowLeft(mDuration);
			mCurElement.OnRayClick += RayCrash;

			mBeforeElement.GetComponent<OnHideTween>().OnHideLeft(mDuration);
			ChangeBGColor(index);
		}

        /// <summary>
        /// Writes to sharedMaterial, so every renderer using that material changes too. With
        /// isFade, the albedo tweens over mDuration and swiping is enabled again on completion.
        /// </summary>
        private void ChangeBGColor(int index,bool isFade = true)
        {
            var skuSceneType = mOrderedSKUActiveInfos[index].SceneType;
            SkuSceneInfo skuVisual = PaibloksColorDefines.GetSkuSceneInfo(skuSceneType);
            var changeColor = skuVisual.AlbedoColor;
            mBgRenderer.sharedMaterial.SetFloat("_Metallic", skuVisual.Metallic);
            mBgRenderer.sharedMaterial.SetFloat("_Glossiness", skuVisual.Smoothness);
            mBgRenderer.sharedMaterial.SetColor("_EmissionColor", skuVisual.EmissionColor);
            if (isFade)
            {
                mBgRenderer.sharedMaterials[0].DOColor(changeColor, mDuration).OnComplete(() =>
                   {
				   	EnableSwipe = true;
				   });
            }
            else
            {
                mBgRenderer.sharedMaterials[0].color = changeColor;
            }
        }

		protected override void OnDestroy()
		{
			SkuScenePool.Instance.Destroy();
		}

		void RayCrash()
		{
			SendEvent<UISKUMenuEvent>(UISKUMenuEvent.OpenCarList);
		}

		/// <summary>
		/// Paired with OpenRayCrash; each += adds another subscription, so opening twice without
		/// closing calls RayCrash twice per click.
		/// </summary>
		public void CloseRayCrash()
		{
			if(mCurElement != null)
				mCurElement.OnRayClick -= RayCrash;
		}

		public void OpenRayCrash()
		{
			mCurElement.OnRayClick += RayCrash;
		}
	}
}
