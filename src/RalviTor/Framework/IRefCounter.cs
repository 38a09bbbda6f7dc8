// A reference count that owners raise with Retain and lower with Release.
namespace RalviTor.Framework
{
    public interface IRefCounter
    {
        int RefCount { get; }

        void Retain(object refOwner = null);

        void Release(object refOwner = null);
    }
}
