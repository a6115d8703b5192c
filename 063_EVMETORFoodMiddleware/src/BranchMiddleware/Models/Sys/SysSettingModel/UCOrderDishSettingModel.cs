/*
 * Holds front-of-house ordering settings: dish screen display, table display, reason prompts,
 * receipt printing, the pack charge, custom payment and checkout buttons, and QR code options. The
 * constructor sets defaults for part of them. The reason flags, self-defined payment names,
 * checkout buttons and QR flags keep their type defaults, which are false or null. The only logic
 * is PackAmount, a decimal view over the string strPackAmount, so both names address the same
 * stored value.
 */
using System;
using System.Data.Common;
using EVMETOR.Food.Branch.Core;
using System.Data.SqlClient;
using System.ComponentModel;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 前台点菜参数
    /// </summary>
    [Serializable]
    public class UCOrderDishSettingModel : Setting
    {
        public UCOrderDishSettingModel()
        {
            SuitChangPrice = true;
            OrderdishMake = true;

            // Dish memo moving and fuzzy dish search are on by default, and the dish screen shows
            // dish series but not dish types.
            MemoMove = true;
            Likesearch = true;
            DisplayDishType = false;
            DisplayDishSeries = true;
            PrintTotal = true;
            // PrintTotal and HangPrintTotal both default to on, so multi-table dining prints a
            // total slip for seated bills and hung bills alike.
            HangPrintTotal = true;
            PrintTableNum = 1;
            // The pack charge is seeded through its string form, and PackAmount then reads "0.0"
            // back through TryDec.
            strPackAmount = "0.0";
            //使用号牌
            UseGetFoodMode = true;
            //菜价为0不打印
            ZeroPriceFlag = true;
            //挂单就厨打
            HangUpKP = false;
            // By default a hung order does not trigger kitchen printing, and CallNotKP and
            // CallNotOP start as false.
            CallNotKP = false;
            CallNotOP = false;

            #region 餐桌显示
            // Table display defaults to colouring off, a spend threshold of 500, and row types 2
            // and 1 for the first and second lines.
            ShowTableColor = false;

            //餐桌消费金额
            TableCostAmount = 500;

            TableFirstRowType = 2;

            TableSecondRowType = 1;
            #endregion

            //扫码总单参数默认值
            KcPrintTotal = false;
            // Scan-order total printing starts off, with KcPrintTotalMode preset to 1.
            KcPrintTotalMode = 1;

            // By default a prepaid checkout does not require the member to swipe a card.
            PreMemberSwipe = false;

            OpenScan = false;
        }

        /// <summary>
        /// 套餐换价
        /// </summary>
        public bool SuitChangPrice { get; set; }

        public bool OrderdishMake { get; set; }

        public bool SuitChangOther { get; set; }

        /// <summary>
        /// 点菜屏显示菜品大类
        /// </summary>
        public bool DisplayDishType { get; set; }

        /// <summary>
        /// 点菜屏显示菜品系列
        /// </summary>
        public bool DisplayDishSeries { get; set; }

        /// <summary>
        /// 本机前台显示快捷键
        /// </summary>
        [Description("本机前台显示快捷键")]
        public bool ShowShortCut { get; set; }

        /// <summary>
        /// 餐桌情况展示
        /// </summary>
        public bool ShowTableColor { get; set; }

        /// <summary>
        /// 餐桌消费大于这个金额就提示用蓝色显示
        /// </summary>
        public decimal TableCostAmount { get; set; }

        /// <summary>
        /// 餐桌显示第一行
        /// </summary>
        [Description("餐桌显示第一行")]
        public int TableFirstRowType { get; set; }

        /// <summary>
        /// 餐桌显示第二行
        /// </summary>
        [Description("餐桌显示第二行")]
        public int TableSecondRowType { get; set; }

        /// <summary>
        /// 启用其它操作录入原因
        /// </summary>
        [Description("启用其它操作录入原因")]
        public bool EnableOtherOperatorReason { get; set; }
        
        /// <summary>
        /// 赠送原因
        /// </summary>
        [Description("赠送原因")]
        public bool GiftOperatorReason { get; set; }

        /// <summary>
        /// 折扣原因
        /// </summary>
        [Description("折扣原因")]
        public bool DiscountOperatorReason { get; set; }
        
        /// <summary>
        /// 退菜原因
        /// </summary>
        [Description("退菜原因")]
        public bool ReturnDishOperatorReason { get; set; }

        /// <summary>
        /// 退单原因
        /// </summary>
        [Description("退单原因")]
        public bool ReturnOrderOperatorReason { get; set; }

        /// <summary>
        /// 线下外卖备注
        /// </summary>
        [Description("线下外卖备注")]
        public bool TakeawayRemark { get; set; }

        /// <summary>
        /// 免单原因
        /// </summary>
        [Description("免单原因")]
        public bool FreeOrderOperatorReason { get; set; }
        
        /// <summary>
        /// 跑单原因
        /// </summary>
        [Description("跑单原因")]
        public bool EscapeOrderOperatorReason { get; set; }
        
        /// <summary>
        /// 沽清原因
        /// </summary>
        [Description("沽清原因")]
        public bool PreSelloutOperatorReason { get; set; }

        /// <summary>
        /// 网上订单取消原因
        /// </summary>
        [Description("网上订单取消原因")]
        public bool OnlineOrderCancelReason { get; set; }

        /// <summary>
        /// 预收款结账账户是否必须会员同时刷卡才能操作
        /// </summary>
        public bool PreMemberSwipe { get; set; }

        public bool OpenScan { get; set; }

        #region 单据打印

        //多台就餐打印总单
        public bool PrintTotal { get; set; }

        public int PrintTableNum { get; set; }

        //扫码参数
        public bool KcPrintTotal { get; set; }

        /// <summary>
        /// 扫码模式
        /// </summary>
        public int KcPrintTotalMode { get; set; }
        //多台就餐打印挂起账单
        public bool HangPrintTotal { get; set; }
        //使用号牌
        public bool UseGetFoodMode { get; set; }

        //菜价为0不打印
        public bool ZeroPriceFlag { get; set; }
        //挂单就厨打
        public bool HangUpKP { get; set; }
        public bool CallNotKP { get; set; }
        public bool CallNotOP { get; set; }
        #endregion

        /// <summary>
        /// Holds no value of its own. The getter converts strPackAmount with TryDec on each read,
        /// and the setter overwrites strPackAmount with value.ToString(). So setting 2.5 stores
        /// "2.5", and changing either property changes the other. decimal.ToString keeps trailing
        /// zeros, so 2.50m is stored as "2.50".
        /// </summary>
        public decimal PackAmount
        {
            get
            {
                return strPackAmount.TryDec();
            }
            set
            {
                strPackAmount = value.ToString();
            }
        }

        /// <summary>
        /// strPackAmount is the backing value for PackAmount, and whatever it holds, including
        /// null, reaches TryDec unchanged.
        /// </summary>
        public string strPackAmount { get; set; }
        /// <summary>
        /// 菜品备注移动位置
        /// </summary>
        public bool MemoMove { get; set; }
        /// <summary>
        /// The constructor never sets ZySuit, so it starts as false.
        /// </summary>
        public bool ZySuit { get; set; }
        /// <summary>
        /// 菜品模糊查询
        /// </summary>
        public bool Likesearch { get; set; }


        #region 自定义支付参数

        //自定义支付方式1
        public string SelfDefinePay1 { get; set; }

        //自定义支付方式2
        public string SelfDefinePay2 { get; set; }

        //自定义支付方式3
        public string SelfDefinePay3 { get; set; }

        //自定义支付方式4
        public string SelfDefinePay4 { get; set; }

        //自定义支付方式5
        public string SelfDefinePay5 { get; set; }

        #endregion

        #region 结账选菜界面按钮设置

        //结账选菜界面按钮1
        public string CheckoutPay1 { get; set; }

        //结账选菜界面按钮2
        public string CheckoutPay2 { get; set; }

        //结账选菜界面按钮3
        public string CheckoutPay3 { get; set; }

        //结账选菜界面按钮4
        public string CheckoutPay4 { get; set; }

        #endregion

        /// <summary>
        /// The constructor does not set TJLX_AutoReadInfo or TJLX_AutoCheckout, so both start as
        /// false.
        /// </summary>
        public bool TJLX_AutoReadInfo { get; set; }

        public bool TJLX_AutoCheckout { get; set; }

        /// <summary>
        /// 结账账单是否显示 预约 二维码
        /// </summary>
        public bool PrePrintCheckoutQrCode { get; set; }

        /// <summary>
        /// 开台账单是否显示 点餐 二维码
        /// </summary>
        public bool OpenTablePrintOrderQrCode { get; set; }
    }
}
