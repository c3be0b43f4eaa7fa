using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Syrenix.Biz.Utils
{
    /// <summary>
    /// DES encryption of passwords before they are sent: CBC with the key as its own IV, the
    /// result in Base64. The key is 8 characters.
    /// </summary>
    public static class DESUtils
    {
        private const string DefaultKey = "YOUR_KEY";

        public static string EncryptDES(string text)
        {
            return EncryptDES(text, DefaultKey);
        }

        public static string EncryptDES(string text, string key)
        {
            if (null == text)
            {
                return null;
            }
            byte[] keyBytes = Encoding.UTF8.GetBytes(key.PadRight(8).Substring(0, 8));
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream stream = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(stream, des.CreateEncryptor(keyBytes, keyBytes), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    crypto.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
