using System;
using System.Data.Common;
using EVMETOR.Food.Branch.Core;
using System.Data.SqlClient;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// Receipt print layout settings. Each bool switches one field on the printed bill, and each
    /// *Dec sets that value's decimal places. Properties the constructor leaves unset start as
    /// false, 0 or null.
    /// </summary>
    [Serializable]
    public class ZBillSettingModel : Setting
    {
        /// <summary>
        /// Defaults for a new bill layout. Most fields are shown, with two decimals for quantity,
        /// price and amounts. Salesperson, bill memo, order clerk and order time start hidden.
        /// </summary>
        public ZBillSettingModel()
        {
            // 第一栏  [账单信息]
            ColumnHeaderInfo = "品名           数量    价格     金额";
            // Paper width is stored as a plain int. ColumnHeaderInfo above is a fixed string with
            // hand-spaced columns, so changing the width does not realign it.
            PrintPaperWidth = 32;
            StandtrdTemp = 0;
            BillIdentifies = true;
            TableNo = true;

            FlowNo = true;

            // Only takes effect when TableNo is also on, since a hidden table number has no font
            // to enlarge.
            TableNoBigFont = true;

            //菜品
            SuitFoodFormat = 0;

            ThisBillNo = true;

            Name = true;

            PresentFlag = true;

            ReturmFoodFlag = true;

            SepPriceFlag = true;

            Num = true;

            // The quantity decimal count is separate from PriceDec and AmountDec. Changing one
            // does not change the others.
            NumDec = 2;
            CouponFlag = true;

            SuitFoodFlag = true;

            PriceDec = 2;

            Amount = true;

            AmountDec = 2;

            DishFlag = true;

            DisAllowanceFlag = true;

            // The decimal count is set here, but OrgAmount itself is left false, so original
            // amounts stay hidden by default.
            OrgAmountDec = 2;

            // Likewise, DiscountAmount stays false, so this count only matters once it is switched
            // on.
            DiscountAmountDec = 2;

            // 第二栏  [其他信息]

            BillingNo = true;

            CashierName = true;

            BillingTime = true;

            // When true, returned dishes appear on the bill. ReturmFoodFlag separately marks
            // returned lines.
            PrintBackDish = true;
            AmountsFlag = true;
            QtysFlag = true;
            //操作员
            OperIDFlag = true;

            DtOperdateFlag = true;

            //营销员
            PersonFlag = false;

            // The memo is off by default. BillMemo and MemoFlag are separate properties, and this
            // constructor does not set them.
            BillingMemo = false;
            //票头字号大小
            TitleSize = 1;
            //单据信息字号大小
            DetailSize = 1;
            //小结字号大小
            LastSize = 1;

            //其它操作录入原因（退菜、退单）
            OtherOperatorReason = false;

            // Order clerk and order time are opt-in, unlike most other fields here.
            OrderClerkFlag = false;
            OrderTimeFlag = false;
        }

        // 第一栏 [单据信息]
        #region 票据信息

        public int PrintPaperWidth { get; set; }

        //标准票头
        public int StandtrdTemp { get; set; }

        /// <summary>
        /// 单据主标题
        /// </summary>
        public string BillTitle { get; set; }

        /// <summary>
        /// 显示汉字识别码"小票"
        /// </summary>
        public bool BillIdentifies { get; set; }

        /// <summary>
        /// 显示流水号
        /// </summary>
        public bool FlowNo { get; set; }

        /// <summary>
        /// 显示餐桌号
        /// </summary>
        public bool TableNo { get; set; }

        /// <summary>
        /// 餐桌号使用较大号字体打印
        /// </summary>
        public bool TableNoBigFont { get; set; }

        /// <summary>
        /// 打印标准账单时，附带打印结账单
        /// </summary>
        public bool CheckOutTime { get; set; }

        /// <summary>
        /// 账单号
        /// </summary>
        public bool BillingNo { get; set; }

        /// <summary>
        /// 餐桌人数
        /// </summary>
        public bool NumOfPeople { get; set; }

        /// <summary>
        /// 账单打印时间
        /// </summary>
        public bool BillingTime { get; set; }

        /// <summary>
        /// 收银号
        /// </summary>
        public bool CashierNo { get; set; }

        /// <summary>
        /// 账单备注
        /// </summary>
        public bool BillingMemo { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public bool OperIDFlag { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public bool DtOperdateFlag { get; set; }

        /// <summary>
        /// 营销员
        /// </summary>
        public bool PersonFlag { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public bool MemoFlag { get; set; }

        /// <summary>
        /// 外卖订单操作员
        /// </summary>
        public bool TogoOper { get; set; }

        /// <summary>
        /// 收银员
        /// </summary>
        public bool CashierName { get; set; }

        /// <summary>
        /// 账单操作员
        /// </summary>
        public bool BillingName { get; set; }

        /// <summary>
        /// 账单备注
        /// </summary>
        public bool BillMemo { get; set; }

        /// <summary>
        /// 工号
        /// </summary>
        public bool WorkNo { get; set; }

        /// <summary>
        /// 是否打印退菜明细
        /// </summary>
        public bool PrintBackDish { get; set; }

        /// <summary>
        /// 最后一行显示合计数量
        /// </summary>
        public bool QtysFlag { get; set; }

        /// <summary>
        /// 最后一行显示合计金额
        /// </summary>
        public bool AmountsFlag { get; set; }


        #region 字体大小

        /// <summary>
        /// 票头字体大小
        /// </summary>
        public int TitleSize { get; set; }

        /// <summary>
        /// 单据信息字体大小
        /// </summary>
        public int DetailSize { get; set; }

        /// <summary>
        /// 小计字体大小
        /// </summary>
        public int LastSize { get; set; }

        #endregion

        /// <summary>
        /// 菜品显示标题
        /// </summary>
        public string ColumnHeaderInfo { get; set; }

        /// <summary>
        /// This public backing property is itself a settable, serialisable member. SuitFoodFormat
        /// reads and writes it with no checks, so both names hold the same value.
        /// </summary>
        public int _suitFoodFormat { get; set; }
        /// <summary>
        /// Suit-dish display format. The constructor sets 0, and any int is accepted.
        /// </summary>
        public int SuitFoodFormat
        {
            get
            {
                return _suitFoodFormat;
            }
            set
            {
                _suitFoodFormat = value;
            }
        }

        #region 菜品信息
        #region 菜名
        //单头号码
        public bool ThisBillNo { get; set; }

        /// <summary>
        /// 菜名
        /// </summary>
        public bool Name { get; set; }

        /// <summary>
        /// Barcode, Size, UnitNo, Price, ChineseName and TechMemo are not set by the constructor,
        /// so they start false.
        /// </summary>
        public bool Barcode { get; set; }

        public bool Size { get; set; }

        //会员赠送菜标记
        public bool PresentFlag { get; set; }

        //退菜标志
        public bool ReturmFoodFlag { get; set; }

        //单品折扣标志
        public bool SepPriceFlag { get; set; }
        //单位
        public bool UnitNo { get; set; }
        #endregion

        #region 数量
        /// <summary>
        /// 数量
        /// </summary>
        public bool Num { get; set; }
        /// <summary>
        /// 数量小数位数
        /// </summary>
        public int NumDec { get; set; }
        //套餐优惠标志
        public bool CouponFlag { get; set; }

        //折扣标识
        public bool DiscountFlag { get; set; }

        //套菜菜名标志
        public bool SuitFoodFlag { get; set; }

        #region 价格
        /// <summary>
        /// 价格
        /// </summary>
        public bool Price { get; set; }
        /// <summary>
        /// 价格小数位数
        /// </summary>
        public int PriceDec { get; set; }
        #endregion

        #region 金额
        /// <summary>
        /// 金额
        /// </summary>
        public bool Amount { get; set; }
        /// <summary>
        /// 金额小数位数
        /// </summary>
        public int AmountDec { get; set; }
        #endregion
        #endregion

        //当前菜品小计标志
        public bool DishFlag { get; set; }

        //当前菜品折扣说明标记
        public bool DisAllowanceFlag { get; set; }

        #region 原始金额
        /// <summary>
        /// 原始金额
        /// </summary>
        public bool OrgAmount { get; set; }
        /// <summary>
        /// 原始金额小数位数
        /// </summary>
        public int OrgAmountDec { get; set; }
        #endregion

        #region 折扣额
        /// <summary>
        /// 折扣额
        /// </summary>
        public bool DiscountAmount { get; set; }
        /// <summary>
        /// 折扣额小数位数
        /// </summary>
        public int DiscountAmountDec { get; set; }
        #endregion

        #endregion

        /// <summary>
        /// Starts false. There is no constructor default.
        /// </summary>
        public bool ChineseName { get; set; }

        public bool TechMemo { get; set; }

        /// <summary>
        /// 取餐号
        /// </summary>
        public bool GetFoodNo { get; set; }

        //退菜、退单操作原因
        public bool OtherOperatorReason { get; set; }

        /// <summary>
        /// 点菜员
        /// </summary>
        public bool OrderClerkFlag { get; set; }

        /// <summary>
        /// 点菜时间
        /// </summary>
        public bool OrderTimeFlag { get; set; }
        #endregion

        #region 获取单据打印设置

        /// <summary>
        /// 获取单据打印设置
        /// </summary>
        /// <param name="serverAddress"></param>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public static ZBillSettingModel GetZBillSetting(string serverAddress, string clientNo)
        {
            return null;
        }

        #endregion
    }
}
