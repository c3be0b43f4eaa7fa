/*
 * A GrapeException subtype whose constructors mirror GrapeConfigurationException's; only the type
 * that callers catch differs.
 */
using Syrenix.SDK;
using System;

namespace Syrenix.Biz.Exceptions
{
    public class AlreadyExistsGrapeException : GrapeException
    {
        #region Constructors

        public AlreadyExistsGrapeException() { }
        public AlreadyExistsGrapeException(string message) : base(message) { }
        public AlreadyExistsGrapeException(string message, params object[] messageParameters) : base(string.Format(message, messageParameters)) { }
        public AlreadyExistsGrapeException(Exception innerException, string message, params object[] messageParameters) : base(string.Format(message, messageParameters), innerException) { }
        /// <summary>
        /// A call passing a string and an Exception binds here, not to the params overload, so the
        /// exception becomes the inner exception rather than a format argument.
        /// </summary>
        public AlreadyExistsGrapeException(string message, Exception innerException) : base(message, innerException) { }

        #endregion
    }
}
