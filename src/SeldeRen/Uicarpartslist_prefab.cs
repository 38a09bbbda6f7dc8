/*
 * Pairs BundleName "UICARPARTSLIST_PREFAB" with UICARPARTSLIST, whose value repeats its
 * identifier.
 */
namespace SeldeRen
{
	public class Uicarpartslist_prefab
	{
		public const string BundleName = "UICARPARTSLIST_PREFAB";
		public const string UICARPARTSLIST = "UICARPARTSLIST";
	}
}
