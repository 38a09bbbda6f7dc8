// Own namespaces that src only imports (PTZXing in UICaptureMenuData, BleCoding and Models in BLECoding/TestClass): each needs one type to exist.
namespace PTZXing
{
    internal class NamespaceMarker
    {
    }
}

namespace Mirenor.PaiBloks.BleCoding
{
    internal class NamespaceMarker
    {
    }
}

namespace Mirenor.PaiBloks.Models
{
    internal class NamespaceMarker
    {
    }
}
