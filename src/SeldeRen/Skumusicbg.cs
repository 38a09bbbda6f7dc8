/*
 * Pairs BundleName "SKUMUSICBG" with BGM_2001, whose value repeats its name.
 */
namespace SeldeRen
{
	public class Skumusicbg
	{
		public const string BundleName = "SKUMUSICBG";
		public const string BGM_2001 = "BGM_2001";
	}
}
