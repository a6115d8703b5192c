/*
 * Holds the header of a scan-code order: shop and branch, table and table order number, member
 * card and balance, payer openid, payment flag, mode and number, person count, total cost,
 * download and upload flags, and dish name and openid lists. The state property is a string
 * holding the codes 1 to 5 listed on it. Numbers and dates are nullable, so missing values stay
 * null.
 */
using System;

namespace EVMETOR.Middleware
{
    public class ScanCodeOrderMasterModel
    {
        public string Id { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string branchno { get; set; }

        public string card_id { get; set; }

        public decimal? card_remain { get; set; }

        public string deliverdate { get; set; }

        public string dishinfo { get; set; }

        public string isdownload { get; set; }

        public string memo { get; set; }

        public string openid { get; set; }

        /// <summary>
        /// 打包时间
        /// </summary>
        public DateTime? operdate { get; set; }

        public string orderdish_name_list { get; set; }

        public string orderdish_openid_list { get; set; }

        public string orderno { get; set; }

        public string payflag { get; set; }

        public string paymode { get; set; }

        public int? personnum { get; set; }

        public string shopid { get; set; }

        /// <summary>
        /// 订单状态
        ///1=已打包未下载
        ///2=已下载未支付
        ///3=已支付未结账
        ///4=已支付已结账
        ///5=已退款
        /// </summary>
        public string state { get; set; }

        public string tableno { get; set; }

        public string tableorderno { get; set; }

        public decimal? total_cost { get; set; }

        public string upflag { get; set; }

        public string waiterno { get; set; }

        public string wxpayno { get; set; }

    }
}
