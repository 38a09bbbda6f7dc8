/*
 * Plain data holders for the movie screen: a position and size pair for laying out the play plane,
 * the selected movie, and a scale and alpha pair.
 */
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class MovieScreenInfo
    {
        public Vector3 ScreenPos;
        public Vector2 ScreenSize;

        public MovieScreenInfo(Vector3 screenPos, Vector2 screenSize)
        {
            ScreenPos = screenPos;
            ScreenSize = screenSize;
        }
    }

    public class MoviePlaneInfo
    {
        public int Index;
        public MovieInfo MovieInfo;

        public MoviePlaneInfo()
        {
        }

        public void UpdateData(int index)
        {
            Index = index;
            // The index must lie inside MovieAdvertiseList, because nothing here checks the range.
            MovieInfo = MovieInfoMgr.Instance.MovieAdvertiseList[Index];
        }
    }

    public class CircleInfo
    {
        public float CircleScale;
        public float CircleAlpha;

        public CircleInfo(float circleScale, float circleAlpha)
        {
            CircleScale = circleScale;
            CircleAlpha = circleAlpha;
        }
    }
}
