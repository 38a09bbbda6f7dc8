/*
 * Pairs BundleName "UICAR3DPARTS_PREFAB" with UIBLOCK3DPARTS, whose text differs from the
 * BundleName's stem.
 */
namespace SeldeRen
{
	public class Uicar3dparts_prefab
	{
		public const string BundleName = "UICAR3DPARTS_PREFAB";
		public const string UIBLOCK3DPARTS = "UIBLOCK3DPARTS";
	}
}
