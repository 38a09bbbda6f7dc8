/*
 * Pairs BundleName "UIMORESKUDETAIL_PREFAB" with UIMORESKUDETAIL, whose value repeats its
 * identifier.
 */
namespace SeldeRen
{
	public class Uimoreskudetail_prefab
	{
		public const string BundleName = "UIMORESKUDETAIL_PREFAB";
		public const string UIMORESKUDETAIL = "UIMORESKUDETAIL";
	}
}
