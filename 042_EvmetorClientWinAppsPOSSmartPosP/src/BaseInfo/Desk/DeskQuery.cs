/*
 * Collects the filter and attach options for desk lookups as one mutable object; it performs no
 * querying itself. Fields start from set defaults: AreaId -99, State None, attach flags "0" except
 * the sale-item flag "1", subscription time type LateNight and state Booked, and empty strings for
 * OrderIds, OrWhere and sxid. Most yes/no options are the strings "0" or "1", while
 * IsAttachOrderItemlist and OnlyAttachMainOrder are bool, so each value must be given in its
 * field's own form.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk
{
    /// 
    /// 桌台类查询
    /// 
    [Serializable()]
    public class DeskQuery : BaseQuery
    {
        /// <summary>
        /// Defaults to "1", the only attach flag here that starts on.
        /// </summary>
        public string IsAttachSaleItems_AttachItem { get; set; } = "1";//附加功能 默认附加
        public DeskQuery()
        {

        }      
        /// <summary>
        /// Starts at -99 rather than 0, so a query whose area was never set can be told apart from
        /// an area id of 0.
        /// </summary>
        private long m_areaId = -99;
        public long AreaId
        {
            set { m_areaId = value; }
            get { return m_areaId; }
        }
        public long BranchId
        {
            set;get;
        }

        private long m_deskId;
        public long DeskId
        {
            set { m_deskId = value; }
            get { return m_deskId; }
        }
        private string m_deskIds;
        public string DeskIds
        {
            set { m_deskIds = value; }
            get { return m_deskIds; }
        }
        private string m_deskCode;
        public string DeskCode
        {
            set { m_deskCode = value; }
            get { return m_deskCode; }
        }
        private string m_deskName;
        public string DeskName
        {
            set { m_deskName = value; }
            get { return m_deskName; }
        }
        private string m_deskName_d;
        public string DeskNameDirect
        {
            set { m_deskName_d = value; }
            get { return m_deskName_d; }
        }

        /// <summary>
        /// RemoveId is numeric and RemoveId_All a string, mirroring the DeskId and DeskIds pair; as
        /// there, the string's layout is left to the caller.
        /// </summary>
        private long m_removeId;
        public long RemoveId
        {
            set { m_removeId = value; }
            get { return m_removeId; }
        }
        
        private string m_removeId_All;
        public string RemoveId_All
        {
            set { m_removeId_All = value; }
            get { return m_removeId_All; }
        }
        
        private string m_orderId;
        public string OrderId
        {
            set { m_orderId = value; }
            get { return m_orderId; }
        }
        /// <summary>
        /// OrderIds starts as an empty string while OrderId starts null, so string.IsNullOrEmpty
        /// treats both as unset but a plain null check does not.
        /// </summary>
        private string m_orderIds = "";
        public string OrderIds
        {
            set { m_orderIds = value; }
            get { return m_orderIds; }
        }

        /// <summary>
        /// BillDate and BeforeBillDateTime are plain strings; their format and meaning are left to
        /// whoever reads the query.
        /// </summary>
        private string m_billDate;
        /// 
        /// 结单否
        /// 
        public string BillDate
        {
            set { m_billDate = value; }
            get { return m_billDate; }
        }
        private string m_beforeBillDateTime;
        /// 
        /// 指定日期之前
        /// 
        public string BeforeBillDateTime
        {
            set { m_beforeBillDateTime = value; }
            get { return m_beforeBillDateTime; }
        }
        private string m_timeSegment;
        public string TimeSegment
        {
            set { m_timeSegment = value; }
            get { return m_timeSegment; }
        }
        private DeskState m_state = DeskState.None;
        public DeskState State
        {
            set { m_state = value; }
            get { return m_state; }
        }

        /// <summary>
        /// Attach options held as the strings "0" or "1"; the order, returned-order and
        /// subscription flags all start at "0".
        /// </summary>
        private string m_isAttachOrder = "0";
        /// 
        /// 是否关联营业数据
        /// 
        public string IsAttachOrder
        {
            set { m_isAttachOrder = value; }
            get { return m_isAttachOrder; }
        }
        private string m_isAttachOffOrder = "0";
        /// 
        /// 是否关联退单营业数据
        /// 
        public string IsAttachOffOrder
        {
            set { m_isAttachOffOrder = value; }
            get { return m_isAttachOffOrder; }
        }
        /// <summary>
        /// These two options are bool, unlike the string flags around them, and both start false.
        /// </summary>
        private bool m_isAttachOrderItemlist;
        public bool IsAttachOrderItemlist
        {
            set { m_isAttachOrderItemlist = value; }
            get { return m_isAttachOrderItemlist; }
        }
        private bool m_onlyAttachMainOrder;
        /// 
        /// 仅仅附加主单(外卖快餐)
        /// 
        public bool OnlyAttachMainOrder
        {
            set { m_onlyAttachMainOrder = value; }
            get { return m_onlyAttachMainOrder; }
        }
        private string m_isAttachSubcrible = "0";
        /// 
        /// 是否关联预约数据
        /// 
        public string IsAttachSubcrible
        {
            set { m_isAttachSubcrible = value; }
            get { return m_isAttachSubcrible; }
        }
        /// <summary>
        /// Timetype and Desksubstate start at LateNight and Booked, so every query carries these
        /// values even when IsAttachSubcrible stays "0".
        /// </summary>
        private TimeType m_timetype = TimeType.LateNight;
        /// 
        /// 预约类型
        /// 
        public TimeType Timetype
        {
            set { m_timetype = value; }
            get { return m_timetype; }
        }
        private DeskSubState m_desksubstate = DeskSubState.Booked;
        /// 
        /// 预约状态
        /// 
        public DeskSubState Desksubstate
        {
            set { m_desksubstate = value; }
            get { return m_desksubstate; }
        }
        private string m_phone;
        /// 
        /// 预约手机号
        /// 
        public string Phone
        {
            set { m_phone = value; }
            get { return m_phone; }
        }
        private string m_name;
        /// 
        /// 预约姓名
        /// 
        public string Name
        {
            set { m_name = value; }
            get { return m_name; }
        }


        private string m_subdate;
        /// 
        /// 预约时间
        /// 
        public string Subdate
        {
            set { m_subdate = value; }
            get { return m_subdate; }
        }

        private string m_orWhere = "";
        /// 
        /// 复合条件
        /// 
        public string OrWhere
        {
            set { m_orWhere = value; }
            get { return m_orWhere; }
        }
        private string m_sxid = "";
        public string sxid
        {
            set { m_sxid = value; }
            get { return m_sxid; }
        }


        private long m_desksubid;
        public long DeskSubid
        {
            set { m_desksubid = value; }
            get { return m_desksubid; }
        }
        private string m_desksubids;
        public string DeskSubIds
        {
            set { m_desksubids = value; }
            get { return m_desksubids; }
        }

        private string m_kind = "0";
        public string kind
        {
            get { return m_kind; }
            set { m_kind = value; }
        }

        /// <summary>
        /// OrderNo and TemporaryOrderNo start null, unlike OrderIds.
        /// </summary>
        public string OrderNo { get; set; }

        
        public string TemporaryOrderNo { set; get; }
    }
}
