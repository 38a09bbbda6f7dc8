/*
 * Pairs BundleName "UIPOPUPBOX_PREFAB" with UIPOPUPBOX, whose value repeats its identifier.
 */
namespace SeldeRen
{
	public class Uipopupbox_prefab
	{
		public const string BundleName = "UIPOPUPBOX_PREFAB";
		public const string UIPOPUPBOX = "UIPOPUPBOX";
	}
}
