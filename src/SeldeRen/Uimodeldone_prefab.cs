/*
 * Pairs BundleName "UIMODELDONE_PREFAB" with UIMODELDONE, whose value repeats its identifier.
 */
namespace SeldeRen
{
	public class Uimodeldone_prefab
	{
		public const string BundleName = "UIMODELDONE_PREFAB";
		public const string UIMODELDONE = "UIMODELDONE";
	}
}
