/*
 * StepMgr for the UI-play guide. It reads the step list from a GuideData JSON text asset and
 * creates each step prefab from the GuidePrefab bundle under Content, keeping one instance per
 * asset name. Closing a step only hides its instance, so returning to that step reuses it. When
 * the guide ends, it notifies GuideMgr and destroys the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using RalviTor.Framework;

public class UIPlayStepMgr : StepMgr
{
    private const string ABName = "GuidePrefab";

    #region 属性

    ResLoader mResLoader;

    private Transform mContent;

    private Button mBtnSkip;
    private Button mBtnPreStep;


    //Step 集合
    Dictionary<string, GameObject> mDictionary;

    #endregion

    protected override void OnInit()
    {
        mResLoader  = ResLoader.Allocate();
        mDictionary = new Dictionary<string, GameObject>();

        var tf = transform.Find("StepContent");

        // The skip and previous buttons and the Content parent are looked up under the StepContent
        // child.
        mBtnSkip = tf.Find("SkipButton").GetComponent<Button>();
        mBtnPreStep = tf.Find("PreStepButton").GetComponent<Button>();

        mContent = tf.transform.Find("Content");
        mBtnSkip.onClick.AddListener(OnBtnSkipClick);
        mBtnPreStep.onClick.AddListener(OnBtnPreStepClick);
    }

    private void OnDestroy()
    {
        // Returns the loader's resources when the panel is destroyed.
        mResLoader.Recycle2Cache();
        mResLoader = null;
    }

    #region StepMgr 抽象方法实现

    protected override void OnBeforeGuide()
    {
        Debug.Log(mGuideData.GuideName);
        foreach (var item in mStepInfos)
        {
            Debug.Log(item.ToString());
        }
    }

    protected override void OnRefresGuide()
    {
        // The previous-step button shows only from the second step on.
        mBtnPreStep.gameObject.SetActive(mCurIndex > 0);
    }

    protected override GuideData GetData()
    {
        var result = mResLoader.LoadSync<TextAsset>("GuideData");

        // JsonUtility fills the Serializable GuideName and Infos fields by name.
        return JsonUtility.FromJson<GuideData>(result.text);
    }

    protected override MiniStepBase LoadMiniStep(string assetName)
    {
        if (mDictionary.ContainsKey(assetName))
        {
            var temp = mDictionary[assetName];
            temp.SetActive(true);
            return temp.GetComponent<MiniStepBase>();
        }

        var prefab = mResLoader.LoadSync<GameObject>(ABName, assetName);
        var go = Instantiate(prefab);
        // Passing false keeps the prefab's local layout instead of its world position when it is
        // placed under Content.
        go.transform.SetParent(mContent, false);
        mDictionary.Add(assetName, go);
        return go.GetComponent<MiniStepBase>();
    }

    protected override void CloseStep(string assetName, GameObject stepObj)
    {
        if (mDictionary.ContainsKey(assetName))
            stepObj.SetActive(false);
        else
        {
            Debug.LogError("Doesn't exit in Dict");
            DestroyImmediate(stepObj);
        }
    }

    protected override void GuideOver()
    {
        Debug.Log("引导结束");
        // Marks the guide finished in GuideMgr, so later start events do not open it again.
        GuideMgr.Instance.CloseGuideUIPlay();
        Destroy(this.gameObject);
    }


    protected override void OnGUIView()
    {
        if (GUILayout.Button("跳过", GUILayout.Width(300), GUILayout.Height(100)))
        {
            OnBtnSkipClick();
        }
    }
    #endregion

    private void OnBtnSkipClick()
    {
        PlaySound("BUTTON");
        SkipGuide();
    }

    private void OnBtnPreStepClick()
    {
        PlaySound("BUTTON");
        TriggerPreGuide();
    }

    private void PlaySound(string name = "BUTTON") {
        if (string.IsNullOrEmpty(name))
            return;

        PTUIManager.Instance.SendMsg(new AudioVoiceMsg(name));
    }
}
