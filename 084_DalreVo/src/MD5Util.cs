/*
 * Returns the MD5 of a string as 32 uppercase hex digits without dashes. The string is encoded
 * with the named charset, falling back to GB2312 when GetEncoding throws for that name.
 */
namespace DalreVo
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public class MD5Util
    {
        public static string GetMD5(string encypStr, string charset)
        {
            byte[] bytes;
            string hash;
            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
            try
            {
                bytes = Encoding.GetEncoding(charset).GetBytes(encypStr);
            }
            catch (Exception)
            {
                bytes = Encoding.GetEncoding("GB2312").GetBytes(encypStr);
            }
            bytes = provider.ComputeHash(bytes);
            hash = BitConverter.ToString(bytes);
            hash = hash.Replace("-", "").ToUpper();
            return hash;
        }
    }
}
