using System;
using EVMETOR.Food.Branch.Core;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 账单单据参数模型
    /// </summary>
    [Serializable]
    public class BillSettingModel : Setting
    {
        /// <summary>
        /// Defaults are assigned through the properties, so the setter cascades below run here too.
        /// SuitFoodFormat is 0 and PrintClassNoSum is never set to true, so the item flags set
        /// after it keep their true values.
        /// </summary>
        public BillSettingModel()
        {
            ForecastChangeAmt = false;
            ColumnHeaderInfo = "品名           数量    价格     金额";
            PrintPaperWidth = 32;
            StandtrdTemp = 0;
            BillIdentifies = true;
            PayNo = true;
            TableNo = true;
            FlowNo = true;
            // Flow-number decimal places, read against the 0 to 4 table on FlowNoDec. The default
            // 4 matches the ".XXXX" entry.
            FlowNoDec = 4;
            FlowNoBigFont = true;
            TableNoBigFont = true;
            billTitleBigFont = true;
            DeliveryTel = true;
            Delivery = true;
            DeliveryAddress = true;
            DeliveryAddressBigFont = true;
            DeliveryTimeBigFont = false;
            DeliveryMemo = true;
            DeliveryMemoBigFont = false;
            // Assigning 0 leaves PrintZeroPriceFood at its false default, because only a value of
            // 1 forces that setting on.
            SuitFoodFormat = 0;
            ThisBillNo = true;
            Name = true;
            PresentFlag = true;
            ReturmFoodFlag = true;
            SepPriceFlag = true;
            Num = true;
            NumDec = 2;
            CouponFlag = true;
            SuitFoodFlag = true;
            PriceDec = 2;
            Amount = true;
            AmountDec = 2;
            DishFlag = true;
            DisAllowanceFlag = true;
            ExchangeFlag = true;
            OrgAmountDec = 2;
            DiscountAmountDec = 2;
            // One column is the default for the operation-hint section, which the OffColumns
            // summary also describes.
            OffColumns = 1;
            End = "欢迎下次光临！";
            Evmetor = true;
            LastCount = 0;
            VipPrintSet = false;
            VipPayRealAmount = false;
            PayRealAmount = false;
            BillingNo = true;
            CashierName = true;
            BillingTime = true;
            PersonFlag = false;
            VipPrintStart = 1;
            // Kept as a string, so "0" is text and not a number.
            DelTelNo = "0";
            VipPrintEnd = 3;
            TitleSize = 1;
            DetailSize = 1;
            LastSize = 1;
            PrintBackDish = true;
            OnlineBillNo = false;
            PrintOldInformation = true;
            ShowCheckoutChange = true;
            hideBalance = false;
            OrderQRCode = false;
            checkOutQRCode = false;
        }

        #region 账单单据设置

        /// <summary>
        /// 简化账单(THFReport)
        /// </summary>
        public bool ForecastChangeAmt { get; set; }

        /// <summary>
        /// 打印退菜
        /// </summary>
        public bool PrintBackDish { get; set; }

        /// <summary>
        /// 打印实付金额
        /// </summary>
        public bool PayRealAmount { get; set; }

        /// <summary>
        /// 会员信息打印设置
        /// </summary>
        public bool VipPrintSet { get; set; }

        /// <summary>
        /// 会员实付金额
        /// </summary>
        public bool VipPayRealAmount { get; set; }

        /// <summary>
        /// 会员信息打印起始位
        /// </summary>
        public int VipPrintStart { get; set; }

        /// <summary>
        /// 会员信息打印结束位
        /// </summary>
        public int VipPrintEnd { get; set; }

        /// <summary>
        /// 打印纸宽度(厘米)
        /// </summary>
        public int PrintPaperWidth { get; set; }

        /// <summary>
        /// 标准模板
        /// </summary>
        public int StandtrdTemp { get; set; }

        /// <summary>
        /// 删除账单中赠送和打折过的菜品
        /// </summary>
        public bool TruncateBill { get; set; }

        /// <summary>
        /// 单据顶部打印系统LOGO
        /// </summary>
        public bool PrintLogo { get; set; }

        /// <summary>
        /// Logo图片路径
        /// </summary>
        public string LogoPath { get; set; }

        /// <summary>
        /// 单据的标题，只打印最上面一行
        /// </summary>
        public string BillTitle { get; set; }

        /// <summary>
        /// 打印单据身份认定标识
        /// </summary>
        public bool BillIdentifies { get; set; }

        // 打印账单流水号
        public bool FlowNo { get; set; }

        // 打印账单流水号-大字体
        public bool FlowNoBigFont { get; set; }

        // 账单标题大字体
        public bool billTitleBigFont { get; set; }

        // 打印结账单号
        public bool PayNo { get; set; }

        // 打印餐台号
        public bool TableNo { get; set; }

        // 打印餐台号-大字体
        public bool TableNoBigFont { get; set; }

        // 打印结账时间B.结账时间
        public bool CheckOutTime_B { get; set; }

        /// <summary>
        /// 用餐时长
        /// </summary>
        public bool SpendingTime { get; set; }

        /// <summary>
        /// 截取打印结账单号（只显示后五位数字）
        /// </summary>
        public bool PayNoForFive { get; set; }

        /// <summary>
        /// 打印账单号
        /// </summary>
        public bool BillingNo { get; set; }

        /// <summary>
        /// 打印就餐人数
        /// </summary>
        public bool NumOfPeople { get; set; }

        /// <summary>
        /// 打印开台时间B.开台时间
        /// </summary>
        public bool BillingTime { get; set; }

        /// <summary>
        /// 打印结账人员号
        /// </summary>
        public bool CashierNo { get; set; }

        /// <summary>
        /// 账单备注
        /// </summary>
        public bool BillingMemo { get; set; }

        // 外卖附加单据打印
        // 打印外卖电话(如果有外卖电话的时候)
        public bool DeliveryTel { get; set; }

        /// <summary>
        /// 打印电话号码
        /// </summary>
        public string DelTelNo { get; set; }

        // 打印外卖标志
        public bool Delivery { get; set; }

        // 打印外卖地址
        public bool DeliveryAddress { get; set; }

        // 打印外卖地址-大字体
        public bool DeliveryAddressBigFont { get; set; }

        // 打印外卖时间-大字体
        public bool DeliveryTimeBigFont { get; set; }

        // 打印外卖操作员
        /// <summary>
        /// 外卖单附上操作员
        /// </summary>
        public bool TogoOper { get; set; }

        // 打印结账操作员
        /// <summary>
        /// 结单时打印收银员
        /// </summary>
        public bool CashierName { get; set; }

        // 点单操作员
        /// <summary>
        /// 点单时打印操作员
        /// </summary>
        public bool BillingName { get; set; }

        // 礼券金额
        /// <summary>
        /// 礼券金额(礼券消费券金额)
        /// </summary>
        public bool GiftCertAmount { get; set; }

        // 实收金额
        /// <summary>
        /// 实收金额
        /// </summary>
        public bool ReceiptAmount { get; set; }

        // 账单备注(显示不同新增的标题类)
        /// <summary>
        /// 结账后账单备注
        /// </summary>
        public bool DeliveryMemo { get; set; }

        // 账单备注2-大字体
        /// <summary>
        /// 结账后账单备注2-大字体
        /// </summary>
        public bool DeliveryMemoBigFont { get; set; }

        /// <summary>
        /// 外卖备注2-大字体(已经是结账后账单备注2-大字体)
        /// </summary>
        public bool BillMemo { get; set; }

        // 工位号
        /// <summary>
        /// 结单时展示菜品点单工位号
        /// </summary>
        public bool WorkNo { get; set; }

        /// <summary>
        /// 下单人员
        /// </summary>
        public bool PersonFlag { get; set; }

        /// <summary>
        /// 前台流水号
        /// </summary>
        public bool OnlineBillNo { get; set; }

        // 汇总打印附加加料
        /// <summary>
        /// 汇总打印附加加料
        /// </summary>
        public bool _foodAdd = false;
        /// <summary>
        /// Turning this on switches PrintClassNoSum off, because the two modes exclude each other.
        /// Turning it off changes nothing else.
        /// </summary>
        public bool FoodAdd
        {
            get { return _foodAdd; }
            set
            {
                _foodAdd = value;
                if (value)
                {
                    // PrintClassNoSum's own setter only cascades on true, so assigning false here
                    // cannot loop back into FoodAdd.
                    this.PrintClassNoSum = false;
                }
            }
        }

        // 汇总打印附加菜名
        /// <summary>
        /// 汇总打印附加菜名
        /// </summary>
        public bool _foodClass = false;
        /// <summary>
        /// Works like FoodAdd: turning it on clears PrintClassNoSum, and turning it off has no side
        /// effect.
        /// </summary>
        public bool FoodClass
        {
            get { return _foodClass; }
            set
            {
                _foodClass = value;
                if (value)
                {
                    this.PrintClassNoSum = false;
                }
            }
        }

        /// <summary>
        /// 打印0价格菜品
        /// wct3:促销菜/时价菜是否显示0价
        /// </summary>
        public bool _printZeroPriceFood = false;
        /// <summary>
        /// SuitFoodFormat writes through this property, so a suit format of 1 always turns it on.
        /// </summary>
        public bool PrintZeroPriceFood
        {
            get { return _printZeroPriceFood; }
            set
            {
                _printZeroPriceFood = value;
                if (value)
                {
                }
            }
        }

        /// <summary>
        /// 打印0数量菜品
        /// wct3:不显示0数量菜品
        /// </summary>
        public bool PrintZeroNumFood { get; set; }

        /// <summary>
        /// 同类不合计
        /// </summary>
        public bool _printClassNoSum = false;
        /// <summary>
        /// Turning this on clears the summary-add options and every per-item flag listed below.
        /// Turning it off does not restore them, so a caller that sets true and then false loses
        /// those flags.
        /// </summary>
        public bool PrintClassNoSum
        {
            get { return _printClassNoSum; }
            set
            {
                _printClassNoSum = value;
                if (value)
                {
                    // Setting FoodAdd and FoodClass to false does not re-enter this setter,
                    // because their cascade only fires on true.
                    this.FoodAdd = false;
                    this.FoodClass = false;
                    // These are plain auto-properties, so a later assignment of true can bring
                    // them back while PrintClassNoSum stays true. With several of these settings,
                    // the order of assignment decides the result.
                    this.PresentFlag = false;
                    this.ReturmFoodFlag = false;
                    this.SepPriceFlag = false;
                    this.CouponFlag = false;
                    this.DiscountFlag = false;
                    this.SuitFoodFlag = false;
                }
            }
        }

        // 账单的列标题信息
        /// <summary>
        /// 明细的列标题信息(只打印最上面一行。为空时不打印信息)
        /// </summary>
        public string ColumnHeaderInfo { get; set; }

        // 套餐打印格式
        public int _suitFoodFormat { get; set; }
        /// <summary>
        /// The cascade runs only through this property. Code that writes the backing members
        /// directly skips the PrintZeroPriceFood side effect, and so does a serializer that
        /// restores members instead of calling setters.
        /// </summary>
        public int SuitFoodFormat
        {
            get { return _suitFoodFormat; }
            set
            {
                _suitFoodFormat = value;
                // Only format 1 has a side effect. Switching away from 1 leaves PrintZeroPriceFood
                // on.
                if (value == 1)
                {
                    this.PrintZeroPriceFood = true;
                }
            }
        }

        // 账单内容设置
        /// <summary>
        /// 打印本单号(明细的显示本单号状态)
        /// </summary>
        public bool ThisBillNo { get; set; }

        /// <summary>
        /// 打印菜名(明细显示菜名状态)
        /// wct3:菜品名称
        /// </summary>
        public bool Name { get; set; }

        /// <summary>
        /// wct3：菜品料码
        /// </summary>
        public bool Barcode { get; set; }

        /// <summary>
        /// wct3:菜品规格
        /// </summary>
        public bool Size { get; set; }

        /// <summary>
        /// 打印赠送标志(菜品赠送状态)
        /// </summary>
        public bool PresentFlag { get; set; }

        // 打印退菜标志
        /// <summary>
        /// 打印退菜标志(菜名放大、打印退菜标志)
        /// </summary>
        public bool ReturmFoodFlag { get; set; }

        /// <summary>
        /// 单列出单价
        /// </summary>
        public bool SepPriceFlag { get; set; }

        /// <summary>
        /// 打印单位编号
        /// </summary>
        public bool UnitNo { get; set; }

        // 打印数量-数量精度
        /// <summary>
        /// 打印数量
        /// </summary>
        public bool Num { get; set; }

        /// <summary>
        /// 打印数量-数量精度
        /// </summary>
        public int NumDec { get; set; }

        /// <summary>
        /// 打印优惠券标志
        /// </summary>
        public bool CouponFlag { get; set; }

        /// <summary>
        /// 打印折扣标志
        /// </summary>
        public bool DiscountFlag { get; set; }

        /// <summary>
        /// 打印套菜标志
        /// </summary>
        public bool SuitFoodFlag { get; set; }

        // 打印价格-价格精度
        /// <summary>
        /// 打印价格
        /// </summary>
        public bool Price { get; set; }

        /// <summary>
        /// 打印价格-价格精度
        /// </summary>
        public int PriceDec { get; set; }

        // 打印金额-金额小数点
        /// <summary>
        /// 打印金额
        /// </summary>
        public bool Amount { get; set; }

        /// <summary>
        /// 打印金额-金额小数点
        /// </summary>
        public int AmountDec { get; set; }

        /// <summary>
        /// 打印热菜标志
        /// </summary>
        public bool DishFlag { get; set; }

        /// <summary>
        /// 打印备注标志
        /// </summary>
        public bool DisAllowanceFlag { get; set; }

        /// <summary>    
        /// 打印菜品称重标志        
        /// </summary>        
        public bool ExchangeFlag { get; set; }

        /// <summary>
        /// 打印原价
        /// </summary>
        public bool OrgAmount { get; set; }

        // 打印金额-原价小数点
        /// <summary>
        /// 打印原价
        /// </summary>
        public int OrgAmountDec { get; set; }

        /// <summary>
        /// 打印折扣
        /// </summary>
        public bool Discount { get; set; }

        /// <summary>
        /// 打印优惠金额
        /// </summary>
        public bool DiscountAmount { get; set; }

        /// <summary>
        /// 优惠金额-优惠金额小数点
        /// </summary>
        public int DiscountAmountDec { get; set; }

        /// <summary>
        /// wct3:打印菜中文名称
        /// </summary>
        public bool ChineseName { get; set; }

        /// <summary>
        /// 打印备注内容
        /// </summary>
        public bool TechMemo { get; set; }

        /// <summary>
        /// 打印退菜原因
        /// </summary>
        public bool PrebackReason { get; set; }

        /// <summary>
        /// 打印挂单餐台显示
        /// </summary>
        public bool DispHung { get; set; }

        /// <summary>
        /// 打印挂单编号
        /// </summary>
        public bool HangNo { get; set; }

        /// <summary>
        /// 显示平均消费
        /// wct3:统计表头显示平均消费额
        /// </summary>
        public bool AvgPay { get; set; }

        /// <summary>
        /// 打印折扣方案名称
        /// </summary>
        public bool DisProject { get; set; }

        /// <summary>
        /// 是否打印老单
        /// </summary>
        public bool PrintOldInformation { get; set; }

        /// <summary>
        /// 打印折扣原因
        /// </summary>
        public bool DisReason { get; set; }

        /// <summary>
        /// wct3:操作提示分栏打印（默认一列）
        /// </summary>
        public int OffColumns { get; set; }

        /// <summary>
        /// 下划线
        /// wct3:附加栏打印下划线
        /// </summary>
        public bool UnderWrite { get; set; }

        /// <summary>
        /// 欢迎下次光临
        /// wct3:底部备注
        /// </summary>
        public string End { get; set; }

        /// <summary>
        /// 打印二维码
        /// </summary>
        public bool TwoCode { get; set; }

        /// <summary>
        /// 二维码图片
        /// </summary>
        public string TwoCodePath { get; set; }

        /// <summary>
        /// 二维码说明
        /// </summary>
        public string TwoCodeDes { get; set; }

        /// <summary>
        /// 结账单添加二维码
        /// </summary>
        public bool checkOutQRCode { get; set; }

        /// <summary>
        /// 下单单据添加二维码
        /// </summary>
        public bool OrderQRCode { get; set; }

        /// <summary>
        /// 底部显示Siss
        /// </summary>
        public bool Evmetor { get; set; }

        /// <summary>
        /// 代理商
        /// </summary>
        public string Agent { get; set; }

        /// <summary>
        /// 服务电话
        /// </summary>
        public string EvmetorTel { get; set; }

        /// <summary>
        /// ae:自动流水号
        /// </summary>
        public bool IsAutoFlowNo { get; set; }

        /// <summary>
        /// 自动
        /// </summary>
        public string AutoFlowNo { get; set; }

        /// <summary>
        /// wct3:流水号显示右边订单号
        /// </summary>
        public bool IsFlowNoShowNo { get; set; }

        /// <summary>
        /// <para>0:不显示小数</para>
        /// <para>1:.X</para>
        /// <para>2:.XX</para>
        /// <para>3:.XXX</para>
        /// <para>4:.XXXX</para>
        /// </summary>
        public int FlowNoDec { get; set; }

        /// <summary>
        /// 账单标题字体大小
        /// </summary>
        public int TitleSize { get; set; }

        /// <summary>
        /// 账单明细字体大小
        /// </summary>
        public int DetailSize { get; set; }

        /// <summary>
        /// 账单尾部字体大小
        /// </summary>
        public int LastSize { get; set; }

        /// <summary>
        /// 账单末尾空行数
        /// </summary>
        public int LastCount { get; set; }

        //分店账单可以显示会员优惠信息
        /// <summary>
        /// 会员优惠显示
        /// </summary>
        public bool ShowMemberYH { get; set; }

        /// <summary>
        /// 检查账单明细合计总和是否等于账单合计打印(正餐打印账单的赠送合计为负值)
        /// </summary>
        public bool CheckDetailSum { get; set; }

        /// <summary>
        /// 在结账单上面打印应收找零金额
        /// wct3:选择标记显示结账找零
        /// </summary>
        public bool ShowCheckoutChange { get; set; }

        /// <summary>
        /// 了解生成账单结账隐藏余额信息
        /// wct3:总计不减余额
        /// </summary>
        public bool hideBalance { get; set; }

        /// <summary>
        /// 账单是否显示开台单号
        /// </summary>
        public bool BillingNoForPos { get; set; }

        /// <summary>
        /// POS账单是否显示结账单号
        /// </summary>
        public bool PayNoForPos { get; set; }

        /// <summary>
        /// POS账单是否显示收银员
        /// </summary>
        public bool CashierNameForPos { get; set; }

        /// <summary>
        /// POS账单是否显示开台时间
        /// </summary>
        public bool BillingTimeForPos { get; set; }

        /// <summary>
        /// POS账单是否显示结账时间
        /// </summary>
        public bool CheckOutTimeForPos { get; set; }

        /// <summary>
        /// POS账单是否显示收银员号
        /// </summary>
        public bool CashierNoForPos { get; set; }

        /// <summary>
        /// 获取账单设置
        /// </summary>
        /// <param name="serverAddress"></param>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public static BillSettingModel GetBillSetting(string serverAddress, string clientNo)
        {
            // Always returns null for now, so every caller must handle null or fall back to new
            // BillSettingModel().
            return null;
        }

        #endregion
    }
}
