// One picture frame of the series display: a sprite, or a web video's cover with a play button (child BtnPlay); it slides
// between the stage and the sides.
using System;
using DG.Tweening;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class FrameItem : MonoBehaviour
    {
        private const float MoveDuration = 0.5f;

        private string mMovieKey;

        public void SetData(Sprite sprite)
        {
            GetComponent<Image>().sprite = sprite;
        }

        // movieKey is the frame's name ("web..."), the index of its video in the series display list.
        public void SetWebData(string movieKey, Action<MovieInfo> onPlayClick, UnityAction onClickDown)
        {
            mMovieKey = movieKey;
            Button btnPlay = transform.Find("BtnPlay").GetComponent<Button>();
            btnPlay.gameObject.SetActive(true);
            btnPlay.RegOnClickEvent(() => onPlayClick(MovieInfoMgr.Instance.GetSeriesDisplayInfoByKey(mMovieKey)), onClickDown);
        }

        public void StartLoadSprite()
        {
            MovieInfo movieInfo = MovieInfoMgr.Instance.GetSeriesDisplayInfoByKey(mMovieKey);
            if (movieInfo == null)
            {
                return;
            }
            WWWHelper.Instance.WWWGetTexture(movieInfo.image, 15f, tex =>
            {
                if (tex != null)
                {
                    SetData(Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)));
                }
            });
        }

        public void SetPos(Vector3 pos)
        {
            transform.DOKill();
            transform.localEulerAngles = Vector3.zero;
            transform.position = pos;
        }

        // Leaves the stage tilted by angle degrees.
        public void MoveToTarget(float angle, Vector3 target)
        {
            transform.DOKill();
            transform.localEulerAngles = new Vector3(0, 0, angle);
            transform.DOMove(target, MoveDuration);
        }

        public void MoveToTarget(Vector3 from, Vector3 target)
        {
            SetPos(from);
            transform.DOMove(target, MoveDuration);
        }
    }
}
