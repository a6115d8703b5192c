/*
 * Plain data holders for a card-free payment exchange. mainpayinfo and mainrefundinfo carry the
 * fields of a payment or a refund request. mainsinfo is a common envelope that puts version,
 * encoding and signature fields around a message body. msg_bodyinfo holds body fields that come
 * back with response codes, a settlement date and QR payment details. No type here has behaviour:
 * every member is a string auto-property or a nested holder object. The format of amounts, times
 * and codes is therefore left to whoever fills or reads them.
 */
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// AEPS上送报文
    /// 
    /// </summary>
    public class NOCARDPayPosData
    {
        /// <summary>
        /// Payment request fields. tran_amt and tran_dt_tm are plain strings, so the caller must
        /// supply them already in the text format the receiving side expects; nothing here checks
        /// or converts them.
        /// </summary>
        public class  mainpayinfo
        {

          /// <summary>交易类型</summary>
          public string tran_cd {get;set;}

          /// <summary>账户类型</summary>
          public string  ralvibex_mod {get;set;}

          /// <summary>产品代码</summary>
          public string prod_cd {get;set;}

          /// <summary>业务代码</summary>
          public string biz_cd {get;set;}

          /// <summary>商户代码</summary>
          public string mcht_cd {get;set;}

          /// <summary>交易时间</summary>
          public string tran_dt_tm {get;set;}

          /// <summary>订单号</summary>
          public string order_id {get;set;}

          /// <summary>交易金额</summary>
          public string tran_amt {get;set;}

          /// <summary>gps地址</summary>
          public string gps {get;set;}

          /// <summary>如果是扫码付款含此字段</summary>
          public payqr_code_info qr_code_info {get;set;}

          /// <summary>
          /// Nests the payment code under qr_code_info instead of placing it at the top level. It
          /// is a separate type from PFNOCARDPayPosData.mainpayinfo.payqr_code_info even though the
          /// two share a name, so instances cannot be exchanged without copying.
          /// </summary>
          public class payqr_code_info
          {
              /// <summary>付款码</summary>
              public string auth_code {get;set;}
          }

        }



        /// <summary>
        /// Refund request: the payment fields without gps or QR data, plus orig_sys_order_id and
        /// orig_tran_dt, which point back at the payment being reversed.
        /// </summary>
        public class mainrefundinfo
        {
          /// <summary>交易类型</summary>
          public string tran_cd {get;set;}
          /// <summary>账户类型</summary>
          public string ralvibex_mod {get;set;}

          /// <summary>产品代码</summary>
          public string prod_cd { get; set; }

          /// <summary>业务代码</summary>
          public string biz_cd { get; set; }

          /// <summary>商户代码</summary>
          public string mcht_cd { get; set; }

          /// <summary>交易时间</summary>
          public string tran_dt_tm { get; set; }

          /// <summary>订单号</summary>
          public string order_id { get; set; }
          
          /// <summary>原平台订单</summary>
          public string orig_sys_order_id { get; set; }

          /// <summary>原交易日期</summary>
          public string orig_tran_dt { get; set; }

          /// <summary>交易金额</summary>
          public string tran_amt { get; set; }
        }

        /// <summary>
        /// 公共区域
        /// </summary>
        public class mainsinfo
        {

          /// <summary>商户发送交易的报文格式版本</summary>
          public string version{get;set;}

          /// <summary>编码方式</summary>
          public string encoding{get;set;}

          /// <summary>签名</summary>
          public string signature{get;set;}

          /// <summary>签名方法</summary>
          public string sign_method{get;set;}

          /// <summary>身份证明</summary>
          public string msg_body {get;set;}
          
        }

        /// <summary>
        /// Holds both identifying fields (institution, merchant, terminal, order) and result fields
        /// (response codes, settlement date, QR details). Nothing here marks any of them as
        /// required, so a reader should allow any of them to be null. Which resp_cd values mean
        /// success is not defined in this class.
        /// </summary>
        public class msg_bodyinfo
        {
 
          /// <summary>交易类型</summary>
          public string tran_cd {get;set;}

          /// <summary>机构代码</summary>
          public string ins_id_cd {get;set;}

          /// <summary>渠道机构代码</summary>
          public string chn_ins_id_cd {get;set;}

          /// <summary>产品代码</summary>
          public string prod_cd {get;set;}

          /// <summary>业务代码</summary>
          public string biz_cd { get; set; }

          /// <summary>商户代码</summary>
          public string mcht_cd { get; set; }

          /// <summary>终端号</summary>
          public string term_id { get; set; }

          /// <summary>订单号</summary>
          public string order_id { get; set; }

          /// <summary>平台订单号</summary>
          public string sys_order_id { get; set; }

          /// <summary>商户端的原始发送报文的请求参数</summary>
          public string req_reserved { get; set; }

          /// <summary>
          /// Undocumented free-text field, kept separate from req_reserved.
          /// </summary>
          public string reserved { get; set; }

          /// <summary>响应码</summary>
          public string resp_cd { get; set; }

          /// <summary>信息响应</summary>
          public string resp_msg { get; set; }

          /// <summary>结算日期</summary>
          public string sett_dt { get; set; }

          /// <summary>原始交易响应码</summary>
          public string orig_resp_cd { get; set; }

          /// <summary>原始交易信息响应</summary>
          public string orig_resp_msg { get; set; }

          /// <summary>原二维码数据</summary>
          public retqr_code_info qr_code_info { get; set; }

            /// <summary>
            /// Payer-side details of a QR payment. cash_amt and coupon_amt are strings, so any sum
            /// with them or comparison against tran_amt needs parsing first.
            /// </summary>
            public class retqr_code_info
            {
                /// <summary>渠道类型</summary>
                public string channel_id { get; set; }

                /// <summary>渠道订单号-微信openID</summary>
                public string open_id { get; set; }

                /// <summary>订单实际付入金额</summary>
                public string cash_amt { get; set; }

                /// <summary>订单总的优惠金额</summary>
                public string coupon_amt { get; set; }

                /// <summary>交易时间</summary>
                public string pay_time { get; set; }

                /// <summary>支付宝账户号</summary>
                public string buyer_user { get; set; }

                /// <summary>付款银行</summary>
                public string pay_bank { get; set; }

                /// <summary>交易说明</summary>
                public string subject { get; set; }

                /// <summary>渠道定义的标识PID</summary>
                public string buyer_id { get; set; }
            }


        }

    }
}
