/*
 * Gives BundleName "CONFIG_ZSJ" plus five keys, numbered 01 to 05, whose values each repeat their
 * identifier exactly.
 */
namespace SeldeRen
{
	public class Config_zsj
	{
		public const string BundleName = "CONFIG_ZSJ";
		public const string CONFIG_ZSJ_01 = "CONFIG_ZSJ_01";
		public const string CONFIG_ZSJ_02 = "CONFIG_ZSJ_02";
		public const string CONFIG_ZSJ_03 = "CONFIG_ZSJ_03";
		public const string CONFIG_ZSJ_04 = "CONFIG_ZSJ_04";
		public const string CONFIG_ZSJ_05 = "CONFIG_ZSJ_05";
	}
}
