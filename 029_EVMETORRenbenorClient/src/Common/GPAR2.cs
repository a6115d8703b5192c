/*
 * Holds settings shared across the whole process as static properties: a system version number, a
 * customer name, and a group of wx_ payment and login values. Nothing here loads, checks or
 * protects these values. Any caller can read or overwrite any of them at any time, and every
 * caller sees the same value. The wx_ properties are auto-properties with no initializer, so each
 * reads null until something assigns it. SysVerNo and Cus_Name are backed by private fields that
 * have initial values.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.Win32;

namespace EVMETOR.Renbenor.Client.Common
{
    public class GPAR2
    {
        public static string SysVerNo
        {
            // Reads "0" until a caller assigns a version. The setter stores any string, including
            // null, without checks.
            get { return _sysVerNo; }
            set { _sysVerNo = value; }
        }

        /// <summary>
        /// 微信APPID
        /// </summary>
        public static string wx_pay_appid
        {
            // Like every wx_ property below, this has no initializer, so code that reads it before
            // assignment gets null and must handle that.
            get;
            set;
        }
        /// <summary>
        /// 微信APPSECRET
        /// </summary>
        public static string wx_pay_appsecret
        {
            get;
            set;
        }
        /// <summary>
        /// 微信PARENTID
        /// </summary>
        public static string wx_pay_parentid
        {
            get;
            set;
        }
        /// <summary>
        /// 微信SIGNKEY
        /// </summary>
        public static string wx_pay_signkey
        {
            get;
            set;
        }
        /// <summary>
        /// 微信商户KEY
        /// </summary>
        public static string wx_pay_partnerkey
        {
            get;
            set;
        }
        /// <summary>
        /// 微信URL
        /// </summary>
        public static string wx_pay_url
        {
            get;
            set;
        }

        /// <summary>
        /// 微信支付 两方登陆的key
        /// </summary>
        public static string wx_appid
        {
            get;
            set;
        }
        /// <summary>
        /// 微信支付 两方登陆的key
        /// </summary>
        public static string wx_mch_id
        {
            get;
            set;
        }

        /// <summary>
        /// 微信支付 两方登陆的key
        /// </summary>
        public static string wx_sub_mch_id
        {
            get;
            set;
        }

        /// <summary>
        /// 微信支付 两方登陆的key
        /// </summary>
        public static string wx_appkey
        {
            get;
            set;
        }

        public static string wx_serverip
        {
            get;
            set;
        }

        public static string Cus_Name
        {
            // Backed by _cusName, so unlike the wx_ properties it is never null unless a caller
            // assigns null.
            get { return _cusName; }
            set { _cusName = value; }
        }

        /// <summary>
        /// Field initializers run before the class is first used, so SysVerNo and Cus_Name have
        /// defined values even if nothing ever sets them.
        /// </summary>
        static private string _sysVerNo = "0";
        private static string _cusName = "";
    }
}
