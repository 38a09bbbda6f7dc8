/*
 * Shows a list of block parts one at a time under a shared parent, for a part viewer camera.
 * LoadBlockParts builds or reuses one GameObject per prefab name, puts the focused part at the
 * origin, parks the others 100 units forward, then frames the focused part with PBCamManager.
 * While the component is enabled, swipes rotate the focused part. ShowNextPart slides the new
 * focus in while the old one slides out, and IsFinishMove stays false until that tween ends.
 * OnDisable parks every shown part again, and OnDestroy destroys every pooled object.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using RalviTor.Framework;
using Mirenor.PaiBloks.Common;
using RalviTor.Core;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class BlockPartsCtrl : MonoBehaviour
    {
        [SerializeField] private Transform mBlockParts;
        [SerializeField] private Camera mCamera;

        /// <summary>
        /// ShowNextPart clears this flag, and its tween's OnComplete or OnDisable sets it again, so
        /// callers can check it before starting another move.
        /// </summary>
        private bool mIsFinishMove = true;
        private List<Transform> mBlockPartsList;
        public bool IsFinishMove { get { return mIsFinishMove; } }
        private readonly Vector3 ROT_ORIGINAL = new Vector3(0, -45, 0);
        private readonly Vector3 POS_ORIGINAL = new Vector3(0, 0, 0);
        /// <summary>
        /// Off-screen slots for the slide animation: the incoming part starts on one side and the
        /// outgoing part leaves to the other.
        /// </summary>
        private readonly Vector3 POS_RIGHT = new Vector3(0, -0.53f, 20);
        private readonly Vector3 POS_LEFT = new Vector3(0, -0.4f, -20);
        private readonly float DURATION_MOVE = 0.5f;
        private float mScale = 2.8f;
        private float mSpeed4Swipe = -0.3f;
        /// <summary>
        /// Index into both mBlockPartsList and mPbPartInfos. The two lists share their order
        /// because LoadBlockParts adds one transform per info, in the same sequence.
        /// </summary>
        private int mFocusIndex;
        /// <summary>
        /// Centre of the focused part's bounds at load time. ShowNextPart reuses it so the camera
        /// stays aimed at the same point when the focus changes.
        /// </summary>
        private Vector3 mOriginalCamPos;
        /// <summary>
        /// Pool keyed by prefab name, so each distinct prefab is loaded once and reused by later
        /// loads. Two infos with the same prefab name share one GameObject.
        /// </summary>
        private Dictionary<string, GameObject> mBlockPartsPoolDic; 
        private List<PBPartInfo> mPbPartInfos; 

        private void Awake()
        {
            mBlockPartsPoolDic = new Dictionary<string, GameObject>();
            mBlockPartsList = new List<Transform>();
            mPbPartInfos = new List<PBPartInfo>();
        }

        private void OnEnable()
        {
            EasyTouch.On_SwipeStart += On_SwipeStart;
            EasyTouch.On_Swipe += On_Swipe;
            EasyTouch.On_SwipeEnd += On_SwipeEnd;
        }

        private void OnDisable()
        {
            foreach (var item in mBlockPartsList)
            {
                item.DOKill();
                // Same parking position that LoadBlockParts gives to parts that are not in focus.
                item.localPosition = Vector3.forward* 100;
            }
            mIsFinishMove = true;
            mBlockPartsList.Clear();
            EasyTouch.On_SwipeStart -= On_SwipeStart;
            EasyTouch.On_Swipe -= On_Swipe;
            EasyTouch.On_SwipeEnd -= On_SwipeEnd;
        }

        private void OnDestroy()
        {
            mBlockPartsList.Clear();
            mBlockPartsList = null;
            mPbPartInfos.Clear();
            mPbPartInfos = null;
            foreach (var item in mBlockPartsPoolDic)
            {
                DestroyObject(item.Value);
            }
            mBlockPartsPoolDic.Clear();
            mBlockPartsPoolDic = null;
        }

        /// <summary>
        /// Starts from a zero-size box at the transform's position and grows it over the world
        /// bounds of every child renderer. A part with no renderers yields a point at its position.
        /// </summary>
        private Bounds CalculateBounds(Transform go)
        {
            Bounds b = new Bounds(go.position, Vector3.zero);
            UnityEngine.Object[] rList = go.GetComponentsInChildren(typeof(Renderer));
            foreach (Renderer r in rList)
            {
                b.Encapsulate(r.bounds);
            }
            return b;
        }

        public void LoadBlockParts(List<PBPartInfo> partsList,string configFile, int focusIndex = 0)
        {
            // This is only a reference check. If the caller passes the list already held, it is
            // kept; otherwise a copy is taken, so later edits to the caller's list do not change
            // the shown parts.
            if (mPbPartInfos != partsList)
            {
                mPbPartInfos.Clear();
                mPbPartInfos = new List<PBPartInfo>(partsList); 
            }
            PBCamManager.Instance.Init(mCamera,new PBCameraData(){ResultCameraPosOffset = new Vector3(0,1f,0)});
            mFocusIndex = focusIndex;
            mBlockPartsList.Clear();
            for (int i = 0; i < mPbPartInfos.Count; i++)
            {
                var blockInfo = mPbPartInfos[i];
                var prefabName = blockInfo.PrefabName;
                GameObject part = null;
                if (mBlockPartsPoolDic.ContainsKey(prefabName))
                {
                    part = mBlockPartsPoolDic[prefabName];
                }
                else
                {
                    part = PPObjLoader.LoadBlock(blockInfo.BlockInfo, mBlockParts);
                    part.name = prefabName;
                    part.transform.SetParent(mBlockParts, false);
                    mBlockPartsPoolDic[prefabName] = part;
                }
                part.transform.localEulerAngles = ROT_ORIGINAL;
                if (i == mFocusIndex)
                {
                    part.transform.localPosition = POS_ORIGINAL;
                }
                else
                {
                    part.transform.localPosition = Vector3.forward * 100;
                }
                part.transform.localScale = Vector3.one * mScale;
                mBlockPartsList.Add(part.transform);
            }
            // Indexes the focused part directly, so focusIndex must lie within partsList; an empty
            // list throws here.
            var bounds = this.CalculateBounds(mBlockPartsList[mFocusIndex].transform);
            mOriginalCamPos = bounds.center;
            PBCamManager.Instance.MoveToShowAll(bounds);
        }

        private void On_SwipeStart(Gesture gesture)
        {
        }

        private void On_Swipe(Gesture gesture)
        {
            
            // Angles between 45 and 135 or between -135 and -45 count as vertical swipes and tilt
            // the part about world forward by the vertical swipe distance. All other angles turn
            // it about world up by the horizontal distance. Both are scaled by the negative swipe
            // speed.
            float angle = gesture.GetSwipeOrDragAngle();
            if ((angle > 45 && angle < 135) || (angle > -135 && angle < -45))
            {
                mBlockPartsList[mFocusIndex].Rotate(Vector3.forward, gesture.swipeVector.y * mSpeed4Swipe, Space.World);
            }
            else
            {
                mBlockPartsList[mFocusIndex].Rotate(Vector3.up, gesture.swipeVector.x * mSpeed4Swipe, Space.World);
            }
        }

        private void On_SwipeEnd(Gesture gesture)
        {
        }

        public void ShowNextPart(bool isClickLeft, int nextFocusIndex)
        {
            mIsFinishMove = false;
            mFocusIndex = nextFocusIndex;
            var curBlockTrans = mBlockPartsList[mFocusIndex];
            // Assumes the previous focus is the neighbour on the side opposite the click: one
            // above the new index when isClickLeft is true, one below otherwise. nextFocusIndex
            // must therefore keep that neighbour inside the list.
            var lastBlockTrans = isClickLeft ? mBlockPartsList[mFocusIndex + 1] : mBlockPartsList[mFocusIndex - 1];
            // Example: a left click places the new part at POS_RIGHT while the old part slides to
            // POS_LEFT, both over 0.5 seconds in parallel through Join.
            curBlockTrans.localPosition = isClickLeft ? POS_RIGHT : POS_LEFT;

            Sequence mySequence = DOTween.Sequence();
            mySequence.Join(curBlockTrans.DOLocalMove(POS_ORIGINAL, DURATION_MOVE));
            mySequence.Join(lastBlockTrans.DOLocalMove(isClickLeft ? POS_LEFT : POS_RIGHT, DURATION_MOVE));
            mySequence.OnComplete(() => mIsFinishMove = true);
            mySequence.Play();

            var bounds = CalculateBounds(curBlockTrans);
            // The camera target keeps the original centre and takes the new part's size. The
            // bounds are measured before the tween moves the part, at its start position, so only
            // their size is used.
            var selectBounds = new Bounds()
            {
                center = mOriginalCamPos,
                size = bounds.size
            };
            PBCamManager.Instance.MoveToShowAll(selectBounds, false);
        }


        /// <summary>
        /// 获取当前骨骼的类别
        /// </summary>
        public PartType GetCurParticlesType
        {
            get
            {
                return PPBlockDB.Instance.GetLargeParticlesType(mBlockPartsList[mFocusIndex].name);
            }
        }

        public void SetBgColor(Color bgColor)
        {
            mCamera.backgroundColor = bgColor;
        }

        public PBPartDetail GetCurPartDetail
        {
            get
            {
                // Returns null for an index outside the loaded infos instead of throwing.
                if (mFocusIndex < 0 || mFocusIndex >= mPbPartInfos.Count)
                {
                    return null;
                }
                return mPbPartInfos[mFocusIndex].PartDetail;
            }
        }
    }
}
