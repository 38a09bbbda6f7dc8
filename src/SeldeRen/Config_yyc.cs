/*
 * Holds compile-time string constants: BundleName is the class name in capitals, and every other
 * constant's value is exactly its own identifier.
 */
namespace SeldeRen
{
	public class Config_yyc
	{
		public const string BundleName = "CONFIG_YYC";
		public const string CONFIG_YYC_01 = "CONFIG_YYC_01";
		public const string CONFIG_YYC_02 = "CONFIG_YYC_02";
		public const string CONFIG_YYC_03 = "CONFIG_YYC_03";
		public const string CONFIG_YYC_04 = "CONFIG_YYC_04";
		public const string CONFIG_YYC_05 = "CONFIG_YYC_05";
		/// <summary>
		/// The entries from here on add RF_ to the same 01 to 05 numbering used above.
		/// </summary>
		public const string CONFIG_YYC_RF_01 = "CONFIG_YYC_RF_01";
		public const string CONFIG_YYC_RF_02 = "CONFIG_YYC_RF_02";
		public const string CONFIG_YYC_RF_03 = "CONFIG_YYC_RF_03";
		public const string CONFIG_YYC_RF_04 = "CONFIG_YYC_RF_04";
		public const string CONFIG_YYC_RF_05 = "CONFIG_YYC_RF_05";
	}
}
