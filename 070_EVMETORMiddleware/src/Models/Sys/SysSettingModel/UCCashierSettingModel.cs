/*
 * Holds a second, smaller set of cashier settings as a serializable Setting subclass, filled with
 * defaults in the constructor and loaded through GetUCCashierSetting. Compared with
 * CashierSettingModel it lacks, among others, the custom and checkout payment slots,
 * Changed_OutPrint, kzpass, IsDaDaSend, IsPrintTakeAwayInvoice and the PayModels list, and it adds
 * MustCheckPh and IsNotShowDiscount. The properties both constructors set take the same default
 * values. Loading checks the client number, queries ISysParameterService.GetUCCashierSetting and
 * uses a default instance when the service returns null.
 */
using EVMETOR.Core;
using EVMETOR.Middleware.Services.Sys;
using System;

namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 收银
    /// </summary>
    [Serializable]
    public class UCCashierSettingModel : Setting
    {
        /// <summary>
        /// These defaults reach callers whenever the service returns null, so they also serve as
        /// the settings of any register with no stored record.
        /// </summary>
        public UCCashierSettingModel()
        {

            MlType = 0;
            VerifyTicketCheckAddPrice = false;
            ShowCheckoutChange = false;
            notTipDiscount = false;
            MlSet = 0;
            AutoPay = true;//自动沽账
            FourHomesFive = 0;//尾零处理
            Fracion = 0;

            IsPrintTotalPrePay = true;

            PrintBillNum = 1;

            Gift_Minamount = 1;
            BillPrint = true;
            NoOpenCash = false;
            // Changed_CPrint defaults to 2, the 追加单 entry in the 0 to 3 list documented on the
            // property.
            Changed_CPrint = 2;


            ToBillNo = 1000;
            FromBillNo = 1;
            IsFirstBillRandon = false;
            IsMemberPrePay = false;

            NoBillPrintOpenCash = false;

            IsOpenInvoice = false;
            // IsNotShowDiscount exists only in this model and starts false, as does
            // notTipDiscount.
            IsNotShowDiscount = false;

            PaynoLastNumControl = false;
            PaynoLastNum = 999;

            IsShowCheckoutTime = false;
            CheckoutTime = 15;
            wct3_ml = false;

            FromAutoPh = 1;
            ToAutoPh = 9999;
            AutoCheckPh = false;
            // MustCheckPh is also specific to this model and starts false together with
            // AutoCheckPh, so both ticket-code switches are off by default.
            MustCheckPh = false;

            IsAllowCashCheckout = true;

            IsClosePrePay = false;

            OffGetFoodNoPrefixCode = "A";
            OffGetFoodNoCodeLenth = 4;
            OffGetFoodNoCodeStart = 1;


            OnGetFoodNoPrefixCode = "B";
            OnGetFoodNoCodeLenth = 4;
            OnGetFoodNoCodeStart = 1;

            OpenGetFoodNoAutoSetting = false;
            auto_returndeposit = true;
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
        /// <summary>
        /// 抹零方式
        /// </summary>
        public int MlType { get; set; }

        /// <summary>
        /// MlSet has no summary and defaults to 0, like MlType.
        /// </summary>
        public int MlSet { get; set; }

        /// <summary>
        /// 四舍五入
        /// </summary>
        public int FourHomesFive { get; set; }

        /// <summary>
        /// 尾数处理
        /// </summary>
        public int Fracion { get; set; }
        /// <summary>
        /// 对外接口时应收金额1元以下也抹零
        /// </summary>
        public bool wct3_ml { get; set; }
        /// <summary>
        /// 收银赠送
        /// </summary>
        public bool Gift { get; set; }
        /// <summary>
        /// 满多少才可以赠送
        /// </summary>
        public decimal Gift_Minamount { get; set; }
        /// <summary>
        /// 收银发票
        /// </summary>
        public bool Invoice { get; set; }

        /// <summary>
        /// 显示结账时间
        /// </summary>
        public bool IsShowCheckoutTime { get; set; }

        /// <summary>
        /// 准时结账，用餐时间至少大于此设置
        /// </summary>
        public int CheckoutTime { get; set; }

        /// <summary>
        /// 结帐必须打票唯一码
        /// </summary>
        public bool MustCheckPh { get; set; }

        /// <summary>
        /// 参与结算不显示找零
        /// </summary>
        public bool ShowCheckoutChange { get; set; }

        /// <summary>
        /// 参与结算不显示优惠
        /// </summary>
        public bool notTipDiscount { get; set; }
        /// <summary>
        /// 已开通发票
        /// </summary>
        public bool IsOpenInvoice { get; set; }

        /// <summary>
        /// 会员卡预付
        /// </summary>
        public bool IsMemberPrePay { get; set; }

        /// <summary>
        /// 预付打印总单
        /// </summary>
        public bool IsPrintTotalPrePay { get; set; }

        /// <summary>
        /// 本机结算小票打印
        /// </summary>
        public bool BillPrint { get; set; }

        /// <summary>
        /// 自动沽账
        /// </summary>
        public bool AutoPay { get; set; }

        /// <summary>
        /// 本机结帐钱箱打开
        /// </summary>
        public bool NoOpenCash { get; set; }

        /// <summary>
        /// 打印份数
        /// </summary>
        public int PrintBillNum { get; set; }

        /// <summary>
        /// 零钱打印(0反结账1预结单2追加单3营业员卡补单)
        /// </summary>
        public int Changed_CPrint { get; set; }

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

        #region - 自动获取票号 -
        /// <summary>
        /// The automatic ticket-number bounds default to 1 and 9999, and AutoCheckPh defaults to
        /// false.
        /// </summary>
        public int FromAutoPh { get; set; }
        public int ToAutoPh { get; set; }
        public bool AutoCheckPh { get; set; }
        #endregion

        /// <summary>
        /// 挂账打印小票
        /// </summary>
        public bool NoBillPrintOpenCash { get; set; }

        /// <summary>
        /// 结账单限制不能打印2张
        /// </summary>
        public bool PaynoLastNumControl { get; set; }
        /// <summary>
        /// 结账单限制打印2张，1张时，大于{{*PaynoLastNum*}}可打印两张
        /// </summary>
        public long PaynoLastNum { get; set; }
        /// <summary>
        /// 不显示优惠
        /// </summary>
        public bool IsNotShowDiscount { get; set; }

        #region - 自提自动叫号设置 -

        /// <summary>
        /// 自提取食号自动打印
        /// </summary>
        public bool OpenGetFoodNoAutoSetting { get; set; }
        /// <summary>
        /// Prefix, length and start for the Off get-food group, with defaults of "A", 4 and 1.
        /// </summary>
        public string OffGetFoodNoPrefixCode { get; set; }
        public int OffGetFoodNoCodeLenth { get; set; }
        public int OffGetFoodNoCodeStart { get; set; }
        /// <summary>
        /// The On-group counterpart, with defaults of "B", 4 and 1.
        /// </summary>
        public string OnGetFoodNoPrefixCode { get; set; }
        public int OnGetFoodNoCodeLenth { get; set; }
        public int OnGetFoodNoCodeStart { get; set; }

        #endregion

        /// <summary>
        /// 现金小于应收=现金全部
        /// </summary>
        public bool iscashpayall { get; set; }

        /// <summary>
        /// 查询票据时可改变单价和金额
        /// </summary>
        public bool VerifyTicketCheckAddPrice { get; set; }
        /// <summary>
        /// Loads this model for a client number. A null or empty clientNo throws before the service
        /// is contacted.
        /// </summary>
        public static UCCashierSettingModel GetUCCashierSetting(string clientNo)
        {
            if (string.IsNullOrEmpty(clientNo))
            {
                throw new Exception("服务端地址或客户端编号获取失败！");
            }
            // A new ISysParameterService proxy is created on each call, and any exception it
            // raises is not caught here.
            UCCashierSettingModel model = ServiceProxy.Create<ISysParameterService>().GetUCCashierSetting(clientNo);

            if (model == null)
            {
                // Falls back to the constructor defaults when the service returns null, so a call
                // that does not throw never returns null.
                return new UCCashierSettingModel();
            }
            else
            {
                return model;
            }
        }
    }
}
