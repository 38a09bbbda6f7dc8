/*
 * Lists image keys under BundleName "IMAGE_CTRLTYPE"; each value equals its identifier.
 */
namespace SeldeRen
{
	public class Image_ctrltype
	{
		public const string BundleName = "IMAGE_CTRLTYPE";
		/// <summary>
		/// Each of the three colour prefixes, BLUE, RED and YELLOW, pairs with BLUETOOTH, BUILD and
		/// CONTROL; ROOM alone has no colour.
		/// </summary>
		public const string BLUE_BLUETOOTH = "BLUE_BLUETOOTH";
		public const string BLUE_BUILD = "BLUE_BUILD";
		public const string BLUE_CONTROL = "BLUE_CONTROL";
		public const string RED_BLUETOOTH = "RED_BLUETOOTH";
		public const string RED_BUILD = "RED_BUILD";
		public const string RED_CONTROL = "RED_CONTROL";
		public const string ROOM = "ROOM";
		public const string YELLOW_BLUETOOTH = "YELLOW_BLUETOOTH";
		public const string YELLOW_BUILD = "YELLOW_BUILD";
		public const string YELLOW_CONTROL = "YELLOW_CONTROL";
	}
}
