/*
 * Carries a movie request event and a series, and copies the event into EventID so the message is
 * routed by that id.
 */
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
		public class RequestMoviesMsg : PTMsg
		{
				public MovieInfoEvent MovieInfoEvent;
				public MovieSeries MovieSeries;

				public RequestMoviesMsg(MovieInfoEvent movieInfoEvent, MovieSeries series):base()
				{
						this.EventID = (int)movieInfoEvent;
						MovieInfoEvent = movieInfoEvent;
						MovieSeries = series;
				}
		}
}
