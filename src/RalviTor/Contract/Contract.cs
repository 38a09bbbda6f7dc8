// The RalviTor.Contract namespace, which StartProcessModule imports; it has no types.
namespace RalviTor.Contract
{
}
