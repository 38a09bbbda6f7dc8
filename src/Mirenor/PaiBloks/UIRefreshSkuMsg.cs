/*
 * Carries a new SKU car item that UIPlay uses to rebuild the assembly.
 */
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class UIRefreshSkuMsg : PTMsg
    {
        public SkuCarItem SkuCarItem;
        public UIRefreshSkuMsg(SkuCarItem itemData) : base((int)MsgId.RefreshSkuData)
        {
            this.SkuCarItem = itemData;
        }
    }
}
