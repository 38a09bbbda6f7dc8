// The RalviTor.Common namespace, which InitHotupdateNode and SpinePlayer import.
namespace RalviTor.Common
{
}
