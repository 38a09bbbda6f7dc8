/*
 * Pairs BundleName "UISCANNOTICE_PREFAB" with UISCANNOTICE, whose value repeats its identifier.
 */
namespace SeldeRen
{
	public class Uiscannotice_prefab
	{
		public const string BundleName = "UISCANNOTICE_PREFAB";
		public const string UISCANNOTICE = "UISCANNOTICE";
	}
}
