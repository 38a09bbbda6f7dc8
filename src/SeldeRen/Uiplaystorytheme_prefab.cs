/*
 * Pairs BundleName "UIPLAYSTORYTHEME_PREFAB" with UIPLAYSTORYTHEME, whose value repeats its
 * identifier.
 */
namespace SeldeRen
{
	public class Uiplaystorytheme_prefab
	{
		public const string BundleName = "UIPLAYSTORYTHEME_PREFAB";
		public const string UIPLAYSTORYTHEME = "UIPLAYSTORYTHEME";
	}
}
