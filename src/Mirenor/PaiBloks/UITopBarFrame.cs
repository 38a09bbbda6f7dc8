/*
 * A top bar whose back and device-info buttons report clicks to parent objects through the
 * ReceiveMsgFromChildPage message, with each click also sending a BUTTON sound message. Start
 * registers the back button with the Android back-key listener and OnDestroy pops it only after
 * that push, so the two calls stay paired.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using RalviTor.Framework;

namespace Mirenor.PaiBloks {
	public class UITopBarFrame : PTMonoBehaviour
	{
		[SerializeField]
		private Button mBtnBack;
		[SerializeField]
		private Button mBtnDeviceInfo;

		[SerializeField]
		private GameObject mShadowGo;

		private bool mPushed;

		protected override IManager mMgr {
			get {
				return PTUIManager.Instance;
			}
		}

		// Use this for initialization
		void Start () {
			// These lookups replace any serialized references, so the children must be named
			// BtnBack, BtnDeviceInfo and Shadow.
			mBtnBack =  transform.Find("BtnBack").GetComponent<Button>();
			mBtnDeviceInfo =  transform.Find("BtnDeviceInfo").GetComponent<Button>();
			mShadowGo =  transform.Find ("Shadow").gameObject;

			UnityAction callback = ()=>{
				SendMsg(new AudioSoundMsg("BUTTON"));
			};

			mBtnBack.RegOnClickEvent (delegate {
				SendMessageUpwards("ReceiveMsgFromChildPage", new object[]{"BtnBackClick"});
			}, callback, null);

			AndroidBackKeyListener.Instance.Push(name, mBtnBack.onClick);
			mPushed = true;

			mBtnDeviceInfo.RegOnClickEvent (delegate {
				SendMessageUpwards("ReceiveMsgFromChildPage", new object[]{"BtnDeviceInfoClick"});
			}, callback, null);
		}

		public void ShowShadow() {
			mShadowGo.SetActive(true);
		}

		public void HideShadow() {
			mShadowGo.SetActive(false);
		}

		void OnDestroy() {
			if (mPushed) {
				AndroidBackKeyListener.Instance.Pop ();
			}
		}
	}
}
