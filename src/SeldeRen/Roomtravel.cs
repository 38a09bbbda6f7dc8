/*
 * Lists nine keys under BundleName "ROOMTRAVEL". Each key here also appears in Sounds with the
 * same value, and in Roomtravelcar with _CAR appended.
 */
namespace SeldeRen
{
	public class Roomtravel
	{
		public const string BundleName = "ROOMTRAVEL";
		public const string ALBART_PARK = "ALBART_PARK";
		public const string ANTALYA = "ANTALYA";
		public const string EGYPT = "EGYPT";
		public const string EIFFEL = "EIFFEL";
		public const string ELIZABETH_TOWER = "ELIZABETH_TOWER";
		public const string ORIENTAL_PEARL = "ORIENTAL_PEARL";
		public const string PISA = "PISA";
		public const string STATUE_OF_LIBERTY = "STATUE_OF_LIBERTY";
		public const string TAJ_MAHAL = "TAJ_MAHAL";
	}
}
