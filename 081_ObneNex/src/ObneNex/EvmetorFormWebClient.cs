/*
 * Data holders for payment results, per-site control settings and face-service replies.
 * Ali2ReturnToProduct keeps each amount as a decimal plus a text twin that the decimal setter
 * rewrites, and the client-use enum likewise writes its name into PayCliOperType; writing a twin
 * directly leaves the decimal or enum untouched. OtherControlParam carries configuration values,
 * among them the private and platform public key strings, each also held as p1 and p2 parts.
 * alipay_v2_base_response is the shared base for the response types here and for the face-token
 * query response.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using RenmeTo;

namespace ObneNex
{
    /// <summary>
    /// Most string fields get an empty string from their initializers and again in the constructor,
    /// so they read as "" rather than null. isv_pid, mch_pid, app_id, result, uid, authimg_base_64,
    /// uid_tel_pair_list and the three amount texts get neither and start null.
    /// </summary>
    public class Ali2ReturnToProduct
    {
        //トランザクションフラグ
        public int tradeflag { get; set; }

        //QR-codeのURL
        public string code_url { set; get; } = "";

        //払戻し要求番号
        public string out_refund_no { set; get; } = "";

        //払戻しID
        public string refund_id { set; get; } = "";

        //店頭管理番号
        public string out_trade_no { get; set; } = "";

        //決済トランザクションID
        public string trade_no { set; get; } = "";

        //支払金額
        private decimal _total_amount;
        /// <summary>
        /// Setting the amount refreshes total_amount_s; until the first set, total_amount is 0
        /// while total_amount_s is still null.
        /// </summary>
        public decimal total_amount
        {
            get { return _total_amount; }

            set
            {
                _total_amount = value;
                // F2 gives exactly two decimals in the current culture, e.g. 12.5m becomes "12.50"
                // and 3.456m becomes "3.46"; a comma-decimal culture would give "12,50".
                total_amount_s = _total_amount.ToString("F2");
            }
        }

        //支払金額　※文字列型
        public string total_amount_s { get; set; }

        //決済完了実施店側受取金額
        private decimal _receipt_amount;
        public decimal receipt_amount
        {
            get { return _receipt_amount; }

            set
            {
                _receipt_amount = value;
                receipt_amount_s = _receipt_amount.ToString("F2");
            }
        }

        /// <summary>
        /// Public setter: assigning this text does not change receipt_amount, and the next
        /// receipt_amount set overwrites it.
        /// </summary>
        public string receipt_amount_s { get; set; }

        //決済完了消費者支払金額
        private decimal _buyer_pay_amount;
        public decimal buyer_pay_amount
        {
            get { return _buyer_pay_amount; }

            set
            {
                _buyer_pay_amount = value;
                buyer_pay_amount_s = _buyer_pay_amount.ToString("F2");
            }
        }

        public string buyer_pay_amount_s { get; set; }

        //クライアント機器の用途
        private PayClientOperType _PayClientOperType;

        public PayClientOperType PayClientOperType
        {
            get { return _PayClientOperType; }

            set
            {
                _PayClientOperType = value;
                // Stores the enum member's name, so Common becomes "Common".
                PayCliOperType = _PayClientOperType.ToString();
            }
        }

        //クライアント機器の用途（※文字列型）
        private string _PayCliOperType = PayClientOperType.Common.ToString();
        /// <summary>
        /// Starts as the name of Common so the text has a value before the enum property is ever
        /// assigned; assigning it directly does not change PayClientOperType.
        /// </summary>
        public string PayCliOperType
        {
            get { return _PayCliOperType; }

            set
            {
                _PayCliOperType = value;
            }
        }

        //決済要求送信日時
        public string send_pay_date { set; get; } = "";

        //条码字符串
        public string auth_code { set; get; } = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");

        //QR码图片保存全路径
        public string qr_code_img_full_name { set; get; } = "";

        //代码CODE
        public string code { set; get; } = "";

        //服务器MSG
        public string msg { set; get; } = "";

        //交易异常SUBCODE
        public string sub_code { set; get; } = "";

        //交易异常SUBMSG
        public string sub_msg { set; get; } = "";

        //QRコード用文字列
        public string qr_code { set; get; } = "";

        //支付状态 支付成功:TRADE_SUCCESS; 交易关闭:TRADE_CLOSED; 交易进行中:WAIT_BUYER_PAY;
        public string trade_status { set; get; } = "";

        //撤消输入取消时的错误信息
        public string cancel_err_msg { set; get; } = "";

        //支付要求尝试输入标记
        public string retry_flag { set; get; } = "";

        //银联的时候输入决済要求編号
        public string out_request_no { set; get; } = "";

        //银联的时候明细信息压缩文件全路径
        public string bill_zip_fullname { set; get; } = "";


        //主机/宿主平台的PID
        public string isv_pid { set; get; }

        //二级商户号
        public string mch_pid { set; get; }

        //商户的AppID
        public string app_id { set; get; }

        //初始化接口的返回结果
        public string result { set; get; }

        //买家统一ID
        public string buyer_user_id { get; set; } = "";
        //帐户ID
        public string uid { get; set; }

        //被摄照片的BASE64编码
        public string authimg_base_64 { get; set; }

        //返回用户名与手机号的键值对
        public List<ZhubUidTelPair> uid_tel_pair_list { get; set; }


        /// <summary>
        /// Repeats the field initializers, which run first; the constructor's assignments are the
        /// values that remain.
        /// </summary>
        public Ali2ReturnToProduct()
        {
            code_url = "";
            out_refund_no = "";
            refund_id = "";
            out_trade_no = "";
            trade_no = "";

            send_pay_date = "";
            // Reads the clock again, replacing the initializer's value with a 17-character local
            // timestamp to the millisecond.
            auth_code = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
            qr_code_img_full_name = "";

            code = "";
            msg = "";

            sub_code = "";
            sub_msg = "";


            qr_code = "";
            trade_status = "";

            cancel_err_msg = "";

            retry_flag = "";

            out_request_no = "";
            bill_zip_fullname = "";

            buyer_user_id = "";

        }



    }




    //差分契約用のその他制御パラメータ
    public class OtherControlParam
    {
        //随机明细的长度
        private int _randomNoLen = 2;

        /// <summary>
        /// Defaults to 2 and accepts any int without checking.
        /// </summary>
        public int RandomNoLen
        {
            get
            { return _randomNoLen;}
            set
            {
                _randomNoLen = value;
            }
        }
        //ウィンドウ最大化の設定
        public int WindowMax { get; set; }

        //精算日次集計の「支払取引照合」ボタンを利用する
        public int EnableQueryOrderBtn { set; get; }

        //接口模式
        public int interface_type { get; set; }

        //private_key
        public string privite_key_str { get; set; }

        //private_key的p1部分
        public string privite_key_str_p1 { get; set; }

        //private_key的p2部分
        public string privite_key_str_p2 { get; set; }

        //alipay_public_key
        public string alipay_publick_key_str { get; set; }

        //alipay_public_key的p1部分
        public string alipay_publick_key_str_p1 { get; set; }

        //alipay_public_key的p2部分
        public string alipay_publick_key_str_p2 { get; set; }

        //服务器IP
        public string server_ip { get; set; }


    }

    public class AlipayV2SmileLiveInitResult
    {
        public zoloz_authentication_customer_smilelive_initialize_response zoloz_authentication_customer_smilelive_initialize_response { get; set; }
        public string sign { set; get; }

        /// <summary>
        /// Starts true, as in the other result wrappers, until CheckSignSuccess is set false.
        /// </summary>
        private bool _checkSignSuccess = true;


        public bool CheckSignSuccess
        {
            set
            {
                _checkSignSuccess = value;
            }
            get
            {
                return _checkSignSuccess;
            }
        }


    }

    public class biz_content_smilelive_init
    {
        public string zimmetainfo { set; get; }
    }
    /// <summary>
    /// Gets code, msg, sub_code, sub_msg and sign from the base and adds only result.
    /// </summary>
    public class zoloz_authentication_customer_smilelive_initialize_response : alipay_v2_base_response
    {
        public string result { set; get; }
    }
    /// <summary>
    /// Flat reply that does not derive from alipay_v2_base_response, so it has code and msg but no
    /// sub_code, sub_msg or sign.
    /// </summary>
    public class AlipayV2IsvPidResult
    {
        //代码CODE
        public string code { set; get; }

        //返回消息
        public string msg { set; get; }


        public string app_id { set; get; }
        //二级商户号
        public string mch_pid { set; get; }

        public string isv_pid { set; get; }


    }

    /// <summary>
    /// Marked [Serializable]; its sign sits beside the wrapped response rather than inside it.
    /// </summary>
    [Serializable]
    public class AlipayV2SmilepayInitResult
    {
        public zoloz_authentication_customer_smilepay_initialize_response zoloz_authentication_customer_smilepay_initialize_response { get; set; }
        //将 zoloz_authentication_customer_smilepay_initialize_response 排序处理后【不进行urlencode】
        public string sign { set; get; }

        private bool _checkSignSuccess = true;


        public bool CheckSignSuccess
        {
            set
            {
                _checkSignSuccess = value;
            }
            get
            {
                return _checkSignSuccess;
            }
        }


    }
    /// <summary>
    /// Common reply fields inherited by the face-token query and smile-live initialize responses;
    /// its sign is part of the reply body, distinct from the sign on the result wrappers.
    /// </summary>
    public class alipay_v2_base_response
    {
        //代码CODE
        public string code { set; get; }

        //返回消息
        public string msg { set; get; }


        public string sub_code { set; get; }

        public string sub_msg { set; get; }

        public string sign { set; get; }

    }

}
