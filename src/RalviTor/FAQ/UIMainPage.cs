/*
 * Sizes the main page's scroll content and shows or hides the page. Awake takes the content from
 * the child Scroll View, replacing any serialized reference. It then sets the content height to
 * the base height plus an extra amount, which is zero at start.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RalviTor.FAQ
{
	public class UIMainPage: UnityEngine.MonoBehaviour
	{
		[SerializeField]
		private ScrollRect mScrollRect;
		[SerializeField]
		private RectTransform mScrollViewContent; 

		void Awake() {
			mScrollViewContent = transform.Find ("Scroll View").GetComponent<ScrollRect> ().content;
			UpdateView (0);
		}

		private void UpdateView(float additionHeight) {
			//先更新scrollveiwContent的高度
			Vector2 s = mScrollViewContent.sizeDelta;
			s.y = PTFAQConst.Instance.BaseScrollContentHeight + additionHeight;
			mScrollViewContent.sizeDelta = s;
		}

		public void Show() {
			gameObject.SetActive(true);
		}

		public void Hide() {
			gameObject.SetActive(false);
		}
	}
}
