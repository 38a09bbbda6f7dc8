/*
 * Page data type with no members of its own beyond UIPageData.
 */
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
	public class UIMaskLoadingPanelData : UIPageData {
		
	}
}
