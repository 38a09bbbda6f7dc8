/*
 * Pairs BundleName "UISCANMENU_PREFAB" with UISCANMENU, whose value repeats its identifier.
 */
namespace SeldeRen
{
	public class Uiscanmenu_prefab
	{
		public const string BundleName = "UISCANMENU_PREFAB";
		public const string UISCANMENU = "UISCANMENU";
	}
}
