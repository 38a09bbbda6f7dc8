// Marks the row type of a CSV config table (a class with a public property per column).
namespace RalviTor.Utils.CVS
{
    public interface IConfigItem
    {
    }
}
