/*
 * Holds one reservation record for a table and derives its display and total values from the lists
 * it holds. DeskList, DepositList and SubItemFlows start as empty lists, and the read-only
 * properties are recomputed from them on every read. DeskName and DeskIds join the tables,
 * DepositAmount and the SubItem totals sum the entries, and SubDate and SubDatetime format
 * SubTime. Every other member is a plain stored value with no checks or cross-links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Deposit;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk
{
    /// <summary>
    /// Being [Serializable], every field is serialized, including the backing fields of the
    /// auto-properties and the three lists, so the DeskData, DepositInfoData and SaleItemData items
    /// in those lists must be serializable too.
    /// </summary>
    [Serializable]
    public class DeskSubData : BaseData
    {
        public DeskSubData()
        { }

        #region member attribute

        private int m_deskSubId;
        public int DeskSubId
        {
            get { return m_deskSubId; }
            set { m_deskSubId = value; }
        }

        /// <summary>
        /// The reservation's table (TableId); the tables of a reservation with several come from
        /// DeskList through DeskIds.
        /// </summary>
        private int m_deskId;
        public int DeskId
        {
            get { return m_deskId; }
            set { m_deskId = value; }
        }

        private string m_biilno;
        public string BillNo
        {
            get { return m_biilno; }
            set { m_biilno = value; }
        }

        /// <summary>
        /// Built on each read by joining the table names with commas, for example tables named A1
        /// and A2 give "A1,A2". An empty DeskList gives "", and a DeskList set to null makes Select
        /// throw ArgumentNullException.
        /// </summary>
        public string DeskName
        {
            get
            {
               return String.Join(",", DeskList.Select(f => f.DeskName));
            }
        }

        /// <summary>
        /// Joins the DeskId of each table in DeskList order, so tables 3 and 7 give "3,7". This
        /// string is unrelated to the single stored DeskId.
        /// </summary>
        public string DeskIds
        {
            get { return String.Join(",", DeskList.Select(f => f.DeskId)); }
        }

        /// <summary>
        /// The initializer guarantees a non-empty-safe default, so the derived properties work on a
        /// fresh instance without any setup.
        /// </summary>
        private List<DeskData> m_deskList = new List<DeskData>();
        public List<DeskData> DeskList
        {
            get { return m_deskList; }
            set { m_deskList = value; }
        }

        private List<DepositInfoData> m_depositdata = new List<DepositInfoData>();
        public List<DepositInfoData> DepositList
        {
            get { return m_depositdata; }
            set { m_depositdata = value; }
        }

        /// <summary>
        /// Recomputed from DepositList on every read: deposits of 100 and 50 give 150, and an empty
        /// list gives 0.
        /// </summary>
        public decimal DepositAmount
        {
            get { return DepositList.Sum(f => f.Amount); }
        }

        /// <summary>
        /// Stored on its own and never compared with or derived from DepositAmount.
        /// </summary>
        private decimal m_DepositInputAmount;
        public decimal DepositInputAmount
        {
            get { return m_DepositInputAmount; }
            set { m_DepositInputAmount = value; }
        }

        private string m_subPhone;
        public string SubPhone
        {
            get { return m_subPhone; }
            set { m_subPhone = value; }
        }
        private string m_subCustomer;
        public string SubCustomer
        {
            get { return m_subCustomer; }
            set { m_subCustomer = value; }
        }

        private int m_subNum;
        public int SubNum
        {
            get { return m_subNum; }
            set { m_subNum = value; }
        }
        private DateTime m_subTime;
        public DateTime SubTime
        {
            get { return m_subTime; }
            set { m_subTime = value; }
        }
        private DateTime m_exprieTime;
        public DateTime ExprieTime
        {
            get { return m_exprieTime; }
            set { m_exprieTime = value; }
        }
        private DateTime m_showTimeTime;
        public DateTime ShowTime
        {
            get { return m_showTimeTime; }
            set { m_showTimeTime = value; }
        }

        /// <summary>
        /// LateTime and AdvanceTime are kept as raw strings, and nothing in this class parses or
        /// checks them.
        /// </summary>
        private string m_lateTime;
        public string LateTime
        {
            get { return m_lateTime; }
            set { m_lateTime = value; }
        }

        private string m_advanceTime;
        public string AdvanceTime
        {
            get { return m_advanceTime; }
            set { m_advanceTime = value; }
        }

        private TimeType m_mealTimeType;
        public TimeType Mealtimetype
        {
            get { return m_mealTimeType; }
            set { m_mealTimeType = value; }
        }
        private DeskSubState m_deskSubState;
        public DeskSubState Desksubstate
        {
            get { return m_deskSubState; }
            set { m_deskSubState = value; }
        }

        private string m_memo;
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        private bool m_CheckDeposit;
        public bool CheckDeposit
        {
            get { return m_CheckDeposit; }
            set { m_CheckDeposit = value; }
        }

        public long MarketerId
        {
            get;set;
        }
        public string MarketerName
        {
            get;set;
        }

        private bool m_IsSubItem = false;
        public bool IsSubItem
        {
            get { return m_IsSubItem; }
            set { m_IsSubItem = value; }
        }

        private List<SaleItemData> m_SubItemFlows = new List<SaleItemData>();
        public List<SaleItemData> SubItemFlows
        {
            get { return m_SubItemFlows; }
            set { m_SubItemFlows = value; }
        }
        /// <summary>
        /// Each read sums SaleRealAmount over SubItemFlows, so an empty list gives 0.
        /// </summary>
        public decimal SubItemAmount
        {
            get
            {
                return SubItemFlows.Sum(f => f.SaleRealAmount);
            }
        }
        public decimal SubItemQuanitiy
        {
            get
            {
                return SubItemFlows.Sum(f => f.SaleQuantity);
            }
        }

        /// <summary>
        /// Uses the custom pattern year-month-day with dashes, and reads SubTime, which holds
        /// DateTime's default value until it is set.
        /// </summary>
        public string SubDate
        {
            get { return SubTime.ToString("yyyy-MM-dd"); }
        }
        /// <summary>
        /// HH is the 24-hour clock, so 6:05 in the evening gives "18:05". The date part is dropped,
        /// and SubDate supplies it.
        /// </summary>
        public string SubDatetime
        {
            get { return SubTime.ToString("HH:mm"); }
        }

        private string m_operdate;
        public string OperDate
        {
            get { return m_operdate; }
            set { m_operdate = value; }
        }

        private DeskSubType m_SubType;
        public DeskSubType SubType
        {
            get { return m_SubType; }
            set { m_SubType = value; }
        }
        #endregion
    }
}
