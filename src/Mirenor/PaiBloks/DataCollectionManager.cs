/*
 * Sends level and page analytics to Umeng. Each message class passes its DataCollectionEvent id to
 * the PTMsg base, and the manager registers those same four ids when the singleton initializes.
 * ProcessMsg switches on the id, casts the message to the matching class and forwards the level id
 * or page name to the Umeng GA or Analytics call. SkuActived is called directly rather than by
 * message and sends a custom event.
 */
using UnityEngine;
using RalviTor.Framework;


namespace Mirenor.PaiBloks
{
	/// <summary>
	/// 开始游戏关卡消息
	/// </summary>
	public class DataCollectionStartLevelMsg : PTMsg
	{
		public string LevelID;
		public DataCollectionStartLevelMsg() : base((int)DataCollectionEvent.StartLevel) { }
	}

	/// <summary>
	/// 结束游戏关卡消息
	/// </summary>
	public class DataCollectionFinishLevelMsg : PTMsg
	{
		public string LevelID;
		public DataCollectionFinishLevelMsg() : base((int)DataCollectionEvent.FinishLevel) { }
	}

	/// <summary>
	/// 开始页面消息
	/// </summary>
	public class DataCollectionBeginPageMsg : PTMsg
	{
		public string PageName;
		public DataCollectionBeginPageMsg() : base((int)DataCollectionEvent.BeginPage) { }
	}

	/// <summary>
	/// 结束页面消息
	/// </summary>
	public class DataCollectionEndPageMsg : PTMsg
	{
		public string PageName;
		public DataCollectionEndPageMsg() : base((int)DataCollectionEvent.EndPage) { }
	}


	/// <summary>
	/// 数据收集管理
	/// </summary>
	[PTMonoSingletonPath("[Game]/DataCollectionManager")]
	public class DataCollectionManager : PTMgrBehaviour , ISingleton {

		public static DataCollectionManager Instance
		{
			get { return PTMonoSingletonProperty<DataCollectionManager>.Instance; }
		}

		#region implemented abstract members of PTMgrBehaviour

		/// <summary>
		/// Registers the same four ids that ProcessMsg handles.
		/// </summary>
		public void OnSingletonInit()
		{
			this.RegisterEvent<DataCollectionEvent>( DataCollectionEvent.StartLevel );
			this.RegisterEvent<DataCollectionEvent>( DataCollectionEvent.FinishLevel );
			this.RegisterEvent<DataCollectionEvent>( DataCollectionEvent.BeginPage );
			this.RegisterEvent<DataCollectionEvent>( DataCollectionEvent.EndPage );
		}

		protected override int MgrId {
			get {
				return 27000;
			}
		}

		/// <summary>
		/// Each id must be sent with its matching message class; with another class, the as cast
		/// yields null and reading its field throws a NullReferenceException.
		/// </summary>
		protected override void ProcessMsg(int eventId, PTMsg msg)
		{
			switch (eventId) {
			case (int)DataCollectionEvent.StartLevel:
				StartLevel((msg as DataCollectionStartLevelMsg).LevelID);
				break;
			case (int)DataCollectionEvent.FinishLevel:
				FinishLevel((msg as DataCollectionFinishLevelMsg).LevelID);
				break;
			case (int)DataCollectionEvent.BeginPage:
				BeginPage((msg as DataCollectionBeginPageMsg).PageName);
				break;
			case (int)DataCollectionEvent.EndPage:
				EndPage((msg as DataCollectionEndPageMsg).PageName);
				break;
			}
		}
		#endregion

		private void StartLevel(string levelId)
		{
			Umeng.GA.StartLevel(levelId);
		}

		private void FinishLevel(string levelId)
		{
			Umeng.GA.FinishLevel(levelId);
		}

		private void BeginPage(string PageName)
		{
			Umeng.Analytics.PageBegin (PageName);
		}

		private void EndPage(string PageName)
		{
			Umeng.Analytics.PageEnd (PageName);
		}

		/// <summary>
		/// 积木组装模块
		/// </summary>
		/// <param name="skuid">Skuid.</param>
		public void SkuActived(int skuid)
		{
			// The sku id goes in as its decimal text, so 12 is sent as "12" under the "skuid" key.
			var parameters = new System.Collections.Generic.Dictionary<string, string>();
			parameters.Add("skuid", skuid.ToString());

			Umeng.Analytics.Event( "sku_actived" , parameters );
		}
	}

}
