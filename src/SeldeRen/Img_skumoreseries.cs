/*
 * Lists fourteen keys under BundleName "IMG_SKUMORESERIES"; each value is its identifier's text,
 * so a lookup must use exactly these spellings.
 */
namespace SeldeRen
{
	public class Img_skumoreseries
	{
		public const string BundleName = "IMG_SKUMORESERIES";
		public const string BG_BASE = "BG_BASE";
		public const string BG_CIRCLE = "BG_CIRCLE";
		public const string BG_MORE = "BG_MORE";
		public const string BTN_TAB = "BTN_TAB";
		/// <summary>
		/// The DOT_ keys pair an ACTIVE and a NORMAL entry for each colour.
		/// </summary>
		public const string DOT_LIGHTBLUE_ACTIVE = "DOT_LIGHTBLUE_ACTIVE";
		public const string DOT_LIGHTBLUE_NORMAL = "DOT_LIGHTBLUE_NORMAL";
		public const string DOT_YELLLOW_ACTIVE = "DOT_YELLLOW_ACTIVE";
		public const string DOT_YELLOW_NORMAL = "DOT_YELLOW_NORMAL";
		public const string ICON_BUBU = "ICON_BUBU";
		/// <summary>
		/// The two CORNERMARK keys share a prefix and differ only in their last word.
		/// </summary>
		public const string ICON_CORNERMARK_BLUETOOTH = "ICON_CORNERMARK_BLUETOOTH";
		public const string ICON_CORNERMARK_CONTROL = "ICON_CORNERMARK_CONTROL";
		public const string ICON_QICHU = "ICON_QICHU";
		public const string ICON_ROOM = "ICON_ROOM";
		public const string ICON_STORY = "ICON_STORY";
	}
}
