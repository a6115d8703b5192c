/*
 * Holds one dish line of a scan-code order: order, shop, branch and openid keys, item number and
 * names, spec and unit, quantity, prices, set-meal fields, flags and a flavour note. It is a plain
 * property bag with no logic. Quantities, prices and the operation date are nullable, so a missing
 * value reads as null rather than zero or a default date.
 */
using System;

namespace EVMETOR.Middleware
{
    public class ScanCodeOrderDetailModel
    {
        public string Id { get; set; }

        public decimal? add_suit { get; set; }

        public string branch_no { get; set; }

        public string int_suititem { get; set; }

        public string isdownload { get; set; }

        public bool isitemvoucher { get; set; }

        public bool isrecommend { get; set; }

        public string item_en_name { get; set; }

        public string item_name { get; set; }

        public string item_spec { get; set; }

        public string item_unit { get; set; }

        public string itemid { get; set; }

        public string itemno { get; set; }

        public string openid { get; set; }

        public DateTime? operdate { get; set; }

        public string orderno { get; set; }

        public decimal? ordernum { get; set; }

        public decimal? saleprice { get; set; }

        public decimal? saleprice_org { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string shopid { get; set; }

        public string special { get; set; }

        public string suitflag { get; set; }

        public string suitno { get; set; }

        public string type { get; set; }

        /// <summary>
        /// 口味备注
        /// </summary>
        public string vch_dish_memo { get; set; }

    }
}
