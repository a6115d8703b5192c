/*
 * Describes one failed checkout record: bill, payment, member, ticket and amount fields, plus two
 * computed values. OperDate is cut from the front of Key. totalamt adds the member amount to
 * total_amount when that amount is flagged as used. CheckOutSumFailModelWithKey is built from an
 * existing record by copying each field and then the Key, so its OperDate and totalamt match the
 * source.
 */
using System;

namespace EVMETOR.Middleware.Models
{
    public class CheckOutSumFailModel
    {
        public string Key { get; set; }
        public string billno { get; set; }
        public string payno { get; set; }
        public string tableno { get; set; }
        public string afterPay { get; set; }

        public decimal total_amount { get; set; }
        public decimal present { get; set; }
        public decimal discount { get; set; }
        public string memberNo { get; set; }
        public string out_trade_no { get; set; }
        public string vip_name { get; set; }
        public string memberCard { get; set; }
        public string pay_way { get; set; }
        public decimal amount { get; set; }
        public decimal point { get; set; }
        public int personnum { get; set; }
        public decimal mjje { get; set; }
        public string ticketno { get; set; }
        public decimal ticketamt { get; set; }
        public decimal num_payrealamount { get; set; }
        /// <summary>
        /// Takes the first 15 characters of Key and turns each underscore into a space. Key must
        /// therefore be non-null and at least 15 characters long, or the getter throws.
        /// </summary>
        public string OperDate { get { return Key.Substring(0, 15).Replace('_', ' '); } }
        public decimal memamt { get;set; }
        public bool memamtuse { get; set; }

        /// <summary>
        /// Example: total_amount 100 and memamt 20 give 120 when memamtuse is true. They give 100
        /// when memamtuse is false or memamt is 0 or negative. The empty setter discards any
        /// assigned value.
        /// </summary>
        public decimal totalamt {
            get {
                return memamtuse && memamt > 0 ? total_amount + memamt : total_amount;
            }

            set { }
        }
    }

    /// <summary>
    /// Copy of a failed checkout that is given its own Key. The Key reads and writes the base Key,
    /// which OperDate reads.
    /// </summary>
    public class CheckOutSumFailModelWithKey : CheckOutSumFailModel
    {
        /// <summary>
        /// A null model throws on the first read. totalamt needs no copy because it is recomputed
        /// from the copied fields.
        /// </summary>
        public CheckOutSumFailModelWithKey(CheckOutSumFailModel model)
        {
            afterPay = model.afterPay;
            billno = model.billno;
            payno = model.payno;
            tableno = model.tableno;
            afterPay = model.afterPay;
            total_amount = model.total_amount;
            present = model.present;
            discount = model.discount;
            memberNo = model.memberNo;
            out_trade_no = model.out_trade_no;
            vip_name = model.vip_name;
            memberCard = model.memberCard;
            pay_way = model.pay_way;
            amount = model.amount;
            point = model.point;
            personnum = model.personnum;
            mjje = model.mjje;
            ticketno = model.ticketno;
            ticketamt = model.ticketamt;
            num_payrealamount = model.num_payrealamount;
            memamt = model.memamt;
            memamtuse = model.memamtuse;
            base.Key = model.Key;
        }

        public new string Key { get { return base.Key; } set { base.Key = value; } }
    }
}
