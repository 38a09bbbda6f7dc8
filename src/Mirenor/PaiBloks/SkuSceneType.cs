// The showcase elements of one scene type (SKUSCENEPREFAB/<SceneType>, at most two: the one on show and the one sliding
// in or out), each holding one kit's model.
using System.Collections.Generic;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class SkuSceneType
    {
        private const string SceneBundle = "SKUSCENEPREFAB";

        private readonly List<SkuSceneElement> mElements = new List<SkuSceneElement>();

        public int SceneElementCount
        {
            get { return mElements.Count; }
        }

        public SkuSceneElement AddSceneByType(SKUInfo skuInfo)
        {
            GameObject prefab = SkuScenePool.Instance.ResLoader.LoadSync<GameObject>(SceneBundle, skuInfo.SceneType);
            SkuSceneElement element = Object.Instantiate(prefab).GetComponent<SkuSceneElement>();
            element.ElementSkuInfo = skuInfo;
            mElements.Add(element);
            return element;
        }

        // The element already holding this kit's model, or else the one handed back longest ago that is not on show
        // (elements rest away from the origin), loaded with this kit's model.
        public SkuSceneElement GetSceneElement(SKUInfo skuInfo)
        {
            SkuSceneElement element = mElements.Find(e => e.ElementSkuInfo == skuInfo)
                ?? mElements.Find(e => e.transform.localPosition != Vector3.zero);
            element.ElementSkuInfo = skuInfo;
            return element;
        }

        public void RecycleSceneElement(SkuSceneElement element)
        {
            mElements.Remove(element);
            mElements.Add(element);
        }
    }
}
