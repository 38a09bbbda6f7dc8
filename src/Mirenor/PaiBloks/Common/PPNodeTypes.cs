// Kinds of nodes in a model config's tree, and kinds of scene effects (parsed from "effecttype" by name).
namespace Mirenor.PaiBloks.Common
{
    public enum NodeType
    {
        Section,
        Block
    }

    public enum EffectType
    {
        Animation,
        Particle
    }
}
