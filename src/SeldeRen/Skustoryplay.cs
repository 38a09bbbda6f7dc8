/*
 * Pairs BundleName "SKUSTORYPLAY" with three ICON_ keys, each value matching its identifier.
 */
namespace SeldeRen
{
	public class Skustoryplay
	{
		public const string BundleName = "SKUSTORYPLAY";
		public const string ICON_BIRTHDAY = "ICON_BIRTHDAY";
		public const string ICON_HOSPITAL = "ICON_HOSPITAL";
		public const string ICON_UNIVERSE = "ICON_UNIVERSE";
	}
}
