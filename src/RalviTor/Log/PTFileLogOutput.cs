// Log outputs for PTLog: PTFileLogOutput appends the messages of at least its level to a file in the persistent data folder.
using System;
using System.IO;
using UnityEngine;

namespace RalviTor.Log
{
    public interface PTILogOutput
    {
        void Log(PTLog.LogData logData);
        void Close();
    }

    public class PTFileLogOutput : PTILogOutput
    {
        private readonly PTLog.LogLevel mLevel;
        private readonly object mLock = new object();
        private StreamWriter mWriter;

        // ERROR by default, PTLog's fileOutputLogLevel.
        public PTFileLogOutput(PTLog.LogLevel level = PTLog.LogLevel.ERROR)
        {
            mLevel = level;
        }

        public void Log(PTLog.LogData logData)
        {
            if (logData.Level < mLevel)
            {
                return;
            }
            // PTLog calls this from the main thread and from other threads.
            lock (mLock)
            {
                if (mWriter == null)
                {
                    mWriter = new StreamWriter(Path.Combine(Application.persistentDataPath, "ptlog.txt"), true) { AutoFlush = true };
                }
                mWriter.WriteLine("[{0:yyyy-MM-dd HH:mm:ss}] [{1}] {2}", DateTime.Now, logData.Level, logData.Log);
                if (!string.IsNullOrEmpty(logData.Track))
                {
                    mWriter.WriteLine(logData.Track);
                }
            }
        }

        public void Close()
        {
            lock (mLock)
            {
                if (mWriter != null)
                {
                    mWriter.Close();
                    mWriter = null;
                }
            }
        }
    }
}
