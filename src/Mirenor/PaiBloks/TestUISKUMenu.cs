/*
 * Loads resources and configuration, can preselect a SKU, then opens UISKUMenu at 1280 x 720. When
 * the inspector SKU id is set, that SKU is activated and its config item ID becomes the menu's
 * selected id.
 */
using System.Collections;
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class TestUISKUMenu : MonoBehaviour
    {
        [SerializeField]
        private int mDeaultSKUSceneId = -1;
        [SerializeField]
        private SystemLanguage mSystemLanguage = SystemLanguage.ChineseSimplified;
        private IEnumerator Start()
        {
            RalviTor.Framework.PTMonoSingleton<ResMgr>.Instance.InitResMgr();
            PTSingleton<ConfigManager>.Instance.Load();
            yield return new WaitForEndOfFrame();
            // -1 is the default value and skips the preselection, so the menu opens as it is.
            if (mDeaultSKUSceneId != -1)
            {
                SkuConfig skuConfig = PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>();
                SkuItem skuItem = skuConfig.GetItemBySkuId(mDeaultSKUSceneId);
                // Stays 0 when SkuConfig has no item for the id, and the activation message is
                // still sent with the id from the inspector.
                int skuSceneId = 0;
                if (skuItem != null)
                {
                    skuSceneId = skuItem.ID;
                }
                SKUManager.Instance.SendMsg(new ActivatedSKUBySKUIDMsg(mDeaultSKUSceneId));
                SKUManager.Instance.SendMsg(new UpdateSKUMenuSelectedSkuIdMsg(skuSceneId));
            }
            PTUIManager.Instance.SetResolution(1280, 720);
            PTUIManager.Instance.SetMatchOnWidthOrHeight(0f);
            PTUIManager.Instance.OpenUI<UISKUMenu>();
        }
    }
}
