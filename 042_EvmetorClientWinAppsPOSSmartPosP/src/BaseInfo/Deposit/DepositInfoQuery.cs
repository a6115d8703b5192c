/*
 * Holds the criteria for looking up deposit bills, and a flat view model of text fields for
 * showing one deposit in a list. Every criterion is a plain field-backed property; the constructor
 * turns QueryAll on.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Deposit
{
    /// 
    /// 订金单类查询
    /// 
    public class DepositInfoQuery : BaseQuery
    {
        public DepositInfoQuery()
        {
            // QueryAll starts true while IsSourceBill stays false, so a query used without changes
            // carries QueryAll set and IsSourceBill cleared.
            this.QueryAll = true;
        }
        private long m_branchId;
        public long BranchId
        {
            set { m_branchId = value; }
            get { return m_branchId; }
        }
        private string m_billNo;
        public string BillNo
        {
            set { m_billNo = value; }
            get { return m_billNo; }
        }
        
        private string m_tableNo;
        public string TableNo
        {
            set { m_tableNo = value; }
            get { return m_tableNo; }
        }
        /// <summary>
        /// FromDate and ToDate are strings, so their format is whatever the caller writes; nothing
        /// here parses or compares them.
        /// </summary>
        private string m_fromDate;
        public string FromDate
        {
            set { m_fromDate = value; }
            get { return m_fromDate; }
        }
        private string m_toDate;
        public string ToDate
        {
            set { m_toDate = value; }
            get { return m_toDate; }
        }
        private bool m_isSourceBill;
        public bool IsSourceBill
        {
            set { m_isSourceBill = value; }
            get { return m_isSourceBill; }
        }
        private bool m_queryAll;
        public bool QueryAll
        {
            set { m_queryAll = value; }
            get { return m_queryAll; }
        }
        /// <summary>
        /// BillNos is a single string next to the single BillNo; how its content is laid out is
        /// left to the code that fills and reads it.
        /// </summary>
        private string m_billnos;
        public string BillNos
        {
            set { m_billnos = value; }
            get { return m_billnos; }
        }
    }

    /// <summary>
    /// Every field is a string, Amount and CreateTime included, so any number or date formatting
    /// happens before values are assigned.
    /// </summary>
    public class DepositViewModel
    {
        /// 
        /// 点单日期
        /// 
        public string CreateTime { get; set; }
        
        /// 
        /// 单据类型
        /// 
        public string DepositType { get; set; }
        /// 
        /// 点单人号
        /// 
        public string OperName { get; set; }
        /// 
        /// 付款方式
        /// 
        public string PaymentName { get; set; }
        /// 
        /// 金额
        /// 
        public string Amount { get; set; }
        
    }
}
