/*
 * Layout and content switches for printing the total bill (总单): paper width, title and column
 * header, which header, detail and footer fields appear, decimal places and font sizes. The
 * constructor sets most values, and the rest default to false, null or 0. The static
 * GetZBillSetting loads the stored setting through ISysParameterService and never returns null: it
 * falls back to a freshly constructed default model.
 */
using System;

namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 总单
    /// </summary>
    [Serializable]
    public class ZBillSettingModel : Setting
    {
        public ZBillSettingModel()
        {
            // The column header is a literal aligned with spaces. It is not rebuilt from
            // PrintPaperWidth or from the column switches.
            ColumnHeaderInfo = "品名           数量    价格     金额";
            PrintPaperWidth = 32;
            StandtrdTemp = 0;
            BillIdentifies = true;
            TableNo = true;
            FlowNo = true;
            TableNoBigFont = true;
            // Unlike CustomBill_SuitFoodFormat, this setter has no side effects, so a value of 1
            // changes nothing else.
            SuitFoodFormat = 0;

            ThisBillNo = true;
            Name = true;
            PresentFlag = true;
            ReturmFoodFlag = true;
            SepPriceFlag = true;
            Num = true;
            // The decimal counts default to 2, but Price, OrgAmount and DiscountAmount are not set
            // here, so those columns start off even though their decimals are configured.
            NumDec = 2;
            CouponFlag = true;
            SuitFoodFlag = true;
            PriceDec = 2;
            Amount = true;
            AmountDec = 2;
            DishFlag = true;
            DisAllowanceFlag = true;
            OrgAmountDec = 2;
            DiscountAmountDec = 2;
            BillingNo = true;
            CashierName = true;
            BillingTime = true;
            PrintBackDish = true;
            AmountsFlag = true;
            QtysFlag = true;
            OperIDFlag = true;
            DtOperdateFlag = true;
            PersonFlag = false;
            BillingMemo =false;
            // The title, detail and footer font sizes all start at 1.
            TitleSize = 1;
            DetailSize = 1;
            LastSize = 1;
            OtherOperatorReason = false;

            OrderClerkFlag = false;
            OrderTimeFlag = false;

           // The split line and branch name are off by default; head_title and BillTitle stay
           // null.
           split_line=false;
           branch_name = false;
        }

        public bool branch_name { get; set; }

        public string head_title { get; set; }

        public bool split_line { get; set; }
        
        public int PrintPaperWidth { get; set; }

        public int StandtrdTemp { get; set; }

        public string BillTitle { get; set; }

        public bool BillIdentifies { get; set; }

        public bool FlowNo { get; set; }

        public bool TableNo { get; set; }

        public bool TableNoBigFont { get; set; }

        public bool CheckOutTime { get; set; }

        public bool BillingNo { get; set; }

        public bool NumOfPeople { get; set; }

        public bool BillingTime { get; set; }

        public bool CashierNo { get; set; }

        public bool BillingMemo { get; set; }

        //显示接待
        public bool OperIDFlag { get; set; }

        //显示接待(姓名)
        public bool DtOperdateFlag { get; set; }

        //显示经理
        public bool PersonFlag { get; set; }

        //显示备注
        public bool MemoFlag { get; set; }

        //首菜员
        public bool TogoOper { get; set; }

        public bool CashierName { get; set; }

        public bool BillingName { get; set; }

        public bool BillMemo { get; set; }

        public bool WorkNo { get; set; }

        public bool PrintBackDish { get; set; }

        public bool QtysFlag { get; set; }

        public bool AmountsFlag { get; set; }

        public int TitleSize { get; set; }

        public int DetailSize { get; set; }

        public int LastSize { get; set; }

        public string ColumnHeaderInfo { get; set; }

        /// <summary>
        /// A private auto-property that acts as the backing store for SuitFoodFormat.
        /// </summary>
        private int _suitFoodFormat { get; set; }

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

        public bool ThisBillNo { get; set; }

        public bool Name { get; set; }

        public bool Barcode { get; set; }

        public bool Size { get; set; }

        public bool PresentFlag { get; set; }

        public bool ReturmFoodFlag { get; set; }

        public bool SepPriceFlag { get; set; }

        public bool UnitNo { get; set; }

        public bool Num { get; set; }

        public int NumDec { get; set; }

        public bool CouponFlag { get; set; }

        public bool DiscountFlag { get; set; }

        public bool SuitFoodFlag { get; set; }

        public bool Price { get; set; }

        public int PriceDec { get; set; }

        public bool Amount { get; set; }

        public int AmountDec { get; set; }

        public bool DishFlag { get; set; }

        public bool DisAllowanceFlag { get; set; }

        public bool OrgAmount { get; set; }

        public int OrgAmountDec { get; set; }

        public bool Discount { get; set; }

        public bool DiscountAmount { get; set; }

        public int DiscountAmountDec { get; set; }

        public bool ChineseName { get; set; }

        public bool TechMemo { get; set; }

        public bool GetFoodNo { get; set; }

        public bool OtherOperatorReason { get; set; }

        public bool OrderClerkFlag { get; set; }

        public bool OrderTimeFlag { get; set; }

        /// <summary>
        /// 获取总单设置
        /// </summary>
        /// <returns></returns>
        public static ZBillSettingModel GetZBillSetting(string serverAddress, string clientNo)
        {
            // Throws a plain Exception when either argument is null or empty, before any service
            // call is made.
            if (string.IsNullOrEmpty(serverAddress) || string.IsNullOrEmpty(clientNo))
            {
                throw new Exception("服务端地址或客户端编号获取失败！");
            }
            // A new proxy is created on every call; nothing is cached.
            Services.Sys.ISysParameterService service = ServiceProxy.Create<Services.Sys.ISysParameterService>();
            ZBillSettingModel model = service.GetZBillSetting(clientNo);
            // When the service has no stored setting, the caller gets the constructor defaults
            // instead of null.
            if (model == null)
            {
                return new ZBillSettingModel();
            }
            return model;
        }

    }
}
