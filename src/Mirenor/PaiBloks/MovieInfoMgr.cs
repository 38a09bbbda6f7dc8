/*
 * Downloads video lists as JSON and sorts them into three collections by type. The base URL comes
 * from GameMediaUrlConfig when the singleton initializes. A RequestMoviesMsg reaches ProcessMsg,
 * which clears the collection for the requested type, builds the query URL, and starts Load
 * through LoadData. Load parses the reply and, on status 200, routes each item through
 * SetMovieData2List before invoking OnloadComplete. On a parse failure or any other status it
 * invokes OnError. Callers read the collections through the public properties after OnloadComplete
 * fires.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks
{
		/// <summary>
		/// 视频－广告详情
		/// </summary>
		public class MovieInfo
		{
				public int id;
				/// <summary>
				/// For UnBox entries this holds the numeric sku id used as the dictionary key. For
				/// SeriesDisplay entries it is the key matched case-insensitively.
				/// </summary>
				public string index;
				public string name;
				public string link_address;
				public float duration;
				public string image;
				/// <summary>
				/// Compared with MovieType names exactly, so only "Animation", "UnBox" and
				/// "SeriesDisplay" are kept.
				/// </summary>
				public string type;
				public string series;
		}

		/// <summary>
		/// 视频－返回状态
		/// </summary>
		public class MovieInfoState
		{
				/// <summary>
				/// Load accepts the reply only when this is 200.
				/// </summary>
				public int http_status_code;
				public string msg;
				public List<MovieInfo> data = new List<MovieInfo>();
		}

		/// <summary>
		/// 视频管理
		/// </summary>
		[PTMonoSingletonPath("[Game]/MovieInfoMgr")]
		public class MovieInfoMgr : PTMgrBehaviour,ISingleton
		{
				private List<MovieInfo> mSeriesDisplayMovies = new List<MovieInfo>();
				/// <summary>
				/// Keyed by the sku id parsed from index; a repeated id overwrites the earlier
				/// entry.
				/// </summary>
				private Dictionary<int, MovieInfo> mMovieBlocksDict = new Dictionary<int, MovieInfo>();
				/// <summary>
				/// Holds Animation entries in reply order; the index-based getters read this list.
				/// </summary>
				private List<MovieInfo> mMovieAdvertiseList = new List<MovieInfo>();
				private string mUrl = string.Empty;

				/// <summary>
				/// 职业系列视频集合
				/// </summary>
				/// <value>The series display movies.</value>
				public List<MovieInfo> SeriesDisplayMovies {
					get {
						return mSeriesDisplayMovies;  
					}
				}

				/// <summary>
				/// 拆盒视频列表
				/// </summary>
				/// <value>The movie blocks dict.</value>
				public Dictionary<int, MovieInfo> MovieBlocksDict {
					get {
						return mMovieBlocksDict; 
					}
				}

				/// <summary>
				/// 广告视频列表
				/// </summary>
				/// <value>The movie advertise list.</value>
				public List<MovieInfo> MovieAdvertiseList {
					get { 
						return mMovieAdvertiseList;
					}
				}

				/// <summary>
				/// 广告视频数量
				/// </summary>
				/// <value>The movie list count.</value>
				public int MovieListCount {
					get {
						return mMovieAdvertiseList.Count;
					}
				}

				/// <summary>
				/// Invoked after a reply with status 200 has been sorted into the collections.
				/// </summary>
				public Action OnloadComplete;
				public Action OnReSet;
				/// <summary>
				/// Invoked when the text does not parse as JSON or the status is not 200.
				/// </summary>
				public Action OnError;

				public static MovieInfoMgr Instance {
					get{ 
						return PTMonoSingletonProperty<MovieInfoMgr>.Instance;
					}
				}

				protected override int MgrId{ 
					get{ 
						return 30000;
					}
				}

				protected override void ProcessMsg(int eventId, RalviTor.Framework.PTMsg msg)
				{
						// Direct cast: any message type other than RequestMoviesMsg throws
						// InvalidCastException. StartGetData clears all three collections and uses
						// the bare URL, while the other events clear only their own collection.
						var movieInfoMsg = (RequestMoviesMsg)msg;

						switch (movieInfoMsg.MovieInfoEvent) {

						case MovieInfoEvent.StartGetData:
								ClearData (MovieType.None);
								LoadData (GetVideoUrl (MovieType.None, movieInfoMsg.MovieSeries));
								break;

						case MovieInfoEvent.GetAnimationData:
								ClearData (MovieType.Animation);
								LoadData (GetVideoUrl (MovieType.Animation, movieInfoMsg.MovieSeries));
								break;

						case MovieInfoEvent.GetUnBoxData:
								ClearData (MovieType.UnBox);
								LoadData (GetVideoUrl (MovieType.UnBox, movieInfoMsg.MovieSeries));
								break;

						case MovieInfoEvent.GetSeriesDisplayData:
								ClearData (MovieType.SeriesDisplay);
								LoadData (GetVideoUrl (MovieType.SeriesDisplay, movieInfoMsg.MovieSeries));
								break;
						}
				}

				public void OnSingletonInit ()
				{
						// Runs before registration so that mUrl is set before any request is
						// handled.
						InitUrl ();
						this.RegisterEvent<MovieInfoEvent>(MovieInfoEvent.StartGetData);
						this.RegisterEvent<MovieInfoEvent>(MovieInfoEvent.GetAnimationData);
						this.RegisterEvent<MovieInfoEvent>(MovieInfoEvent.GetUnBoxData);
						this.RegisterEvent<MovieInfoEvent>(MovieInfoEvent.GetSeriesDisplayData);
				}

				/// <summary>
				/// 获取拆盒视频名称
				/// </summary>
				/// <returns>The movie name by index.</returns>
				/// <param name="index">Index.</param>
				public string GetMovieNameByIndex(int index)
				{
						// An index out of range returns an empty string rather than throwing; with
						// three entries, index 3 returns "".
						if (index < 0 || index >= MovieListCount) {
							return string.Empty;
						}
						return mMovieAdvertiseList [index].name;
				}

				/// <summary>
				/// 通过索引获取拆盒视频Url
				/// </summary>
				/// <returns>The URL by index.</returns>
				/// <param name="index">Index.</param>
				public string GetUrlByIndex(int index)
				{
						if (index < 0 || index >= MovieListCount) {
							return string.Empty;
						}
						return mMovieAdvertiseList [index].link_address;
				}

				public MovieInfo GetSeriesDisplayInfoByKey(string key)
				{
						if (mSeriesDisplayMovies == null || mSeriesDisplayMovies.Count <= 0) {
								return null;
						}
						// Both sides are lowered, so key "Police" matches index "police". The
						// first match is returned, or null when none matches.
						return mSeriesDisplayMovies.FirstOrDefault (t => t.index.ToLower ().Equals (key.ToLower ()));
				}

				/// <summary>
				/// Stopping a pending Load also means its callbacks never fire.
				/// </summary>
				public void StopCoroutines()
				{
						StopAllCoroutines ();
				}

				/// <summary>
				/// Removes every subscriber of all three callbacks, not only the caller's.
				/// </summary>
				public void ClearAction()
				{
						OnloadComplete = null;
						OnReSet = null;
						OnError = null;
				}

				private void InitUrl()
				{ 
						GameMediaUrlConfig config = PTSingleton<ConfigManager>.Instance.GetConfig<GameMediaUrlConfig> ();
						mUrl = config.GetUrl ();
				}

				/// <summary>
				/// With base B, type UnBox and series S, the result is "B?type=UnBox&amp;series=S",
				/// with enums written by name. For None, the bare base URL is used and the series
				/// is ignored. Trim strips whitespace around the configured URL.
				/// </summary>
				private string GetVideoUrl(MovieType type, MovieSeries series)
				{ 
						Debug.Log("==>>><<<<<"+series);
						string url = mUrl;
						if (type != MovieType.None) {
							url = string.Format ("{0}?type={1}&series={2}", mUrl, type, series);
						}
						return url.Trim();
				}

				private void LoadData(string url)
				{ 
						// Only one download runs at a time. A new request cancels an unfinished
						// one, whose collection was already cleared and is not refilled.
						StopAllCoroutines ();
						StartCoroutine (Load (url));
				}

				private void ClearData(MovieType type)
				{
						switch (type) {

						case MovieType.None:
								ClearAllData ();
								break;

						case MovieType.Animation:
								ClearAnimatonData ();
								break;

						case MovieType.UnBox:
								ClearUnBoxData ();
								break;

						case MovieType.SeriesDisplay:
								ClearSeriesDisplayData ();
								break;
						}
				}

				private void ClearAllData()
				{ 
						ClearAnimatonData ();
						ClearUnBoxData ();
						ClearSeriesDisplayData ();
				}

				private void ClearSeriesDisplayData()
				{ 
						if (mSeriesDisplayMovies != null) {
							mSeriesDisplayMovies.Clear ();
						}
				}

				private void ClearUnBoxData()
				{ 
						if (mMovieBlocksDict != null) {
							mMovieBlocksDict.Clear ();
						}
				}

				private void ClearAnimatonData()
				{ 
						if(mMovieAdvertiseList != null){
							mMovieAdvertiseList.Clear ();
						}
				}

				private IEnumerator Load(string url)
				{
						Debug.Log ("Url: " + url);
						// The yield below waits until the download finishes before the text is
						// read.
						var www = new WWW (url);
						yield return www;

						Debug.LogFormat ("MovieInfoData:{0}", www.text);

						MovieInfoState movieInfoState = null;
						try {
								// Malformed JSON is caught and leaves movieInfoState null, which
								// the check below treats as a failure.
								movieInfoState = JsonMapper.ToObject<MovieInfoState> (www.text);
						} catch (JsonException) {
						}

						if (movieInfoState != null && movieInfoState.http_status_code == 200) {

								// Items are appended, so the clear done in ProcessMsg is what
								// keeps repeated requests from duplicating entries.
								for (int i = 0; i < movieInfoState.data.Count; i++) {
									// Each link is passed through StringHelper.RemoveSlash before
									// the item is stored.
									movieInfoState.data [i].link_address = StringHelper.RemoveSlash (movieInfoState.data [i].link_address);
									SetMovieData2List (movieInfoState.data [i]);
								}
								RalviTor.Framework.FuncOrActionOrEventExtension.InvokeGracefully (OnloadComplete);
								
						} else {
								Log.I ("服务器异常：{0}", www.error);
								RalviTor.Framework.FuncOrActionOrEventExtension.InvokeGracefully (OnError);
						}
						// Reached on both the success and failure paths, so the request is always
						// disposed.
						www.Dispose ();
				}

				private void SetMovieData2List(MovieInfo movieInfo)
				{ 
						if (movieInfo.type == MovieType.Animation.ToString ()) {
							mMovieAdvertiseList.Add (movieInfo);

						} else if (movieInfo.type == MovieType.UnBox.ToString ()) {
							int skuId;
							// A non-numeric index such as "abc" drops the entry; "15" stores it
							// under key 15.
							if (int.TryParse (movieInfo.index, out skuId)) {
								mMovieBlocksDict [skuId] = movieInfo;
							}

						} else if (movieInfo.type == MovieType.SeriesDisplay.ToString ()) {
							mSeriesDisplayMovies.Add (movieInfo);
						}
				}
		}

}
