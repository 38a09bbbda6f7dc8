/*
 * Animates a ring of circles as a loading spinner. At Awake each circle gets a scale and alpha
 * from a fixed table, and a coroutine shifts which table entry each circle shows on every tick.
 * CirclePlay and CircleStop toggle the spinner object and the mCircleLoading flag, which OnEnable
 * reads to resume the animation.
 */
using RalviTor.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
namespace Mirenor.PaiBloks
{
    public class UILoadings : MonoBehaviour
    {
        /// <summary>
        /// 轮子转动loading
        /// </summary>
        [SerializeField] private GameObject mCircleLoadingGo;
        /// <summary>
        /// Circles in ring order; the count is read once in Awake, so entries added later are not
        /// animated.
        /// </summary>
        [SerializeField] private List<Transform> mCircleList = new List<Transform>();
        private float mRateSpeed;
        private bool mCircleLoading;
        private int mCircleCount;
        private List<CircleInfo> mCirCleInfoList;
        private List<Image> mCircleImgList;

        private void Awake()
        {
            mRateSpeed = 0.1f;
            mCircleCount = mCircleList.Count;
            mCirCleInfoList = new List<CircleInfo>();
            mCircleImgList = new List<Image>();
            // Both lists are filled by index from mCircleList, and the coroutine indexes all three
            // with the same i.
            InitCirCleImgList();
            InitCirCleInfoList();
        }

        private void OnEnable()
        {
            // Deactivation ends the coroutine and CirclePlay starts none while inactive: a wheel still loading turns again when shown.
            if (mCircleLoading == true)
            {
                StartCoroutine("CircleLoading");
            }
        }

        private void OnDestroy()
        {
            mCirCleInfoList.Clear();
            mCircleImgList.Clear();
            mCirCleInfoList = null;
            mCircleImgList = null;
            CircleStop();
        }

        private void InitCirCleInfoList()
        {
            for (int i = 0; i < mCircleCount; i++)
            {
                // Entry i shrinks by 0.1 and dims by 20/255 per step: entry 0 has scale 1 and
                // alpha 1, and entry 2 has scale 0.8 and alpha 215/255.
                mCirCleInfoList.Add(new CircleInfo(1.0f - i * 0.1f, (255.0f - 20.0f * i) / 255));
            }
        }

        private void InitCirCleImgList()
        {
            for (int i = 0; i < mCircleCount; i++)
            {
                mCircleImgList.Add(mCircleList[i].GetComponent<Image>());
            }
        }
        #region 圆圈 Loading
        IEnumerator CircleLoading()
        {
            yield return null;
            int index = 0;
            // Built once and reused on every pass, so later changes to mRateSpeed apply only after
            // a restart.
            WaitForSeconds waitSeconds = new WaitForSeconds(mRateSpeed);
            while (true)
            {
                // Stepping index down moves the pattern forward. With 8 circles, the first pass
                // gives index 7, so circle 1 reads entry 0 (the largest); the next pass gives
                // index 6, which puts entry 0 on circle 2.
                index = (index - 1 + mCircleCount) % mCircleCount;
                for (int i = 0; i < mCircleCount; i++)
                {
                    mCircleList[i].localScale = Vector3.one * mCirCleInfoList[(i + index) % mCircleCount].CircleScale;
                    mCircleImgList[i].color = new Color(1, 1, 1, mCirCleInfoList[(i + index) % mCircleCount].CircleAlpha);
                }
                yield return waitSeconds;
            }
        }

        public void CirclePlay()
        {
            // Shown even when already loading, so a call after the object was hidden still shows
            // it.
            mCircleLoadingGo.SetActive(true);
            if (mCircleLoading == true)
            {
                return;
            }

            mCircleLoading = true;

            // When inactive, the coroutine is left to OnEnable, which starts it from the flag.
            if (gameObject.activeInHierarchy == true)
            {
                StartCoroutine("CircleLoading");
            }
        }
        public void CircleStop()
        {
            mCircleLoadingGo.SetActive(false);
            if (mCircleLoading == false)
            {
                return;
            }
            mCircleLoading = false;
            StopCoroutine("CircleLoading");
        }
        #endregion
    }
}
