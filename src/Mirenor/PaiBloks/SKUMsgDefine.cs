/*
 * Message types for SKU events. Each constructor passes its SkuEvent id to the PTMsg base and
 * stores the payload in public fields for the handler to read.
 */
using UnityEngine;
using RalviTor.Framework;
using System.Collections.Generic;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// SKU服务 选中的SKUById 消息体，用于保存持久化数据
    /// </summary>
    public class UpdateSKUMenuSelectedSkuIdMsg : PTMsg
    {
        public int SkuId;

        public UpdateSKUMenuSelectedSkuIdMsg(int skuId)
            : base((int)SkuEvent.UpdateSKUMenuSelectedSkuId)
        {
            SkuId = skuId;
        }
    }

    /// <summary>
    /// SKUService -CarList Tab选中项消息体，用于保存持久化数据
    /// </summary>
    public class UpdateSKUCarListPageIndexMsg : PTMsg
    {
        public int Index;

        public UpdateSKUCarListPageIndexMsg(int index)
            : base((int)SkuEvent.UpdateSKUCarListPageIndex)
        {
            Index = index;
        }
    }

    /// <summary>
    /// SKUService -激活Sku消息体，用于保存持久化数据
    /// </summary>
    public class ActivatedSKUBySKUIDMsg : PTMsg
    {
        public int SKUID;

        public ActivatedSKUBySKUIDMsg(int skuId)
            : base((int)SkuEvent.ActivatedSKUBySKUID)
        {
            SKUID = skuId;
        }
    }
    /// <summary>
    /// SKUService -激活Sku消息体，用于保存持久化数据
    /// </summary>
    public class ActivatedQRCSKUMsg : PTMsg
    {
        public List<int> ActiveSkuIdList = new List<int>();

        public ActivatedQRCSKUMsg(List<int> activeSkuIdList)
            : base((int)SkuEvent.ActivatedQRCSKU)
        {
            // Keeps the caller's list reference rather than a copy, so later changes to that list
            // show through the message. The empty list from the field initializer is replaced.
            ActiveSkuIdList = activeSkuIdList;
        }
    }

    /// <summary>
    /// SKUService -积木行进速度
    /// </summary>
    public class UpdateBlockSpeedMsg : PTMsg
    {
        public int Speed;

        public UpdateBlockSpeedMsg(int speed)
            : base((int)SkuEvent.UpdateBlockSpeed)
        {
            Speed = speed;
        }
    }
    /// <summary>
    /// SKUService -MoreInfo页签 选中项消息体，用于保存持久化数据
    /// </summary>
    public class UpdateSKUMoreInfoPageIndexMsg : PTMsg
    {
        public int Index;

        public UpdateSKUMoreInfoPageIndexMsg(int index)
            : base((int)SkuEvent.UpdateSKUMoreInfoPageIndex)
        {
            Index = index;
        }
    }

    /// <summary>
    /// SKUService -MoreInfo页签 选中页签下的选择项消息体，用于保存持久化数据
    /// </summary>
    public class UpdateSKUMoreInfoCheckIndexMsg : PTMsg
    {
        public int Index;

        public UpdateSKUMoreInfoCheckIndexMsg(int index)
            : base((int)SkuEvent.UpdateSKUMoreInfoCheckIndex)
        {
            Index = index;
        }
    }

    #region Movie页签 选中项的数据

    public class UpdateMovieDataMsg : PTMsg
    {
        public int Index;
        public int ScanTime;

        /// <summary>
        /// Carries two values for one event, the selected Movie tab index and a scan time, both
        /// stored as given.
        /// </summary>
        public UpdateMovieDataMsg(int index, int scanTime)
            : base((int)SkuEvent.UpdateMovieData)
        {
            Index = index;
            ScanTime = scanTime;
        }
    }

    #endregion

}
