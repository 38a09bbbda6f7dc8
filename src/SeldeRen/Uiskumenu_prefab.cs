/*
 * Pairs BundleName "UISKUMENU_PREFAB" with UISKUMENU, whose value repeats its identifier exactly.
 */
namespace SeldeRen
{
	public class Uiskumenu_prefab
	{
		public const string BundleName = "UISKUMENU_PREFAB";
		public const string UISKUMENU = "UISKUMENU";
	}
}
