/*
 * Shows one help step's media in one of three child players, picked by the intro's ContentType: a
 * tire object, an Image loaded by sprite name, or a SpinePlayer animation. Play first makes only
 * the matching child visible, then loads content into it. Init, called from Awake, sets the child
 * references and the ResLoader, and OnDestroy recycles the loader.
 */
using System;
using Mirenor.PaiBloks.Common;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class UIIntroMgr : MonoBehaviour
    {
        private GameObject mTirePlayer;
        private Image mImgPlayer;
        private SpinePlayer mSpinePlayer;

        private ResLoader mResLoader;

        private bool isInit;

        private void Awake()
        {
            Init();
        }

        private void OnDestroy()
        {
            mResLoader.Recycle2Cache();
            mResLoader = null;
        }

        public void Play(PBPointIntro intro)
        {
            // A type other than these three hides all three players and loads nothing.
            UpdateView(intro.Type);

            switch (intro.Type)
            {
                // For the Tire type the tire object is only made visible; nothing is loaded.
                case ContentType.Tire:
                    Debug.Log("play Tire!");
                    break;
                case ContentType.Img:
                    Debug.Log("play Img!");
                    PlayImg(intro.AssetName);
                    break;
                case ContentType.Anim:
                    Debug.Log("play Anim!");
                    mSpinePlayer.Play(intro.AssetName, intro.AnimName);
                    break;
            }
        }

        private void UpdateView(ContentType type)
        {
            mTirePlayer.SetActive(type == ContentType.Tire);
            mImgPlayer.gameObject.SetActive(type == ContentType.Img);
            mSpinePlayer.gameObject.SetActive(type == ContentType.Anim);
        }

        private void PlayImg(string assetName)
        {
            // Uses the one-argument LoadSprite, which takes the asset name alone.
            mImgPlayer.sprite = mResLoader.LoadSprite(assetName);
        }

        private void Init()
        {
            if (isInit)
            {
                return;
            }

            mResLoader = ResLoader.Allocate();
            // Needs the children TirePlayer, ImgPlayer (with an Image) and SpinePlayer (with a
            // SpinePlayer).
            mTirePlayer = transform.Find("TirePlayer").gameObject;
            mImgPlayer = transform.Find("ImgPlayer").GetComponent<Image>();
            mSpinePlayer = transform.Find("SpinePlayer").GetComponent<SpinePlayer>();

            isInit = true;
        }
    }
}
