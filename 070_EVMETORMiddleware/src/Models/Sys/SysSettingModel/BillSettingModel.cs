using EVMETOR.Middleware.Services.Sys;
using System;


namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 系统参数
    /// </summary>
    /// 
    [Serializable]
    public class BillSettingModel : Setting
    {
        /// <summary>
        /// Backing fields let the setters below enforce mutual exclusion between the deduplicated
        /// mode and the add-on, split and per-flag options.
        /// </summary>
        private bool _foodAdd = false;

        private bool _foodClass = false;

        private bool _printZeroPriceFood = false;

        private bool _printClassNoSum = false;

        /// <summary>
        /// Defaults describe a receipt for 32-character paper; properties not set here start false,
        /// 0 or null.
        /// </summary>
        public BillSettingModel()
        {
            ForecastChangeAmt = false;
            // Column header spacing should fit within PrintPaperWidth, 32 characters by default.
            ColumnHeaderInfo = "品名           数量    价格     金额";
            PrintPaperWidth = 32;

            StandtrdTemp = 0;
            BillIdentifies = true;

            PayNo = true;
            TableNo = true;
            GetFoodNo = true;
            GetFoodNoBigFont = true;
            FlowNo = false;
            // Flow number is shown with 4 digits when automatic flow numbers are used.
            FlowNoDec = 4;
            FlowNoBigFont = true;
            TableNoBigFont = true;

            billTitleBigFont = true;

            DeliveryTel = true;//外卖电话
            Delivery = true;
            DeliveryAddress = true;//外卖地址
            DeliveryAddressBigFont = true;
            DeliveryTimeBigFont = false;
            DeliveryMemo = true;//外卖备注
            DeliveryMemoBigFont = false;

            // Set through the property setter; 0 does not trigger the PrintZeroPriceFood side
            // effect.
            SuitFoodFormat = 0;

            ThisBillNo = true;
            Name = true;
            // These flags are set before any PrintClassNoSum assignment; turning that mode on
            // later clears them.
            PresentFlag = true;
            ReturmFoodFlag = true;
            SepPriceFlag = true;

            LinShiDishFlag = false;

            Num = true;
            // Numbers of decimal places for quantity, price and amounts; 2 prints 12.5 as 12.50.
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
            // Number of receipt copies, or parts, to output.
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

            // Member multi-copy range 1 to 3, used only when VipPrintSet is on.
            VipPrintStart = 1;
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
            PrintOnlineNoBarCode = true;
            OrderQRCode = false;
            checkOutQRCode = false;
            title_blank_line_cnt = 0;

            z7_print_show_name = 0;
            z7_print_show_amount = 0;
        }

        /// <summary>
        /// 标题头部打印空行数
        /// </summary>
        public int title_blank_line_cnt { get; set; }
         

        /// <summary>
        /// Integer display codes with 0 as the default.
        /// </summary>
        public int z7_print_show_name { get; set; }
        public int z7_print_show_amount { get; set; }

        #region 账单设置

        /// <summary>
        /// 显示正价和预测售价.逗号分隔
        /// </summary>
        public bool ForecastChangeAmt { get; set; }
        /// <summary>
        /// 打印退菜
        /// </summary>
        public bool PrintBackDish { get; set; }
        /// <summary>
        /// 结账单打印实收金额
        /// </summary>
        public bool PayRealAmount { get; set; }

        /// <summary>
        /// 会员多份打印结账单
        /// </summary>
        public bool VipPrintSet { get; set; }

        /// <summary>
        /// 会员打印结账单实收金额
        /// </summary>
        public bool VipPayRealAmount { get; set; }

        /// <summary>
        /// 会员多份打印开始
        /// </summary>
        public int VipPrintStart { get; set; }

        /// <summary>
        /// 会员多份打印截止
        /// </summary>
        public int VipPrintEnd { get; set; }
        /// <summary>
        /// 小票打印统一时间段，用,隔开
        /// </summary>
        public int print_time_interval { get; set; }
        /// <summary>
        /// 打印纸宽度
        /// </summary>
        public int PrintPaperWidth { get; set; }
        /// <summary>
        /// 小票文本变大
        /// </summary>
        public int StandtrdTemp { get; set; }
        /// <summary>
        /// 截取账单前面字符串
        /// </summary>
        public bool TruncateBill { get; set; }
        /// <summary>
        /// 打印LOGO
        /// </summary>
        public bool PrintLogo { get; set; }
        /// <summary>
        /// LOGO路径
        /// </summary>
        public string LogoPath { get; set; }
        /// <summary>
        /// 账单抬头
        /// </summary>
        public string BillTitle { get; set; }
        /// <summary>
        /// 区分厨打账单显示
        /// </summary>
        public bool BillIdentifies { get; set; }

        /// <summary>
        /// 打印流水
        /// </summary>
        public bool FlowNo { get; set; }
        /// <summary>
        /// 流水号点菜单号大字体
        /// </summary>
        public bool FlowNoBigFont { get; set; } 

        /// <summary>
        /// 类别名称大字体
        /// </summary>
        public bool TypeNameBigFont { get; set; }
        /// <summary>
        /// 大标题大字符
        /// </summary>
        public bool billTitleBigFont { get; set; }

        /// <summary>
        /// 点菜单号
        /// </summary>
        public bool PayNo { get; set; }
        /// <summary>
        /// 打印餐桌号
        /// </summary>
        public bool TableNo { get; set; }
        /// <summary>
        /// 取食号
        /// </summary>
        public bool GetFoodNo { get; set; }
        /// <summary>
        /// 取食号大字体
        /// </summary>
        public bool GetFoodNoBigFont { get; set; }
        /// <summary>
        /// 餐桌号大字体
        /// </summary>
        public bool TableNoBigFont { get; set; }
        /// <summary>
        /// 结账时间打大字体
        /// </summary>
        public bool CheckOutTime_B { get; set; }

        /// <summary>
        /// 用餐时间
        /// </summary>
        public bool SpendingTime { get; set; }
        /// <summary>
        /// 5位结账单号
        /// </summary>
        public bool PayNoForFive { get; set; }

        /// <summary>
        /// 账单号
        /// </summary>
        public bool BillingNo { get; set; }

        /// <summary>
        /// 用膳人数
        /// </summary>
        public bool NumOfPeople { get; set; }

        /// <summary>
        /// 账单时间
        /// </summary>
        public bool BillingTime { get; set; }


        /// <summary>
        /// 收银员号
        /// </summary>
        public bool CashierNo { get; set; }

        /// <summary>
        /// 备注信息
        /// </summary>
        public bool BillingMemo { get; set; }

        /// <summary>
        /// 外卖输出电话
        /// </summary>
        public bool DeliveryTel { get; set; }

        /// <summary>
        /// 服务员号
        /// </summary>
        public bool Waiter { get; set; }
        /// <summary>
        /// 营销员号
        /// </summary>
        public bool MarkId { get; set; }

        /// <summary>
        /// 外卖电话号码
        /// </summary>
        public String DelTelNo { get; set; }
        /// <summary>
        /// 送餐信息
        /// </summary>
        public bool Delivery { get; set; }

        /// <summary>
        /// 外卖地址
        /// </summary>
        public bool DeliveryAddress { get; set; }
        /// <summary>
        /// 外卖地址大字体
        /// </summary>
        public bool DeliveryAddressBigFont { get; set; }

        /// <summary>
        /// 外卖时间大字体
        /// </summary>
        public bool DeliveryTimeBigFont { get; set; }

        /// <summary>
        /// 外卖送餐员号
        /// </summary>
        public bool TogoOper { get; set; }

        /// <summary>
        /// 收银员
        /// </summary>
        public bool CashierName { get; set; }
        /// <summary>
        /// 挂账人
        /// </summary>
        public bool BillingName { get; set; }    
        /// <summary>
        /// 礼金金额
        /// </summary>
        public bool GiftCertAmount { get; set; }
        /// <summary>
        /// 单据金额
        /// </summary>
        public bool ReceiptAmount { get; set; }

        /// <summary>
        /// 外卖备注
        /// </summary>
        public bool DeliveryMemo { get; set; }

        /// <summary>
        /// 外卖备注小中字体
        /// </summary>
        public bool DeliveryDetailMiddlerFont { get; set; }

        /// <summary>
        /// ONotice打印不输出条形码
        /// </summary>
        public bool PrintOnlineNoBarCode { get; set; }

        /// <summary>
        /// 外卖备注大字体
        /// </summary>
        public bool DeliveryMemoBigFont { get; set; }

        /// <summary>
        /// 线上账单号
        /// </summary>
        public bool OnlineBillNo { get; set; }

        /// <summary>
        /// 点菜单备注
        /// </summary>
        public bool BillMemo { get; set; }

        /// <summary>
        /// 工号
        /// </summary>
        public bool WorkNo { get; set; }

        /// <summary>
        /// 消费会员姓名
        /// </summary>
        public bool PersonFlag { get; set; }
        /// <summary>
        /// 额外消费追加
        /// </summary>
        public bool FoodAdd
        {
            get
            {
                return _foodAdd;
            }
            set
            {
                _foodAdd = value;

                // Turning on add-on printing clears deduplicated mode; the reverse clearing in
                // PrintClassNoSum keeps the two from being on together.
                if (value)//追加打印时，不使用去重模式
                {
                    PrintClassNoSum = false;
                }
            }
        }

        /// <summary>
        /// 额外消费分单
        /// </summary>
        public bool FoodClass
        {
            get
            {
                return _foodClass;
            }
            set
            {
                _foodClass = value;

                // Split printing likewise cannot coexist with deduplicated mode.
                if (value)//分单打印，不使用去重模式
                {
                    PrintClassNoSum = false;
                }
            }
        }

        /// <summary>
        /// 打印0价格菜
        /// </summary>
        public bool PrintZeroPriceFood
        {

            get
            {
                return _printZeroPriceFood;
            }
            set
            {
                _printZeroPriceFood = value;
            }

        }

        /// <summary>
        /// 打印0数量菜
        /// </summary>
        public bool PrintZeroNumFood { get; set; }

        /// <summary>
        /// 品项合并去掉重复
        /// </summary>
        public bool PrintClassNoSum
        {
            get
            {
                return _printClassNoSum;
            }
            set
            {
                _printClassNoSum = value;

                // Only setting true cascades; setting false leaves the other flags as they are.
                // The nested FoodAdd and FoodClass setters get false, so they do not reset
                // PrintClassNoSum again.
                if (value)
                {
                    FoodAdd = false;
                    FoodClass = false;
                    PresentFlag = false;
                    ReturmFoodFlag = false;
                    SepPriceFlag = false;
                    CouponFlag = false;
                    DiscountFlag = false;
                    SuitFoodFlag = false;
                }
            }
        }

        /// <summary>
        /// 表头信息:品名|数量|价格|和金额的间距距离由2个空格隔开,暂时最大距离为20个字符
        /// </summary>
        public String ColumnHeaderInfo { get; set; }

        /// <summary>
        /// Auto-property used as the backing store for SuitFoodFormat.
        /// </summary>
        private int _suitFoodFormat { get; set; }

        /// <summary>
        /// 0不打印(目前只保留该选项)
        /// 1打印套菜名，套内菜设置中打印菜名的菜
        /// 2打印套菜名，套内菜设置中打印菜名的菜，不打印套内菜价格
        /// 3其它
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

                // Format 1 forces zero-price dishes to print so set-meal items can appear; other
                // values leave PrintZeroPriceFood unchanged, and switching away from 1 does not
                // turn it back off.
                if (value == 1)
                {
                    PrintZeroPriceFood = true;
                }
            }
        }

        /// <summary>
        /// 每单重置单号
        /// </summary>
        public bool ThisBillNo { get; set; }

        /// <summary>
        /// 菜名
        /// </summary>
        public bool Name { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public bool Barcode { get; set; }

        /// <summary>
        /// 分别
        /// </summary>
        public bool Size { get; set; }

        /// <summary>
        /// 赠送
        /// </summary>
        public bool PresentFlag { get; set; }

        /// <summary>
        /// 赠返
        /// </summary>
        public bool ReturmFoodFlag { get; set; }

        /// <summary>
        /// 时价
        /// </summary>
        public bool SepPriceFlag { get; set; }

        /// <summary>
        /// 计量单位
        /// </summary>
        public bool UnitNo { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public bool Num { get; set; }

        /// <summary>
        /// 数量保留小数位数
        /// </summary>
        public int NumDec { get; set; }
        /// <summary>
        /// 全单特价
        /// </summary>
        public bool CouponFlag { get; set; }

        /// <summary>
        /// 纷单折扣
        /// </summary>
        public bool DiscountFlag { get; set; }

        /// <summary>
        /// 套菜子菜带格式
        /// </summary>
        public bool SuitFoodFlag { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public bool Price { get; set; }

        /// <summary>
        /// 价格保留小数位数
        /// </summary>
        public int PriceDec { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public bool Amount { get; set; }
        /// <summary>
        /// 金额保留小数位数
        /// </summary>
        public int AmountDec { get; set; }

        /// <summary>
        /// 菜品折扣
        /// </summary>
        public bool DishFlag { get; set; }

        /// <summary>
        /// 转菜折让
        /// </summary>
        public bool DisAllowanceFlag { get; set; }

        /// <summary>
        /// 菜名替换
        /// </summary>
        public bool ExchangeFlag { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public bool OrgAmount { get; set; }

        /// <summary>
        /// 原价保留小数位数
        /// </summary>
        public int OrgAmountDec { get; set; }

        /// <summary>
        /// 优惠
        /// </summary>
        public bool Discount { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public bool DiscountAmount { get; set; }

        /// <summary>
        /// 优惠金额保留小数位数
        /// </summary>
        public int DiscountAmountDec { get; set; }
        /// <summary>
        /// 购菜编号
        /// </summary>
        public bool ChineseName { get; set; }

        /// <summary>
        /// 特别要求
        /// </summary>
        public bool TechMemo { get; set; }

        /// <summary>
        /// 退单原因
        /// </summary>
        public bool PrebackReason { get; set; }

        /// <summary>
        /// 挂单的信息
        /// </summary>
        public bool DispHung { get; set; }

        /// <summary>
        /// 挂单号
        /// </summary>
        public bool HangNo { get; set; }

        /// <summary>
        /// 隔数会员特价
        /// </summary>
        public bool AvgPay { get; set; }
        /// <summary>
        /// 营销优惠活动
        /// </summary>
        public bool DisProject { get; set; }

        /// <summary>
        /// 当前账单是否需要打印上次账单结帐
        /// </summary>
        public bool PrintOldInformation { get; set; }

        /// <summary>
        /// 优惠原因
        /// </summary>
        public bool DisReason { get; set; }
        /// <summary>
        /// 输出几联小票,连单为是是
        /// </summary>
        public int OffColumns { get; set; }

        /// <summary>
        /// 签名栏
        /// </summary>
        public bool UnderWrite { get; set; }

        /// <summary>
        /// 结尾信息
        /// </summary>
        public String End { get; set; }

        /// <summary>
        /// 是否使用二维码
        /// </summary>
        public bool TwoCode { get; set; }

        /// <summary>
        /// 二位码路径
        /// </summary>
        public String TwoCodePath { get; set; }

        /// <summary>
        /// 二位码描述
        /// </summary>
        public String TwoCodeDes { get; set; }
        /// <summary>
        /// 结账单打印结账号二位码
        /// </summary>
        public bool checkOutQRCode { get; set; }

        /// <summary>
        /// 打印点菜单二维码
        /// </summary>
        public bool OrderQRCode { get; set; }

        /// <summary>
        /// 是否打印"EVMETOR"底部尾部信息
        /// </summary>
        public bool Evmetor { get; set; }

        /// <summary>
        /// 代理公司
        /// </summary>
        public String Agent { get; set; }

        /// <summary>
        /// 代理公司联系电话
        /// </summary>
        public String EvmetorTel { get; set; }

        /// <summary>
        /// 永不结账模式下，是否自动获取流水号
        /// </summary>
        public bool IsAutoFlowNo { get; set; }

        /// <summary>
        /// 流水号自动获取携带的前缀
        /// </summary>
        public String AutoFlowNo { get; set; }

        /// <summary>
        /// 流水号显示自动获取流水号
        /// </summary>
        public bool IsFlowNoShowNo { get; set; }

        /// <summary>
        /// 流水号显示位数,当自动获取流水时配置此项
        /// </summary>
        public int FlowNoDec { get; set; }

        /// <summary>
        /// 点菜单标题大小
        /// </summary>
        public int TitleSize { get; set; }

        /// <summary>
        /// 点菜单明细标题大小
        /// </summary>
        public int DetailSize { get; set; }

        /// <summary>
        /// 点菜单底部大小
        /// </summary>
        public int LastSize { get; set; }

        /// <summary>
        /// 点菜单底部空行数
        /// </summary>
        public int LastCount { get; set; }

        /// <summary>
        /// 结账单显示折扣
        /// </summary>
        public bool ShowMemberYH { get; set; }

        /// <summary>
        /// 点菜单是否需要在底部清单汇总与上面明细一样多的项数
        /// </summary>
        public bool CheckDetailSum { get; set; }


        /// <summary>
        /// 显示找零
        /// </summary>
        public bool ShowCheckoutChange { get; set; }

        /// <summary>
        /// 隐藏账户余额
        /// </summary>
        public bool hideBalance { get; set; }
        /// <summary>
        /// 临时菜不打印模式
        /// </summary>
        public bool LinShiDishFlag { get; set; }
        /// <summary>
        /// 打印餐厅账单快捷打印设置
        /// </summary>
        public bool BillingNoForPos { get; set; }
        /// <summary>
        /// Quick-print toggles for the POS restaurant bill, alongside BillingNoForPos.
        /// </summary>
        public bool PayNoForPos { get; set; }
        public bool CashierNameForPos { get; set; }
        public bool BillingTimeForPos { get; set; }
        public bool CheckOutTimeForPos { get; set; }
        public bool CashierNoForPos { get; set; }
        #endregion


        /// <summary>
        /// 获取账单设置
        /// </summary>
        /// <param name="serverAddress">服务端地址</param>
        /// <param name="clientNo">客户端编号</param>
        public static BillSettingModel GetBillSetting(string serverAddress, string clientNo)
        {
            // Both arguments are required, but only clientNo is sent to the service.
            if (string.IsNullOrEmpty(serverAddress) || string.IsNullOrEmpty(clientNo))
            {
                throw new Exception("服务端地址或客户端编号获取失败！");
            }
            // Service errors are not caught here and reach the caller.
            BillSettingModel model = ServiceProxy.Create<ISysParameterService>().GetBillSetting(clientNo);

            // A null reply falls back to the constructor defaults.
            if (model == null)
            {
                return new BillSettingModel();
            }
            else
            {
                return model;
            }
        }

    }
}
