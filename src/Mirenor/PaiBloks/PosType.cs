// The corners of the series display that its characters come out of and go back to.
namespace Mirenor.PaiBloks
{
    public enum PosType
    {
        LeftUp,
        LeftDown,
        RightUp,
        RightDown
    }
}
