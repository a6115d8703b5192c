/*
 * Holds the Alipay settings as static fields shared by the whole process and exposes them through
 * static properties. A static constructor fills them once: it sets a few defaults, then reads most
 * values from the "info" section of globalali.ini in the program's startup folder. Partner, key,
 * currency, notify address and the merchant, store and terminal fields can be replaced at run time
 * through setters. The charset, sign type and gateway address can only be read from outside.
 */
using System.Windows.Forms;

namespace EVMETOR.UnionPay.globalalipay
{
    /// <summary>
    /// 资源配置文件，读取分配的机构ID（partner）、安全检验码（key）及商户、门店、终端等参数
    /// </summary>
    public class Config
    {
        /// <summary>
        /// 签约支付宝账号对应的支付宝唯一用户号。以2088开头的16位纯数字组成。
        /// </summary>
        private static string partner = "";

        /// <summary>
        /// 密钥
        /// </summary>
        private static string key = "";

        /// <summary>
        /// 币种
        /// </summary>
        private static string moneytype = "";

        /// <summary>
        /// 字符编码格式 目前支持 GBK 或 utf-8
        /// </summary>
        private static string input_charset = "";

        /// <summary>
        /// 加密方式 默认为MD5
        /// </summary>
        private static string sign_type = "";

        /// <summary>
        /// 异步通知返回地址
        /// </summary>
        private static string notify_url = "";

        /// <summary>
        /// POST地址
        /// </summary>
        private static string gateway_new = "";

        /// <summary>
        /// 二级商户名称
        /// </summary>
        private static string secondary_merchant_name = "";

        /// <summary>
        /// 二级商户ID
        /// </summary>
        private static string secondary_merchant_id = "";

        /// <summary>
        /// 二级商户行业
        /// </summary>
        private static string secondary_merchant_industry = "";

        /// <summary>
        /// 门店ID
        /// </summary>
        private static string store_id = "";

        /// <summary>
        /// 门店名称
        /// </summary>
        private static string store_name = "";

        /// <summary>
        /// 终端号(传入终端号将会展示在消费者账单流水上)
        /// </summary>
        private static string terminal_id = "";

        /// <summary>
        /// Runs once, before the first access to any member of Config, so the ini file is read a
        /// single time; edits made to it later are not seen until the process restarts.
        /// </summary>
        static Config()
        {
            // Partner, key and input_charset are assigned again from the ini file below, so only
            // sign_type and notify_url keep the values set in this block.
            partner = "YOUR_PARTNER_ID";
            key = "YOUR_SECRET_KEY";
            input_charset = "utf-8";
            sign_type = "MD5";
            notify_url = "http://商户网关地址/alipay.acquire.overseas.spot.pay-CSHARP-UTF-8-MD5/notify_url.aspx";

            // The path is built by plain concatenation; with a startup folder of C:\App it becomes
            // C:\App\globalali.ini.
            string configFile = Application.StartupPath + "\\globalali.ini";
            // Every read uses section "info" and the key named in the second argument; for partner
            // and key the third argument repeats the value assigned above.
            partner = BankIniFileHelper.GetLocalSysParam("info", "partner", "YOUR_PARTNER_ID", configFile);
            key = BankIniFileHelper.GetLocalSysParam("info", "key", "YOUR_SECRET_KEY", configFile);

            moneytype = BankIniFileHelper.GetLocalSysParam("info", "moneytype", "", configFile);

            input_charset = BankIniFileHelper.GetLocalSysParam("info", "input_charset", "utf-8", configFile);

            // gateway_new is set only here and has no setter, so this ini read is the only way to
            // change it.
            gateway_new = BankIniFileHelper.GetLocalSysParam("info", "url", "https://openapi.alipaydev.com/gateway.do?", configFile);

            // The merchant, store and terminal fields come only from this file or from their
            // public setters.
            secondary_merchant_name = BankIniFileHelper.GetLocalSysParam("info", "secondary_merchant_name", "EVMETOR", configFile);

            secondary_merchant_id = BankIniFileHelper.GetLocalSysParam("info", "secondary_merchant_id", "123456", configFile);

            secondary_merchant_industry = BankIniFileHelper.GetLocalSysParam("info", "secondary_merchant_industry", "123456", configFile);

            store_id = BankIniFileHelper.GetLocalSysParam("info", "store_id", "1001", configFile);

            store_name = BankIniFileHelper.GetLocalSysParam("info", "store_name", "1001", configFile);

            // The constructor ends after this read; nothing here checks that any of the values is
            // present or well formed.
            terminal_id = BankIniFileHelper.GetLocalSysParam("info", "terminal_id", "1001", configFile);

        }
        /// <summary>
        /// 合作者partner
        /// </summary>
        public static string Partner
        {
            get { return Config.partner; }
            // The field is static, so assigning here replaces the value for every later reader in
            // the process, not just the caller.
            set { Config.partner = value; }
        }

        /// <summary>
        /// 异步通知返回地址
        /// </summary>
        public static string Notify_url
        {
            get { return Config.notify_url; }
            // notify_url is never read from the ini file, so this setter is the only way to
            // replace the address set in the constructor.
            set { Config.notify_url = value; }
        }

        /// <summary>
        /// 安全key
        /// </summary>
        public static string Key
        {
            get { return Config.key; }
            // Same shared-state rule as Partner: a new key is used by all code that reads
            // Config.Key afterwards.
            set { Config.key = value; }
        }

        /// <summary>
        /// 币种
        /// </summary>
        public static string Moneytype
        {
            get { return Config.moneytype; }
            set { Config.moneytype = value; }
        }

        /// <summary>
        /// 二级商户名称
        /// </summary>
        public static string Secondary_merchant_name
        {
            get { return Config.secondary_merchant_name; }
            set { Config.secondary_merchant_name = value; }
        }

        /// <summary>
        /// 二级商户ID
        /// </summary>
        public static string Secondary_merchant_id
        {
            get { return Config.secondary_merchant_id; }
            set { Config.secondary_merchant_id = value; }
        }

        /// <summary>
        /// 二级商户行业
        /// </summary>
        public static string Secondary_merchant_industry
        {
            get { return Config.secondary_merchant_industry; }
            set { Config.secondary_merchant_industry = value; }
        }

        /// <summary>
        /// 门店ID
        /// </summary>
        public static string Store_id
        {
            get { return Config.store_id; }
            set { Config.store_id = value; }
        }

        /// <summary>
        /// 门店名称
        /// </summary>
        public static string Store_name
        {
            get { return Config.store_name; }
            set { Config.store_name = value; }
        }

        /// <summary>
        /// 终端号(传入终端号将会展示在消费者账单流水上)
        /// </summary>
        public static string Terminal_id
        {
            get { return Config.terminal_id; }
            set { Config.terminal_id = value; }
        }

        /// <summary>
        /// 编码格式
        /// </summary>
        public static string Input_charset
        {
            // There is no setter, so after the constructor only the ini value, or the utf-8 passed
            // for the read, is ever returned.
            get { return Config.input_charset; }
        }

        /// <summary>
        /// 签名算法类型
        /// </summary>
        public static string Sign_type
        {
            // sign_type is neither read from the ini file nor settable, so this always returns
            // "MD5".
            get { return Config.sign_type; }
        }

        /// <summary>
        /// POST地址
        /// </summary>
        public static string Gateway_new
        {
            // Returns the gateway address exactly as read in the constructor, including its
            // trailing question mark when the fallback is used.
            get { return Config.gateway_new; }
        }
    }
}
