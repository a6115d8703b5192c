/*
 * Mobile payment configuration for a client branch: Alipay app, keys and store ID, WeChat Pay
 * merchant and app IDs, scan modes, enable switches, the sle_ fields, and a payment gateway's
 * merchant IDs and request addresses. The constructor fills the defaults. GetMobilePaySetting
 * checks its arguments, asks the system parameter service for the client's record and falls back
 * to a fresh default instance when none comes back. The switches and modes are strings, not bools,
 * so code reading them must compare text.
 */
using System;
using System.ComponentModel;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Core;
using System.IO;

namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    [Serializable]
    public class MobilePaySettingModel : Setting
    {
        /// <summary>
        /// Several properties are not set here: alipay_appid, alipay_key, alipay_public_key,
        /// alipay_store_id, wxpay_sub_mch_id, IsUseWeiXinPayMode, IsUseAliPayMode, and every sle_
        /// field except sle_IsUseDPPay. Those stay null after construction while others start
        /// empty, so readers must handle both null and empty.
        /// </summary>
        public MobilePaySettingModel()
        {
            //PAY对接
            BranchNo = "";
            WcfIp = "pay.example";
            WXAppkey = "YOUR_WX_APPKEY";
            WXServerip = "pay.example";
            EvmetorServerip = "payapi.example";
            // This ID starts empty, while the app and merchant IDs around it get non-empty
            // defaults.
            Evmetor_SubAppID = "";
            Appid = "YOUR_WX_APPID";
            WXPayMchId = "YOUR_WX_MCH_ID";
            // The version is stored as the string "2.0", not as a number.
            alipay_version = "2.0";
            // Both payment switches start as "0", the same text later given to sle_IsUseDPPay and
            // IsAliPayAuthorization.
            IsUseAliPay = "0";
            IsUseWeiXinPay = "0";
            alipay_dis_mode = "0";
            // The two scan modes start with opposite values: wp_fsmode is "1" and wp_zsmode is
            // "0".
            wp_fsmode = "1";
            wp_zsmode = "0";
            //新加
            IsAliPayAuthorization = "0";
            // The gateway merchant IDs and the restaurant sub-merchant ID start as empty strings
            // rather than null.
            ZalreNo_ID = "";
            ZalreNo_WCT_ID = "";
            wct3_wxpay_sub_mch_id = "";
            sle_IsUseDPPay = "0";
        }

        /// <summary>
        /// 客户端门店ID
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 是否支付宝授权
        /// </summary>
        [Description("是否支付宝授权")]
        public string IsAliPayAuthorization { get; set; }
        /// <summary>
        /// 设置 App ID
        /// </summary>
        [Description("App ID")]
        public string alipay_appid { get; set; }

        /// <summary>
        /// 设置 使用优惠
        /// </summary>
        [Description("优惠方式")]
        public string alipay_dis_mode { get; set; }

        /// <summary>
        /// 设置 商户私钥
        /// </summary>
        [Description("商户私钥")]
        public string alipay_key { get; set; }
        /// <summary>
        /// 设置 支付宝公钥
        /// </summary>
        [Description("支付宝公钥")]
        public string alipay_public_key { get; set; }
        /// <summary>
        /// 设置 门店ID
        /// </summary>
        [Description("商户门店编号")]
        public string alipay_store_id { get; set; }
        /// <summary>
        /// 设置 扫码版本
        /// </summary>
        [Description("支付宝版本")]
        public string alipay_version { get; set; }
        /// <summary>
        /// 扫码模式是否反扫
        /// </summary>
        [Description("支付扫码是否反扫")]
        public string wp_fsmode { get; set; }
        /// <summary>
        /// 扫码模式是否正扫
        /// </summary>
        [Description("支付扫码是否正扫")]
        public string wp_zsmode { get; set; }

        /// <summary>
        /// 设置 子商户号sub_mch_id
        /// </summary>
        [Description("子商户号sub_mch_id")]
        public string wxpay_sub_mch_id { get; set; }
        /// <summary>
        /// 设置 公众号Appid
        /// </summary>
        [Description("微信公众号appid")]
        public string Appid { get; set; }
        /// <summary>
        /// 设置 商户号
        /// </summary>
        [Description("商户号mch_id")]
        public string WXPayMchId { get; set; }
        /// <summary>
        /// 是否启用支付宝支付
        /// </summary>
        [Description("是否启用支付宝支付")]
        public string IsUseAliPay { get; set; }
        /// <summary>
        /// 是否启用微信支付
        /// </summary>
        [Description("是否启用微信支付")]
        public string IsUseWeiXinPay { get; set; }
        /// <summary>
        /// 是否启用会员微信充值
        /// </summary>
        [Description("是否启用会员微信充值")]
        public string IsUseWeiXinPayMode { get; set; }
        /// <summary>
        /// 是否启用会员支付宝充值
        /// </summary>
        [Description("是否启用会员支付宝充值")]
        public string IsUseAliPayMode { get; set; }
        /// <summary>
        /// WCF服务器地址
        /// </summary>
        public string WcfIp{ get; set; }
       /// <summary>
       /// 微信注册商户时获取的appkey
       /// </summary>
        public string WXAppkey { get; set; }
        /// <summary>
        /// Http请求地址
        /// </summary>
        public string WXServerip { get; set; }

        /// <summary>
        /// 是否启用大众点评支付
        /// </summary>
        [Description("是否启用大众点评支付")]
        public string sle_IsUseDPPay { get; set; }
        /// <summary>
        /// 大众点评平台商户ID
        /// </summary>
        [Description("点评店号(ShopId)")]
        public string sle_shopid { get; set; }
        /// <summary>
        /// 大众点评开放平台的唯一标示厂商门店ID
        /// </summary>
        [Description("厂商VendorShopID")]
        public string sle_vendorshopid { get; set; }
        /// <summary>
        /// 商户详细地址（非必填）
        /// </summary>
        [Description("商户地址Address")]
        public string sle_address { get; set; }
        /// <summary>
        /// 商户名（非必填）
        /// </summary>
        [Description("商户名sle_shopname")]
        public string sle_shopname { get; set; }
        /// <summary>
        /// 商户电话（非必填）
        /// </summary>
        [Description("商户电话")]
        public string sle_phone { get; set; }
        /// <summary>
        /// 大众点评开发平台账号
        /// </summary>
        [Description("商户中心账号")]
        public string sle_shopaccountid { get; set; }
        
        /// <summary>
        /// 大众点评门店编号
        /// </summary>
        [Description("大众点评分店编号")]
        public string sle_branchno { get; set; }

        /// <summary>
        /// PAY商户号
        /// </summary>
        [Description("示例PAY商户号")]
        public string ZalreNo_ID { get; set; }
        /// <summary>
        /// PAY对应的微信公众号appid
        /// </summary>
        [Description("示例PAY对应的微信公众号appid")]
        public string Evmetor_SubAppID { get; set; }
        /// <summary>
        /// PAY请求地址
        /// </summary>
        public string EvmetorServerip { get; set; }
        /// <summary>
        /// PAY商户号(微信专用)
        /// </summary>
        [Description("示例PAY微餐厅商户号")]
        public string ZalreNo_WCT_ID { get; set; }
        /// <summary>
        /// 微餐厅微信付款商户号(微信专用)
        /// </summary>
        [Description("微餐厅微信付款商户号")]
        public string wct3_wxpay_sub_mch_id { get; set; }

        /// <summary>
        /// 获取移动支付服务信息
        /// </summary>
        /// <returns>移动支付服务实体类</returns>
        public static MobilePaySettingModel GetMobilePaySetting(string serverAddress, string clientNo)
        {
            // Throws a plain Exception if either argument is null or empty. Only clientNo is
            // passed on; serverAddress is checked but not used further.
            if (string.IsNullOrEmpty(serverAddress) || string.IsNullOrEmpty(clientNo))
            {
                throw new Exception("服务端地址或客户端编号获取失败！");
            }
            var result = ServiceProxy.Create<ISysParameterService>().GetMobilePaySettingModel(clientNo);

            // When the service returns null, a new instance with the constructor defaults is
            // returned instead, so the result is never null unless an exception occurs.
            if (result == null)
            {
                return new MobilePaySettingModel();
            }
            return result;
        }
    }
}
