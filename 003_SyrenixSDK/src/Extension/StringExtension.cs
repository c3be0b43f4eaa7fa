/*
 * Converts between the text of input boxes and numbers. Parsing trims the text and reads it in the
 * invariant culture, so the decimal point is "." whatever the machine's settings. Blank or
 * unparseable text becomes null in the nullable forms and the default in the others, which is 0
 * unless one is given. ToStr writes in the same culture, so its text parses again.
 */
using System.Globalization;

namespace Syrenix.SDK.Extension
{
    /// <summary>
    /// Text and number conversions for input boxes: blank text reads as 0 (or null for the
    /// nullable forms), numbers are written back without trailing zeros.
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// Float admits a leading sign, a decimal point, an exponent and surrounding white space,
        /// and AllowThousands adds "," group separators, so "1,234.5" reads as 1234.5.
        /// </summary>
        private const NumberStyles Number = NumberStyles.Float | NumberStyles.AllowThousands;

        public static bool IsBlank(this string s)
        {
            return string.IsNullOrWhiteSpace(s);
        }

        public static bool IsNotBlank(this string s)
        {
            return !string.IsNullOrWhiteSpace(s);
        }

        public static string DefaultIfBlank(this string s, string defaultValue)
        {
            return s.IsBlank() ? defaultValue : s;
        }

        public static bool IsNumericWithBlank(this string s)
        {
            double value;
            // Blank text counts as numeric because the conversions read it as the default.
            return s.IsBlank() || double.TryParse(s.Trim(), Number, CultureInfo.InvariantCulture, out value);
        }

        public static double ToDouble(this string s)
        {
            return s.ToDouble(0d);
        }

        public static double ToDouble(this string s, double defaultValue)
        {
            return s.ToDoubleNull() ?? defaultValue;
        }

        public static double? ToDoubleNull(this string s)
        {
            double value;
            return !s.IsBlank() && double.TryParse(s.Trim(), Number, CultureInfo.InvariantCulture, out value) ? value : (double?)null;
        }

        public static decimal ToDecimal(this string s)
        {
            return s.ToDecimal(0m);
        }

        public static decimal ToDecimal(this string s, decimal defaultValue)
        {
            return s.ToDecimalNull() ?? defaultValue;
        }

        public static decimal? ToDecimalNull(this string s)
        {
            decimal value;
            return !s.IsBlank() && decimal.TryParse(s.Trim(), Number, CultureInfo.InvariantCulture, out value) ? value : (decimal?)null;
        }

        public static string ToStr(this double d)
        {
            // Keeps at most ten decimals and drops trailing zeros, so 2.50 gives "2.5", 3.0 gives
            // "3" and 1/3 gives "0.3333333333".
            return d.ToString("0.##########", CultureInfo.InvariantCulture);
        }

        public static string ToStr(this double? d)
        {
            // Null gives empty text, which the nullable parsers read back as null.
            return d.HasValue ? d.Value.ToStr() : string.Empty;
        }

        public static string ToStr(this decimal d)
        {
            return d.ToString("0.##########", CultureInfo.InvariantCulture);
        }

        public static string ToStr(this decimal? d)
        {
            return d.HasValue ? d.Value.ToStr() : string.Empty;
        }
    }
}
