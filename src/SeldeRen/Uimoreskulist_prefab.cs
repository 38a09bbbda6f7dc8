/*
 * Pairs BundleName "UIMORESKULIST_PREFAB" with UIMORESKULIST, whose value repeats its identifier.
 */
namespace SeldeRen
{
	public class Uimoreskulist_prefab
	{
		public const string BundleName = "UIMORESKULIST_PREFAB";
		public const string UIMORESKULIST = "UIMORESKULIST";
	}
}
