/*
 * Query object for sale orders that extends BaseQuery with filters: order ids and numbers, dates,
 * type, source, state, pay state, pay mode, desks, card number and master flag. It also holds
 * flags asking for attached member, item, payment and desk data and for ascending order. It only
 * stores values. Enum filters default to Empty and several strings default to "" or "0", so code
 * that reads the query can tell an unset filter by these defaults.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder
{
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

    public class SaleOrderQuery : BaseQuery    //这是一个查询对象
    {
        /// <summary>
        /// OrderType has no initializer, so it starts at the enum's zero value rather than an
        /// explicit Empty like FromType, PayState and State.
        /// </summary>
        private OrderType m_orderType;
        /// <summary>
        /// Dates are strings, and nothing here parses them or checks that FromDate comes before
        /// ToDate.
        /// </summary>
        private string m_billDate;
        private string m_timeSegment;
        private string m_fromDate;
        private string m_toDate;
        private string m_orderNo;
        /// <summary>
        /// DeskId and MasterDeskId are longs that default to 0, while DeskIds holds several desks
        /// in one string that starts null.
        /// </summary>
        private long m_deskId;
        private string m_orderId;
        /// <summary>
        /// IsMaster starts as "" here, whereas SaleOrderData starts it at "0", so an unset filter
        /// differs from an order's default value.
        /// </summary>
        private string m_isMaster = "";
        private OrderFromType m_fromType= OrderFromType.Empty ;
        /// <summary>
        /// FromTypeValues, StateValues, ExceptStateValues and PayModeCode start as "" rather than
        /// null. OrderNo, CardNo and the id strings start null, so code reading the query may need
        /// to treat both null and "" as unset.
        /// </summary>
        private string m_fromTypeValues="";


        private OrderPayState m_payState = OrderPayState.Empty;

        private OrderState m_state = OrderState.Empty;


        private string m_deskIds;

        private long m_masterDeskId;

        private string m_payModeCode="";

        private string m_cardNo;
        private string m_stateValues="";
        private string m_exceptStateValues = "";

        private string m_exceptOrderNo;

        /// <summary>
        /// OrderIds and OrderNos hold several values in a single string each, and this class
        /// imposes no separator or format on them.
        /// </summary>
        private string m_orderIds;
        private string m_orderNos;
        private string m_removeId;

        private string m_isIncludeScanOrder = "Empty";

        /// <summary>
        /// The attach and sort flags are strings that default to "0", and any value assigned is
        /// kept without checking.
        /// </summary>
        private string m_isAttachMemberInfo = "0";
        private string m_isAttachItems = "0";
        private string m_isAttachPayItems = "0";
        private string m_isAttachDesks = "0";

        private string m_isOnAscOrderBy = "0";

        public SaleOrderQuery()
        {
        }


        public string OrderId
        {
            get
            {
                return this.m_orderId;
            }
            set
            {
                this.m_orderId = value;
            }
        }
        public string OrderIds
        {
            get
            {
                return this.m_orderIds;
            }
            set
            {
                this.m_orderIds = value;
            }
        }

        public string RemoveId
        {
            get
            {
                return this.m_removeId;
            }
            set
            {
                this.m_removeId = value;
            }
        }

        public string OrderNo
        {
            get
            {
                return this.m_orderNo;
            }
            set
            {
                this.m_orderNo = value;
            }
        }
        public string OrderNos
        {
            get
            {
                return this.m_orderNos;
            }
            set
            {
                this.m_orderNos = value;
            }
        }
        public string FromDate
        {
            get
            {
                return this.m_fromDate;
            }
            set
            {
                this.m_fromDate = value;
            }
        }


        public string ToDate
        {
            get
            {
                return this.m_toDate;
            }
            set
            {
                this.m_toDate = value;
            }
        }



        public string BillDate
        {
            get
            {
                return this.m_billDate;
            }
            set
            {
                this.m_billDate = value;
            }
        }


        public string TimeSegment
        {
            get
            {
                return this.m_timeSegment;
            }
            set
            {
                this.m_timeSegment = value;
            }
        }



        public OrderType OrderType
        {
            get
            {
                return this.m_orderType;
            }
            set
            {
                this.m_orderType = value;
            }
        }


        /// <summary>
        /// FromType defaults to OrderFromType.Empty. FromTypeValues is a separate string filter,
        /// and the two are not kept in step.
        /// </summary>
        public OrderFromType FromType
        {
            get
            {
                return this.m_fromType;
            }
            set
            {
                this.m_fromType = value;
            }
        }

        public string FromTypeValues
        {
            get { return m_fromTypeValues; }
            set { m_fromTypeValues = value; }
        }

        public OrderPayState PayState
        {
            get
            {
                return this.m_payState;
            }
            set
            {
                this.m_payState = value;
            }
        }

        public string PayModeCode
        {
            get
            {
                return this.m_payModeCode;
            }
            set
            {
                this.m_payModeCode = value;
            }
        }

        /// <summary>
        /// State defaults to OrderState.Empty. StateValues and ExceptStateValues are independent
        /// strings, so setting State leaves them unchanged.
        /// </summary>
        public OrderState State
        {
            get
            {
                return this.m_state;
            }
            set
            {
                this.m_state = value;
            }
        }

        public string StateValues
        {
            get
            {
                return this.m_stateValues;
            }
            set
            {
                this.m_stateValues = value;
            }
        }

        public string ExceptStateValues
        {
            get { return m_exceptStateValues; }
            set { m_exceptStateValues = value; }
        }

        public long DeskId
        {
            get
            {
                return this.m_deskId;
            }
            set
            {
                this.m_deskId = value;
            }
        }

        public string DeskIds
        {
            get
            {
                return this.m_deskIds;
            }
            set
            {
                this.m_deskIds = value;
            }
        }

        public long MasterDeskId
        {
            get
            {
                return this.m_masterDeskId;
            }
            set
            {
                this.m_masterDeskId = value;
            }
        }

        public string IsMaster
        {
            get
            {
                return this.m_isMaster;
            }
            set
            {
                this.m_isMaster = value;
            }
        }


        public string CardNo
        {
            get
            {
                return this.m_cardNo;
            }
            set
            {
                this.m_cardNo = value;
            }
        }


        public string ExceptOrderNo
        {
            get { return m_exceptOrderNo; }
            set { m_exceptOrderNo = value; }
        }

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

        public string IsAttachPayItems
        {
            get { return m_isAttachPayItems; }
            set { m_isAttachPayItems = value; }
        }

        public string IsAttachDesks
        {
            get { return m_isAttachDesks; }
            set { m_isAttachDesks = value; }
        }

        /// <summary>
        /// This property is backed by m_isOnAscOrderBy, and because the names differ, both must be
        /// found when changing it.
        /// </summary>
        public string IsAscOrderBy
        {
            get { return m_isOnAscOrderBy; }
            set { m_isOnAscOrderBy = value; }
        }
    }
}
