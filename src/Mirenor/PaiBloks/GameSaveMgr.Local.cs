/*
 * Keeps local progress in one JSON file under the persistent data folder. It stores saved build
 * steps per config file, which part info popups were already shown, and scan progress per series.
 * The singleton loads the file when it initializes, and each change made by the public methods is
 * followed by a rewrite of the whole file. The private list properties create the file object and
 * its lists on demand, so callers get a list even if the JSON lacked one.
 */
using System.Collections.Generic;
using RalviTor.Framework;
using UnityEngine;
using System.IO;
using LitJson;
using System.Linq;
using System;

namespace Mirenor.PaiBloks
{
    [Serializable]
    public class SkuConfigSavedData
    {
        public int SavedStep;
        /// <summary>
        /// Starts empty rather than null on new items, because the lookups call Equals on it.
        /// </summary>
        public string ConfigFile = string.Empty;
    }
    [Serializable]
    public class SeriesMovieSavedData
    {
        public int Index;
        public int ScanTime;
        public string Series = string.Empty;
        public override string ToString()
        {
            return string.Format("Series:{0} Index:{1} ScanTime:{2}", Series, Index, ScanTime);
        }
    }
    [Serializable]
    public class GameSaveDataFile
    {
        public List<SkuConfigSavedData> ConfigSavedData = new List<SkuConfigSavedData>();
        public List<string> PopPartInfoSaveData = new List<string>();
        public List<SeriesMovieSavedData> SeriesMovieData = new List<SeriesMovieSavedData>();
    }

    [PTMonoSingletonPath("[Game]/GameSaveMgr")]
    public class GameSaveMgr : PTMonoSingleton<GameSaveMgr>
    {
        #region field and property
        private const string FILE_NAME = "GameSavedData.json";
        /// <summary>
        /// Each read also creates the GameData folder if it is missing, so Load and Save can use
        /// the path directly.
        /// </summary>
        private static string SavePath
        {
            get
            {
                var dir = Application.persistentDataPath + "/GameData";
                dir.CreateDirIfNotExists();
                return dir + "/" + FILE_NAME;
            }
        }
        private GameSaveDataFile mSkuSavedDataFile;
        private List<SkuConfigSavedData> mConfigSavedData
        {
            get
            {
                if (mSkuSavedDataFile == null)
                {
                    mSkuSavedDataFile = new GameSaveDataFile();
                }
                // The ?? operator covers JSON that set the list to null: the list is recreated and
                // stored back on the file object.
                return mSkuSavedDataFile.ConfigSavedData ?? (mSkuSavedDataFile.ConfigSavedData = new List<SkuConfigSavedData>());
            }
        }
        private List<string> mPopInfoSaveData
        {
            get
            {
                if (mSkuSavedDataFile == null)
                {
                    mSkuSavedDataFile = new GameSaveDataFile();
                }
                return mSkuSavedDataFile.PopPartInfoSaveData ?? (mSkuSavedDataFile.PopPartInfoSaveData = new List<string>());
            }
        }
        private List<SeriesMovieSavedData> mSeriesMovieData
        {
            get
            {
                if (mSkuSavedDataFile == null)
                {
                    mSkuSavedDataFile = new GameSaveDataFile();
                }
                return mSkuSavedDataFile.SeriesMovieData ?? (mSkuSavedDataFile.SeriesMovieData = new List<SeriesMovieSavedData>());

            }
        }
        #endregion
        #region public interface
        public override void OnSingletonInit()
        {
            Load();
        }

        /// <summary>
        /// Always drops the in-memory data first. A missing file, or a load that returns null,
        /// leaves a fresh empty file object, so unsaved changes are lost on reload.
        /// </summary>
        public GameSaveDataFile Load()
        {
            mSkuSavedDataFile = null;

            if (File.Exists(SavePath))
            {
                mSkuSavedDataFile = SerializeHelper.LoadJson<GameSaveDataFile>(SavePath);
            }

            if (mSkuSavedDataFile == null)
            {
                mSkuSavedDataFile = new GameSaveDataFile();
            }

            return mSkuSavedDataFile;
        }

        public void Save()
        {
            if (mSkuSavedDataFile == null) return;
            SerializeHelper.SaveJson(mSkuSavedDataFile, SavePath);
        }

        /// <summary>
        /// Upsert by exact config file name. For example, saving step 5 for "a.cfg" adds an entry;
        /// saving step 7 later overwrites it rather than adding a second one.
        /// </summary>
        public void SaveSkuConfigData(string configFile, int saveStep)
        {
            var configItem = mConfigSavedData.FirstOrDefault(t => t.ConfigFile.Equals(configFile));
            if (configItem == null)
            {
                var item = new SkuConfigSavedData();
                item.ConfigFile = configFile;
                item.SavedStep = saveStep;
                mConfigSavedData.Add(item);
            }
            else
            {
                configItem.SavedStep = saveStep;
            }
            Save();
        }

        /// <summary>
        /// Returns 0 both when nothing is saved and when the config file has no entry, so callers
        /// cannot tell those cases apart from a saved step of 0.
        /// </summary>
        public int GetSkuConfingSavedStep(string configFile)
        {
            if (mConfigSavedData.Count <= 0)
            {
                return 0;
            }
            var configItem = mConfigSavedData.FirstOrDefault(t => t.ConfigFile.Equals(configFile));
            return configItem == null ? 0 : configItem.SavedStep;
        }

        /// <summary>
        /// Empty keys and duplicates are ignored without writing the file; only a new key triggers
        /// Save.
        /// </summary>
        public void SavePopPartInfoData(string animInfo)
        {
            if (string.IsNullOrEmpty(animInfo))
            {
                return;
            }

            if (mPopInfoSaveData.Contains(animInfo))
            {
                return;
            }
            mPopInfoSaveData.Add(animInfo);
            Save();
        }

        public bool GetHasPopThisPartInfo(string animInfo)
        {
            return mPopInfoSaveData.Contains(animInfo);
        }
        public SeriesMovieSavedData GetSeriesMovieData(string series)
        {

            // Matches the series name case-insensitively. When no entry exists it returns a new
            // object with Index and ScanTime at 0; that object is not added to the list until it
            // is passed to SaveSeriesMovieData. A found entry is the stored object itself, so
            // changing it changes the in-memory data before any save.
            var data = mSeriesMovieData.FirstOrDefault(t=>t.Series.ToLower().Equals(series.ToLower()));
            return data == null ? new SeriesMovieSavedData() { Series = series, Index = 0,ScanTime=0 }: data;
        }

        public void SaveSeriesMovieData(SeriesMovieSavedData data)
        {
            // Matches the series name exactly with Equals. It then either appends the passed
            // object itself or copies Index and ScanTime into the existing entry.
            var item = mSeriesMovieData.Find(t => t.Series.Equals(data.Series));

            if (item == null)
            {
                mSeriesMovieData.Add(data);
            }
            else
            {
                item.Index =data.Index;
                item.ScanTime = data.ScanTime;
            }

            Save();
        }
        #endregion
    }
}
