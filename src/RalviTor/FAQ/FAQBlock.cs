/*
 * Builds and lays out the FAQ question list, and keeps an open answer's toggle reachable while the
 * list scrolls. The spread button fills Content with one copy of the FAQItem template for each
 * question in PTFAQCanvas, sizes the content, and reports the extra height upwards through an
 * UpdateView message. When an item opens or closes, it calls back by message into UpdateFAQItems,
 * which re-stacks the items using each one's current content height. After the list is spread,
 * Update compares the parent's scroll offset with a boundary for each item, and detaches a toggle
 * onto the main page or puts it back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RalviTor.FAQ {
    public class FAQBlock : MonoBehaviour {
        private RectTransform mContenRectTrans;
        private GameObject mFAQItemPrefab;
        private List<FAQItem> mFAQItemList = new List<FAQItem>();

        private bool mSpreadFAQItems;

        private RectTransform mCachedParentContent;

        private void Awake() {
            Transform btnSpreadTrans = transform.Find("BtnSpread");
            // The button hides itself before spreading, so it cannot be clicked again while
            // hidden.
            btnSpreadTrans.GetComponent<Button>().onClick.AddListener(() => {
                Debug.Log("BtnSpreadClick");
                btnSpreadTrans.gameObject.SetActive(false);
                SpreadFAQItems();
            });

            mContenRectTrans = transform.Find("Content").GetComponent<RectTransform>();
            mFAQItemPrefab = mContenRectTrans.Find("FAQItem").gameObject;

            // Update reads this parent rect's anchored y as the scroll offset.
            mCachedParentContent = transform.parent.GetComponent<RectTransform>();
            GetComponent<RectTransform>().anchoredPosition = PTFAQConst.Instance.FAQBlockPos;

            transform.Find("Title").GetComponent<Text>().text = PTFAQCanvas.Instance.Info.textConfig.FAQBlockTitle;
        }

        private void SpreadFAQItems() {
            mFAQItemList.Clear();

            List<PTFAQQuestionInfo> questionInfos = PTFAQCanvas.Instance.Info.questions;

            for (int index = 0; index < questionInfos.Count; index++) {
                GameObject targetGo = Instantiate(mFAQItemPrefab);
                targetGo.transform.SetParent(mContenRectTrans);
                targetGo.transform.localScale = Vector2.one;
                // Items stack downward in fixed steps. With a base of 50 and an item height of
                // 100, the item at index 2 sits at y = -250.
                targetGo.transform.GetComponent<RectTransform>().anchoredPosition =
                    -Vector2.up * (PTFAQConst.Instance.FAQItemPosYBase + index * PTFAQConst.Instance.FAQItemSizeHeight);
                targetGo.gameObject.SetActive(true);

                FAQItem faqItem = targetGo.GetComponent<FAQItem>();
                faqItem.QuestionText = questionInfos[index].content;
                faqItem.AnswerIndex = questionInfos[index].id;
                mFAQItemList.Add(faqItem);
            }

            // The extra height covers every collapsed item plus a fixed margin, and the content is
            // lowered by half of it. Five items of height 100 with a margin of 20 add 520 of
            // height and a drop of 260.
            float sizeYAddition = PTFAQConst.Instance.BaseFAQBlockAdditionHeight
                                  + PTFAQConst.Instance.FAQItemSizeHeight * questionInfos.Count;
            Vector2 sizeDelta = mContenRectTrans.sizeDelta;
            sizeDelta.y = PTFAQConst.Instance.AdditionSizeYBase + sizeYAddition;
            mContenRectTrans.sizeDelta = sizeDelta;

            Vector2 pos = mContenRectTrans.anchoredPosition;
            pos.y = PTFAQConst.Instance.AdditionPosYBase + sizeYAddition / -2;
            mContenRectTrans.anchoredPosition = pos;

            SendMessageUpwards("UpdateView", sizeYAddition);

            mSpreadFAQItems = true;
        }

        /// <summary>
        /// FAQItem reaches this method only by name through SendMessageUpwards, so renaming it
        /// breaks the relayout. Each item moves down by its own rect height plus its open content
        /// height.
        /// </summary>
        private void UpdateFAQItems() {
            float sizeYAddition = 0;

            float posY = -PTFAQConst.Instance.FAQItemPosYBase;
            for (int index = 0; index < mFAQItemList.Count; index++) {
                mFAQItemList[index].GetComponent<RectTransform>().anchoredPosition = Vector2.up * posY;
                posY += -mFAQItemList[index].GetComponent<RectTransform>().sizeDelta.y;
                posY += -mFAQItemList[index].ContentHeight;

                sizeYAddition += PTFAQConst.Instance.FAQItemSizeHeight;
                sizeYAddition += mFAQItemList[index].ContentHeight;
            }

            sizeYAddition = PTFAQConst.Instance.BaseFAQBlockAdditionHeight + sizeYAddition;

            Vector2 sizeDelta = mContenRectTrans.sizeDelta;
            sizeDelta.y = PTFAQConst.Instance.AdditionSizeYBase + sizeYAddition;
            mContenRectTrans.sizeDelta = sizeDelta;

            Vector2 pos = mContenRectTrans.anchoredPosition;
            pos.y = PTFAQConst.Instance.AdditionPosYBase + sizeYAddition / -2;
            mContenRectTrans.anchoredPosition = pos;

            SendMessageUpwards("UpdateView", sizeYAddition);
        }

        /// <summary>
        /// The main page is taken to be four levels above this block, so the hierarchy depth here
        /// must not change.
        /// </summary>
        private Transform mUIMainPageTrans {
            get { return transform.parent.parent.parent.parent; }
        }

        private void Update() {
            if (mSpreadFAQItems) {
                FAQItem faqItem;


                float posY = mCachedParentContent.anchoredPosition.y;

                // The boundary starts at the first item's floor and grows by each item's collapsed
                // height plus its open content. This gives every item its own threshold, in the
                // same units as the scroll offset.
                float floatInboundaryYBase = PTFAQConst.Instance.FAQItemFirstFloor;

                for (int index = 0; index < mFAQItemList.Count; index++) {
                    faqItem = mFAQItemList[index];

                    // Once the scroll passes an open item's threshold, its toggle moves under the
                    // main page at a fixed spot. Scrolled back below the threshold, the toggle
                    // returns to the item's top. Scrolled past the item's whole content, a
                    // floating toggle is parked at the item's bottom. The bottom check runs after
                    // the detach in the same frame, so it wins when both conditions hold.
                    if (faqItem.Spreading && posY > floatInboundaryYBase) {
                        Transform toggleTrans = faqItem.GetFloatToggle();
                        toggleTrans.SetParent(mUIMainPageTrans);
                        RectTransform toggleRect = toggleTrans.GetComponent<RectTransform>();
                        toggleRect.anchoredPosition = PTFAQConst.Instance.TogglePosInFAQItem;
                        faqItem.Floating = true;
                    }

                    if (faqItem.Spreading && posY < floatInboundaryYBase) {
                        faqItem.SetupToggleTop();
                    }

                    if (faqItem.Floating && posY > floatInboundaryYBase + faqItem.ContentHeight) {
                        faqItem.SetupToggleBottom();
                    }

                    floatInboundaryYBase += PTFAQConst.Instance.FAQItemSizeHeight + faqItem.ContentHeight;
                }
            }
        }
    }
}
