/*
 * Represents one dining table: its area, name, seat count, master-table flag, an optional link to
 * a master desk and the sale orders placed on it. Several values are derived on read rather than
 * stored. OrderData is the first order in OrderList, and UseState comes from that order's state
 * through DeskTool, otherwise from the master desk, otherwise from the stored value.
 * IsExistChildDesk and ConsumerCount depend on OrderList too, so replacing OrderList changes all
 * of these at once.
 */
using System.Collections.Generic;
using Microsoft.Common.Extensoin;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Desk
{
    /// <summary>
    /// 桌号数据结构
    /// </summary>
    [System.Serializable]
    public class DeskData : BaseData
    {
        private int m_areaId;
        private string m_areaName;
        private int m_deskId;
        private string m_deskName;
        private int m_seatCount;
        /// <summary>
        /// Text flag that defaults to "0", so a new desk counts as a non-master desk.
        /// </summary>
        private string m_isMaster = "0";
        /// <summary>
        /// Serves as both the last computed state and the fallback. The UseState getter overwrites
        /// it on every read.
        /// </summary>
        private DeskState m_useState;
        /// <summary>
        /// Set on a child desk to point at its master, which lets the child report the master's
        /// state.
        /// </summary>
        private DeskData m_masterDesk;
        /// <summary>
        /// Starts empty, and the getter recreates it if null was assigned, so OrderList is never
        /// null when read.
        /// </summary>
        private List<SaleOrderData> m_orderList = new List<SaleOrderData>();
        private string m_orderId;
        /// <summary>
        /// A plain id kept separately from MasterDesk. Nothing here keeps the two in step.
        /// </summary>
        private long m_masterDeskId;
        private string m_useDate;

        public DeskData()
        { 
        }

        /// <summary>
        /// 区域编号
        /// </summary>
        public int AreaId
        {
            get { return m_areaId; }
            set { m_areaId = value; }
        }

        /// <summary>
        /// 区域名称
        /// </summary>
        public string AreaName
        {
            get { return m_areaName; }
            set { m_areaName = value; }
        }

        /// <summary>
        /// 桌号编号
        /// </summary>
        public int DeskId
        {
            get { return m_deskId; }
            set { m_deskId = value; }
        }

        /// <summary>
        /// 桌号名称
        /// </summary>
        public string DeskName
        {
            get { return m_deskName; }
            set { m_deskName = value; }
        }

        /// <summary>
        /// 座位位数
        /// </summary>
        public int SeatCount
        {
            get { return m_seatCount; }
            set { m_seatCount = value; }
        }

        /// <summary>
        /// 主桌
        /// </summary>
        public string IsMaster
        {
            get { return m_isMaster; }
            set { m_isMaster = value; }
        }
        
        /// <summary>
        /// 使用状态
        /// </summary>
        public DeskState UseState
        {
            get {
                // The checks run in priority order: an order on this desk wins over a master desk,
                // and the stored value matters only when there is neither. For example, a first
                // order in state Pay gives DeskState.UnClean through
                // DeskTool.GetState(OrderState).
                if (OrderData != null)
                {
                    m_useState = DeskTool.GetState(OrderData.State);
                }
                else if (MasterDesk != null)
                {
                    // Follows MasterDesk recursively, so a chain of master links must end at a
                    // desk with no master of its own.
                    m_useState = MasterDesk.UseState;
                }
                else if(OrderData==null && m_useState == DeskState.UnClean)
                {
                    // A desk with no order that was set to UnClean keeps that state across reads,
                    // until a caller assigns another state or an order is added.
                    m_useState = DeskState.UnClean;
                }
                else if (OrderData == null)
                {
                    // Any other stored state reaches this branch when there is no order and no
                    // master, including Using, PrePay, Disabled and None. It is reset to Free, so
                    // only UnClean survives a read in that situation.
                    m_useState = DeskState.Free;
                }
                return m_useState;
            }
            // The assigned value is kept only as long as the getter does not override it. See the
            // branch order above.
            set { m_useState = value; }
        }

        /// <summary>
        /// 订单数据
        /// </summary>
        public SaleOrderData OrderData
        {
            get {
                // Only the first order counts here. Later orders in the list affect ConsumerCount
                // but not OrderData or UseState.
                if (OrderList != null && OrderList.Count > 0)
                {
                    return OrderList[0];
                }
                return null;
            }
        }

        /// <summary>
        /// 订单集
        /// </summary>
        public List<SaleOrderData> OrderList
        {
            get {
                if (m_orderList == null)
                {
                    m_orderList = new List<SaleOrderData>();
                }
                return m_orderList;
            }
            set { m_orderList = value; }
        }

        /// <summary>
        /// 主桌信息
        /// 从子桌获取其主桌的所有信息
        /// </summary>
        public DeskData MasterDesk
        {
            get { return m_masterDesk; }
            set { m_masterDesk = value; }
        }

        /// <summary>
        /// 是否存在子桌
        /// </summary>
        public bool IsExistChildDesk
        {
            get {
                if (OrderData == null)
                {
                    // With no order, the result is false without reading any desk list.
                    return false;
                }
                // Only the first order's DeskList is consulted, so child desks listed on later
                // orders do not count.
                return OrderData.DeskList.GetChildList<DeskData>("IsMaster","0").Count>0;
            }
        }

        /// <summary>
        /// 消费人数
        /// </summary>
        public int ConsumerCount
        {
            get {

                if (OrderData == null)
                {
                    // No order means 0 guests, without looping.
                    return 0;
                }

                int _consumerCount = 0;

                // Unlike OrderData, this sums over every order. For example, orders with 4 and 2
                // guests give 6.
                foreach (SaleOrderData _orderData in this.OrderList)
                {
                    _consumerCount = _consumerCount + _orderData.ConsumerCount;
                }
                return _consumerCount;
            }
        }

        /// <summary>
        /// 订单编号(OrderId)是订单编号或预订流水 (主要用于换桌操作，将源桌号状态变成指定状态)
        /// </summary>
        public string OrderId
        {
            get { return m_orderId; }
            set { m_orderId = value; }
        }

        /// <summary>
        /// MasterDeskId
        /// 由于客户OA传的数据可能不是标准的，所以需要指定关联桌号
        /// </summary>
        public long MasterDeskId
        {
            get { return m_masterDeskId; }
            set { m_masterDeskId = value; }
        }

        /// <summary>
        /// 使用日期
        /// 桌号变位使用 使得桌位变为指定状态
        /// </summary>
        public string UseDate
        {
            get { return m_useDate; }
            set { m_useDate = value; }
        }
    }
}
