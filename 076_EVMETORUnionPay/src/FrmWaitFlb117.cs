/*
 * Runs one scan-code payment, cancel or refund against an HTTP JSON gateway from a borderless,
 * top-most wait form, and leaves the outcome in public fields such as str_output, trade_status and
 * returnPayAmt. Load starts a one-second timer and a background worker. The worker chooses pay,
 * cancel or refund from the sign of the amount and an ini setting. Each path reads bankinfos.ini,
 * signs a JSON body into an Authorization header, posts it and closes the form. timer1.Enabled is
 * the shared "still waiting" flag: the cancel button clears it, and the pay and query code checks
 * it before recording success.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace EVMETOR.UnionPay
{
    public partial class FrmWaitFlb117 : Form
    {
        /// <summary>
        /// Attempt counter for status queries. InovkeQuery logs it and then post-increments it, so
        /// the first query logs attempt 1 and the next logs 2; nothing resets it during the form's
        /// life.
        /// </summary>
        public int kk = 1;
        /// <summary>
        /// Whole seconds since Load, raised once per timer tick and shown in lblTick. Once it
        /// passes 15, the cancel button becomes usable.
        /// </summary>
        private int countDown;
        /// <summary>
        /// Amount in hundredths of the currency unit, set once in the constructor. Its sign picks
        /// the path in bwTrans_DoWork: above zero pays, zero or below goes to cancel or refund, and
        /// those paths send Math.Abs of it.
        /// </summary>
        private decimal _payAmt;
        /// <summary>
        /// The customer's scanned payment code. FlbPay sends it unchanged as payCode and maps its
        /// first two characters to a type tag.
        /// </summary>
        private string _paycode;
        private string ls_token;//token
        /// <summary>
        /// Merchant and terminal codes, reloaded from bankinfos.ini by every path. InovkeQuery
        /// reuses the values FlbPay loaded, and the terminal code also starts every merchant order
        /// number FlbPay generates.
        /// </summary>
        private string ls_merchantCode;//商户号
        private string ls_terminalCode;//终端号

        /// <summary>
        /// Exposes the converted hundredths value rather than the constructor's string, e.g. 1234
        /// for an argument of "12.34".
        /// </summary>
        public decimal PayAmt
        {
            get { return _payAmt; }
            set { _payAmt = value; }
        }

        /// <summary>
        /// Starts as "pay" and is switched to "refund" by bwTrans_DoWork when the amount is not
        /// positive; no other method in this class writes it.
        /// </summary>
        public string ls_flag = "pay";

        /// <summary>
        /// Last human-readable outcome or error text, set by config checks, gateway failures,
        /// exceptions and the cancel button. InovkeQuery also compares it against one fixed cancel
        /// text before it sends a query.
        /// </summary>
        public string LabelReturnMsg { get; set; }

        public int timeout { get; set; }

        /// <summary>
        /// Set to "success" by every successful pay, query, cancel or refund, and to "false" at the
        /// start of Flbreverse. A path that fails without a reversal never assigns it, so it stays
        /// null.
        /// </summary>
        public string trade_status { get; set; }//交易标志 success 成功 false 失败

        /// <summary>
        /// Copy of _payAmt in hundredths, written only on success, so a cancel or refund reports a
        /// negative value such as -500 and a payment a positive one such as 1234.
        /// </summary>
        public decimal returnPayAmt { get; set; }//返回给POS的金额

        /// <summary>
        /// Merchant order number that FlbPay builds from the terminal code plus seven random
        /// digits. InovkeQuery polls with it and Flbreverse sends it as merchantOrderId, so a
        /// reversal targets the order the pay request created.
        /// </summary>
        public string ls_orderno = "";

        /// <summary>
        /// Gateway endpoints. FlbPay loads the pay and query URLs and Flbreverse loads the reverse
        /// URL; the cancel and refund paths read their own URLs into locals.
        /// </summary>
        public string lspayurl = "";

        public string lscancelurl = "";

        public string lsrefundurl = "";

        public string lsqueryurl = "";

        public string lsreverseurl = "";

        /// <summary>
        /// Application id and signing key loaded by FlbPay. InovkeQuery signs with these fields, so
        /// it gives correct headers only after FlbPay has filled them.
        /// </summary>
        public string lssysid = "";

        public string lskey = "";

        /// <summary>
        /// Every path reads both of these from bankinfos.ini and refuses to run when either is
        /// blank.
        /// </summary>
        public string ActiveterminalUrl = "";

        public string TokenaccessUrl = "";

        /// <summary>
        /// Refund mode read from the refundtype key: "1" cancels and "2" refunds. It stays "0" on
        /// the pay path, and btnExit_Click sends a reversal only while it is neither "1" nor "2".
        /// </summary>
        public string ls_flagnew = "0";

        //传回接口
        public retInfor str_output = new retInfor();

        /// <summary>
        /// Reply envelope with a code, a message and a payOutInfo body. Newtonsoft maps JSON keys
        /// onto these lower-case property names.
        /// </summary>
        public class outputInfo
        {
            public payOutInfo data { get; set; }

            public string code { get; set; }

            public string msg { get; set; }
        }

        /// <summary>
        /// Payment detail body. Only total_fee is numeric; all other members are strings.
        /// </summary>
        public class payOutInfo
        {
            public string attach { get; set; }

            public string device_info { get; set; }

            public string item_desc { get; set; }

            public string item_detail { get; set; }

            public string item_tag { get; set; }

            public string member_id { get; set; }

            public string mer_trade_code { get; set; }

            public string merchant_id { get; set; }

            public string pay_time { get; set; }

            public string payment_code { get; set; }

            public string rand_str { get; set; }

            public string sign { get; set; }

            public string status { get; set; }

            public string status_desc { get; set; }

            public Int32 total_fee { get; set; }
        }

        /// <summary>
        /// Envelope with a signature, code and message, plus a data1 body holding the platform
        /// trade number and the pay time.
        /// </summary>
        public class ReturnPayInfo
        {
            public string sign { get; set; }

            public string code { get; set; }

            public string msg { get; set; }

            public data1 data { get; set; }

            public class data1
            {
                /// <summary>
                /// 银联平台返回的唯一id
                /// </summary>
                public string tradeNo { get; set; }

                /// <summary>
                /// 银联交易时间
                /// 格式：yyyyMMddHHmmss
                /// </summary>
                public string payTime { get; set; }
            }
        }

        /// <summary>
        /// Query reply envelope. Its data2 body carries status, an amount in hundredths kept as a
        /// string, the platform order number and time.
        /// </summary>
        public class queryPayInfo
        {
            public string code { get; set; }

            public string msg { get; set; }

            public string subCode { get; set; }

            public string sign { get; set; }

            public data2 data { get; set; }

            public class data2
            {
                /// <summary>
                /// 订单状态
                /// 交易状态：SUCCESS-成功 FAIL-失败
                /// </summary>
                public string status { get; set; }

                /// <summary>
                /// 状态描述
                /// 为订单状态的描述
                /// </summary>
                public string msg { get; set; }

                /// <summary>
                /// 交易金额
                /// 单位为分，不能带小数点
                /// </summary>
                public string ordAmt { get; set; }

                /// <summary>
                /// 银联平台单号
                /// </summary>
                public string prdOrdNo { get; set; }

                /// <summary>
                /// 银联系统交易时间
                /// 格式：yyyyMMddHHmmss
                /// </summary>
                public string payTime { get; set; }
            }
        }

        /// <summary>
        /// Cancel reply envelope; its data3 body carries the reverse time, platform order number
        /// and reversal serial.
        /// </summary>
        public class cancelPayInfo
        {
            /// <summary>
            /// 交易码
            /// 状态码: 00表示成功,02表示处理中,其它为失败
            /// </summary>
            public string code { get; set; }

            /// <summary>
            /// 返回码说明
            /// </summary>
            public string msg { get; set; }

            /// <summary>
            /// 业务码
            /// </summary>
            public string subCode { get; set; }

            /// <summary>
            /// 返回签名
            /// </summary>
            public string sign { get; set; }

            public data3 data { get; set; }

            public class data3
            {
                /// <summary>
                /// 返回交易时间
                /// 格式yyyyMMddHHmmss
                /// </summary>
                public string reverseTime { get; set; }

                /// <summary>
                /// 平台单号
                /// </summary>
                public string prdOrdNo { get; set; }

                /// <summary>
                /// 冲正流水号
                /// </summary>
                public string revNo { get; set; }
            }
        }

        /// <summary>
        /// Refund reply envelope; its data4 body carries refund time, an amount string, platform
        /// order number and refund serial.
        /// </summary>
        public class refPayInfo
        {
            public string code { get; set; }

            public string msg { get; set; }

            public string subCode { get; set; }

            public string sign { get; set; }

            public data4 data { get; set; }

            public class data4
            {
                public string refTime { get; set; }

                public string amt { get; set; }

                public string prdOrdNo { get; set; }

                public string refNo { get; set; }
            }
        }

        /// <summary>
        /// Token request body built from appId, a yyyyMMddHHmmss timestamp, a nonce and a
        /// signature.
        /// </summary>
        public class datagettokeninfo
        {
            public string appId { get; set; }//商户应用ID

            public string timestamp { get; set; }//时间yyyyMMddHHmmss

            public string nonce { get; set; }//签名随机数

            public string signature { get; set; }//签名
        }

        /// <summary>
        /// Token reply. errCode and errInfo report failure; expiresIn is an integer count of
        /// seconds.
        /// </summary>
        public class retgettokeninfo
        {
            /// <summary>
            /// 错误代码
            /// </summary>
            public string errCode { get; set; }

            /// <summary>
            /// 错误信息
            /// </summary>
            public string errInfo { get; set; }

            /// <summary>
            /// 访问令牌
            /// </summary>
            public string accessToken { get; set; }

            /// <summary>
            /// 有效期
            /// 单位：秒
            /// </summary>
            public int expiresIn { get; set; }
        }

        /// <summary>
        /// Minimal body of a merchant code and a terminal code only.
        /// </summary>
        public class dataupinfo
        {
            public string merchantCode { get; set; }

            public string terminalCode { get; set; }
        }

        /// <summary>
        /// Body FlbPay serializes for a scan payment. FlbPay fills merchant and terminal codes,
        /// amount, currency, order number, remark, payMode and payCode. goodsList, srcReserved,
        /// storeId, operatorId and limitCreditCard keep their default values, so they go out as
        /// null or false.
        /// </summary>
        public class datapayinfo//扫码请求数据
        {
            public string merchantCode { get; set; }

            /// <summary>
            /// 终端号
            /// 商户系统内部的终端号一般由商户系统生成，在商合通系统内唯一
            /// </summary>
            public string terminalCode { get; set; }

            /// <summary>
            /// 交易金额
            /// 单位为分，不能带小数点
            /// </summary>
            public int transactionAmount { get; set; }

            /// <summary>
            /// 交易币种
            /// 境内交易币种为156
            /// </summary>
            public string transactionCurrencyCode { get; set; }

            /// <summary>
            /// 商户订单号
            /// 商户系统内部的订单号，在同一个商户号下唯一，并且需要对应终端号确认唯一的订单号
            /// </summary>
            public string merchantOrderId { get; set; }

            ///<summary>
            ///商户备注
            /// </summary>
            public string merchantRemark { get; set; }

            /// <summary>
            /// 消费模式
            /// CODE_SCAN 扫码枪支付，支付宝，微信，银联二维码统一使用这一标识
            /// </summary>
            public string payMode { get; set; }

            /// <summary>
            /// 	付款码
            /// </summary>
            public string payCode { get; set; }

            ///<summary>
            ///商品集合
            ///待支付商品明细
            ///</summary>
            public List<goodsinfo> goodsList { get; set; }

            /// <summary>
            /// 渠道额外数据域，专供渠道使用
            /// </summary>
            public string srcReserved { get; set; }

            ///<summary>
            ///门店ID
            /// </summary>
            public string storeId { get; set; }

            /// <summary>
            /// 限定信用卡
            /// </summary>
            public bool limitCreditCard { get; set; }

            ///<summary>
            ///操作员ID
            /// </summary>
            public string operatorId { get; set; }

            /// <summary>
            /// Item line for goodsList. quantity, price and discount are integers, so any price put
            /// here has to be whole hundredths already.
            /// </summary>
            public class goodsinfo
            {
                public string goodsId { get; set; }//	商品唯一标识

                public string goodsName { get; set; }//	商品名称

                public int quantity { get; set; }//商品数量

                public int price { get; set; }//商品单价

                public string goodsCategory { get; set; }//	商品分类

                public string body { get; set; }//	商品描述

                public int discount { get; set; }//	单品优惠详情
            }
        }

        /// <summary>
        /// Top-level copy of the item shape, with the same seven members as datapayinfo.goodsinfo.
        /// </summary>
        public class ali_goods_detail_new
        {
            public string goodsId { get; set; }//	商品唯一标识

            public string goodsName { get; set; }//	商品名称

            public int quantity { get; set; }//商品数量

            public int price { get; set; }//商品单价

            public string goodsCategory { get; set; }//	商品分类

            public string body { get; set; }//	商品描述

            public int discount { get; set; }//	单品优惠详情
        }

        /// <summary>
        /// Pay reply that FlbPay deserializes. Only errCode, errInfo and orderId affect the result:
        /// success needs errCode "00" and a non-empty orderId, and orderId becomes the returned
        /// order number.
        /// </summary>
        public class datapayretinfo//扫码响应数据
        {
            /// <summary>
            /// 错误代码
            /// </summary>
            public string errCode { get; set; }

            /// <summary>
            /// 错误信息
            /// </summary>
            public string errInfo { get; set; }

            /// <summary>
            /// 交易时间
            /// smartpos终端时间（yyyyMMddHHmmss）
            /// </summary>
            public string transactionTime { get; set; }

            /// <summary>
            ///smartpos终端日期（MMdd） 
            /// </summary>
            public string transactionDate { get; set; }

            /// <summary>
            /// 清算日期
            /// 主机清算日期（MMdd）
            /// </summary>
            public string settlementDate { get; set; }

            /// <summary>
            /// 系统参考号
            /// 用于唯一标识交易
            /// </summary>
            public string retrievalRefNum { get; set; }

            /// <summary>
            /// 交易金额
            /// 单位为分，不能带小数点
            /// </summary>
            public int transactionAmount { get; set; }

            /// <summary>
            /// 实际交易金额
            /// 用户实际支付的金额 ，单位为分不能带小数点
            /// </summary>
            public int actualTransactionAmount { get; set; }

            /// <summary>
            /// 自身门店优惠金额
            /// </summary>
            public string amount { get; set; }

            /// <summary>
            /// 订单号
            /// </summary>
            public string orderId { get; set; }

            /// <summary>
            /// 门店优惠总额
            /// </summary>
            public string marketingAllianceDiscountInstruction { get; set; }

            /// <summary>
            /// 三方优惠总额
            /// 外卡优惠总额
            /// </summary>
            public string thirdPartyDiscountInstruction { get; set; }

            /// <summary>
            /// 三方名称
            /// string WECHAT  APPLEPAY  BANKPAY  ALIPAY
            /// </summary>
            public string thirdPartyName { get; set; }

            /// <summary>
            /// 三方买家号
            /// </summary>
            public string thirdPartyBuyerId { get; set; }

            /// <summary>
            /// 三方买家账号
            /// </summary>
            public string thirdPartyBuyerUserName { get; set; }

            /// <summary>
            /// 三方订单号
            /// </summary>
            public string thirdPartyOrderId { get; set; }

            /// <summary>
            /// 三方优惠详情
            /// </summary>
            public string thirdPartyPayInformation { get; set; }
        }

        /// <summary>
        /// Query body InovkeQuery sends. The order is identified by merchantOrderId, and
        /// originalOrderId goes out as an empty string.
        /// </summary>
        public class dataqueryinfo//扫码查询请求数据
        {
            /// <summary>
            /// 商户号
            /// </summary>
            public string merchantCode { get; set; }

            /// <summary>
            /// 终端号
            /// 商户系统内部的终端号一般由商户系统生成，在合通系统内唯一
            /// </summary>
            public string terminalCode { get; set; }

            /// <summary>
            /// 商户订单号
            /// 商户系统内部的订单号，originalOrderId、merchantOrderId 可以二选一
            /// </summary>
            public string merchantOrderId { get; set; }

            /// <summary>
            /// 原系统订单号
            /// originalOrderId、merchantOrderId 可以二选一
            /// </summary>
            public string originalOrderId { get; set; }
        }

        /// <summary>
        /// Query reply read by InovkeQuery. errCode "00" means the query call went through.
        /// queryResCode "0" then counts as paid, "1" triggers another query after three seconds,
        /// and any other value ends the wait as a failure. Amounts here are strings, unlike the int
        /// amounts in datapayretinfo.
        /// </summary>
        public class dataqueryretinfo//扫码查询响应数据
        {
            /// <summary>
            /// 错误代码
            /// 00表示通讯成功
            /// </summary>
            public string errCode { get; set; }

            /// <summary>
            /// 错误信息
            /// </summary>
            public string errInfo { get; set; }

            /// <summary>
            /// 原交易交易时间
            /// smartpos终端时间（yyyyMMddHHmmss）
            /// </summary>
            public string originalTransactionTime { get; set; }

            /// <summary>
            /// 查询结果状态
            /// </summary>
            public string queryResCode { get; set; }

            /// <summary>
            /// 查询结果描述
            /// 如果查询失败该字段会返回错误描述。
            /// </summary>
            public string queryResDesc { get; set; }

            /// <summary>
            /// 支付介质号
            /// </summary>
            public string originalPayCode { get; set; }

            /// <summary>
            /// 批次号 N6
            /// </summary>
            public string originalBatchNo { get; set; }

            /// <summary>
            /// POS流水号  N6
            /// </summary>
            public string originalSystemTraceNum { get; set; }

            /// <summary>
            /// 系统参考号  AN12
            /// 用于唯一标识交易
            /// </summary>
            public string origialRetrievalRefNum { get; set; }

            /// <summary>
            /// 交易金额  N..12
            /// 单位为分，不能带小数点
            /// </summary>
            public string originalTransactionAmount { get; set; }

            /// <summary>
            /// 订单号
            /// </summary>
            public string orderId { get; set; }

            /// <summary>
            /// 已退款金额
            /// 交易已退款总金额，不能大于交易金额
            /// </summary>
            public string refundedAmount { get; set; }

            /// <summary>
            /// 实际交易金额
            /// 用户实际支付的金额 ，单位为分不能带小数点
            /// </summary>
            public string actualTransactionAmount { get; set; }

            /// <summary>
            /// 自身门店优惠金额
            /// </summary>
            public string amount { get; set; }

            /// <summary>
            /// 门店优惠总额
            /// </summary>
            public string marketingAllianceDiscountInstruction { get; set; }

            /// <summary>
            /// 三方优惠总额
            /// 外卡优惠总额
            /// </summary>
            public string thirdPartyDiscountInstruction { get; set; }

            /// <summary>
            /// 三方名称
            /// string WECHAT  APPLEPAY  BANKPAY  ALIPAY
            /// </summary>
            public string thirdPartyName { get; set; }

            /// <summary>
            /// 三方买家号
            /// </summary>
            public string thirdPartyBuyerId { get; set; }

            /// <summary>
            /// 三方买家账号
            /// </summary>
            public string thirdPartyBuyerUserName { get; set; }

            /// <summary>
            /// 三方订单号
            /// </summary>
            public string thirdPartyOrderId { get; set; }

            /// <summary>
            /// 三方优惠详情
            /// </summary>
            public string thirdPartyPayInformation { get; set; }
        }

        /// <summary>
        /// Cancel body Flbcancel sends, with originalOrderId from the refundno ini key.
        /// limitCrossDevice is a string here but a bool in datarefundinfo; Flbcancel does not
        /// assign it, so it serializes as null.
        /// </summary>
        public class datacancelinfo//扫码撤销请求数据
        {
            /// <summary>
            /// 商户号
            /// 合通平台分配给商户的编号
            /// </summary>
            public string merchantCode { get; set; }

            /// <summary>
            /// 终端号
            /// 商户系统内部的终端号一般由商户系统生成，在合通系统内唯一
            /// </summary>
            public string terminalCode { get; set; }

            /// <summary>
            /// 原交易订单号
            /// </summary>
            public string originalOrderId { get; set; }

            /// <summary>
            /// 限定跨设备
            /// true :不允许跨设备退款，false:允许跨设备退款
            /// </summary>
            public string limitCrossDevice { get; set; }
        }

        /// <summary>
        /// Cancel reply. Flbcancel treats errCode "00" as success and returns retrievalRefNum as
        /// the order number.
        /// </summary>
        public class datacancelretinfo//扫码响应数据
        {
            /// <summary>
            /// 错误代码
            /// </summary>
            public string errCode { get; set; }

            /// <summary>
            /// 错误信息
            /// </summary>
            public string errInfo { get; set; }

            /// <summary>
            /// 交易时间
            /// smartpos终端时间（yyyyMMddHHmmss）
            /// </summary>
            public string transactionTime { get; set; }

            /// <summary>
            ///smartpos终端日期（MMdd） 
            /// </summary>
            public string transactionDate { get; set; }

            /// <summary>
            /// 清算日期
            /// 主机清算日期（MMdd）
            /// </summary>
            public string settlementDate { get; set; }

            /// <summary>
            /// 系统参考号
            /// 用于唯一标识交易
            /// </summary>
            public string retrievalRefNum { get; set; }

            /// <summary>
            /// 交易金额
            /// 单位为分，不能带小数点
            /// </summary>
            public int transactionAmount { get; set; }

            /// <summary>
            /// 实际交易金额
            /// 用户实际支付的金额 ，单位为分不能带小数点
            /// </summary>
            public int actualTransactionAmount { get; set; }

            /// <summary>
            /// 三方名称
            /// string WECHAT  APPLEPAY  BANKPAY  ALIPAY
            /// </summary>
            public string thirdPartyName { get; set; }
        }

        /// <summary>
        /// Refund body Flbretrun sends: originalOrderId from refundno, a seven-digit
        /// refundRequestId, and the absolute amount in hundredths. merchantOrderId goes out empty,
        /// goods stays null and limitCrossDevice stays false.
        /// </summary>
        public class datarefundinfo//扫码退货请求数据
        {

            public string merchantCode { get; set; }

            /// <summary>
            /// 终端号
            /// </summary>
            public string terminalCode { get; set; }

            /// <summary>
            /// 商户订单号
            /// 商户系统内部的订单号，在同一个商户号下唯一，并且需要对应终端号确认唯一的订单号
            /// </summary>
            public string merchantOrderId { get; set; }

            /// <summary>
            /// 原交易订单号
            /// </summary>
            public string originalOrderId { get; set; }

            /// <summary>
            /// 	退款单据号
            /// </summary>
            public string refundRequestId { get; set; }

            /// <summary>
            /// 交易金额
            /// 单位为分，不能带小数点
            /// </summary>
            public int transactionAmount { get; set; }

            /// <summary>
            /// 限定跨设备
            ///true :不允许跨设备退款，false:允许跨设备退款
            /// </summary>
            public bool limitCrossDevice { get; set; }

            /// <summary>
            /// 渠道额外数据域，专供渠道使用
            /// </summary>
            public string srcReserved { get; set; }

            /// <summary>
            /// 商品明细
            /// </summary>
            public goodsinfo goods { get; set; }

            /// <summary>
            /// 门店ID
            /// </summary>
            public string storeId { get; set; }
            /// <summary>
            /// 操作员ID
            /// </summary>
            public string operatorId { get; set; }

            /// <summary>
            /// Single refund item with the same members as the payment item type, declared as its
            /// own class.
            /// </summary>
            public class goodsinfo
            {
                public string goodsId { get; set; }//	商品唯一标识

                public string goodsName { get; set; }//	商品名称

                public int quantity { get; set; }//商品数量

                public int price { get; set; }//商品单价

                public string goodsCategory { get; set; }//	商品分类

                public string body { get; set; }//	商品描述
                
                public int discount { get; set; }//	单品优惠详情
            }
        }

        /// <summary>
        /// Refund reply. Flbretrun treats errCode "00" as success and returns retrievalRefNum as
        /// the order number.
        /// </summary>
        public class datarefundretinfo//扫码退货响应数据
        {
            /// <summary>
            /// 错误代码
            /// </summary>
            public string errCode { get; set; }

            /// <summary>
            /// 错误信息
            /// </summary>
            public string errInfo { get; set; }

            /// <summary>
            /// 交易时间
            /// smartpos终端时间（yyyyMMddHHmmss）
            /// </summary>
            public string transactionTime { get; set; }

            /// <summary>
            ///smartpos终端日期（MMdd） 
            /// </summary>
            public string transactionDate { get; set; }

            /// <summary>
            /// 清算日期
            /// 主机清算日期（MMdd）
            /// </summary>
            public string settlementDate { get; set; }

            /// <summary>
            /// 系统参考号
            /// 用于唯一标识交易
            /// </summary>
            public string retrievalRefNum { get; set; }

            /// <summary>
            /// 三方名称
            /// string WECHAT  APPLEPAY  BANKPAY  ALIPAY
            /// </summary>
            public string thirdPartyName { get; set; }
        }

        /// <summary>
        /// Reversal body that Flbreverse fills from ls_orderno and the absolute amount, with the
        /// currency "156" that FlbPay also sends.
        /// </summary>
        public class datareverseinfo//扫码冲正请求数据
        {
            /// <summary>
            /// 商户号
            /// 合通平台分配给商户的编号
            /// </summary>
            public string merchantCode { get; set; }

            /// <summary>
            /// 终端号
            /// 商户系统内部的终端号一般由商户系统生成，在合通系统内唯一
            /// </summary>
            public string terminalCode { get; set; }

            /// <summary>
            /// 商户订单号
            /// 商户系统内部的订单号，在同一个商户号下唯一，并且需要对应终端号确认唯一的订单号
            /// </summary>
            public string merchantOrderId { get; set; }

            /// <summary>
            /// 交易金额
            /// 单位为分，不能带小数点
            /// </summary>
            public int transactionAmount { get; set; }

            /// <summary>
            /// 交易币种，境内交易币种为156
            /// </summary>
            public string transactionCurrencyCode { get; set; }
        }

        /// <summary>
        /// Reversal reply. Flbreverse reads only errCode, treating "00" as success.
        /// </summary>
        public class datareverseretinfo//扫码冲正响应数据
        {

            /// <summary>
                /// 错误代码
                /// </summary>
            public string errCode { get; set; }

            /// <summary>
            /// 错误信息
            /// </summary>
            public string errInfo { get; set; }
        }

        /// <summary>
        /// The string amount becomes hundredths: "12.34" gives 1234 and "-5" gives -500. A
        /// non-numeric string makes Convert.ToDecimal throw here, before the form is shown.
        /// </summary>
        public FrmWaitFlb117(string paycode, string payAmt)
        {
            InitializeComponent();
            // Turns off the WinForms cross-thread check. The worker thread writes lblLoading and
            // timer1 directly, and with the check on those accesses raise
            // InvalidOperationException under a debugger.
            CheckForIllegalCrossThreadCalls = false;
            _payAmt = Convert.ToDecimal(payAmt) * 100;
            _paycode = paycode;
        }


        /// <summary>
        /// Runs once when the form loads. timer1.Enabled is the flag the worker tests before
        /// recording success, so the timer is switched on before the worker starts.
        /// </summary>
        private void FrmWaitFlb_Load(object sender, EventArgs e)
        {
            timer1.Enabled = true;
            bwTrans.RunWorkerAsync();
        }


        /// <summary>
        /// Runs on a thread-pool thread. Amount "30" gives 3000 and pays. "-30" gives -3000, sets
        /// ls_flag to "refund" and reads refundtype: "1" cancels, "2" refunds, and any other value
        /// sends nothing, so the form stays open and the timer keeps counting.
        /// </summary>
        private void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            // Zero also falls into the refund branch, because this test is strictly greater than
            // zero.
            if (_payAmt > 0)
            {
                FlbPay();
            }
            else
            {
                ls_flag = "refund";
                // The refund mode is read from bankinfos.ini at this moment, so a change to that
                // key affects the next form, not one already past this point.
                ls_flagnew = IniReadValue("info", "refundtype", Application.StartupPath + "\\bankinfos.ini");
                if (ls_flagnew == "1")
                {
                    Flbcancel();
                }
                else if (ls_flagnew == "2")
                {
                    Flbretrun();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. Clearing timer1.Enabled first is the cancel signal: a pay or
        /// query reply that arrives afterwards finds it off and returns without writing a success
        /// result.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;

            btnExit.Enabled = false;
            lblLoading.Text = "正在关闭交易，请稍等……";
            lblMsg.Text = "正在关闭交易，请稍等……";

            LabelReturnMsg = "操作员手动取消了查询。";

            // Stores the cancel text under the returnmsg key of bankinfos.ini in the startup
            // folder.
            IniWriteValue("info", "returnmsg", LabelReturnMsg);

            // Only the pay flow, with ls_flagnew still "0", is reversed; cancel and refund modes
            // simply close. Flbreverse runs synchronously here, so the form does not respond until
            // the reversal reply arrives or its five-second request timeout expires.
            if (ls_flagnew != "1" && ls_flagnew != "2")
            {
                Flbreverse();
            }
            
            Close();
        }

        /// <summary>
        /// Parameterless delegate that CloseWithInvoke uses to marshal itself onto the UI thread;
        /// no other member uses it.
        /// </summary>
        private delegate void CloseWith();

        /// <summary>
        /// Closes the form from any thread. From the worker, InvokeRequired is true, so the method
        /// re-enters itself through Invoke and Close then runs on the UI thread. The Created and
        /// IsDisposed test skips both steps once the form has gone, so Invoke is not attempted on a
        /// destroyed handle.
        /// </summary>
        private void CloseWithInvoke()
        {
            if (Created && !IsDisposed)
            {
                if (InvokeRequired)
                {
                    Invoke(new CloseWith(CloseWithInvoke), null);
                    return;
                }
                Close();
            }
        }

        /// <summary>
        /// Fires every 1000 ms on the UI thread while timer1 is enabled, so countDown counts whole
        /// seconds of waiting.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            countDown++;
            DisplayLblMsg();
        }

        private void DisplayLblMsg()
        {
            lblTick.Text = countDown.ToString();

            // The cancel button starts disabled and is enabled on the 16th tick, about sixteen
            // seconds after Load. Before that, the operator cannot trigger a reversal.
            if (countDown > 15)
            {
                btnExit.Enabled = true;
            }
        }

        /// <summary>
        /// Pay path. It loads and checks the configuration, then sends one signed payment request.
        /// The result is recorded as success or as the gateway's error. When no reply can be read,
        /// it falls back to polling the same order number through InovkeQuery.
        /// </summary>
        public void FlbPay()
        {
            string typeofpay = "";

            // Every setting comes from section info of bankinfos.ini beside the executable. A
            // missing key reads as an empty string, so the checks below catch missing and blank
            // entries alike.
            if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
            {
                lssysid = IniReadValue("info", "AppId", Application.StartupPath + "\\bankinfos.ini");
                lskey = IniReadValue("info", "AppKey", Application.StartupPath + "\\bankinfos.ini");
                ls_merchantCode = IniReadValue("info", "merchantCode", Application.StartupPath + "\\bankinfos.ini");
                ls_terminalCode = IniReadValue("info", "terminalCode", Application.StartupPath + "\\bankinfos.ini");
                lspayurl = IniReadValue("info", "PayUrl", Application.StartupPath + "\\bankinfos.ini");
                lsqueryurl = IniReadValue("info", "QueryUrl", Application.StartupPath + "\\bankinfos.ini");
                ActiveterminalUrl = IniReadValue("info", "ActiveterminalUrl", Application.StartupPath + "\\bankinfos.ini");
                TokenaccessUrl = IniReadValue("info", "TokenaccessUrl", Application.StartupPath + "\\bankinfos.ini");

                ls_token = IniReadValue("info", "token", Application.StartupPath + "\\bankinfos.ini");
                string ls_tokentime = IniReadValue("info", "tokentime", Application.StartupPath + "\\bankinfos.ini");
                string ls_isActiveterminal = IniReadValue("info", "isactiveterminal", Application.StartupPath + "\\bankinfos.ini");

                // The checks run in a fixed order and stop at the first blank value. If both AppId
                // and AppKey are missing, only AppId is reported.
                if (lssysid == "" || lssysid == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppId!";
                    timer1.Enabled = false;
                    // A configuration failure calls Close directly and leaves str_output
                    // untouched; only LabelReturnMsg records the reason.
                    Close();
                    return;
                }

                if (lskey == "" || lskey == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppKey!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_merchantCode == "" || ls_merchantCode == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置merchantCode!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_terminalCode == "" || ls_terminalCode == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置terminalCode!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (lspayurl == "" || lspayurl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置支付网络地址PayUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (lsqueryurl == "" || lsqueryurl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置查询网络地址QueryUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ActiveterminalUrl == "" || ActiveterminalUrl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置激活网络地址ActiveterminalUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (TokenaccessUrl == "" || TokenaccessUrl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置token获取网络地址TokenaccessUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }



            }
            else
            {
                // Without the ini file, no request is attempted at all.
                LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                timer1.Enabled = false;
                Close();
                return;
            }


            // Maps the two-digit prefix of the payment code to the type tag returned in
            // str_output.type: 10 to 15 give mcpay, 28 gives alipay, 91 gives qqpay, 62 gives
            // ylpay. "285012…" gives alipay, and an unlisted prefix leaves the tag empty. This
            // runs before the try, so a code shorter than two characters makes Substring throw out
            // of FlbPay.
            if (_paycode.Substring(0, 2) == "10" || _paycode.Substring(0, 2) == "11" || _paycode.Substring(0, 2) == "12" || _paycode.Substring(0, 2) == "13" || _paycode.Substring(0, 2) == "14" || _paycode.Substring(0, 2) == "15")
            {
                typeofpay = "mcpay";
            }
            else if (_paycode.Substring(0, 2) == "28")
            {
                typeofpay = "alipay";
            }
            else if (_paycode.Substring(0, 2) == "91")
            {
                typeofpay = "qqpay";
            }
            else if (_paycode.Substring(0, 2) == "62")
            {
                typeofpay = "ylpay";
            }



            // One timestamp serves as the Timestamp header value and also as the first part of the
            // nonce, so the two stay consistent.
            string tran_date = DateTime.Now.ToString("yyyyMMddHHmmss");

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(lspayurl);
                request.Method = "POST";
                request.ContentType = "application/json";
                // Removing before adding keeps at most one copy of this handler on the
                // process-wide static callback, even though every request method in this class
                // registers it again.
                ServicePointManager.ServerCertificateValidationCallback -= RemoteCertificateValidate;
                ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
                // Timeout (30 s) limits obtaining the request stream and the response.
                // ReadWriteTimeout (60 s) limits each read or write on the open streams.
                request.Timeout = 30000;
                request.ReadWriteTimeout = 60000;

                string strRomNum = "";
                Random ro = new Random();
                // Builds seven digit characters. Next(9) returns 0 to 8, so each character is one
                // of those nine digits, e.g. "3805127".
                while (strRomNum.Length < 7)
                {
                    strRomNum += ro.Next(9).ToString(); //	追加一个数字字符
                }

                //商户订单号：终端号+随机数
                ls_orderno = ls_terminalCode + strRomNum;

                datapayinfo payinput = new datapayinfo();
                payinput.merchantCode = ls_merchantCode;
                payinput.terminalCode = ls_terminalCode;
                // Convert.ToInt32 rounds a fractional hundredths value to the nearest integer,
                // with ties to even: 1234.5 becomes 1234 and 1235.5 becomes 1236. An amount beyond
                // int range throws OverflowException into the outer catch.
                payinput.transactionAmount = Convert.ToInt32(_payAmt);
                payinput.transactionCurrencyCode = "156";
                payinput.merchantOrderId = ls_orderno;
                payinput.merchantRemark = ls_merchantCode;
                payinput.payMode = "CODE_SCAN";
                payinput.payCode = _paycode;

                // This exact JSON string is both hashed for the signature and sent as the body.
                // Serializing again after this point could change the bytes, and then the body
                // would no longer match the signed hash.
                string payinfoJson = JsonConvert.SerializeObject(payinput);

                string appId = this.lssysid;//商户统一分配应用ID
                string timestamp = tran_date;//时间yyyyMMddHHmmss
                // The nonce is the 14-character yyyyMMddHHmmss timestamp followed by the 7 random
                // digits, 21 characters in all.
                string nonce = tran_date + strRomNum;//签名随机数 21位
                // Lower-case hex SHA-256 of the UTF-8 body, 64 characters. The header below signs
                // appId + timestamp + nonce + this hash with HMAC-SHA256 under the AppKey.
                string signature = SHA256(payinfoJson);//BASE64.ENCODE(HmacSHA256(appId+timestamp+nonce+signature(X),appKey))

                //2.发起请求
                request.Headers.Add("Authorization", "OPEN-BODY-SIG AppId=\"" + appId + "\",Timestamp=\"" + timestamp + "\",Nonce=\"" + nonce + "\",Signature=\"" + HmacSHA256(appId + timestamp + nonce + signature, lskey) + "\"");

                // Logs the full request body, payment code included, before it is sent.
                GLog.WriteLog("发起二维码支付请求:" + payinfoJson.ToString());

                GLog.WriteLog("发起二维码支付请求,商户订单号：" + ls_orderno);

                // ContentLength has to be the UTF-8 byte count rather than the string length,
                // because a non-ASCII character in the JSON takes several bytes.
                byte[] bs = Encoding.UTF8.GetBytes(payinfoJson.ToString());
                request.ContentLength = bs.Length;
                // The body must be written completely before GetResponse. A WebException while
                // this stream is opened is outside the inner try, so it reaches the outer catch as
                // a plain failure and no status query is made.
                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                    reqStream.Close();
                }

                
                //3.读取响应
                try
                {
                    // GetResponse throws WebException on timeouts, dropped connections and HTTP
                    // error statuses. All of these go to the inner catch, which polls by order
                    // number, because the gateway may have taken the payment even though no reply
                    // was read.
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    Stream myResponseStream = response.GetResponseStream();
                    string retString = "";
                    using (StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.UTF8))
                    {
                        retString = myStreamReader.ReadToEnd();
                        GLog.WriteLog("支付请求返回：\r\n" + retString.ToString());
                        
                    }

                    //4.解析响应返回报文
                    
                    datapayretinfo backPaystr = JsonConvert.DeserializeObject<datapayretinfo>(retString.ToString());

                    // DeserializeObject returns null for an empty body. Malformed JSON throws a
                    // JSON exception, which is not a WebException, so it ends in the outer catch
                    // instead of starting a query.
                    if (backPaystr != null)
                    {
                        // Both conditions are needed: errCode "00" with an empty orderId takes the
                        // failure branch.
                        if (backPaystr.errCode == "00" && !string.IsNullOrEmpty(backPaystr.orderId))
                        {
                            // The operator has already cancelled and reversed this order.
                            if (!timer1.Enabled)
                            {
                                if (response != null)
                                    response.Close();
                                return;
                            }

                            // From here the result is recorded: rescode "00", the gateway's
                            // orderId, the type tag and the amount in hundredths. Switching the
                            // timer off afterwards stops the counter and marks the wait as
                            // finished.
                            lblLoading.Text = "交易成功";

                            str_output.rescode = "00";
                            str_output.orderno = backPaystr.orderId;
                            str_output.type = typeofpay;
                            returnPayAmt = _payAmt;
                            trade_status = "success";
                            timer1.Enabled = false;

                            if (response != null)
                                response.Close();
                            if (request != null)
                                request.Abort();

                            // Close has to run on the UI thread, and CloseWithInvoke moves it
                            // there from the worker.
                            CloseWithInvoke();

                            return;

                        }
                        else
                        {
                            // The error code and text are joined with no separator; errCode "01"
                            // with errInfo "abc" yields "…01abc".
                            LabelReturnMsg = "支付请求失败,错误代码：" + backPaystr.errCode + backPaystr.errInfo;
                            GLog.WriteLog(LabelReturnMsg);
                            str_output.returnmsg = LabelReturnMsg;
                            timer1.Enabled = false;

                            if (response != null)
                                response.Close();
                            if (request != null)
                                request.Abort();

                            CloseWithInvoke();
                            return;
                        }

                        
                    }
                    else
                    {
                        // Reached when the reply body was empty, so nothing could be deserialized.
                        LabelReturnMsg = "支付请求失败,错误代码：无返回信息!";
                        str_output.returnmsg = LabelReturnMsg;
                        timer1.Enabled = false;

                        if (response != null)
                            response.Close();
                        if (request != null)
                            request.Abort();

                        CloseWithInvoke();
                        return;
                    }

                }
                catch (WebException ex)
                {
                    // The request may have succeeded at the gateway even though no reply was read,
                    // so the order number already sent is queried rather than reported as failed.
                    // typeofpay is passed along, so a later success still reports the right type
                    // tag.
                    lblLoading.Text = "支付请求异常,自动查询中...";
                    GLog.WriteLog("支付请求异常,原因：" + ex.Message);
                    InovkeQuery(typeofpay, ls_orderno);
                }

            }
            catch (Exception ex)
            {

                // Catches whatever the inner block lets through: errors while creating or writing
                // the request, JSON parsing errors, and exceptions InovkeQuery raises while
                // preparing or sending a query.
                LabelReturnMsg = "支付请求异常,错误代码：" + ex.Message;
                GLog.WriteLog(LabelReturnMsg);
                str_output.returnmsg = LabelReturnMsg;
                timer1.Enabled = false;

                CloseWithInvoke();
                return;
            }
        }

        /// <summary>
        /// Cancel path. It clears the earlier result keys, loads the configuration and refundno
        /// (the gateway order to cancel), then posts a signed cancel request. There is no
        /// status-query fallback here, so every exception is reported as a failed cancel.
        /// </summary>
        public void Flbcancel()
        {
            // Blanking jg, orderno and type first means a failure below leaves none of an earlier
            // transaction's values in those keys.
            IniWriteValue("info", "jg", "");
            IniWriteValue("info", "orderno", "");
            IniWriteValue("info", "type", "");

            string ls_appid = "";
            string ls_appkey = "";
            string ls_payurl = "";
            string ls_cancelurl = "";
            string ls_refundno = "";

            if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
            {
                ls_appid = IniReadValue("info", "AppId", Application.StartupPath + "\\bankinfos.ini");
                ls_appkey = IniReadValue("info", "AppKey", Application.StartupPath + "\\bankinfos.ini");
                ls_merchantCode = IniReadValue("info", "merchantCode", Application.StartupPath + "\\bankinfos.ini");
                ls_terminalCode = IniReadValue("info", "terminalCode", Application.StartupPath + "\\bankinfos.ini");
                ls_payurl = IniReadValue("info", "PayUrl", Application.StartupPath + "\\bankinfos.ini");
                ls_cancelurl = IniReadValue("info", "CancelUrl", Application.StartupPath + "\\bankinfos.ini");
                ActiveterminalUrl = IniReadValue("info", "ActiveterminalUrl", Application.StartupPath + "\\bankinfos.ini");
                TokenaccessUrl = IniReadValue("info", "TokenaccessUrl", Application.StartupPath + "\\bankinfos.ini");

                ls_token = IniReadValue("info", "token", Application.StartupPath + "\\bankinfos.ini");
                string ls_tokentime = IniReadValue("info", "tokentime", Application.StartupPath + "\\bankinfos.ini");
                string ls_isActiveterminal = IniReadValue("info", "isactiveterminal", Application.StartupPath + "\\bankinfos.ini");

                // refundno is expected to hold the gateway order id of the original payment. When
                // it is blank, the path stops with a message and sends nothing.
                ls_refundno = IniReadValue("info", "refundno", Application.StartupPath + "\\bankinfos.ini");

                if (ls_appid == "" || ls_appid == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppId!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_appkey == "" || ls_appkey == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppKey!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_merchantCode == "" || ls_merchantCode == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置merchantCode!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_terminalCode == "" || ls_terminalCode == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置terminalCode!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_payurl == "" || ls_payurl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置支付网络地址PayUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_cancelurl == "" || ls_cancelurl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置撤销网络地址CancelUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ActiveterminalUrl == "" || ActiveterminalUrl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置激活网络地址ActiveterminalUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (TokenaccessUrl == "" || TokenaccessUrl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置token获取网络地址TokenaccessUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                // Checked last, after every connection setting, so a blank refundno is reported
                // only when the rest of the configuration is complete.
                if (ls_refundno == "" || ls_refundno == null)
                {
                    LabelReturnMsg = "退货异常,请联系示例科技研发!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }



            }
            else
            {
                LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                timer1.Enabled = false;
                Close();
                return;
            }

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ls_cancelurl);
                request.Method = "POST";
                request.ContentType = "application/json";
                ServicePointManager.ServerCertificateValidationCallback -= RemoteCertificateValidate;
                ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
                request.Timeout = 30000;
                request.ReadWriteTimeout = 60000;

                // The random digits here feed only the nonce; the cancel body has no request id of
                // its own.
                string strRomNum = "";
                Random ro = new Random();
                while (strRomNum.Length < 7)
                {
                    strRomNum += ro.Next(9).ToString(); //	追加一个数字字符
                }

                datacancelinfo cancelinput = new datacancelinfo();
                cancelinput.merchantCode = ls_merchantCode;
                cancelinput.terminalCode = ls_terminalCode;
                // The cancel identifies the order by originalOrderId alone; this body type has no
                // merchantOrderId.
                cancelinput.originalOrderId = ls_refundno;


                string cancelinfoJson = JsonConvert.SerializeObject(cancelinput);

                string tran_date = DateTime.Now.ToString("yyyyMMddHHmmss");

                string appId = ls_appid;//商户统一分配应用ID
                string timestamp = tran_date;//时间yyyyMMddHHmmss
                string nonce = tran_date + strRomNum;//签名随机数 21位
                string signature = SHA256(cancelinfoJson);//BASE64.ENCODE(HmacSHA256(appId+timestamp+nonce+signature(X),appKey))

                //2.发起请求
                request.Headers.Add("Authorization", "OPEN-BODY-SIG AppId=\"" + appId + "\",Timestamp=\"" + timestamp + "\",Nonce=\"" + nonce + "\",Signature=\"" + HmacSHA256(appId + timestamp + nonce + signature, ls_appkey) + "\"");

                GLog.WriteLog("发起支付撤销请求:" + cancelinfoJson.ToString());


                GLog.WriteLog("发起支付撤销请求,被撤销交易的订单号：" + ls_refundno);

                byte[] bs = Encoding.UTF8.GetBytes(cancelinfoJson.ToString());
                request.ContentLength = bs.Length;
                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                    reqStream.Close();
                }

                //3.读取响应
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // A timeout or error status from GetResponse on this path is not caught
                // separately, so it lands in the general catch and is reported as a failed cancel.
                Stream myResponseStream = response.GetResponseStream();
                string retString = "";
                using (StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.UTF8))
                {
                    retString = myStreamReader.ReadToEnd();
                    GLog.WriteLog("支付撤销请求返回：" + retString.ToString());

                }

                //4.解析响应返回报文
                datacancelretinfo backcancelstr = JsonConvert.DeserializeObject<datacancelretinfo>(retString.ToString());

                if (backcancelstr != null)
                {

                    // Success returns retrievalRefNum as the order number and the negative _payAmt
                    // as returnPayAmt. str_output.type is not set on this path.
                    if (backcancelstr.errCode == "00")
                    {
                        lblLoading.Text = "交易成功";

                        str_output.rescode = "00";
                        str_output.orderno = backcancelstr.retrievalRefNum;
                        returnPayAmt = _payAmt;
                        trade_status = "success";
                        timer1.Enabled = false;

                        if (response != null)
                            response.Close();
                        if (request != null)
                            request.Abort();

                        CloseWithInvoke();
                        return;

                    }
                    else
                    {
                        LabelReturnMsg = "支付撤销失败,错误代码：" + backcancelstr.errCode + backcancelstr.errInfo;
                        GLog.WriteLog(LabelReturnMsg);
                        str_output.returnmsg = LabelReturnMsg;
                        timer1.Enabled = false;

                        if (response != null)
                            response.Close();
                        if (request != null)
                            request.Abort();

                        CloseWithInvoke();
                        return;
                    }
                }
                else
                {
                    // Reached when the reply body was empty.
                    LabelReturnMsg = "支付撤销失败,错误代码：无返回信息!";
                    GLog.WriteLog(LabelReturnMsg);
                    str_output.returnmsg = LabelReturnMsg;
                    timer1.Enabled = false;

                    if (response != null)
                        response.Close();
                    if (request != null)
                        request.Abort();

                    CloseWithInvoke();
                    return;
                }

            }
            catch (Exception ex)
            {

                LabelReturnMsg = "支付撤销失败,错误代码：" + ex.Message;
                GLog.WriteLog(LabelReturnMsg);
                str_output.returnmsg = LabelReturnMsg;
                timer1.Enabled = false;

                CloseWithInvoke();
                return;
            }

        }

        /// <summary>
        /// Refund path. It runs the same checks as the cancel path plus RefundUrl, then posts a
        /// signed refund of the absolute amount against the order in refundno. As in Flbcancel,
        /// every exception is reported as a failure, with no status query.
        /// </summary>
        public void Flbretrun()
        {
            // Clears the earlier result keys before anything can fail, the same as Flbcancel does.
            IniWriteValue("info", "jg", "");
            IniWriteValue("info", "orderno", "");
            IniWriteValue("info", "type", "");

            string ls_appid = "";
            string ls_appkey = "";
            string ls_payurl = "";
            string ls_cancelurl = "";
            string ls_refundurl = "";
            string ls_refundno = "";

            if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
            {
                ls_appid = IniReadValue("info", "AppId", Application.StartupPath + "\\bankinfos.ini");
                ls_appkey = IniReadValue("info", "AppKey", Application.StartupPath + "\\bankinfos.ini");
                ls_merchantCode = IniReadValue("info", "merchantCode", Application.StartupPath + "\\bankinfos.ini");
                ls_terminalCode = IniReadValue("info", "terminalCode", Application.StartupPath + "\\bankinfos.ini");
                ls_payurl = IniReadValue("info", "PayUrl", Application.StartupPath + "\\bankinfos.ini");
                ls_cancelurl = IniReadValue("info", "CancelUrl", Application.StartupPath + "\\bankinfos.ini");
                ls_refundurl = IniReadValue("info", "RefundUrl", Application.StartupPath + "\\bankinfos.ini");
                ActiveterminalUrl = IniReadValue("info", "ActiveterminalUrl", Application.StartupPath + "\\bankinfos.ini");
                TokenaccessUrl = IniReadValue("info", "TokenaccessUrl", Application.StartupPath + "\\bankinfos.ini");

                ls_token = IniReadValue("info", "token", Application.StartupPath + "\\bankinfos.ini");
                string ls_tokentime = IniReadValue("info", "tokentime", Application.StartupPath + "\\bankinfos.ini");
                string ls_isActiveterminal = IniReadValue("info", "isactiveterminal", Application.StartupPath + "\\bankinfos.ini");

                // The original order to refund comes only from this key; a blank value stops the
                // path further down.
                ls_refundno = IniReadValue("info", "refundno", Application.StartupPath + "\\bankinfos.ini");

                if (ls_appid == "" || ls_appid == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppId!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_appkey == "" || ls_appkey == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppKey!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_merchantCode == "" || ls_merchantCode == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置merchantCode!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_terminalCode == "" || ls_terminalCode == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置terminalCode!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_payurl == "" || ls_payurl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置支付网络地址PayUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_cancelurl == "" || ls_cancelurl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置撤销网络地址CancelUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_refundurl == "" || ls_refundurl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置退货网络地址RefundUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ActiveterminalUrl == "" || ActiveterminalUrl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置激活网络地址ActiveterminalUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (TokenaccessUrl == "" || TokenaccessUrl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置token获取网络地址TokenaccessUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_refundno == "" || ls_refundno == null)
                {
                    LabelReturnMsg = "退货异常,请联系示例科技研发!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }



            }
            else
            {
                LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                timer1.Enabled = false;
                Close();
                return;
            }

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ls_refundurl);
                request.Method = "POST";
                request.ContentType = "application/json";
                ServicePointManager.ServerCertificateValidationCallback -= RemoteCertificateValidate;
                ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
                request.Timeout = 30000;
                request.ReadWriteTimeout = 60000;

                string strRomNum = "";
                Random ro = new Random();
                while (strRomNum.Length < 7)
                {
                    strRomNum += ro.Next(9).ToString(); //	追加一个数字字符
                }

                datarefundinfo refundinput = new datarefundinfo();
                refundinput.merchantCode = ls_merchantCode;
                refundinput.terminalCode = ls_terminalCode;
                // merchantOrderId goes out as an empty string; the order being refunded is named
                // through originalOrderId.
                refundinput.merchantOrderId = "";
                refundinput.originalOrderId = ls_refundno;
                // The seven random digits serve as the refund request id and also as the nonce
                // suffix, so "4170623" would appear in both places.
                refundinput.refundRequestId = strRomNum;
                // _payAmt is negative on this path, so Math.Abs turns -1250 into 1250 hundredths
                // for the request.
                refundinput.transactionAmount = Convert.ToInt32(Math.Abs(_payAmt));


                string refundinfoJson = JsonConvert.SerializeObject(refundinput);

                string tran_date = DateTime.Now.ToString("yyyyMMddHHmmss");

                string appId = ls_appid;//商户统一分配应用ID
                string timestamp = tran_date;//时间yyyyMMddHHmmss
                string nonce = tran_date + strRomNum;//签名随机数 21位
                string signature = SHA256(refundinfoJson);//BASE64.ENCODE(HmacSHA256(appId+timestamp+nonce+signature(X),appKey))

                //2.发起请求
                request.Headers.Add("Authorization", "OPEN-BODY-SIG AppId=\"" + appId + "\",Timestamp=\"" + timestamp + "\",Nonce=\"" + nonce + "\",Signature=\"" + HmacSHA256(appId + timestamp + nonce + signature, ls_appkey) + "\"");

                GLog.WriteLog("发起支付退款请求:" + refundinfoJson.ToString());

                GLog.WriteLog("发起交易退款请求,被退款交易的订单号：" + ls_refundno);

                byte[] bs = Encoding.UTF8.GetBytes(refundinfoJson.ToString());
                request.ContentLength = bs.Length;
                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                    reqStream.Close();
                }

                //3.读取响应
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // A timeout or error status from GetResponse goes to the general catch and is
                // reported as a failed refund.
                Stream myResponseStream = response.GetResponseStream();
                string retString = "";
                using (StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.UTF8))
                {
                    retString = myStreamReader.ReadToEnd();
                    GLog.WriteLog("交易退货请求返回：" + retString.ToString());

                }

                //4.解析响应返回报文
                datarefundretinfo backrefundstr = JsonConvert.DeserializeObject<datarefundretinfo>(retString.ToString());

                if (backrefundstr != null)
                {

                    // Success returns retrievalRefNum as the order number and the negative _payAmt
                    // as returnPayAmt.
                    if (backrefundstr.errCode == "00")
                    {
                        lblLoading.Text = "交易成功";

                        str_output.rescode = "00";
                        str_output.orderno = backrefundstr.retrievalRefNum;
                        returnPayAmt = _payAmt;
                        trade_status = "success";
                        timer1.Enabled = false;

                        if (response != null)
                            response.Close();
                        if (request != null)
                            request.Abort();

                        CloseWithInvoke();
                        return;

                    }
                    else
                    {
                        LabelReturnMsg = "交易退货失败,错误代码：" + backrefundstr.errCode + backrefundstr.errInfo;
                        GLog.WriteLog(LabelReturnMsg);
                        str_output.returnmsg = LabelReturnMsg;
                        timer1.Enabled = false;

                        if (response != null)
                            response.Close();
                        if (request != null)
                            request.Abort();

                        CloseWithInvoke();
                        return;
                    }
                }
                else
                {
                    LabelReturnMsg = "交易退货失败,错误代码：无返回信息!";
                    GLog.WriteLog(LabelReturnMsg);
                    str_output.returnmsg = LabelReturnMsg;
                    timer1.Enabled = false;

                    if (response != null)
                        response.Close();
                    if (request != null)
                        request.Abort();

                    CloseWithInvoke();
                    return;
                }

            }
            catch (Exception ex)
            {
                LabelReturnMsg = "交易退货失败,错误代码：" + ex.Message;
                GLog.WriteLog(LabelReturnMsg);
                str_output.returnmsg = LabelReturnMsg;
                timer1.Enabled = false;

                CloseWithInvoke();
                return;
            }

        }

        /// <summary>
        /// Polls the status of an order by its merchant order number. aa is the type tag to report,
        /// and lstradeno is the number FlbPay sent. It relies on lsqueryurl, lssysid and lskey from
        /// FlbPay. While the gateway reports the order as pending, it pauses three seconds and
        /// calls itself, so each pending reply adds one nested call on the worker's stack.
        /// </summary>
        public void InovkeQuery(string aa, string lstradeno)
        {
            // Stops polling once the timer is off, which is how a cancel from btnExit_Click ends
            // the loop. An exact match of LabelReturnMsg against this text also stops it.
            if (LabelReturnMsg == "用户手动取消了付款。" || timer1.Enabled == false)
            {
                timer1.Enabled = false;
                return;
            }


            // Everything up to writing the body is outside the try, so exceptions here go to the
            // caller. Called from FlbPay, they reach its outer catch and are reported as a pay
            // error.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(lsqueryurl);
            request.Method = "POST";
            request.ContentType = "application/json";
            ServicePointManager.ServerCertificateValidationCallback -= RemoteCertificateValidate;
            ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
            request.Timeout = 30000;
            request.ReadWriteTimeout = 60000;

            dataqueryinfo queryinput = new dataqueryinfo();
            queryinput.merchantCode = ls_merchantCode;
            queryinput.terminalCode = ls_terminalCode;
            queryinput.merchantOrderId = lstradeno;
            queryinput.originalOrderId = "";


            string queryinfoJson = JsonConvert.SerializeObject(queryinput);

            // Each attempt builds a fresh timestamp, random digits and signature, so no two
            // queries share a nonce.
            string tran_date = DateTime.Now.ToString("yyyyMMddHHmmss");
            string strRomNum = "";
            Random ro = new Random();
            while (strRomNum.Length < 7)
            {
                strRomNum += ro.Next(9).ToString(); //	追加一个数字字符
            }


            string appId = this.lssysid;//商户统一分配应用ID
            string timestamp = tran_date;//时间yyyyMMddHHmmss
            string nonce = tran_date + strRomNum;//签名随机数 21位
            string signature = SHA256(queryinfoJson);//BASE64.ENCODE(HmacSHA256(appId+timestamp+nonce+signature(X),appKey))

            //2.发起请求
            request.Headers.Add("Authorization", "OPEN-BODY-SIG AppId=\"" + appId + "\",Timestamp=\"" + timestamp + "\",Nonce=\"" + nonce + "\",Signature=\"" + HmacSHA256(appId + timestamp + nonce + signature, lskey) + "\"");

            GLog.WriteLog("发起支付查询请求:" + queryinfoJson.ToString());


            // kk++ logs the current attempt number and then increments it.
            GLog.WriteLog("第" + kk++ + "次发起查询请求,被查询交易商户订单号：" + lstradeno);

            byte[] bs = Encoding.UTF8.GetBytes(queryinfoJson.ToString());
            request.ContentLength = bs.Length;
            using (Stream reqStream = request.GetRequestStream())
            {
                reqStream.Write(bs, 0, bs.Length);
                reqStream.Close();
            }

            //3.读取响应

            try
            {
                

                // Reads the status reply; a WebException from here is caught below and ends the
                // wait without another attempt.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream myResponseStream = response.GetResponseStream();
                string retString = "";
                using (StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.UTF8))
                {
                    retString = myStreamReader.ReadToEnd();
                    GLog.WriteLog("查询请求返回:" + retString.ToString());

                }

                //4.解析响应返回报文
                dataqueryretinfo backquerystr = JsonConvert.DeserializeObject<dataqueryretinfo>(retString.ToString());

                if (backquerystr != null)
                {

                    // errCode "00" only means the query call worked; queryResCode then gives the
                    // state of the order.
                    if (backquerystr.errCode == "00")
                    {
                        // Paid. The timer check that follows repeats the cancel guard, because the
                        // operator may have cancelled while this query was in flight.
                        if (backquerystr.queryResCode == "0")
                        {
                            // The operator has already cancelled and reversed this order.
                            if (!timer1.Enabled)
                            {
                                if (response != null)
                                    response.Close();
                                return;
                            }

                            lblLoading.Text = "交易成功";

                            str_output.rescode = "00";
                            str_output.orderno = backquerystr.orderId;
                            str_output.type = aa;
                            returnPayAmt = _payAmt;
                            trade_status = "success";
                            timer1.Enabled = false;

                            if (response != null)
                                response.Close();
                            if (request != null)
                                request.Abort();

                            CloseWithInvoke();
                            return;

                        }
                        else if (backquerystr.queryResCode == "1")
                        {
                            // Still pending: waits three seconds on the worker thread, then
                            // queries again. The number of attempts is bounded only by a final
                            // status, a failure, or a cancel caught at the top of the next call.
                            // The timer keeps ticking meanwhile, so a long wait enables the cancel
                            // button.
                            System.Threading.Thread.Sleep(3000);
                            lblLoading.Text = "查询返回:" + backquerystr.errCode + backquerystr.errInfo + "|交易查询中,请等待";

                            InovkeQuery(aa, lstradeno);
                        }
                        else
                        {
                            // Any other queryResCode, for example "2", ends the wait as a failure.
                            LabelReturnMsg = "查询失败,错误代码：" + backquerystr.errCode + backquerystr.errInfo;
                            GLog.WriteLog(LabelReturnMsg);
                            str_output.returnmsg = LabelReturnMsg;
                            timer1.Enabled = false;

                            if (response != null)
                                response.Close();
                            if (request != null)
                                request.Abort();

                            CloseWithInvoke();
                            return;
                        }
                    }
                    else
                    {
                        LabelReturnMsg = "查询失败,错误代码：" + backquerystr.errCode + backquerystr.errInfo;
                        GLog.WriteLog(LabelReturnMsg);
                        str_output.returnmsg = LabelReturnMsg;
                        timer1.Enabled = false;

                        if (response != null)
                            response.Close();
                        if (request != null)
                            request.Abort();

                        CloseWithInvoke();
                        return;
                    }

                }
                else
                {
                    LabelReturnMsg = "查询失败,错误代码：无返回信息!";
                    GLog.WriteLog(LabelReturnMsg);
                    str_output.returnmsg = LabelReturnMsg;
                    timer1.Enabled = false;

                    if (response != null)
                        response.Close();
                    if (request != null)
                        request.Abort();

                    CloseWithInvoke();
                    return;
                }

            }
            catch (WebException ex)
            {
                // A network failure during a query ends the wait instead of retrying. Exceptions
                // of other types are not caught here and go to the caller.
                LabelReturnMsg = "查询失败,错误代码：" + ex.Message;
                GLog.WriteLog(LabelReturnMsg);
                str_output.returnmsg = LabelReturnMsg;
                timer1.Enabled = false;

                if (request != null)
                    request.Abort();

                CloseWithInvoke();
                return;

            }

        }

        /// <summary>
        /// Reverses the pending payment when the operator cancels the pay flow; called on the UI
        /// thread. It sets trade_status to "false" first, loads the configuration including
        /// ReverseUrl, and posts the order number and absolute amount that FlbPay used. Success and
        /// failure both end with the timer off and the form closed.
        /// </summary>
        public void Flbreverse()
        {
            string ls_appid = "";
            string ls_appkey = "";
            string ls_payurl = "";
            string ls_cancelurl = "";

            // Set first, so trade_status reads "false" even when a configuration check below stops
            // the reversal early.
            trade_status = "false";

            if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
            {
                ls_appid = IniReadValue("info", "AppId", Application.StartupPath + "\\bankinfos.ini");
                ls_appkey = IniReadValue("info", "AppKey", Application.StartupPath + "\\bankinfos.ini");
                ls_merchantCode = IniReadValue("info", "merchantCode", Application.StartupPath + "\\bankinfos.ini");
                ls_terminalCode = IniReadValue("info", "terminalCode", Application.StartupPath + "\\bankinfos.ini");
                ls_payurl = IniReadValue("info", "PayUrl", Application.StartupPath + "\\bankinfos.ini");
                ls_cancelurl = IniReadValue("info", "CancelUrl", Application.StartupPath + "\\bankinfos.ini");
                ActiveterminalUrl = IniReadValue("info", "ActiveterminalUrl", Application.StartupPath + "\\bankinfos.ini");
                TokenaccessUrl = IniReadValue("info", "TokenaccessUrl", Application.StartupPath + "\\bankinfos.ini");
                lsreverseurl = IniReadValue("info", "ReverseUrl", Application.StartupPath + "\\bankinfos.ini");

                ls_token = IniReadValue("info", "token", Application.StartupPath + "\\bankinfos.ini");
                string ls_tokentime = IniReadValue("info", "tokentime", Application.StartupPath + "\\bankinfos.ini");
                string ls_isActiveterminal = IniReadValue("info", "isactiveterminal", Application.StartupPath + "\\bankinfos.ini");

                string ls_refundno = IniReadValue("info", "refundno", Application.StartupPath + "\\bankinfos.ini");

                if (ls_appid == "" || ls_appid == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppId!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_appkey == "" || ls_appkey == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppKey!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_merchantCode == "" || ls_merchantCode == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置merchantCode!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_terminalCode == "" || ls_terminalCode == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置terminalCode!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_payurl == "" || ls_payurl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置支付网络地址PayUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ls_cancelurl == "" || ls_cancelurl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置撤销网络地址CancelUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (ActiveterminalUrl == "" || ActiveterminalUrl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置激活网络地址ActiveterminalUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                if (TokenaccessUrl == "" || TokenaccessUrl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置token获取网络地址TokenaccessUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                // ReverseUrl is required only by this path; FlbPay does not check it, so its
                // absence surfaces only when the operator cancels.
                if (lsreverseurl == "" || lsreverseurl == null)
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置冲正网络地址ReverseUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }


            }
            else
            {
                LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                timer1.Enabled = false;
                Close();
                return;
            }

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(lsreverseurl);
                request.Method = "POST";
                request.ContentType = "application/json";
                ServicePointManager.ServerCertificateValidationCallback -= RemoteCertificateValidate;
                ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
                // The five-second request timeout, shorter than the 30 seconds used elsewhere,
                // limits how long the UI thread blocks before the reversal gives up.
                request.Timeout = 5000;
                request.ReadWriteTimeout = 60000;


                string strRomNum = "";
                Random ro = new Random();
                while (strRomNum.Length < 7)
                {
                    strRomNum += ro.Next(9).ToString(); //	追加一个数字字符
                }

                datareverseinfo refundinput = new datareverseinfo();
                refundinput.merchantCode = ls_merchantCode;
                refundinput.terminalCode = ls_terminalCode;
                // ls_orderno is the number FlbPay generated. If the cancel comes before FlbPay
                // reached that assignment, it still holds its initial empty string.
                refundinput.merchantOrderId = ls_orderno;
                // The same absolute hundredths amount the payment sent, e.g. 1234 for a pay of
                // "12.34".
                refundinput.transactionAmount = Convert.ToInt32(Math.Abs(_payAmt));
                refundinput.transactionCurrencyCode = "156";


                string refundinfoJson = JsonConvert.SerializeObject(refundinput);


                string appId = ls_appid;//商户统一分配应用ID
                // The timestamp is taken here and the nonce is built from it, so both header
                // fields carry the same yyyyMMddHHmmss value.
                string timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");//时间yyyyMMddHHmmss
                string nonce = timestamp + strRomNum;//签名随机数 21位
                string signature = SHA256(refundinfoJson);//BASE64.ENCODE(HmacSHA256(appId+timestamp+nonce+signature(X),appKey))

                //2.发起请求
                request.Headers.Add("Authorization", "OPEN-BODY-SIG AppId=\"" + appId + "\",Timestamp=\"" + timestamp + "\",Nonce=\"" + nonce + "\",Signature=\"" + HmacSHA256(appId + timestamp + nonce + signature, ls_appkey) + "\"");

                GLog.WriteLog("发起支付冲正请求:" + refundinfoJson.ToString());

                GLog.WriteLog("发起支付冲正请求,商户订单号：" + ls_orderno);

                byte[] bs = Encoding.UTF8.GetBytes(refundinfoJson.ToString());
                request.ContentLength = bs.Length;
                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                    reqStream.Close();
                }

                //3.读取响应
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream myResponseStream = response.GetResponseStream();
                string retString = "";
                using (StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.UTF8))
                {
                    retString = myStreamReader.ReadToEnd();
                    GLog.WriteLog("支付冲正返回:" + retString.ToString());

                }

                //4.解析响应返回报文
                datareverseretinfo reverseback = JsonConvert.DeserializeObject<datareverseretinfo>(retString.ToString());

                if (reverseback != null)
                {

                    if (reverseback.errCode == "00")
                    {
                        // Success records only a message; trade_status keeps the "false" set at
                        // the top, and str_output.rescode is not set.
                        LabelReturnMsg = "手工取消交易(冲正成功)!";
                        str_output.returnmsg = LabelReturnMsg;
                        timer1.Enabled = false;

                        if (response != null)
                            response.Close();
                        if (request != null)
                            request.Abort();

                        CloseWithInvoke();
                        return;

                    }
                    else
                    {
                        LabelReturnMsg = "支付冲正失败,错误代码：手工取消交易(冲正失败)!";
                        GLog.WriteLog(LabelReturnMsg);
                        str_output.returnmsg = LabelReturnMsg;
                        timer1.Enabled = false;

                        if (response != null)
                            response.Close();
                        if (request != null)
                            request.Abort();

                        CloseWithInvoke();
                        return;
                    }
                }
                else
                {
                    LabelReturnMsg = "支付冲正失败,错误代码：无返回信息!";
                    GLog.WriteLog(LabelReturnMsg);
                    str_output.returnmsg = LabelReturnMsg;
                    timer1.Enabled = false;

                    if (response != null)
                        response.Close();
                    if (request != null)
                        request.Abort();

                    CloseWithInvoke();
                    return;
                }

            }
            catch (Exception ex)
            {
                // Any failure, including the five-second timeout, ends here with the reason in
                // LabelReturnMsg and the form closed.
                LabelReturnMsg = "支付冲正失败,错误代码：" + ex.Message;
                GLog.WriteLog(LabelReturnMsg);
                str_output.returnmsg = LabelReturnMsg;
                timer1.Enabled = false;

                CloseWithInvoke();
                return;
            }

        }

        /// <summary>
        /// SHA1加密字符串
        /// </summary>
        /// <param name="str">源字符串</param>
        /// <returns>加密后的字符串</returns>
        public static string Sha1(string str)
        {
            // Returns the SHA-1 digest of the UTF-8 bytes as upper-case hex, two characters per
            // byte, 40 characters in all.
            byte[] StrRes = Encoding.UTF8.GetBytes(str);
            byte[] iSHA = SHA1.Create().ComputeHash(StrRes);
            StringBuilder EnText = new StringBuilder();
            foreach (byte iByte in iSHA)
            {
                EnText.Append(iByte.ToString("X2"));
            }
            return EnText.ToString();
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="encryptString">待加密字符串</param>
        /// <returns>加密后的字符串</returns>
        public static string MD5(string encryptString)
        {
            // Returns the MD5 digest as upper-case hex, 32 characters. BitConverter yields pairs
            // joined by dashes, which Replace strips: "0A-1B" becomes "0A1B".
            byte[] result = Encoding.UTF8.GetBytes(encryptString);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] output = md5.ComputeHash(result);

            string encryptResult = BitConverter.ToString(output).Replace("-", "");
            return encryptResult;
        }

        /// <summary>
        /// Same digest as MD5 but built byte by byte in lower case, so MD5new(x) equals
        /// MD5(x).ToLower().
        /// </summary>
        public static string MD5new(string encryptString)
        {
            byte[] result = Encoding.UTF8.GetBytes(encryptString);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] output = md5.ComputeHash(result);

            StringBuilder sb = new StringBuilder();
            foreach (byte b in output)
            {
                sb.Append(b.ToString("X2").ToLower());
            }
            return sb.ToString();
        }

        /// <summary>
        /// SHA256函数
        /// </summary>
        /// <param name="str">原始字符串</param>
        /// <returns>SHA256结果(返回长度为64字节的字符串)</returns>
        public static string SHA256(string str)
        {
            // Returns lower-case hex, 64 characters. The request paths append this lower-case form
            // before HMAC signing, so changing its case would change every signature.
            byte[] SHA256Data = Encoding.UTF8.GetBytes(str);
            SHA256Managed Sha256 = new SHA256Managed();
            byte[] Result = Sha256.ComputeHash(SHA256Data);
            return BitConverter.ToString(Result).Replace("-", "").ToLower();
        }

        /// <summary>
        /// Keys HMAC-SHA256 with the UTF-8 bytes of secret and returns the 32-byte result in
        /// Base64, which is always 44 characters ending in one "=".
        /// </summary>
        private static string HmacSHA256(string message, string secret)
        {
            // A null secret becomes an empty one, so GetBytes is never passed null.
            secret = secret ?? "";
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] keyByte = encoding.GetBytes(secret);
            byte[] messageBytes = encoding.GetBytes(message);
            using (var hmacsha256 = new HMACSHA256(keyByte))
            {
                byte[] hashmessage = hmacsha256.ComputeHash(messageBytes);
                return Convert.ToBase64String(hashmessage);
            }
        }

        //验证证书
        private static bool RemoteCertificateValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            // Accepts a server certificate only when the platform reports no SSL policy errors.
            // Because it sits on ServicePointManager, it applies to every HTTPS request in the
            // process, not just this form's.
            return error == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Win32 profile functions; each read and write goes straight to the ini file, with no
        /// caching in this class.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Reads one key with an empty default. The 255-character buffer caps the result, so a
        /// longer value comes back cut to 254 characters. A missing file, section or key all yield
        /// an empty string.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }

        /// <summary>
        /// Always writes to bankinfos.ini in the startup folder, whereas IniReadValue takes its
        /// path as an argument. The API creates the file, section or key if any of them is missing.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\bankinfos.ini");
        }



    }
}
