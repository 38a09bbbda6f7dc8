/*
 * Pairs BundleName "IMG_SKUPROPERTY" with blue and yellow background keys equal to their names.
 */
namespace SeldeRen
{
	public class Img_skuproperty
	{
		public const string BundleName = "IMG_SKUPROPERTY";
		public const string BG_BLUE = "BG_BLUE";
		public const string BG_YELLOW = "BG_YELLOW";
	}
}
