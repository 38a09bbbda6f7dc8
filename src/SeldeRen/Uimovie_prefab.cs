/*
 * Pairs BundleName "UIMOVIE_PREFAB" with UIMOVIE, whose value repeats its identifier exactly.
 */
namespace SeldeRen
{
	public class Uimovie_prefab
	{
		public const string BundleName = "UIMOVIE_PREFAB";
		public const string UIMOVIE = "UIMOVIE";
	}
}
