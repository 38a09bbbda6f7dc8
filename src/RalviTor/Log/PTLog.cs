/*
 * Catches Unity log messages and passes each to every output in a list, which here holds only a
 * file writer. Awake subscribes to both the main-thread and the threaded log events. A thread
 * check makes each message get handled once. Quitting closes the writer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
namespace RalviTor.Log
{
	public class PTLog : MonoBehaviour {
		
		public enum LogLevel:int{
			LOG,
			WARNING,
			ASSERT,
			ERROR,
			MAX
		}

		public class LogData{
			public string Log{
				get;
				set;
			}

			public string Track{
				get;
				set;
			}

			public LogLevel Level{
				get;
				set;
			}
		}

		public delegate void OnGUICallback();
		public LogLevel uiOutputLogLevel;


		//过滤debug.log 的log
		private Dictionary<LogType,LogLevel> logTypeLevelDict;
		public OnGUICallback onGUICallback;

		private List<PTILogOutput> logOutputList;

		public LogLevel fileOutputLogLevel = LogLevel.MAX;

		private int mainThreadID = -1;

		/// <summary>
		/// A false condition sends info through Debug.LogError, so it reaches the file writer
		/// through the same callbacks.
		/// </summary>
		public static void Assert(bool condition,string info){
			if(condition){
				return;
			}
			Debug.LogError(info);
		}
		
		void Awake()
		{
			Application.logMessageReceived += LogCallback;
			Application.logMessageReceivedThreaded += LogMultiThreadCallback;
			logTypeLevelDict = new Dictionary<LogType, LogLevel>(){
				{LogType.Log,LogLevel.LOG},
				{LogType.Warning,LogLevel.WARNING},
				{LogType.Assert,LogLevel.ASSERT},
				{LogType.Error,LogLevel.ERROR},
				{LogType.Exception,LogLevel.ERROR}
			};

			fileOutputLogLevel = LogLevel.ERROR;
			uiOutputLogLevel = LogLevel.LOG;

			mainThreadID = Thread.CurrentThread.ManagedThreadId;

			logOutputList = new List<PTILogOutput>(){
				new PTFileLogOutput()
			};

		}

		void OnDestroy()
		{
			Application.logMessageReceived -= LogCallback;
			Application.logMessageReceivedThreaded -= LogMultiThreadCallback;

		}

		//退出游戏的情况下关闭，保存日志
		void OnApplicationQuit()
		{
			if(logOutputList.Count>0){
				logOutputList[0].Close();
			}
		}

		void LogCallback(string log, string track, LogType type)
		{
			// The threaded event also fires for main-thread messages, so each handler keeps only
			// its own thread's messages. Without this check, main-thread messages would be written
			// twice.
			if(mainThreadID == Thread.CurrentThread.ManagedThreadId){
				Output(log,track,type);
			}
		}

		void LogMultiThreadCallback(string log, string track, LogType type){
			if(mainThreadID != Thread.CurrentThread.ManagedThreadId){
				Output(log,track,type);
			}
		}

		

		void Output(string log, string track, LogType type){
			// All five LogType values are mapped, and Exception falls to ERROR. An unmapped type
			// would make this indexer throw.
			LogLevel logLevel = logTypeLevelDict[type];
			LogData logData = new LogData{
				Log = log,
				Track= track,
				Level = logLevel
			};
			for(int i = 0;i<logOutputList.Count;i++){
				logOutputList[i].Log(logData);
			}
		}
	}
}
