// How a key point marker on the steps slider looks: a step passed, the current step, or a step not reached yet.
namespace Mirenor.PaiBloks
{
    public enum PointState
    {
        Normal,
        Highlight,
        Disable
    }
}
