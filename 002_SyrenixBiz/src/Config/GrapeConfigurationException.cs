/*
 * Gives configuration failures their own GrapeException subtype, so callers can catch them
 * separately.
 */
using Syrenix.SDK;
using System;

namespace Syrenix.Biz.Config
{
    public class GrapeConfigurationException : GrapeException
    {
        #region Constructors

        public GrapeConfigurationException() { }
        public GrapeConfigurationException(string message) : base(message) { }
        /// <summary>
        /// The message is a string.Format pattern, so a placeholder with no matching argument
        /// throws FormatException instead of this exception.
        /// </summary>
        public GrapeConfigurationException(string message, params object[] messageParameters) : base(string.Format(message, messageParameters)) { }
        public GrapeConfigurationException(Exception innerException, string message, params object[] messageParameters) : base(string.Format(message, messageParameters), innerException) { }
        public GrapeConfigurationException(string message, Exception innerException) : base(message, innerException) { }

        #endregion
    }
}
