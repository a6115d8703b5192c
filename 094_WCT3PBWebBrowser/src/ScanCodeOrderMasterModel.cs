using System;
using System.Collections.Generic;

namespace WCT3.PBWebBrowser
{
    /// <summary>
    /// Pending guest order as returned by GetCacheConfimOrder; property names follow the JSON field
    /// names, so renaming one breaks deserialization.
    /// </summary>
    [Serializable]
    public class ScanCodeOrderMasterModel
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        public Int32 Id { get; set; }

        /// <summary>
        /// Gets or sets the branchno.
        /// </summary>
        public String branchno { get; set; }

        /// <summary>
        /// Gets or sets the card_id.
        /// </summary>
        public String card_id { get; set; }

        /// <summary>
        /// Gets or sets the card_remain.
        /// </summary>
        public Decimal? card_remain { get; set; }

        /// <summary>
        /// Gets or sets the num_point_remain.
        /// </summary>
        public Decimal? num_point_remain { get; set; }

        /// <summary>
        /// Gets or sets the deliverdate.
        /// </summary>
        public String deliverdate { get; set; }

        /// <summary>
        /// Gets or sets the dishinfo.
        /// </summary>
        public String dishinfo { get; set; }

        /// <summary>
        /// Gets or sets the isdownload.
        /// </summary>
        public String isdownload { get; set; }

        /// <summary>
        /// Gets or sets the memo.
        /// </summary>
        public String memo { get; set; }

        /// <summary>
        /// Gets or sets the openid.
        /// </summary>
        public String openid { get; set; }

        /// <summary>
        /// Gets or sets the phoneno.
        /// </summary>
        public String phoneno { get; set; }

        /// <summary>
        /// Gets or sets the operdate.
        /// </summary>
        public DateTime? operdate { get; set; }

        /// <summary>
        /// Gets or sets the orderdish_name_list.
        /// </summary>
        public String orderdish_name_list { get; set; }

        /// <summary>
        /// Gets or sets the orderdish_openid_list.
        /// </summary>
        public String orderdish_openid_list { get; set; }

        /// <summary>
        /// Gets or sets the orderno.
        /// </summary>
        public String orderno { get; set; }

        /// <summary>
        /// Gets or sets the payflag.
        /// </summary>
        public String payflag { get; set; }

        /// <summary>
        /// Gets or sets the paymode.
        /// </summary>
        public String paymode { get; set; }

        /// <summary>
        /// Gets or sets the personnum.
        /// </summary>
        public Int32? personnum { get; set; }

        /// <summary>
        /// Gets or sets the shopid.
        /// </summary>
        public String shopid { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public String state { get; set; }

        /// <summary>
        /// Gets or sets the tableno.
        /// </summary>
        public String tableno { get; set; }

        /// <summary>
        /// Gets or sets the tableorderno.
        /// </summary>
        public String tableorderno { get; set; }

        /// <summary>
        /// Gets or sets the total_cost.
        /// </summary>
        public Decimal? total_cost { get; set; }

        /// <summary>
        /// Gets or sets the upflag.
        /// </summary>
        public String upflag { get; set; }

        /// <summary>
        /// Gets or sets the waiterno.
        /// </summary>
        public String waiterno { get; set; }

        /// <summary>
        /// Gets or sets the wxpayno.
        /// </summary>
        public String wxpayno { get; set; }

        /// <summary>
        /// Order lines of this order; null when the reply has no details field.
        /// </summary>
        public List<ScanCodeOrderDetailModel> Details { get; set; }

        /// <summary>
        /// 账单号
        /// </summary>
        public String billno { get; set; }

        /// <summary>
        /// 是否已付款
        /// </summary>
        public Boolean paid { get; set; }

        /// <summary>
        /// 预授权号
        /// </summary>
        public String outtradeno { get; set; }

        /// <summary>
        /// Staff number, which the ordering service also receives as the empno query value.
        /// </summary>
        public string empno { get; set; }

        /// <summary>
        /// 送餐地址ID
        /// </summary>
        public Int32 address_id { get; set; }

        /// <summary>
        /// 送餐时间
        /// </summary>
        public string dt_deliver { get; set; }
    }
}
