using System;

namespace EVMETOR.Middleware.Models.Vip
{
    /// <summary>
    /// 同步充值客户台接口
    /// </summary>
    public class Wct3MemberChargeModel
    {
        /// <summary>
        /// 充值流水号
        /// </summary>
        public string flow_no { get; set; }
        /// <summary>
        /// 流水类型 0：会员卡，1：微信支付宝消费，2：线上用户钱包充值，3：线下充值，4面值券兑换，5线上买单通兑换，6：线上微信支付宝充值，7：微信优惠买单，8：其它挂失流水
        /// </summary>
        public int? interface_type { get; set; }
        /// <summary>
        /// 是否微官网充值 （0-否,1-是）
        /// </summary>
        public int? is_web { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_way { get; set; }

        /// <summary>
        /// Maps "WX" in any letter case to the WeChat label and returns other pay_way values,
        /// including null, unchanged.
        /// </summary>
        public string payWayName
        {
            get
            {
                // The argument order keeps a null pay_way from throwing.
                if (string.Equals("WX", pay_way, StringComparison.CurrentCultureIgnoreCase))
                    return "微信";
                else
                {
                    return pay_way;
                }
            }
        }
        /// <summary>
        /// 第三方软件标识
        /// </summary>
        public string app_name { get; set; }
        /// <summary>
        /// 加密锁号
        /// </summary>
        public string softdog_id { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 门店服务器ip
        /// </summary>
        public string server_ip { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal total_amount { get; set; }
        /// <summary>
        /// 积分说明中充值订单的编号
        /// </summary>
        public string zalreno_id { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string order_title { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// 客户台收银机机号
        /// </summary>
        public string evmetor_posid { get; set; }
        /// <summary>
        /// 客户台操作员编号
        /// </summary>
        public string evmetor_oper_id { get; set; }
        /// <summary>
        /// 客户台操作员姓名
        /// </summary>
        public string evmetor_oper_name { get; set; }
        /// <summary>
        /// 用户充值时使用的流水号
        /// </summary>
        public string out_trade_no { get; set; }
        /// <summary>
        /// 微信支付流水
        /// </summary>
        public string merchant_no { get; set; }
        /// <summary>
        /// 支付创建时间
        /// </summary>
        public DateTime? pay_create_date { get; set; }
        /// <summary>
          /// 支付标识：S1-支付中,S2-支付成功,S3-支付失败,S4-超时取消
          /// </summary>
        public string payflag { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string phoneno { get; set; }
        /// <summary>
        /// 服务端唯一标识  17-04-18 店内充值增加电子卡
        /// </summary>
        public string sxid { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal present_amount { get; set; }
        /// <summary>
        /// Table number with no fixed format.
        /// </summary>
        public string table_no { get; set; }
        /// <summary>
        /// 充值状态  1：充值成功，2：充值失败，3：未支付，4：超时
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 提示信息
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// 验签key
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string memberNo { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string memberName { get; set; }

        /// <summary>
        /// A new record starts as state "1" with an empty message, member number and member name,
        /// so these fields are never null unless they are set to null later.
        /// </summary>
        public Wct3MemberChargeModel()
        {
            state = "1";
            message = "";
            memberNo = "";
            memberName = "";
        }
    }
}
