// The RalviTor.ExternApp namespace, which SKUManager imports; it has no types.
namespace RalviTor.ExternApp
{
}
