/*
 * Builds one clickable point view per PBPointInfo by cloning a template child, and passes clicks
 * and highlight events from those views on to listeners. InitPoints must be called first: it hides
 * the object when the list is empty; otherwise it runs a one-time Init that takes child 0 as the
 * template and prepares the SpinePlayer with the first info's asset name, then rebuilds the views.
 * Click listeners sit in one delegate that every point invokes, so they keep working across
 * rebuilds. Highlight listeners are attached to each existing point directly, so they reach only
 * the points present when they are registered.
 */
using System.Collections.Generic;
using Mirenor.PaiBloks.Common;
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class KeyPointMgr : MonoBehaviour
    {
        private GameObject mPointPrefab;

        private List<PBPointInfo> mPointInfos = new List<PBPointInfo>();

        private int mMaxStepCount;

        private List<KeyPoint> mKeyPoints = new List<KeyPoint>();

        private System.Action<PBPointInfo> OnPointClick;

        private SpinePlayer mSpinePlayer;

        private bool isInit;


        public void InitPoints(List<PBPointInfo> pointInfos, int maxStepCount)
        {
            // A null or empty list hides the whole object and leaves the earlier points and infos
            // in place.
            if (pointInfos == null || pointInfos.Count <= 0)
            {
                gameObject.SetActive(false);
                return;
            }

            gameObject.SetActive(true);
            Debug.Log(pointInfos[0].SpriteAnimInfo);
            // Init runs only once, so the SpinePlayer keeps the asset name from the first call
            // even if a later first info names a different asset.
            Init(pointInfos[0].SpriteAnimInfo.AssetName);
            mPointInfos = pointInfos;
            mMaxStepCount = maxStepCount;
            CreatePoints();
        }

        public void RegisterKeyPointClick(System.Action<PBPointInfo> onPointClick)
        {
            OnPointClick += onPointClick;
        }

        public void UnRegisterKeyPointClick(System.Action<PBPointInfo> onPointClick)
        {
            if (onPointClick != null)
            {
                OnPointClick -= onPointClick;
            }
        }

        /// <summary>
        /// Handlers are attached only to points that already exist; points built by a later
        /// InitPoints do not receive them.
        /// </summary>
        public void RegisterPoint2HighlightStateEvent(System.Action<PBPointInfo> onPointClick)
        {
            foreach (var point in mKeyPoints)
            {
                point.On2HilightState += onPointClick;
            }
        }

        public void UnRegisterPoint2HighlightStateEvent(System.Action<PBPointInfo> onPointClick)
        {
            foreach (var point in mKeyPoints)
            {
                point.On2HilightState -= onPointClick;
            }
        }

        public void PlayAnimation(PBPointIntro spriteAnimInfo)
        {
            PlaySound(spriteAnimInfo.AudioName);
            mSpinePlayer.Play(spriteAnimInfo.AnimName, 
                ()=>
                {
                    Debug.Log("Complete!!!");
                }
                );
        }

        /// <summary>
        /// Each point works out its own view from the shared step index.
        /// </summary>
        public void CheckPointState(int index)
        {
            foreach (var point in mKeyPoints)
            {
                point.UpdatePointView(index);
            }
        }

        /// <summary>
        /// Drops every click listener and destroys the point views that were created.
        /// </summary>
        private void OnDestroy()
        {
            OnPointClick = null;
            ClearData();
        }

        private void CreatePoints()
        {
            // Destroys the views from a previous call so that repeated InitPoints calls do not
            // pile up points.
            ClearData();

            var len = mPointInfos.Count;

            for (int i = 0; i < len; i++)
            {
                // On the first build the template is still active; from the second build it is
                // inactive, which is why each clone is activated explicitly.
                var obj = Instantiate(mPointPrefab,transform,false);
                obj.SetActive(true);

                var point = obj.GetComponent<KeyPoint>();
                Debug.Log("==>>>>>" + mPointInfos[i].StepIndex);
                // The lambda reads OnPointClick at click time, so listeners registered after the
                // points are built are still reached.
                point.UpdateSliderView(mPointInfos[i], mMaxStepCount,
                    info =>OnPointClick.InvokeSafely(info));
                
                mKeyPoints.Add(point);
            }

            // Hides the template after cloning so it does not show as an extra point.
            mPointPrefab.SetActive(false);
        }

        private void Init(string assetName)
        {
            if (isInit)
            {
                return;
            }

            // Child 0 must be the point template and must carry a KeyPoint component; a
            // SpinePlayer must be found on this object or its children.
            mPointPrefab = transform.GetChild(0).gameObject;
            mSpinePlayer = GetComponentInChildren<SpinePlayer>();
            mSpinePlayer.Init(assetName);

            isInit = true;
        }

        private void ClearData()
        {
            if (mKeyPoints.Count > 0)
            {
                foreach (var point in mKeyPoints)
                {
                    DestroyImmediate(point.gameObject);
                }
                mKeyPoints.Clear();
            }
        }

        /// <summary>
        /// Sends an audio message through the UI manager; a null or empty name sends nothing, and a
        /// call with no argument uses the default name.
        /// </summary>
        private void PlaySound(string name = "BUTTON")
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            PTUIManager.Instance.SendMsg(new AudioVoiceMsg(name));
        }
    }
}
