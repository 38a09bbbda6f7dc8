/*
 * Runs the QR-code scan screen: it instantiates a ScanQRCode scanner, receives each decoded string
 * in OnScanCompleteCallback, and turns the link's id parameter into SKU activation. A numeric id
 * is checked against SkuConfig on the device and unlocked at once. Any other id is posted to the
 * QR-code server, and the SKU list it returns is activated as a group. Photos picked from the
 * album go back into the same scanner, and mHasClickImagePicker allows only one pick at a time.
 * Failure paths show the error panel and close the loading circle, and OnClose tears down the
 * scanner, the picker and the loaded assets.
 */
using DG.Tweening;
using LitJson;
using RalviTor.Framework;
using RalviTor.Utils.PTImgPicker;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mirenor.PaiBloks {

    public class UIScanMenu : PTUIBehaviour {
       
        /// <summary>
        /// Owns the assets loaded for this screen; OnClose returns them to the cache.
        /// </summary>
        private ResLoader mResLoader = ResLoader.Allocate();
        private ScanQRCode mScanQRCode;
        /// <summary>
        /// Set when the album picker opens. It is cleared when a pick fails or returns no texture,
        /// or when BtnAgain is tapped. While it is set, BtnAlbum does nothing.
        /// </summary>
        private bool mHasClickImagePicker;
        /// <summary>
        /// Endpoint used by PostQRCode, read from QRCodeUrlConfig during InitUI.
        /// </summary>
        private string mQRCodeUrl;

        #region UI Component
        [SerializeField] public Button BtnBack;
        [SerializeField] public Button BtnAlbum;
        [SerializeField] public Image Line;
        [SerializeField] public RectTransform UIBadNet;
        [SerializeField] public RectTransform ScanErrorQRCPanel;
        [SerializeField] public Text NotContainText;
        [SerializeField] public RectTransform ErrorText;
        [SerializeField] public Button BtnAgain;
        [SerializeField] public Image Bg;
        #endregion

        protected override void InitUI(IUIData uiData = null)
        {
            SendMsg(new AudioMusicMsg("BGM"));

            // The URL must be set before any non-numeric scan result reaches PostQRCode.
            InitQRCodeUrl();

            GameObject scanMenuObj = mResLoader.LoadSync<GameObject>("ScanMenu");
            // The scanner lives on its own instantiated object, and its detection results come
            // back through OnScanCompleteCallback.
            mScanQRCode = GameObject.Instantiate<GameObject>(scanMenuObj).GetComponent<ScanQRCode>();
            mScanQRCode.SetDetectCompleteCallback(OnScanCompleteCallback);

            //默认隐藏
            ScanErrorQRCPanel.Hide();

            if (FunctionHelper.CheckAndAddCameraPermission())
            {
                // With camera permission, the scan line tweens to local Y -223 over 2 seconds and
                // repeats without end (-1 loops). Without permission only the background is shown
                // and no animation runs.
                Line.transform.DOLocalMoveY(-223, 2).SetLoops(-1).Play();
                Bg.Hide();
            }
            else
            {
                Bg.Show();
            }

            this.RegisterEvent<UIScanMenuEvent>(UIScanMenuEvent.OpenScan);

        }

        /// <summary>
        /// Example: a result whose id parameter is 1203 takes the local SkuConfig path, an id such
        /// as ab12 is not numeric and goes to PostQRCode, and a result with no id shows the error
        /// panel.
        /// </summary>
        private void OnScanCompleteCallback(string scanResult)
        {
            Dictionary<string, string> paras = NetWorkUtil.GetUrlParas(scanResult);
            string skuId = "-1";
            // When the URL has no id key, TryGetValue sets skuId to null, and the check below
            // sends that case to the error panel just like -1.
            paras.TryGetValue("id", out skuId);

            Debug.Log(skuId);

            if (!string.IsNullOrEmpty(skuId) && skuId != "-1")
            {
                if (StringHelper.isNumberic(skuId))
                {
                    int idValue = int.Parse(skuId);

                    SkuConfig cfg = ConfigManager.Instance.GetConfig<SkuConfig>();
                    SkuItem skuItem = cfg.GetItemBySkuId(idValue);

                    int skuIdValue = 0;
                    if (skuItem != null)
                    {
                        skuIdValue = cfg.GetItemBySkuId(idValue).ID;
                        // Activation and menu selection both use the scanned id. The screen switch
                        // is delayed inside GotoUnlok.
                        SendMsg(new ActivatedSKUBySKUIDMsg(idValue));
                        SendMsg(new UpdateSKUMenuSelectedSkuIdMsg(idValue));

                        StartCoroutine(GotoUnlok(idValue));
                    }
                    else
                    {
                        // A numeric id that SkuConfig does not know counts as an invalid code.
                        OpenScanErrorPanle();
                    }
                }
                else
                {
                    StartCoroutine(PostQRCode(skuId));
                }
            }
            else
            {
                OpenScanErrorPanle();

                // The circle is started only if it is not already running, so the close animation
                // sent next always acts on a running circle.
                if (!UIMaskLoadingPanel.CircleLoading)
                {
                    this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleLoading);
                }
                this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleCloseAmi);
            }
        }

        /// <summary>
        /// Shows the bad-network notice for 1.5 seconds; it is started alongside the error panel
        /// when the server request fails.
        /// </summary>
        IEnumerator BadNet()
        {
            UIBadNet.gameObject.Show();
            yield return new WaitForSeconds(1.5f);
            UIBadNet.gameObject.Hide();
        }

        /// <summary>
        /// Waits for two end-of-frame points, reports all activated SKUs, swaps this screen for
        /// UICarUnlock with the scanned id, and then closes the loading circle.
        /// </summary>
        IEnumerator GotoUnlok(int skuId)
        {
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();

            StartPosDeviceActiveSku();

            PTUIManager.Instance.CloseUI<UIScanMenu>();
            PTUIManager.Instance.OpenUI<UICarUnlock>(0, new UICarUnlockData() { skuId = skuId });

            if (!UIMaskLoadingPanel.CircleLoading)
            {
                this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleLoading);
            }
            this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleCloseAmi);
        }


        /// <summary>
        /// Runs the same steps as GotoUnlok for a code the server resolved. Because one code can
        /// map to several SKUs, it opens UISKUMenu marked as coming from this screen instead of a
        /// single unlock view.
        /// </summary>
        IEnumerator GotoUnlokByQRCode()
        {
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();

            StartPosDeviceActiveSku();

            PTUIManager.Instance.CloseUI<UIScanMenu>();

            if (!UIMaskLoadingPanel.CircleLoading)
            {
                this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleLoading);
            }
            this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleCloseAmi);
            PTUIManager.Instance.OpenUI<UISKUMenu>(0, new UISKUMenuData() { FromUI = UIFrom.UIScanMenu });
        }


        /// <summary>
        /// The camera-permission-granted message reaches this screen but causes no action here.
        /// </summary>
        protected override void ProcessMsg(int key, PTMsg msg)
        {
            switch(key)
            {
                case GameConstDefine.PermissionCameraOpenGranted:
                    break;
            }
        }

        protected override void RegisterUIEvent()
        {
            // Shared click sound, passed with every button handler below.
            UnityAction _audioClickEvent = () => {
                SendMsg(new AudioSoundMsg("BUTTON"));
            };

            // 返回
            BtnBack.RegOnClickEvent(() => {
                PTUIManager.Instance.CloseUI<UIScanMenu>();
                PTUIManager.Instance.OpenUI<UISKUMenu>();
            }, _audioClickEvent);
            // The Android back key fires the same onClick as BtnBack. The entry pushed under this
            // panel's name is popped in OnClose.
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Push(this.name, BtnBack.onClick);
            //重新扫描按钮
            BtnAgain.RegOnClickEvent(() => {
                ScanErrorQRCPanel.Hide();
                // Restarts camera scanning and clears the picker flag so the album can be opened
                // again.
                mScanQRCode.StartScan();
                mHasClickImagePicker = false;
            }, _audioClickEvent);
            BtnAlbum.RegOnClickEvent(() => {
                this.SendMsg(new DataCollectionBeginPageMsg() { PageName = "添加-本地识别" });
                // In the editor a tap only records the page-begin event, and no picker is shown.
                if (PlatformHelper.IsEditor)
                {
                    return;
                }

                // Ignores repeat taps while a pick is still pending.
                if (mHasClickImagePicker)
                {
                    return;
                }

                // Without album permission the flag stays false, so a later tap can try again.
                if(!FunctionHelper.CheckAndAddAlbumPermission())
                { return; }

                mHasClickImagePicker = true;
                PTImagePicker.Instance.Show();

                // The loading circle stays up until OnPickPhotoCallback or the error panel closes
                // it.
                this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleLoading);

                SendMsg(new PTMsg((int)MsgDefine.Umeng_ClickImgPicker));
            }, _audioClickEvent);

            // Both callbacks are set on the shared picker instance and replace any handlers set
            // before.
            PTImagePicker.Instance.PickCompleted = OnPickComplete;
            PTImagePicker.Instance.PickFailed = OnPickFailed;
        }

        private void OnPickComplete(string path)
        {
            // Loads the chosen file as a texture and passes it to OnPickPhotoCallback.
            PTImagePicker.Instance.LoadPickedImage(path, OnPickPhotoCallback);
        }

        private void OnPickFailed(string msg)
        {
            // A failed pick takes the same path as a pick that yields no texture.
            OnPickPhotoCallback(null);
        }

        IEnumerator GotoImagePicker()
        {
            // Opens the picker after waiting for the end of the current frame.
            yield return new WaitForEndOfFrame();
            PTImagePicker.Instance.Show();
        }


        /// <summary>
        /// Ends the album page event and restores the music. A null texture resets the picker flag
        /// and closes the loading circle; any other texture goes to the scanner for decoding.
        /// </summary>
        private void OnPickPhotoCallback(Texture2D tex)
        {
            this.SendMsg(new DataCollectionEndPageMsg() { PageName = "添加-本地识别" });
            SendMsg(new AudioMusicMsg("BGM"));
            if (tex == null)
            {
                Log.I("OnPickPhotoCallback tex is null!!!");
                mHasClickImagePicker = false;
                if (!UIMaskLoadingPanel.CircleLoading)
                {
                    this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleLoading);
                }
                this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleCloseAmi);
            }
            else
            {
                Log.I("OnPickPhotoCallback tex is not null!!!");
                mScanQRCode.OnPhotoSelected(tex);
            }
        }

        /// <summary>
        /// Picks one message: a newer app version comes first, then newer resources, and otherwise
        /// the generic error text. It then shows the panel and closes the loading circle.
        /// </summary>
        private void OpenScanErrorPanle()
        {
            if (GameDataModule.AppStoreHasNew)
            {
                this.NotContainText.text = GameDataModule.GetTextByKey("VersionIsTooLow");
                this.NotContainText.Show();
            }
            else if (GameDataModule.ResHasNew)
            {
                this.NotContainText.text = GameDataModule.GetTextByKey("ResourcesAreOverdue");
                this.NotContainText.Show();
            }
            else
            {
                this.ErrorText.Show();
            }
            ScanErrorQRCPanel.Show();
            this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleCloseAmi);
        }

        private void InitQRCodeUrl()
        {
            QRCodeUrlConfig config = ConfigManager.Instance.GetConfig<QRCodeUrlConfig>();
            mQRCodeUrl = config.GetUrl();
        }

        /// <summary>
        /// 用户成功激活SKU
        /// </summary>
        private void StartPosDeviceActiveSku()
        {
            // Reports every SKU code in the activated list, not only the one just scanned.
            List<int> skus = SKUManager.Instance.ActivedSkuList.Select(t => t.SKUCode).ToList();

            foreach (int id in skus)
            {
                Debug.Log(id);
            }

            PostDeviceActiveSku(skus);
        }

        private void PostDeviceActiveSku(List<int> skuIds)
        {

            string url = NetworkDataModule.GetPostDeviceActiveSku(skuIds);

            // Sends the report as a request built from a URL that NetworkDataModule returns; the
            // response text is only logged.
            PTMonoSingleton<WWWHelper>.Instance.WWWGetText(url, 3.0f, (s) =>
            {
                Debug.Log("2222=>>>>>" + s);
            });
        }
        /// <summary>
        /// Posts the scanned code with the device id and activates every SKU in the reply, but only
        /// if every one of them is in SkuConfig.
        /// </summary>
        IEnumerator PostQRCode(string qrcode)
        {
            int qrcodeSkuId = 0;
            SkuConfig cfg = ConfigManager.Instance.GetConfig<SkuConfig>();
            JsonData data = new JsonData();
            data["qrcode"] = qrcode;
            // The JSON body has two fields: the raw code and the device id.
            data["deviceID"] = RalviTor.PTUGame.Instance.PTDeviceId;
            byte[] postBytes = Encoding.Default.GetBytes(data.ToJson());

            Dictionary<string, string> header = new Dictionary<string, string>();

            header["Content-Type"] = "application/json";
            // The signature is computed from the code and the exact body bytes, so both must be
            // final before this line.
            header.Add("sigin", PTMonoSingleton<WWWHelper>.Instance.Sigin(qrcode, postBytes));
            WWW www = new WWW(mQRCodeUrl, postBytes, header);
            yield return www;

            // A transport error and a response that parses to null are both treated as a failed
            // request.
            QrcodeReturn mQrcodeReturn = string.IsNullOrEmpty(www.error) ? JsonMapper.ToObject<QrcodeReturn>(www.text) : null;
            www.Dispose();
            if (mQrcodeReturn == null) { StartCoroutine(BadNet()); OpenScanErrorPanle(); yield break; }

            // Success needs both erro_code and error_code to be zero; any other value shows the
            // error panel.
            if(mQrcodeReturn.erro_code == 0 && mQrcodeReturn.error_code == 0)
            {
                List<int> qrSkuList = new List<int>();
                //一个二维码可以对应多个积木

                for (int i = 0; i < mQrcodeReturn.skus.Count; i++)
                {
                    try
                    {
                        qrcodeSkuId = System.Convert.ToInt32(mQrcodeReturn.skus[i]);
                    }
                    catch (Exception)
                    {

                    }
                   
                    // One unknown SKU rejects the whole code: the list is cleared and the loop
                    // stops, so nothing is activated. Example: skus 101 and 999, where only 101 is
                    // configured, give the error panel and no activation.
                    SkuItem skuItem = cfg.GetItemBySkuId(qrcodeSkuId);
                    if (skuItem == null)
                    {
                        OpenScanErrorPanle();
                        qrSkuList.Clear();
                        break;
                    }
                    qrSkuList.Add(qrcodeSkuId);
                }

                // With an empty skus array the list stays empty, so neither activation nor the
                // error panel happens.
                if (qrSkuList.IsNotNull() && qrSkuList.Count > 0)
                {
                    this.SendMsg(new ActivatedQRCSKUMsg(qrSkuList));
                    StartCoroutine(GotoUnlokByQRCode());
                }
            }
            else
            {
                OpenScanErrorPanle();
            }

            yield break;
        }

        #region UMeng
        protected override void OnShow()
        {
            SendMsg(new DataCollectionBeginPageMsg() { PageName = "添加-扫码" });
        }
        #endregion

        protected override void OnClose()
        {
            // Undoes the back-key push from RegisterUIEvent, closes the loading circle, shuts the
            // scanner and picker, and releases the loaded assets.
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Pop();
            this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.CloseCircleLoading);
            mScanQRCode.GoToClose();
            PTImagePicker.Instance.Dispose();
            mResLoader.Recycle2Cache();
            mScanQRCode = null;
            SendMsg(new DataCollectionEndPageMsg() { PageName = "添加-扫码" });
        }
    }
}
