// A timer entry that TimerHelper keeps so that it can cancel it.
namespace RalviTor.Framework
{
    public class TimeItem
    {
        public bool IsCanceled { get; private set; }

        public void Cancel()
        {
            IsCanceled = true;
        }
    }
}
