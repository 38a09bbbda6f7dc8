/*
 * Pairs BundleName "UIACCOUNT_PREFAB" with UIACCOUNT, a key whose value is its name.
 */
namespace SeldeRen
{
	public class Uiaccount_prefab
	{
		public const string BundleName = "UIACCOUNT_PREFAB";
		public const string UIACCOUNT = "UIACCOUNT";
	}
}
