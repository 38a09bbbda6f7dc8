/*
 * Lists eight keys under BundleName "PTFAQ_IOS_CN"; each value equals its identifier.
 */
namespace SeldeRen
{
	public class Ptfaq_ios_cn
	{
		public const string BundleName = "PTFAQ_IOS_CN";
		public const string ASS_HOLE = "ASS_HOLE";
		public const string ASS_HOLE_ROTATING = "ASS_HOLE_ROTATING";
		public const string PTFAQ_CONFIG = "PTFAQ_CONFIG";
		/// <summary>
		/// The two canvas keys share the PTFAQCANVAS prefix and differ only in LANDSCAPE versus
		/// PORTRAIT.
		/// </summary>
		public const string PTFAQCANVASLANDSCAPE = "PTFAQCANVASLANDSCAPE";
		public const string PTFAQCANVASPORTRAIT = "PTFAQCANVASPORTRAIT";
		public const string QBTNQUESTION = "QBTNQUESTION";
		public const string QTEXT = "QTEXT";
		public const string QTUTOIMAGE = "QTUTOIMAGE";
	}
}
