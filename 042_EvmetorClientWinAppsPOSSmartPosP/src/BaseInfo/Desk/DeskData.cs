/*
 * Describes one desk and the sale orders on it, plus a request payload for pushed orders.
 * OrderList feeds OrderData, which picks the main order, and OrderData in turn drives UseState,
 * ConsumerCount, IsSeatMode and IsExistChildDesk, so changing the list changes all of them on the
 * next read. UseState also consults the temporary flag, the stored state and MasterDesk, and
 * writes its result back, so a computed state carries into later reads. Most other members are
 * plain field-backed properties.
 */
using System;
using System.Collections.Generic;
using Microsoft.Common.Extensoin;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk
{
    /// 
    /// 桌台类实体
    /// 
    [Serializable()]
    public class DeskData : BaseData
    {
        public DeskData()
        {

        }
        private int m_areaId;
        public int AreaId
        {
            set { m_areaId = value; }
            get { return m_areaId; }
        }
        private string m_areaName;
        public string AreaName
        {
            set { m_areaName = value; }
            get { return m_areaName; }
        }
        private int m_deskId;
        public int DeskId
        {
            set { m_deskId = value; }
            get { return m_deskId; }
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
        private int m_seatCount;
        public int SeatCount
        {
            set { m_seatCount = value; }
            get { return m_seatCount; }
        }

        /// <summary>
        /// Defaults to "0"; IsExistChildDesk passes the property name "IsMaster", value "0" and
        /// operator "=" to GetChildList, so this string is what that check compares against.
        /// </summary>
        private string m_isMaster = "0";
        public string IsMaster
        {
            set { m_isMaster = value; }
            get { return m_isMaster; }
        }
       
        private bool m_isAddOrder;
        /// 
        /// 允许加单
        /// 
        public bool IsAddOrder
        {
            set { m_isAddOrder = value; }
            get { return m_isAddOrder; }
        }
        
        private int m_orderIndex;
        /// 
        /// 加单序号(子台依次顺延)
        ///  
        public int OrderIndex
        {
            set { m_orderIndex = value; }
            get { return m_orderIndex; }
        }

        private int m_sortNo;
        /// 
        /// 排序号
        ///  
        public int SortNo
        {
            set { m_sortNo = value; }
            get { return m_sortNo; }
        }


        private DeskState m_useState;
        /// 
        /// 计算出来的使用状态
        /// 
        public DeskState UseState
        {
            // Checks in fixed order: the temporary flag, a stored Temporary state, the main
            // order's state mapped through DeskTool.GetState, the master desk's state, then a
            // stored UnClean or Using, and finally Free. Each branch assigns m_useState, so
            // reading changes stored state. Example: once DeskIsTemporary has been true, the
            // stored Temporary keeps the desk Temporary after the flag is cleared, until the
            // setter assigns another state.
            get
            {
                if (this.DeskIsTemporary == true)
                {
                    m_useState = DeskState.Temporary;
                }
                else if (this.m_useState == DeskState.Temporary)
                {
                    m_useState = DeskState.Temporary;
                }
                else if (this.OrderData != null)
                {
                    m_useState = DeskTool.GetState(this.OrderData.State);
                }
                else if (MasterDesk != null)
                {
                    // A desk with no order of its own follows its master desk's UseState, read
                    // recursively, so MasterDesk links must not form a cycle.
                    m_useState = MasterDesk.UseState;
                }
                else if (this.OrderData == null && this.m_useState == DeskState.UnClean)
                {
                    // With no order and no master, a stored UnClean or Using is kept, so a desk
                    // set that way stays so after its orders are removed until assigned again.
                    m_useState = DeskState.UnClean;
                }
                else if (this.OrderData == null && this.m_useState == DeskState.Using)
                {
                    m_useState = DeskState.Using;
                }
                else if (this.OrderData == null)
                {
                    // Reached when there is no order or master and the stored state is none of
                    // Temporary, UnClean or Using, for example None, so the desk reads as Free.
                    m_useState = DeskState.Free;
                }
                return m_useState;
            }
            set
            {
                this.m_useState = value;
            }
        }

        private DeskWctState m_deskwctstate = DeskWctState.None;
        /// 
        /// 微厨推送
        /// 
        public DeskWctState WctState
        {
            get { return m_deskwctstate; }
            set { m_deskwctstate = value; }
        }

        /// 
        /// 主订单数据  临时台不能直接取这个
        /// 
        public SaleOrderData OrderData
        {
            get
            {
                // If any order in the list is temporary, the first non-temporary order is
                // returned, or null when every order is temporary; otherwise the first order, or
                // null for an empty list. Examples: [temporary A, B, C] gives B, [temporary A]
                // gives null, [B, C] gives B.
                if (this.OrderList != null)
                {
                    if (this.OrderList.Any(c => c.IsTemporary == true))//具有临时单 则返回非临时单的数据
                    {
                        if (this.OrderList.Any(c => c.IsTemporary == false))
                        {
                            return this.OrderList.FindAll(c => c.IsTemporary == false)?[0];
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
                if (this.OrderList != null && this.OrderList.Count > 0)
                {
                    return this.OrderList[0];
                }
                return null;
            }
        }
        private List<SaleOrderData> m_orderList = new List<SaleOrderData>();
        /// 
        /// 某台点的主订单列表
        /// 
        public List<SaleOrderData> OrderList
        {
            get {
                // Recreates an empty list when null was assigned, so reads never return null and
                // callers can enumerate without checking.
                if (m_orderList == null)
                {
                    m_orderList = new List<SaleOrderData>();
                }
                return m_orderList;
            }
            set { m_orderList = value;}
        }
        private DeskData m_masterDesk;
        /// 
        /// 主台数据
        /// 
        public DeskData MasterDesk
        {
            set { m_masterDesk = value; }
            get { return m_masterDesk; }
        }
        /// 
        /// 是否存在子台数据
        /// 
        public bool IsExistChildDesk
        {
            get
            {
                // False when there is no main order, as when every order is temporary; otherwise
                // true only if the GetChildList call on the main order's DeskList returns at least
                // one entry.
                if (this.OrderData != null && this.OrderData.DeskList.GetChildList<DeskData>("IsMaster", "0", "=").Count > 0)
                {
                    return true;
                }
                return false;
            }
        }
        /// 
        /// 获取消费人数
        /// 
        public int ConsumerCount
        {
            get {
                int num = 0;
                // Returns 0 when OrderData is null, which includes a list of only temporary
                // orders; otherwise sums ConsumerCount over every order, temporary ones included.
                // Example: a temporary order of 2 and a normal order of 3 give 5, while the
                // temporary order of 2 alone gives 0.
                if (this.OrderData == null)
                    return num;
                foreach (var order in this.OrderList)
                {
                    num += order.ConsumerCount;
                }
                return num;
            }
        }
        /// 
        /// 是否点击了位置模式 
        /// 
        public bool IsSeatMode
        {
            get
            {
                // Seat mode comes only from the main order's DeskMode, so a desk whose orders are
                // all temporary reports false.
                if (this.OrderData != null && this.OrderData.DeskMode == DeskMode.Seat)
                {
                    return true;
                }
                return false;
            }
        }

        private string m_orderId;
        /// 
        /// 订单Id(主)
        /// 
        public string OrderId
        {
            set { m_orderId = value; }
            get { return m_orderId; }
        }
        private decimal m_salemoney;
        /// 
        /// 营业金额
        /// 
        public decimal SaleMoney
        {
            set { m_salemoney = value; }
            get { return m_salemoney; }
        }
        private long m_masterDeskId;
        /// 
        /// 主台Id
        /// 
        public long MasterDeskId
        {
            set { m_masterDeskId = value; }
            get { return m_masterDeskId; }
        }
        private string m_useDate;
        /// 
        /// 最后使用日期
        /// 
        public string UseDate
        {
            set { m_useDate = value; }
            get { return m_useDate; }
        }

        /// <summary>
        /// Starts with an unlocked DeskLockedData whose State reads "0", so LockedInfo is non-null
        /// unless null is assigned.
        /// </summary>
        private DeskLockedData m_lockedInfo = new DeskLockedData();
        /// 
        /// 锁台信息
        /// 
        public DeskLockedData LockedInfo
        {
            get { return m_lockedInfo; }
            set { m_lockedInfo = value; }
        }
        public decimal DeskBillAmount { get; set; }
        public string DeskFirstBillDate { get; set; }
        public decimal DeskDepAmount { get; set; }
        public bool DeskIsTemporary { get; set; }
        public bool DeskIsMTTGPackage { get; set; }
        public string TableBillOrderNo { get; set; }
        public bool DeskIsMobileOpenOrder { get; set; }
        #region 桌台订阅数据
        DeskSubData deskSubData;
        public DeskSubData DeskSubdata
        {
            get { return deskSubData; }
            set { deskSubData = value; }
        }
        long deskSubId;
        public long DeskSubId
        {
            get { return deskSubId; }
            set { deskSubId = value; }
        }
        public bool IsChecked { get; set; }
        public string CheckedStr { get; set; }
        #endregion
        private string m_stateIcon;

        public string StateIcon
        {
            get { return m_stateIcon; }
            set { m_stateIcon = value; }
        }
    }


    /// <summary>
    /// A plain transport object: most content travels as strings, with the people count and push
    /// time as the only typed values. Property names are used exactly as written, so anything
    /// mapping fields by name sees these lowercase forms.
    /// </summary>
    public class WctConfirmRequest
    {
        string m_evmetor_uuid;
        public string evmetor_uuid
        {
            set { m_evmetor_uuid = value; }
            get { return m_evmetor_uuid; }
        }
        public string midDishDetailJson { get; set; }
        public string midMemosJson { get; set; }
        public string memberJson { get; set; }
        public int int_people { get; set; }
        public string empno { get; set; }
        public string uid { get; set; }
        public string phoneno { get; set; }
        public string openid { get; set; }
        public string tableNo { get; set; }
        public DateTime PushTime { get; set; }
    }
}
