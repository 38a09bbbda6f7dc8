/*
 * Builds one car tile from a template hierarchy. Init looks up the child Button, its Image, Name
 * and ImgNew children and an optional LockButton, and does so only once. SetData fills the tile
 * and rebinds its click handlers each time it is called. UpdateLockView toggles the lock button,
 * and Russian names are wrapped by NewlineByStr before display.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
	public class CarListPageItem : MonoBehaviour {
		private Button mBtnItem;
		private Button mBtnLock;
		private RectTransform mBtnItemRect;
		private RawImage mCarImage;
		private Text mCarName;
		private GameObject mImgNew;

		private bool isInit;

		/// <summary>
		/// Awake and SetData both call Init, because SetData can run before Awake, for example on
		/// an instance that is still inactive. isInit makes the later call return at once.
		/// </summary>
		void Awake()
		{
			Init();
		}

		public void SetData(SkuCarItem info, Sprite btnSprite, Texture carTex, Action onBtnItemClick, Action onBtnLockClick = null, bool isResetRect = false)
		{
			Init();
			// Russian names get a smaller font and explicit line breaks. Other languages use the
			// name unchanged at size 25.
			if (LanguageUtil.IsRussian)
			{
				mCarName.fontSize = 15;
				mCarName.text = NewlineByStr(GameDataModule.GetTextByKey(info.NameTextKey));
			}
			else
			{
				mCarName.fontSize = 25;
				mCarName.text = GameDataModule.GetTextByKey(info.NameTextKey);
			}
			mImgNew.SetActive(info.New);


			mCarImage.texture = carTex;
			mBtnItem.image.sprite = btnSprite;
			// SetNativeSize sizes the button to its sprite. When isResetRect is set, the zero
			// sizeDelta below then overrides that size, so the order of these steps matters.
			mBtnItem.image.SetNativeSize();
			if (isResetRect)
			{
				mBtnItemRect.anchorMax = Vector2.one;
				mBtnItemRect.anchoredPosition3D = Vector3.zero;
				mBtnItemRect.sizeDelta = Vector2.zero;
			}

			// Listeners are removed first so that calling SetData again on the same tile replaces
			// its handlers instead of stacking them.
			mBtnItem.onClick.RemoveAllListeners();
			mBtnItem.onClick.AddListener(() => onBtnItemClick.InvokeGracefully());
			// LockButton is optional. Without it, onBtnLockClick is never bound.
			if (mBtnLock == null) return;
			mBtnLock.onClick.RemoveAllListeners();
			mBtnLock.onClick.AddListener(() => onBtnLockClick.InvokeGracefully());
		}

		public void UpdateLockView(bool isShow)
		{
			if (mBtnLock != null)
			{
				mBtnLock.gameObject.SetActive(isShow);
			}
		}

		/// <summary>
		/// Words are rejoined with a space after each one except the last. A running count of
		/// letters, spaces excluded, decides when a word gets a newline instead of a space.
		/// Example: a 12-letter word followed by a 10-letter word makes 22 &gt; 20, so a newline
		/// goes after the first word, and the count restarts empty instead of at the second word.
		/// </summary>
		private static string NewlineByStr(string name)
		{
			var retStr = string.Empty;
			var strArr = name.Split(' ');
			var cellStr = strArr[0];
			for (int i = 1; i < strArr.Length; i++)
			{
				cellStr += strArr[i];
				if (cellStr.Length > 20)
				{
					strArr[i - 1] += Environment.NewLine;
					cellStr = string.Empty;
				}
				else
				{
					strArr[i -1] += " ";
				}
			}
			return strArr.Aggregate(retStr, (current, item) => current + item);
		}

		// Purpose: 初始化
		private void Init()
		{
			if (isInit)return;
			mBtnItem = transform.Find("Button").GetComponent<Button>();
			mBtnItemRect = mBtnItem.GetComponent<RectTransform>();
			mCarImage = mBtnItem.transform.Find("Image").GetComponent<RawImage>();
			mCarName = mBtnItem.transform.Find("Name").GetComponent<Text>();
			mImgNew = mBtnItem.transform.Find("ImgNew").gameObject;
			Transform lockBtnTrans = transform.Find("LockButton");
			mBtnLock = lockBtnTrans == null ? null : lockBtnTrans.GetComponent<Button>();

			isInit = true;
		}
	}
}
