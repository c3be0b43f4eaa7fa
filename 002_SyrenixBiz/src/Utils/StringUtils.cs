/*
 * Null-safe blank checks and a null default; text that holds only white space counts as blank.
 */
namespace Syrenix.Biz.Utils
{
    public static class StringUtils
    {
        public static bool IsBlank(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static bool IsNotBlank(string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// def when value is null, else value.
        /// </summary>
        public static string DefaultOfNull(string value, string def)
        {
            // An empty or white-space value is returned as it is; only null is replaced by def.
            return value ?? def;
        }
    }
}
