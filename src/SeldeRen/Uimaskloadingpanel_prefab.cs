/*
 * Pairs BundleName "UIMASKLOADINGPANEL_PREFAB" with UIMASKLOADINGPANEL, whose value repeats its
 * identifier.
 */
namespace SeldeRen
{
	public class Uimaskloadingpanel_prefab
	{
		public const string BundleName = "UIMASKLOADINGPANEL_PREFAB";
		public const string UIMASKLOADINGPANEL = "UIMASKLOADINGPANEL";
	}
}
