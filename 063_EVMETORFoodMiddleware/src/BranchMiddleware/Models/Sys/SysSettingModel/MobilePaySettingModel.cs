/*
 * Holds a branch's mobile payment configuration for Alipay, WeChat Pay, Dianping and the vendor's
 * own pay service, as a serializable object derived from Setting. Switches are stored as strings,
 * usually "0" or "1", rather than bools, so readers must compare text. The constructor assigns
 * defaults to only some fields. The Alipay credential fields, wxpay_sub_mch_id,
 * IsUseWeiXinPayMode, IsUseAliPayMode and the Dianping shop fields other than sle_IsUseDPPay stay
 * null. A test such as == "0" is false for those null fields even though they count as unset.
 */
using System;
using System.ComponentModel;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 移动支付设置模型
    /// </summary>
    [Serializable]
    public class MobilePaySettingModel : Setting
    {
        /// <summary>
        /// Sets server endpoints, WeChat identifiers and string switch defaults. There is no setter
        /// logic, so the order of these assignments does not matter.
        /// </summary>
        public MobilePaySettingModel()
        {
            // BranchNo starts as an empty string, not null.
            BranchNo = "";
            WcfIp = "pay.example";
            //证书唯一标识，兼容性保留
            WXAppkey = "YOUR_WX_APP_KEY";
            //正式服务器
            WXServerip = "pay.example";
            EvmetorServerip = "payapi.example";
            //wct3需商户提供
            Evmetor_SubAppID = "";

            //以下是微信配置默认值
            Appid = "YOUR_WX_APP_ID";//微信公众号appid
            WXPayMchId = "YOUR_WX_MCH_ID";//微信支付分配的商户号
            // The version is kept as the text "2.0", not a number.
            alipay_version = "2.0";//支付宝版本
            // Both payment channels start disabled as the string "0".
            IsUseAliPay = "0";//启用支付宝支付
            IsUseWeiXinPay = "0";//启用微信支付
            alipay_dis_mode = "0";//优惠方式
            // The scan mode switches default to reverse scan on ("1") and forward scan off ("0").
            // They are independent fields, so both may be set to "1" at once.
            wp_fsmode = "1";//设置支付的支付方式为反扫
            wp_zsmode = "0";//设置支付的支付方式为正扫
            // Authorization defaults to "0".
            IsAliPayAuthorization = "0";//是否支付宝授权
            // These sub-merchant fields start as empty strings. The similarly named
            // wxpay_sub_mch_id is never assigned and stays null, so empty and null checks differ
            // between them.
            ZalreNo_ID = "";
           ZalreNo_WCT_ID="";
           wct3_wxpay_sub_mch_id = "";
           // Dianping payment defaults to the string "0"; the other sle_ fields get no default.
           sle_IsUseDPPay = "0";//大众点评支付为0

        }
        /// <summary>
        /// Has no Description attribute, unlike most properties in this class.
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// Holds a "0"/"1" style switch in a string, defaulted to "0".
        /// </summary>
        [Description("是否支付宝授权")]
        public string IsAliPayAuthorization { get; set; }

        /// <summary>
        /// 支付宝appid
        /// </summary>
        [Description("App ID")]
        public string alipay_appid { get; set; }

        /// <summary>
        /// 优惠方式
        /// </summary>
        [Description("优惠方式")]
        public string alipay_dis_mode { get; set; }

        /// <summary>
        /// 支付宝私匙
        /// </summary>
        [Description("商户私钥")]
        public string alipay_key { get; set; }

        //支付宝公匙
        [Description("支付宝公钥")]
        public string alipay_public_key { get; set; }
        /// <summary>
        /// 支付宝门店编号
        /// </summary>
        [Description("商户门店编号")]
        public string alipay_store_id { get; set; }
        /// <summary>
        /// 支付宝版本
        /// </summary>
        [Description("支付宝版本")]
        public string alipay_version { get; set; }
        /// <summary>
        /// 扫码支付方式是否反扫
        /// </summary>
        [Description("支付扫码是否反扫")]
        public string wp_fsmode { get; set; }
        /// <summary>
        /// 扫码支付方式是正扫
        /// </summary>
        [Description("支付扫码是否正扫")]
        public string wp_zsmode { get; set; }
        /// <summary>
        /// 子商户号
        /// </summary>
        [Description("子商户号sub_mch_id")]
        public string wxpay_sub_mch_id { get; set; }

        /// <summary>
        /// 微信公众号appid
        /// </summary>
        [Description("微信公众号appid")]
        public string Appid { set; get; }

        /// <summary>
        /// 微信支付分配的商户号
        /// </summary>
        [Description("商户号mch_id")]
        public string WXPayMchId { set; get; }

        /// <summary>
        /// 是否启用支付宝支付
        /// </summary>
        [Description("是否启用支付宝支付")]
        public string IsUseAliPay { set; get; }

        /// <summary>
        /// 是否启用微信支付
        /// </summary>
        [Description("是否启用微信支付")]
        public string IsUseWeiXinPay { set; get; }


        /// <summary>
        /// 是否启用会员微信充值
        /// </summary>
        [Description("是否启用会员微信充值")]
        public string IsUseWeiXinPayMode { set; get; }

        /// <summary>
        /// 是否启用会员支付宝充值
        /// </summary>
        [Description("是否启用会员支付宝充值")]
        public string IsUseAliPayMode { set; get; }


        /// <summary>
        /// WcfIp, WXAppkey and WXServerip have no Description attribute and get constructor
        /// defaults.
        /// </summary>
        public string WcfIp { set; get; }

        public string WXAppkey { set; get; }

        public string WXServerip { set; get; }

        /// <summary>
        /// Follows the same "0"/"1" string convention as the other enable switches.
        /// </summary>
        [Description("是否启用大众点评支付")]
        public string sle_IsUseDPPay { set; get; }
        /// <summary>
        /// 点评服务系统账号
        /// </summary>
        [Description("点评店号(ShopId)")]
        public string sle_shopid { set; get; }
        /// <summary>
        /// 点评服务对应的VendorShopID厂商门店
        /// </summary>
        [Description("厂商VendorShopID")]
        public string sle_vendorshopid { set; get; }

        /// <summary>
        /// 户口所在地，对应亿家信息。
        /// ※大众点评：地址 封装时需注意拼装格式：【省市区街道门牌号】
        /// </summary> 
        [Description("商户地址Address")]
        public string sle_address { set; get; }
        /// <summary>
        /// 商户商家名称。	
        /// </summary>
        [Description("商户名sle_shopname")]
        public string sle_shopname { set; get; }

        /// <summary>
        /// 电话号码	
        /// </summary>
        [Description("商户电话")]
        public string sle_phone { set; get; }

        /// <summary>
        /// 商户中心账号
        /// </summary>
        [Description("商户中心账号")]
        public string sle_shopaccountid { set; get; }
        /// <summary>
        /// 大众分店商户编码
        /// </summary>
        [Description("大众点评分店编号")]
        public string sle_branchno { set; get; }

        /// <summary>
        /// wct3:EVMETOR PAY商户号
        /// </summary>
        [Description("云汇PAY商户号")]
        public string ZalreNo_ID { set; get; }

        /// <summary>
        /// 微信公众号appid，EVMETOR PAY分配
        /// </summary>
        [Description("云汇PAY对应的微信公众号appid")]
        public string Evmetor_SubAppID { set; get; }

        /// <summary>
        /// Endpoint for the vendor pay service, set in the constructor and without a Description
        /// attribute.
        /// </summary>
        public string EvmetorServerip { set; get; }

        /// <summary>
        /// wct3:EVMETOR PAY微餐厅商户号
        /// </summary>
        [Description("云汇PAY微餐厅商户号")]
        public string ZalreNo_WCT_ID { set; get; }

        /// <summary>
        /// wct3:微餐厅微信付款商户号
        /// </summary>
        [Description("微餐厅微信付款商户号")]
        public string wct3_wxpay_sub_mch_id { set; get; }

        /// <summary>
        /// 获取移动支付设置
        /// </summary>
        /// <param name="serverAddress"></param>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public static MobilePaySettingModel GetMobilePaySetting(string serverAddress, string clientNo)
        {
            return null;
        }
    }
}
