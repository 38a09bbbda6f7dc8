/*
 * Lists five keys under BundleName "SPINEPREFABS"; each value is its identifier, with the
 * ROOM-prefixed entries grouped together.
 */
namespace SeldeRen
{
	public class Spineprefabs
	{
		public const string BundleName = "SPINEPREFABS";
		public const string BLOCKS = "BLOCKS";
		public const string ROOMFIREWORKS = "ROOMFIREWORKS";
		public const string ROOMJUMP = "ROOMJUMP";
		public const string SPEEK = "SPEEK";
		public const string UIROOMTRAVEL = "UIROOMTRAVEL";
	}
}
