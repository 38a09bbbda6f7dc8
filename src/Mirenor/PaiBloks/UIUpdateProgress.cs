/*
 * Animates the loading bar toward a target that callers set. A coroutine started in Start steps
 * the slider by m_progressSpeed about 30 times a second until the bar reaches 1, then calls
 * onFinish once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

namespace Mirenor.PaiBloks
{
    public class UIUpdateProgress : MonoBehaviour
    {

        public Slider ProgressSlider;
        public Text PercentText;
        public Text ResultText;
        public Action onFinish;
        float m_targetValue;

        const byte STATE_PRPOGRESS = 0;//进度条状态
        const byte STATE_FINISH = 1;   //进度条完成
        byte m_state = STATE_PRPOGRESS; //默认进度条
        float m_progressSpeed = 0.01f; // 进度条速度

        void Start()
        {
            StartCoroutine(FinishProgress());
        }

        void SetProgressValue(float value)
        {
            ProgressSlider.value = value;
            // Shows whole percent, truncated: 0.657 shows as 65%.
            PercentText.text = string.Format("{0}{1}", (int)(value * 100), "%");
        }

        public void SetResultText(string msg)
        {
            ResultText.text = msg;
        }

        /// <summary>
        /// The speed is the gap divided by 30 steps, so with time 0 the bar closes it in about one
        /// second: from 0.3 to 0.65, each step adds about 0.0117. A non-zero time multiplies that
        /// step.
        /// </summary>
        public void SetProgressTargetValue(float value, float time = 0)
        {
            m_targetValue = value;
            if (time != 0)
            {
                m_progressSpeed = (value - ProgressSlider.value) / 30 * time;
            }
            else {
                m_progressSpeed = (value - ProgressSlider.value) / 30;
            }
        }
      
        IEnumerator FinishProgress()
        {
            while (m_state == STATE_PRPOGRESS)
            {
                // The bar only moves up; a target below the current value leaves it in place.
                if (ProgressSlider.value < m_targetValue)
                {
                    SetProgressValue(ProgressSlider.value + m_progressSpeed);
                }
                // Only a full bar ends the loop, so onFinish never runs while targets stay below
                // 1.
                if (ProgressSlider.value >= 1.0f)
                {
                    SetProgressValue(1.0f);
                    m_state = STATE_FINISH;
                }
                yield return new WaitForSeconds(0.033333334f);/**1/30 = 0.033333334 30为找的最接近帧率的数值*/
            }

            if (onFinish != null)
            {
                onFinish();
            }

        }


    }
}
