// The connection kind: Flow = carrier data, Wifi, Null = none; None means "not checked yet".
namespace Mirenor.PaiBloks
{
    public enum NetWorkState
    {
        Null,
        None,
        Flow,
        Wifi
    }
}
