using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip.Xiaoxiang
{
    /// <summary>
    /// 小象返回结果
    /// </summary>
    public class XiaoXiangApiResult
    {
        /// <summary>
        /// 状态
        /// </summary>
        public bool State { get; set; }
        /// <summary>
        /// 信息
        /// </summary>
        public string Msg { get; set; }
        /// <summary>
        /// 状态码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public object Data { get; set; }
        /// <summary>
        /// 其他数据
        /// </summary>
        public object Data2 { get; set; }
    }

    /// <summary>
    /// Card data from the member service. The key names are kept in the service's own snake_case so
    /// the payload maps onto these properties name for name; renaming a property drops that field.
    /// </summary>
    [Serializable]
    public class XiaoxiangMemberModel
    {
        /// <summary>
        /// 卡号
        /// </summary>
        public string card_id { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string card_no { get; set; }
        /// <summary>
        /// 卡密码
        /// </summary>
        public string card_pass { get; set; }
        /// <summary>
        /// 状态,0为正常
        /// </summary>
        public string card_status { get; set; }
        /// <summary>
        /// 状态描述
        /// </summary>
        public string card_status_txt => card_status == "0" ? "正常" : "异常";
        /// <summary>
        /// 卡类型
        /// </summary>
        public string card_type { get; set; }
        /// <summary>
        /// 卡类型名称
        /// </summary>
        public string type_name { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vip_name { get; set; }
        /// <summary>
        /// 会员电话
        /// </summary>
        public string vip_tel { get; set; }
        /// <summary>
        /// 会员手机
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// 发卡门店编码
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 发卡门店名称
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// 微信Openid
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 累积充值金额
        /// </summary>
        public decimal ralvibex_num { get; set; }
        /// <summary>
        /// 累积消费金额
        /// </summary>
        public decimal dec_num { get; set; }
        /// <summary>
        /// 当前可用余额
        /// </summary>
        public decimal now_ralvibex_num { get; set; }
        /// <summary>
        /// 使用次数
        /// </summary>
        public int use_num { get; set; }
        /// <summary>
        /// 商家余额(非充值部分)
        /// </summary>
        public decimal residual_amt { get; set; }
    }
    /// <summary>
    /// One coupon held on a member card. Selected is set by the branch side only and is not part of
    /// the service payload, so it starts false on every freshly read coupon.
    /// </summary>
    [Serializable]
    public class XiaoxiangMemberTicketModel
    {
        /// <summary>
        /// 自定义属性
        /// </summary>
        public bool Selected { get; set; }
        /// <summary>
        /// 券号
        /// </summary>
        public string cert_code { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string giftcert_no { get; set; }
        /// <summary>
        /// 电子券类型编码
        /// </summary>
        public string gift_type { get; set; }
        /// <summary>
        /// 卡券类型名称
        /// </summary>
        public string gift_typename { get; set; }
        /// <summary>
        /// 满金额,满多少钱可以使用
        /// </summary>
        public decimal gift_fullmoney { get; set; }
        /// <summary>
        /// 优惠金额,卡券面额
        /// </summary>
        public decimal gift_money { get; set; }
        /// <summary>
        /// 电子券状态
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 生效日期
        /// </summary>
        public DateTime? begin_date { get; set; }
        /// <summary>
        /// Display text for the start date; a null date shows as unlimited rather than failing,
        /// e.g. 2024-03-01 prints as "2024-03-01".
        /// </summary>
        public string begin_date_do => begin_date.HasValue ? begin_date.Value.ToString("yyyy-MM-dd") : "无限制";
        /// <summary>
        /// 失效日期
        /// </summary>
        public DateTime? end_date { get; set; }
        /// <summary>
        /// Same rule as the start date: a missing end date reads as unlimited, so a coupon with no
        /// end_date is shown as never expiring.
        /// </summary>
        public string end_date_do => end_date.HasValue ? end_date.Value.ToString("yyyy-MM-dd") : "无限制";
        /// <summary>
        /// 发卡门店编码
        /// </summary>
        public string send_branch { get; set; }
        /// <summary>
        /// 发卡门店名称
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// 线上线下
        /// </summary>
        public string coupon_source_txt => coupon_source == "2" ? "线下" : "线上";
        /// <summary>
        /// 线上/线下
        /// </summary>
        public string coupon_source { get; set; }
    }
    /// <summary>
    /// A coupon from the online marketing side, tied to a member by openid and card_id. Id,
    /// voucherid and isdisable are non-nullable ints, so a missing value reads as 0 rather than
    /// null.
    /// </summary>
    [Serializable]
    public class XiaoxiangMemberOnlineTicketModel
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 公众号
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branchno { get; set; }
        /// <summary>
        /// 满足
        /// </summary>
        public decimal fullmoney { get; set; }
        /// <summary>
        /// 折扣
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
        /// 是否可用
        /// N 是可用
        /// </summary>
        public string useflag { get; set; }
        /// <summary>
        /// OPENID
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 使用时间
        /// </summary>
        public DateTime? usedate { get; set; }
        /// <summary>
        /// 使用订单编号
        /// </summary>
        public string useorderno { get; set; }
        /// <summary>
        /// 卡券类型
        /// </summary>
        public int voucherid { get; set; }
        /// <summary>
        /// 卡券名称
        /// </summary>
        public string vouchername { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string phoneno { get; set; }
        /// <summary>
        /// VIP姓名
        /// </summary>
        public string vipname { get; set; }
        /// <summary>
        /// 获取订单编号
        /// </summary>
        public string getorderno { get; set; }
        /// <summary>
        /// 品类
        /// </summary>
        public string itemtypes { get; set; }
        /// <summary>
        /// 单品
        /// </summary>
        public string itemsingletypes { get; set; }
        /// <summary>
        /// 品类名称
        /// </summary>
        public string itemtypenames { get; set; }
        /// <summary>
        /// 邀请会员OPENID
        /// </summary>
        public string invited_openid { get; set; }
        /// <summary>
        /// 有效天数
        /// </summary>
        public int effectivedays { get; set; }
        /// <summary>
        /// 有效期类型
        /// </summary>
        public string effectiveway { get; set; }
        /// <summary>
        /// 是否开启兼容模式
        /// 开启后结束时间不会进行检查
        /// </summary>
        public bool isaccept { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string card_id { get; set; }
        /// <summary>
        /// 发卡人员编号
        /// </summary>
        public string sendvoucher_saleclerkno { get; set; }
        /// <summary>
        /// 过期提醒类型
        /// </summary>
        public int? isoutdateremind { get; set; }
        /// <summary>
        /// 是否禁用
        /// </summary>
        public int isdisable { get; set; }
        /// <summary>
        /// 禁用时间
        /// </summary>
        public DateTime? disabletime { get; set; }
        /// <summary>
        /// 门店类型
        /// </summary>
        public string branchtypes { get; set; }
        /// <summary>
        /// 门店类型名称
        /// </summary>
        public string branchtypesname { get; set; }
        /// <summary>
        /// 是否积分券
        /// </summary>
        public bool ispointvoucher { get; set; }
        /// <summary>
        /// 来源订单编号
        /// </summary>
        public string fromorderno { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// 已选商品
        /// </summary>
        public string itemselected { get; set; }
        /// <summary>
        /// 品牌编码
        /// </summary>
        public string itembrandnos { get; set; }
    }
    /// <summary>
    /// One payment log entry from the member service. operdate stays a string, so its date format
    /// is whatever the service sends and is never parsed here.
    /// </summary>
    [Serializable]
    public class XiaoxiangPayLogModel
    {
        /// <summary>
        /// 流水ID
        /// </summary>
        public int flowid { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string card_id { get; set; }
        /// <summary>
        /// 支付类型
        /// </summary>
        public string pay_type { get; set; }
        /// <summary>
        /// 会员卡券
        /// </summary>
        public string ticket_no { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public string action_type { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal pay_amt { get; set; }
        /// <summary>
        /// 操作状态
        /// </summary>
        public string action_state { get; set; }
        /// <summary>
        /// 支付编号
        /// </summary>
        public string pay_no { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string bill_no { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string note { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public string operdate { get; set; }
    }
}
