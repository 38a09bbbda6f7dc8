// The pulse of the loading circle: Bright (the start) fades to Dark and back, Being while a fade runs.
namespace Mirenor.PaiBloks
{
    public enum CircleState
    {
        Bright,
        Dark,
        Being
    }
}
