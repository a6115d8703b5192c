/*
 * Defines ConsumeInfoQuery and five row classes for consumption reports, grouped by category,
 * desk, item, order or Subd. Each row stores amounts and quantities unrounded in private fields
 * and rounds them to two decimals on every read. The stored precision is therefore kept, while
 * anything reading the properties sees two places.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.ConsumeInfo
{
    public class ConsumeInfoDataByCategories
    {
        public string RecNo { get; set; }
        public string CategoryName { get; set; }

        private decimal num;

        public decimal Num
        {
            // Math.Round with two digits uses banker's rounding by default: 2.345 reads as 2.34
            // and 2.355 reads as 2.36.
            get { return System.Math.Round(this.num, 2); }
            set { this.num = value; }
        }

        private decimal amount;

        public decimal Amount
        {
            get { return System.Math.Round(this.amount, 2); }
            set { this.amount = value; }
        }
    }


    public class ConsumeInfoDataByDesk
    {
        public string RecNo { get; set; }
        public string DeskName { get; set; }
        public string OrderNo { get; set; }

        private decimal itemSaleAmount;

        public decimal ItemSaleAmount
        {
            // Rounding happens only in the getter, so setting 1.005 and reading it back yields
            // 1.00 under the same to-even rule.
            get { return System.Math.Round(this.itemSaleAmount, 2); }
            set { this.itemSaleAmount = value; }
        }

        private decimal offSaleAmount;

        public decimal OffSaleAmount
        {
            get { return System.Math.Round(this.offSaleAmount, 2); }
            set { this.offSaleAmount = value; }
        }

        public decimal SaleAmount
        {
            // Subtracts the already-rounded values. For example, 100.004 minus 20.006 reads as
            // 100.00 minus 20.01, giving 79.99, whereas rounding the raw difference 79.998 would
            // give 80.00.
            get { return this.ItemSaleAmount - this.OffSaleAmount; }
        }
    }


    public class ConsumeInfoQuery
    {
        public ConsumeInfoEnum QueryType { get; set; }
        public long Categoryid { get; set; }
        public long Subdid { get; set; }
        public string ItemKeyword { get; set; }
        public string OrderNo { get; set; }
        /// <summary>
        /// StartTime and EndTime are nullable, so an unset bound stays distinguishable from
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
    }

    public class ConsumeInfoDataByItem
    {
        public string RecNo { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string OrderNo { get; set; }

        private decimal itemNum;

        public decimal ItemNum
        {
            get { return System.Math.Round(this.itemNum, 2); }
            set { this.itemNum = value; }
        }

        private decimal itemSaleAmount;

        public decimal ItemSaleAmount
        {
            get { return System.Math.Round(this.itemSaleAmount, 2); }
            set { this.itemSaleAmount = value; }
        }
    }


    public class ConsumeInfoDataByOrder
    {
        public string RecNo { get; set; }
        public string DeskName { get; set; }
        public string OrderNo { get; set; }
        public string ItemName { get; set; }

        private decimal itemNum;

        public decimal ItemNum
        {
            get { return System.Math.Round(this.itemNum, 2); }
            set { this.itemNum = value; }
        }

        private decimal itemSaleAmount;

        public decimal ItemSaleAmount
        {
            get { return System.Math.Round(this.itemSaleAmount, 2); }
            set { this.itemSaleAmount = value; }
        }
    }


    public class ConsumeInfoDataBySubd
    {
        public string RecNo { get; set; }
        public string SubdName { get; set; }

        private decimal num;

        public decimal Num
        {
            get { return System.Math.Round(this.num, 2); }
            set { this.num = value; }
        }

        private decimal amount;

        public decimal Amount
        {
            get { return System.Math.Round(this.amount, 2); }
            set { this.amount = value; }
        }
    }

}
