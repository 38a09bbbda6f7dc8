/*
 * Pairs BundleName "UIBADNET_PREFAB" with UIBADNET, whose value repeats its identifier.
 */
namespace SeldeRen
{
	public class Uibadnet_prefab
	{
		public const string BundleName = "UIBADNET_PREFAB";
		public const string UIBADNET = "UIBADNET";
	}
}
