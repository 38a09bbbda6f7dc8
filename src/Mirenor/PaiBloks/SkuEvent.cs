// Ids of the messages SKUManager handles, in its range from ModuleId.SKU; the code spells three of them two ways.
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class SkuEvent
    {
        public const int UpdateSKUMenuSelectedSkuId = ModuleId.SKU;
        public const int UpdateSKUCarListPageIndex = ModuleId.SKU + 1;
        public const int ActivatedSKUBySKUID = ModuleId.SKU + 2;
        public const int ActivatedQRCSKU = ModuleId.SKU + 3;
        public const int QRCSkuActived = ActivatedQRCSKU;
        public const int UpdateBlockSpeed = ModuleId.SKU + 4;
        public const int UpdateSKUMoreInfoPageIndex = ModuleId.SKU + 5;
        public const int UpdateMoreSKUInfoPageIndex = UpdateSKUMoreInfoPageIndex;
        public const int UpdateSKUMoreInfoCheckIndex = ModuleId.SKU + 6;
        public const int UpdateMoreSKUInfoCheckIndex = UpdateSKUMoreInfoCheckIndex;
        public const int UpdateMovieData = ModuleId.SKU + 7;
    }
}
