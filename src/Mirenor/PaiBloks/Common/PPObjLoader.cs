// Builds a model config's tree in the scene: a GameObject per section, the block prefabs (from their block_db bundles) with
// their texture prefabs, at their editor poses, and the scene effects on the nodes their "pid" names.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Mirenor.PaiBloks.Common
{
    /// <summary>
    /// Static builders that turn parsed config info into GameObjects and attach effects to them.
    /// </summary>
    public static class PPObjLoader
    {
        /// <summary>
        /// With 45 blocks, the blocks are built in three batches of 20, 20 and 5, yielding twice.
        /// </summary>
        private const int BlocksPerFrame = 20;

        /// <summary>
        /// The block's bundle is found by its prefab name. Textures all come from one texture
        /// bundle and are parented to the block, so they keep their editor pose relative to it.
        /// </summary>
        public static GameObject LoadBlock(PPBlockInfo blockInfo, Transform parent)
        {
            PPBlockDB blockDB = PPBlockDB.Instance;
            // Instantiating with worldPositionStays false makes the editor pose local to the
            // parent section.
            GameObject block = Object.Instantiate(PBResLoader.Instance.Load<GameObject>(blockDB.GetABNameForBlock(blockInfo.Prefab), blockInfo.Prefab), parent, false);
            SetPose(block.transform, blockInfo.EditorPos, blockInfo.EditorAngle);
            foreach (PPTextureInfo textureInfo in blockInfo.Textures)
            {
                GameObject texture = Object.Instantiate(PBResLoader.Instance.Load<GameObject>(blockDB.GetABNameForTexture(), textureInfo.Prefab), block.transform, false);
                SetPose(texture.transform, textureInfo.EditorPos, textureInfo.EditorAngle);
            }
            return block;
        }

        /// <summary>
        /// Drains the coroutine in one call, ignoring its yields, so every block exists when this
        /// returns. No finish callback is given.
        /// </summary>
        public static void LoadBlocks(PPSectionInfo sectionInfo, Transform parent, Dictionary<int, GameObject> animNodes, int layer, bool isSetLayer = true)
        {
            IEnumerator loading = AsyncLoadBlocks(sectionInfo, parent, animNodes, null, layer, isSetLayer);
            while (loading.MoveNext())
            {
            }
        }

        // Makes the sections at once, then the blocks, BlocksPerFrame a frame; every node is registered in animNodes by its id.
        public static IEnumerator AsyncLoadBlocks(PPSectionInfo sectionInfo, Transform parent, Dictionary<int, GameObject> animNodes, Action onLoadFinish, int layer, bool isSetLayer)
        {
            // Blocks are collected with their parent section so that the sections can all be built
            // at once and the blocks paced afterwards.
            List<KeyValuePair<PPBlockInfo, Transform>> blocks = new List<KeyValuePair<PPBlockInfo, Transform>>();
            LoadSection(sectionInfo, parent, animNodes, blocks, layer, isSetLayer);
            for (int i = 0; i < blocks.Count; i++)
            {
                // The i > 0 test lets the first batch run without waiting a frame.
                if (i > 0 && i % BlocksPerFrame == 0)
                {
                    yield return null;
                }
                PPBlockInfo blockInfo = blocks[i].Key;
                GameObject block = LoadBlock(blockInfo, blocks[i].Value);
                // Hidden blocks are built inactive but still registered, so effects can still find
                // them by id.
                block.SetActive(!blockInfo.Hide);
                if (isSetLayer)
                {
                    SetLayer(block.transform, layer);
                }
                // Indexer assignment overwrites an existing entry for the same id instead of
                // throwing.
                animNodes[blockInfo.Id] = block;
            }
            // With no blocks, the callback runs on the first MoveNext, with no frame wait.
            if (onLoadFinish != null)
            {
                onLoadFinish();
            }
        }

        /// <summary>
        /// Needs animNodes filled by the block loading first. A PID that is not a registered id
        /// throws KeyNotFoundException.
        /// </summary>
        public static void LoadEffect(List<PPEffectInfo> effectInfos, Dictionary<int, GameObject> animNodes)
        {
            foreach (PPEffectInfo effectInfo in effectInfos)
            {
                GameObject node = animNodes[int.Parse(effectInfo.PID)];
                switch (effectInfo.EffectType)
                {
                    case EffectType.Animation:
                        PPAnimEffectInfo animInfo = (PPAnimEffectInfo)effectInfo;
                        node.AddComponent<PBAnimationEffect>().SetData(animInfo.PID, animInfo.EffectType,
                            PBResLoader.Instance.Load<AnimationClip>(animInfo.AnimName), animInfo.WrapMode, animInfo.Duration);
                        break;
                    case EffectType.Particle:
                        PPParticleEffectInfo particleInfo = (PPParticleEffectInfo)effectInfo;
                        // The particle object is instantiated without a parent and handed to the
                        // effect component.
                        node.AddComponent<PBParticleEffect>().SetData(particleInfo.PID, particleInfo.EffectType,
                            Object.Instantiate(PBResLoader.Instance.Load<GameObject>(particleInfo.ParticleObjName)));
                        break;
                }
            }
        }

        internal static void SetPose(Transform trans, Vector3 pos, Vector3 angle)
        {
            trans.localPosition = pos;
            trans.localEulerAngles = angle;
        }

        private static void LoadSection(PPSectionInfo sectionInfo, Transform parent, Dictionary<int, GameObject> animNodes,
            List<KeyValuePair<PPBlockInfo, Transform>> blocks, int layer, bool isSetLayer)
        {
            // Sections are empty GameObjects; id 3 becomes "Section3".
            GameObject section = new GameObject("Section" + sectionInfo.Id);
            section.transform.SetParent(parent, false);
            SetPose(section.transform, sectionInfo.EditorPos, sectionInfo.EditorAngle);
            if (isSetLayer)
            {
                // This sets the layer on the section only. Blocks get theirs recursively when they
                // are built, and child sections set their own in the recursion.
                section.layer = layer;
            }
            animNodes[sectionInfo.Id] = section;
            // Blocks are queued in depth-first document order, which is the order AsyncLoadBlocks
            // builds them in.
            foreach (PPAnimNodeInfo nodeInfo in sectionInfo.NodeInfos)
            {
                if (nodeInfo is PPSectionInfo)
                {
                    LoadSection((PPSectionInfo)nodeInfo, section.transform, animNodes, blocks, layer, isSetLayer);
                }
                else
                {
                    blocks.Add(new KeyValuePair<PPBlockInfo, Transform>((PPBlockInfo)nodeInfo, section.transform));
                }
            }
        }

        /// <summary>
        /// Recurses through the whole hierarchy, so texture children take the layer too.
        /// </summary>
        private static void SetLayer(Transform trans, int layer)
        {
            trans.gameObject.layer = layer;
            foreach (Transform child in trans)
            {
                SetLayer(child, layer);
            }
        }
    }
}
