/*
 * Pairs BundleName "PLAYBG" with one key, PLAYBG_ROOM, valued as its name.
 */
namespace SeldeRen
{
	public class Playbg
	{
		public const string BundleName = "PLAYBG";
		public const string PLAYBG_ROOM = "PLAYBG_ROOM";
	}
}
