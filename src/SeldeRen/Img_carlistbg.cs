/*
 * Pairs BundleName "IMG_CARLISTBG" with block and room title keys, each valued as its name.
 */
namespace SeldeRen
{
	public class Img_carlistbg
	{
		public const string BundleName = "IMG_CARLISTBG";
		public const string CARLISTBG_TITLE_BLOCK = "CARLISTBG_TITLE_BLOCK";
		public const string CARLISTBG_TITLE_ROOM = "CARLISTBG_TITLE_ROOM";
	}
}
