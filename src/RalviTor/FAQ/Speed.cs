// Build animation speed chosen in the settings panel; its value is the saved BlockSpeed, the playback rate of the build steps.
namespace RalviTor.FAQ
{
    public enum Speed
    {
        Slow = 1,
        Fast = 2
    }
}
