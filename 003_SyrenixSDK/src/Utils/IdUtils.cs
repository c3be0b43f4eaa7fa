using System;

namespace Syrenix.SDK.Utils
{
    public static class IdUtils
    {
        /// <summary>
        /// A new unique id: a GUID without dashes.
        /// </summary>
        public static string SimpleGuid()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
