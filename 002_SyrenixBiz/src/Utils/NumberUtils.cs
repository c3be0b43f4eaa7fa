using System.Globalization;

namespace Syrenix.Biz.Utils
{
    public static class NumberUtils
    {
        /// <summary>
        /// True when the text is blank or a number.
        /// </summary>
        public static bool IsNumericWithBlank(string value)
        {
            double number;
            return string.IsNullOrWhiteSpace(value)
                   || double.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }
    }
}
