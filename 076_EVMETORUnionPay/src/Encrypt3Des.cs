using System;
using System.Security.Cryptography;
using System.Text;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Triple DES (ECB, no padding) on hex text, as adapter 225 and FrmWaitFlb225 derive the MAC
    /// key and chain the MAC blocks: the key and the data are hex digits, the result is hex.
    /// </summary>
    public static class Encrypt3Des
    {
        /// <summary>
        /// Encrypts one block of 16 hex digits (8 bytes) under the hex key.
        /// </summary>
        public static string EncryptString(string hexData, string hexKey)
        {
            using (TripleDES des = TripleDES.Create())
            {
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.None;
                des.Key = FromHex(hexKey);
                byte[] data = FromHex(hexData);
                return ToHex(des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// Encrypts hex text longer than one block (a 32-digit working key) block by block.
        /// </summary>
        public static string EncryptStringMoreThan16(string hexData, string hexKey)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < hexData.Length; i += 16)
            {
                result.Append(EncryptString(hexData.Substring(i, Math.Min(16, hexData.Length - i)), hexKey));
            }
            return result.ToString();
        }

        private static byte[] FromHex(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        private static string ToHex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }
    }
}
