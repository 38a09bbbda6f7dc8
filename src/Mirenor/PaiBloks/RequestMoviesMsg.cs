using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
		public class RequestMoviesMsg : PTMsg
		{
				public MovieInfoEvent MovieInfoEvent;
				public MovieSeries MovieSeries;

				public RequestMoviesMsg(MovieInfoEvent movieInfoEventevent, MovieSeries series):base()
				{
						this.EventID = (int)movieInfoEventevent;
						MovieInfoEvent = movieInfoEventevent;
						MovieSeries = series;
				}
		}
}
