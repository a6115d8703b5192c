/*
 * Plain holder for one label's printable values: payment and label codes, item number and name,
 * weight, price, amount, remark, bill date, company name and piece counts. It has no logic;
 * LabelPrinter.PrintLabel receives it, and each subclass decides which fields to print and how.
 */
namespace EVMETOR.Renbenor.Device.Printer.LabelPrinter
{
    using System;

    /// <summary>
    /// 标签数据
    /// </summary>
    public class LabelData
    {
        public string PayNo { get; set; }

        public string LabelCode { get; set; }

        public string ItemNo { get; set; }

        public string ItemName { get; set; }

        public decimal Weight { get; set; }

        public decimal Price { get; set; }

        public string Remark { get; set; }

        public string ZFDetail { get; set; }

        public decimal Amount { get; set; }

        public string Ranking_no { get; set; }

        public DateTime BillDate { get; set; }

        public string CompanyName { get; set; }

        public int TotalPC { get; set; }

        public int PCNo { get; set; }

        /// <summary>
        /// Piece number printed on a multi-unit item's label ("1", or "j/qty").
        /// </summary>
        public string Number { get; set; }
    }
}
