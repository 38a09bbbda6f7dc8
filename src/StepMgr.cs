/*
 * Base that runs a guide as a sequence of step objects. Init sets up the canvas scaler, gets the
 * GuideData from the subclass and shows the step at mCurIndex. Each step gets TriggerNextGudie as
 * its completion callback, so finishing a step advances the index until GuideOver runs after the
 * last step.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public abstract class StepMgr : MonoBehaviour
{
    protected List<StepInfo> mStepInfos
    {
        get
        {
            return mGuideData.Infos;
        }
    }

    protected GuideData mGuideData;
    protected int mCurIndex = 0;

    private CanvasScaler mCanvasScaler;

    private MiniStepBase mCurStepBase;
    private bool mIsInit = false;


    void Awake()
    {
        InitData();
    }

    void OnGUI()
    {
    }

    public void Init(Vector2 resolution, float canvasWeight)
    {
        InitData();

        mCanvasScaler.referenceResolution = resolution;
        mCanvasScaler.matchWidthOrHeight = canvasWeight;

        mGuideData = GetData();

        OnBeforeGuide();

        // The step list must not be empty, because StartGuide indexes it at mCurIndex.
        StartGuide();
    }

    public void ReplayGuide()
    {
        mCurIndex = 0;
        StartGuide();
    }

    public void SkipGuide()
    {
        mCurIndex = 0;
        // The current step is dropped without CloseStep, which leaves its cleanup to GuideOver.
        mCurStepBase = null;
        GuideOver();
    }

    public void TriggerPreGuide()
    {
        if (mCurIndex <= 0)
            return;

        mCurIndex--;

        DoGuide(mStepInfos[mCurIndex]);
    }


    protected virtual void OnInit() { }
    protected virtual void OnBeforeGuide() { }
    protected virtual void OnRefresGuide() { }
    protected virtual void OnGUIView() { }
    protected abstract GuideData GetData();
    protected abstract MiniStepBase LoadMiniStep(string assetName);
    protected abstract void CloseStep(string assetName, GameObject stepObj);
    protected abstract void GuideOver();


    #region Guide 操作相关

    private void StartGuide()
    {
        DoGuide(mStepInfos[mCurIndex]);
    }

    private void DoGuide(StepInfo info)
    {
        // The previous step is closed before the next one loads, because LoadMiniStep can return
        // the same cached object when two steps share an AssetName. Closing it afterwards would
        // hide the step just shown.
        ClearStepGuide();

        mCurStepBase = LoadMiniStep(info.AssetName);

        mCurStepBase.SetData(info, TriggerNextGudie);
        OnRefresGuide();
    }

    private void TriggerNextGudie()
    {
        mCurIndex++;

        // For example, with 3 steps, finishing index 2 makes the index 3 and ends the guide.
        if (mCurIndex >= mStepInfos.Count)
        {
            GuideOver();
        }
        else
        {
            DoGuide(mStepInfos[mCurIndex]);
        }
    }

    private void ClearStepGuide()
    {
        if (mCurStepBase != null)
        {
            CloseStep(mCurStepBase.StepInfo.AssetName, mCurStepBase.gameObject);
            mCurStepBase = null;
        }
    }

    #endregion

    void InitData()
    {
        if(mIsInit)
            return;

        mCanvasScaler = this.GetComponent<CanvasScaler>();
        OnInit();

        mIsInit = true;
    }
}
