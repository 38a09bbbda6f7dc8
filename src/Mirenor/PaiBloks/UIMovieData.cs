/*
 * Page data for the movie UI. MoviesCount reads the global movie count, and MovieSeries is derived
 * again from MovieInfo on every read.
 */
using System;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class UIMovieData : UIPageData
    {
        public UIFrom FromUI;
        public MovieInfo MovieInfo;
        private MovieSeries mMovieSeries;

        public int MoviesCount
        {
            get
            {
                return MovieInfoMgr.Instance.MovieListCount;
            }
        }

        public MovieSeries MovieSeries
        {
            get
            {
                // While MovieInfo is set, each read overwrites any value given through the setter,
                // so that value lasts only while MovieInfo is null.
                if (MovieInfo != null)
                {
                    if (string.IsNullOrEmpty(MovieInfo.series))
                    {
                        mMovieSeries = MovieSeries.Blok;
                    }
                    else
                    {
                        // Enum.Parse is case-sensitive and throws ArgumentException when the name
                        // matches no member.
                        mMovieSeries = (MovieSeries)Enum.Parse(typeof(MovieSeries), MovieInfo.series);
                    }
                }
                return mMovieSeries;
            }
            set
            {
                mMovieSeries = value;
            }
        }
    }
}
