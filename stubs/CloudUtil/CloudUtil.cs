// Stand-in for the vendor's cloud sign-in client (CloudUtil): the vendor's cloud session, its
// encryption and the Mifare card reader it wraps cannot be had here. It keeps the operator, branch,
// keys and user data that the till hands it (GetUserData returns what SetUserData stored). Its
// encryption (Encrypt, UsrEncrypt; TripleDESDescrypt reverses them) is Triple DES under a stand-in
// key of its own, Base64 text, which the cloud stand-in (stubs/CloudCY) decrypts the same way. The
// session is the one the cloud stand-in hands out: its handshake (SetShakehands, which carries the
// tenant code in front of a tab) and, after an online sign-in, the login code (SetCheckCode) as the
// session key; before that RequestSessionKey answers empty and callers take their "not signed in"
// path. Every card reader call answers failed (no device).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Evmetor.Client.WinApps.POS.Common
{
    /// <summary>
    /// 云端会话与读卡器（替身）
    /// </summary>
    public static class CloudUtil
    {
        private static readonly Dictionary<string, string> m_userData = new Dictionary<string, string>();
        private static readonly object m_lock = new object();

        /// <summary>
        /// 当前操作员编码
        /// </summary>
        public static string OperatorCode { get; private set; }

        /// <summary>
        /// 当前门店编码
        /// </summary>
        public static string BranchCode { get; private set; }

        /// <summary>
        /// 握手数据
        /// </summary>
        public static string Shakehands { get; private set; }

        public static void SetOperatorCode(string _operatorCode)
        {
            OperatorCode = _operatorCode;
        }

        public static void SetBranchCode(string _branchCode)
        {
            BranchCode = _branchCode;
        }

        public static void SetShakehands(string _shakehands)
        {
            Shakehands = _shakehands;
        }

        public static bool SetUserKey(string _userKey)
        {
            SetUserData("UserKey", _userKey);
            return true;
        }

        public static bool SetCheckCode(string _checkCode)
        {
            SetUserData("CheckCode", _checkCode);
            return true;
        }

        public static void SetUserData(string _key, string _value)
        {
            lock (m_lock)
            {
                m_userData[_key] = _value;
            }
        }

        public static string GetUserData(string _key)
        {
            lock (m_lock)
            {
                string value;
                return m_userData.TryGetValue(_key, out value) ? value : string.Empty;
            }
        }

        /// <summary>
        /// 云端会话：联机登录后的登录码，未登录时为空
        /// </summary>
        public static string RequestSessionKey()
        {
            return GetUserData("CheckCode");
        }

        public static string RequestShakehands()
        {
            return Shakehands ?? string.Empty;
        }

        /// <summary>
        /// 握手数据中的租户编码
        /// </summary>
        public static string RequestTenantCode()
        {
            return string.IsNullOrEmpty(Shakehands) ? string.Empty : TripleDESDescrypt(Shakehands).Split('\t')[0];
        }

        public static string PKV()
        {
            return string.Empty;
        }

        public static string Encrypt(string _text)
        {
            using (var des = CreateCipher())
            {
                byte[] data = Encoding.UTF8.GetBytes(_text ?? string.Empty);
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string UsrEncrypt(string _text)
        {
            return Encrypt(_text);
        }

        public static string TripleDESDescrypt(string _text)
        {
            using (var des = CreateCipher())
            {
                byte[] data = Convert.FromBase64String(_text);
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// Triple DES under the stand-in's own key (the MD5 of its name)
        /// </summary>
        private static TripleDES CreateCipher()
        {
            var des = TripleDES.Create();
            using (var md5 = MD5.Create())
            {
                des.Key = md5.ComputeHash(Encoding.UTF8.GetBytes("CloudUtil stand-in"));
            }
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            return des;
        }

        #region 读卡器（无设备）

        private const short NoDevice = -1;

        public static IntPtr mw_rf_init(int port, int baud) { return new IntPtr(-1); }
        public static short mw_rf_exit(IntPtr icdev) { return NoDevice; }
        public static short mw_rf_load_key(IntPtr icdev, byte mode, byte sec, byte[] nKey) { return NoDevice; }
        public static short mw_rf_card(IntPtr icdev, byte mode, ref uint Snr) { return NoDevice; }
        public static short mw_rf_authentication(IntPtr icdev, byte mode, byte sec) { return NoDevice; }
        public static short mw_rf_read(IntPtr icdev, byte adr, byte[] data) { return NoDevice; }
        public static short mw_rf_write(IntPtr icdev, byte adr, byte[] data) { return NoDevice; }
        public static short mw_rf_check_write(IntPtr icdev, uint Snr, byte mode, byte adr, byte[] data) { return NoDevice; }
        public static short mw_rf_changeb3(IntPtr icdev, byte set, byte[] keyA, byte b0, byte b1, byte b2, byte b3, byte bk, byte[] keyB) { return NoDevice; }
        public static short mw_rf_beep(IntPtr icdev, ushort p_time) { return NoDevice; }
        public static short mw_rf_reset(IntPtr icdev, ushort p_time) { return NoDevice; }

        #endregion
    }
}
