// The build scene's model (on GAMEPLAY and BlockBuildComplete): loads a model config's blocks under a root, plays its steps
// through a PBKeyframeManager, frames it with the scene's Camera and, while control is on, turns it with horizontal swipes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mirenor.PaiBloks.Common
{
    public class ModelManager : MonoBehaviour
    {
        private const string ModelRoot = "ModelRoot";
        private const float SwipeSpeed = -0.3f;

        [SerializeField]
        private Camera mCamera;

        private readonly PBKeyframeManager mPbKeyframeMgr = new PBKeyframeManager();
        private readonly Dictionary<int, GameObject> mAnimNodes = new Dictionary<int, GameObject>();
        private readonly PBCameraData mCameraData = new PBCameraData();
        private PPBlockConfigInfo mConfigInfo;
        private GameObject mModelRoot;
        private List<PBPartInfo> mBlockTypeInfos = new List<PBPartInfo>();
        private bool mHasMultiPartType;
        private Bounds mBounds;
        private bool mIsCtrlEnable;
        private bool mHasSavedCamera;
        private Vector3 mSavedCameraPos;
        private Quaternion mSavedCameraRotation;
        private Vector3 mSavedModelPos;
        private Quaternion mSavedModelRotation;

        // When set, showing the scene again frames the whole model instead of going back to the saved camera distance.
        public bool IsResetPinching { get; set; }
        // Kept for the callers; highlighting a step's blocks is drawing only, which the stand-in engine does not do.
        public bool IsShowStepHighlight { get; set; } = true;
        public bool IsAllowTouch { get; set; } = true;
        // Whether loaded blocks are put on the layer that InitBlocks names.
        public bool IsEnableSetLayer { get; set; } = true;

        public PBKeyframeManager PbKeyframeMgr
        {
            get { return mPbKeyframeMgr; }
        }

        private void OnEnable()
        {
            EasyTouch.On_Swipe += On_Swipe;
        }

        private void OnDisable()
        {
            EasyTouch.On_Swipe -= On_Swipe;
        }

        private void Update()
        {
            mPbKeyframeMgr.Update(Time.deltaTime);
        }

        // speed: 1 slow, 2 fast (times are divided by it); in drop mode, the seconds a step takes. Gives the step count.
        public IEnumerator AsyncInitBlocks(string configFile, float speed, string layer, Action<int> onInitFinish)
        {
            LoadConfig(configFile);
            yield return PPObjLoader.AsyncLoadBlocks(mConfigInfo.SectionInfo, mModelRoot.transform, mAnimNodes, null, LayerMask.NameToLayer(layer), IsEnableSetLayer);
            InitModel(speed);
            onInitFinish(mPbKeyframeMgr.KeyFrames.Count);
        }

        public int InitBlocks(string configFile, float speed, string layer)
        {
            LoadConfig(configFile);
            PPObjLoader.LoadBlocks(mConfigInfo.SectionInfo, mModelRoot.transform, mAnimNodes, LayerMask.NameToLayer(layer), IsEnableSetLayer);
            InitModel(speed);
            return mPbKeyframeMgr.KeyFrames.Count;
        }

        public List<PBPartInfo> BlockTypeInfos()
        {
            return mBlockTypeInfos;
        }

        public bool HasMultiPartType()
        {
            return mHasMultiPartType;
        }

        // The parts that the step with this Index adds to the model.
        public List<PBPartInfo> GetKeyPartInfos(int index)
        {
            PBKeyFrame keyFrame = mPbKeyframeMgr.KeyFrames.Find(kf => kf.Index == index);
            if (keyFrame == null)
            {
                return new List<PBPartInfo>();
            }
            return PBPartInfo.FromBlocks(keyFrame.Items.Where(item => item.IsUnit).Select(item => item.NodeInfo).OfType<PPBlockInfo>());
        }

        public List<PBPointInfo> GetKeyPointsInfo()
        {
            return mPbKeyframeMgr.KeyFrames.Where(kf => kf.IsGuidePoint).Select(kf => kf.PointInfo).ToList();
        }

        public int GetCurIndex()
        {
            return mPbKeyframeMgr.CurKeyFrameIndex;
        }

        public string GetCurProgress()
        {
            return mPbKeyframeMgr.CurKeyFrameIndex + "/" + mPbKeyframeMgr.KeyFrames.Count;
        }

        public void PlayNextStep(bool isImmediate)
        {
            mPbKeyframeMgr.PlayNext(isImmediate, false);
        }

        public void PlayPrevStep(bool isImmediate)
        {
            mPbKeyframeMgr.PlayPrev(isImmediate);
        }

        public void PlayCurrentStep()
        {
            mPbKeyframeMgr.PlayCurrent();
        }

        public void SlideAction(int step)
        {
            mPbKeyframeMgr.Slide(step);
        }

        public void Stop()
        {
            mPbKeyframeMgr.Stop();
        }

        public void SetCtrlState(bool isEnable)
        {
            mIsCtrlEnable = isEnable;
        }

        // Makes this scene's camera the one PBCamManager moves.
        public void InitCamera()
        {
            PBCamManager.Instance.Init(mCamera, mCameraData);
        }

        public void SaveCameraData()
        {
            mSavedCameraPos = mCamera.transform.position;
            mSavedCameraRotation = mCamera.transform.rotation;
            mSavedModelPos = mModelRoot.transform.localPosition;
            mSavedModelRotation = mModelRoot.transform.localRotation;
            mHasSavedCamera = true;
        }

        public void SetCameraSaveData()
        {
            if (!mHasSavedCamera)
            {
                return;
            }
            mModelRoot.transform.localPosition = mSavedModelPos;
            mModelRoot.transform.localRotation = mSavedModelRotation;
            mCamera.transform.rotation = mSavedCameraRotation;
            if (IsResetPinching)
            {
                PBCamManager.Instance.MoveToShowAll(mBounds);
            }
            else
            {
                mCamera.transform.position = mSavedCameraPos;
            }
        }

        public void SetCameraColor(Color color)
        {
            mCamera.backgroundColor = color;
        }

        private void LoadConfig(string configFile)
        {
            mPbKeyframeMgr.Stop();
            if (mModelRoot != null)
            {
                Destroy(mModelRoot);
            }
            mAnimNodes.Clear();
            mConfigInfo = PBBlockConfigManager.LoadBlockInfos(configFile, true);
            mHasSavedCamera = false;
            mModelRoot = new GameObject(ModelRoot);
            mModelRoot.transform.SetParent(transform, false);
        }

        // Every step's nodes go to their state before the first step; the camera frames the model's bounds.
        private void InitModel(float speed)
        {
            mPbKeyframeMgr.Init(mConfigInfo, mAnimNodes, speed);
            mPbKeyframeMgr.Reset(0);
            mBlockTypeInfos = PBPartInfo.FromBlocks(mConfigInfo.AnimNodeInfos.Values.OfType<PPBlockInfo>());
            mHasMultiPartType = mBlockTypeInfos.HasMultiPartType();
            mBounds = new Bounds(transform.position + mConfigInfo.BoundBox.center, mConfigInfo.BoundBox.size);
            InitCamera();
            PBCamManager.Instance.MoveToShowAll(mBounds);
        }

        private void On_Swipe(Gesture gesture)
        {
            if (mIsCtrlEnable && IsAllowTouch && mModelRoot != null)
            {
                mModelRoot.transform.RotateAround(mBounds.center, Vector3.up, gesture.swipeVector.x * SwipeSpeed);
            }
        }
    }
}
