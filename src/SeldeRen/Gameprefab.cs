/*
 * Lists eight keys under BundleName "GAMEPREFAB". Because these are const fields, their values are
 * compiled into the calling code, so any edit needs those callers rebuilt.
 */
namespace SeldeRen
{
	public class Gameprefab
	{
		public const string BundleName = "GAMEPREFAB";
		public const string ARCAMERA = "ARCAMERA";
		public const string BLOCKBUILDCOMPLETE = "BLOCKBUILDCOMPLETE";
		public const string BLOCKBUILDMOREINFO = "BLOCKBUILDMOREINFO";
		public const string BLOCKPARTS = "BLOCKPARTS";
		public const string BLOCKSCANUNLOCK = "BLOCKSCANUNLOCK";
		public const string GAMEPLAY = "GAMEPLAY";
		public const string SCANMENU = "SCANMENU";
		public const string SCENECAR = "SCENECAR";
	}
}
