// An exception that carries, besides its message, a hint on how to avoid it.
using System;

namespace RalviTor.Framework
{
    public class ExceptionWithHint : Exception
    {
        public string Hint { get; private set; }

        public ExceptionWithHint(string message, string hint) : base(message + "\nHint: " + hint)
        {
            Hint = hint;
        }
    }
}
