// The framework's log: I and E write through UnityEngine.Debug (so PTLog's outputs get them) unless Level is above their kind.
using UnityEngine;

namespace RalviTor.Framework {
	public enum LogType {
		Normal,
		Error
	}

	public static class Log {
		public enum LogLevel {
			Normal,
			Error
		}

		public static LogLevel Level = LogLevel.Normal;

		public static void I(object msg) {
			Write(LogType.Normal, msg);
		}

		// A message without arguments is written as it is, braces included.
		public static void I(string msg, params object[] args) {
			Write(LogType.Normal, args.Length == 0 ? msg : string.Format(msg, args));
		}

		public static void E(object msg) {
			Write(LogType.Error, msg);
		}

		private static void Write(LogType type, object msg) {
			if ((int)type < (int)Level) {
				return;
			}
			if (type == LogType.Error) {
				Debug.LogError(msg);
			} else {
				Debug.Log(msg);
			}
		}
	}
}
