/*
 * Holds one order header row: identifiers, table and payment fields, and card and points balances.
 * card_remain, operdate, personnum and total_cost are nullable, unlike num_point_remain. Assigning
 * them to ReturnPayOrder's non-nullable card_remain, total_cost and personnum therefore needs ??
 * or GetValueOrDefault. The bool paid is a separate property from the string payflag.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    public class MidOrderDish
    {
        public int Id { get; set; }
        public string branchno { get; set; }
        public string card_id { get; set; }
        public decimal? card_remain { get; set; }
        public string deliverdate { get; set; }
        public string dishinfo { get; set; }
        public string isdownload { get; set; }
        public string memo { get; set; }
        public string openid { get; set; }
        public DateTime? operdate { get; set; }
        public string orderdish_name_list { get; set; }
        public string orderdish_openid_list { get; set; }
        public string orderno { get; set; }
        public string payflag { get; set; }
        public string paymode { get; set; }
        public int? personnum { get; set; }
        public string shopid { get; set; }
        public string state { get; set; }
        public string tableno { get; set; }
        public string tableorderno { get; set; }
        public decimal? total_cost { get; set; }
        public string upflag { get; set; }
        public string waiterno { get; set; }
        public string wxpayno { get; set; }
        public string billno { get; set; }
        public bool paid { get; set; }
        public string outtradeno { get; set; }
        public string online_payno { get; set; }
        public string ch_getfoodno { get; set; }
        public decimal num_point_remain { get; set; }
    }
}
