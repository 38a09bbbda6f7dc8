/*
 * Pairs BundleName "UIPLAY_PREFAB" with UIPLAY, whose value repeats its identifier exactly.
 */
namespace SeldeRen
{
	public class Uiplay_prefab
	{
		public const string BundleName = "UIPLAY_PREFAB";
		public const string UIPLAY = "UIPLAY";
	}
}
