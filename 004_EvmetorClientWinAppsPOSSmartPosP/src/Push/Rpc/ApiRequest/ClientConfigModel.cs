/*
 * Holds client configuration values as strings, most of them flags or codes. Several setters
 * replace a null value with a fallback: "1" for ScanCodePayWay and ShopMode, and "0" for
 * ScanCodeFastFoodMode and OffLineTip. QucanTip applies its fallback on read instead, returning a
 * fixed prompt whenever its field is null. The constructor sets ScanCodePayWay and
 * ScanCodeFastFoodMode through those setters, overriding their empty-string field initializers.
 */
using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.Rpc.ApiRequest
{
    public class ClientConfigModel
    {
        public ClientConfigModel()
        {
            ScanCodePayWay = "1";
            ScanCodeFastFoodMode = "0";
        }

        private string m_qucanTip;

        private string m_issPayMerchantCode = string.Empty;

        private string m_scanCodePayWay = string.Empty;

        private string m_scanCodeFastFoodMode = string.Empty;

        /// <summary>
        /// ShopMode starts as an empty string, not "1"; the value "1" only appears when null is
        /// assigned to it.
        /// </summary>
        private string m_shopMode = string.Empty;

        /// <summary>
        /// IsEmpCheck holds the text "false" by default, and its setter stores null unchanged,
        /// unlike the setters that supply a fallback.
        /// </summary>
        private string m_isEmpCheck = "false";

        private string m_unneceType = string.Empty;

        private string m_sub_mch_id = string.Empty;

        private string m_offLineTip = "0";


        /// <summary>
        /// The JsonProperty attribute makes the JSON key ZalreNoMerchantCode, so incoming JSON must
        /// use that key to fill this property.
        /// </summary>
        [JsonProperty(PropertyName = "ZalreNoMerchantCode")]
        public string ZalreNoCode
        {
            get { return m_issPayMerchantCode; }
            set { m_issPayMerchantCode = value; }
        }

        /// <summary>
        /// 扫码支付方式，1表示单点支付，0表示循环扫码支付
        /// </summary>
        public string ScanCodePayWay
        {
            get { return m_scanCodePayWay; }
            set { m_scanCodePayWay = value ?? "1"; }
        }

        /// <summary>
        /// 是否开启快餐模式，1表示开启，0表示关闭
        /// </summary>
        public string ScanCodeFastFoodMode
        {
            get { return m_scanCodeFastFoodMode; }
            set { m_scanCodeFastFoodMode = value ?? "0"; }
        }

        /// <summary>
        /// 门店模式
        /// 1：标准模式
        /// 2：现吃现结模式
        /// </summary>
        public string ShopMode
        {
            get { return m_shopMode; }
            set { m_shopMode = value ?? "1"; }
        }

        public string QucanTip
        {
            // A null field becomes the fixed prompt only when read, while an empty string that is
            // set here is returned as is.
            get { return m_qucanTip ?? "请您保留好你的取餐号，等待叫号取餐"; }
            set { m_qucanTip = value; }
        }

        /// <summary>
        /// 参与优惠的餐饮人员权限是否跳过验证
        /// </summary>
        public string IsEmpCheck
        {
            get { return m_isEmpCheck; }
            set { m_isEmpCheck = value; }
        }

        /// <summary>
        /// 不参与优惠的菜品类别
        /// a,b分隔
        /// </summary>
        public string UnneceType
        {
            get { return m_unneceType; }
            set { m_unneceType = value; }
        }

        /// <summary>
        /// 特约商户号
        /// </summary>
        public string sub_mch_id
        {
            get { return m_sub_mch_id; }
            set { m_sub_mch_id = value; }
        }

	    /// <summary>
        /// 下单是否继续操作提示
        /// 0或空：不提示直接继续本次操作
        /// 1：提示继续操作，操作由 “确定” 取消
        /// 2：提示继续操作，操作由 “取消” 取消
        /// </summary>
   	    public string OffLineTip
        {
            get { return m_offLineTip; }
            set { m_offLineTip = value ?? "0"; }
        }
    }
}
