// The page the account panel shows: log in, register, or reset a forgotten password.
namespace Mirenor.PaiBloks
{
    public enum PanelType
    {
        LogIn,
        Register,
        Forget
    }
}
