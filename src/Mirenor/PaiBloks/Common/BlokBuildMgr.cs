/*
 * Loads a block model from a config file into a fresh child root under this object, frames it with
 * the shared camera manager, and spins it about its bounding-box center once loading ends. Init
 * first runs ClearData, which stops any earlier load, destroys the old root and resets this
 * transform. Init then starts an async loader coroutine. The loader's completion callback,
 * ActiveComplete, calls the caller's callback, turns on rotation in Update and adds a
 * mesh-combining component to the root.
 */
using System;
using System.Collections.Generic;
using RalviTor.Core;
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks.Common
{
	public class BlokBuildMgr : MonoBehaviour
	{
		private const string BlokRoot = "BlokRoot";

		Camera mBlockCamera;
	
		private PPBlockConfigInfo mBlockConfigInfo;
		private Dictionary<int, GameObject> mAnimNodes;

		private Action mOnLoadCompleteEvent;
		private GameObject mBlokRoot;

		private bool 			mIsLoadFinish = false;
		private	bool			mIsRotate = true;

		/// <summary>
		/// Found on first use as the child "Camera" of this object's parent, so a parent with that
		/// child must exist.
		/// </summary>
		private Camera BlockCamera {
			get {
				if (mBlockCamera == null)
				{
					mBlockCamera = transform.parent.Find ("Camera").GetComponent<Camera>();
				}
				return mBlockCamera;
			}
		}

		public	bool	IsRotate
		{
			get{ return mIsRotate; }
			set{ mIsRotate = value; }
		}

		public void Init(string configFile,	PBCameraData cameraData = null, Action onLoadFinish = null, float offset = 0.9f)
		{
			ClearData ();
			mBlokRoot = new GameObject (BlokRoot);
			mBlokRoot.transform.SetParent (transform, false);
			mBlockConfigInfo = PBBlockConfigManager.LoadBlockInfos(configFile, true);

			PTSingleton<PBCamManager>.Instance.Init (BlockCamera, cameraData);
			PTSingleton<PBCamManager>.Instance.MoveToShowAll(
				mBlockConfigInfo.BoundBox, true, offset);

			// Set after ClearData, because ClearData nulls it.
			mOnLoadCompleteEvent = onLoadFinish;
			mBlokRoot.SetActive (true);

			// Created once and reused; ClearData empties it between loads.
			if (mAnimNodes == null) {
				mAnimNodes = new Dictionary<int, GameObject> ();
			}

			StartCoroutine(PPObjLoader.AsyncLoadBlocks (mBlockConfigInfo.SectionInfo, mBlokRoot.transform, mAnimNodes, ActiveComplete, 0, false));
		}

		/// <summary>
		/// Looks the path up under the camera's transform and returns null when nothing is found.
		/// </summary>
		public	MeshRenderer	GetColorPlane(string namePath)
		{
			Transform rotTrans = BlockCamera.transform.Find (namePath);
			if (rotTrans != null) {
				return rotTrans.GetComponent<MeshRenderer> ();
			}
			return null;
		}

		private void ClearData()
		{
			// Stops the previous loader coroutine so it no longer adds blocks while its root is
			// destroyed.
			StopAllCoroutines ();
			mIsLoadFinish = false;
			mOnLoadCompleteEvent = null;
			if (mAnimNodes != null) {
				mAnimNodes.Clear ();
			}

			if (mBlokRoot != null) {
				Destroy (mBlokRoot);
				mBlokRoot = null;
			}
			// Undoes the rotation that Update built up, so each new model starts unturned.
			transform.localPosition = Vector3.zero;
			transform.localEulerAngles = Vector3.zero;
			transform.localScale = Vector3.one;
		}

		private void ActiveComplete()
		{
			// The caller's callback runs before rotation is enabled and before the meshes are
			// combined.
			if (mOnLoadCompleteEvent != null) {
				mOnLoadCompleteEvent ();
			}
			// Prepare for preview rotation
			mIsLoadFinish = true;

			CombineBlockMeshes mesh = mBlokRoot.AddComponent<CombineBlockMeshes> ();
			mesh.Combine ();
		}

		void Update()
		{
			if (mIsLoadFinish && mIsRotate) {
				// Turns 50 degrees per second about the world up axis through the box center; at
				// 60 frames per second that is about 0.83 degrees per frame.
				transform.RotateAround (mBlockConfigInfo.BoundBox.center, Vector3.up, 50 * Time.deltaTime);
			}
		}

		void OnDestroy()
		{
			PTSingleton<PBResLoader>.Instance.Release ();
		}
	}
}
