/*
 * Gives the Protobuff folder under persistentDataPath, creating it first. Unlike CachingPath, it
 * has no editor-specific location.
 */
using UnityEngine;
using RalviTor.Framework;

namespace Mirenor.Paibloks
{
	public class SKUDataSavedPathDefine {
		
		private const string m_ProtoBuffSavedPath = "Protobuff/";
		
		public static string ProtoBuffSavedPath{
			get{
				return IOUtils.CreateDirIfNotExists (Application.persistentDataPath + "/" + m_ProtoBuffSavedPath);
			}
		}
	}
}
