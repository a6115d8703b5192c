using System;
using EVMETOR.Food.Branch.Core;
using System.Data.Common;
using System.Data.SqlClient;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 收银参数设置
    /// </summary>
    [Serializable]
    public class UCCashierSettingModel : Setting
    {
        public UCCashierSettingModel()
        {
            // Cashier defaults: tail-zero handling type and setting 0, auto pay on, printing after
            // checkout on, and one copy.
            MlType = 0;
            ShowCheckoutChange = false;  // false 不显示结账找零
            notTipDiscount = false;  // false 不提醒折扣信息
            MlSet = 0;
            AutoPay = true;
            // 0 rounds half up, and 1 rounds on six. The other rounding fields are read together
            // with this one.
            FourHomesFive = 0;   //0四舍五入 1 五舍六入
            // Fracion gives the starting digit for tail-zero handling, and 0 is the default.
            Fracion = 0;//尾零处理的起始位
            IsPrintTotalPrePay = true;  //预收款账户小计
            PrintBillNum = 1;  //结账打印张数
            // This is a decimal, so a fractional minimum gift amount is allowed. The default is 1.
            Gift_Minamount = 1;  //赠送最低金额
            BillPrint = true;  //结账后自动打印账单 false关 true开 
            // The name is negative: true means the cash drawer does NOT open after checkout.
            NoOpenCash = false;  //结账后不自动打开钱箱 false关 true开  
            // Table-transfer print mode is stored as an int code, and 2 is the default.
            Changed_CPrint = 2;  //转台打印方式
            // Bill numbers run from FromBillNo 1 up to ToBillNo 1000. The setters do not enforce
            // that From is less than To.
            ToBillNo = 1000;
            FromBillNo = 1;
            IsFirstBillRandon = false;
            IsMemberPrePay = false;
            NoBillPrintOpenCash = false;
            IsOpenInvoice = false;
            IsNotShowDiscount = false;
            PaynoLastNumControl = false;
            // This is a long, unlike the int bill-number range. It only applies when
            // PaynoLastNumControl is true, which is off by default.
            PaynoLastNum = 999;
            IsShowCheckoutTime = false;
            // The checkout countdown of 15 only applies when IsShowCheckoutTime is true.
            CheckoutTime = 15;
            wct3_ml = false;
            // The automatic wear-fee range runs from 1 to 9999. It is only used when AutoCheckPh
            // is true.
            FromAutoPh = 1;
            ToAutoPh = 9999;
            AutoCheckPh = false;
            MustCheckPh = false;
            IsAllowCashCheckout = true;
            IsClosePrePay = false;
        }
        /// <summary>
        /// Cash checkout is allowed by default.
        /// </summary>
        public bool IsAllowCashCheckout { get; set; }
        /// <summary>
        /// 关闭预收款
        /// </summary>
        public bool IsClosePrePay { get; set; }
        /// <summary>
        /// 尾零是否处理 0毫后尾数直接清零 1整角尾数舍零
        /// </summary>
        public int MlType { get; set; }

        /// <summary>
        /// 尾零处理方式
        /// </summary>
        public int MlSet { get; set; }
        /// <summary>
        /// 是否采用四舍五入处理尾零
        /// </summary>
        public int FourHomesFive { get; set; }

        /// <summary>
        /// 添零、去尾零方式
        /// </summary>
        public int Fracion { get; set; }

        /// <summary>
        /// 毫后是否进位
        /// </summary>
        public bool wct3_ml { get; set; }

        /// <summary>
        /// 赠送金额是否可以修改，默认值为False， True 为可修改
        /// </summary>
        public bool Gift { get; set; }

        /// <summary>
        /// 控制赠送最低金额
        /// </summary>
        public decimal Gift_Minamount { get; set; }

        /// <summary>
        /// 开发票收银
        /// </summary>
        public bool Invoice { get; set; }

        /// <summary>
        /// 是否显示结账倒计时
        /// </summary>
        public bool IsShowCheckoutTime { get; set; }

        /// <summary>
        /// 结账倒计时
        /// </summary>
        public int CheckoutTime { get; set; }

        /// <summary>
        /// 必须录入磨损费
        /// </summary>
        public bool MustCheckPh { get; set; }



        /// <summary>
        /// 结账是否提示
        /// </summary>
        public bool ShowCheckoutChange { get; set; }

        /// <summary>
        /// 手动折扣不提示
        /// </summary>
        public bool notTipDiscount { get; set; }

        /// <summary>
        /// 开发票收银
        /// </summary>
        public bool IsOpenInvoice { get; set; }

        /// <summary>
        /// IsMemberPrePay, IsPrintTotalPrePay, BillPrint, AutoPay and NoOpenCash get their defaults
        /// from the constructor above.
        /// </summary>
        public bool IsMemberPrePay { get; set; }

        public bool IsPrintTotalPrePay { get; set; }

       

        public bool BillPrint { get; set; }

        public bool AutoPay { get; set; }

        public bool NoOpenCash { get; set; }


        /// <summary>
        /// 结账账单打印张数
        /// </summary>
        public int PrintBillNum { get; set; }

        /// <summary>
        /// 是否起始单号随机
        /// </summary>
        public bool IsFirstBillRandon { get; set; }

        /// <summary>
        /// 起始单号
        /// </summary>
        public int FromBillNo { get; set; }

        /// <summary>
        /// 终止单号
        /// </summary>
        public int ToBillNo { get; set; }

        /// <summary>
        /// 非单付打印时不自动开钱箱
        /// </summary>
        public bool NoBillPrintOpenCash { get; set; }

        /// <summary>
        /// 支付号是否允许最大值控制
        /// </summary>
        public bool PaynoLastNumControl { get; set; }

        /// <summary>
        /// 支付号最大值
        /// </summary>
        public long PaynoLastNum { get; set; }

        /// <summary>
        /// 优惠劵有折扣不显示
        /// </summary>
        public bool IsNotShowDiscount { get; set;}

        /// <summary>
        /// 转台打印方式
        /// </summary>
        public int Changed_CPrint { get; set; }

        /// <summary>
        /// 磨损费自动产生起始值
        /// </summary> 
        public int FromAutoPh { get; set; }

        /// <summary>
        /// 磨损费自动产生终止值
        /// </summary>
        public int ToAutoPh { get; set; }

        /// <summary>
        /// 是否自动产生磨损费
        /// </summary>
        public bool AutoCheckPh { get; set; }

        #region 获取收银参数设置

        /// <summary>
        /// 获取收银参数设置
        /// </summary>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public static UCCashierSettingModel GetUCCashierSetting(string clientNo)
        {
            return null;
        }

        #endregion
    }
}
