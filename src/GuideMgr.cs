/*
 * Singleton manager that opens the UI-play guide panel when the StartUIPlayGuide event arrives,
 * unless CommonDataManager already records the guide as finished. The panel's StepMgr later calls
 * CloseGuideUIPlay to set that flag, so the guide keeps appearing until it has been completed or
 * skipped once.
 */
using UnityEngine;
using RalviTor.Framework;
using Mirenor.PaiBloks;
using RalviTor.Core;

/// <summary>
/// 引导管理器
/// </summary>
[PTMonoSingletonPath("[Game]/GuideMgr")]
public class GuideMgr : PTMgrBehaviour, ISingleton
{
    private ResLoader mResLoader;

    protected override int MgrId
    {
        get
        {
            return 36000;
        }
    }

    public static GuideMgr Instance
    {
        get
        {
            return PTMonoSingletonProperty<GuideMgr>.Instance;
        }

    }

    // Getting Instance makes the manager, whose OnSingletonInit registers the guide event; nothing more to do.
    public void Init()
    {
    }

    public void OnSingletonInit()
    {
        RegisterEvent(GuideEvent.StartUIPlayGuide);
        // The loader is created here, so StartGuideUIPlay depends on this init having run before
        // the first event.
        mResLoader = ResLoader.Allocate();

    }

    protected override void ProcessMsg(int eventId, PTMsg msg)
    {
        switch(eventId)
        {
            case (int)Mirenor.PaiBloks.GuideEvent.StartUIPlayGuide:
                this.StartGuideUIPlay();
                break;
        }
    }

    private void StartGuideUIPlay()
    {
        if (RalviTor.Framework.PTSingleton<CommonDataManager>.Instance.GetGuideUIPlayOver())
            return;

        var prefab = mResLoader.LoadSync<GameObject>("GuideUIPlayPanel");
        var go = GameObject.Instantiate(prefab);
        var ui = go.GetComponent<UIPlayStepMgr>();
        // The panel's CanvasScaler gets 1280x720 as its reference resolution, and its match weight
        // follows the current UI manager setting.
        ui.Init(new Vector2(1280, 720), PTUIManager.Instance.GetCurMatchOrHeight());
    }

    public void CloseGuideUIPlay()
    {
        Debug.Log("Close");
        RalviTor.Framework.PTSingleton<CommonDataManager>.Instance.SetGuideUIPlayOver();
    }
}
