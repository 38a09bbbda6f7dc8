/*
 * Pairs BundleName "FAQ_UI" with one key, QR, whose value is its own name.
 */
namespace SeldeRen
{
	public class Faq_ui
	{
		public const string BundleName = "FAQ_UI";
		public const string QR = "QR";
	}
}
