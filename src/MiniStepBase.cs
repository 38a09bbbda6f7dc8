/*
 * Base for a single guide step object. It initializes once, takes its StepInfo and a completion
 * callback from StepMgr, and refreshes each time it is shown.
 */
using UnityEngine;
using System;

public abstract class MiniStepBase : MonoBehaviour
{

    protected StepMgr mStepMgr
    {
        get
        {
            return this.GetComponentInParent<StepMgr>();
        }
    }

    protected StepInfo mStepInfo;
    public StepInfo StepInfo{ get { return mStepInfo;} }

    protected Action OnStepOver;

    private bool mIsInit = false;

    void Awake()
    {
        Init();
    }

    void OnDestroy()
    {
        OnStepOver = null;
        BeforeDestroy();
    }

    protected virtual void OnInit(){}
    protected virtual void OnRefresh() { }
    protected virtual void BeforeDestroy() { }

    public void SetData(StepInfo info, System.Action onStepOver)
    {
        // Init also runs here because SetData can arrive before Awake, for example on an inactive
        // object. The mIsInit guard limits OnInit to one call.
        Init();

        mStepInfo = info;
        OnStepOver = onStepOver;

        OnRefresh();
    }

    private void Init()
    {
        if (mIsInit)
            return;

        OnInit();
        mIsInit = true;
    }
}
