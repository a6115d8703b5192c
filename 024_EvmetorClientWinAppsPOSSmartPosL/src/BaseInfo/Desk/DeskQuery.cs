/*
 * Holds the criteria for listing desks, added to BaseQuery. Filters include area, id, a string of
 * several ids, code, name, an id to exclude, order ids, bill date, time segment and use state,
 * plus flags for attaching orders and for OR-joining conditions. Several defaults are chosen so
 * that an untouched field reads as "not filtering". AreaId is -99, State is DeskState.None, and
 * the flags start at "0" or "".
 */
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Desk
{
    /// <summary>
    /// 桌号查询
    /// </summary>
    [System.Serializable]
    public class DeskQuery : BaseQuery
    {
        /// <summary>
        /// -99 rather than 0, so "no area filter" cannot be confused with a real area id of 0.
        /// </summary>
        private long m_areaId = -99;
        private long m_deskId;
        /// <summary>
        /// Null by default. The separator between ids is not defined here.
        /// </summary>
        private string m_deskIds;
        private string m_deskCode;
        private string m_deskName;
        /// <summary>
        /// Defaults to 0, the same value an unset desk id has.
        /// </summary>
        private long m_removeId;
        /// <summary>
        /// OrderId defaults to null while OrderIds defaults to "", so callers testing for "not set"
        /// must handle both forms.
        /// </summary>
        private string m_orderId;
        private string m_orderIds = "";
        private string m_billDate;
        private string m_timeSegment;
        /// <summary>
        /// DeskState.None is also the Tag of the "All" entry built by DeskTool.GetStateList, so
        /// binding that entry here means no state filter.
        /// </summary>
        private DeskState m_state = DeskState.None;
        /// <summary>
        /// "0" by default, so orders are not requested unless a caller sets another string.
        /// </summary>
        private string m_isAttachOrder = "0";
        /// <summary>
        /// Empty by default, which leaves the conditions joined with AND.
        /// </summary>
        private string m_orWhere = "";

        public DeskQuery()
        { 
        }

        /// <summary>
        /// 区域ID，用于精准匹配
        /// </summary>
        public long AreaId
        {
            get { return m_areaId; }
            set { m_areaId = value; }
        }

        /// <summary>
        /// 桌号ID，用于精准匹配
        /// </summary>
        public long DeskId
        {
            get { return m_deskId; }
            set { m_deskId = value; }
        }

        /// <summary>
        /// 桌号ID，用于模糊匹配
        /// </summary>
        public string DeskIds
        {
            get { return m_deskIds; }
            set { m_deskIds = value; }
        }

        /// <summary>
        /// 桌号编号，用于模糊匹配
        /// </summary>
        public string DeskCode
        {
            get { return m_deskCode; }
            set { m_deskCode = value; }
        }

        /// <summary>
        /// 桌号名称，用于模糊匹配
        /// </summary>
        public string DeskName
        {
            get { return m_deskName; }
            set { m_deskName = value; }
        }

        /// <summary>
        /// 排除桌号ID，用于排除换桌时的当前桌号
        /// </summary>
        public long RemoveId
        {
            get { return m_removeId; }
            set { m_removeId = value; }
        }

        /// <summary>
        /// 订单编号
        /// 是否只要包含订单编号、预订单编号或者预订流水的桌号
        /// </summary>
        public string OrderId
        {
            get { return m_orderId; }
            set { m_orderId = value; }
        }

        /// <summary>
        /// 订单编号、预订单编号或者预订流水
        /// 只要包含这些订单编号、预订单编号或者预订流水的桌号
        /// </summary>
        public string OrderIds
        {
            get { return m_orderIds; }
            set { m_orderIds = value; }
        }

        /// <summary>
        /// 账单日期，优化后台使用，从后台获取使用时间段最短的数据
        /// </summary>
        public string BillDate
        {
            get { return m_billDate; }
            set { m_billDate = value; }
        }

        /// <summary>
        /// 时间段，优化后台使用，从后台获取使用时间段最短的数据
        /// </summary>
        public string TimeSegment
        {
            get { return m_timeSegment; }
            set { m_timeSegment = value; }
        }

        /// <summary>
        /// 使用状态，禁用状态用原来的status
        /// </summary>
        public DeskState State 
        {
            get { return m_state; }
            // DeskTool.ConvertToOrderStateValue can turn this into comma-separated order-state
            // codes. It returns "" for None and Disabled.
            set { m_state = value; }
        }

        /// <summary>
        /// 附带获取订单 
        /// </summary>
        public string IsAttachOrder
        {
            get { return m_isAttachOrder; }
            set { m_isAttachOrder = value; }
        }

        /// <summary>
        /// 与前面的查询入参条件的是or关系，默认是and关系
        /// </summary>
        public string OrWhere
        {
            get { return m_orWhere; }
            set { m_orWhere = value; }
        }
    }
}
