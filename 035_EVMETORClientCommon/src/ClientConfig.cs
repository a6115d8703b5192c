/*
 * Holds the point-of-sale client's process-wide settings in one lazily created instance, reached
 * through Current, and mixes plain runtime state with values read from disk. The private
 * constructor creates the Update, Data, Backup and Log folders under the application base and
 * moves a fixed set of settings files into Data. It then seeds defaults from the XML config file,
 * from two INI files and from the primary screen size. GetSetting, SaveSetting and RemoveSetting
 * read and write single child elements of the XML config's root, loading the whole file on every
 * call. GetLocalSetting, SaveLocalSetting, GetKitchenPrint and SaveKitchenSetting store whole
 * setting objects as serialized XML elements. Derived properties compute service, upgrade and
 * callback addresses from ServerAddress, HeartbeatPort, ClientType and the main POS host.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;
using EVMETOR.Middleware;
using EVMETOR.Core.Utils;
using System.Windows.Forms;
using EVMETOR.Core;
using System.Xml;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Client.Common.Business;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.SaoMaClientCallBack;
using System.Web.Caching;
using System.Text.RegularExpressions;




namespace EVMETOR.Client.Common
{
    /// <summary>
    /// Only one instance is meant to exist: the constructor is private and Current creates and
    /// keeps it. Several derived properties below, such as IsFoodPlazaBranch, read through Current
    /// rather than this, so they always describe that shared instance.
    /// </summary>
    public class ClientConfig
    {
        /// <summary>
        /// 公司运行场景
        /// </summary>
        public RuntimeEnviroument Enviroument
        {
            // Assigned by the constructor with the four folder paths and ConfigFile. GetSetting,
            // SaveSetting, RemoveSetting, CheckIsExistsConfig, GetLocalSetting and
            // SaveLocalSetting all load Enviroument.ConfigFile, so they need this value in place.
            get;
            set;
        }

        /// <summary>
        /// 当前POS机所属公司是否演示公司
        /// </summary>
        public bool IsDemo
        {
            get
            {
                // Delegates to ServerUtils.IsDemoNew on every read; nothing is cached here.
                return ServerUtils.IsDemoNew();
            }
        }

        public string ServerRegistUser { get; set; }



        public string ApplicationTitle
        {
            get;
            set;
        }

        /// <summary>
        /// 产品名称(运行环境的产品名称)
        /// </summary>
        public string ProductName
        {
            // Null while Enviroument is unset; otherwise the environment's ProductName is passed
            // through.
            get { return Enviroument == null ? null : Enviroument.ProductName; }
        }

        /// <summary>
        /// 自助点餐:点餐界面按固定尺寸显示并出现滚动条
        /// </summary>
        public bool AutoOrderShowScroll { get; set; }

        /// <summary>
        /// 移动支付结果的查询次数(移动POS结账完成后清零)
        /// </summary>
        public int IsTestMobilePayCnt { get; set; }

        /// <summary>
        /// 电子发票:前台结算支付开发票("1" 开启; 总部后台【电子发票】设置)
        /// </summary>
        public string fp_iseinvoice { get; set; }

        /// <summary>
        /// 电子发票:门店开票类型("1" 零售)
        /// </summary>
        public string fp_trade_type { get; set; }

        /// <summary>
        /// 电子发票:有效天数
        /// </summary>
        public int fp_einvoicedays { get; set; }

        /// <summary>
        /// 电子发票:增值税率
        /// </summary>
        public decimal fp_einvoicetax { get; set; }

        /// <summary>
        /// 电子发票:签约号(商户号)
        /// </summary>
        public string fp_merchant_no { get; set; }

        /// <summary>
        /// 自助点餐:监控CPU、内存使用情况
        /// </summary>
        public bool AutoOrderComputerUseInfoMonitor { get; set; }

        public string XmlOldPosNo
        {
            get;
            set;
        }

        /// <summary>
        /// 当前POS机号
        /// </summary>
		public string PosNo
        {
            get;
            set;
        }

        /// <summary>
        /// 当前POS机所属分公司
        /// </summary>
        public SysCompanyModel OwnerBranch
        {
            get;
            set;
        }

        /// <summary>
        /// 当前POS机是否美食广场结算中心
        /// </summary>
        public bool IsFoodPlazaCheckoutCenter
        {
            get
            {
                // Reads OwnerBranch through Current, so OwnerBranch must be assigned before this
                // is read, or the getter throws. SaleType "2" gives true; null, blank or any other
                // value gives false.
                if (!string.IsNullOrWhiteSpace(ClientConfig.Current.OwnerBranch.SaleType) && ClientConfig.Current.OwnerBranch.SaleType == "2")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 当前POS机所属公司是否美食广场分店
        /// </summary>
        public bool IsFoodPlazaBranch
        {
            get
            {
                // Same test as IsFoodPlazaCheckoutCenter, but for SaleType "1". One SaleType value
                // can't satisfy both, so at most one of the two properties is true.
                if (!string.IsNullOrWhiteSpace(ClientConfig.Current.OwnerBranch.SaleType) && ClientConfig.Current.OwnerBranch.SaleType == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }



        /// <summary>
        /// 当前门店是否允许单据退货

        /// </summary>
        public bool IsAllowPlazaBranchRefund
        {
            get
            {
                // Refunds are refused only when IsNotAllowReturnOrder equals "Y", ignoring case
                // under the current culture, so "y" also blocks. Null, blank, "N" or any other
                // text allows refunds.
                if (!string.IsNullOrWhiteSpace(ClientConfig.Current.OwnerBranch.IsNotAllowReturnOrder) && ClientConfig.Current.OwnerBranch.IsNotAllowReturnOrder.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// 当前POS机的门店所属结算中心编号
        /// </summary>
        public string CurBranchFoodPlazaNo
        {
            get
            {
                // A blank or null FoodPlazaNo becomes the empty string, so callers never get null
                // here. OwnerBranch itself must still be set.
                if (!string.IsNullOrWhiteSpace(ClientConfig.Current.OwnerBranch.FoodPlazaNo))
                {
                    return ClientConfig.Current.OwnerBranch.FoodPlazaNo;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 当前POS机所属门店中收银清账方式是否为自动清账

        /// </summary>
        public bool IsAutoRefundOrderForPlazaBranch
        {
            get;
            set;
        }

        /// <summary>
        /// 当前POS机所属门店中收银清账方式是否为自动清账
        /// </summary>
        public bool IsAutoRefundOrderForPlazaBranchInFrmBusinessSheet
        {
            get;
            set;
        }

        /// <summary>
        /// 当前收银员所属公司
        /// </summary>
        public string BranchNo
        {
            get;
            set;
        }
       

        public IList<MaterialModel> existsMaterial
        {
            get;
            set;
        }




        /// <summary>
        /// 是否开启鲜奶吧
        /// </summary>
        public bool IsOpenDrink
        {
            get;
            set;
        }


        /// <summary>
        /// 是否开启秤重菜
        /// </summary>
        public bool IsOpenSelfWeigh
        {
            get;
            set;
        }

        /// <summary>
        /// 是否开启了渠道支付秤重菜
        /// </summary>
        public bool SelfWeigh_ZalreNo_IsOpen { get; set; }

        /// <summary>
        /// 是否开启了会员卡方式支付秤重菜
        /// </summary>
        public bool SelfWeigh_VipPay_IsOpen { get; set; }

        /// <summary>
        /// 秤重菜支付完成是否自动结账
        /// </summary>
        public bool SelfWeigh_OpenCheckout { get; set; }

        public DishModel SelfWeighDishModel
        {
            get;
            set;
        }
        public decimal SelfWeighPZ
        {
            get;
            set;
        }

        /// <summary>
        /// 当前上菜的
        /// </summary>
        public DateTime CurrentDelayTime
        {
            get;
            set;
        }
        /// <summary>
        /// 批量上菜的
        /// </summary>
        public string CurrentGrantInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 是否成功加载服务端移动的配置文件
        /// </summary>
        public bool IsLoadMobilePos
        {
            get;
            set;
        }

        /// <summary>
        /// 是否成功加载3.0移动的配置文件
        /// </summary>
        public bool IsLoadMobilePos3
        {
            get;
            set;
        }

        /// <summary>
        /// 是否打开扫码
        /// </summary>
        public bool IsOpenSaoMa
        {
            get;
            set;
        }
        //设备锁定码


        public string LockNo { get; set; }
        /// <summary>
        /// 是否校验标准码（外卖接单时带入标准码）
        /// </summary>
        public bool CheckStandartCode { get; set; }
        public string StandartCode { get; set; }
        //收银系统当前结算时间

        public DateTime CurrentSettime
        {
            get;
            set;
        }
        /// <summary>
        /// 上次结算时间
        /// </summary>
        public DateTime? LastSettime
        {
            get;
            set;
        }

        
       

        /// <summary>
        /// 上次日结操作时间
        /// </summary>
        public DateTime? LastDaySumUpOperTime
        {
            get;
            set;
        }

        /// <summary>
        /// 是否检查数字签名
        /// </summary>
        public bool CheckDigitalSignature
        {
            get;
            set;
        }

        /// <summary>
        /// 是否在线
        /// </summary>
        public bool IsOnLine
        {
            get;
            set;
        }

        public int CallBackPort
        {
            get
            {
                Regex regx = new Regex("^[0-9]*$");
                // The pattern accepts ASCII digits only, after trimming, so values such as "80a"
                // or "-1" fall through to the ServerAddress branch.
                if (!string.IsNullOrWhiteSpace(HeartbeatPort) && regx.IsMatch(HeartbeatPort.Trim()))
                {
                    if (!string.IsNullOrWhiteSpace(ServerAddressForNetWorkCheck) && !ServerAddress.Equals(ServerAddressForNetWorkCheck))
                    {
                        return HeartbeatPort.TryInt() + 1000;
                    }
                    else
                    {
                        return HeartbeatPort.TryInt();
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(ServerAddress))
                    {
                        return 16251;
                    }
                    else
                    {
                        // ServerAddress must be an absolute URI here, because new Uri throws on
                        // relative or malformed text and that exception leaves the getter.
                        Uri uri = new Uri(ServerAddress);
                        return uri.Port + 500;
                    }
                }
            }
        }

        /// <summary>
        /// 当前登录用户信息
        /// </summary>
        public UserClientModel CurrentClientUser
        {
            get;
            set;
        }
        /// <summary>
        /// 是否正在升级，升级中不断其它连 
        /// </summary>
        public bool IsUpgradeDisConnectSale
        {
            get;
            set;
        }

        /// <summary>
        /// 服务端IP
        /// </summary>
        public string ServiceIP
        {
            get
            {
                // Parses ServerAddress on each read. Null or empty gives string.Empty, while text
                // that is not an absolute URI makes new Uri throw.
                if (string.IsNullOrEmpty(ServerAddress))
                {
                    return string.Empty;
                }
                else
                {
                    var uri = new Uri(ServerAddress);
                    return uri.Host;
                }
            }
        }

        /// <summary>
        /// 服务端端口
        /// </summary>
        public string ServicePort
        {
            get
            {
                // When the URI names no port, Uri supplies the scheme's default, for example 80
                // for http, and that is what is returned as text.
                if (string.IsNullOrEmpty(ServerAddress))
                {
                    return string.Empty;
                }
                else
                {
                    var uri = new Uri(ServerAddress);
                    return uri.Port.ToString();
                }

            }
        }

        /// <summary>
        /// 服务端连接地址
        /// </summary>
        public string ServerAddress
        {
            get;
            set;
        }

        /// <summary>
        /// 服务端连接地址(网络检测)
        /// </summary>
        public string ServerAddressForNetWorkCheck
        {
            get;
            set;
        }

        /// <summary>
        /// Caches for the two upgrade addresses. Once a non-blank value is stored, the getters
        /// return it unchanged, so later changes to ServerAddress, ClientType, MainPosIp,
        /// MainPosPort or the UpgradePort setting do not show. Nothing in this class clears these
        /// fields.
        /// </summary>
        private string _updateServiceAddress = null;
        private string _updateServiceAddressForNetWorkCheck = null;

        public string UpdateServiceAddress
        {
            get
            {
                // Any ClientType other than "2", null included, derives the address from
                // ServerAddress; "2" derives it from MainPosIp and MainPosPort. Both branches
                // share one cache field, so the first value computed is kept even if ClientType
                // changes later.
                if (ClientType != "2")
                {
                    if (!string.IsNullOrWhiteSpace(_updateServiceAddress))
                    {
                        return _updateServiceAddress;
                    }
                    else if (string.IsNullOrEmpty(ServerAddress))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        var uri = new Uri(ServerAddress);
                        // GetSetting reloads the config file. A missing UpgradePort element and an
                        // unreadable file both yield the empty string, which selects the +100
                        // fallback.
                        string upgradePort = GetSetting("UpgradePort");
                        Regex regx = new Regex("^[0-9]*$");
                        if (!string.IsNullOrWhiteSpace(upgradePort) && regx.IsMatch(upgradePort.Trim()))
                        {
                            _updateServiceAddress = string.Format("{0}://{1}:{2}/", uri.Scheme, uri.Host, upgradePort.Trim());
                        }
                        else
                        {
                            _updateServiceAddress = string.Format("{0}://{1}:{2}/", uri.Scheme, uri.Host, (uri.Port + 100).ToString());
                        }
                        return _updateServiceAddress;
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(_updateServiceAddress))
                    {
                        return _updateServiceAddress;
                    }
                    else if (string.IsNullOrEmpty(MainPosIp))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        _updateServiceAddress = string.Format("http://{0}:{1}/", MainPosIp, MainPosPort + 100);
                        return _updateServiceAddress;
                    }
                }
            }
        }

        public string UpdateServiceAddressForNetWorkCheck
        {
            get
            {
                // Same derivation as UpdateServiceAddress, but based on
                // ServerAddressForNetWorkCheck and with its own cache field. For ClientType "2" it
                // builds the same MainPosIp-based address as UpdateServiceAddress.
                if (ClientType != "2")
                {
                    if (!string.IsNullOrWhiteSpace(_updateServiceAddressForNetWorkCheck))
                    {
                        return _updateServiceAddressForNetWorkCheck;
                    }
                    else if (string.IsNullOrEmpty(ServerAddressForNetWorkCheck))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        var uri = new Uri(ServerAddressForNetWorkCheck);
                        string upgradePort = GetSetting("UpgradePort");
                        Regex regx = new Regex("^[0-9]*$");
                        if (!string.IsNullOrWhiteSpace(upgradePort) && regx.IsMatch(upgradePort.Trim()))
                        {
                            _updateServiceAddressForNetWorkCheck = string.Format("{0}://{1}:{2}/", uri.Scheme, uri.Host, upgradePort.Trim());
                        }
                        else
                        {
                            _updateServiceAddressForNetWorkCheck = string.Format("{0}://{1}:{2}/", uri.Scheme, uri.Host, (uri.Port + 100).ToString());
                        }
                        return _updateServiceAddressForNetWorkCheck;
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(_updateServiceAddressForNetWorkCheck))
                    {
                        return _updateServiceAddressForNetWorkCheck;
                    }
                    else if (string.IsNullOrEmpty(MainPosIp))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        _updateServiceAddressForNetWorkCheck = string.Format("http://{0}:{1}/", MainPosIp, MainPosPort + 100);
                        return _updateServiceAddressForNetWorkCheck;
                    }
                }
            }
        }

        /// <summary>
        /// 菜品数据文件
        /// </summary>
        public string ItemDataFile
        {
            get;
            set;
        }

        /// <summary>
        /// 本地数据库密码
        /// </summary>
        public string LoalDbPassword { get; set; }

        public string Sign { get; set; }

        public bool EnableAutoUpload { get; set; }

        public int AutoUploadInterval { get; set; }

        public string VoucherNo { get; set; }

        public string VoucherName { get; set; }

        public OperatorModel Voucher { get; set; }

        public string TempBillNo { get; set; }

        /// <summary>
        /// 报表列配置文件
        /// </summary>
        public string ReportColumns { get; set; }

        /// <summary>
        /// 厨打设置文件
        /// </summary>
        public string PrintSettingFile { get; set; }

        public bool IsDataChange { get; set; }

        public bool IsSplitTable { get; set; }

        public bool IsPrintMultBill { get; set; }

        /// <summary>
        /// The constructor sets this to 2; other code may overwrite it.
        /// </summary>
        public int ChangeCpPrint { get; set; }

        public string IsDishOutSplitPrint { get; set; }

        public string IsSplitKitchenPrint { get; set; }

        public string SaleMode { get; set; }

        public bool IsMobilePosService { get; set; }

        public bool IsMobilePosService3 { get; set; }

        public bool IsAutoCheckingWMOrder { get; set; }

        public bool IsAutoCheckingSMOrder { get; set; }

        public bool IsAutoSendingOrder { get; set; }

        public bool IsAutoPickingOrder { get; set; }

        public bool MicroIsOpen { get; set; }

        public bool IsNeedUploadDataToWCT3 { get; set; }

        public int DrinkModeDishRowCnt { get; set; }

        public int DrinkModeDishColCnt { get; set; }

        public int DrinkModeDishMemoRowCnt { get; set; }

        public int DrinkModeDishMemoColCnt { get; set; }

        public string ZB_Softkey_JM { get; set; }

        public string ZB_Softkey_MW { get; set; }

        public List<string> ZB_Softkey_JM_NB_LIST { get; set; }

        /// <summary>
        /// Runs once, on the first read of Current. Order matters here. The local environment is
        /// assigned to Enviroument before any GetSetting call, because GetSetting loads
        /// Enviroument.ConfigFile. The file moves run before the config and INI reads, so a file
        /// still sitting at the application base is found in Data.
        /// </summary>
        private ClientConfig()
        {
            // This local shadows the Enviroument property until it is assigned to it further down.
            // ConfigFile is Data plus the application name without its extension plus ".xml"; for
            // example, "Pos.exe" gives "<base>\Data\Pos.xml".
            RuntimeEnviroument Enviroument = new RuntimeEnviroument()

            {

                UpdateDirectory = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Update"),

                DataDirectory = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Data"),

                BackupDirectory = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Backup"),

                LogDirectory = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Log"),

                ConfigFile = Path.Combine(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Data"), Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.SetupInformation.ApplicationName) + ".xml")

            };

            // Each folder is created only if it is absent. CreateDirectory also creates any
            // missing parent folders, and an I/O or permission failure escapes the constructor, so
            // Current throws.
            if (!Directory.Exists(Enviroument.UpdateDirectory))
            {

                Directory.CreateDirectory(Enviroument.UpdateDirectory);

            }



            if (!Directory.Exists(Enviroument.DataDirectory))
            {

                Directory.CreateDirectory(Enviroument.DataDirectory);

            }



            if (!Directory.Exists(Enviroument.BackupDirectory))
            {

                Directory.CreateDirectory(Enviroument.BackupDirectory);

            }



            if (!Directory.Exists(Enviroument.LogDirectory))
            {

                Directory.CreateDirectory(Enviroument.LogDirectory);

            }



            Enviroument.ConfigFile = Path.Combine(Enviroument.DataDirectory,

                Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.SetupInformation.ApplicationName) + ".xml");
            //美食广场new add

            this.ItemDataFile = Path.Combine(Enviroument.DataDirectory, "item.db");

            // Path.Combine with a single path returns it unchanged, so these are simply
            // Data\ReportColunm.xml and Data\KitchenPrintSettting.xml. GetKitchenPrint and
            // SaveKitchenSetting use the second.
            this.ReportColumns = Path.Combine(new string[] { Path.Combine(Enviroument.DataDirectory, "ReportColunm.xml") });

            this.PrintSettingFile = Path.Combine(new string[] { Path.Combine(Enviroument.DataDirectory, "KitchenPrintSettting.xml") });

            // From here on, GetSetting calls can locate the config file.
            this.Enviroument = Enviroument;

            this.IsPrintMultBill = false;

            this.IsDataChange = false;

            this.IsLoadMobilePos = false;

            this.IsLoadMobilePos3 = false;

            this.IsOpenSaoMa = false;

            this.ChangeCpPrint = 2;

            this.CurrentReceivedBackBillCount = 0;

            this.CurrentSMBillCount = 0;

            this.CurrentReceivedBillCount = 0;
            this.CurrentTakeAwayCount = 0;

            // Signature checking starts enabled.
            this.CheckDigitalSignature = true;

            //是否检查数字签名



            this.CurWeight = 0;

            this.CurPCWeight = 0;

            this.AccumulativeWeight = 0;

            this.TableModeCurWeight = 0;

            this.TableModeWD = "0";

            this.IsNewRegister = false;

            this.AutoShowInpuyQty = "false";

            this.IsNeedUploadDataToWCT3 = false;

            this.DishWarnNumberRefreshInterval = 10;



            #region 鲜奶吧属性
            //得到主屏幕的宽度和高度

            var rect = Screen.PrimaryScreen.Bounds;

            int heigh = rect.Height;

            int width = rect.Width;

            // Integer division sizes the dish grid from the primary screen. For 1920×1080,
            // (1080-155)/80 = 11 rows and (1920-440)/100 = 14 columns.
            int drinkRowCnt = (heigh - 155) / 80;

            int drinkColCnt = (width - 440) / 100;

            // Three rows are taken by the memo area, matching DrinkModeDishMemoRowCnt, so 11 rows
            // become 8 dish rows. A screen under 475 pixels high gives zero or fewer dish rows,
            // and one under 540 pixels wide gives zero or fewer columns.
            this.DrinkModeDishRowCnt = drinkRowCnt - 3;

            this.DrinkModeDishColCnt = drinkColCnt;

            this.DrinkModeDishMemoRowCnt = 3;

            this.DrinkModeDishMemoColCnt = drinkColCnt;

            this.RefreshTableItemInterval = 60;
            #endregion


            string appName = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

            // Files that are moved from the application base into the Data folder.
            string[] copyName = { "EVMETOR.Client.xml", "BarCodeInfomation.ini", "KitchenPrintSettting.xml", "HidePara.ini", "DPPayInput.ini", "DPPayResult.ini", "ReportColunm.xml" };

            foreach (var name in copyName)
            {
                string preName = Path.Combine(appName, name);

                string currName = Path.Combine(Path.Combine(appName, "Data"), name);

                // A copy that already exists in Data wins, and the file at the base is then left
                // untouched. Otherwise the file is copied and the original deleted, which makes
                // this a one-time move. A failure in Copy or Delete escapes the constructor.
                if (!File.Exists(currName))
                {

                    if (File.Exists(preName))
                    {

                        File.Copy(preName, currName, true);

                        File.Delete(preName);

                    }

                }

            }

            // Default local database password. A non-empty PosPwd element in an existing config
            // file replaces it, while an empty or missing PosPwd keeps the default.
            this.LoalDbPassword = "9876";

            if (System.IO.File.Exists(Enviroument.ConfigFile))
            {
                string password = GetSetting("PosPwd");

                if (!string.IsNullOrEmpty(password))
                {
                    this.LoalDbPassword = password;
                }
                else
                {
                    this.LoalDbPassword = "9876";
                }
            }
            if (System.IO.File.Exists(Enviroument.ConfigFile))
            {
                // Is_MobilePos becomes true only when the config file exists and MobilePosService
                // holds text that Convert.ToBoolean reads as true, such as "True" or "true". Null
                // or empty gives false. Other text, such as "1", makes Convert.ToBoolean throw out
                // of the constructor.
                string is_MobilePoS = GetSetting("MobilePosService");
                if (is_MobilePoS != null)
                {
                    if (!string.IsNullOrEmpty(is_MobilePoS))
                    {
                        if (Convert.ToBoolean(is_MobilePoS))
                        {
                            this.Is_MobilePos = true;

                        }
                        else
                        {
                            this.Is_MobilePos = false;
                        }
                    }
                    else
                    {
                        this.Is_MobilePos = false;
                    }
                }
                else
                {
                    this.Is_MobilePos = false;
                }
            }



            #region 得到移动连接异常原因
            this.MobilePosException = "异常";

            #endregion

            // The overlay form is built here: 40% opaque black, borderless, maximized and kept off
            // the taskbar. SetBackgroundForm shows it and rebuilds it only if _f has been set to
            // null.
            _f = new Form();
            _f.Opacity = 0.4;//透明度
            _f.BackColor = System.Drawing.Color.Black;
            _f.ShowInTaskbar = false;
            _f.FormBorderStyle = FormBorderStyle.None;
            _f.WindowState = FormWindowState.Maximized;
            ScanBarCodeTel = "";
            ScanBarCodeShopId = "";
            IsOPenKZVip = false;
            ScanIntervalTime = 30;

            //读取扫码的配置文件
            if (File.Exists(Application.StartupPath + "\\Data\\BarCodeInfomation.ini"))
            {
                ScanBarCodeTel = IniFileHelper.GetLocalSysParam("para", "Tel", "", Application.StartupPath + "\\Data\\BarCodeInfomation.ini");
                ScanBarCodeShopId = IniFileHelper.GetLocalSysParam("para", "ShopID", "", Application.StartupPath + "\\Data\\BarCodeInfomation.ini");
                ScanIntervalTime = IniFileHelper.GetLocalSysParam("para", "IntervalTime", "30", Application.StartupPath + "\\Data\\BarCodeInfomation.ini").TryInt();
                // An interval under 10 is reset to 30, so "5" becomes 30 while "15" stays 15.
                if (ScanIntervalTime < 10)
                {
                    ScanIntervalTime = 30;
                }
            }

            MicroIsOpen = false;

            // Only the exact value "1" under [para] IsOpenKZ turns IsOpenKZ on; anything else
            // leaves it at its default of false. The path assumes the Data folder under
            // Application.StartupPath.
            string sTemp = IniFileHelper.GetLocalSysParam("para", "IsOpenKZ", "0", Application.StartupPath + "\\Data\\HidePara.ini");
            if (sTemp.ToString() == "1")
                this.IsOpenKZ = true;

            if (!string.IsNullOrEmpty(ServerAddress))
            {

                Uri uri = new Uri(ServerAddress);

                BSUrl = string.Format("{0}://{1}:{2}/Account/DirectLoginMDHT?p=", uri.Scheme, uri.Host, (uri.Port - 100).ToString());

            }

            // EnableMultCdt follows the same rule, where only "1" enables it, and is read from the
            // same HidePara.ini.
            sTemp = IniFileHelper.GetLocalSysParam("para", "multcdt", "0", Application.StartupPath + "\\Data\\HidePara.ini");
            
            if (sTemp.ToString() == "1")
                this.EnableMultCdt = true;

            // Both weighing counters start at 5.
            this.SelfWeightCntInterval = 5;
            this.SelfWeightCntIntervalBackup = 5;

            this.NetWorkDelay = 300;

            IsOpenCCWeigh = false;
            IsEnvironmentException = false;

            TurnDishType = "2";

            //快支付默认值
            KzYMemberVersion = "2.0";

            // Pay mode codes that KZ_PayCodeTransferById translates into sale codes.
            KZ_PayModes = new List<string>()
            {
                "KSA",
                "KBP",
                "KPT",
                "KCC",
                "KDC",
                "KPC",
                "KMP",
                "KCO",
                "KRE",
                "KZ"
            };
            ZB_Softkey_JM_NB_LIST = new List<string>(){
                ":>74200?"
          };

        }

        /// <summary>
        /// 快支付支持的销售方式列表
        /// </summary>
        public List<string> KZ_PayModes { get; set; }

        /// <summary>
        /// 是否启用快支付的销售方式
        /// </summary>
        public bool IsOpenKZ { get; set; }

        /// <summary>
        /// 外卖店铺ID(设置后配送推送走外卖通道)
        /// </summary>
        public string WaiMai_Shopid { get; set; }

        #region 数据备份设置

        public bool EnableBackup { get; set; }

        public int DeleteBeforeDays { get; set; }

        public bool EnableDelete { get; set; }

        public bool IsTransferData { get; set; }

        public bool EnableCheckData { get; set; }

        public int CheckDataInterval { get; set; }
        #endregion

        public decimal CurPCWeight { get; set; }
        public decimal AccumulativeWeight { get; set; }
        public decimal CurWeight { get; set; }
        public decimal TableModeCurWeight { get; set; }
        public bool IsRunWeighThread { get; set; }

        public string TableModeWD { get; set; }

        /// <summary>
        /// 微店注册信息
        /// </summary>
        public MicroShopRetistInfoModel MicroShopRegistInfo { get; set; }
        public bool Is_OpenMicro { get; set; }
        public bool IsOPenKZVip { get; set; }
        /// <summary>
        /// 当前配置文件
        /// </summary>
        public static ClientConfig Current
        {
            // Lazy singleton over Singleton<ClientConfig>.Instance. The first read runs the
            // constructor with all its file and screen work, and later reads return the stored
            // instance. If the constructor throws, Instance stays null and the next read runs the
            // constructor again.
            get
            {
                if (Singleton<ClientConfig>.Instance == null)
                {
                    Singleton<ClientConfig>.Instance = new ClientConfig();
                }
                return Singleton<ClientConfig>.Instance;
            }
        }

        /// <summary>
        /// 是否存在某个属性 
        /// </summary>
        public bool CheckIsExistsConfig(string configName)
        {
            // Unlike GetSetting, this returns false on failure and logs through Logger.Error. A
            // null name throws inside the try, from ToString, and also ends as false.
            try
            {
                if (string.IsNullOrEmpty(configName.ToString().Trim()))
                {
                    return false;
                }

                // The file is loaded on every call, and only direct children of the root count, so
                // a nested element with that name is not found.
                var xDoc = XDocument.Load(Enviroument.ConfigFile);

                return xDoc.Root.Element(configName) != null;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return false;
            }
        }

        /// <summary>
        /// 是否包含某个属性
        /// </summary>
        private bool ExistsConfig(string configName, XDocument xDoc)
        {
             // Checks only direct children of the root, and xDoc must have a root element.
             return xDoc.Root.Element(configName) != null;
        }

        /// <summary>
        /// 检查在线状态
        /// </summary>
        /// <returns></returns>
        public bool ChecekOnline()
        {
            // Connection errors are hidden from the logger while CommonService.CheckConnection
            // runs, and the flag is set back to true after the check returns.
            Logger.IsShowConnectError = false;

            var isConnected = CommonService.CheckConnection();
            Logger.IsShowConnectError = true;
            return isConnected;
        }


        /// <summary>
        /// 保存参数
        /// </summary>
        /// <param name="configName"></param>
        ///<param name="value"></param>
        public void SaveSetting(string configName, string value)
        {

            try
            {
                // The whole file is loaded, changed and saved on each call, and Save rewrites it
                // in full.
                XDocument xDoc = XDocument.Load(Enviroument.ConfigFile);

                if (ExistsConfig(configName, xDoc))
                {
                    // SetValue replaces all of the element's content, nested elements included,
                    // with the text. When names are duplicated, only the first element is changed.
                    xDoc.Root.Element(configName).SetValue(value);
                }
                else
                {

                    XElement addAfterFirst = new XElement(configName)

                    {

                        Value = value

                    };

                    // A new element is appended after the root's existing children.
                    xDoc.Root.Add(addAfterFirst);
                }


                xDoc.Save(Enviroument.ConfigFile);

            }
            catch (Exception ex)
            {
                // Any failure, including a missing config file, only records the message. Callers
                // cannot tell whether the value was saved.
                Logger.RecordString(ex.Message);
            }
        }

        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <param name="configName">参数名称</param>
        /// <returns></returns>
        public string GetSetting(string configName)
        {

            try
            {

                // Blank names, absent elements and any failure, such as a missing or malformed
                // file or a null name, all return string.Empty. An empty result therefore cannot
                // distinguish an unset setting from one stored as empty.
                if (string.IsNullOrEmpty(configName.ToString().Trim()))
                {
                    return string.Empty;
                }


                var xDoc = XDocument.Load(Enviroument.ConfigFile);

                if (!ExistsConfig(configName, xDoc))
                {
                    return string.Empty;
                }

                // Value joins the text of all descendant nodes, and with duplicate names the first
                // element wins.
                return xDoc.Root.Element(configName).Value;

            }

            catch (Exception ex)
            {

                Logger.RecordString(ex.Message);

                return string.Empty;

            }
        }

        /// <summary>
        /// 删除某个参数
        /// </summary>
        /// <param name="configName"></param>
        public bool RemoveSetting(string configName)
        {

            try
            {

                // Returns true when there is nothing to remove: a blank name or no such element.
                if (string.IsNullOrEmpty(configName.ToString().Trim()))
                {
                    return true;
                }
                var xDoc = XDocument.Load(Enviroument.ConfigFile);

                if (!ExistsConfig(configName, xDoc))
                {
                    return true;
                }

                // Only the first matching element is removed. The check after saving then finds
                // any duplicate, so with two elements of that name the method returns false even
                // though the file changed.
                xDoc.Root.Element(configName).Remove();

                xDoc.Save(Enviroument.ConfigFile);

                if (!ExistsConfig(configName, xDoc))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {

                // Logs the full exception text rather than just the message, and reports false.
                Logger.RecordString(ex.ToString());

                return false;
            }

        }

        public int CurrentTakeAwayCount { get; set; }
        public int CurrentWct3WaterOrderCount { get; set; }

        public int CurrentWct3ExceptionOrderCount { get; set; }
        public int CurrentWct3ReserveOrderCount { get; set; }

        /// <summary>
        /// The constructor zeroes this together with CurrentReceivedBackBillCount,
        /// CurrentSMBillCount and CurrentTakeAwayCount; the Wct3 and kitchen print counters keep
        /// the default of 0.
        /// </summary>
        public int CurrentReceivedBillCount { get; set; }
        public int CurrentReceivedBackBillCount { get; set; }
        public int CurrentSMBillCount { get; set; }

        public int CurrentRequireKitchenPrintCount { get; set; }
        public bool IsRunVipRollBackThread { get; set; }

        /// <summary>
        /// 是否开启测试会员支付
        /// </summary>
        public bool IsTestMobilePay { set; get; }

        /// <summary>
        /// 微餐厅测试环境
        /// </summary>
        public bool IsTest { set; get; }

        /// <summary>
        /// 微餐厅3的营业模式(wct_shopmode)与支付模式(wct_paymode)
        /// </summary>
        public string wct3_shopmode { set; get; }
        public string wct3_paymode { set; get; }



        /// <summary>
        /// 得到本地配置
        /// </summary>
        /// <param name="settingName"></param>
        /// <returns></returns>
        public ILocalSetting GetLocalSetting(string settingName)
        {

            // settingName serves both as the class name looked up in
            // EVMETOR.Client.Common.SetModels and as the element name under Configuration. For
            // example, "XSetting" means class SetModels.XSetting stored as
            // <Configuration><XSetting>…</XSetting>.
            if (string.IsNullOrEmpty(settingName.ToString().Trim()))
            {
                return null;
            }


            ILocalSetting setting = null;



            //通过名称得到对象类型
            string className = "EVMETOR.Client.Common.SetModels." + settingName;
            ITypeFinder typeFinder = new AppDomainTypeFinder();
            // The class name is matched with culture-sensitive comparison, and an unknown name
            // throws SettingException instead of returning null.
            Type objOperationType = typeFinder.FindClassOfType(className, StringComparison.CurrentCulture);



            if (objOperationType == null)
            {

                throw new SettingException("当前设置异常！");

            }


            //通过配置字符串得到设置

            XmlDocument xdoc = new XmlDocument();

            // There is no try here, so a missing or malformed config file throws to the caller.
            xdoc.Load(Enviroument.ConfigFile);



            // The XPath requires the root to be named Configuration, whereas GetSetting accepts a
            // root of any name.
            XmlNode node = xdoc.SelectSingleNode("/Configuration/" + settingName);

            if (node == null)
            {

                // A missing element yields a fresh default instance from the type's public
                // parameterless constructor. The as cast gives null if the type does not implement
                // ILocalSetting.
                setting = Activator.CreateInstance(objOperationType) as ILocalSetting;

                return setting;

            }
            else
            {

                // The whole element, its own tag included, is deserialized, and a null result also
                // falls back to a default instance.
                ILocalSetting stt = SerializationHelper.DeserializeObjectFromXml(node.OuterXml, objOperationType) as ILocalSetting;

                if (stt == null)
                {

                    return Activator.CreateInstance(objOperationType) as ILocalSetting;

                }
                else
                {

                    return stt;

                }
            }
        }





        /// <summary>
        /// 保存本地设置
        /// </summary>
        public void SaveLocalSetting(ILocalSetting setting)
        {
            // Serializes the setting, makes sure an element named LocalSettingName exists under
            // Configuration, then replaces that element with the serialized root. The element
            // written carries the serialized root's own name, so later lookups by LocalSettingName
            // find it only when the two names match.
            string settingString = SerializationHelper.SerializeObjectToXml(setting);




            XDocument currentLocalSetting = XDocument.Parse(settingString, LoadOptions.None);
            // The config file must exist with a Configuration root. Otherwise
            // Element("Configuration") is null and the next call throws.
            XDocument XconfigFile = XDocument.Load(Enviroument.ConfigFile);

            //判断Configuration节点下是否存在该元素                                    

            XElement pritngSetting = XconfigFile.Element("Configuration").Element(setting.LocalSettingName);

            if (pritngSetting == null)
            {

                // An empty placeholder is added so that ReplaceWith below always has a target.
                XElement addElemet = XElement.Parse(string.Format("<{0}></{0}>", setting.LocalSettingName));

                XconfigFile.Element("Configuration").Add(addElemet);

            }

            // FirstNode is the serialized root element when nothing but an XML declaration
            // precedes it, because the declaration is kept apart from the document's nodes.
            XconfigFile.Element("Configuration").Element(setting.LocalSettingName).ReplaceWith(currentLocalSetting.Document.FirstNode);


            XconfigFile.Save(Enviroument.ConfigFile);

        }



        /// <summary>
        /// 得到本地厨打设置
        /// </summary>
        /// <param name="settingName"></param>
        /// <returns></returns>
        public ILocalSetting GetKitchenPrint(string settingName)
        {

            // Every entry deserializes into the one KitchenPrintSetting class. settingName only
            // picks which element to read, so several named entries can sit side by side in the
            // print settings file.
            if (string.IsNullOrEmpty(settingName.ToString().Trim()))
            {
                return null;
            }


            ILocalSetting setting = null;



            //通过名称得到对象类型
            string className = "EVMETOR.Client.Common.SetModels.KitchenPrintSetting";
            ITypeFinder typeFinder = new AppDomainTypeFinder();
            Type objOperationType = typeFinder.FindClassOfType(className, StringComparison.CurrentCulture);



            if (objOperationType == null)
            {

                throw new SettingException("当前设置异常！");

            }


            //通过配置字符串得到设置
            XmlDocument xdoc = new XmlDocument();

            // A missing print settings file is not an error; a default KitchenPrintSetting is
            // returned.
            if (!File.Exists(Current.PrintSettingFile))
            {

                setting = Activator.CreateInstance(objOperationType) as ILocalSetting;

                return setting;

            }


            // A file that exists but is malformed throws from Load; only a missing file falls back
            // to the default.
            xdoc.Load(Current.PrintSettingFile);



            XmlNode node = xdoc.SelectSingleNode("/Configuration/" + settingName);

            if (node == null)
            {

                setting = Activator.CreateInstance(objOperationType) as ILocalSetting;

                return setting;

            }
            else
            {
                // The stored element is named settingName, but the deserializer expects the class
                // name, so the text is rewritten first. "<Kitchen1>…</Kitchen1>" becomes
                // "<KitchenPrintSetting>…</KitchenPrintSetting>". The replacement works on the raw
                // XML text.
                string tempStr = node.OuterXml.Replace(settingName, objOperationType.Name);

                ILocalSetting stt = SerializationHelper.DeserializeObjectFromXml(tempStr, objOperationType) as ILocalSetting;

                if (stt == null)
                {

                    return Activator.CreateInstance(objOperationType) as ILocalSetting;

                }
                else
                {

                    return stt;

                }
            }
        }

        /// <summary>
        /// 保存本地设置
        /// </summary>
        public void SaveKitchenSetting(ILocalSetting setting, string settingName)
        {
            string settingString = SerializationHelper.SerializeObjectToXml(setting);


            // Inverse of the rename in GetKitchenPrint: the class name in the serialized text
            // becomes settingName, so "<KitchenPrintSetting>" is stored as "<Kitchen1>".
            settingString = settingString.Replace(setting.GetType().Name, settingName);


            XDocument currentLocalSetting = XDocument.Parse(settingString, LoadOptions.None);

            // On the first save the file is created with an empty Configuration root, so the load
            // below always finds that root.
            if (!File.Exists(Current.PrintSettingFile))
            {

                XmlDocument xdoc = new XmlDocument();

                XmlElement root = xdoc.CreateElement("Configuration");

                xdoc.AppendChild(root);

                xdoc.Save(Current.PrintSettingFile);


            }

            XDocument XconfigFile = XDocument.Load(Current.PrintSettingFile);


            //判断Configuration节点下是否存在该元素                                    

            XElement pritngSetting = XconfigFile.Element("Configuration").Element(settingName);

            if (pritngSetting == null)
            {

                XElement addElemet = XElement.Parse(string.Format("<{0}></{0}>", settingName));

                XconfigFile.Element("Configuration").Add(addElemet);

            }

            // Replaces the placeholder, or the older entry, with the renamed serialized root, then
            // rewrites the whole file.
            XconfigFile.Element("Configuration").Element(settingName).ReplaceWith(currentLocalSetting.Document.FirstNode);


            XconfigFile.Save(Current.PrintSettingFile);

        }




        /// <summary>
        /// Overlay form created by the constructor and shown by SetBackgroundForm.
        /// </summary>
        public Form _f { get; set; }
        public void SetBackgroundForm(Form frm)
        {
            // A null frm does nothing. Show(frm) makes frm the overlay's owner, so the overlay is
            // kept in front of frm and is minimized and closed along with it.
            if (frm == null) return;
            if (_f == null)
            {
                _f = new Form();
                _f.Opacity = 0.4;//透明度
                _f.BackColor = System.Drawing.Color.Black;
                _f.ShowInTaskbar = false;
                _f.FormBorderStyle = FormBorderStyle.None;
                _f.WindowState = FormWindowState.Maximized;
            }
            _f.Show(frm);

        }

        /// <summary>
        /// 是否服务端移动状态
        /// </summary>
        public bool Is_MobilePos { get; set; }

        /// <summary>
        /// 是否服务端3.0移动状态
        /// </summary>
        public bool Is_MobilePos3 { get; set; }

        /// <summary>
        /// 移动连接异常原因
        /// </summary>
        public string MobilePosException { get; set; }

        /// <summary>
        /// 是否服务端移动状态异常
        /// </summary>
        public bool Is_MobilePosException { get; set; }



        /// <summary>
        /// 扫码储值平台 手机号
        /// </summary>
        public string ScanBarCodeTel { get; set; }

        /// <summary>
        /// 扫码储值平台 商家编号
        /// </summary>
        public string ScanBarCodeShopId { get; set; }

        /// <summary>
        /// 扫码储值平台 轮询间隔时间
        /// </summary>
        public decimal ScanIntervalTime { get; set; }

        public int SMType { get; set; }

        /// <summary>
        /// 主Pos机主机ip

        /// </summary>
        public string MainPosIp
        {
            get;
            set;
        }

        /// <summary>
        /// PostgreSql数据库端口
        /// </summary>
        public int PgSqlPort { get; set; }

        /// <summary>
        /// 主Pos机主机端口

        /// </summary>
        public int MainPosPort
        {
            get;
            set;
        }

        /// <summary>
        /// 主Pos机主机回调端口

        /// </summary>
        public int MainPosCallBackPort
        {
            get;
            set;
        }

        /// <summary>
        /// 客户端类型 [0单机 1主料理口 2子料理口]
        /// </summary>
        public string ClientType { get; set; }

        /// <summary>
        /// 是否启用刷卡方式收银
        /// </summary>
        public bool EnableKB
        {
            get; set;
        }

        /// <summary>
        /// 达达配送启用
        /// </summary>
        public bool EnableDaDa
        {
            get; set;
        }

        /// <summary>
        /// 传酒及推送点点配送

        /// </summary>
        public bool EnableCDDeliver
        {
            get; set;
        }

        public bool EnableSaveWine
        {
            get; set;
        }

        public bool EnableCheckAccount
        {
            get; set;
        }

        /// <summary>
        /// 是否Sqlite 单机模式(无子机)
        /// </summary>
        public bool IsSqlite
        {
            get
            {
                // Only ClientType "0" counts; null, "1" and "2" all give false.
                return this.ClientType == "0";
            }
        }


        public Cache DaySettlementAutoCache
        {
            get; set;
        }

        /// <summary>
        /// 所有菜品加价项目
        /// </summary>
        public List<CpProjectModel> AllDishCpProject
        {
            get; set;
        }

        /// <summary>
        /// Kept as text; CallBackPort uses it only when it consists of digits.
        /// </summary>
        public string HeartbeatPort
        {
            get; set;
        }


        public string Version { get; set; }

        public string KzYMemberVersion { get; set; }

        public string BSUrl { get; set; }

        /// <summary>
        /// 所有桌台信息
        /// </summary>
        public List<DiningTableModel> AllTablesInfo
        {
            get; set;
        }
        /// <summary>
        /// 所有操作员信息
        /// </summary>
        public List<OperatorModel> AllOperatorInfo
        {
            get; set;
        }
        /// <summary>
        /// 自动称重次数
        /// </summary>
        public int SelfWeightCntInterval { get; set; }
        /// <summary>
        /// Starts at 5, the same as SelfWeightCntInterval.
        /// </summary>
        public int SelfWeightCntIntervalBackup { get; set; }

        /// <summary>
        /// 网络延迟
        /// </summary>
        public int NetWorkDelay { get; set; }

        /// <summary>
        /// 自动显示库存
        /// </summary>
        public string AutoShowInpuyQty { get; set; }
        /// <summary>
        /// 读取会员卡信息的间隔

        /// </summary>
        public int ReadVipCardInterval { get; set; }
        /// <summary>
        /// 只扫描菜品信息
        /// </summary>
        public string OnlyRefreshTableItemInfo { get; set; }

        /// <summary>
        /// 扫描菜品间隔
        /// </summary>
        public int RefreshTableItemInterval { get; set; }

        public string WinAutoOrderPayType { get; set; }

        /// <summary>
        /// 转菜方式
        /// </summary>
        public string TurnDishType { get; set; }

        /// <summary>
        /// 是否开启会员充值异常回滚
        /// </summary>
        public bool IsOpenVipChargeExceptionDataRollBack { get; set; }
        /// <summary>
        /// 是否快捷结账时会员支付
        /// </summary>
        public bool IsFastCheckoutMemberPay { get; set; }

        /// <summary>
        /// 是否显示菜品库存
        /// </summary>
        public bool IsShowDishWarnNumberAndAutoRefresh { get; set; }

        /// <summary>
        /// 看板数据自动刷新间隔
        /// </summary>
        public int DishWarnNumberRefreshInterval { get; set; }

        /// <summary>
        /// 是否忽略餐桌锁定状态检测
        /// </summary>
        public bool IgnoreLockTableCheck { get; set; }

        /// <summary>
        /// 是否开启写厨打日志
        /// </summary>
        public bool IsOpenWriteKitchenPrintLog { get; set; }
        /// <summary>
        /// 是否开启先买单后用餐模式
        /// </summary>
        public bool IsOpenCheckoutBeforeEat { get; set; }

        /// <summary>
        /// 是否开启仅点菜模式
        /// </summary>
        public bool IsOnlyOrderDishMode { get; set; }
        /// <summary>
        /// 是否启用称重
        /// </summary>
        public bool IsOpenCCWeigh { get; set; }

        /// <summary>
        /// 是否新注册
        /// </summary>
        public bool IsNewRegister { get; set; }
        /// <summary>
        /// 是否重新注册收钱吧DLL
        /// </summary>
        public bool IsDCB_DLLRegister { get; set; }
        /// <summary>
        /// 是否开启收钱吧功能
        /// </summary>
        public bool IsOpenDCBFunc { get; set; }
        /// <summary>
        /// 是否开启自营银行认可

        /// </summary>
        public bool IsOpenSystemHandWriteFunc { get; set; }

        /// <summary>
        /// 自检
        /// </summary>
        public bool IsEnvironmentException { get; set; }

        /// <summary>
        /// 是否启用多叉头
        /// </summary>
        public bool EnableMultCdt
        {
            get; set;
        }

        /// <summary>
        /// 是否启用智能桌台
        /// </summary>
        public bool EnableSmartTable { get; set; }
        /// <summary>
        /// 智能桌台连接端口
        /// </summary>
        public string SmartPort { get; set; }
        /// <summary>
        /// 智能桌台连接波特率
        /// </summary>
        public string SmartBond { get; set; }
        /// <summary>
        /// 智能桌台连接是否初始化成功
        /// </summary>
        public bool IsTJSmartTableInitSuccess { get; set; }
        /// <summary>
        /// 智能桌台连接初始化结果
        /// </summary>
        public string TJSmartTableInitResultMsg { get; set; }
        /// <summary>
        /// 是否启用天弘智能餐桌
        /// </summary>
        public bool EnableTJSmartTable { get; set; }
        /// <summary>
        /// 天弘智能桌台连接端口
        /// </summary>
        public string TJSmartConnectCom { get; set; }
        /// <summary>
        /// 天弘智能桌台连接波特率
        /// </summary>
        public string TJSmartConnectBond { get; set; }
        /// <summary>
        /// 天弘智能桌台连接类型
        /// </summary>
        public string TJSmartConnectType { get; set; }
        /// <summary>
        /// 所有菜单信息
        /// </summary>
        public List<SysMenuModel> AllMenus { get; set; }



        /// <summary>
        ///  
        ///需要序列化的实体类上需要添加【Serializable()】特性
        /// 被克隆的对象,通过序列化反射实现
        /// </summary>
        /// <typeparam name="T">被克隆的对象的类型</typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public T CloneSingle<T>(T obj) where T : class, new()
        {
            // Deep copy made by writing obj into memory with BinaryFormatter and reading it back.
            // Every type in the object graph must be marked Serializable, or Serialize throws.
            using (System.IO.Stream stream = new System.IO.MemoryStream())
            {
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(stream, obj);
                // Rewinds the stream so that Deserialize reads from the first byte.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                return formatter.Deserialize(stream) as T;
            }
        }

        public List<T> Clone<T>(IEnumerable<T> List)
        {
            using (Stream objStream = new MemoryStream())
            {
                System.Runtime.Serialization.IFormatter objFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The copy keeps the runtime type of the argument, so the as cast yields null
                // unless it really is a List<T>. For example, an array passed in comes back as
                // null rather than as a list.
                objFormatter.Serialize(objStream, List);
                objStream.Seek(0, SeekOrigin.Begin);
                return objFormatter.Deserialize(objStream) as List<T>;
            }
        }

        /// <summary>
        /// 快支付付款销售方式作转义处理
        /// </summary>
        /// <param name="paymodeNo"></param>
        /// <returns></returns>
        public string KZ_PayCodeTransferById(string paymodeNo)
        {
            try
            {
                string waysalecode = "ZK";
                // ToUpper makes the match case-insensitive: "ksa" gives "ZC", "KBP" gives "ZT",
                // "KPT" gives "ZF" and "KMP" gives "KM". Every other code, listed or not, gives
                // "ZK".
                switch (paymodeNo.ToUpper())
                {
                    case "KSA"://支付宝扫POS付款
                        waysalecode = "ZC"; break;
                    case "KBP"://旺会员储值付款
                        waysalecode = "ZT"; break;
                    case "KPT"://旺小票付款销售方式
                        waysalecode = "ZF"; break;                    
                    case "KMP":
                        waysalecode = "KM"; break;
                    case "KCC"://闪惠(银联扫码付款)
                    case "KDC":
                    case "KPC":
                    case "KCO"://闪惠会员扣费销售方式
                    case "KRE":
                    case "KZ"://快点支付付款销售方式
                    default://闪惠销售方式(扣费接口正常情况不会返回开放平台默认销售方式也就是“闪惠(默认开通)预授权退款”)
                        waysalecode = "ZK"; break;                 
                }
                return waysalecode;
            }
            catch
            {
                // A null paymodeNo throws at ToUpper, and that failure also returns "ZK".
                return "ZK";
            }
        }

    }
}
