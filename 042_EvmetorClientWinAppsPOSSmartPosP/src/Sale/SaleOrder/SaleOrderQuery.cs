/*
 * Gathers the filters and options for looking up sale orders: order Ids and numbers, date ranges,
 * order and delivery type, source, payment and state filters, desk, card and take number filters,
 * and flags asking for related data to be attached to each result. Each property only stores its
 * value, so the initial values below decide what an untouched query contains. Identifier, number
 * and date strings start as null, desk Ids as 0, the source, payment and state enums at their
 * Empty members, and the attach flags as the strings "0" or "1" rather than booleans.
 */
using System;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder
{
    /// <summary>
    /// 销售单查询条件
    /// </summary>
    [Serializable]
    public class SaleOrderQuery : BaseQuery
    {
        /// <summary>
        /// Single and list forms such as OrderId and OrderIds, or OrderNo and OrderNos, have
        /// separate fields; setting one neither clears nor fills the other.
        /// </summary>
        private string m_orderId = null;
        private string m_orderIds = null;
        private string m_removeId = null;
        private string m_orderNo = null;
        private string m_orderNos = null;
        private string m_fromDate = null;
        private string m_toDate = null;
        private string m_billDate = null;
        private string m_beforeBillDateTime = null;
        private string m_timeSegment = null;
        /// <summary>
        /// These two enums have no initializer, so they hold the value 0, unlike the source,
        /// payment and state enums below that start at an explicit Empty member.
        /// </summary>
        private OrderType m_orderType;
        private OrderDeliverType m_orderDeliverType;
        private long m_masterDeskId = 0;
        private long m_deskId = 0;
        /// <summary>
        /// DeskIds is a string starting as null, while DeskId and MasterDeskId are longs starting
        /// at 0.
        /// </summary>
        private string m_deskIds = null;
        private string m_cardNo = null;
        private string m_takeNo = null;
        private string m_exceptOrderNo = null;



        private OrderFromType m_fromType = OrderFromType.Empty;
        /// <summary>
        /// These string filters, and IsMaster, start as empty strings rather than null, unlike the
        /// Id and number strings above.
        /// </summary>
        private string m_fromTypeValues = "";
        private string m_payModeCode = "";
        private OrderPayState m_payState = OrderPayState.Empty;
        /// <summary>
        /// State holds one value while StateValues and ExceptStateValues are strings; all three are
        /// stored independently and none overrides another here.
        /// </summary>
        private OrderState m_state = OrderState.Empty;
        private string m_stateValues = "";
        private string m_exceptStateValues = "";

        private string m_isMaster = "";
        //是否包含扫码单
        private string m_isIncludeScanOrder = "Empty";

        /// <summary>
        /// Each attach flag defaults to the string "0" and is stored exactly as given, so a value
        /// other than "0" or "1" is not rejected.
        /// </summary>
        private string m_isAttachMemberInfo = "0";
        private string m_isAttachItems = "0";
        private string m_isAttachOffItems = "0";  //收款流水
        private string m_isAttachPayItems = "0";  //退款流水
        private string m_isAttachOffPayItems = "0";  //收款，账户交易流水
        private string m_isAttachDesks = "0"; //餐台
        private string m_isOnAscOrderBy = "0"; //时间倒叙 
        private string m_isAttchDeskOrder = "0"; //是否添加餐台订单

        /// <summary>
        /// These two use auto-property initializers and start as "1", the opposite of the attach
        /// flags, so an untouched query carries "1" here and "0" there.
        /// </summary>
        public string IsChronography { get; set; } = "1";
        public string IsAttachSaleItems_AttachItem { get; set; } = "1";

        /// <summary>
        /// Does nothing; every default comes from the field and property initializers.
        /// </summary>
        public SaleOrderQuery()
        {
        }

     
        public string OrderId
        {
            get { return m_orderId; }
            set { m_orderId = value; }
        }
        public string OrderIds
        {
            get { return m_orderIds; }
            set { m_orderIds = value; }
        }
        public string RemoveId
        {
            get { return m_removeId; }
            set { m_removeId = value; }
        }
        public string OrderNo
        {
            get { return m_orderNo; }
            set { m_orderNo = value; }
        }

        /// <summary>
        /// 临时单号
        /// </summary>
        public string TemporayOrderNo { get; set; }
        public string OrderNos
        {
            get { return m_orderNos; }
            set { m_orderNos = value; }
        }
        public string FromDate
        {
            get { return m_fromDate; }
            set { m_fromDate = value; }
        }
        public string ToDate
        {
            get { return m_toDate; }
            set { m_toDate = value; }
        }
        /// <summary>
        /// BillDate, FromDate, ToDate and BeforeBillDateTime are independent strings; nothing here
        /// checks their format, keeps FromDate before ToDate, or stops a single date being set
        /// together with a range.
        /// </summary>
        public string BillDate
        {
            get { return m_billDate; }
            set { m_billDate = value; }
        }

        /// <summary>
        /// 带日期的开单时间,例如：2018-11-15 12:57:21
        /// </summary>
        public string BeforeBillDateTime
        {
            get { return m_beforeBillDateTime; }
            set { m_beforeBillDateTime = value; }
        }

        public string TimeSegment
        {
            get { return m_timeSegment; } 
            set { m_timeSegment = value; }
        }
        public OrderType OrderType
        {
            get { return m_orderType; }
            set { m_orderType = value; }
        }
        public OrderDeliverType OrderDeliverType
        {
            get { return m_orderDeliverType; }
            set { m_orderDeliverType = value; }
        }
        /// <summary>
        /// FromType takes one source while FromTypeValues takes a string; both can be set at once,
        /// and this class does not choose between them.
        /// </summary>
        public OrderFromType FromType
        {
            get { return m_fromType; }
            set { m_fromType = value; }
        }
        public string FromTypeValues
        {
            get { return m_fromTypeValues; }
            set { m_fromTypeValues = value; }
        }


        public OrderPayState PayState
        {
            get { return m_payState; }
            set { m_payState = value; }
        }
        public string PayModeCode
        {
            get { return m_payModeCode; }
            set { m_payModeCode = value; }
        }

        public OrderState State
        {
            get { return m_state; }
            set { m_state = value; }
        }
        public string StateValues
        {
            get { return m_stateValues; }
            set { m_stateValues = value; }
        }
        public string ExceptStateValues
        {
            get { return m_exceptStateValues; }
            set { m_exceptStateValues = value; }
        }

        public long DeskId
        {
            get { return m_deskId; }
            set { m_deskId = value; }
        }
        public string DeskIds
        {
            get { return m_deskIds; }
            set { m_deskIds = value; }
        }

        public long MasterDeskId
        {
            get { return m_masterDeskId; }
            set { m_masterDeskId = value; }
        }
        public string IsMaster
        {
            get { return m_isMaster; }
            set { m_isMaster = value; }
        }
        public string CardNo
        {
            get { return m_cardNo; }
            set { m_cardNo = value; }
        }
        public string TakeNo
        {
            get { return m_takeNo; }
            set { m_takeNo = value; }
        }
        /// <summary>
        /// ExceptOrderNo is stored apart from OrderNo, so the same number can be set in both.
        /// </summary>
        public string ExceptOrderNo
        {
            get { return m_exceptOrderNo; }
            set { m_exceptOrderNo = value; }
        }

        #region======数据查询控制======

        public string IsAttachMemberInfo
        {
            get { return m_isAttachMemberInfo; }
            set { m_isAttachMemberInfo = value; }
        }

        public string IsAttachItems
        {
            get { return m_isAttachItems; }
            set { m_isAttachItems = value; }
        }
        public string IsAttachOffItems
        {
            get { return m_isAttachOffItems; }
            set { m_isAttachOffItems = value; }
        }
        public string IsAttachPayItems
        {
            get { return m_isAttachPayItems; }
            set { m_isAttachPayItems = value; }
        }
        public string IsAttachOffPayItems
        {
            get { return m_isAttachOffPayItems; }
            set { m_isAttachOffPayItems = value; }
        }

        public string IsAttachDesks
        {
            get { return m_isAttachDesks; }
            set { m_isAttachDesks = value; }
        }

        /// <summary>
        /// This property reads and writes m_isOnAscOrderBy; the property and field names differ.
        /// </summary>
        public string IsAscOrderBy
        {
            get { return m_isOnAscOrderBy; }
            set { m_isOnAscOrderBy = value; }
        }

        public string IsAttchDeskOrder
        {
            get { return m_isAttchDeskOrder; }
            set { m_isAttchDeskOrder = value; }
        }

        #endregion

        /// <summary>
        /// 平板机点餐后生成的临时单
        /// </summary>
        public int IsTemporary { get; set; }

        /// <summary>
        /// 卡号的有效开始日期，不包含年
        /// 例如：11-03
        /// </summary>
        public string CardNoDate { get; set; }

        /// <summary>
        /// 是否查询用于换货的销售单
        /// </summary>
        public bool IsPay { get; set; }
    }
}
