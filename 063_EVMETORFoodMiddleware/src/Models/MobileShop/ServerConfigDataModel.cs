using System;

namespace EVMETOR.Food.Middleware.Models.MobileShop
{
    /// <summary>
    /// 服务端配置数据模型
    /// </summary>
    [Serializable]
    public class ServerConfigDataModel
    {
        /// <summary>
        /// 启用手机触发触屏版
        /// </summary>
        public string IsOpenMobileposV3 { get; set; }

        /// <summary>
        /// ip
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// port
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// Android加密狗号
        /// </summary>
        public string LockNo { get; set; }

        /// <summary>
        /// 门店编码串
        /// </summary>
        public string SerialNo { get; set; }

        /// <summary>
        /// 注册码
        /// </summary>
        public string MobileShop_RegistCode { get; set; }
        /// <summary>
        /// 产品状态（正式/试用）
        /// </summary>
        public string ProductStatus { get; set; }

        /// <summary>
        /// 试用器到期时间
        /// </summary>
        public string TrialExpirationDate { get; set; }

        /// <summary>
        /// 注册点数
        /// </summary>
        public string RegistPoint { get; set; }

        /// <summary>
        /// XX客户端是否启用自动登录
        /// </summary>
        public string AutoLogin { get; set; }

        /// <summary>
        /// 是否允许手工输入会员卡
        /// </summary>
        public string EnableHandInputCardNo { get; set; }

        /// <summary>
        /// 公众号是否展示发券，兑换记录页面
        /// </summary>
        public string IsShowPublicBehave { get; set; }

        /// <summary>
        /// 小票打印尾部文本内容
        /// </summary>
        public string BillFooterContent { get; set; }

        /// <summary>
        /// 小票打印会员实付
        /// </summary>
        public string PrintMemberRealPay { get; set; }

        /// <summary>
        /// 小票打印：打印会员手机
        /// </summary>
        public string PrintMemberPhone { get; set; }

        /// <summary>
        /// 小票打印门店名称
        /// </summary>
        public string PrintShopName { get; set; }

        /// <summary>
        /// 栏位多选：启用盲交班
        /// </summary>
        public string IsOpenBlindHandover { get; set; }

        /// <summary>
        /// 交班单右下角允许现金交款
        /// </summary>
        public string IsAllowInputCash { get; set; }

        /// <summary>
        /// 交班单右下角自动打印
        /// </summary>
        public string HandoverAutoPrint { get; set; }

        /// <summary>
        /// 栏位多选：菜品点菜时是否输入菜品数量
        /// </summary>
        public string IsInputCountWhenOrderDish { get; set; }
        /// <summary>
        /// 日结开始时间
        /// </summary>
        public string DaySumupBeginTime { get;  set; }
        /// <summary>
        /// Kept as text along with the other day-end time values; none of them is parsed here.
        /// </summary>
        public string DaySumupEndTime { get; set; }
        public string DaySumupMode { get; set; }
        public string AutoDaySumupTime
        {
            get;
            set;
        }
        public string QrCodeStr
        {
            get;
            set;
        }

        public string EnableAccessControl { get; set; }
        /// <summary>
        /// 是否服务器端授权检测
        /// </summary>
        public string is_open_authorization_check_point_mode { get; set; }
    }

}
