/*
 * Holds process-wide settings in static members: storage paths under the application's base
 * directory, service URLs, UI and HTTP timing values, and shared mutable state such as the current
 * configuration, branch number and token. Field initializers compute the paths first; then the
 * static constructor creates the storage directory when absent and overrides the Evmetor service
 * URL and test flag from appSettings.
 */
using EvmeTor.Einvoice.Model;
using EVMETOR.Platform.Middleware.Models.EInvoiceModels;
using System;
using System.Configuration;
using System.IO;

namespace EvmeTor.Einvoice
{
    public class GParam
    {
        public static EInvoiceConfigurationModel CurrentEinvoiceConfigModel { get; set; }
        public static string _EInvoiceContentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AssemblyResolve.DirectoryName);
        /// <summary>
        /// Built by concatenation with a backslash, so these paths use Windows separators; they are
        /// computed once, so changing _EInvoiceContentPath later does not move them.
        /// </summary>
        public static string _DataPath = _EInvoiceContentPath + "\\invoiceinfo.db";
        public static string _QcPath = _EInvoiceContentPath + "\\InvoiceQrCode";
        public static string _DataPwd = "DB_PASSWORD_PLACEHOLDER";
        public static string _BWServiceUrl = "http://openapi.baiwang.com/router/rest";

        public static string _Evmetor_ServerUrl = "http://invoice.example/api/Einvoice/Send";

        public static string BranchNo { get; set; }
        public static string Token { get; set; }
        /// <summary>
        /// 电子小票窗口大小
        /// </summary>
        public static string WindowMax = "0";
        /// <summary>
        /// 取消按钮可使用的开始时间
        /// </summary>
        public static int EnableCancelBtnTimeOut = 30;
        /// <summary>
        /// Http请求时长--(秒)
        /// 默认为28
        /// </summary>
        public static int httpTimeOut = 28;

        /// <summary>
        /// 是否是测试接口
        /// </summary>
        public static bool IsTest { get; set; }
     



        static GParam()
        {
            if (!Directory.Exists(_EInvoiceContentPath))
            {
                Directory.CreateDirectory(_EInvoiceContentPath);
            }
            var einvoiceServiceUrlConfig = System.Configuration.ConfigurationManager.AppSettings["EInvoiceEvmetorServiceURL"];
            // A non-null, non-empty appSettings value wins and is trimmed; a value of only spaces
            // passes this test and becomes an empty URL after Trim.
            if (einvoiceServiceUrlConfig != null && !string.IsNullOrEmpty(einvoiceServiceUrlConfig.ToString().ToLower()))
            {
                //优先取配置文件的，否则取默认值
                _Evmetor_ServerUrl = einvoiceServiceUrlConfig.ToString().Trim();
            }
            else
            {
                _Evmetor_ServerUrl = "http://invoice.example/api/Einvoice/Send";
            }

            //优先取配置文件的，否则取默认值--Debug
            var debugKey = System.Configuration.ConfigurationManager.AppSettings["EInvoiceDebug"];
            // Without an EInvoiceDebug key IsTest stays false; otherwise only a case-insensitive
            // "true" sets it, so "True" turns test mode on while "1" does not.
            if (debugKey != null)
            {
                IsTest = debugKey.ToString().ToLower() == "true";
            }

        }


    }
}
