/*
 * Holds every kit as a SKU that pairs its config entries with its saved unlock state, and stores
 * user settings through SKUSaveMgr. OnSingletonInit loads the save file and lines it up with the
 * kit config by position. After that, events handled in ProcessMsg update SKUSaveMgr fields and
 * save at once. Unlocking a kit through SaveSkuBySkuID cascades: it unlocks kits whose whole
 * dependency list is now unlocked, and every kit the unlocked one depends on. The list properties
 * turn SKU entries into SKUInfo copies for the menus, and saving also happens when the app loses
 * focus or quits.
 */
using System;
using System.Collections.Generic;
using RalviTor.Framework;
using RalviTor.ExternApp;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// One kit. For kits built in OnSingletonInit, Data is the same object as the loaded save
    /// file's entry, so setting Activated changes that entry directly.
    /// </summary>
    public class SKU
    {
        public SkuItem Config;
        public SkuMoreInfoItem MoreInfoConfig;

        public SKUSavedData Data;
    }


    [PTMonoSingletonPath("[Game]/SKUManager")]
    public class SKUManager : PTMgrBehaviour, ISingleton
    {
        public const int CUSTOM_SECTION_WHEEL_1 = 1;
        public const int CUSTOM_SECTION_WHEEL_2 = 2;

        private SKUSaveMgr mSkuSaveMgr;
        private List<SKU> mSKUList = new List<SKU>();


        public SKUManager()
        {
        }

        /// <summary>
        /// Raw stored value, which may be 0.
        /// </summary>
        public int BlockSpeed
        {
            get
            {
                return mSkuSaveMgr.BlockSpeed;
            }
        }

        /// <summary>
        /// Same as BlockSpeed except that a stored 0 is reported as 2; e.g. stored 0 gives 2,
        /// stored 3 gives 3.
        /// </summary>
        public int BlockSpeedNum
        {
            get
            {
                if (mSkuSaveMgr.BlockSpeed == 0)
                {
                    return 2;
                }

                return mSkuSaveMgr.BlockSpeed;
            }
        }

        public bool IsEnableShowInstruction
        {
            get { return mSkuSaveMgr.IsEnableShowInstruction(); }
        }

        public int SKUCarListPageIndex
        {
            get { return mSkuSaveMgr.CarListPageIndex; }
        }

        public int MoreInfoPageIndex
        {
            get { return mSkuSaveMgr.MoreInfoPageIndex; }
        }

        public int MoreInfoCheckIndex
        {
            get { return mSkuSaveMgr.MoreInfoCheckIndex; }
        }

        public int SKUMenuSelectedSKUID
        {
            get { return mSkuSaveMgr.SKUMenuSelectedSKUID; }
        }

        public MovieSavedData MovieData
        {
            get { return mSkuSaveMgr.MovieData; }
        }
            
        /// <summary>
        /// Returns the live list, not a copy, so changes made by callers change the manager's
        /// state.
        /// </summary>
        public List<SKU> SKUList
        {
            get { return mSKUList; }
        }
            
        public void Init()
        {
        }

        /// <summary>
        /// Must run before any property is read, because every property dereferences mSkuSaveMgr,
        /// which is only assigned here.
        /// </summary>
        public void OnSingletonInit()
        {
            RegisterEvent<SkuEvent>(SkuEvent.UpdateSKUMenuSelectedSkuId);
            RegisterEvent<SkuEvent>(SkuEvent.ActivatedSKUBySKUID);
            RegisterEvent<SkuEvent>(SkuEvent.UpdateBlockSpeed);
            RegisterEvent<SkuEvent>(SkuEvent.UpdateMoreSKUInfoPageIndex);
            RegisterEvent<SkuEvent>(SkuEvent.UpdateMoreSKUInfoCheckIndex);
            RegisterEvent<SkuEvent>(SkuEvent.UpdateMovieData);
            RegisterEvent<SkuEvent>(SkuEvent.UpdateSKUCarListPageIndex);
            RegisterEvent<SkuEvent>(SkuEvent.QRCSkuActived);

            mSkuSaveMgr = PTMonoSingleton<SKUSaveMgr>.Instance;

            var skuSaveDataFile = mSkuSaveMgr.Load();

            var skuConfig = PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>();
            var skuMoreInfoConfig = PTSingleton<ConfigManager>.Instance.GetConfig<SkuMoreInfoConfig>();
            // Pairs config item i with save entry i by position rather than by matching SKUID, so
            // the saved order must follow the config order; config items are fetched with the loop
            // index as their id.
            for (int i = 0; i < skuConfig.Items.Count; i++)
            {
                // Pads the save data when the config has more items: with 5 config items and 3
                // saved entries, entries 3 and 4 are appended as not activated, carrying the
                // config's SkuId.
                if (i > skuSaveDataFile.Datas.Count - 1)
                {
                    skuSaveDataFile.Datas.Add(new SKUSavedData { Activated = false, SKUID = skuConfig.GetItemById(i).SkuId });
                }

                var sku = new SKU
                {
                    Config = skuConfig.GetItemById(i),
                    MoreInfoConfig = skuMoreInfoConfig.GetItemById(i),
                    Data = skuSaveDataFile.Datas[i]
                };

                mSKUList.Add(sku);
            }
        }

        /// <summary>
        /// Each settings case writes one SKUSaveMgr field and saves immediately; each case expects
        /// the message class that matches its event id.
        /// </summary>
        protected override void ProcessMsg(int eventId, PTMsg msg)
        {
            switch (eventId)
            {
                case SkuEvent.UpdateSKUMenuSelectedSkuId:
                {
                    var updateMsg = msg as UpdateSKUMenuSelectedSkuIdMsg;
                    mSkuSaveMgr.SKUMenuSelectedSKUID = updateMsg.SkuId;
                    mSkuSaveMgr.Save();
                }
                    break;
                case SkuEvent.UpdateSKUCarListPageIndex:
                {
                    var updateMsg = msg as UpdateSKUCarListPageIndexMsg;
                    mSkuSaveMgr.CarListPageIndex = updateMsg.Index;
                    mSkuSaveMgr.Save();
                }
                    break;
                case SkuEvent.ActivatedSKUBySKUID:
                {
                    var updateMsg = msg as ActivatedSKUBySKUIDMsg;
                    SaveSkuBySkuID(updateMsg.SKUID);
                }
                    break;

                // Unlocks every configured kit whose SkuId appears in the received list.
                case SkuEvent.QRCSkuActived:
                    {
                        var updateMsg = msg as ActivatedQRCSKUMsg;
                        ActivatedAllSku(updateMsg.ActiveSkuIdList);
                    }
                    break;

                case SkuEvent.UpdateBlockSpeed:
                {
                    var updateMsg = msg as UpdateBlockSpeedMsg;
                    mSkuSaveMgr.BlockSpeed = updateMsg.Speed;
                    mSkuSaveMgr.Save();
                }
                    break;

                case SkuEvent.UpdateMoreSKUInfoPageIndex:
                {
                    var updateMsg = msg as UpdateSKUMoreInfoPageIndexMsg;
                    mSkuSaveMgr.MoreInfoPageIndex = updateMsg.Index;
                    mSkuSaveMgr.Save();
                }
                    break;

                case SkuEvent.UpdateMoreSKUInfoCheckIndex:
                {
                    var updateMsg = msg as UpdateSKUMoreInfoCheckIndexMsg;
                    mSkuSaveMgr.MoreInfoCheckIndex = updateMsg.Index;
                    mSkuSaveMgr.Save();
                }
                    break;

                case SkuEvent.UpdateMovieData:
                {
                    var updateMsg = msg as UpdateMovieDataMsg;
                    // Both fields of the shared MovieData object are written before a single save.
                    mSkuSaveMgr.MovieData.Index = updateMsg.Index;
                    mSkuSaveMgr.MovieData.ScanTime = updateMsg.ScanTime;
                    mSkuSaveMgr.Save();
                }
                    break;
            }
        }


        /// <summary>
        /// Linear search by config SkuId; returns null when no kit has that id.
        /// </summary>
        private SKU GetSkuById(int skuid)
        {
            foreach (var sku in mSKUList)
            {
                if (sku.Config.SkuId == skuid)
                    return sku;
            }
            return null;
        }

        /// <summary>
        /// Single entry point for unlocking. A kit that is already activated returns early, before
        /// saving or cascading, which stops the mutual recursion with ActiveSuperSets and
        /// ActiveSubSetsByConfig from looping.
        /// </summary>
        private void SaveSkuBySkuID(int skuID)
        {
            // Looked up first because it is needed both for a new SKU and for the sub-kit cascade
            // at the end.
            var skuConfig = PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>().GetItemBySkuId(skuID);

            //Find if exist.
            var sku = GetSkuById(skuID);
            if (sku != null)
            {
                if (sku.Data.Activated)
                    return;
                else
                    sku.Data.Activated = true;
            }
            else
            {
                // A kit not yet in the list gets a new SKU appended; its Data is a fresh record,
                // not one from the loaded save file.
                sku = new SKU
                {
                    Config = skuConfig,
                    MoreInfoConfig = PTSingleton<ConfigManager>.Instance.GetConfig<SkuMoreInfoConfig>().GetItemById(skuConfig.ID),
                    Data = new SKUSavedData{ Activated = true, SKUID = skuID}
                };
                mSKUList.Add(sku);
            }

            // Saves before the cascade, and each recursive unlock saves again, so a chain of N
            // newly unlocked kits saves N times.
            mSkuSaveMgr.Save();
            
            DataCollectionManager.Instance.SkuActived(skuID);
            
            // Example: if kit 10 depends on 7 and 8 and 8 is already active, unlocking 7 unlocks
            // 10. Unlocking 10 then revisits 7 and 8 through ActiveSubSetsByConfig, and both
            // return at once because they are active.
            ActiveSuperSets(skuID);
            
            ActiveSubSetsByConfig(skuConfig);
        }
        
        /// <summary>
        /// For each kit that GetBeDependedItems reports as depending on skuID, unlocks it only when
        /// every listed dependency is already activated. Dependency ids are strings parsed with
        /// int.Parse.
        /// </summary>
        private void ActiveSuperSets(int skuID)
        {
            var setItems = PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>().GetBeDependedItems(skuID);
            
            foreach (var setItem in setItems)
            {
                bool activeSuperSet = true;
                foreach (var depend in setItem.Depends)
                {
                    var sku = GetSkuById(int.Parse(depend));
                    
                    if (!sku.Data.Activated)
                    {
                        activeSuperSet = false;
                        break;
                    }
                }
                
                if (activeSuperSet)
                {
                    SaveSkuBySkuID(setItem.SkuId);
                }
            }
        }
        
        /// <summary>
        /// Unlocks every kit this one depends on; a null Depends list means there are none.
        /// </summary>
        private void ActiveSubSetsByConfig(SkuItem configItem)
        {
            if (configItem.Depends != null)
            {
                foreach (var depend in configItem.Depends)
                {
                    SaveSkuBySkuID(int.Parse(depend));
                }
            }
        }

        /// <summary>
        /// Walks the config order, so kits unlock in config order; ids in the list that match no
        /// config item are ignored.
        /// </summary>
        private void ActivatedAllSku(List<int> qrcSkuIdList)
        {
            var skuItems = PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>().Items;

            for (int i = 0; i < skuItems.Count; i++)
            {
                if(qrcSkuIdList.Contains(skuItems[i].SkuId))
                {
                    SaveSkuBySkuID(skuItems[i].SkuId);
                }
            }
        }
       
        protected override int MgrId { get { return ModuleId.SKU; } }

        public static SKUManager Instance { get { return PTMonoSingletonProperty<SKUManager>.Instance; } }

        /// <summary>
        /// A kit is skipped only when it is neither activated nor shown, so this returns the same
        /// set as ShowedSkuList. Each entry is a new SKUInfo built from the config.
        /// </summary>
        public List<SKUInfo> ActivedSkuList
        {
            get
            {
                List<SKUInfo> skuListInfo = new List<SKUInfo>();

                for (int i = 0; i < mSKUList.Count; i++)
                {
                    if (!mSKUList[i].Data.Activated && !mSKUList[i].Config.IsShow)
                    {
                        continue;
                    }

                    var skuItem = mSKUList[i].Config;
                    var skuInfo = new SKUInfo();
                    skuInfo.Init(skuItem);

                    skuListInfo.Add(skuInfo);
                }

                return skuListInfo;
            }
        }

        /// <summary>
        /// Groups kits that are not activated but are marked recommended, keyed by SKUType and
        /// creating each list on first use; if no kit matches, the dictionary is empty.
        /// </summary>
        public Dictionary<string, List<SKUInfo>> GetInActivedSkuList()
        {
            Dictionary<string, List<SKUInfo>> skuListInfo = new Dictionary<string, List<SKUInfo>>();
            
            for (int i = 0; i < mSKUList.Count; i++)
            {
                if (!mSKUList[i].Data.Activated && mSKUList[i].Config.IsRecommended)
                {
                    var skuItem = mSKUList[i].Config;
                    var skuInfo = new SKUInfo();
                    skuInfo.Init(skuItem);

                    string type = skuItem.SKUType;
                    if (!skuListInfo.ContainsKey(type))
                    {
                        skuListInfo[type] = new List<SKUInfo>();
                    }

                    skuListInfo[type].Add(skuInfo);
                }
            }

            return skuListInfo;
        }
           
        /// <summary>
        /// Includes kits that are configured to show or have been unlocked, in list order.
        /// </summary>
        public List<SKUInfo> ShowedSkuList
        {
            get
            {
                List<SKUInfo> skuListInfo = new List<SKUInfo>();

                for (int i = 0; i < mSKUList.Count; i++)
                {                    
                    if (mSKUList[i].Config.IsShow || mSKUList[i].Data.Activated)
                    {
                        var skuItem = mSKUList[i].Config;
                        var skuInfo = new SKUInfo();
                        skuInfo.Init(skuItem);

                        skuListInfo.Add(skuInfo);
                    }
                }

                return skuListInfo;
            }
        }

        void OnApplicationFocus(bool hasFocus)
        {
            // Saves whenever the app loses focus; the null check covers focus changes before
            // OnSingletonInit has assigned mSkuSaveMgr.
            if(!hasFocus && mSkuSaveMgr != null)
            {
                mSkuSaveMgr.Save();
            }
        }
        
        void OnApplicationQuit()
        {
            if(mSkuSaveMgr != null)
            {
                mSkuSaveMgr.Save();
            }
        }
    }
}
