// State of a story theme in the story kit's theme bar: not chosen, the one being built, or finished.
namespace Mirenor.PaiBloks
{
    public enum StoryThemeItemStatus
    {
        Normal,
        Choose,
        Finish
    }
}
