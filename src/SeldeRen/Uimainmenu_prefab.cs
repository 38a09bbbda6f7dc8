/*
 * Pairs BundleName "UIMAINMENU_PREFAB" with UIMAINMENU, whose value repeats its identifier.
 */
namespace SeldeRen
{
	public class Uimainmenu_prefab
	{
		public const string BundleName = "UIMAINMENU_PREFAB";
		public const string UIMAINMENU = "UIMAINMENU";
	}
}
