/*
 * Carries one deposit bill: number, table, amount, operator, payment method and card, status, bill
 * type, and the refunded and change amounts, each through a plain field-backed property with no
 * checks. The only logic is the constructor, which marks a new instance as a source bill.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Deposit
{
    /// 
    /// 订金单类实体
    /// 
    [Serializable()]
    public class DepositInfoData : BaseData
    {
        public DepositInfoData()
        {
            // New deposits default to IsSourceBill = true, while DepositInfoQuery leaves its own
            // IsSourceBill false, so an entity and a fresh query differ on this flag until one is
            // set.
            this.IsSourceBill = true;
        }
        private int m_id;
        public int Id
        {
            set { m_id = value; }
            get { return m_id; }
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
        /// Amount, RefundAmount and ChangeAmount start at zero and accept any value, negative
        /// included; nothing here ties the refunded amount to Amount.
        /// </summary>
        private decimal m_amount = 0;
        public decimal Amount
        {
            set { m_amount = value; }
            get { return m_amount; }
        }
        private string m_operCode;
        public string OperCode
        {
            set { m_operCode = value; }
            get { return m_operCode; }
        }
        private string m_operName;
        public string OperName
        {
            set { m_operName = value; }
            get { return m_operName; }
        }
        /// <summary>
        /// Status and BillType start at each enum's zero value, since their fields have no
        /// initializer.
        /// </summary>
        private DepositStatus m_status;
        public DepositStatus Status
        {
            set { m_status = value; }
            get { return m_status; }
        }
        private bool m_isSourceBill;
        public bool IsSourceBill
        {
            set { m_isSourceBill = value; }
            get { return m_isSourceBill; }
        }
        private long m_paymentId;
        public long PaymentId
        {
            set { m_paymentId = value; }
            get { return m_paymentId; }
        }
        private string m_paymentCode;
        public string PaymentCode
        {
            set { m_paymentCode = value; }
            get { return m_paymentCode; }
        }
        private string m_paymentName;
        public string PaymentName
        {
            set { m_paymentName = value; }
            get { return m_paymentName; }
        }
        /// <summary>
        /// PayCardNo is free text stored next to PaymentId, PaymentCode and PaymentName; the four
        /// are not checked against each other.
        /// </summary>
        private string m_payCardNo;
        public string PayCardNo
        {
            set { m_payCardNo = value; }
            get { return m_payCardNo; }
        }
        private decimal m_refundAmount = 0;
        /// 
        /// 已退款金额
        /// 
        public decimal RefundAmount
        {
            set { m_refundAmount = value; }
            get { return m_refundAmount; }
        }
        private decimal m_changeAmount = 0;
        public decimal ChangeAmount
        {
            set { m_changeAmount = value; }
            get { return m_changeAmount; }
        }
        private DepositBillType m_billtype;
        public DepositBillType BillType
        {
            set { m_billtype = value; }
            get { return m_billtype; }
        }
    }
}
