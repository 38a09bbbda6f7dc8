/*
 * Pairs BundleName "UICELLEXPLAIN_PREFAB" with UICELLEXPLAIN, whose value repeats its identifier.
 */
namespace SeldeRen
{
	public class Uicellexplain_prefab
	{
		public const string BundleName = "UICELLEXPLAIN_PREFAB";
		public const string UICELLEXPLAIN = "UICELLEXPLAIN";
	}
}
