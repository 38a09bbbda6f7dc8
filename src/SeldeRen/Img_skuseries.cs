/*
 * Pairs BundleName "IMG_SKUSERIES" with two IMG_ keys whose values match their identifiers.
 */
namespace SeldeRen
{
	public class Img_skuseries
	{
		public const string BundleName = "IMG_SKUSERIES";
		public const string IMG_BOBO = "IMG_BOBO";
		public const string IMG_ROOM = "IMG_ROOM";
	}
}
