/*
 * WineStorageData, a BaseData, is one storage sheet with customer, card, address and operator
 * details and a list of WineStorageDetail lines. Its Amount and PayAmount have no setter and are
 * summed from those lines on every read. Each WineStorageDetail stores its quantities, price and
 * amounts as given.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.WineStorage
{
    [Serializable]
    public class WineStorageData : BaseData
    {
        public string SheetNo { get; set; }
        public StorageType StorageType { get; set; }
        public string CabinetName { get; set; }
        public string MemberCode { get; set; }
        public string CustomNo { get; set; }
        public string CustomerName { get; set; }
        public string Phone { get; set; }
        public string IDCard { get; set; }
        public string OtherCardName { get; set; }
        public string OtherCardNo { get; set; }
        public string Address { get; set; }
        public string Memo { get; set; }
        public string OperName { get; set; }
        public DateTime OperDate { get; set; }
        /// <summary>
        /// TakenOperDate is a string while OperDate is a DateTime, so an unset OperDate is
        /// DateTime.MinValue.
        /// </summary>
        public string TakenOperDate { get; set; }
        /// <summary>
        /// Returns 0 when the list is null or empty; otherwise it returns the sum of each line's
        /// Amount, so lines of 10 and 25.5 give 35.5. PayAmount works the same way.
        /// </summary>
        public decimal Amount { get 
            {
                decimal Amount = 0;
                if (WineStorageDetail != null)
                    Amount = this.WineStorageDetail.Sum(s => s.Amount);
                return Amount;
            } 
        }
        public decimal PayAmount
        {
            get
            {
                decimal PayAmount = 0;
                if (WineStorageDetail != null)
                    PayAmount = this.WineStorageDetail.Sum(s => s.PayAmount);
                return PayAmount;
            }
        }
        /// <summary>
        /// The list is null until assigned, which the two sums above allow for.
        /// </summary>
        public List<WineStorageDetail> WineStorageDetail { get; set; }
    }

    [Serializable]
    public class WineStorageDetail : BaseData
    {
        public string ItemName { get; set; }
        public string ItemSpecsName { get; set; }
        public decimal StorageNumber { get; set; }
        public decimal TakenNumber { get; set; }
        public decimal TookNumber { get; set; }
        public DateTime ExpiryDate { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// A line's Amount and PayAmount are stored, not computed from Price and the quantities.
        /// </summary>
        public decimal Amount { get; set; }
        public decimal PayAmount { get; set; }
        public string Memo { get; set; }
    }
}
