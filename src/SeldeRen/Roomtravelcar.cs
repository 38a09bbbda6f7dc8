/*
 * Lists nine keys under BundleName "ROOMTRAVELCAR". Each is a Roomtravel key with _CAR appended;
 * for example, Roomtravel's EIFFEL becomes EIFFEL_CAR.
 */
namespace SeldeRen
{
	public class Roomtravelcar
	{
		public const string BundleName = "ROOMTRAVELCAR";
		/// <summary>
		/// Values equal their identifiers, so the _CAR suffix is part of the string being looked
		/// up.
		/// </summary>
		public const string ALBART_PARK_CAR = "ALBART_PARK_CAR";
		public const string ANTALYA_CAR = "ANTALYA_CAR";
		public const string EGYPT_CAR = "EGYPT_CAR";
		public const string EIFFEL_CAR = "EIFFEL_CAR";
		public const string ELIZABETH_TOWER_CAR = "ELIZABETH_TOWER_CAR";
		public const string ORIENTAL_PEARL_CAR = "ORIENTAL_PEARL_CAR";
		public const string PISA_CAR = "PISA_CAR";
		public const string STATUE_OF_LIBERTY_CAR = "STATUE_OF_LIBERTY_CAR";
		public const string TAJ_MAHAL_CAR = "TAJ_MAHAL_CAR";
	}
}
