/*
 * Lists nineteen keys under BundleName "SOUNDS"; each value equals its identifier.
 */
namespace SeldeRen
{
	public class Sounds
	{
		public const string BundleName = "SOUNDS";
		/// <summary>
		/// The nine place-named keys, from ALBART_PARK to TAJ_MAHAL, hold the same strings as
		/// Roomtravel's keys, so a key alone does not show which BundleName it belongs to.
		/// </summary>
		public const string ALBART_PARK = "ALBART_PARK";
		public const string ANTALYA = "ANTALYA";
		public const string ASSEMBLE = "ASSEMBLE";
		public const string BGM = "BGM";
		public const string BUTTON = "BUTTON";
		public const string CARTOON_FOR_3D_BUILDING_FINISH = "CARTOON_FOR_3D_BUILDING_FINISH";
		public const string CARTOON_FOR_SKU_ADDED_SUCESSFULLY = "CARTOON_FOR_SKU_ADDED_SUCESSFULLY";
		public const string CLICK1 = "CLICK1";
		public const string EGYPT = "EGYPT";
		public const string EIFFEL = "EIFFEL";
		public const string ELIZABETH_TOWER = "ELIZABETH_TOWER";
		public const string ORIENTAL_PEARL = "ORIENTAL_PEARL";
		public const string PAGE_SLIDE = "PAGE_SLIDE";
		public const string PISA = "PISA";
		public const string QICHU = "QICHU";
		public const string ROOM = "ROOM";
		public const string SANTA = "SANTA";
		public const string STATUE_OF_LIBERTY = "STATUE_OF_LIBERTY";
		public const string TAJ_MAHAL = "TAJ_MAHAL";
	}
}
