/*
 * Sends a refund request for an earlier payment to the pay agent's Refund endpoint and turns the
 * XML reply into a success flag and a message. Refund copies fields from a ZalreNoForJsPay into a
 * RequestHandler, adds a fresh nonce and timestamp, calls createSign and then parseXML, and posts
 * the resulting string as UTF-8 XML. The reply is read into a ZalreNoJsReturn through
 * XmlDeserialize, which builds its reader from SafeReaderSettings. Every outcome of Refund, thrown
 * exceptions included, comes back as a WxJsPayResult rather than propagating to the caller.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace Evmetor.Client.WinApps.POS.Common.EvmetorJsPay
{
    /// <summary>
    /// 微信补单助手类
    /// </summary>
    public class EvmetorJsPayHelper
    {
        #region 支付退款接口

        /// <summary>
        /// 退款接口
        /// </summary>
        /// <param name="postData"></param>
        /// <returns></returns>
        public static WxJsPayResult Refund(ZalreNoForJsPay postData)
        {
            // Any exception from building, sending, reading or parsing lands in the catch below,
            // so callers get a result object instead of an exception; a non-success HTTP status
            // also ends up there, because GetResponse throws WebException for it.
            try
            {
                RequestHandler reqHandler = new RequestHandler("YOUR_API_KEY");

                // The agent id is set here directly; the jalvino_agent_id property of postData is
                // not read.
                reqHandler.setParameter("jalvino_agent_id", "YOUR_AGENT_ID");
                reqHandler.setParameter("sub_mch_id", postData.sub_mch_id);
                reqHandler.setParameter("payc_ver", postData.payc_ver);
                reqHandler.setParameter("app_ver", postData.app_ver);
                reqHandler.setParameter("app_name", postData.app_name);

                reqHandler.setParameter("softdog_id", postData.softdog_id);
                reqHandler.setParameter("branch_no", postData.branch_no);
                reqHandler.setParameter("branch_name", postData.branch_name);
                reqHandler.setParameter("evmetor_posid", postData.evmetor_posid);
                reqHandler.setParameter("evmetor_oper_id", postData.evmetor_oper_id);
                reqHandler.setParameter("evmetor_oper_name", postData.evmetor_oper_name);

                // Format "N" gives 32 hex digits with no hyphens, and a new Guid is made for each
                // request.
                reqHandler.setParameter("nonce_str", Guid.NewGuid().ToString("N"));
                // Local time on a 24-hour clock, to the second.
                reqHandler.setParameter("timestamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                reqHandler.setParameter("body", postData.body);
                reqHandler.setParameter("total_fee", postData.total_fee);

                reqHandler.setParameter("out_trade_no", postData.out_trade_no);
                reqHandler.setParameter("out_refund_no", postData.out_refund_no);
                reqHandler.setParameter("refund_fee", postData.refund_fee);

                // createSign runs after all parameters above are set and before parseXML produces
                // the body, so any parameter added later would come after the signing step.
                reqHandler.createSign();
                string data = reqHandler.parseXML();

                //底层转向的地址要换，所以不要用补单的那个公共方法
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://pay-agent.example/WxAgent/Refund");
                request.Method = "post";
                request.ContentType = "application/xml;charset=utf-8";
                // ContentLength must be the byte count of the UTF-8 encoding, not the string
                // length: a body of 咖啡 is 2 characters but 6 bytes.
                byte[] postdatabyte = Encoding.UTF8.GetBytes(data);
                request.ContentLength = postdatabyte.Length;
                // The request stream is disposed before GetResponse is called, which completes the
                // written body.
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(postdatabyte, 0, postdatabyte.Length);
                }

                using (WebResponse wr = request.GetResponse())
                using (StreamReader reader = new StreamReader(wr.GetResponseStream()))
                {
                    //读取返回结果
                    string result = reader.ReadToEnd();

                    ZalreNoJsReturn model = XmlDeserialize<ZalreNoJsReturn>(result);
                    // The communication code is checked first, so when return_code is FAIL the
                    // message comes from return_msg even if result_code is also FAIL; only
                    // otherwise does result_code decide, with err_code_des as the message. Any
                    // other pair of values falls through to success.
                    if (model.return_code == "FAIL")//通信失败
                    {
                        GLog.Instance.WriteLog("微信直连发起退款失败！tradeno:" + postData.out_trade_no + ",返回对象:" + result, GLogEnum.Error);

                        return new WxJsPayResult
                        {
                            State = false,
                            Msg = model.return_msg
                        };
                    }
                    else if (model.result_code == "FAIL")//业务失败
                    {
                        GLog.Instance.WriteLog("微信直连发起退款失败！tradeno:" + postData.out_trade_no + ",返回对象:" + result, GLogEnum.Error);

                        return new WxJsPayResult
                        {
                            State = false,
                            Msg = model.err_code_des
                        };
                    }
                    else
                    {
                        // A successful result carries no Msg.
                        return new WxJsPayResult
                        {
                            State = true
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                // The log line includes out_trade_no so the failed refund can be matched to its
                // order.
                GLog.Instance.WriteLog("微信直连发起退款失败！tradeno:" + postData.out_trade_no + ",错误信息：" + ex.Message, GLogEnum.Error);

                return new WxJsPayResult()
                {
                    State = false,
                    Msg = ex.Message
                };
            }

        }

        #endregion

        #region 反序列化

        /// <summary>
        /// The caller's stream stays open, since the reader settings do not set CloseInput; a new
        /// XmlSerializer is built on each call.
        /// </summary>
        public static T XmlDeserialize<T>(Stream stream) where T : class
        {
            XmlSerializer xmldes = new XmlSerializer(typeof(T));
            using (XmlReader xr = XmlReader.Create(stream, SafeReaderSettings()))
            {
                return xmldes.Deserialize(xr) as T;
            }
        }
        /// <summary>
        /// Wraps the string in a StringReader so the same reader settings apply as in the stream
        /// overload; both readers are disposed once deserialization returns.
        /// </summary>
        public static T XmlDeserialize<T>(string str) where T : class
        {
            using (StringReader sr = new StringReader(str))
            using (XmlReader xr = XmlReader.Create(sr, SafeReaderSettings()))
            {
                XmlSerializer xmldes = new XmlSerializer(typeof(T));
                return xmldes.Deserialize(xr) as T;
            }
        }

        /// <summary>
        /// DTDs in the input are skipped instead of raising an error, and with no resolver no
        /// external entity or schema is fetched; each call returns a new settings object.
        /// </summary>
        private static XmlReaderSettings SafeReaderSettings()
        {
            return new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
        }

        #endregion

    }

    /// <summary>
    /// 支付实体
    /// </summary>
    public class ZalreNoForJsPay
    {
        #region 约定的字段

        /// <summary>
        /// 狗号（用于生成补单二维码，可像收银机子那样，找不到狗号就固定写123456789）
        /// </summary>
        public string softdog_id
        {
            // Sent unchanged as softdog_id in the refund request.
            get;
            set;
        }
        /// <summary>
        /// 门店编码（用于生成补单二维码）
        /// </summary>
        public string branch_no
        {
            get;
            set;
        }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string branch_name
        {
            get;
            set;
        }
        /// <summary>
        /// 软件名（不做任何判断，传啥就存啥）
        /// </summary>
        public string app_name
        {
            get;
            set;
        }
        /// <summary>
        /// 程序版本号（不做任何判断，传啥就存啥）
        /// </summary>
        public string app_ver
        {
            get;
            set;
        }
        /// <summary>
        /// 对接模块版本号（不做任何判断，传啥就存啥）
        /// </summary>
        public string payc_ver
        {
            get;
            set;
        }
        /// <summary>
        /// 收银机号（POS机号）
        /// </summary>
        public string evmetor_posid
        {
            get;
            set;
        }
        /// <summary>
        /// 操作员编号
        /// </summary>
        public string evmetor_oper_id
        {
            get;
            set;
        }
        /// <summary>
        /// 操作员名称
        /// </summary>
        public string evmetor_oper_name
        {
            get;
            set;
        }
        /// <summary>
        /// 用户openid
        /// </summary>
        public string sub_openid
        {
            // Refund does not send this, sub_appid, is_minipg, notify_url, attach or detail.
            get;
            set;
        }
        /// <summary>
        /// 微信支付分配的子商户公众账号ID
        /// </summary>
        public string sub_appid
        {
            get;
            set;
        }
        /// <summary>
        /// 是否小程序支付（y是，n否）
        /// </summary>
        public string is_minipg { get; set; }
        /// <summary>
        /// 异步通知接口
        /// </summary>
        public string notify_url { get; set; }
        /// <summary>
        /// 附加数据（也可传入“小票号”，用于回单）
        /// </summary>
        public string attach { get; set; }
        /// <summary>
        /// 指定支付方式（no_credit--指定不能使用信用卡支付）
        /// </summary>
        public string detail { get; set; }

        #endregion

        /// <summary>
        /// （代理商的）微信子商户号
        /// </summary>
        public string jalvino_agent_id { get; set; }

        /// <summary>
        /// 商户的微信子商户号（门店各自的 发起支付时是传入放銀台的子商户号）
        /// </summary>
        public string sub_mch_id
        {
            // Sent as sub_mch_id, while the agent id beside it in the request comes from Refund
            // itself.
            get;
            set;
        }

        /// <summary>
        /// 商品描述（超300字将截断）
        /// </summary>
        public string body
        {
            get;
            set;
        }
        /// <summary>
        /// 总金额（分。单位为人民币，如果金额为1，则是指1分钱）
        /// </summary>
        public string total_fee
        {
            // Sent as text with no conversion, so a value of 100 means 100 fen, one yuan.
            get;
            set;
        }

        /// <summary>
        /// 退款金额（分。单位为人民币，如果金额为1，则是指1分钱）
        /// </summary>
        public string refund_fee { get; set; }


        /// <summary>
        /// 原订单号（补单里面）
        /// </summary>
        public string out_trade_no
        {
            // Besides being sent, Refund writes this into each failure log line.
            get;
            set;
        }
        /// <summary>
        /// 退款单号（用于上层强行指定微信的退款单号）
        /// </summary>
        public string out_refund_no
        {
            // Passed through as out_refund_no exactly as the caller sets it; Refund does not
            // generate one.
            get;
            set;
        }
        /// <summary>
        /// 随机字符串
        /// </summary>
        public string nonce_str
        {
            // Refund reads neither this nor timestamp; it generates its own nonce and timestamp
            // for each request.
            get;
            set;
        }
        /// <summary>
        /// 时间戳
        /// </summary>
        public string timestamp
        {
            get;
            set;
        }

    }
}
