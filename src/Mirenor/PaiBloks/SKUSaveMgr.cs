/*
 * Singleton that keeps the persisted SKU save file in memory and exposes its fields as properties.
 * Load reads the file from disk; if no file exists or the read gives null, it builds a new one
 * from SkuConfig and the per-index car states in CommonDataManager. Save writes the file back.
 * Load must run before any property is used, because each property reads or writes
 * mSkuSavedDataFile directly.
 */
using UnityEngine;
using RalviTor.Framework;
using System.IO;
using RalviTor.Core;
using System.Collections.Generic;
using Mirenor.Paibloks;


/// <summary>
/// SKU数据存储
/// </summary>
namespace Mirenor.PaiBloks
{
public class SKUSaveMgr : RalviTor.Framework.PTMonoSingleton<SKUSaveMgr>
{
    #region Protobuf 持久化保存的数据对象模型

    /// <summary>
    /// SKU存储文件对象
    /// </summary>
    SKUSavedDataFile mSkuSavedDataFile = null;

    #endregion Protobuf 持久化保存的数据对象模型

    #region 属性


    private bool mUseProtobuf
    {
        get
        {
            // Fixed to true, so Load and Save use the binary protobuf file
            // PaibloksSavedData.bytes.
            return true;
        }

    }

    /// <summary>
    /// 加载SKU save file
    /// </summary>
    public SKUSavedDataFile Load()
    {
        // Cleared first, so a failed or missing read always ends in FirstCreateData rather than
        // keeping the earlier in-memory data.
        mSkuSavedDataFile = null;
        if (!mUseProtobuf)
        {
            //Json 方式保存
            string path = SKUDataSavedPathDefine.ProtoBuffSavedPath + "PaibloksSavedData.json";
            if (File.Exists(path))
            {
                mSkuSavedDataFile = SerializeHelper.LoadJson<SKUSavedDataFile>(path);
            }
        }
        else
        {
            string path = SKUDataSavedPathDefine.ProtoBuffSavedPath + "PaibloksSavedData.bytes";
            if (System.IO.File.Exists(path))
            {
                //二进制数据流方式保存
                mSkuSavedDataFile = SerializeHelper.LoadProtoBuff<SKUSavedDataFile>(path);
            }
        }
        if (mSkuSavedDataFile == null)
        {
            FirstCreateData();
        }
        return mSkuSavedDataFile;
    }

    //第一次创建配置数据表: one entry per Sku row
    void FirstCreateData()
    {
        SKUSavedDataFile skuSavedDataFile = new SKUSavedDataFile();
        skuSavedDataFile.Datas = new List<Mirenor.PaiBloks.SKUSavedData>();

        var skuConfig = RalviTor.Framework.PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>();
        // The loop index serves both as the SkuConfig item id and as the CommonDataManager car
        // slot, so item i is paired with state i.
        for (int i = 0; i < skuConfig.Items.Count; i++)
        {
            var item = skuConfig.GetItemById(i);

            //存档标记
            bool activated = RalviTor.Framework.PTSingleton<CommonDataManager>.Instance.GetCarsState(i) == 1;

            // A stored car state of exactly 1 marks the SKU as activated; any other value leaves
            // it inactive.
            skuSavedDataFile.Datas.Add(new SKUSavedData() { SKUID = item.SkuId, Activated = activated });

            //存档删除
            RalviTor.Framework.PTSingleton<CommonDataManager>.Instance.DelCarsData(i);
        }

        // Each CommonDataManager slot is deleted right after it is read. The new file exists only
        // in memory until Save is called.
        mSkuSavedDataFile = skuSavedDataFile;
    }

    /// <summary>
    /// 保存SKU save file
    /// </summary>
    public void Save()
    {
        // Nothing is written before Load has run.
        if (mSkuSavedDataFile == null)
            return;

        if (!mUseProtobuf)
        {
            //Json 方式保存
            SerializeHelper.SaveJson(mSkuSavedDataFile, SKUDataSavedPathDefine.ProtoBuffSavedPath + "PaibloksSavedData.json");
        }
        else
        {
            //二进制数据流方式保存
            SerializeHelper.SaveProtoBuff(mSkuSavedDataFile, SKUDataSavedPathDefine.ProtoBuffSavedPath + "PaibloksSavedData.bytes");
        }
    }

    /// <summary>
    /// SKUService -SKU Menu选中的SKUById 
    /// </summary>
    public int SKUMenuSelectedSKUID
    {
        get
        {
            return mSkuSavedDataFile.SKUMenuSelectedSKUID;
        }

        set
        {
            mSkuSavedDataFile.SKUMenuSelectedSKUID = value;
        }
    }

    /// <summary>
    /// SKU 默认积木行进速度 0-慢 1-中 2-快
    /// </summary>
    public int BlockSpeed
    {
        get
        {
            // Stored as given; the 0-2 range in the summary is not enforced here.
            return mSkuSavedDataFile.BlockSpeed;
        }

        set
        {
            mSkuSavedDataFile.BlockSpeed = value;
        }
    }

    public void SetDisableInstruction()
    {
        // -1 disables the instruction. IsEnableShowInstruction is true only while the state is 0,
        // so any nonzero value hides it.
        RalviTor.Framework.PTSingleton<CommonDataManager>.Instance.WheelVideoState = -1;
    }
    public bool IsEnableShowInstruction()
    {
        return RalviTor.Framework.PTSingleton<CommonDataManager>.Instance.WheelVideoState == 0;
    }

    /// <summary>
    /// SKU MoreInfo页签 选中的页签索引
    /// </summary>
    public int MoreInfoPageIndex
    {
        get
        {
            return mSkuSavedDataFile.MoreInfoPageIndex;
        }

        set
        {
            mSkuSavedDataFile.MoreInfoPageIndex = value;
        }
    }

    /// <summary>
    /// SKU CarList页签 选中的页签索引
    /// </summary>
    public int CarListPageIndex
    {
        get
        {
            return mSkuSavedDataFile.CarListPageIndex;
        }

        set
        {
            mSkuSavedDataFile.CarListPageIndex = value;
        }
    }

    /// <summary>
    /// SKU MoreInfo页签 选中项的页签索引
    /// </summary>
    public int MoreInfoCheckIndex
    {
        get
        {
            return mSkuSavedDataFile.MoreInfoCheckIndex;
        }

        set
        {
            mSkuSavedDataFile.MoreInfoCheckIndex = value;
        }
    }

    /// <summary>
    /// Movie 页签 选中项的页签索引
    /// </summary>
    public MovieSavedData MovieData
    {
        get
        {
            return mSkuSavedDataFile.MovieData;
        }

        set
        {
            this.mSkuSavedDataFile.MovieData = value;
        }
    }

    #endregion
}
}
