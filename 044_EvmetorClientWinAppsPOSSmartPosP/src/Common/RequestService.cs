/*
 * Prepares calls to the remote web API and supplies the key and cipher helpers used with them.
 * Both SetApiRequst overloads add the session key and client identity fields to a request, logging
 * in again and retrying when no session key is available. They should run after the body fields
 * are set and before the request is posted. CreateSecretKey builds a text key from tenant numbers,
 * AESEncode encrypts a string with a Base64 key, and generateDesKey hashes text into 16 key bytes;
 * none of the three keeps state.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common
{
    using Microsoft.Common;
    using Microsoft.Win32;
    using Newtonsoft.Json.Linq;
    using Evmetor.Client.WinApps.POS.Common; 
    using Evmetor.Client.WinApps.POS.SmartLog;
    using System;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;

    /// <summary>
    ///直接通过http调用远程服务
    /// </summary>
    public class RequestService
    {
        /// <summary>
        /// 设置API传儿子呢
        /// </summary>
        /// <param name="_requestData"></param> 
        public static void SetApiRequst(JObject _requestData)
        {
            // The loop makes up to three attempts and breaks on the first session key found. Three
            // failures leave the request without any of the fields below and raise nothing to the
            // caller.
            for (int z = 0; z < 3; z++)
            {
                //去远程取的，如自已过滤不到会登录远程获取，故初次启动时需要网络通常。
                string sessionKey = CloudUtil.RequestSessionKey();
                if (!string.IsNullOrEmpty(sessionKey))
                {
                    _requestData["SessionKey"] = sessionKey;
                    _requestData["AppName"] = SysEnvironment.SysProcedureName;
                    _requestData["PKV"] = CloudUtil.PKV();
                    _requestData["TenantCode"] = CloudUtil.RequestTenantCode();
                    // BranchCode is only written once an operator is logged in; before that the
                    // key is absent, or keeps whatever the caller put there.
                    if (SysEnvironment.LoginData != null && SysEnvironment.LoginData.OperatorData != null)
                    {
                        _requestData["BranchCode"] = SysEnvironment.LoginData.OperatorData.BranchCode;
                    }
                    _requestData["AppVersion"] = SysEnvironment.SysVersionsNo;
                    break;
                }
                GLog.Instance.WriteLog("DoLogin,立即登录:" + z, GLogEnum.Error);
                // Each failed attempt logs, forces a login and waits one second, so a call can
                // block for at least three seconds plus login time.
                LoginTool.DoLogin();
                Thread.Sleep(1000);
            }
        } 


        /// <summary>
        /// 设置API传儿子呢
        /// </summary>
        /// <param name="_requestData"></param> 
        public static void SetApiRequst(Evmetor.Client.WinApps.POS.ServiceMode.Common.ApiRequest _requestData)
        {
            for (int z = 0; z < 3; z++)
            {
                //去远程取的，如自已过滤不到会登录远程获取，故初次启动时需要网络通常。
                string sessionKey = CloudUtil.RequestSessionKey();
                if (!string.IsNullOrEmpty(sessionKey))
                {
                    _requestData.SessionKey = sessionKey;
                    _requestData.AppName = SysEnvironment.SysProcedureName;
                    _requestData.PKV = CloudUtil.PKV();
                    _requestData.TenantCode = CloudUtil.RequestTenantCode();
                    if (SysEnvironment.LoginData != null && SysEnvironment.LoginData.OperatorData != null)
                    {
                        _requestData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                    }
                    _requestData.AppVersion = SysEnvironment.SysVersionsNo;
                    break;
                }
                // Unlike the JObject overload, retrying stops at once when the connection test
                // returns false, so an offline client skips the logins and waits; no log line is
                // written.
                if (!SysTool.TestServerConnection())
                {
                    break;
                }
                LoginTool.DoLogin();
                Thread.Sleep(1000);
            }
        }


        /// <summary>
        /// 创建密钥
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="tenantCode"></param>
        /// <returns></returns>
        public static string CreateSecretKey(long tenantId, string tenantCode)
        {
            // Each section is a prefix, then a number in hex, then the same number in decimal. For
            // tenantId 255 and tenantCode "A1204", the digits 1 to 9 are "124" (hex 7c), the even
            // digits are "24" (hex 18) and the odd digits are "1". The key is
            // "TIff255TPC7c124TEC1824TOC11".
            StringBuilder secretKey = new StringBuilder();
            secretKey.Append("TI");
            secretKey.Append(Convert.ToString(tenantId, 16));
            secretKey.Append(tenantId);
            secretKey.Append("TPC");
            // Zeros and non-digits are dropped. If nothing remains, Convert.ToInt64 throws
            // FormatException, and a long run of digits can overflow Int64. The even and odd
            // filters below behave the same, so a code without an even digit also throws.
            string tenantCode1 = Regex.Replace(tenantCode, @"[^1-9]", "");
            secretKey.Append(Convert.ToString(Convert.ToInt64(tenantCode1), 16));
            secretKey.Append(tenantCode1);
            secretKey.Append("TEC");
            string tenantCode2 = Regex.Replace(tenantCode, @"[^2468]", "");
            secretKey.Append(Convert.ToString(Convert.ToInt64(tenantCode2), 16));
            secretKey.Append(tenantCode2);
            secretKey.Append("TOC");
            string tenantCode3 = Regex.Replace(tenantCode, @"[^13579]", "");
            secretKey.Append(Convert.ToString(Convert.ToInt64(tenantCode3), 16));
            secretKey.Append(tenantCode3);
            return secretKey.ToString();
        }

        /// <summary>
        /// aes 加密
        /// </summary>
        /// <param name="encryptString"></param>
        /// <param name="encryptKey"></param>
        /// <returns></returns>
        public static string AESEncode(String encryptString, String encryptKey)
        {
            // Null or empty input returns null rather than ciphertext.
            if (string.IsNullOrEmpty(encryptString))
            {
                return null;
            }
            byte[] data = Encoding.UTF8.GetBytes(encryptString);
            // The Base64 key must decode to 16, 24 or 32 bytes, or setting Key throws. ECB with
            // PKCS7 uses no IV, so the same text and key always give the same output.
            using (RijndaelManaged rm = new RijndaelManaged
            {
                Key = Convert.FromBase64String(encryptKey),
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            })
            using (ICryptoTransform cTransform = rm.CreateEncryptor())
            {
                byte[] text = cTransform.TransformFinalBlock(data, 0, data.Length);
                return Convert.ToBase64String(text, 0, text.Length);
            }
        }
         
        /// <summary>
        /// 计算 des 加密 key
        /// </summary>
        /// <param name="aesKey"></param>
        /// <returns></returns>
        public static byte[] generateDesKey(String aesKey)
        {
            byte[] aseKeysrc = null;
            using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
            {
                // 对密钥进行SHA-1散列
                byte[] bbb = sha1.ComputeHash(Encoding.UTF8.GetBytes(aesKey));
                // The UTF-8 text is hashed with SHA-1, the 20-byte digest is hashed again, and the
                // first 16 bytes are kept, so equal input always gives the same key.
                aseKeysrc = sha1.ComputeHash(bbb).Take(16).ToArray();
            }
            return aseKeysrc;
        }
    }
     
}
