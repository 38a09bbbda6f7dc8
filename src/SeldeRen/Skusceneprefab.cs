/*
 * Lists twenty-one keys under BundleName "SKUSCENEPREFAB", each valued as its identifier.
 */
namespace SeldeRen
{
	public class Skusceneprefab
	{
		public const string BundleName = "SKUSCENEPREFAB";
		public const string AIR = "AIR";
		public const string BIRTHDAY = "BIRTHDAY";
		public const string BUILD = "BUILD";
		public const string CHRISTMAS = "CHRISTMAS";
		public const string CHRISTMASFENLAN = "CHRISTMASFENLAN";
		public const string CHRISTMASMOBLKE = "CHRISTMASMOBLKE";
		public const string CITY = "CITY";
		/// <summary>
		/// CITY, DESERT and OCEAN each have an _UP twin; the two are separate strings, and no
		/// suffix rule in this class links them.
		/// </summary>
		public const string CITY_UP = "CITY_UP";
		public const string DESERT = "DESERT";
		public const string DESERT_UP = "DESERT_UP";
		public const string DIGITAL_TRAIN = "DIGITAL_TRAIN";
		public const string ICE = "ICE";
		public const string JEEP = "JEEP";
		public const string OCEAN = "OCEAN";
		public const string OCEAN_UP = "OCEAN_UP";
		public const string PET = "PET";
		/// <summary>
		/// ROOM has the same value as Image_ctrltype.ROOM and Sounds.ROOM; only the BundleName
		/// paired with it tells them apart.
		/// </summary>
		public const string ROOM = "ROOM";
		public const string SKUSCENE = "SKUSCENE";
		public const string SPACE = "SPACE";
		public const string TRUCK_CAR = "TRUCK_CAR";
		public const string TRUCK_TRAIN = "TRUCK_TRAIN";
	}
}
