namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// 系统参数（启动时由 FrmBackground 从系统参数表读入，全程共用一份；DAL 与界面都会读取）
    /// </summary>
    public class GPAR2
    {
        /// <summary>
        /// 客户名称
        /// </summary>
        public static string Cus_Name { get; set; } = "";

        /// <summary>
        /// 客户地址
        /// </summary>
        public static string Cus_Address { get; set; } = "";

        /// <summary>
        /// 上传动作码的地址
        /// </summary>
        public static string UpUrl { get; set; }

        /// <summary>
        /// 是否用***代替供应商名称（系统参数 pm_jmd_supname_flag）
        /// </summary>
        public static bool IsReplaceSupcustName { get; set; }

        /// <summary>
        /// 客显是否显示价格
        /// </summary>
        public static bool CustDisplayPrice { get; set; }

        /// <summary>
        /// 自定义付款快捷键Tag的前缀
        /// </summary>
        public static string cusPayHKprefix { get; set; } = "cuspay_";

        public static string wx_pay_appid { get; set; }
        public static string wx_pay_appsecret { get; set; }
        public static string wx_pay_parentid { get; set; }
        public static string wx_pay_signkey { get; set; }
        public static string wx_pay_partnerkey { get; set; }
        public static string wx_pay_url { get; set; }
        public static string wx_appid { get; set; }
        public static string wx_mch_id { get; set; }
        public static string wx_sub_mch_id { get; set; }
        public static string wx_appkey { get; set; }
        public static string wx_serverip { get; set; }
        public static string wx_shopid { get; set; }
    }
}
