// Stand-in for the Unity engine: placeholder until the object model lands.
namespace UnityEngine
{
}
