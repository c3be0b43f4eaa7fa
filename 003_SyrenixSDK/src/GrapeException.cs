using System;

namespace Syrenix.SDK
{
    /// <summary>
    /// Base of the framework's own exceptions.
    /// </summary>
    public class GrapeException : Exception
    {
        public GrapeException()
        {
        }

        public GrapeException(string message) : base(message)
        {
        }

        public GrapeException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
