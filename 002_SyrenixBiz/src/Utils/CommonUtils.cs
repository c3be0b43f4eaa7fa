using System.Security.Cryptography;
using System.Text;

namespace Syrenix.Biz.Utils
{
    public static class CommonUtils
    {
        /// <summary>
        /// def when value is null, empty or white space, else value.
        /// </summary>
        public static string DefaultIfBlank(string value, string def)
        {
            return string.IsNullOrWhiteSpace(value) ? def : value;
        }

        /// <summary>
        /// The MD5 of the UTF-8 text, as lower-case hex.
        /// </summary>
        public static string GenerateMD5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return Hex(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)));
            }
        }

        /// <summary>
        /// The SHA-256 of the UTF-8 text, as lower-case hex.
        /// </summary>
        public static string GenerateSha256(string text)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                return Hex(sha256.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)));
            }
        }

        private static string Hex(byte[] bytes)
        {
            StringBuilder builder = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                builder.Append(b.ToString("x2"));
            }
            return builder.ToString();
        }
    }
}
