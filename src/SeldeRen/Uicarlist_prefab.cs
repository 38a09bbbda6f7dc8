/*
 * Holds two keys, UICARLIST and UIINSTRUCTIONSPANEL, under BundleName "UICARLIST_PREFAB", each
 * valued as its name.
 */
namespace SeldeRen
{
	public class Uicarlist_prefab
	{
		public const string BundleName = "UICARLIST_PREFAB";
		public const string UICARLIST = "UICARLIST";
		public const string UIINSTRUCTIONSPANEL = "UIINSTRUCTIONSPANEL";
	}
}
