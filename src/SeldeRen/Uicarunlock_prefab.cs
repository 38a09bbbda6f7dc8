/*
 * Pairs BundleName "UICARUNLOCK_PREFAB" with UICARUNLOCK, whose value repeats its identifier.
 */
namespace SeldeRen
{
	public class Uicarunlock_prefab
	{
		public const string BundleName = "UICARUNLOCK_PREFAB";
		public const string UICARUNLOCK = "UICARUNLOCK";
	}
}
