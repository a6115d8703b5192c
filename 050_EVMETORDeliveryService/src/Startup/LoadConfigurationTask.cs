/*
 * Startup task that loads EVMETOR.TakeawayHost.xml, along with keys from INI files, into
 * AppSetting. When the config file or a required value is missing, it shows the InitSetting dialog
 * and ends the process. It also refills AppSetting.DicProducts with a fixed product table and
 * records the config path. Most values reach AppSetting only at the end, after a MsSqlHelper is
 * built from the connection string; ProductName, BusinessTypeStr, DicProducts and ConfigFile are
 * set earlier.
 */
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace EVMETOR.DeliveryService.Startup
{
    public class LoadConfigurationTask : IStartupTask
    {
        /// <summary>
        /// Order
        /// </summary>
        public int Order
        {
            // Order 2 is lower than DatabaseUpdateTask's 5, and that task reads the connection
            // string and product settings assigned here.
            get { return 2; }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get { return "加载数据库连接配置"; }
        }


        /// <summary>
        /// Execute
        /// </summary>
        public void Execute()
        {
            //替换成绝对路径
            string configPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "EVMETOR.TakeawayHost.xml");

            // Without the config file it is restored from renbenor.xml; if that is also missing the
            // setup dialog is shown and the process exits.
            if (!File.Exists(configPath))
            {
                if (File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\renbenor.xml"))
                {
                    // renbenor.xml is copied, not moved, so it remains in place for later
                    // restores.
                    File.Copy(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\renbenor.xml", configPath);
                }
                else
                {
                    InitSetting frm = new InitSetting();
                    frm.ShowDialog();
                    // Exit(0) ends the process once the dialog closes, whatever happened in it.
                    Environment.Exit(0);
                }
            }

            // Clearing first lets Execute run again without adding existing keys a second time;
            // each key maps to an array of three strings.
            AppSetting.DicProducts.Clear();
            AppSetting.DicProducts.Add("星食客3", new string[] { "美食家星食客V3", "isscyms3", "V3_160905" });
            AppSetting.DicProducts.Add("食通天V6.5", new string[] { "美食家食通天V6.5", "issrestv6.5", "V6_150301" });
            AppSetting.DicProducts.Add("快餐王V6", new string[] { "美食家快餐王V6", "issfoodv6", "V6_150105" });
            AppSetting.DicProducts.Add("快饮V6.5", new string[] { "美食家快饮V6.5", "isskyv6", "V6_150105" });
            AppSetting.DicProducts.Add("美食广场", new string[] { "美食广场V5", "issplazav5", "V6_150105" });
            AppSetting.DicProducts.Add("奥凯食迎客v13", new string[] { "奥凯食迎客v13", "okcyv13", "V13 20170306" });
            AppSetting.DicProducts.Add("奥凯巨客v13", new string[] { "奥凯巨客v13", "okjkv13", "20170315" });
            AppSetting.DicProducts.Add("eShop5", new string[] { "eShop5", "eShop5", "20170804" });
            AppSetting.DicProducts.Add("小象称重5", new string[] { "小象称重5", "eWeight5", "20170804" });
            AppSetting.DicProducts.Add("秤心管家3", new string[] { "秤心管家3", "isszmbalv3", "20170926" });
            AppSetting.DicProducts.Add("秤心管家8", new string[] { "秤心管家8", "isszmbalv8", "20170927" });
            AppSetting.DicProducts.Add("商云X", new string[] { "商云X", "hbposv10", "20170930" });
            AppSetting.DicProducts.Add("烘焙10", new string[] { "烘焙10", "issbakev10", "20171016" });
            AppSetting.DicProducts.Add("商慧7", new string[] { "商慧7", "hbposepro", "20171103" });
            AppSetting.DicProducts.Add("商锐9.7", new string[] { "商锐9.7", "hbposev9", "20171121" });
            AppSetting.DicProducts.Add("e店通10", new string[] { "e店通10", "eStore10", "20171122" });
            AppSetting.DicProducts.Add("食通天8", new string[] { "食通天8", "issrestv8", "20171122" });
            AppSetting.DicProducts.Add("专卖10", new string[] { "专卖10", "isszmv10", "20181113" });
            AppSetting.DicProducts.Add("烘焙e家", new string[] { "烘焙e家", "sxebak11", "20200618" });
            AppSetting.DicProducts.Add("考拉6", new string[] { "考拉6", "eybaby6", "20210526" });
            AppSetting.DicProducts.Add("eShop小牛6", new string[] { "eShop小牛6","ESXN6", "20210616" });
            AppSetting.ConfigFile = configPath;

            // These are the defaults kept when the matching XML node is absent: empty database
            // fields, the service name EVMETOR_Takeaway_Service, and port 8080.
            string server = string.Empty;
            string database = string.Empty;
            string user = string.Empty;
            string pwd = string.Empty;
            string DBtype = string.Empty;
            string hostname = "EVMETOR_Takeaway_Service";
            int port = 8080;
            var doc = new System.Xml.XmlDocument();
            string productName = string.Empty;

            // Load throws on a missing or malformed file, and Execute does not catch that
            // exception.
            doc.Load(configPath);
            // Each setting is an optional child of Configuration, read as InnerText; a missing
            // node keeps the default above, while an empty node gives an empty string.
            XmlNode xmlNode = doc.SelectSingleNode("/Configuration/DbServer");

            if (xmlNode != null)
                server = xmlNode.InnerText;

            xmlNode = doc.SelectSingleNode("/Configuration/DbName");
            if (xmlNode != null)
                database = xmlNode.InnerText;

            xmlNode = doc.SelectSingleNode("/Configuration/DbUser");
            if (xmlNode != null)
                user = xmlNode.InnerText;

            xmlNode = doc.SelectSingleNode("/Configuration/DbPwd");
            if (xmlNode != null)
                pwd = xmlNode.InnerText;

            xmlNode = doc.SelectSingleNode("/Configuration/DbType");
            if (xmlNode != null)
                DBtype = xmlNode.InnerText;

            xmlNode = doc.SelectSingleNode("/Configuration/TakeawayHostServerName");
            if (xmlNode != null)
            {
                hostname = xmlNode.InnerText;
            }

            xmlNode = doc.SelectSingleNode("/Configuration/ServiceAddress");
            // A ServiceAddress node without a port attribute, or with an empty port, keeps 8080.
            if (xmlNode != null && xmlNode.Attributes["port"] != null && !string.IsNullOrEmpty(xmlNode.Attributes["port"].Value.ToString()))
            {
                // Convert.ToInt32 throws for non-numeric text such as "80a", and the exception
                // leaves Execute uncaught.
                port = Convert.ToInt32(xmlNode.Attributes["port"].Value);
            }

            xmlNode = doc.SelectSingleNode("/Configuration/Product");
            if (xmlNode != null)
            {
                productName = xmlNode.InnerText;
            }
            // The setup dialog below reads the product from AppSetting.
            AppSetting.ProductName = productName;

            xmlNode = doc.SelectSingleNode("/Configuration/Connect");
            if (xmlNode != null)
            {
                // The Connect node's text goes straight into AppSetting.BusinessTypeStr and is not
                // kept in a local variable.
                AppSetting.BusinessTypeStr = xmlNode.InnerText;
            }

            // Null if the ServiceAddress node or its ip attribute is missing.
            XmlNode serviceAddressNode = doc.SelectSingleNode("/Configuration/ServiceAddress");
            XmlAttribute xmlAttributeIp = serviceAddressNode != null ? serviceAddressNode.Attributes["ip"] : null;

            //门店秘钥方式
            string ThridParaPath = Application.StartupPath + "\\ThridPara.ini";
            // The MT developer ID and sign key come through CommonFunction.GetIniFileValue, while
            // ePoiId and the BD and ELM keys come from ThridPara.ini beside the executable; every
            // call is given an empty default.
            string developerId = CommonFunction.GetIniFileValue("MT", "DeveloperId", "");
            string signKey = CommonFunction.GetIniFileValue("MT", "SignKey", "");
            string ePoiId = IniFileHelper.GetLocalSysParam("MT", "ePoiId", string.Empty, ThridParaPath);
            //百度配置
            string BD_Consumer_Key = IniFileHelper.GetLocalSysParam("BD", "BD_Consumer_Key", string.Empty, ThridParaPath);
            string BD_Consumer_Secret = IniFileHelper.GetLocalSysParam("BD", "BD_Consumer_Secret", string.Empty, ThridParaPath);
            //饿了么配置
            string ELM_Consumer_Key = IniFileHelper.GetLocalSysParam("ELM", "ELM_Consumer_Key", string.Empty, ThridParaPath);
            string ELM_Consumer_Secret = IniFileHelper.GetLocalSysParam("ELM", "ELM_Consumer_Secret", string.Empty, ThridParaPath);

            string ELM_Restaurant_Id = IniFileHelper.GetLocalSysParam("ELM", "ELM_Restaurant_Id", string.Empty, ThridParaPath);

            // Server, database, a non-empty ServiceAddress ip and a developer ID are required,
            // while user and password may be empty; the IP value is only checked here and is not
            // stored in AppSetting.
            if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(database) || xmlAttributeIp == null || string.IsNullOrEmpty(xmlAttributeIp.Value.ToString()) || string.IsNullOrEmpty(developerId))
            {
                //少信息,弹出设置对话框
                InitSetting frm = new InitSetting();
                frm.ShowDialog();
                Environment.Exit(0);
            }

            // With server S, database D, user U and password P, this gives Data Source=S;Initial
            // Catalog=D;User ID=U;Password=P and Application Name = D_O2O, since {1} appears
            // twice; Integrated Security=False means the user and password are used to sign in.
            string connectionstring = string.Format(
                "Data Source={0};Initial Catalog={1};User ID={2};Password={3};Integrated Security=False;Persist Security Info=False;MultipleActiveResultSets=True;Application Name = {1}_O2O",
                server, database, user, pwd);

            try
            {
                // The helper is built before any assignment, so if its constructor throws, none of
                // the values below is stored and the exception is rethrown to the caller.
                MsSqlHelper helper = new MsSqlHelper(connectionstring);

                AppSetting.ConnectionString = connectionstring;
                AppSetting.DbName = database;
                AppSetting.DbPass = pwd;
                AppSetting.DbServer = server;
                AppSetting.DbUser = user;
                AppSetting.DbType = DBtype;
                AppSetting.WebServiceName = hostname;
                AppSetting.ServerPort = port;
                // ProductName is assigned again here with the same value set before the setup
                // check.
                AppSetting.ProductName = productName;
                AppSetting.DeveloperId = developerId;
                AppSetting.SignKey = signKey;
                AppSetting.ePoiId = ePoiId;
                AppSetting.BD_Consumer_Key = BD_Consumer_Key;
                AppSetting.BD_Consumer_Secret = BD_Consumer_Secret;
                AppSetting.ELM_Consumer_Key = ELM_Consumer_Key;
                AppSetting.ELM_Consumer_Secret = ELM_Consumer_Secret;

                AppSetting.ELM_Restaurant_Id = ELM_Restaurant_Id;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
