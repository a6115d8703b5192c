/*
 * Holds the fields of an Alipay payment reply as a plain property bag with no logic. Every
 * property is a string, including the success flag and error codes, so callers compare text values
 * rather than typed ones. Unset properties stay null.
 */
namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 支付宝收款接口返回值
    /// </summary>
    public class ReturnPayInfo
    {
        /// <summary>返回是否成功</summary>
        public string is_success
        {
            // Auto-properties with public setters let deserializers or mapping code fill each
            // field by name.
            get;
            set;
        }

        /// <summary>加签方式</summary>
        public string sign_type
        {
            get;
            set;
        }

        /// <summary>签名信息</summary>
        public string  sign
        {
            get;
            set;
        }

        /// <summary>错误码</summary>
        public string error
        {
            get;
            set;
        }

        /// <summary>通知返回参数错误</summary>
        public string result_code
        {
            get;
            set;
        }

        /// <summary>支付宝交易号</summary>
        public string trade_no
        {
            get;
            set;
        }

        /// <summary>商户订单号</summary>
        public string out_trade_no
        {
            get;
            set;
        }

        /// <summary>详细业务返回码</summary>
        public string detail_error_code
        {
            get;
            set;
        }

        /// <summary>详细业务错误信息</summary>
        public string detail_error_des
        {
            get;
            set;
        }

        /// <summary>买家支付宝账号</summary>
        public string buyer_logon_id
        {
            get;
            set;
        }

        /// <summary>买家支付宝账户Id</summary>
        public string buyer_user_id
        {
            get;
            set;
        }
    }
}
