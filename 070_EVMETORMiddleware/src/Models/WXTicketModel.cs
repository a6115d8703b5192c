/*
 * Describes one voucher. It holds the shop, branch, full and discount money amounts, start, end,
 * operation and use times as strings, a use flag, holder ids and phone, order numbers and item
 * types.
 */
namespace EVMETOR.Middleware.Models
{
    public class WXTicketModel
    {
        public virtual string shopid { get; set; }
        public virtual string branchno { get; set; }
        /// <summary>
        /// The two decimal amounts are the only non-string members, and every member is virtual so
        /// a subclass can override it.
        /// </summary>
        public virtual decimal fullmoney { get; set; }
        public virtual decimal discountmoney { get; set; }
        public virtual string starttime { get; set; }
        public virtual string endtime { get; set; }
        public virtual string operdate { get; set; }
        public virtual string type { get; set; }
        public virtual string useflag { get; set; }
        public virtual string openid { get; set; }
        public virtual string usedate { get; set; }
        public virtual string useorderno { get; set; }
        public virtual string voucherid { get; set; }
        public virtual string vouchername { get; set; }
        public virtual string phoneno { get; set; }
        public virtual string vipname { get; set; }
        public virtual string getorderno { get; set; }
        public virtual string itemtypes { get; set; }
        public virtual string itemtypenames { get; set; }
        public virtual string invited_openid { get; set; }
        public virtual string useorIdderno { get; set; }
    }
}
