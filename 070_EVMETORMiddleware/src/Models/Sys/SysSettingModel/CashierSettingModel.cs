/*
 * Holds the cashier settings of one register as a serializable Setting subclass whose constructor
 * supplies default values. Callers get an instance through the static GetCashierSetting, which
 * asks an ISysParameterService proxy for the stored settings of a client number and returns a
 * freshly constructed default object when the service returns null. Properties the constructor
 * does not assign keep the language defaults: false for bool, 0 for numbers and null for strings
 * such as SelfDefinePay5 and Changed_CpPrintMode. The PayModels list is kept apart from the
 * property-based settings and starts empty.
 */
using EVMETOR.Middleware.Services.Sys;
using System;

namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 收银设置
    /// </summary>
    /// 
    [Serializable]
    public class CashierSettingModel : Setting
    {
        /// <summary>
        /// These defaults are what a caller sees whenever the service has no stored record, because
        /// GetCashierSetting returns a new instance in that case. Changing a value here therefore
        /// changes behaviour for any register without saved settings.
        /// </summary>
        public CashierSettingModel()
        {
            // The rounding-related values MlType, MlSet, FourHomesFive and Fracion all start at 0.
            MlType = 0;
            ShowCheckoutChange = false;
            VerifyTicketCheckAddPrice = false;
            notTipDiscount = false;
            MlSet = 0;
            AutoPay = true;//自动沽账
            FourHomesFive = 0;//尾零处理
            Fracion = 0;

            IsPrintTotalPrePay = true;

            PrintBillNum = 1;

            // The gift threshold defaults to 1, but the constructor leaves Gift false, so a
            // default instance carries a threshold with gifting switched off.
            Gift_Minamount = 1;
            BillPrint = true;
            NoOpenCash = false;
            // Changed_CPrint and Changed_OutPrint both default to 2. Changed_CpPrintMode is not
            // assigned and stays null, even though its comment lists mode codes.
            Changed_CPrint = 2;
            Changed_OutPrint = 2;


            // The ticket-number range defaults to FromBillNo 1 and ToBillNo 1000, with full
            // randomisation off.
            ToBillNo = 1000;
            FromBillNo = 1;
            IsFirstBillRandon = false;
            IsMemberPrePay = false;

            NoBillPrintOpenCash = false;

            IsOpenInvoice = false;

            IsPrintTakeAwayInvoice = false;

            // The four custom payment slots and the four checkout slots are filled with short code
            // strings. SelfDefinePay5 gets no default and stays null, so code that reads it must
            // cope with null.
            SelfDefinePay1 = "01";
            SelfDefinePay2 = "DY";
            SelfDefinePay3 = "02";
            SelfDefinePay4 = "ZU";

            CheckoutPay1 = "ZU";
            CheckoutPay2 = "MC";
            CheckoutPay3 = "DY";
            CheckoutPay4 = "01";

            // The constructor sets kzpass to string.Empty, so a default instance does not hold
            // null here.
            kzpass = string.Empty;

            // PaynoLastNum defaults to 999, but PaynoLastNumControl starts false, so the limit is
            // stored while its switch is off in a default instance.
            PaynoLastNumControl = false;
            PaynoLastNum = 999;
            IsDaDaSend = false;

            IsShowCheckoutTime = false;
            // CheckoutTime defaults to 15, next to IsShowCheckoutTime, which starts false.
            CheckoutTime = 15;
            wct3_ml = false;

            // The automatic ticket-number window is FromAutoPh 1 to ToAutoPh 9999, at most four
            // digits, and AutoCheckPh starts false.
            FromAutoPh = 1;
            ToAutoPh = 9999;
            AutoCheckPh = false;

            IsAllowCashCheckout = true;

            IsClosePrePay = false;

            // The two get-food number groups mirror each other and differ only in prefix. Both
            // default to length 4 and start 1, with prefix "A" for the Off group and "B" for the
            // On group, while OpenGetFoodNoAutoSetting starts false.
            OffGetFoodNoPrefixCode = "A";
            OffGetFoodNoCodeLenth = 4;
            OffGetFoodNoCodeStart = 1;

            OnGetFoodNoPrefixCode = "B";
            OnGetFoodNoCodeLenth = 4;
            OnGetFoodNoCodeStart = 1;

            auto_returndeposit = true;
            OpenGetFoodNoAutoSetting = false;
            iscashpayall = true;
            IsOpenPartRefundOrder = false;

        }
        /// <summary>
        /// 启用部分退单
        /// </summary>
        public bool IsOpenPartRefundOrder { get; set; }

        /// <summary>
        /// 允许现金支付结账
        /// </summary>
        public bool IsAllowCashCheckout { get; set; }

        /// <summary>
        /// 业务配置-关闭预付
        /// </summary>
        public bool IsClosePrePay { get; set; }
        /// <summary>
        /// 自动退押金
        /// </summary>
        public bool auto_returndeposit { get; set; }
        public String kzpass { get; set; }

        /// <summary>
        /// 抹零方式
        /// </summary>
        public int MlType { get; set; }
        /// <summary>
        /// Has no summary and defaults to true in the constructor.
        /// </summary>
        public bool IsPrintTotalPrePay { get; set; }


        /// <summary>
        /// IsOpenInvoice and IsDaDaSend have no summaries and both start false.
        /// </summary>
        public bool IsOpenInvoice { get; set; }
        public bool IsDaDaSend { get; set; }


        /// <summary>
        /// 抹零设置
        /// </summary>
        public int MlSet { get; set; }

        /// <summary>
        /// 四舍五入
        /// </summary>
        public int FourHomesFive { get; set; }
        /// <summary>
        /// 尾零处理
        /// </summary>
        public int Fracion { get; set; }
        /// <summary>
        /// 对外接口时应收金额1元以下也抹零
        /// </summary>
        public bool wct3_ml { get; set; }
        
        /// <summary>
        /// 赠送
        /// </summary>
        public bool Gift { get; set; }
        /// <summary>
        /// 找零是否显示到议价卷种类
        /// </summary>
        public bool ShowCheckoutChange { get; set; }
        /// <summary>
        /// 参与结算不显示优惠
        /// </summary>
        public bool notTipDiscount { get; set; }

        /// <summary>
        /// 满多少才可以赠送
        /// </summary>
        public decimal Gift_Minamount { get; set; }

        /// <summary>
        /// 显示发票
        /// </summary>
        public bool Invoice { get; set; }

        /// <summary>
        /// 确认打印按钮
        /// </summary>

        public bool BillPrint { get; set; }

        /// <summary>
        /// 自动沽账
        /// </summary>
        public bool AutoPay { get; set; }

        /// <summary>
        /// 钱箱打开
        /// </summary>
        public bool NoOpenCash { get; set; }

        /// <summary>
        /// 打印份数,收银结账时打印份数
        /// </summary>
        public int PrintBillNum { get; set; }

        /// <summary>
        /// 零钱打印
        /// </summary>
        public int Changed_CPrint { get; set; }
        /// <summary>
        /// 零钱打印模式1：表示收费员卡补单 零钱打印方式, 0：款台主管卡补单 1：收费员卡补单 2：反结账
        /// </summary>
        public string Changed_CpPrintMode { get; set; }
        /// <summary>
        /// 零钱打印
        /// </summary>
        public int Changed_OutPrint { get; set; }
        /// <summary>
        /// 完全随机
        /// </summary>
        public bool IsFirstBillRandon { get; set; }
        /// <summary>
        /// 起始票号
        /// </summary>
        public int FromBillNo { get; set; }
        /// <summary>
        /// 截止票号
        /// </summary>
        public int ToBillNo { get; set; }

        #region - 票号唯一性 -
        /// <summary>
        /// 自动票号最小值
        /// </summary>
        public int FromAutoPh { get; set; }
        /// <summary>
        /// 自动票号最大值
        /// </summary>
        public int ToAutoPh { get; set; }
        /// <summary>
        /// 自动检查票号
        /// </summary>
        public bool AutoCheckPh { get; set; }
        #endregion

        /// <summary>
        /// 勾选参与结算会员卡预付款
        /// </summary>
        public bool IsMemberPrePay { get; set; }

        #region 自定义支付方式
        /// <summary>
        /// 自定义支付方式第一项
        /// </summary>
        public String SelfDefinePay1 { get; set; }
        /// <summary>
        /// 自定义支付方式第二项
        /// </summary>
        public String SelfDefinePay2 { get; set; }
        /// <summary>
        /// 自定义支付方式第三项
        /// </summary>
        public String SelfDefinePay3 { get; set; }
        /// <summary>
        /// 自定义支付方式第四项
        /// </summary>
        public String SelfDefinePay4 { get; set; }
        
        /// <summary>
        /// 自定义支付方式第五项
        /// </summary>
        public String SelfDefinePay5 { get; set; }
        #endregion

        #region 结算自定义支付方式
        /// <summary>
        /// 结算自定义支付方式1
        /// </summary>
        public String CheckoutPay1 { get; set; }
        /// <summary>
        /// 结算自定义支付方式2
        /// </summary>
        public String CheckoutPay2 { get; set; }
        /// <summary>
        /// 结算自定义支付方式3
        /// </summary>
        public String CheckoutPay3 { get; set; }
        /// <summary>
        /// 结算自定义支付方式4
        /// </summary>
        public String CheckoutPay4 { get; set; }
        #endregion

        /// <summary>
        /// 挂账打印小票
        /// </summary>
        public bool NoBillPrintOpenCash { get; set; }
        
        /// <summary>
        /// 外卖取餐号自动产生
        /// </summary>
        public bool IsPrintTakeAwayInvoice { get; set; }

       

        /// <summary>
        /// 结账单限制不能打印2张
        /// </summary>
        public bool PaynoLastNumControl { get; set; }

        /// <summary>
        /// 结账单限制打印2张，1张时，大于{{*PaynoLastNum*}}可打印两张
        /// </summary>
        public long PaynoLastNum { get; set; }

        /// <summary>
        /// 显示结账时间
        /// </summary>
        public bool IsShowCheckoutTime { get; set; }

        /// <summary>
        /// 准时结账，用餐时间至少大于此设置
        /// </summary>
        public int CheckoutTime { get; set; }

        /// <summary>
        /// 现金小于应收=现金全部
        /// </summary>
        public bool iscashpayall { get; set; }
        /// <summary>
        /// 查询票据时可改变单价和金额
        /// </summary>
        public bool VerifyTicketCheckAddPrice { get; set; }

        #region - 收银台自提自动叫号设置
        /// <summary>
        /// 自提自动打印取食号
        /// </summary>
        public bool OpenGetFoodNoAutoSetting { get; set; }
        /// <summary>
        /// Prefix string, code length and starting number for the Off get-food group, grouped in
        /// this region with OpenGetFoodNoAutoSetting.
        /// </summary>
        public string OffGetFoodNoPrefixCode { get; set; }
        public int OffGetFoodNoCodeLenth { get; set; }
        public int OffGetFoodNoCodeStart { get; set; }
        /// <summary>
        /// The On-group counterpart of the three properties above, with its own prefix, length and
        /// start.
        /// </summary>
        public string OnGetFoodNoPrefixCode { get; set; }
        public int OnGetFoodNoCodeLenth { get; set; }
        public int OnGetFoodNoCodeStart { get; set; }
        #endregion


        /// <summary>
        /// 获取收银设置
        /// </summary>
        /// <param name="clientNo">收银机编号</param>
        public static CashierSettingModel GetCashierSetting(string clientNo)
        {
            // Only clientNo is checked here, and a null or empty value throws before any service
            // call is made.
            if (string.IsNullOrEmpty(clientNo))
            {
                throw new Exception("服务端地址或客户端编号获取失败！");
            }

            // A service proxy is created on each call to fetch the stored cashier settings for
            // this client number. Exceptions from the proxy are not caught and pass to the caller.
            CashierSettingModel model = ServiceProxy.Create<ISysParameterService>().GetCashierSetting(clientNo);

            if (model == null)
            {
                // A null result is replaced with a default-constructed instance, so a call that
                // does not throw never returns null.
                return new CashierSettingModel();
            }
            else
            {
                // The service's object is returned as it is, without merging in the constructor
                // defaults.
                return model;
            }
        }

        /// <summary>
        /// 外卖接单可选的付款方式。字段而非属性：收银配置按属性逐项存取 sys_ 参数，列表不入参数表。
        /// </summary>
        public System.Collections.Generic.List<EVMETOR.Middleware.Models.BaseData.PayModeModel> PayModels = new System.Collections.Generic.List<EVMETOR.Middleware.Models.BaseData.PayModeModel>();
    }
}
