/*
 * Gathers the amount and text ciphers used by the middleware. Amount and Priradex conversions are
 * delegated to EVMETOR.Core.Utils.ServerUtils, the DES helpers encrypt and decrypt Base64 strings
 * with a key and IV derived from one key string, and RSADecrypt reads the same 128-byte block
 * layout as LibWeb.RSADecrypt. The amount methods log entry and exit through Logger2 and rethrow
 * failures as ApplicationException, whereas the DES methods catch every exception and return an
 * empty string.
 */
using System;
using System.Linq;
using System.Text;

using EVMETOR.Core;
using EVMETOR.Core.Data;
using System.Security.Cryptography;
using System.IO;

using EVMETOR.Food.Middleware.Utils;

namespace EVMETOR.Food.Middleware.Utils
{
	public static class SIEncrypt
	{
		/// <summary>
		/// 解密充值金额
		/// </summary>
		/// <param name="sourceValue">密文金额</param>
		/// <returns >解密后明文</returns>
		public static decimal DecryptAmount(string sourceValue)
		{
			Logger2.LogSIEncrypt("DecryptAmount Begin :" + sourceValue);
			// This starting value is never returned: blank input returns 0, success overwrites it,
			// and any exception is rethrown.
			decimal amt = new decimal(-99999999);
			try
			{
				// Null, empty or whitespace-only ciphertext counts as a zero amount and is never
				// passed to ServerUtils.
				if (string.IsNullOrWhiteSpace(sourceValue))
				{
					return 0m;
				}
				else
				{
					amt = EVMETOR.Core.Utils.ServerUtils.AmountDecrypt(sourceValue == null ? "" : sourceValue);
				}
			}
			catch (Exception dx)
			{
				Logger2.LogSIEncrypt("充值金额解密发生异常:" + dx.ToString());
				// The failure is logged first, and the wrapper keeps the original exception as
				// InnerException.
				throw new ApplicationException("充值金额解密发生异常！", dx);
			}
			Logger2.LogSIEncrypt("DecryptAmount End :" + amt.ToString());
			return amt;
		}
		/// <summary>
		/// 加密金额
		/// </summary>
		/// <param name="amt">明文</param>
		/// <returns >加密文字</returns>
		public static string EncryptAmount(decimal amt)
		{
			Logger2.LogSIEncrypt("EncryptAmount Begin :" + amt.ToString());
			string strEncrypt = string.Empty;
			try
			{
				strEncrypt = EVMETOR.Core.Utils.ServerUtils.AmountEncrypt(amt);
			}
			catch (Exception dx)
			{
				Logger2.LogSIEncrypt("充值金额解密发生异常:" + dx.ToString());
				throw new ApplicationException("充值金额加密发生异常！", dx);
			}
			Logger2.LogSIEncrypt("EncryptAmount End :" + strEncrypt);
			return strEncrypt;
		}
		
		/// <summary>
		/// Plain pass-through to ServerUtils, with no logging or exception wrapping, unlike the
		/// amount methods.
		/// </summary>
		public static string PriradexDecrypt(string sourceValue)
		{
			  return EVMETOR.Core.Utils.ServerUtils.PriradexDecrypt(sourceValue);
		}
		
		public static string PriradexEncrypt(string sourceValue)
		{
			   return EVMETOR.Core.Utils.ServerUtils.PriradexEncrypt(sourceValue);
		}
		
		//使用DES加密算法进行加密
		public static String DESEncrypt(string originalValue)
		{
			// Null or empty input returns an empty string without encrypting; any other input uses
			// the fixed key string.
			if (String.IsNullOrEmpty(originalValue)) return "";
			String encryptedValue = DESEncrypt(originalValue, "DES_KEY_PLACEHOLDER");
			return encryptedValue;
		}

		//使用DES加密算法进行解密
		public static String DESDecrypt(string encryptedValue)
		{
			if (String.IsNullOrEmpty(encryptedValue)) return "";
			String originalValue = DESDecrypt(encryptedValue, "DES_KEY_PLACEHOLDER");
			return originalValue;
		}

		//使用DES加密算法进行加密
		public static String DESEncrypt(string originalValue, string key)
		{
			String rtnValue;
			try
			{
				// Appending 8 characters guarantees at least 8, so Substring cannot fail. Because
				// iv is built from the already extended key, key and IV always get the same first
				// 8 characters, e.g. "abc" yields "abc12345" for both.
				key = key + "12345678";
				String iv = key + "12345678";
				key = key.Substring(0, 8);
				iv = iv.Substring(0, 8);

				SymmetricAlgorithm sa = new DESCryptoServiceProvider();
				// DES needs an 8-byte key, so if those 8 characters are not single-byte in UTF-8,
				// assigning Key or IV throws, and the catch returns an empty string.
				sa.Key = Encoding.UTF8.GetBytes(key);
				sa.IV = Encoding.UTF8.GetBytes(iv);
				ICryptoTransform ct = sa.CreateEncryptor();

				byte[] byt = Encoding.UTF8.GetBytes(originalValue);
				MemoryStream ms = new MemoryStream();
				CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
				cs.Write(byt, 0, byt.Length);
				// FlushFinalBlock writes the padded last block (SymmetricAlgorithm defaults to CBC
				// with PKCS7) before ms.ToArray reads the buffer.
				cs.FlushFinalBlock();
				cs.Close();

				rtnValue = Convert.ToBase64String(ms.ToArray());
			}
			catch
			{
				// Any failure, including a null originalValue, yields an empty string, so callers
				// cannot tell a failure from empty input.
				rtnValue = "";
			}

			return rtnValue;
		}

		//使用DES加密算法进行解密
		public static String DESDecrypt(string encryptedValue, string key)
		{
			String rtnValue;
			try
			{
				// The key and IV are derived exactly as in DESEncrypt, so decryption needs a key
				// string with the same first 8 characters as the one used to encrypt.
				key = key + "12345678";
				String iv = key + "12345678";
				key = key.Substring(0, 8);
				iv = iv.Substring(0, 8);
				SymmetricAlgorithm sa = new DESCryptoServiceProvider();
				sa.Key = Encoding.UTF8.GetBytes(key);
				sa.IV = Encoding.UTF8.GetBytes(iv);
				ICryptoTransform ct = sa.CreateDecryptor();

				byte[] byt = Convert.FromBase64String(encryptedValue);
				MemoryStream ms = new MemoryStream();
				CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
				cs.Write(byt, 0, byt.Length);
				cs.FlushFinalBlock();
				cs.Close();

				rtnValue = Encoding.UTF8.GetString(ms.ToArray());
			}
			catch
			{
				// Invalid Base64, a different key or bad padding all end here and return an empty
				// string.
				rtnValue = "";
			}

			return rtnValue;
		}

		/// <summary>
		/// Uses the same block layout as LibWeb.RSADecrypt. Here the key size comes from the
		/// imported XML, and the fixed 128/117 sizes assume that key is 1024 bits.
		/// </summary>
		public static string RSADecrypt(string content)
		{
            string xmlKeys = "RSA_PRIVATE_KEY_XML_PLACEHOLDER";
            RSACryptoServiceProvider rsaCsp = new RSACryptoServiceProvider();
            rsaCsp.FromXmlString(xmlKeys);
            byte[] cipherbytes = Convert.FromBase64String(content);
            if (cipherbytes.Length % 128 != 0) throw new ApplicationException("#7789 数据错误!");
            int count = cipherbytes.Length / 128;
            byte[] tmpArray = new byte[count * 117];
            byte[] tmpData = new byte[128];
            byte[] tmpRtn = null;
            Array.Clear(tmpArray, 0, tmpArray.Length);
            for (int i = 0; i < count; i++)
            {
                Array.Clear(tmpData, 0, tmpData.Length);
                Array.Copy(cipherbytes, i * 128, tmpData, 0, 128);
                tmpRtn = rsaCsp.Decrypt(tmpData, false);
                Array.Copy(tmpRtn, 0, tmpArray, i * 117, tmpRtn.Length);
            }
            return Encoding.UTF8.GetString(tmpArray).TrimEnd('\0');
        }
	}
	
}
