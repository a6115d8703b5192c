/*
 * Holds client configuration strings, each behind a backing field. Several setters turn null into
 * a fixed default, so a JSON null or an explicit null cannot leave ScanCodePayWay,
 * ScanCodeFastFoodMode, ShopMode or OffLineTip null. QucanTip instead falls back in its getter, so
 * a stored null is read as a fixed prompt. The constructor routes its two defaults through the
 * setters.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.Rpc.ApiRequest
{
    public class ClientConfigModel
    {
        private string m_qucanTip;
        /// <summary>
        /// The field name differs from its property ZalreNoCode, whose JSON key is
        /// ZalreNoMerchantCode.
        /// </summary>
        private string m_issPayMerchantCode = string.Empty;
        private string m_scanCodePayWay = string.Empty;
        private string m_scanCodeFastFoodMode = string.Empty;
        private string m_shopMode = string.Empty;//门店模式
        /// <summary>
        /// A yes/no setting stored as the string "false", not as a bool.
        /// </summary>
        private string m_isEmpCheck = "false";
        private string m_unneceType = string.Empty;//不下单
        private string m_sub_mch_id = string.Empty;
        private string m_offLineTip = "0";

        /// <summary>
        /// The field initializers first set these two to empty strings. The constructor then
        /// replaces them with "1" and "0" through the setters.
        /// </summary>
        public ClientConfigModel()
        {
            this.ScanCodePayWay = "1";//面对面
            this.ScanCodeFastFoodMode = "0";//普通模式
        }

        /// <summary>
        /// 收款码（微信支付宝）
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ZalreNoMerchantCode")]
        public string ZalreNoCode
        {
            get
            {
                return m_issPayMerchantCode;
            }
            set
            {
                m_issPayMerchantCode = value;
            }
        }

        /// <summary>
        /// 右边菜品区右边下面
        /// 当前配置的扫码支付方式(2扫码支付1刷脸 在线模式下生效）
        /// </summary>
        public string ScanCodePayWay
        {
            get
            {
                return m_scanCodePayWay;
            }
            set
            {
                // A null, such as one from a JSON null, becomes "1". An empty string is stored as
                // it is.
                m_scanCodePayWay = value ?? "1";
            }
        }

        /// <summary>
        /// 扫码快餐模式（0普通模式）
        /// </summary>
        public string ScanCodeFastFoodMode
        {
            get
            {
                return m_scanCodeFastFoodMode;
            }
            set
            {
                m_scanCodeFastFoodMode = value ?? "0";
            }
        }

        /// <summary>
        /// 门店模式
        /// </summary>
        public string ShopMode
        {
            get
            {
                return m_shopMode;
            }
            set
            {
                // A null becomes "1". A new instance still holds string.Empty, because the field
                // initializer does not go through this setter.
                m_shopMode = value ?? "1";
            }
        }

        /// <summary>
        /// 取餐提示
        /// </summary>
        public string QucanTip
        {
            get
            {
                // A stored null is returned as the default prompt text, so serializing an
                // untouched instance writes that text rather than null.
                return m_qucanTip ?? "请您保留好你的取餐号，等待叫号取餐";
            }
            set
            {
                m_qucanTip = value;
            }
        }

        /// <summary>
        /// 是否工号验证
        /// </summary>
        public string IsEmpCheck
        {
            get
            {
                return m_isEmpCheck ;
            }
            set
            {
                // Unlike the setters above, there is no null fallback here, so assigning null
                // makes IsEmpCheck return null.
                m_isEmpCheck = value;
            }
        }

        /// <summary>
        /// 不下单职务
        /// </summary>
        public string UnneceType
        {
            get
            {
                return m_unneceType;
            }
            set
            {
                m_unneceType = value;
            }
        }

        public string sub_mch_id
        {
            get
            {
                return m_sub_mch_id;
            }
            set
            {
                m_sub_mch_id = value;
            }
        }

        public string OffLineTip
        {
            get
            {
                return m_offLineTip;
            }
            set
            {
                // A null becomes "0", which matches the field's starting value.
                m_offLineTip = value ?? "0";
            }
        }

       
    }
}
