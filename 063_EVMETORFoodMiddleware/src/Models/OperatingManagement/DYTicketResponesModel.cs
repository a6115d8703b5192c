using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    //反序列化抖音服务端批量拉取服务端已创建的券信息API返回数据
    public class DYTicketResponesModel
    {
        //总数量
        public int Total { get; set; }
        /// <summary>
        /// Vouchers returned by the batch pull; Total is the count reported by the response.
        /// </summary>
        public List<TikTokTicketsModel> TikTokTickets { get; set; }
    }
    /// <summary>
    /// One voucher row from the pull, tied to a shop ID and a branch number.
    /// </summary>
    public class TikTokTicketsModel {
        /// <summary>
        /// 流水号
        /// </summary>
        public int FlowID { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string ShopID { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 状态码
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// 券码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks { get; set; }
    }
}
