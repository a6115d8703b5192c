using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.ReturnItemLog
{
    /// <summary>
    /// 退货日志数据
    /// </summary>
    public class ReturnItemQuery: BaseQuery
    {
       /// <summary>
        /// Id
        /// </summary>
        private long m_Id;
        /// <summary>
        /// 账单Id
        /// </summary>
        private string m_billNo;
        /// <summary>
        /// 账单Id集合（用","拼接）
        /// </summary>
        private string m_billNos;
        /// <summary>
        /// 门店
        /// </summary>
        private long m_branchId;
        /// <summary>
        ///品项Id
        /// </summary>
        private string m_itemId;
        /// <summary>
        /// 品项名称
        /// </summary>
        private string m_itemName;
        /// <summary>
        /// 正数，这样才能对应orddetail的price,实际退款额= price
        /// </summary>
        private decimal m_price;
        /// <summary>
        /// 正数，这样才能对应orddetail的quantity
        /// </summary>
        private decimal m_quantity;
        /// <summary>
        /// 退货日期
        /// </summary>
        private DateTime m_operDate;
        /// <summary>
        ///退货原因
        /// </summary>
        private string m_reason;
        /// <summary>
        ///是否已付款
        /// </summary>
        private string m_isPaid;
        /// <summary> 
        /// 1退原单 2退差价
        /// </summary>
        private int m_flag;
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        /// <summary>
        /// 账单Id
        /// </summary>
        public string BillNo
        {
            get { return m_billNo; }
            set { m_billNo = value; }
        }
        /// <summary>
        /// 账单Id集合（用","拼接）
        /// </summary>
        public string BillNos
        {
            get { return m_billNos; }
            set { m_billNos = value; }
        }
        /// <summary>
        /// 门店
        /// </summary>
        public long BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }
        /// <summary>
        ///品项Id
        /// </summary>
        public string ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }
        /// <summary>
        /// 品项名称
        /// </summary>
        public string ItemName
        {
            get { return m_itemName; }
            set { m_itemName = value; }
        }
        /// <summary>
        /// 正数，这样才能对应orddetail的price,实际退款额= price
        /// </summary>
        public decimal Price
        {
            get { return m_price; }
            set { m_price = value; }
        }
        /// <summary>
        /// 正数，这样才能对应orddetail的quantity
        /// </summary>
        public decimal Quantity
        {
            get { return m_quantity; }
            set { m_quantity = value; }
        }
        /// <summary>
        /// 退货日期
        /// </summary>
        public DateTime OperDate
        {
            get { return m_operDate; }
            set { m_operDate = value; }
        }
        /// <summary>
        ///退货原因
        /// </summary>
        public string Reason
        {
            get { return m_reason; }
            set { m_reason = value; }
        }
        /// <summary>
        ///是否已付款
        /// </summary>
        public string IsPaid
        {
            get { return m_isPaid; }
            set { m_isPaid = value; }
        }
        /// <summary>
        /// 1退原单 2退差价
        /// </summary>
        public int Flag
        {
            get { return m_flag; }
            set { m_flag = value; }
        }
    }
}
