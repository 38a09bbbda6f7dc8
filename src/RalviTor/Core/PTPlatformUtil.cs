// The platform name under a second class name; the same string as PTUtils.GetPlatformName.
namespace RalviTor.Core
{
    public static class PTPlatformUtil
    {
        public static string GetPlatformName()
        {
            return PTUtils.GetPlatformName();
        }
    }
}
