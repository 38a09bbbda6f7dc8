// Stand-ins for namespaces that src only imports (tolua's LuaInterface, Pt.CsQueue, Unity.Linq): each needs one type to exist.
namespace LuaInterface
{
    internal class NamespaceMarker
    {
    }
}

namespace Pt.CsQueue
{
    internal class NamespaceMarker
    {
    }
}

namespace Unity.Linq
{
    internal class NamespaceMarker
    {
    }
}
