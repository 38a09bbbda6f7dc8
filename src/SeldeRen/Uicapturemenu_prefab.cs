/*
 * Pairs BundleName "UICAPTUREMENU_PREFAB" with UICAPTUREMENU, whose value repeats its identifier.
 */
namespace SeldeRen
{
	public class Uicapturemenu_prefab
	{
		public const string BundleName = "UICAPTUREMENU_PREFAB";
		public const string UICAPTUREMENU = "UICAPTUREMENU";
	}
}
