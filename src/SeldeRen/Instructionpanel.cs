/*
 * Lists nine keys under BundleName "INSTRUCTIONPANEL"; each value is its identifier.
 */
namespace SeldeRen
{
	public class Instructionpanel
	{
		public const string BundleName = "INSTRUCTIONPANEL";
		/// <summary>
		/// Six BG_ entries come first, then three ICON_ entries; the order has no effect, because
		/// each field is read by its name.
		/// </summary>
		public const string BG_BIRTHDAY = "BG_BIRTHDAY";
		public const string BG_BIRTHDAYPARTY = "BG_BIRTHDAYPARTY";
		public const string BG_PETCLINIC = "BG_PETCLINIC";
		public const string BG_SPACEADVENTURE = "BG_SPACEADVENTURE";
		public const string BG_TIPS = "BG_TIPS";
		public const string BG_WHITEBLUE = "BG_WHITEBLUE";
		public const string ICON_ATTENTION = "ICON_ATTENTION";
		public const string ICON_LOCK = "ICON_LOCK";
		public const string ICON_TABBG = "ICON_TABBG";
	}
}
