/*
 * Drives a scrollable help page of four collapsible answer panels. Start sets the content height
 * and fills the localised step texts. Each button then toggles its panel and passes a signed
 * height to OnBtnClick, which flips the button's arrow, resizes the content and its background,
 * and shifts the help block to match. Every change is relative, so the layout stays consistent
 * only while each open adds exactly what the matching close removes.
 */
using RalviTor.Framework;
using Mirenor.PaiBloks;
using System;
using UnityEngine;
using UnityEngine.UI;

public class QABlock : MonoBehaviour
{
    [SerializeField]
    private Button CellBtn;
    
    [SerializeField]
    private Button TireBtn;
    
    [SerializeField]
    private Button MainCtrBtn;
    
    [SerializeField]
    private Button RemoteBtn;
    
    [SerializeField]
    private Button QABtn;

    [SerializeField]
    private GameObject CellPanel;

    [SerializeField]
    private GameObject TirePanel;

    [SerializeField]
    private GameObject MainCtrPanel;

    [SerializeField]
    private GameObject RemoteCrtPanel;

    [SerializeField]
    private RectTransform ContentBg;

    [SerializeField]
    private RectTransform MainContent;

    [SerializeField]
    private Transform HelpBlock;

    [SerializeField]
    private Text FirstStepText;
    [SerializeField]
    private Text SecondStepText;
    [SerializeField]
    private Text RemoteCtrText;

    /// <summary>
    /// Height added when the cell panel opens and removed when it closes; the next three values
    /// work the same way for their panels. Opening the cell panel takes the content from 2200 to
    /// 3778, and closing it returns to 2200.
    /// </summary>
    private float mCellExplainY = 1578;
    private float mTireExplainY = 546;
    private float mMainCtrPanelH = 546;
    private float mRemoteCtrPanelH = 491;
    /// <summary>
    /// Content height with every panel hidden; a panel already active at start would have its
    /// height subtracted on its first click.
    /// </summary>
    private float mContentBeginY = 2200;

    void Start()
    {
        MainContent.sizeDelta = new Vector2(MainContent.sizeDelta.x, mContentBeginY);

        InitExplain();

        CellBtn.onClick.AddListener(delegate
        {
            // The panel is toggled first, so activeSelf already holds the new state: opening
            // yields a positive height and closing a negative one.
            CellPanel.SetActive(!CellPanel.activeSelf);
            OnBtnClick(CellBtn.transform, CellPanel.activeSelf ? mCellExplainY : -mCellExplainY);
        });

        TireBtn.onClick.AddListener(delegate
        {
            TirePanel.SetActive(!TirePanel.activeSelf);
            OnBtnClick(TireBtn.transform, TirePanel.activeSelf ? mTireExplainY : -mTireExplainY);
        });

        MainCtrBtn.onClick.AddListener(delegate
        {
            MainCtrPanel.SetActive(!MainCtrPanel.activeSelf);
            OnBtnClick(MainCtrBtn.transform, MainCtrPanel.activeSelf ? mMainCtrPanelH : -mMainCtrPanelH);
        });

        RemoteBtn.onClick.AddListener(delegate
        {
            RemoteCrtPanel.SetActive(!RemoteCrtPanel.activeSelf);
            OnBtnClick(RemoteBtn.transform, RemoteCrtPanel.activeSelf ? mRemoteCtrPanelH : -mRemoteCtrPanelH);
        });
        
        QABtn.onClick.AddListener(delegate{
            // This button has no panel, so zero only flips its arrow and leaves every size and
            // position unchanged.
            OnBtnClick(QABtn.transform, 0);
        });
    }

    private void OnBtnClick(Transform btn, float moveY)
    {
        // Every button needs a child named Arrow; negating its Y scale makes it point the other
        // way on each click.
        Transform arrow = btn.Find("Arrow");
        arrow.LocalScaleY(-arrow.localScale.y);

        MainContent.sizeDelta = new Vector2(MainContent.sizeDelta.x, MainContent.sizeDelta.y + moveY);

        ContentBg.sizeDelta = new Vector2(ContentBg.sizeDelta.x, ContentBg.sizeDelta.y + moveY);

        // The help block moves down by the amount the content grows, keeping it below the opened
        // panels; a negative amount moves it back up.
        HelpBlock.LocalPositionY(HelpBlock.localPosition.y - moveY);
    }

    private void InitExplain()
    {
        // Russian and Korean get smaller step text than English, and any other language keeps the
        // sizes set on the Text components.
        if (LanguageUtil.IsRussian || LanguageUtil.IsKorean)
        {
            FirstStepText.fontSize = 25;
            SecondStepText.fontSize = 25;

            FirstStepText.lineSpacing = 1f;
            SecondStepText.lineSpacing = 1f;

            RemoteCtrText.lineSpacing = 1;
            RemoteCtrText.fontSize = 30;

        }
        else if (LanguageUtil.IsEnglish) {
            FirstStepText.fontSize = 30;
            SecondStepText.fontSize = 30;

            FirstStepText.lineSpacing = 1;
            SecondStepText.lineSpacing = 1;

        }

        // The localised strings mark line breaks with && and are split into platform newlines
        // here.
        FirstStepText.text = GameDataModule.faq_question_before_text6.Replace("&&", Environment.NewLine);
        SecondStepText.text = GameDataModule.faq_question_before_text7.Replace("&&", Environment.NewLine);
        RemoteCtrText.text = GameDataModule.faq_question_before_text8.Replace("&&", Environment.NewLine);
    }
}
