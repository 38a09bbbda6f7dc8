// A product series whose videos the media server lists; its name is the "series" query value, the series name of
// SkuMoreSeriesInfo (without "Head_") and of SkuItem.SeriesTitleTextKey (without "Series"), and MovieInfo.series.
namespace Mirenor.PaiBloks
{
    public enum MovieSeries
    {
        Blok,
        Story,
        Daguo,
        Room,
        Qichu,
        Bobo
    }
}
