/*
 * Lazily created singleton that groups showcase elements by scene type in skuSceneTypesDict,
 * handing creation, retrieval and recycling to each type's SkuSceneType. Destroy releases its
 * loader and clears the instance, so the next Instance access builds an empty pool.
 */
using System.Collections.Generic;
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class SkuScenePool
    {
        private static SkuScenePool mInstance;

        public Dictionary<string, SkuSceneType> skuSceneTypesDict = new Dictionary<string, SkuSceneType>();

        private ResLoader mResLoader;

        public SkuScenePool()
        {
            ResLoader = ResLoader.Allocate();
        }

        public static SkuScenePool Instance
        {
            get
            {
                if(mInstance == null)
                {
                    mInstance = new SkuScenePool();
                }
                return mInstance ;
            }
        }

        public ResLoader ResLoader
        {
            get { return mResLoader; }
            set { mResLoader = value; }
        }

		public void Destroy()
		{
			mResLoader.Recycle2Cache();
			mResLoader = null;
			mInstance = null;
		}


        /// <summary>
        /// The first element of a new scene type is always created. After that, a type accepts
        /// elements only while it holds fewer than two; e.g. a third kit sharing a scene type gets
        /// null.
        /// </summary>
        public SkuSceneElement AddScene(SKUInfo activeInfo)
        {
            if (!skuSceneTypesDict.ContainsKey(activeInfo.SceneType))
            {
                var skuSceneType = new SkuSceneType();
                skuSceneTypesDict.Add(activeInfo.SceneType, skuSceneType);

                return skuSceneType.AddSceneByType(activeInfo);
            }

            var currentSceneType = skuSceneTypesDict[activeInfo.SceneType];

            if(currentSceneType.SceneElementCount < 2)
            {
                return currentSceneType.AddSceneByType(activeInfo);
            }

            return null;
        }

        /// <summary>
        /// Elements whose scene type has no entry are ignored.
        /// </summary>
        public void RecycleScene(SkuSceneElement sceneElement)
        {
            string sceneType = sceneElement.ElementSkuInfo.SceneType;

            if(skuSceneTypesDict.ContainsKey(sceneType))
            {
                skuSceneTypesDict[sceneType].RecycleSceneElement(sceneElement);                
            }
        }

        /// <summary>
        /// For an unseen scene type, creates that type's first element and returns null.
        /// </summary>
        public SkuSceneElement GetSceneWithCar(SKUInfo activeInfo)
        {
            if(skuSceneTypesDict.ContainsKey(activeInfo.SceneType))
            {
                return skuSceneTypesDict[activeInfo.SceneType].GetSceneElement(activeInfo);
            }

            AddScene(activeInfo);

            return null;
        }
    }
}
