/*
 * Holds the layout options for kitchen tickets as plain properties. Most ticket sections have a
 * pair of settings: a font-size string that is null by default and an IsBold flag that is false by
 * default. A further set of flags named for ticket fields also starts false. Font sizes are text
 * rather than numbers, and no setter checks them. Only KitPrintAttachFontSize has a getter with
 * logic, and only IsHaveIndex among the bools and KitPrintTailBlankRowCount among the numbers
 * start at non-default values.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket
{
    /// <summary>
    /// 厨打单优化模型
    /// </summary>
    public class KitchenMoreModel
    {
        /// <summary>
        /// Starts true, and it is the only bool in this class that does. It is an auto-property,
        /// but with its initializer it behaves like the backing-field properties around it.
        /// </summary>
        public bool IsHaveIndex { get; set; } = true;

        /// <summary>
        /// 厨打标题
        /// </summary>
        private string m_KitPrintHeadFontSize = null;

        /// <summary>
        /// Returns null until set, because this getter adds no fallback, unlike the getter of
        /// KitPrintAttachFontSize.
        /// </summary>
        public string KitPrintHeadFontSize 
        {
            get  { return this.m_KitPrintHeadFontSize; }
            set  { this.m_KitPrintHeadFontSize = value; }
        }

        /// <summary>
        /// 加粗厨打标题
        /// </summary>
        public bool IsBoldKitPrintHead { get; set; } = false;

        /// <summary>
        /// 厨打订台
        /// </summary>
        private string m_kitPrintCardFontSize = null;

        /// <summary>
        /// Kept as a string, so any text is accepted and stored unchanged. Nothing converts it to a
        /// number or checks it against a list of sizes.
        /// </summary>
        public string KitPrintCardFontSize
        {
            get { return this.m_kitPrintCardFontSize; }
            set { this.m_kitPrintCardFontSize = value; }
        }

        /// <summary>
        /// 加粗厨打订台
        /// </summary>
        public bool IsBoldKitPrintCard { get; set; } = false;

        /// <summary>
        /// 厨打订台背景标红
        /// </summary>
        public bool IsFourDirectionKitPrintCard { get; set; } = false;

        /// <summary>
        /// 厨打业务员
        /// </summary>
        public string KitPrintSalesmanFontSize { get; set; }

        /// <summary>
        /// 加粗厨打业务员
        /// </summary>
        public bool IsBoldKitPrintSalesman { get; set; } = false;

        /// <summary>
        /// 厨打点餐方式
        /// </summary>
        private string m_kitPrintFromTypeFontSize = null;

        /// <summary>
        /// Null until assigned, and assigning null again returns it to that state.
        /// </summary>
        public string KitPrintFromTypeFontSize
        {
            get { return this.m_kitPrintFromTypeFontSize; }
            set { this.m_kitPrintFromTypeFontSize = value; }
        }

        /// <summary>
        /// 加粗厨打点餐方式
        /// </summary>
        public bool IsBoldKitPrintFromType { get; set; } = false;

        /// <summary>
        /// 厨打点菜员
        /// </summary>
        private string m_kitPrintWaiterFontSize = null;

        public string KitPrintWaiterFontSize
        {
            get { return this.m_kitPrintWaiterFontSize; }
            set { this.m_kitPrintWaiterFontSize = value; }
        }

        /// <summary>
        /// 加粗厨打点菜员
        /// </summary>
        public bool IsBoldKitPrintWaiter { get; set; } = false;

        /// <summary>
        /// 厨打几人
        /// </summary>
        private string m_kitBillConsumerCountFontSize = null;

        /// <summary>
        /// The consumer-count and people-count sections each have their own size and their own bold
        /// flag, so changing one leaves the other as it was.
        /// </summary>
        public string KitBillConsumerCountFontSize
        {
            get { return this.m_kitBillConsumerCountFontSize; }
            set { this.m_kitBillConsumerCountFontSize = value; }
        }

        /// <summary>
        /// 厨打几座
        /// </summary>
        private string m_kitBillPeopleCountFontSize = null;

        public string KitBillPeopleCountFontSize
        {
            get { return this.m_kitBillPeopleCountFontSize; }
            set { this.m_kitBillPeopleCountFontSize = value; }
        }

        /// <summary>
        /// 加粗几人
        /// </summary>
        public bool IsBoldKitBillConsumerCount { get; set; } = false;

        /// <summary>
        /// 加粗几座
        /// </summary>
        public bool IsBoldKitBillPeopleCount { get; set; } = false;

        /// <summary>
        /// 厨打整单备注
        /// </summary>
        private string m_kitBillMemoFontSize = null;

        public string KitBillMemoFontSize
        {
            get { return this.m_kitBillMemoFontSize; }
            set { this.m_kitBillMemoFontSize = value; }
        }

        /// <summary>
        /// 加粗厨打整单备注
        /// </summary>
        public bool IsBoldKitBillMemo { get; set; } = false;

        /// <summary>
        /// 厨打原因
        /// </summary>
        private string m_kitBillReturnReasonFontSize = null;

        /// <summary>
        /// The size and bold flag for the return reason are set separately from
        /// IsKitBillReturnReason below, which starts false.
        /// </summary>
        public string KitBillReturnReasonFontSize
        {
            get { return this.m_kitBillReturnReasonFontSize; }
            set { this.m_kitBillReturnReasonFontSize = value; }
        }

        /// <summary>
        /// 加粗厨打原因
        /// </summary>
        public bool IsBoldKitBillReturnReason { get; set; } = false;

        #region m_Model;
        /// <summary>
        /// 厨打单券号
        /// </summary>
        private bool m_isKitBillCardNo = false;
        /// <summary>
        /// This property and the flags down to IsKitBillReturnReason sit in one #region. The region
        /// only groups them in the editor and has no effect when the program runs.
        /// </summary>
        public bool IsKitBillCardNo
        {
            get { return this.m_isKitBillCardNo; }
            set { this.m_isKitBillCardNo = value; }
        }

        /// <summary>
        /// 厨打单点餐方式
        /// </summary>
        private bool m_isKitBillFromType = false;
        public bool IsKitBillFromType
        {
            get { return this.m_isKitBillFromType; }
            set { this.m_isKitBillFromType = value; }
        }

        /// <summary>
        /// 厨打单点菜员
        /// </summary>
        private bool m_isKitBillWaiter = false;
        public bool IsKitBillWaiter
        {
            get { return this.m_isKitBillWaiter; }
            set { this.m_isKitBillWaiter = value; }
        }

        /// <summary>
        /// 厨打单业务员
        /// </summary>
        public bool IsKitBillSalesman { get; set; } = false;

        /// <summary>
        /// 厨打几人
        /// </summary>
        private bool m_isPrintConsumerCount = false;
        /// <summary>
        /// Shares its name with ReceiptBaseMoreModel.IsPrintConsumerCount, but each class has its
        /// own field, so setting one leaves the other unchanged.
        /// </summary>
        public bool IsPrintConsumerCount
        {
            get { return this.m_isPrintConsumerCount; }
            set { this.m_isPrintConsumerCount = value; }
        }

        /// <summary>
        /// 厨打单几座
        /// </summary>
        private bool m_isPrintPeopleCount = false;
        public bool IsPrintPeopleCount
        {
            get { return this.m_isPrintPeopleCount; }
            set { this.m_isPrintPeopleCount = value; }
        }

        /// <summary>
        /// 厨打整单备注
        /// </summary>
        private bool m_isPrintBillMemo = false;
        public bool IsPrintBillMemo
        {
            get { return this.m_isPrintBillMemo; }
            set { this.m_isPrintBillMemo = value; }
        }

        /// <summary>
        /// 厨打原因
        /// </summary>
        private bool m_isKitBillReturnReason = false;
        public bool IsKitBillReturnReason
        {
            get { return this.m_isKitBillReturnReason; }
            set { this.m_isKitBillReturnReason = value; }
        }
        #endregion 

        /// <summary>
        /// 厨打菜品
        /// </summary>
        private string m_KitPrintDetailFontSize = null;

        public string KitPrintDetailFontSize
        {
            get { return this.m_KitPrintDetailFontSize; }
            set { this.m_KitPrintDetailFontSize = value; }
        }

        /// <summary>
        /// 加粗厨打菜品
        /// </summary>
        public bool IsBoldKitPrintDetail { get; set; } = false;

        /// <summary>
        /// 厨打菜品做法
        /// </summary>
        private string m_kitPrintAttachFontSize = null;

        /// <summary>
        /// Among the font sizes, only this one has a fallback: the getter returns "大" while the
        /// field is null, so it never returns null.
        /// </summary>
        public string KitPrintAttachFontSize
        {
            // Example: an unset size reads "大", a size set to "小" reads "小", and a size set to ""
            // reads "", because ?? replaces only null and not an empty string.
            get { return this.m_kitPrintAttachFontSize ?? "大"; }
            // Assigning null does not clear the size, because the next read gives "大" again.
            set { this.m_kitPrintAttachFontSize = value; }
        }

        /// <summary>
        /// 加粗厨打菜品做法
        /// </summary>
        public bool IsBoldKitPrintAttach { get; set; } = false;

        /// <summary>
        /// 厨打菜品做法
        /// </summary>
        private bool m_isKitBillBehaviors = false;
        /// <summary>
        /// Unlike its font size, this flag has no fallback and starts false.
        /// </summary>
        public bool IsKitBillBehaviors
        {
            get { return this.m_isKitBillBehaviors; }
            set { this.m_isKitBillBehaviors = value; }
        }

        /// <summary>
        /// 厨打菜品单位
        /// </summary>
        private bool m_isKitPrintItemUnit = false;
        /// <summary>
        /// Unit, price and amount are three separate flags, each false by default, so each one has
        /// to be turned on by itself.
        /// </summary>
        public bool IsKitPrintItemUnit
        {
            get { return this.m_isKitPrintItemUnit; }
            set { this.m_isKitPrintItemUnit = value; }
        }

        /// <summary>
        /// 厨打菜品单价
        /// </summary>
        private bool m_isKitPrintPrice = false;
        public bool IsKitPrintPrice
        {
            get { return this.m_isKitPrintPrice; }
            set { this.m_isKitPrintPrice = value; }
        }

        /// <summary>
        /// 厨打菜品金额
        /// </summary>
        private bool m_isKitPrintAmount = false;
        public bool IsKitPrintAmount
        {
            get { return this.m_isKitPrintAmount; }
            set { this.m_isKitPrintAmount = value; }
        }

        /// <summary>
        /// 菜品另起一行
        /// </summary>
        public bool IsNewLine { get; set; } = false;

        /// <summary>
        /// 厨打单尾
        /// </summary>
        private string m_kitPrintTailFontSize = null;

        /// <summary>
        /// Null until set, like the other sizes that have no fallback.
        /// </summary>
        public string KitPrintTailFontSize
        {
            get { return this.m_kitPrintTailFontSize; }
            set { this.m_kitPrintTailFontSize = value; }
        }

        /// <summary>
        /// 加粗厨打单尾
        /// </summary>
        public bool IsBoldKitPrintTail { get; set; } = false;

        /// <summary>
        /// 厨打单尾单号
        /// </summary>
        private bool m_isKitPrintOrderNo = false;
        /// <summary>
        /// The three tail flags for order number, date and operator start false. They are
        /// independent of the tail's font size and bold flag.
        /// </summary>
        public bool IsKitPrintOrderNo
        {
            get { return this.m_isKitPrintOrderNo; }
            set { this.m_isKitPrintOrderNo = value; }
        }

        /// <summary>
        /// 厨打单尾日期时间
        /// </summary>
        private bool m_isKitPrintCurrentDate = false;
        public bool IsKitPrintCurrentDate
        {
            get { return this.m_isKitPrintCurrentDate; }
            set { this.m_isKitPrintCurrentDate = value; }
        }

        /// <summary>
        /// 厨打单尾操作员
        /// </summary>
        private bool m_isKitPrintOper = false;
        public bool IsKitPrintOper
        {
            get { return this.m_isKitPrintOper; }
            set { this.m_isKitPrintOper = value; }
        }

        /// <summary>
        /// 单尾补白行
        /// </summary>
        private int m_kitPrintTailBlankRowCount = 6;
        /// <summary>
        /// Defaults to 6. The setter takes any int, including zero or a negative value, and stores
        /// it without clamping.
        /// </summary>
        public int KitPrintTailBlankRowCount
        {
            get { return this.m_kitPrintTailBlankRowCount; }
            set { this.m_kitPrintTailBlankRowCount = value; }
        }
    }
}
