/*
 * Reads an effect config, builds its blocks under a given root and attaches effects to them. Play
 * later starts each PBEffect it finds under that root. The config is an XML text asset, fetched by
 * file name through the shared resource loader.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using RalviTor.Core;
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks.Common
{
	public class PBEffectMgr
	{
		public PBEffectMgr ()
		{
		}

		public static	void Play(GameObject effectRoot)
		{
			// By default this includes the root itself but skips inactive children.
			PBEffect[] pBEffects = effectRoot.GetComponentsInChildren<PBEffect>();
			foreach (var item in pBEffects) {
				Debug.Log(item.ToString());
				item.Play ();
			}
		}

		public static void LoadEffects(GameObject effectRoot, string configFilePath)
		{
			PPEffectConfigInfo  configInfo = LoadEffectConfigInfo (configFilePath);

			// LoadEffectConfigInfo returns null only for a null or empty path.
			if (configInfo == null) {
				Debug.LogError (configFilePath + " is empty!");
				return;
			}

			// LoadBlocks fills this map, and LoadEffect then uses it to find the blocks that
			// effects attach to.
			Dictionary<int, GameObject> blocks = new Dictionary<int, GameObject> ();
			PPObjLoader.LoadBlocks (configInfo.SectionInfo, effectRoot.transform, blocks, 0);
			PPObjLoader.LoadEffect (configInfo.EffectInfos, blocks);
		}

		private static PPEffectConfigInfo LoadEffectConfigInfo(string configFilePath)
		{
			PPEffectConfigInfo configRes = new PPEffectConfigInfo ();

			if (string.IsNullOrEmpty (configFilePath)) {
				return null;
			}

			// The resource is found by bare name, so "Effects/ship.xml" becomes "ship".
			string fileName = Path.GetFileNameWithoutExtension (configFilePath);

			string content = PTSingleton<PBResLoader>.Instance.Load<TextAsset>(fileName).text;
			XmlDocument xmlDoc = new XmlDocument ();
			xmlDoc.LoadXml (content);

			PPLiteracy.LoadBlockInfo (xmlDoc, configRes);
			PPLiteracy.LoadEffectInfo (xmlDoc, configRes.EffectInfos);

			// Only logs each effect; types other than these two are skipped.
			foreach (var effect in configRes.EffectInfos) {
				switch (effect.EffectType) {
				case EffectType.Animation:
					Debug.Log (((PPAnimEffectInfo)effect).ToString ());
					break;
				case EffectType.Particle:
					Debug.Log (((PPParticleEffectInfo)effect).ToString ());
					break;
				}
			}

			return configRes;
		}
	}
}
