/*
 * Computes an MD5 digest of a string encoded with a named charset and returns it as an uppercase
 * hex string without separators.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace EVMETOR.UnionPay
{
   public class MD5Util
    {
       public MD5Util()
       { }

        
            public static string GetMD5(string encypStr, string charset)
                {
                    string retStr;
                    MD5CryptoServiceProvider m5 = new MD5CryptoServiceProvider();

                    //创建md5对象
                    byte[] inputBye;
                    byte[] outputBye;

                    //使用指定编码方式把字符串转化为字节数组，失败时使用GB2312．
                    try
                    {
                        // An unknown charset name makes GetEncoding throw. The string is then
                        // encoded as GB2312 instead, and the exception is written to the console.
                        inputBye = System.Text.Encoding.GetEncoding(charset).GetBytes(encypStr);
                    }
                    catch (Exception ex)
                    {
                        inputBye = System.Text.Encoding.GetEncoding("GB2312").GetBytes(encypStr);
                        Console.WriteLine(ex);
                    }
                    outputBye = m5.ComputeHash(inputBye);

                    // BitConverter gives pairs such as "AB-0F". Removing the dashes gives "AB0F",
                    // so the 16-byte digest becomes 32 hex characters.
                    retStr = System.BitConverter.ToString(outputBye);
                    retStr = retStr.Replace("-", "").ToUpper();
                    return retStr;
                }
    }

}
