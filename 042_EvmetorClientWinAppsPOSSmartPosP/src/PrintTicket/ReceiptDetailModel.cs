/*
 * Holds the switches and column widths that decide which detail lines a printed bill includes and
 * how wide each column is. Each member is a plain get/set pair over a field, or an auto-property.
 * There is no validation, no link between flags and no computed value, so code that lays out the
 * bill gets these values exactly as they were set. A new instance has every flag false, every
 * width 0 and a page count of 0, because the constructor does nothing and only the initializers
 * supply values.
 */
using System.Drawing.Drawing2D;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintTicket
{
    public class ReceiptDetailModel
    {
        /// <summary>
        /// The explicit false and 0 initializers on these fields match the defaults the runtime
        /// would assign anyway, so removing them would not change how a new instance behaves.
        /// </summary>
        private bool m_enableNew = false;
        private bool m_isbillprintname = false;
        private bool m_isbillprintqty = false;
        private bool m_isbillprintprice = false;
        private bool m_isbillprintamount = false;
        private bool m_isbillprintsaleprice = false;
        private bool m_isbillprintsaleamount = false;
        private bool m_isbillprintpayamount = false;
        private bool m_isbillprintspecialamount = false;
        private bool m_isbillprintpaytip = false;
        private bool m_isbillprintpayname = false;
        /// <summary>
        /// Each flag is independent of the others; setting one never changes another, and no
        /// combination is rejected.
        /// </summary>
        private bool m_isbillprinttowrow = false;
        private bool m_isbillprintcategory = false;
        private bool m_isbillprintmembercode = false;
        private bool m_isbillprintdiscount = false;
        private bool m_isbillprintorderno = false;
        private bool m_isbillprintitemmark = false;
        private bool m_isBillPrintItemUnit = false;
        private bool m_isBillPrintCategorySum = false;
        private bool m_isBillPrintOdd = false;
        private bool m_isBillPrintDiscountAmount = false;
        private bool m_isBillPrintDiscountTotal = false;
        /// <summary>
        /// Backs the only flag named for suppressing output rather than for printing something, so
        /// its false default has the opposite sense by name from the IsBillPrint flags around it.
        /// </summary>
        private bool m_isNotPrintPackageDetail = false;
        private bool m_isBillPrintAccount = false;
        private bool m_isBillPrintReturn = false;
        private bool m_isBillPrintAmountdue = false;
        private bool m_isBillPrintTakeNo = false;
        private bool m_isBillPrintTotal = false;
        /// <summary>
        /// The widths are decimal, so fractional values survive. None is checked for sign or
        /// against the others, so no rule such as a maximum total is enforced here.
        /// </summary>
        private decimal m_billitemwidth = 0;
        private decimal m_billqtywidth = 0;
        private decimal m_billpricewidth = 0;
        private decimal m_billamountwidth = 0;
        private decimal m_billsalepricewidth = 0;
        private decimal m_billtipwidth = 0;
        private decimal m_billpaywaywidth = 0;
        private decimal m_billpayamountwidth = 0;
        private decimal m_billpagerwidth = 0;
        /// <summary>
        /// Starts at 0 and accepts any int, including negative values; no minimum of 1 is applied
        /// in this class.
        /// </summary>
        private int m_billprintpage = 0;

        /// <summary>
        /// The empty constructor leaves all state to the field initializers, so the settings must
        /// be filled in afterwards through setters or an object initializer.
        /// </summary>
        public ReceiptDetailModel()
        {
        }


        /// <summary>
        /// EnableNew controls nothing within this class; whatever effect it has depends entirely on
        /// the code that reads it.
        /// </summary>
        public bool EnableNew
        {
            get
            {
                return m_enableNew;
            }
            set
            {
                m_enableNew = value;
            }
        }
        /// <summary>
        /// Like every flag below, this getter returns the stored value with no derivation, so
        /// reading it right after construction gives false.
        /// </summary>
        public bool IsBillPrintName
        {
            get
            {
                return m_isbillprintname;
            }
            set
            {
                m_isbillprintname = value;
            }
        }
        public bool IsBillPrintQty
        {
            get
            {
                return m_isbillprintqty;
            }
            set
            {
                m_isbillprintqty = value;
            }
        }
        public bool IsBillPrintPrice
        {
            get
            {
                return m_isbillprintprice;
            }
            set
            {
                m_isbillprintprice = value;
            }
        }
        public bool IsBillPrintAmount
        {
            get
            {
                return m_isbillprintamount;
            }
            set
            {
                m_isbillprintamount = value;
            }
        }
        public bool IsBillPrintSalePrice
        {
            get
            {
                return m_isbillprintsaleprice;
            }
            set
            {
                m_isbillprintsaleprice = value;
            }
        }
        public bool IsBillPrintSaleAmount
        {
            get
            {
                return m_isbillprintsaleamount;
            }
            set
            {
                m_isbillprintsaleamount = value;
            }
        }
        public bool IsBillPrintSpecialAmount
        {
            get
            {
                return m_isbillprintspecialamount;
            }
            set
            {
                m_isbillprintspecialamount = value;
            }
        }
        public bool IsBillPrintPayTip
        {
            get
            {
                return m_isbillprintpaytip;
            }
            set
            {
                m_isbillprintpaytip = value;
            }
        }
        public bool IsBillPrintPayName
        {
            get
            {
                return m_isbillprintpayname;
            }
            set
            {
                m_isbillprintpayname = value;
            }
        }
        public bool IsBillPrintPayAmount
        {
            get
            {
                return m_isbillprintpayamount;
            }
            set
            {
                m_isbillprintpayamount = value;
            }
        }
        public bool IsBillPrintTowRow
        {
            get
            {
                return m_isbillprinttowrow;
            }
            set
            {
                m_isbillprinttowrow = value;
            }
        }
        public bool IsBillPrintCategory
        {
            get
            {
                return m_isbillprintcategory;
            }
            set
            {
                m_isbillprintcategory = value;
            }
        }
        public bool IsBillPrintMemberCode
        {
            get
            {
                return m_isbillprintmembercode;
            }
            set
            {
                m_isbillprintmembercode = value;
            }
        }


        /// <summary>
        /// 打印小票是否显示折扣
        /// </summary>
        public bool IsBillPrintDiscount
        {
            get
            {
                return m_isbillprintdiscount;
            }
            set
            {
                m_isbillprintdiscount = value;
            }
        }


        /// <summary>
        /// 打印订单号
        /// </summary>
        public bool IsBillPrintOrderNo
        {
            get
            {
                return m_isbillprintorderno;
            }
            set
            {
                m_isbillprintorderno = value;
            }
        }

        /// <summary>
        /// 打印小票菜品备注
        /// </summary>
        public bool IsBillPrintItemMark
        {
            get
            {
                return m_isbillprintitemmark;
            }
            set
            {
                m_isbillprintitemmark = value;
            }
        }

        /// <summary>
        /// 账单是否打印单位
        /// </summary>
        public bool IsBillPrintItemUnit
        {
            // From here on the accessors are written on single lines; they store and return values
            // exactly like the expanded ones above.
            get { return m_isBillPrintItemUnit; }
            set { m_isBillPrintItemUnit = value; }
        }

        /// <summary>
        /// 账单是否打印按菜品类别合计
        /// </summary>
        public bool IsBillPrintCategorySum
        {
            get { return m_isBillPrintCategorySum; }
            set { m_isBillPrintCategorySum = value; }
        }
        /// <summary>
        /// 账单是否打印抹零
        /// </summary>
        public bool IsBillPrintOdd
        {
            get { return m_isBillPrintOdd; }
            set { m_isBillPrintOdd = value; }
        }

        /// <summary>
        /// 账单是否打印折扣金额
        /// </summary>
        public bool IsBillPrintDiscountAmount
        {
            get { return m_isBillPrintDiscountAmount; }
            set { m_isBillPrintDiscountAmount = value; }
        }

        /// <summary>
        /// 账单是否打印折扣合计
        /// </summary>
        public bool IsBillPrintDiscountTotal
        {
            get { return m_isBillPrintDiscountTotal; }
            set { m_isBillPrintDiscountTotal = value; }
        }

        /// <summary>
        /// 账单是否打印账号
        /// </summary>
        public bool IsBillPrintAccount
        {
            get { return m_isBillPrintAccount; }
            set { m_isBillPrintAccount = value; }
        }

        /// <summary>
        /// 账单是否打印退菜金额
        /// </summary>
        public bool IsBillPrintReturn
        {
            get { return m_isBillPrintReturn; }
            set { m_isBillPrintReturn = value; }
        }

        /// <summary>
        /// 账单是否打印应收金额
        /// </summary>
        public bool IsBillPrintAmountdue
        {
            get { return m_isBillPrintAmountdue; }
            set { m_isBillPrintAmountdue = value; }
        }

        /// <summary>
        /// 账单是否打印取餐号
        /// </summary>
        public bool IsBillPrintTakeNo
        {
            get { return m_isBillPrintTakeNo; }
            set { m_isBillPrintTakeNo = value; }
        }

        /// <summary>
        /// 账单是否打印合计
        /// </summary>
        public bool IsBillPrintTotal
        {
            get { return m_isBillPrintTotal; }
            set { m_isBillPrintTotal = value; }
        }
        /// <summary>
        /// These three auto-properties have no named backing field. Their "= false" initializers
        /// match the bool default, so they start in the same state as the field-backed flags.
        /// </summary>
        public bool IsBillPrintCardNo { get; set; } = false;
        public bool IsFlavorAdditives { get; set; } = false;
        public bool IsCategory { get; set; } = false;






        /// <summary>
        /// 打印小票内容宽度
        /// </summary>
        public decimal BillItemWidth
        {
            // Returned exactly as stored, with no rounding or clamping. The default 0 is passed on
            // unchanged, as is any negative value.
            get
            {
                return m_billitemwidth;
            }
            set
            {
                m_billitemwidth = value;
            }
        }
        public decimal BillQtyWidth
        {
            get
            {
                return m_billqtywidth;
            }
            set
            {
                m_billqtywidth = value;
            }
        }
        public decimal BillPriceWidth
        {
            get
            {
                return m_billpricewidth;
            }
            set
            {
                m_billpricewidth = value;
            }
        }
        public decimal BillAmountWidth
        {
            get
            {
                return m_billamountwidth;
            }
            set
            {
                m_billamountwidth = value;
            }
        }
        public decimal BillSalePriceWidth
        {
            get
            {
                return m_billsalepricewidth;
            }
            set
            {
                m_billsalepricewidth = value;
            }
        }
        public decimal BillTipWidth
        {
            get
            {
                return m_billtipwidth;
            }
            set
            {
                m_billtipwidth = value;
            }
        }
        public decimal BillPayWayWidth
        {
            get
            {
                return m_billpaywaywidth;
            }
            set
            {
                m_billpaywaywidth = value;
            }
        }
        public decimal BillPayAmountWidth
        {
            get
            {
                return m_billpayamountwidth;
            }
            set
            {
                m_billpayamountwidth = value;
            }
        }
        /// <summary>
        /// Like the other widths, this has no upper bound and no check against the item, quantity,
        /// price or amount widths.
        /// </summary>
        public decimal BillPagerWidth
        {
            get
            {
                return m_billpagerwidth;
            }
            set
            {
                m_billpagerwidth = value;
            }
        }
        /// <summary>
        /// 打印结账单张数
        /// </summary>
        public int BillPrintPage
        {
            // The getter returns the raw count; it is not turned into at least one copy here.
            get
            {
                return m_billprintpage;
            }
            set
            {
                m_billprintpage = value;
            }
        }

        /// <summary>
        /// Without an initializer, this starts false from the bool default, the same as the flags
        /// that are initialized explicitly.
        /// </summary>
        public bool IsPrintOriginalTotal { get; set; }



        public bool IsPrintMarketer { get; set; }

        /// <summary>
        /// Keep the inverted sense when reading or setting this next to the IsBillPrint flags: true
        /// here names an omission, not an extra line.
        /// </summary>
        public bool IsNotPrintPackageDetail
        {
            get
            {
                return m_isNotPrintPackageDetail;
            }
            set
            {
                m_isNotPrintPackageDetail = value;
            }
        }






        /// <summary>
        /// These two more auto-properties also default to false and are independent of every other
        /// flag in the class.
        /// </summary>
        public bool IsPrintOpentableTime { get; set; }
        public bool IsPrintConsumeTime { get; set; }
    }
}
