/*
 * Page data whose PageIndex reads SKUManager's current value on each access.
 */
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
	public class UICarListData : UIPageData
	{
		public int PageIndex{get{ return SKUManager.Instance.SKUCarListPageIndex;}}
        public int SelectedSKUID;
        public UIFrom FromUI;
    }
}
