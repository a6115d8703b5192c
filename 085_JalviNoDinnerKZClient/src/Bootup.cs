/*
 * Bootstraps the client. Init sets the product code and reads API addresses and the socket
 * endpoint from app settings, with built-in fallbacks. Start then obtains a working database
 * connection, runs IssO2O initialisation and creates the main Form1. Unless SetServiceAssembly was
 * called first, Start tests the saved database config and falls back to DatabaseConfigDialog, and
 * the process exits if IssO2O initialisation fails. The static form field is shared by Start,
 * ShowConfig and Close, so the latter two act only after a Start. The remaining methods delete
 * leftover assemblies, clear saved configuration and report or set the shop code.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Config;
using JalviNo.Dinner.WCT3.KZClientService;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.WCT3.KZClientService.ServiceContainer;
using JALVINO.Client;
using SocketLogger = JalviNo.SocketClient.SocketLogger;
using DatabaseConfigDialog = JalviNo.Dinner.WCT3.Client.DatabaseConfigDialog;
using JalviNo.Dinner.WCT3.KZClientService.Notice;

namespace JalviNo.Dinner.KZClient
{
    public class Bootup
    {
        static Bootup()
        {
            
        }

        /// <summary>
        /// Set by Start and cleared by Close; ShowConfig and Close check it for null.
        /// </summary>
        private static Form1 form;

        /// <summary>
        /// 客至的上传数据方法
        /// </summary>
        private static Action NORVANIXKeZhiUploadDataAction;

        /// <summary>
        /// Each value stored in ClientContext comes from app settings when the key exists,
        /// otherwise from a fixed fallback. A key that exists with an empty value is stored as
        /// empty, and the KZSocketServerPort value is parsed with Convert.ToInt32.
        /// </summary>
        public static void Init(bool isText)
        {
            SocketLogger.Info("日志启动");
            ClientLogger.Init();
            // Always maps the enum's first member with no shop code, so any KzShopCode already set
            // is kept.
            SetProduct(ProductCode.食通天8);

            ClientContext.Current.DBType = ClientDBType.KZDB;

            ClientContext.Current.HelperMode = "3";
            ClientContext.Current.APIUrl = ConfigurationManager.AppSettings.AllKeys.Contains("APIUrl") ? ConfigurationManager.AppSettings["APIUrl"] : "http://203.0.113.10/";
            ClientContext.Current.KZAPIUrl = ConfigurationManager.AppSettings.AllKeys.Contains("KZAPIUrl") ? ConfigurationManager.AppSettings["KZAPIUrl"] : "http://203.0.113.20:8086/";
            ClientContext.Current.KZAPIUrl2 = ConfigurationManager.AppSettings.AllKeys.Contains("KZAPIUrl2") ? ConfigurationManager.AppSettings["KZAPIUrl2"] : "http://203.0.113.20:8087/";
            ClientContext.Current.KZAPIUrl3 = ConfigurationManager.AppSettings.AllKeys.Contains("KZAPIUrl3") ? ConfigurationManager.AppSettings["KZAPIUrl3"] : "http://203.0.113.20:8085/";

            ClientContext.Current.KZSocketServerIP = ConfigurationManager.AppSettings.AllKeys.Contains("KZSocketServerIP") ? ConfigurationManager.AppSettings["KZSocketServerIP"] : "203.0.113.10";
            ClientContext.Current.KZSocketServerPort = ConfigurationManager.AppSettings.AllKeys.Contains("KZSocketServerPort") ? Convert.ToInt32(ConfigurationManager.AppSettings["KZSocketServerPort"]) : 3721;
        }


        /// <summary>
        /// 删除文件
        /// </summary>
        public static void DeleteFiles()
        {
            // fileName always holds the path currently being handled, so the catch block knows
            // which file failed.
            string fileName = string.Empty;
            try
            {
                DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                // Targets the parent of the application directory, not the application directory
                // itself.
                string parent = dir.Parent.FullName;
                ClientLogger.Info(string.Format("获取到上级路径 :{0}", parent));
                fileName = Path.Combine(parent, "JalviNo.Dinner.WCT3.KZClientService.dll");
                if (File.Exists(fileName))
                {
                    ClientLogger.Info(string.Format("上层目录存在文件 :{0}  即将删除", fileName));
                    File.Delete(fileName);
                }
                fileName = Path.Combine(parent, "KzMemberPay.dll");
                if (File.Exists(fileName))
                {
                    ClientLogger.Info(string.Format("上层目录存在文件 :{0}  即将删除", fileName));
                    File.Delete(fileName);
                }

                fileName = Path.Combine(parent, "JalviNo.Dinner.KZSocketMiddleware.dll");
                if (File.Exists(fileName))
                {
                    ClientLogger.Info(string.Format("上层目录存在文件 :{0}  即将删除", fileName));
                    File.Delete(fileName);
                }

                fileName = Path.Combine(parent, "JalviNo.Dinner.WCT3.KZClientMiddleWare.dll");
                if (File.Exists(fileName))
                {
                    ClientLogger.Info(string.Format("上层目录存在文件 :{0}  即将删除", fileName));
                    File.Delete(fileName);
                }
            }
            catch (Exception ex)
            {
                // After a failure the files following the failing one are not tried. Only the file
                // that was being handled gets one more delete attempt, and an error there is just
                // logged.
                ClientLogger.Info(string.Format("删文件报错了：{0}", ex.ToString()));
                if (File.Exists(fileName))
                {
                    try
                    {
                        File.Delete(fileName);
                    }
                    catch (Exception e)
                    {
                        ClientLogger.Info(string.Format("更新名称报错了：{0}", e.ToString()));
                    }
                }
            }


        }

        /// <summary>
        /// 启动助手
        /// </summary>
        /// <param name="showForm"></param>
        /// <returns></returns>
        public static bool Start(bool showForm = false)
        {
            // db stays null when an outside service assembly is in use, because the database steps
            // below are skipped.
            DataBaseConfig db = null;
            if (!ClientContext.Current.UseOutService)
            {
                db = ConfigMgr.GetDBConfig();
                if (db != null && !string.IsNullOrEmpty(db.DataSource))
                {
                    string strConn = db.GetConnectionString();
                    // Only a connection that passes the test is adopted; otherwise
                    // ConnectionString is left unchanged and the dialog below may be offered.
                    if (DBUtil.TestConnection(strConn))
                    {
                        ClientContext.Current.InitialCatalog = db.InitialCatalog;
                        ClientContext.Current.ConnectionString = strConn;
                    }
                }

                if (string.IsNullOrEmpty(ClientContext.Current.ConnectionString))
                {
                    DatabaseConfigDialog dlg = new DatabaseConfigDialog { StartPosition = FormStartPosition.CenterScreen };
                    // On OK the config is reloaded and taken without another connection test; on
                    // cancel ConnectionString stays empty.
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        db = ConfigMgr.GetDBConfig();
                        ClientContext.Current.InitialCatalog = db.InitialCatalog;
                        ClientContext.Current.ConnectionString = db.GetConnectionString();
                    }
                }
            }

            if (!ClientContext.Current.UseOutService)
            {
                // InitIssO2O either succeeds or ends the process, so Start continues past here
                // only with IssO2O initialised. With an empty connection string, opening the
                // SqlConnection throws and leads to that exit.
                InitIssO2O(db);
            }

            Application.EnableVisualStyles();
            if (showForm)
            {
                form = new Form1() { StartPosition = FormStartPosition.CenterScreen };
                // Application.Run blocks until the form is closed, so the log entry and the upload
                // action assignment below happen only after that.
                Application.Run(form);

                ClientLogger.Info("启动服务成功");

                NORVANIXKeZhiUploadDataAction = form.NorvanixUploadData;

                return true;
            }

            // Show followed by Hide creates the window and raises its Load event without leaving
            // it on screen, keeping the form alive in the background for ShowConfig.
            form = new Form1() { StartPosition = FormStartPosition.CenterScreen };
            form.Show();
            form.Hide();

            NORVANIXKeZhiUploadDataAction = form.NorvanixUploadData;

            ClientLogger.Info("启动服务成功");

            // Both paths return true; failures end the process inside InitIssO2O rather than
            // returning false.
            return true;
        }

        /// <summary>
        /// Each member is mapped to a product code string in SetProduct.
        /// </summary>
        public enum ProductCode
        {
            /// <summary>
            /// 食通天8
            /// </summary>
            食通天8,
            /// <summary>
            /// 星食客3
            /// </summary>
            星食客3,
            /// <summary>
            /// 汇食客9 (the plug-in host of 069)
            /// </summary>
            TianZi
        }

        /// <summary>
        /// 设置产品是那个
        /// </summary>
        /// <param name="code"></param>
        public static void SetProduct(ProductCode code, string shopCode = "")
        {
            // The dictionary is rebuilt on every call. Every member of ProductCode has an entry,
            // while an integer cast to an undefined value would make the lookup throw
            // KeyNotFoundException. An empty shopCode leaves the current KzShopCode unchanged.
            Dictionary<ProductCode, string> dic = new Dictionary<ProductCode, string>();
            dic.Add(ProductCode.食通天8, "issrestv8");
            dic.Add(ProductCode.星食客3, "isscyms3");
            dic.Add(ProductCode.TianZi, "isshsk9");

            ClientContext.Current.ProductCode = dic[code];

            if (!string.IsNullOrEmpty(shopCode))
            {
                ClientContext.Current.KzShopCode = shopCode;
            }
            ClientLogger.Info("系统初始化 ProductCode：" + ClientContext.Current.ProductCode);
        }

        /// <summary>
        /// 客至定时上传数据
        /// </summary>
        public static void NORVANIXKeZhiUploadData()
        {
            // Does nothing until Start has assigned the form's upload method.
            if (NORVANIXKeZhiUploadDataAction != null)
            {
                NORVANIXKeZhiUploadDataAction.Invoke();
            }
        }

        public static void SetServiceAssembly(Assembly assembly)
        {
            // Takes effect only if called before Start, because Start checks UseOutService to skip
            // the database setup and IssO2O initialisation.
            ClientServiceContainer.ServiceAssembly = assembly;
            ClientContext.Current.UseOutService = true;
        }

      

        /// <summary>
        /// 重置
        /// </summary>
        public static void Reset()
        {
            // Removes the saved database and third-party config files from the config folder under
            // the startup path, then clears the in-memory shop code; a file that does not exist is
            // skipped.
            string utils = Path.Combine(System.Windows.Forms.Application.StartupPath, "config");

            string fWatchData = Path.Combine(utils, "db.config");
            if (File.Exists(fWatchData))
            {
                File.Delete(fWatchData);
            }

            string fprinter = Path.Combine(utils, "third.config");
            if (File.Exists(fprinter))
            {
                File.Delete(fprinter);
            }
            ClientContext.Current.KzShopCode = string.Empty;
        }

        /// <summary>
        /// 显示助手配置界面
        /// </summary>
        /// <param name="f"></param>
        public static void ShowConfig(Form f)
        {
            // Re-centres and shows the existing form modally with f as owner; the form is not
            // recreated, so its state persists between openings.
            if (form != null)
            {
                if (form.Parent != null)
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                }
                else
                {
                    form.StartPosition = FormStartPosition.CenterScreen;
                }
                form.BringToFront();
                form.ShowDialog(f);
                return;
            }
            ClientLogger.Info("服务未成功启动！无法打开配置窗体");
        }

        public static void Close()
        {
            if (form != null)
            {
                // After this the field is null, so a second Close does nothing and ShowConfig only
                // logs.
                form.CloseServiceClient();
                form.Close();
                form.Dispose();
                form = null;
            }
        }

        /// <summary>
        /// 初始化pos联网服务加密锁配置
        /// </summary>
        /// <param name="cfg"></param>
        private static void InitIssO2O(DataBaseConfig cfg)
        {
            ClientLogger.Info("开始O2O初始化");

            // Replaced by the InitPos result. Every path that does not reach InitPos ends in the
            // catch, so the checks below only ever see a real return value.
            int initReturn = 10;
            try
            {
                SqlConnection oConnection = new SqlConnection(ClientContext.Current.ConnectionString);
                oConnection.Open();
                // @@spid is the SQL Server session id of this connection, which is passed on to
                // InitPos.
                object res = new SqlCommand("select @@spid as ID", oConnection).ExecuteScalar();
                if (null == res || res.ToString() == string.Empty)
                {
                    IssO2O.spdid = -1;
                }
                IssO2O.spdid = Convert.ToInt32(res);
                ClientLogger.Info("spid:" + IssO2O.spdid);
                //ProductCode 需要读取shopMenu.config中productCode因为会总部推送过来。cfg isscyms3
                //isscyms3  isscymsbs3
                string productCode = cfg.ProductCode;
                // For example, a saved ProductCode of isscyms3 is replaced by the isscyms3Code app
                // setting, or by isscymsbs3 when that setting is missing or empty; any other code
                // passes through unchanged.
                if (cfg.ProductCode == "isscyms3")
                {
                    productCode = ConfigurationManager.AppSettings["isscyms3Code"];
                    if (string.IsNullOrEmpty(productCode)) {
                        productCode =  "isscymsbs3";
                    }
                }
                ClientLogger.Info("cfg.ProductCode:" + productCode);
                ClientLogger.Info("cfg.DataSource:" + cfg.DataSource);
                ClientLogger.Info("cfg.InitialCatalog:" + cfg.InitialCatalog);
                ClientLogger.Info("cfg.UserID:" + cfg.UserID);
                initReturn = IssO2O.InitPos(productCode, "微餐厅3.0助手", cfg.DataSource, cfg.InitialCatalog, cfg.UserID, cfg.Password, IssO2O.spdid);
                oConnection.Close();
            }
            catch (Exception ex)
            {
                // Any exception, including a failed connection or a null cfg, shows the reason and
                // ends the process with exit code 0.
                string tip = ("初始化IssO2O失败，需要在数据库那台电脑插入加密锁，然后重启助手。原因：" + ex.Message);
                ClientLogger.Info(ex.ToString());
                MessageBox.Show(tip);
                Environment.Exit(0);
                return;
            }
            // Only 0 counts as success. 1, 2 and 3 get specific reasons, and any other value is
            // reported as unknown; each of these ends the process.
            if (initReturn == 0)
            {
                IssO2O.InitSucess = true;
                ClientLogger.Info("isso2o 初始化成功");
                return;
            }

            string other = "未知问题:" + initReturn;
            if (initReturn == 1)
            {
                other = "失败:" + initReturn;
            }
            else if (initReturn == 2)
            {
                other = "试用到期:" + initReturn;
            }
            else if (initReturn == 3)
            {
                other = "超过最大用户数:" + initReturn;
            }

            string tips = ("初始化IssO2O失败，需要在数据库那台电脑插入加密锁，然后重启助手。原因：" + other);
            ClientLogger.Info(tips);

            MessageBox.Show(tips);
            Environment.Exit(0);
        }

        /// <summary>
        /// 判断是否已经保存客至的配置
        /// </summary>
        /// <returns></returns>
        public static bool ExistConfig()
        {
            var thirdCfg = ConfigMgr.GetThirdConfig();
           
            // True when the saved third config has a KZNo, or otherwise when a shop code is
            // already set in ClientContext, for example through SetkzShopCode or SetProduct.
            if (thirdCfg == null || string.IsNullOrEmpty(thirdCfg.KZNo)) {
                if (!string.IsNullOrEmpty(ClientContext.Current.KzShopCode))
                {
                    return true;
                }
                else{
                    return false;
                }
            }
            else { 
                return true;
            }
        }

        /// <summary>
        /// Overwrites the shop code without checks, so passing an empty string leaves ExistConfig
        /// depending on the saved KZNo alone.
        /// </summary>
        public static void SetkzShopCode(string shopCode)
        {
            ClientContext.Current.KzShopCode = shopCode;
        }

    }
}
