/*
 * Holds one shared SDK instance for the program's dongle calls, and RSA-encrypts strings with an
 * embedded public key. The text is encoded as UTF-8, split into zero-padded 117-byte blocks, and
 * each block is encrypted with PKCS#1 v1.5 padding into 128 bytes. The blocks are then joined and
 * returned as Base64.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

using IssSDK;

namespace EVMETOR.Core.Utils
{
    public class PriraDexLock
    {
        /// <summary>
        /// Created once when the type initializes; every caller shares this instance through the
        /// LibSDK property.
        /// </summary>
        private static readonly LibSDK Instance = new IssSDK.LibSDK();
        /// <summary>  
        /// SDK实体
        /// </summary>
        public static LibSDK LibSDK
        {
            get { return Instance; }
        }
        
        //使用RSA算法加密字符串
        public static string LibSdkCheckEncryptStr(string str)
        {
            //公钥
            string KeyString = "<RSAKeyValue>";
            KeyString += "<Modulus>uE5Ve2uxF/x51zHBcAAkLfsOyhg7j2CoEN9dpNmyGGzhQVkqkz2O/fplyCQ2xycdNVo0Vv1j/iUN/0TnSETalyjzlZTKVM";
            KeyString += "QrDMuo/p+YOAyj00zEpl56tC/iwFiVidQUR3+hasWpRjrqWi2RC72drxiDL6sDyOFTe1EtOZWRRFM=</Modulus>";
            KeyString += "<Exponent>AQAB</Exponent></RSAKeyValue>";

            System.Security.Cryptography.RSACryptoServiceProvider rsa = new System.Security.Cryptography.RSACryptoServiceProvider(1024);
            rsa.FromXmlString(KeyString);

            //RSA加密只能处理117byte每次，每次产生的密文128byte
            byte[] bsrc = System.Text.Encoding.UTF8.GetBytes(str);
            // Rounds up to whole 117-byte blocks with 128 output bytes each: 200 input bytes give
            // (200+116)/117 = 2 blocks, so 256 bytes. An empty string gives an empty result.
            int len = (bsrc.Length + 117 - 1) / 117 * 128;
            byte[] bdst = new byte[len];
            System.Array.Clear(bdst, 0, bdst.Length);

            byte[] temp;
            for (int i = 0, j = 0; i < len / 128; i++)
            {
                //填充117个byte，不够的补0
                temp = new byte[117];
                System.Array.Clear(temp, 0, temp.Length);
                int x;
                // The last block copies only the remaining bytes: for 200 bytes, block 1 takes
                // 200-117 = 83, and the rest of temp stays zero.
                if (117 * (1 + i) > bsrc.Length)
                    x = bsrc.Length - 117 * i;
                else
                    x = 117;

                System.Array.Copy(bsrc, 117 * i, temp, 0, x);
                byte[] bEncrypt = rsa.Encrypt(temp, false);
                System.Array.Copy(bEncrypt, 0, bdst, 128 * i, bEncrypt.Length);
            }

            return Convert.ToBase64String(bdst);
        }
    }
}
