/*
 * Holds one master record as plain properties with no logic. The weekday values are strings, so
 * their accepted contents depend on whatever fills them, and the begin and end DateTime pairs
 * cannot be null, so an unset one reads as DateTime.MinValue.
 */
using System;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
namespace MobileShop.Model.Buness
{
    public class ItemPromotionMaster
    {
        public string Sat { get; set; }
        public string Fri { get; set; }
        public string Thu { get; set; }
        public string Wed { get; set; }
        public string Tue { get; set; }
        public string Mon { get; set; }
        public string Sun { get; set; }
        public string Trans { get; set; }
        public string StopFlag { get; set; }
        public DateTime OperateDate { get; set; }
        public string OperatorId { get; set; }
        /// <summary>
        /// The only nullable date here, so AuditDate can be left null while every other date always
        /// holds a value.
        /// </summary>
        public DateTime? AuditDate { get; set; }
        public string Auditor { get; set; }
        public string State { get; set; }
        public DateTime SEnd { get; set; }
        public DateTime SBegin { get; set; }
        public DateTime DEnd { get; set; }
        public DateTime DBegin { get; set; }
        public string PrompotionType { get; set; }
        public decimal NumAmt { get; set; }
        public string ItemSpec { get; set; }
        public string ItemNo { get; set; }
        public string SheetNo { get; set; }
        public string BranchNo { get; set; }
        public string ShopId { get; set; }
        /// <summary>
        /// Integer, unlike the decimal NumAmt, so it holds whole numbers only.
        /// </summary>
        public int NumBase { get; set; }
        public Guid Guid { get; set; }
    }
}
