/*
 * Data holder for one promotion header: name, type, two DateTime begin/end pairs, one string per
 * weekday, member and birthday conditions, and state and audit data.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class Promotion
    {
        public string ShopId { get; set; }
        public string BranchNo { get; set; }
        public string PromotionNo { get; set; }
        public string SaleName { get; set; }
        public string Remark { get; set; }
        public string Type { get; set; }
        public string Mflag { get; set; }
        /// <summary>
        /// All dates here, AuditDate included, are non-nullable, so an unaudited row still carries
        /// DateTime.MinValue rather than null, unlike the nullable AuditDate of
        /// ItemPromotionMaster.
        /// </summary>
        public DateTime DBegin { get; set; }
        public DateTime DEnd { get; set; }
        public DateTime SBegin { get; set; }
        public DateTime SEnd { get; set; }
        public string Sun { get; set; }
        public string Mon { get; set; }
        public string Tue { get; set; }
        public string Wed { get; set; }
        public string Thu { get; set; }
        public string Fri { get; set; }
        public string Sat { get; set; }
        public string Member { get; set; }
        /// <summary>
        /// Day is the only int condition; Member, Birthday, MemberTypeNo, Fav and More are strings
        /// whose values are not checked here.
        /// </summary>
        public int Day { get; set; }
        public string Birthday { get; set; }
        public string StopFlag { get; set; }
        public string MemberTypeNo { get; set; }
        public string Fav { get; set; }
        public string More { get; set; }
        public string State { get; set; }
        public string OperatorId { get; set; }
        public DateTime OperateDate { get; set; }
        public string Auditor { get; set; }
        public DateTime AuditDate { get; set; }
        public Guid Guid { get; set; }
    }
}
