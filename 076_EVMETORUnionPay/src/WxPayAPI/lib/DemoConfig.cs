/*
 * Reads payment settings from the key/value dictionary returned by Utils.loadPayCfg when
 * constructed, and serves them through the getter methods of IConfig. A setting is copied only
 * when its key is present, so a missing key leaves that field null. Notify URL, IP, proxy URL,
 * report level and log level are not read from the dictionary; their getters return fixed values.
 */
using System.Collections.Generic;
using BankUtil;
using EVMETOR.UnionPay.SwiftPass;

namespace WxPayAPI.lib
{
    public class DemoConfig : IConfig
    {
        /// <summary>
        /// Public fields filled by the constructor from dictionary keys with exactly these names,
        /// including case; they can be changed after construction.
        /// </summary>
        public string MchID;
        public string AppID;
        public string AppSecret;
        public string ApiSecret;
        public string SubMchID;
        public string CertPath;
        public string CertPass;
        public string ZFB_APP_ID;
        public string appAuthToken;
        public string privateKeyPem;
        public string alipay_public_key;

        /// <summary>
        /// Payment and query endpoint URLs, read from the "payurl" and "queryurl" keys.
        /// </summary>
        public string payurl;
        public string queryurl;

        public DemoConfig()
        {
            Dictionary<string, string> banktls = new Dictionary<string, string>(1);
            // The dictionary from loadPayCfg replaces the one created on the line above.
            banktls = Utils.loadPayCfg();
            // Each lookup checks ContainsKey first, so the indexer never throws
            // KeyNotFoundException for a missing setting.
            if (banktls.ContainsKey("payurl"))
            {
                this.payurl = banktls["payurl"].ToString();
            }

            if (banktls.ContainsKey("queryurl"))
            {
                this.queryurl = banktls["queryurl"].ToString();
            }

            if (banktls.ContainsKey("MchID"))
            {
                this.MchID = banktls["MchID"].ToString();
            }

            if (banktls.ContainsKey("AppID"))
            {
                this.AppID = banktls["AppID"].ToString();
            }

            if (banktls.ContainsKey("AppSecret"))
            {
                this.AppSecret = banktls["AppSecret"].ToString();
            }

            if (banktls.ContainsKey("ApiSecret"))
            {
                this.ApiSecret = banktls["ApiSecret"].ToString();
            }

            if (banktls.ContainsKey("SubMchID"))
            {
                this.SubMchID = banktls["SubMchID"].ToString();
            }

            if (banktls.ContainsKey("CertPath"))
            {
                this.CertPath = banktls["CertPath"].ToString();
            }

            if (banktls.ContainsKey("CertPass"))
            {
                this.CertPass = banktls["CertPass"].ToString();
            }

            if (banktls.ContainsKey("ZFB_APP_ID"))
            {
                this.ZFB_APP_ID = banktls["ZFB_APP_ID"].ToString();
            }

            if (banktls.ContainsKey("appAuthToken"))
            {
                this.appAuthToken = banktls["appAuthToken"].ToString();
            }

            if (banktls.ContainsKey("privateKeyPem"))
            {
                this.privateKeyPem = banktls["privateKeyPem"].ToString();
            }

            if (banktls.ContainsKey("alipay_public_key"))
            {
                this.alipay_public_key = banktls["alipay_public_key"].ToString();
            }



        }

        public string Getpayurl()
        {
            return payurl;
        }

        public string Getqueryurl()
        {
            return queryurl;

        }
        public string GetZFB_APP_ID()
        {
            return ZFB_APP_ID;
        }

        public string GetappAuthToken()
        {
            return appAuthToken;
        }

        public string GetprivateKeyPem()
        {
            return privateKeyPem;
        }

        public string Getalipay_public_key()
        {
            return alipay_public_key;
        }

        public string GetAppID()
        {
            return AppID;
        }

        public string GetMchID()
        {
            return MchID;
        }

        public string GetSubMchID()
        {
            return SubMchID;
        }

        /// <summary>
        /// The key handed to callers is the value loaded under "ApiSecret"; there is no separate
        /// "Key" entry.
        /// </summary>
        public string GetKey()
        {
            return ApiSecret;
        }

        public string GetAppSecret()
        {
            return AppSecret;
        }

        /// <summary>
        /// Certificate path and password come straight from "CertPath" and "CertPass", with no
        /// check that the file exists.
        /// </summary>
        public string GetSSlCertPath()
        {
            return CertPath;
        }

        public string GetSSlCertPassword()
        {
            return CertPass;
        }

        public string GetNotifyUrl()
        {
            return "";
        }

        public string GetIp()
        {
            // Fixed address, not read from the configuration.
            return "0.0.0.0";
        }

        public string GetProxyUrl()
        {
            return "";
        }

        public int GetReportLevel()
        {
            return 1;
        }

        /// <summary>
        /// A value of 3 meets the Debug threshold in Log, and so also the Info (2) and Error (1)
        /// thresholds.
        /// </summary>
        public int GetLogLevel()
        {
            return 3;
        }
    }
}
