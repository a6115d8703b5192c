/*
 * Holds one shared e-invoice configuration object, created the first time Instance is read, whose
 * constructor makes sure the data folder and Einvoice.ini exist and then loads the settings from
 * the "para" section. The Save and Clear methods write values to that ini file and copy them into
 * the in-memory properties, so later reads need no reload. UploadData sends the enterprise
 * settings as JSON to Api_Upload. The NN methods store their values in the same ini file and
 * mirror them into the EinvoiceModel singleton instead of this object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using EVMETOR.Utility;

namespace EvmeTor.Einvoice.FP
{
    /// <summary>
    /// 用于配置电子发票的BLL层类
    /// </summary>
    public class Config
    {
        #region 变量

        /// <summary>
        /// Backing field for Instance; it stays null until the first read, which runs the
        /// constructor and therefore its file access.
        /// </summary>
        private static Config instance;
        /// <summary>
        /// Config单实例引用
        /// </summary>
        public static Config Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Config();
                }
                return instance;
            }
        }
        /// <summary>
        /// Endpoint that UploadData posts the serialized UploadModel to.
        /// </summary>
        public string Api_Upload = "http://saas.vendor.example/api/v2dzfp/initialize";
        public string Api_ValidDate = "http://saas.vendor.example/api/v2dzfp/validate";


        /// <summary>
        /// 企业标识
        /// </summary>
        public string EntId { get; set; }
        /// <summary>
        /// 企业标识验证串
        /// </summary>
        public string CheckWord { get; set; }
        /// <summary>
        /// 开票类型
        /// </summary>
        public string TradeType { get; set; }
        /// <summary>
        /// 本地验证Key
        /// </summary>
        public string InitialCatalog { get; set; }

        /// <summary>
        /// 软件锁编号
        /// </summary>
        public string SoftKeyCode { get; set; }

        /// <summary>
        /// Read from the ini as "1" for true; any other stored value counts as false.
        /// </summary>
        public bool IsTest { get; set; }

        /// <summary>
        /// 数据接收上传接口
        /// </summary>
        public string UploadURL { get; set; }

        /// <summary>
        /// Einvoice的路径
        /// </summary>
        public string _EInvoiceContentPath = Path.Combine(Directory.GetCurrentDirectory(), AssemblyResolve.DirectoryName);

        /// <summary>
        /// 二维码的路径
        /// </summary>
        public string _QcPath = Path.Combine(Directory.GetCurrentDirectory(), AssemblyResolve.DirectoryName,"InvoiceQrCode");

        /// <summary>
        /// Ini配置文件路径
        /// </summary>
        public string IniFile = Path.Combine(Directory.GetCurrentDirectory(), AssemblyResolve.DirectoryName, "Einvoice.ini");

        /// <summary>
        /// 销售方和购买方信息项
        /// </summary>
        public List<PushPaymentModel> ListPayment { get; set; }

        /// <summary>
        /// 商品詳情
        /// </summary>
        public List<PushDetailModel> ListDetail { get; set; }

        /// <summary>
        /// 發票信息
        /// </summary>
        public PushBodyModel Body { get; set; }

        /// <summary>
        /// 要推送的数据model
        /// </summary>
        public PushModel PushMode { get; set; }


        #endregion


        /// <summary>
        /// 配置类的生成函数
        /// </summary>
        public Config()
        {
            // The folder must exist before the ini file can be written below; FPLog also writes
            // its daily files here.
            if (!Directory.Exists(_EInvoiceContentPath))
            {
                Directory.CreateDirectory(_EInvoiceContentPath);
            }
            // Defaults are seeded only when the file is missing, so an existing file keeps its
            // values; InitialCatalog and SoftKeyCode are never seeded and read back with an empty
            // default.
            if (!File.Exists(IniFile))
            {
                IniHelper.SetLocalSysParam("para", "EntId", "", IniFile);
                IniHelper.SetLocalSysParam("para", "CheckWord", "", IniFile);
                IniHelper.SetLocalSysParam("para", "IsTest", "0", IniFile);
                IniHelper.SetLocalSysParam("para", "UploadURL", "", IniFile);
            }
            this.EntId = IniHelper.GetLocalSysParam("para", "EntId", "", IniFile);
            this.CheckWord = IniHelper.GetLocalSysParam("para", "CheckWord", "", IniFile);
            // Only the exact text "1" enables test mode, so a stored "true" or "yes" reads as
            // false.
            this.IsTest = IniHelper.GetLocalSysParam("para", "IsTest", "0", IniFile) == "1" ? true : false;
            // The default given here applies only when the key is absent; a newly seeded file
            // stores an empty UploadURL, which is handled by the check below.
            this.UploadURL = IniHelper.GetLocalSysParam("para", "UploadURL", "https://einvoice.portal.example/", IniFile);
            this.InitialCatalog = IniHelper.GetLocalSysParam("para", "InitialCatalog", "", IniFile);
            this.SoftKeyCode = IniHelper.GetLocalSysParam("para", "SoftKeyCode", "", IniFile);

            // Covers a key that is present but blank, as in a freshly seeded file, by falling back
            // to the same production address used as the read default.
            if (string.IsNullOrEmpty(this.UploadURL))
            {
                this.UploadURL = "https://einvoice.portal.example/";
            }
            // Runs after the blank check, so test mode replaces any configured or default URL; the
            // ini file itself is not changed.
            if (this.IsTest == true)
            {
                this.UploadURL = "http://203.0.113.59:9090/" ;
            }
            // Each Config starts with an empty push payload rather than one restored from disk.
            this.PushMode = new PushModel();

        }


        /// <summary>
        /// 清除EntId和CheckWord内容
        /// </summary>
        /// <returns>当修改为string.Empty时，返回true，异常时返回false</returns>
        public bool ClearSetting()
        {
            // IsTest and UploadURL are left as they are. Nothing is caught here, so a failing
            // write throws to the caller instead of returning false.
            IniHelper.SetLocalSysParam("para", "EntId", "", IniFile);
            IniHelper.SetLocalSysParam("para", "CheckWord", "", IniFile);
            IniHelper.SetLocalSysParam("para", "InitialCatalog", "", IniFile);
            IniHelper.SetLocalSysParam("para", "SoftKeyCode", "", IniFile);
            this.EntId = string.Empty;
            this.CheckWord = string.Empty;
            this.SoftKeyCode = string.Empty;
            this.InitialCatalog = string.Empty;
            return true;
        }


        /// <summary>
        /// 保存给定的EntId和CheckWord到Einvoice.ini中。
        /// </summary>
        /// <param name="entid">企业标识</param>
        /// <param name="checkword">认证字符串</param>
        /// <returns>保存成功时，返回true，异常时返回false</returns>
        public bool SaveSetting(string entid, string checkword,string dbname,string lockno)
        {
            IniHelper.SetLocalSysParam("para", "EntId", entid, IniFile);
            IniHelper.SetLocalSysParam("para", "CheckWord", checkword, IniFile);
            // These two writes go to the singleton's IniFile rather than this object's, and they
            // are the same path when this is the singleton.
            IniHelper.SetLocalSysParam("para", "InitialCatalog", dbname, Config.Instance.IniFile);
            IniHelper.SetLocalSysParam("para", "SoftKeyCode", lockno, Config.Instance.IniFile);


            // Memory is updated only after every write has returned, so a write that throws leaves
            // the previous in-memory values in place.
            this.EntId = entid;
            this.CheckWord = checkword;
            this.InitialCatalog = dbname;
            this.SoftKeyCode = lockno;
            return true;
        }



        /// <summary>
        /// 上传信息请求
        /// </summary>
        public string UploadData()
        {
            try
            {
                // The values come from the singleton even when this method runs on another
                // instance.
                UploadModel post =new UploadModel()
                {
                    EnterprIdSign = Config.Instance.CheckWord,
                    EnterprId = Config.Instance.EntId,
                    InitialCatalog = Config.Instance.InitialCatalog,
                    SoftKeyCode = Config.Instance.SoftKeyCode 
                }; 

                string reslut = PFRequest.Instance.HttpReq(Config.Instance.Api_Upload, JsonDataContractJsonSerializer.Instance.SerializeObject(post),30);
                // The raw response is logged and returned as it is; it is not parsed here.
                FPLog.Info("上传信息返回：" + reslut);
                return reslut;
            }
            catch (Exception ex)
            {
                // Any failure in serialization, the request or logging ends up here, and the
                // caller only sees an empty string, with the exception text kept in the log.
                FPLog.Info("上传发票信息异常：url :" + Config.Instance.Api_Upload+"  "+ ex.ToString());
                return "";
            }

        }


        /// <summary>
        /// 清除NNEntId和BankNo内容
        /// </summary>
        /// <returns>当修改为string.Empty时，返回true，异常时返回false</returns>
        public bool ClearNNSetting()
        {
            // Builds the same path as IniFile, so these keys share the file and the "para" section
            // with the enterprise settings.
            string abc = Path.Combine(Directory.GetCurrentDirectory(), AssemblyResolve.DirectoryName, "Einvoice.ini");
            // ConAdd is reset to the same default address the EinvoiceModel constructor seeds, not
            // cleared, so the model always keeps an endpoint.
            IniHelper.SetLocalSysParam("para", "ConAdd", "https://nnfp.jss.com.cn/invoice/scan/syncData4SimpleScan.do", abc);
            IniHelper.SetLocalSysParam("para", "RateNo", "", abc);
            IniHelper.SetLocalSysParam("para", "Id", "", abc);
            IniHelper.SetLocalSysParam("para", "AppSecret", "", abc);
            IniHelper.SetLocalSysParam("para", "Address", "", abc);
            IniHelper.SetLocalSysParam("para", "Tel", "", abc);
            IniHelper.SetLocalSysParam("para", "BankNo", "", abc);
            // Updates the shared EinvoiceModel so the cleared values take effect without reading
            // the ini file again.
            EinvoiceModel.Instance.ConAdd = "https://nnfp.jss.com.cn/invoice/scan/syncData4SimpleScan.do";
            EinvoiceModel.Instance.RateNo = string.Empty;
            EinvoiceModel.Instance.Identity = string.Empty;
            EinvoiceModel.Instance.AppSecret = string.Empty;
            EinvoiceModel.Instance.Address = string.Empty;
            EinvoiceModel.Instance.Tel = string.Empty;
            EinvoiceModel.Instance.BankNo = string.Empty;
            return true;
        }


        /// <summary>
        /// 保存给定的EinvoiceModel到Einvoice.ini中。
        /// </summary>
        /// <param name="model">要保存的配置</param>
        /// <returns>保存成功时，返回true，异常时返回false</returns>
        public bool SaveNNSetting(EinvoiceModel model)
        {
            string abc = Path.Combine(Directory.GetCurrentDirectory(), AssemblyResolve.DirectoryName, "Einvoice.ini");
            IniHelper.SetLocalSysParam("para", "ConAdd", model.ConAdd, abc);
            IniHelper.SetLocalSysParam("para", "RateNo", model.RateNo, abc);
            // Identity is stored under the ini key "Id", which is the key the EinvoiceModel
            // constructor reads it back from.
            IniHelper.SetLocalSysParam("para", "Id", model.Identity, abc);
            IniHelper.SetLocalSysParam("para", "AppSecret", model.AppSecret, abc);
            IniHelper.SetLocalSysParam("para", "Address", model.Address, abc);
            IniHelper.SetLocalSysParam("para", "Tel", model.Tel, abc);
            IniHelper.SetLocalSysParam("para", "BankNo", model.BankNo, abc);
            // Copies the fields onto the singleton one by one; the passed model object is not
            // kept.
            EinvoiceModel.Instance.ConAdd = model.ConAdd;
            EinvoiceModel.Instance.RateNo = model.RateNo;
            EinvoiceModel.Instance.Identity = model.Identity;
            EinvoiceModel.Instance.AppSecret = model.AppSecret;
            EinvoiceModel.Instance.Address = model.Address;
            EinvoiceModel.Instance.Tel = model.Tel;
            EinvoiceModel.Instance.BankNo = model.BankNo;
            return true;
        }

    }
}
