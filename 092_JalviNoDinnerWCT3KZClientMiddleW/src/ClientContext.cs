using System;
using System.Collections.Generic;
using System.Net.Http.Headers;

namespace JalviNo.Dinner.WCT3.KZClientMiddleWare
{
    /// <summary>
    /// 客户端请求上下文
    /// </summary>
    public class ClientContext
    {
        /// <summary>
        /// Single shared instance created at type load; the private constructor prevents any other.
        /// </summary>
        public static ClientContext instance = new ClientContext();
        private ClientContext() {
            // Starts false so a work job is created only once per process.
            this.IsCreateWorkJob = false;
            this.SocketMgrs = new List<object>();
        }
        /// <summary>
        /// Same object as the public static field, so writes through either are seen by both.
        /// </summary>
        public static ClientContext Current
        {
            get
            {
                return instance;
            }
        }
        /// <summary>
        /// 助手所属档口（v5 美食广场按档口取参数、落单），程序设置 BoothId，未设时为空
        /// </summary>
        public static string GetBoothId()
        {
            return System.Configuration.ConfigurationManager.AppSettings["BoothId"] ?? "";
        }
        /// <summary>
        /// 帮助模式 1 WCT端 2 多点/扫吗 3 自动叫号
        /// </summary>
        public string HelperMode { get; set; }

        /// <summary>
        /// 微店客的登录名,手机号
        /// </summary>
        public string WCTUserName { get; set; }
        /// <summary>
        /// 微店客的登录密码手机号
        /// </summary>
        public string WCTUserMobile { get; set; }
        /// <summary>
        /// 微店客的商铺Id,映射到旺旺上为分店账号
        /// </summary>
        public string ShopId { get; set; }

        /// <summary>
        /// 客户端下属的Kz插座管理器船
        /// </summary>
        public List<object> SocketMgrs { get; set; }

        /// <summary>
        /// 单店情况下格物编码等于ShopID
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 分店平台编码
        /// </summary>
        public string RealBranchNo { get; set; }
        /// <summary>
        /// 微店客微店数据库名称
        /// </summary>
        public string InitialCatalog { get; set; }
        /// <summary>
        /// 微店客连接加密字符串,由Password+InitialCatalog+Product生成
        /// </summary>
        public string ConnectionString { get; set; }
        /// <summary>
        /// Chooses how the client stores data; values are fixed in ClientDBType.
        /// </summary>
        public ClientDBType DBType { get; set; }
        public string Password { get; set; }
        public int LocalPort { get; set; }
        public string ProductCode { get; set; }
        /// <summary>
        /// 产品唯一编码
        /// </summary>
        public string UserPaltformProductCode { get; set; }
        /// <summary>
        /// core3.0服务器地址
        /// </summary>
        public string APIUrl { get; set; }
        public string WebUrl { get; set; }
        /// <summary>
        /// 单店模式,或者是多组情况下的,最后一个子组
        /// </summary>
        public bool SingleHelper { get; set; }
        /// <summary>
        /// 对接口工没的外单对接配置
        /// </summary>
        public string KZNo { get; set; }
        /// <summary>
        /// Socket address and port of the cashier plug-in, with the three service API addresses
        /// below.
        /// </summary>
        public string KZSocketServerIP { get; set; } //收银插件连接地址
        public int KZSocketServerPort { get; set; } //收银插件连接端口
        public string KZAPIUrl { get; set; } //服务api1
        public string KZAPIUrl2 { get; set; } //服务api2
        public string KZAPIUrl3 { get; set; } //服务api3
        /// <summary>
        /// 是否使用外卖
        /// </summary>
        public bool UseOutService { get; set; }
        /// <summary>
        /// 是否创建过job
        /// </summary>
        public bool IsCreateWorkJob { get; set; }

        //总部服务器用到的
        public string KzShopCode { get; set; }

        /// <summary>
        /// 助手运行模式(餐饮类型), the full helper (090) sets it from its start or the account
        /// </summary>
        public OperatingMode OperatingMode { get; set; }
        /// <summary>
        /// 美食广场5 (ProductCode issplazav5)
        /// </summary>
        public bool Isplazav5 { get { return ProductCode == "issplazav5"; } }
        /// <summary>
        /// 食通天8 (ProductCode issrestv8)
        /// </summary>
        public bool Isissrestv8 { get { return ProductCode == "issrestv8"; } }
        /// <summary>
        /// 星食客3 (ProductCode isscyms3)
        /// </summary>
        public bool Iscyms3 { get { return ProductCode == "isscyms3"; } }
        /// <summary>
        /// 加盟商编号, "00" when the machine is no franchisee
        /// </summary>
        public string FracnchNo { get; set; }
        public string FracnchName { get; set; }
        public string FracnchEx { get; set; }
        public bool IsFracnchisees { get; set; }
        /// <summary>
        /// 账号信息 of the logged-in helper account
        /// </summary>
        public string LockNo { get; set; }
        public bool IsAuthorizeWx { get; set; }
        public string wctphoneno { get; set; }
        public string wctpassword { get; set; }
        public string ProductType { get; set; }
        public DateTime? EndTime { get; set; }
        public int AuthState { get; set; }
        public string WebSocketUrl { get; set; }
    }
}
