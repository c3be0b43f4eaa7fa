using System.Text.RegularExpressions;

namespace Syrenix.Biz.Utils
{
    public static class CheckUtils
    {
        /// <summary>
        /// A mainland mobile number: 11 digits starting with 1.
        /// </summary>
        public static bool CheckPhone(string phone)
        {
            return null != phone && Regex.IsMatch(phone.Trim(), @"^1\d{10}$");
        }

        /// <summary>
        /// True when the text is a number.
        /// </summary>
        public static bool IsNumeric(string value)
        {
            return !string.IsNullOrWhiteSpace(value) && NumberUtils.IsNumericWithBlank(value);
        }
    }
}
