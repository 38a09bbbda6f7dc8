// The kind of a video on the media server; its name is the "type" query value and the "type" field of each answer item.
namespace Mirenor.PaiBloks
{
    public enum MovieType
    {
        None,
        Animation,
        UnBox,
        SeriesDisplay
    }
}
