/*
 * Pairs BundleName "IMG_BUILD" with BUILD_BLOCK and BUILD_ROOM, whose values equal their names.
 */
namespace SeldeRen
{
	public class Img_build
	{
		public const string BundleName = "IMG_BUILD";
		public const string BUILD_BLOCK = "BUILD_BLOCK";
		public const string BUILD_ROOM = "BUILD_ROOM";
	}
}
