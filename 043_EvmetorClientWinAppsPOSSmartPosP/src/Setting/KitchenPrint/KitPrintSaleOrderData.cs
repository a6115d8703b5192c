/*
 * Carries one order into kitchen printing as a serializable snapshot: tenant and branch, two item
 * lists, order number, staff ids with their detail objects, tables, customer details, memo and
 * return reason. Most properties are plain wrappers over a private field. The few with logic keep
 * readers away from nulls: DeskList swaps a null list for a new empty one, and DeskData is
 * read-only and taken from the first entry of DeskList. The string fields start as "" except
 * BillDate, so they are null only if a caller assigns null. The item lists start unset.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    /// <summary>
    /// POS打印订单
    /// </summary>
    [Serializable]
    public class KitPrintSaleOrderData
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        private int m_tenantId;

        /// <summary>
        /// Plain wrapper over m_tenantId; 0 until assigned.
        /// </summary>
        public int TenantId { get { return m_tenantId; } set { m_tenantId = value; } }
        /// <summary>
        /// Branch id backing field, 0 until assigned.
        /// </summary>
        private int m_branchId;

        public int BranchId { get { return m_branchId; } set { m_branchId = value; } }
        /// <summary>
        /// 订单明细
        /// </summary>
        public List<KitchenSaleItemData> ItemList { get; set; }
        /// <summary>
        /// 算出来的订单变化的明细
        /// </summary>
        public List<KitchenSaleItemData> ItemNewList { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        private string m_orderNo = "";

        /// <summary>
        /// Starts as "", so an order with no number assigned reads as empty text, not null.
        /// </summary>
        public string OrderNo { get { return m_orderNo; } set { m_orderNo = value; } }
        /// <summary>
        /// 是否打包
        /// </summary>
        private bool m_isPackage = false;
        /// <summary>
        /// False until set.
        /// </summary>
        public bool IsPackage { get { return m_isPackage; } set { m_isPackage = value; } }

        /// <summary>
        /// 订单来源
        /// </summary>
        private OrderFromType m_fromType;

        public OrderFromType FromType { get { return m_fromType; } set { m_fromType = value; } }
        /// <summary>
        /// 下单员Id
        /// </summary>
        private long m_operatorid = 0;

        /// <summary>
        /// The three staff ids start at 0. The matching detail objects (OperatorData, WaiterData,
        /// MarketerData) are set on their own and are not filled in from these ids here.
        /// </summary>
        public long OperatorId { get { return m_operatorid; } set { m_operatorid = value; } }
        /// <summary>
        /// 服务员Id
        /// </summary>
        private long m_waiterid = 0;

        public long WaiterId { get { return m_waiterid; } set { m_waiterid = value; } }
        /// <summary>
        /// 营销员Id
        /// </summary>
        private long m_marketerid = 0;

        public long MarketerId { get { return m_marketerid; } set { m_marketerid = value; } }
        /// <summary>
        /// 营销员
        /// </summary>
        public KitchenOperatorData MarketerData { get; set; }
        /// <summary>
        /// 服务员
        /// </summary>
        public KitchenOperatorData WaiterData { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public KitchenUserData OperatorData { get; set; }
        /// <summary>
        /// 台位 兼容旧版本
        /// </summary>
        public KitchenDeskData DeskData
        {
            // No setter. Tables are changed only through DeskList, and this value follows whatever
            // is first in it.
            get
            {
                // With no tables this returns null. Any caller reading DeskData.DeskName must
                // handle that case.
                if (DeskList != null && DeskList.Count > 0)
                {
                    return DeskList[0];
                }
                return null;
            }
        }
        /// <summary>
        /// 台位集合
        /// </summary>
        private List<KitchenDeskData> m_deskList = new List<KitchenDeskData>();
        /// <summary>
        /// Holds every table of the order. DeskData exposes only the first one.
        /// </summary>
        public List<KitchenDeskData> DeskList
        {
            get
            {
                // A null assigned through the setter is replaced on the next read. A caller can
                // always Add to the result without a null check.
                if (m_deskList == null)
                {
                    m_deskList = new List<KitchenDeskData>();
                }
                return m_deskList;
            }
            set
            {
                m_deskList = value;
            }
        }
        /// <summary>
        /// 消费人数
        /// </summary>
        private int m_consumerCount = 1;
        /// <summary>
        /// Starts at 1, not 0, so an order that never sets a head count reads as one consumer.
        /// </summary>
        public int ConsumerCount { get { return m_consumerCount; } set { m_consumerCount = value; } }
        /// <summary>
        /// 会员卡
        /// </summary>
        private string m_cardNo = "";
        public string CardNo { get { return m_cardNo; } set { m_cardNo = value; } }
        /// <summary>
        /// 检票号
        /// </summary>
        private string m_takeNo = "";
        /// <summary>
        /// TakeNo and FlowNo are separate fields. Both start as "".
        /// </summary>
        public string TakeNo { get { return m_takeNo; } set { m_takeNo = value; } }
        /// <summary>
        /// 检票号
        /// </summary>
        private string m_flowNo = "";
        public string FlowNo { get { return m_flowNo; } set { m_flowNo = value; } }
        /// <summary>
        /// 账务日期
        /// </summary>
        private string m_billDate;
        /// <summary>
        /// No initializer, so BillDate stays null until assigned, unlike the other strings here.
        /// </summary>
        public string BillDate { get { return m_billDate; } set { m_billDate = value; } }
        /// <summary>
        /// 取餐方式
        /// </summary>
        private OrderDeliverType m_orderDeliverType;
        /// <summary>
        /// Holds the enum default until assigned.
        /// </summary>
        public OrderDeliverType OrderDeliverType { get { return m_orderDeliverType; } set { m_orderDeliverType = value; } }
        /// <summary>
        /// 客户信息
        /// </summary>
        private KitchenOrderCustomerData m_customerInfo = new KitchenOrderCustomerData();
        /// <summary>
        /// Created with the order, so it is non-null unless the setter is given null. Its own
        /// getters already turn null strings into "".
        /// </summary>
        public KitchenOrderCustomerData CustomerInfo { get { return m_customerInfo; } set { m_customerInfo = value; } }
        /// <summary>
        /// 订单备注
        /// </summary>
        private string m_memo = "";
        public string Memo { get { return m_memo; } set { m_memo = value; } }
        /// <summary>
        /// 退单原因
        /// </summary>
        private string m_returnReason = "";
        /// <summary>
        /// Starts as "", like Memo.
        /// </summary>
        public string ReturnReason { get { return m_returnReason; } set { m_returnReason = value; } }
    }
}
