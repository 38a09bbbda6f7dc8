/*
 * Pairs BundleName "GAMECONFIGDATA" with two keys whose values equal their identifiers.
 */
namespace SeldeRen
{
	public class Gameconfigdata
	{
		public const string BundleName = "GAMECONFIGDATA";
		public const string GAMEMEDIAURL = "GAMEMEDIAURL";
		public const string QRCODEURL = "QRCODEURL";
	}
}
