/*
 * Lists six keys under BundleName "IMAGE_ASSEMBLE", numbered 00 to 05, so this series starts at
 * zero, unlike the Config_ classes.
 */
namespace SeldeRen
{
	public class Image_assemble
	{
		public const string BundleName = "IMAGE_ASSEMBLE";
		public const string CONFIG_62015_00 = "CONFIG_62015_00";
		public const string CONFIG_62015_01 = "CONFIG_62015_01";
		public const string CONFIG_62015_02 = "CONFIG_62015_02";
		public const string CONFIG_62015_03 = "CONFIG_62015_03";
		public const string CONFIG_62015_04 = "CONFIG_62015_04";
		public const string CONFIG_62015_05 = "CONFIG_62015_05";
	}
}
