/*
 * A startup step that brings up app services in a fixed order. It runs one queued action per
 * OnExecute call and marks itself finished when the queue is empty. Order matters where a step
 * reads an earlier one: the language manager is initialised from the I18nConfig that
 * ConfigManager.Load reads first.
 */
using RalviTor.Core;
using RalviTor.Localize;
using ProtoBuf.Meta;
using RalviTor.Framework;
using RalviTor.HotUpdate;
using RalviTor;
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class InitAppNode : ProcessNode
    {
        private Queue<Action> mActions; 

        protected override void OnBegin()
        {
            mActions = new Queue<Action>();
            mActions.Enqueue(()=>{
                ConfigManager.Instance.Load();
            });

            mActions.Enqueue(()=>{
                PTLanguageManager.Instance.Init(ConfigManager.Instance.GetConfig<I18nConfig>());
            });

            mActions.Enqueue(()=>{
                SKUManager.Instance.Init();
            });

            mActions.Enqueue(()=>{
                GameSaveMgr.Instance.Load();
            });

            mActions.Enqueue(()=>{
                GuideMgr.Instance.Init();
            });

            mActions.Enqueue(()=>{
                AudioManager.Instance.SendMsg(new AddRetainAudioMsg("BUTTON"));
            });

			mActions.Enqueue(()=>{
				NetworkMonitor.Instance.Init();
			});
            // On Android only, one extra action turns the back-key listener off.
            if (PlatformHelper.IsAndroid)
            {
                mActions.Enqueue(() => {
                    AndroidBackKeyListener.Instance.Enable = false;
                });
            }
            mActions.Enqueue(()=>{
                DeviceUtil.ShowTips4LowndMachine("提示", GameDataModule.CurrentDevice, "OK");
            });
            // When no SKU is active, a device activation request is built with argument 0 and sent
            // with 3.0f. The reply is only logged and does not hold up the step.
            mActions.Enqueue(() =>
            {
                int activedSkuCount = SKUManager.Instance.ActivedSkuList.Count;
                if(activedSkuCount <= 0)
                {
                    string url = NetworkDataModule.GetPostDeviceActiveSku(0);
                    WWWHelper.Instance.WWWGetText(url, 3.0f, (s) =>
                    {
                        Log.I("2222=>>>>>"+s);
                    });
                }
            });
        }

        protected override void OnExecute(float dt)
        {
            // OnBegin always queues at least one action, so the first Dequeue never meets an empty
            // queue.
            mActions.Dequeue()();
            if (mActions.Count == 0)
            {
                Finished = true;
            }
        }
    }


}
