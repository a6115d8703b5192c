/*
 * Holds a branch's cashier settings as a serializable object derived from Setting. The
 * parameterless constructor is the only place defaults are applied. Properties it does not assign
 * keep their CLR defaults: Gift, Invoice and SelfDefinePay5 start as false or null. Every property
 * is a plain auto-property with no setter logic, so no rule here keeps related values consistent
 * (for example FromBillNo not exceeding ToBillNo), and assignments can be made in any order.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 收银参数模型
    /// </summary>
    [Serializable]
    public class CashierSettingModel : Setting
    {
        /// <summary>
        /// Fills in a complete default cashier profile. Callers that create an instance without
        /// loading stored values get exactly these numbers and codes.
        /// </summary>
        public CashierSettingModel()
        {
            // MlType, MlSet, FourHomesFive and Fracion all start at 0. The model attaches no
            // meaning to these numbers; whatever reads them decides what 0 selects.
            MlType = 0;
            ShowCheckoutChange = false;
            notTipDiscount = false;
            MlSet = 0;
            AutoPay = true;
            FourHomesFive = 0;
            Fracion = 0;
            IsPrintTotalPrePay = true;
            PrintBillNum = 1;
            // Gift_Minamount is decimal, so the int literal 1 converts implicitly to 1m.
            Gift_Minamount = 1;
            BillPrint = true;
            NoOpenCash = false;
            Changed_CPrint = 2;
            // The default flow-number range runs from FromBillNo 1 up to ToBillNo 1000. Nothing
            // checks that the start is below the end.
            ToBillNo = 1000;
            FromBillNo = 1;
            IsFirstBillRandon = false;
            IsMemberPrePay = false;
            NoBillPrintOpenCash = false;
            IsOpenInvoice = false;
            IsPrintTakeAwayInvoice = false;
            // SelfDefinePay1 to SelfDefinePay4 get codes here, but SelfDefinePay5 is never
            // assigned and stays null. Code that reads all five must handle that null.
            SelfDefinePay1 = "01";
            SelfDefinePay2 = "DY";
            SelfDefinePay3 = "02";
            SelfDefinePay4 = "ZU";
            /*以上自定义支付类型代码用于优惠打印*/
            /*结账窗口自定义支付类型*/
            CheckoutPay1 = "01";
            // The checkout codes repeat the SelfDefinePay codes except the third slot, which is
            // "88" here and "02" there. The two sets are independent and can diverge further.
            CheckoutPay2 = "DY";
            CheckoutPay3 = "88";
            CheckoutPay4 = "ZU";
            kzpass = string.Empty;
            PaynoLastNumControl = false;
            // The default pairs a limit of 999 with PaynoLastNumControl switched off.
            PaynoLastNum = 999;
            IsDaDaSend = false;
            IsShowCheckoutTime = false;
            // The countdown length of 15 comes with IsShowCheckoutTime false by default. The unit
            // is not defined in this model.
            CheckoutTime = 15;
            wct3_ml = false;
            // The table QR-code numbering range defaults to 1 through 9999, with AutoCheckPh off.
            FromAutoPh = 1;
            ToAutoPh = 9999;
            AutoCheckPh = false;
            IsAllowCashCheckout = true;
            IsClosePrePay = false;
        }

        /// <summary>
        /// 允许现金结账
        /// </summary>
        public bool IsAllowCashCheckout { set; get; }

        /// <summary>
        /// 关闭预结
        /// </summary>
        public bool IsClosePrePay { set; get; }

        #region 高级
        /// <summary>
        /// 收银员授权操作 
        /// </summary>
        public string kzpass { set; get; }
        #endregion

        #region 收银
        /// <summary>
        /// 第一次收银开启账单打印
        /// </summary>
        public bool IsPrintTotalPrePay { set; get; }

        //是否开启开票操作
        public bool IsOpenInvoice { set; get; }

        /// <summary>
        /// 是否开启外卖自动配送
        /// </summary>
        public bool IsDaDaSend { get; set; }
        #endregion

        #region 抹零计算
        // 抹零类型
        public int MlType { set; get; }

        // 抹零设定
        public int MlSet { set; get; }

        // 抹分类型
        public int FourHomesFive { set; get; }

        // 抹零设定
        public int Fracion { set; get; }
        #endregion

        /// <summary>
        /// 启用会员赠送积分
        /// </summary>
        public bool Gift { set; get; }

        /// <summary>
        /// 是否显示结账成功的收银信息
        /// </summary>
        public bool ShowCheckoutChange { set; get; }

        // 不打优惠单
        public bool notTipDiscount { set; get; }

        /// <summary>
        ///  消费满多少金额不送积分
        /// </summary>
        public decimal Gift_Minamount { set; get; }

        /// <summary>
        /// 需要开发票
        /// </summary>
        public bool Invoice { set; get; }

        /// <summary>
        /// 账单打印
        /// </summary>
        public bool BillPrint { set; get; }

        #region 自动结账
        /// <summary>
        /// 长临界面手工结账
        /// </summary>
        public bool AutoPay { set; get; }
        #endregion

        #region 付款时打开钱箱
        // 付款时打开钱箱
        public bool NoOpenCash { set; get; }
        # endregion

        #region 单据打印
        // 单据打印
        public int PrintBillNum { set; get; }

        /// <summary>
        /// Int whose constructor default is 2. Its values carry no meaning inside this model.
        /// </summary>
        public int Changed_CPrint { set; get; }

        // ae:首单随机
        public bool IsFirstBillRandon { get; set; }

        // c:流水号
        public int FromBillNo { get; set; }

        // c:流水号
        public int ToBillNo { get; set; }
        //桌台写二维码添加开始条件编号
        public int FromAutoPh { set; get; }
        /// <summary>
        /// 桌台写二维码添加结束条件编号
        /// </summary>
        public int ToAutoPh { set; get; }
        /// <summary>
        /// 桌台写二维码添加展示检查结果串
        /// </summary>
        public bool AutoCheckPh { set; get; }
        #endregion

        #region 会员
        /// <summary>
        /// 会员预存消费开启
        /// </summary>
        public bool IsMemberPrePay { set; get; }
        #endregion

        #region 自定义支付类型
        // 自定义支付类型
        public string SelfDefinePay1 { set; get; }

        /// <summary>
        /// Holds a free-form string code; the constructor default is "DY".
        /// </summary>
        public string SelfDefinePay2 { set; get; }

        public string SelfDefinePay3 { set; get; }

        public string SelfDefinePay4 { set; get; }

        /// <summary>
        /// The only custom pay slot without a constructor default, so it is null on a new instance.
        /// </summary>
        public string SelfDefinePay5 { set; get; }

        /*以上自定义支付类型代码用于优惠打印*/
        /*结账窗口自定义支付类型*/
        public string CheckoutPay1 { set; get; }

        /// <summary>
        /// Checkout-window pay code slots mirror SelfDefinePay1 to 4 in shape but are stored
        /// separately.
        /// </summary>
        public string CheckoutPay2 { set; get; }

        public string CheckoutPay3 { set; get; }

        public string CheckoutPay4 { set; get; }


        #endregion

        #region 是否打印账单打开钱箱
        //是否打印账单打开钱箱
        /// <summary>
        /// 单据不打印时打开钱箱
        /// </summary>
        public bool NoBillPrintOpenCash { set; get; }
        #endregion

        #region 是否打印外卖发票

        // 外卖发票打印
        public bool IsPrintTakeAwayInvoice { set; get; }

        #endregion

        #region 流水号限制

        /// <summary>
        /// The flag and the number are separate properties; setting one does not change the other.
        /// PaynoLastNum is a long while the bill-number range properties are int.
        /// </summary>
        public bool PaynoLastNumControl { set; get; }
        public long PaynoLastNum { set; get; }
        #endregion

        #region 结账倒计时设置
        /// <summary>
        /// 结账倒计时
        /// </summary>
        public bool IsShowCheckoutTime { set; get; }
        /// <summary>
        /// 倒计时时长
        /// </summary>
        public int CheckoutTime { set; get; }
        #endregion

        /// <summary>
        /// wct3:抹零
        /// </summary>
        public bool wct3_ml { set; get; }

        /// <summary>
        /// 获取收银设置
        /// </summary>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public static CashierSettingModel GetCashierSetting(string clientNo)
        {
            return null;
        }
    }
}
