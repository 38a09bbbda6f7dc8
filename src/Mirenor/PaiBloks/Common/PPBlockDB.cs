/*
 * Maps a block's prefab name to its category and, through that category, to the asset bundle that
 * holds its prefab or thumbnail and to its particle-effect size. Every lookup first finds the
 * block's row in the serialized `datas` list, then resolves the category through one of the fixed
 * dictionaries below. The list is filled outside this code, and the single asset is loaded lazily
 * through `Instance`. A block missing from `datas`, or a category missing from a dictionary, makes
 * the lookup throw instead of returning a default.
 */
using System;
using System.Collections.Generic;
using RalviTor.Core;
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks.Common
{
    /// <summary>
    /// 块名词表，和su/common/tools/pt_sticker_sprite_list_exporter.py结合使用
    /// </summary>
    public class PPBlockDB : ScriptableObject
    {
        /// <summary>
        /// One row of the catalogue: the block's prefab name and its category key, which must match
        /// a key in the dictionaries below.
        /// </summary>
        [Serializable]
        public class DBBlockData
        {
            public string prefab;
            public string category;
        }

        /// <summary>
        /// Searched linearly by prefab name on every lookup; if two rows share a prefab name, only
        /// the first is ever used.
        /// </summary>
        [SerializeField]
        public List<DBBlockData> datas = new List<DBBlockData>();

        private static PPBlockDB instance = null;
        public static PPBlockDB Instance
        {
            get
            {
                // Loads the "block_db" asset on first access and caches it; if the load yields
                // null, nothing is cached and the next access tries to load again.
                return instance ?? (instance = PTSingleton<PBResLoader>.Instance.Load<PPBlockDB>("block_db"));
            }
        }

#region pai bloks数据相关

        /// <summary>
        /// category映射到ab name
        /// </summary>
        readonly Dictionary<string, string> blockABDict = new Dictionary<string, string>
        {
            {"large", "cat_1_block_prefabs"}, 
            {"fig", "cat_fig_block_prefabs"},
            {"small", "cat_pbs_block_prefabs"},
            {"tech", "cat_tech_block_prefabs"},
            {"sticker", "sti_sticker_prefabs"}
        };

        /// <summary>
        /// 根据块名称获得AB名称
        /// </summary>
        /// <returns>The AB name for block.</returns>
        /// <param name="blockPrefab">Block prefab.</param>
        public string GetABNameForBlock(string blockPrefab)
        {
            // `List.Find` returns the first row whose prefab equals the argument by case-sensitive
            // ordinal string comparison, or null.
            var probData = datas.Find(d => d.prefab.Equals(blockPrefab));
            if (probData == null)
            {
                // Throws instead of returning null, so callers never receive an empty bundle name.
                throw new Exception(string.Format("Can't find block data {0} in block_db. Please ensure block_db is newly exported.", blockPrefab));
            }

            string abName;
            // The row's category must be one of the five keys; for example, a row with category
            // "fig" resolves to "cat_fig_block_prefabs".
            if (!blockABDict.TryGetValue(probData.category, out abName))
            {
                throw new Exception(string.Format("Can't find category {0} in blockABDict.", probData.category));
            }

            return abName;
        }

        /// <summary>
        /// category映射到缩略图的ab name
        /// </summary>
        readonly Dictionary<string, string> thumbABDict = new Dictionary<string, string>
        {
            {"large", "cat_1_block_thumbs"},
            {"fig", "cat_fig_block_thumbs"},
            {"small", "cat_pbs_block_thumbs"},
            {"tech", "cat_tech_block_thumbs"},
            {"sticker", "sti_sticker_textures"}
        };

        /// <summary>
        /// 根据块名称获得缩略图的AB名称
        /// </summary>
        /// <returns>The AB name for thumb.</returns>
        /// <param name="blockThumb">Block thumb.</param>
        public string GetABNameForThumb(string blockThumb)
        {
            // Thumbnails are looked up by the same prefab name as blocks, so a thumbnail exists
            // only for blocks listed in `datas`.
            var probData = datas.Find(d => d.prefab.Equals(blockThumb));
            if (probData == null)
            {
                throw new Exception(string.Format("Can't find block data {0} in block_db. Please ensure block_db is newly exported.", blockThumb));
            }
            
            string abName;
            // The same category keys as for prefabs, but mapped to the thumbnail bundles;
            // "sticker" maps to "sti_sticker_textures".
            if (!thumbABDict.TryGetValue(probData.category, out abName))
            {
                throw new Exception(string.Format("Can't find category {0} in thumbABDict.", probData.category));
            }
            
            return abName;
        }

        /// <summary>
        /// 获取贴图对应的ab名
        /// </summary>
        /// <returns>The AB name for texture.</returns>
        public string GetABNameForTexture()
        {
            // Every texture uses this one bundle name, whatever the block.
            return "tex_texture_prefabs";
        }

        /// <summary>
        /// 获取某个块的分类
        /// </summary>
        /// <returns>The category for block.</returns>
        /// <param name="blockPrefab">Block prefab.</param>
        public string GetCategoryForBlock(string blockPrefab)
        {
            var probData = datas.Find(d => d.prefab.Equals(blockPrefab));
            if (probData == null)
            {
                throw new Exception(string.Format("Can't find block data {0} in block_db. Please ensure block_db is newly exported.", blockPrefab));
            }
            // Returns the raw category string without checking it against the dictionaries, so
            // even an unknown category is returned as it stands.
            return probData.category;
        }
#endregion


#region 乐高特效相关
        /// <summary>
        /// 不同大分类对应的大颗粒类型
        /// </summary>
        readonly Dictionary<string, PartType> mCategory2PartTypes = new Dictionary<string, PartType>
        {
            {"large", PartType.Large},
            {"fig", PartType.Small},
            {"small", PartType.Small},
            {"tech", PartType.Small},
            {"sticker", PartType.Sticker},
        };


        /// <summary>
        /// 根据块名称，获取其大颗粒特效类型
        /// </summary>
        /// <returns>The result type.</returns>
        /// <param name="name">Name.</param>
        public PartType GetLargeParticlesType(string name)
        {
            var probData = datas.Find(d => d.prefab.Equals(name));
            if (probData == null)
            {
                throw new Exception(string.Format("Can't find block data {0} in block_db. Please ensure block_db is newly exported.", name));
            }

            // The indexer throws `KeyNotFoundException` for an unknown category rather than the
            // custom message used above; "tech" and "fig" both give `PartType.Small`.
            return mCategory2PartTypes[probData.category];
        }
#endregion
    }
}
