namespace OESLibrary
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public class DbObject
    {
        /// <summary>
        /// DES in CBC mode with PKCS7 padding; the key's 8 ASCII bytes are both key and IV.
        /// Base64 text in, UTF-8 text out.
        /// </summary>
        public static string DecryptDES(string text, string key)
        {
            using (DES des = DES.Create())
            {
                byte[] keyBytes = Encoding.ASCII.GetBytes(key);
                byte[] data = Convert.FromBase64String(text);
                des.Key = keyBytes;
                byte[] plain = des.DecryptCbc(data, keyBytes, PaddingMode.PKCS7);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
