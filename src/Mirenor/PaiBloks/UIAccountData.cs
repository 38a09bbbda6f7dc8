/*
 * An empty UIPageData subtype with no members of its own.
 */
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class UIAccountData : UIPageData
    {
    }
}
