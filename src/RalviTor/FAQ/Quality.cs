// Picture quality chosen in the settings panel, in the order of its toggles (High, Middle, Low).
namespace RalviTor.FAQ
{
    public enum Quality
    {
        High,
        Middle,
        Low
    }
}
