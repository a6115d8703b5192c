using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Vip.Xiaoxiang
{
    /// <summary>
    /// Envelope holding the code and message returned by the online coupon service.
    /// </summary>
    public class XiaoxiangOnlineApiResult
    {
        public string return_code { get; set; }
        public string return_msg { get; set; }
    }

    /// <summary>
    /// 小象线上优惠券核销信息
    /// </summary>
    [Serializable]
    public class XiaoXiangOnlineTicketVerifyModel
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public string branchno { get; set; }
        /// <summary>
        /// 订单No
        /// </summary>
        public string useorderno { get; set; }
        /// <summary>
        /// 会员卡ID
        /// </summary>
        public string cardid { get; set; }
        /// <summary>
        /// 会员卡No
        /// </summary>
        public string cardno { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string cardname { get; set; }
        /// <summary>
        /// 优惠卷信息
        /// </summary>
        public List<VerifyTicketInfo> coupon { get; set; }
    }

    /// <summary>
    /// 优惠卷核销信息
    /// </summary>
    [Serializable]
    public class VerifyTicketInfo
    {
        /// <summary>
        /// 原始平台
        /// </summary>
        public int platform { get; set; }
        /// <summary>
        /// 优惠券编号
        /// </summary>
        public string coupon_code { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal amount { get; set; }
    }

    /// <summary>
    /// 小象线上优惠券核销返回结果data数据信息
    /// </summary>
    [Serializable]
    public class XiaoXiangOnlineTicketVerifyResultDataModel
    {
        /// <summary>
        /// 优惠券ID
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// 优惠券编码
        /// </summary>
        public string coupon_code { get; set; }
        /// <summary>
        /// 使用核销详情
        /// </summary>
        public object douyin { get; set; }
    }
}
