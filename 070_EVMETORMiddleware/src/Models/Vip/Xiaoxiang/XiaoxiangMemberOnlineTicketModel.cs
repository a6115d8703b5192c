using System;

namespace EVMETOR.Middleware.Models.Vip.Xiaoxiang
{
    /// <summary>
    /// 小象卡券信息
    /// </summary>
    [Serializable]
    public class XiaoxiangMemberOnlineTicketModel
    {
        /// <summary>
        /// 优惠券编码32位
        /// </summary>
        public string coupon_code { get; set; }
        /// <summary>
        /// 自增序号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branchno { get; set; }
        /// <summary>
        /// 满足金额
        /// </summary>
        public decimal fullmoney { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal discountmoney { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? starttime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? endtime { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 是否使用
        /// </summary>
        public string useflag { get; set; }
        /// <summary>
        /// 持有者会员卡绑定的微信ID
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 使用日期
        /// </summary>
        public DateTime? usedate { get; set; }
        /// <summary>
        /// 使用订单号
        /// </summary>
        public string useorderno { get; set; }
        /// <summary>
        /// 优惠券编号
        /// </summary>
        public int voucherid { get; set; }
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string vouchername { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string phoneno { get; set; }

        /// <summary>
        /// 持有者姓名
        /// </summary>
        public string vipname { get; set; }

        /// <summary>
        /// 通过分享获取优惠劵的订单号
        /// </summary>
        public string getorderno { get; set; }
        /// <summary>
        /// 受邀请人的微信openid
        /// </summary>
        public string invited_openid { get; set; }
        /// <summary>
        /// 优惠劵使用方式(true:本店整单抵消；false：本店单品兑换；目前只支持false)
        /// </summary>
        public bool isaccept { get; set; }
        /// <summary>
        /// 会员卡ID
        /// </summary>
        public string card_id { get; set; }
        /// <summary>
        /// 发放优惠卷的收银员
        /// </summary>
        public string sendvoucher_saleclerkno { get; set; }
        /// <summary>
        /// 优惠券停用状态（0:启用；1：停用）启用：优惠券可正常使用；停用：限本地操作禁止使用
        /// </summary>
        public int isdisable { get; set; }
        /// <summary>
        /// 优惠券停用时间
        /// </summary>
        public DateTime? disabletime { get; set; }
        /// <summary>
        /// 适用门店(orcode适用门店类型,门店ID的或运算值)
        /// </summary>
        public string branchtypes { get; set; }
        /// <summary>
        /// 适用门店类型(orcode适用门店类型名称,多名称逗号分隔)
        /// </summary>
        public string branchtypesname { get; set; }
        /// <summary>
        /// 是否是积分抵现优惠券
        /// </summary>
        public bool ispointvoucher { get; set; }
        /// <summary>
        /// 允许门店端进行优惠券单笔兑换，冷萃店使用
        /// </summary>
        public bool allow_offline_promotion { get; set; }
        /// <summary>
        /// 原购买订单编号(发送优惠卷的orderno单据编号)
        /// </summary>
        public string fromorderno { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// Item limits of the coupon, kept as strings with no fixed format.
        /// </summary>
        public string itemselected { get; set; }
        public string itemtypes { get; set; }
        public string itemsingletypes { get; set; }
        public string itemtypenames { get; set; }
        public string itembrandnos { get; set; }
        /// <summary>
        /// 来源标识 0 小象
        /// </summary>
        public int platform { get; set; }

        /// <summary>
        /// 有效天数
        /// </summary>
        public int effectivedays { get; set; }

        /// <summary>
        /// 有效期类型
        /// </summary>
        public string effectiveway { get; set; }

        /// <summary>
        /// 过期提醒类型
        /// </summary>
        public int? isoutdateremind { get; set; }
    }
}
