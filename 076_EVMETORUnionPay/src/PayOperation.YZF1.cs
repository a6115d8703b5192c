/*
 * Runs three barcode-payment operations against a remote HTTP gateway: placing a payment, polling
 * an order's status, and refunding. The gateway addresses, merchant credentials and signing key
 * come from a local ini file. Each public method checks its callback and then starts the real work
 * on a delegate with BeginInvoke, so it returns at once and every result arrives only through the
 * callback: 0 carries progress text, 1 success, 2 a final failure. Every request is a key=value
 * form string signed with an MD5 digest of selected fields followed by the key, and replies are
 * read as JSON with Json.NET. Polling loops stop only on a final status, an error, or
 * Config.IsCancelPay turning true, so another thread is expected to set that flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.PayCore;
using EVMETOR.UnionPay.TrustPay;
using Newtonsoft.Json;
using RsaDemo;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 支付操作（支付、撤销、退款、查询）
    /// </summary>
    public partial class PayOperation
    {
        /// <summary>
        /// Places a barcode payment for input.Amount and reports through callBackAction. A pending
        /// order is polled every three seconds until it settles, the operator cancels, or a poll
        /// fails; the last two cases lead to up to three reversal attempts. A null callback throws
        /// here on the caller's thread, and every later error is reported as code 2 from the
        /// background delegate.
        /// </summary>
        public static void YZF1Pay(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }

            // The lambda runs through BeginInvoke, so YZF1Pay returns before any network call is
            // made. All outcomes, including exceptions, reach the caller only via callBackAction,
            // possibly on another thread.
            new Action<string>(str =>
            {
                try
                {
                    // Set when a status query cannot be read or its success is not "true". It ends
                    // polling and sends control into the reversal path below, the same as an
                    // operator cancel.
                    bool taskFlag = false;//异常轮询标记
                    #region 获取配置文件中参数
                    // Each setting is read from section "info" of the ini file in the
                    // application's startup folder.
                    string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "https://webpaywg.bestpay.com.cn/barcode/placeOrder", Application.StartupPath + "\\bankinfos370.ini");
                    string payQurl = BankIniFileHelper.GetLocalSysParam("info", "payQurl", "https://webpaywg.bestpay.com.cn/query/queryOrder", Application.StartupPath + "\\bankinfos370.ini");
                    string reverseurl = BankIniFileHelper.GetLocalSysParam("info", "reverseurl", "https://webpaywg.bestpay.com.cn/reverse/reverse", Application.StartupPath + "\\bankinfos370.ini");
                    string merchantId = BankIniFileHelper.GetLocalSysParam("info", "merchantId", "", Application.StartupPath + "\\bankinfos370.ini");
                    string merchantPwd = BankIniFileHelper.GetLocalSysParam("info", "merchantPwd", "", Application.StartupPath + "\\bankinfos370.ini");
                    string goodsName = BankIniFileHelper.GetLocalSysParam("info", "goodsName", "条码支付-测试", Application.StartupPath + "\\bankinfos370.ini");
                    string storeId = BankIniFileHelper.GetLocalSysParam("info", "storeId", "00", Application.StartupPath + "\\bankinfos370.ini");
                    // KEY is never sent as a form field. It is appended last to every MAC input
                    // string, so a wrong or empty key changes every digest.
                    string key = BankIniFileHelper.GetLocalSysParam("info", "KEY", "", Application.StartupPath + "\\bankinfos370.ini");
                    #endregion

                    YZF1PayInfo BodyValue = new YZF1PayInfo();
                    //通用支付参数配置
                    #region 通用支付参数配置
                    BodyValue.barcode = input.PayCode;//条码号
                    BodyValue.merchantPwd = merchantPwd; //商户密钥
                    // The flow number serves as both the order number and the order request
                    // number. The status query and the reversal below reuse these two values to
                    // refer to the same order.
                    BodyValue.orderNo = input.FlowNo;//原始订单号
                    BodyValue.orderReqNo = input.FlowNo; //订单请求号
                    BodyValue.goodsName = goodsName;//商品名称
                    // Math.Abs drops the sign, so an amount of -12.34 is charged as 12.34, the
                    // same as a positive one.
                    BodyValue.orderAmt = Math.Abs(input.Amount); //订单金额
                    BodyValue.productAmt = Math.Abs(input.Amount); //商品金额
                    BodyValue.attachAmt = decimal.Zero; //附加金额
                    BodyValue.merchantId = merchantId; //商户代码
                    BodyValue.subMerchantId = ""; //子商户代码
                    BodyValue.channel = "05"; //渠道标识
                    BodyValue.busiType = "0000001"; //业务类型
                    // Taken once here, so the payment MAC and the orderDate form field both carry
                    // the same 14-digit timestamp.
                    BodyValue.orderDate = DateTime.Now.ToString("yyyyMMddHHmmss");//订单请求日期
                    BodyValue.storeId = storeId;//门店号
                    BodyValue.backUrl = "";//异步通知地址
                    BodyValue.ledgerDetail = ""; //分账明细
                    #endregion;

                    #region 计算mac
                    // The MAC covers only these six fields plus the key, in this fixed order and
                    // uppercase spelling. Other form fields, such as goodsName and storeId, are
                    // sent but not digested.
                    StringBuilder builder = new StringBuilder();
                    builder.Append("MERCHANTID=").Append(BodyValue.merchantId);
                    builder.Append("&ORDERNO=").Append(BodyValue.orderNo);
                    builder.Append("&ORDERREQNO=").Append(BodyValue.orderReqNo);
                    builder.Append("&ORDERDATE=").Append(BodyValue.orderDate);
                    builder.Append("&BARCODE=").Append(BodyValue.barcode);
                    // The amount goes in as whole cents: 12.34 * 100 gives 1234. Convert.ToInt32
                    // rounds a decimal to the nearest integer with halves going to the even one,
                    // so 12.345 becomes 1234. An amount above 21474836.47 overflows and throws
                    // into the catch.
                    builder.Append("&ORDERAMT=").Append(Convert.ToInt32(BodyValue.orderAmt * 100).ToString());
                    builder.Append("&KEY=").Append(key);
                    // Common.EncryptionMD5 turns the joined string into the value sent as the
                    // final mac field.
                    BodyValue.mac = Common.EncryptionMD5(builder.ToString());
                    #endregion

                    #region 获取请求数据
                    StringBuilder param = new StringBuilder();
                    int count = 0;
                    // All three amount fields are sent as whole cents. attachAmt is always zero,
                    // so its field reads "0", and subMerchantId is sent empty.
                    Dictionary<string, string> dicurl = new Dictionary<string, string> {
                                 {"merchantId", BodyValue.merchantId},//商户代码
                                 {"subMerchantId", ""},//子商户代码 
                                 {"barcode", BodyValue.barcode},//条码号
                                 {"orderNo",BodyValue.orderNo},//原始订单号
                                 {"orderReqNo",BodyValue.orderReqNo},//订单请求号
                                 {"channel",BodyValue.channel },//渠道标识
                                 {"busiType", BodyValue.busiType},//业务类型
                                 {"orderDate",BodyValue.orderDate},//订单请求日期
                                 {"orderAmt", Convert.ToInt32(BodyValue.orderAmt * 100).ToString()},//订单金额
                                 {"productAmt", Convert.ToInt32(BodyValue.productAmt * 100).ToString()},//商品金额
                                 {"attachAmt", Convert.ToInt32(BodyValue.attachAmt * 100).ToString()},//附加金额
                                 {"goodsName",BodyValue.goodsName},//商品名称
                                 {"storeId",BodyValue.storeId},//门店号
                                 {"backUrl",BodyValue.backUrl},//异步返回地址
                                 {"ledgerDetail",BodyValue.ledgerDetail},//分账明细
                                 {"mac", BodyValue.mac}//mac验签
                             };
                    // count is 0 only for the first entry, so an ampersand precedes every entry
                    // but the first. This gives a body like
                    // merchantId=...&subMerchantId=&barcode=... with no leading or trailing
                    // separator, and values are appended as they are, without URL encoding.
                    foreach (KeyValuePair<string, string> entry in dicurl)
                    {
                        if (count > 0)
                        {
                            param.Append("&");
                        }
                        param.AppendFormat("{0}={1}", entry.Key, entry.Value);
                        count++;
                    }
                    #endregion
                    // The pay body has no merchantPwd field, so it is logged without HideSecret;
                    // the barcode and mac do appear in the log.
                    GLog.WriteLog("支付请求信息:"+ param.ToString());
                    string ret = HttpClient.Post(payurl, param.ToString());
                    GLog.WriteLog("支付响应信息：" + ret);
                    // A null result from the parse skips both polling and reversal and takes the
                    // final else branch with the "could not connect" message.
                    YZF1ReturnPayInfo1 obj = JsonConvert.DeserializeObject<YZF1ReturnPayInfo1>(ret);
                    // The reply is judged in two steps. First, success must read "true" in any
                    // letter case; then transStatus decides the outcome: B is paid, A is pending
                    // and starts polling, and any other status is reported as a failure with
                    // errorMsg.
                    if (obj != null)
                    {
                        //判断请求后台返回的结果：SUCCESS 请求成功，
                        if (obj.success.ToLower() == "true")
                        {
                            //判断订单的状态
                            if (obj.result.transStatus.ToUpper() == "B") //交易成功
                            {
                                // Success passes the order number and the gateway's transaction
                                // number joined by '/', for example "F001/T998".
                                callBackAction(1, BodyValue.orderNo + "/" + obj.result.ourTransNo);
                                return;
                            }
                            else if (obj.result.transStatus.ToUpper() == "A") //交易处理中
                            {
                                // count1 only numbers the log lines. The loop itself ends on
                                // cancel, on taskFlag, or by returning on a final status.
                                long count1 = 0;
                                do
                                {
                                    // There is no wait before the first query; each later query
                                    // starts three seconds after the previous one finished. The
                                    // sleep does not watch for cancellation, so a cancel takes
                                    // effect only after the sleep and the query that follows it.
                                    if (count1 > 0) Thread.Sleep(3000); //3秒
                                    GLog.WriteLog("需要进行第" + (count1 + 1).ToString() + "次轮询，开始组装查询接口数据");
                                    count1++;
                                    // Each pass reports progress code 0 before querying, and a
                                    // pending reply below reports it again.
                                    callBackAction(0, "正在等待用户支付...");

                                    #region 计算mac
                                    // The query MAC holds the merchant id, both order numbers, the
                                    // current day as yyyyMMdd and the key. The date is computed
                                    // afresh on each pass rather than taken from the 14-digit
                                    // orderDate sent with the payment.
                                    builder = new StringBuilder();
                                    builder.Append("MERCHANTID=").Append(BodyValue.merchantId);
                                    builder.Append("&ORDERNO=").Append(BodyValue.orderNo);
                                    builder.Append("&ORDERREQNO=").Append(BodyValue.orderReqNo);
                                    builder.Append("&ORDERDATE=").Append(DateTime.Now.ToString("yyyyMMdd"));
                                    builder.Append("&KEY=").Append(key);
                                    BodyValue.mac = Common.EncryptionMD5(builder.ToString());
                                    #endregion

                                    #region 查询请求
                                    param = new StringBuilder();
                                    count = 0;
                                    // The query carries only these five fields, joined the same
                                    // way as the payment body.
                                    Dictionary<string, string> dictemp = new Dictionary<string, string> {
                                        {"merchantId", BodyValue.merchantId},//商户代码
                                        {"orderNo",BodyValue.orderNo},//原始订单号
                                        {"orderReqNo",BodyValue.orderReqNo},//订单请求号
                                        {"orderDate",DateTime.Now.ToString("yyyyMMdd")},//订单请求日期
                                        {"mac", BodyValue.mac}//mac验签map
                                  };
                                    foreach (KeyValuePair<string, string> entry in dictemp)
                                    {
                                        if (count > 0)
                                        {
                                            param.Append("&");
                                        }
                                        param.AppendFormat("{0}={1}", entry.Key, entry.Value);
                                        count++;
                                    }
                                    #endregion 查询请求

                                    GLog.WriteLog("查询请求数据：" + param.ToString());
                                    YZF1ReturnQueryInfo1 qobj = null;
                                    // Unlike the first post, a failed query is caught here. qobj
                                    // stays null, which sets taskFlag and leads to a reversal
                                    // rather than to the outer catch.
                                    try
                                    {
                                        string qret = HttpClient.Post(payQurl, param.ToString());
                                        GLog.WriteLog("查询响应报文：" + qret);
                                        qobj = JsonConvert.DeserializeObject<YZF1ReturnQueryInfo1>(qret);
                                    }
                                    catch (Exception qex)
                                    {
                                        GLog.WriteLog("查询出错：" + qex.Message);
                                    }
                                    if (qobj != null)
                                    {
                                        //判断请求后台返回的结果：SUCCESS 请求成功，
                                        if (qobj.success.ToLower() == "true")
                                        {
                                            //判断订单的状态
                                            if (qobj.result.transStatus.ToUpper() == "C" || qobj.result.transStatus.ToUpper() == "G")//交易关闭
                                            {
                                                callBackAction(2, "交易已关闭，支付失败！");
                                                return;
                                            }
                                            else if (qobj.result.transStatus.ToUpper() == "A") //交易处理中
                                            {
                                                callBackAction(0, "正在等待用户支付...");
                                                // continue in a do-while jumps to the while test, so
                                                // a pending reply still stops the loop if cancel was
                                                // requested meanwhile.
                                                continue;
                                            }
                                            else if (qobj.result.transStatus.ToUpper() == "B") //交易成功
                                            {
                                                callBackAction(1, BodyValue.orderNo + "/" + qobj.result.ourTransNo);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // A reply whose success is not "true" ends polling and
                                            // leads to reversal. A successful reply with a status
                                            // other than A, B, C or G matches no branch and leaves
                                            // taskFlag false, so polling simply goes on.
                                            taskFlag = true;//异常轮询标记
                                        }
                                    }
                                    else
                                    {
                                        taskFlag = true;//异常轮询标记
                                    }

                                } while (!Config.IsCancelPay && !taskFlag);

                                // This test only chooses the progress message; both branches
                                // continue into the same reversal loop.
                                if (Config.CancelPay)
                                {
                                    GLog.WriteLog("操作员取消交易");
                                    callBackAction(0, "操作员取消交易，发起交易撤销!");
                                }
                                else
                                {
                                    GLog.WriteLog("网络异常，发起交易撤销!");
                                    callBackAction(0, "检测到网络异常，发起交易撤销!");
                                    
                                }
                                //交易异常，发起撤销请求
                                long count2 = 0;
                                // Up to three reversal attempts run back to back with no pause.
                                // Success returns at once, and a rejected reply is reported as
                                // code 0 and retried; a null reply is retried without any message.
                                do
                                {
                                    //退出情况1：撤销成功，跳出循环,结束发起撤销
                                    count2++;
                                    #region 发起撤销
                                    // The original order number fills both old-order fields,
                                    // matching the payment, which used the flow number for both
                                    // orderNo and orderReqNo.
                                    BodyValue.oldOrderNo = BodyValue.orderNo;
                                    BodyValue.oldOrderReqNo = BodyValue.orderNo;
                                   
                                    // The check uses the transaction number from the first pay
                                    // reply, not from any query. When it is empty, no reversal
                                    // request is sent and the run ends with code 2 on the first
                                    // pass.
                                    if (string.IsNullOrEmpty(obj.result.ourTransNo))//无交易号，无法撤销
                                    {
                                        callBackAction(2, "交易撤销失败，请核销订单！");
                                        return;
                                    }
                                    // The transaction number from the pay reply is reused as the
                                    // reversal request number, so every retry sends the same
                                    // request number with a fresh date.
                                    BodyValue.refundReqNo = obj.result.ourTransNo;
                                    BodyValue.refundReqDate = DateTime.Now.ToString("yyyyMMdd");
                                    BodyValue.bgUrl = "";
                                    builder = new StringBuilder();
                                    // The reversal MAC includes the merchant password as well as
                                    // the key, with the amount in whole cents, so 12.34 signs as
                                    // TRANSAMT=1234.
                                    builder.Append("MERCHANTID=").Append(BodyValue.merchantId);
                                    builder.Append("&MERCHANTPWD=").Append(BodyValue.merchantPwd);
                                    builder.Append("&OLDORDERNO=").Append(BodyValue.oldOrderNo);
                                    builder.Append("&OLDORDERREQNO=").Append(BodyValue.oldOrderReqNo);
                                    builder.Append("&REFUNDREQNO=").Append(BodyValue.refundReqNo);
                                    builder.Append("&REFUNDREQDATE=").Append(BodyValue.refundReqDate);
                                    builder.Append("&TRANSAMT=").Append(Convert.ToInt32(BodyValue.orderAmt * 100).ToString());
                                    builder.Append("&KEY=").Append(key);
                                    BodyValue.mac = Common.EncryptionMD5(builder.ToString());

                                    param = new StringBuilder();
                                    count = 0;
                                    // This body carries merchantPwd as a readable field, which is
                                    // why the log line below passes it through HideSecret.
                                    Dictionary<string, string> dicrefunind = new Dictionary<string, string> {
                                    {"merchantId", BodyValue.merchantId},//商户代码
                                    {"subMerchantId", ""},//子商户代码 
                                    {"merchantPwd", BodyValue.merchantPwd},//商户密码
                                    {"oldOrderNo",BodyValue.oldOrderNo},//原始订单号
                                    {"oldOrderReqNo",BodyValue.oldOrderReqNo},//原始订单请求号
                                    {"refundReqNo",BodyValue.refundReqNo},//退款请求号
                                    {"refundReqDate",BodyValue.refundReqDate},//退款请求日期
                                    {"transAmt", Convert.ToInt32(BodyValue.orderAmt * 100).ToString()},//交易金额
                                    {"channel",BodyValue.channel },//渠道标识
                                    {"mac", BodyValue.mac}//mac验签
                                };
                                    foreach (KeyValuePair<string, string> entry in dicrefunind)
                                    {
                                        if (count > 0)
                                        {
                                            param.Append("&");
                                        }
                                        param.AppendFormat("{0}={1}", entry.Key, entry.Value);
                                        count++;
                                    }
                                    GLog.WriteLog("撤销请求数据：" + HideSecret(param.ToString(), BodyValue.merchantPwd));
                                    // An exception here is not caught inside the loop. It ends the
                                    // remaining attempts and reaches the outer catch as code 2.
                                    string refend = HttpClient.Post(reverseurl, param.ToString());
                                    GLog.WriteLog("撤销响应报文：" + refend);
                                    YZF1ReturnPayInfo1 returnreplyObj = JsonConvert.DeserializeObject<YZF1ReturnPayInfo1>(refend);
                                    if (returnreplyObj != null)
                                    {
                                        //判断请求后台返回的结果：SUCCESS 请求成功，
                                        if (returnreplyObj.success.ToLower() == "true")
                                        {
                                            callBackAction(2, "检测到网络异常，交易撤销已经成功，请重新交易！");
                                            return;
                                        }
                                        else
                                        {
                                            // Only progress code 0 is sent after a rejected
                                            // reversal; the loop test then decides whether another
                                            // attempt is made.
                                            callBackAction(0, "检测到网络异常，交易撤销失败，将重新发起交易撤销！");
                                        }

                                    }
                                    #endregion 发起撤销

                                } while (count2 < 3);//循环3次，退出情况2：总共撤销3次后退出

                                // Reached after three attempts with no reply whose success reads
                                // "true".
                                callBackAction(2, "交易撤销失败，请核销订单！");
                                return;
                            }
                            else { //支付失败
                                // Reached when the first reply succeeded but reported a status
                                // other than A or B.
                                callBackAction(2, "支付失败，失败原因:" + obj.errorMsg);
                                return;
                            }
                        }
                        else
                        {//支付失败
                            // The gateway rejected the payment request itself, so there is no
                            // order to poll or reverse.
                            callBackAction(2, "支付失败，失败原因:" + obj.errorMsg);
                            return;
                        }
                    }
                    else
                    {//支付失败
                        // A null parse result gives this generic message, with no status to poll
                        // or reverse.
                        callBackAction(2, "支付失败，失败原因:未能连接到服务。");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including a failed HTTP call, ends the run with code 2. If it
                    // happens after the payment was placed, outside a status query, no reversal is attempted.
                    callBackAction(2, "付款失败！" + ex.Message);
                    // The log entry is written after the callback has already received the
                    // exception message.
                    GLog.WriteLog("执行[FrmWaitFlb370.Pay]时出错" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }


        /// <summary>
        /// Polls an existing order, whose number is taken from input.Memo, until it reaches a final
        /// status or the operator cancels. It places no payment and never reverses anything.
        /// Results come back through callBackAction with the same 0, 1 and 2 codes as YZF1Pay.
        /// </summary>
        public static void YZF1QPay(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }

            new Action<string>(str =>
            {
                try
                {
                    #region 获取配置文件中参数
                    string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "https://webpaywg.bestpay.com.cn/barcode/placeOrder", Application.StartupPath + "\\bankinfos370.ini");
                    string payQurl = BankIniFileHelper.GetLocalSysParam("info", "payQurl", "https://webpaywg.bestpay.com.cn/query/queryOrder", Application.StartupPath + "\\bankinfos370.ini");
                    string reverseurl = BankIniFileHelper.GetLocalSysParam("info", "reverseurl", "https://webpaywg.bestpay.com.cn/reverse/reverse", Application.StartupPath + "\\bankinfos370.ini");
                    string merchantId = BankIniFileHelper.GetLocalSysParam("info", "merchantId", "", Application.StartupPath + "\\bankinfos370.ini");
                    string merchantPwd = BankIniFileHelper.GetLocalSysParam("info", "merchantPwd", "", Application.StartupPath + "\\bankinfos370.ini");
                    string goodsName = BankIniFileHelper.GetLocalSysParam("info", "goodsName", "条码支付-测试", Application.StartupPath + "\\bankinfos370.ini");
                    string storeId = BankIniFileHelper.GetLocalSysParam("info", "storeId", "00", Application.StartupPath + "\\bankinfos370.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "KEY", "", Application.StartupPath + "\\bankinfos370.ini"); 	//KEY
                    #endregion

                    #region MyRegion
                    // Only the merchant id and the two order numbers are filled, since the query
                    // MAC and form use nothing else from BodyValue.
                    YZF1PayInfo BodyValue = new YZF1PayInfo();
                    //查单参数配置
                    BodyValue.merchantId = merchantId;//商户代码
                    // input.Memo is used whole, without splitting, as both the order number and
                    // the order request number of the order being queried.
                    BodyValue.orderNo = input.Memo;//原始订单号
                    BodyValue.orderReqNo = input.Memo;//订单请求号
                    #endregion

                    long count1 = 0;
                    do
                    {
                        // The timing is the same as in YZF1Pay: no wait before the first query,
                        // then three seconds between queries. A cancel is noticed only after the
                        // sleep and one more query.
                        if (count1 > 0) Thread.Sleep(3000); //3秒
                        GLog.WriteLog("需要进行第" + (count1 + 1).ToString() + "次异常轮询，开始组装查询接口数据");
                        count1++;
                        callBackAction(0, "正在等待查询交易...");

                        #region 计算mac
                        StringBuilder builder = new StringBuilder();
                        builder.Append("MERCHANTID=").Append(BodyValue.merchantId);
                        builder.Append("&ORDERNO=").Append(BodyValue.orderNo);
                        builder.Append("&ORDERREQNO=").Append(BodyValue.orderReqNo);
                        // The current day is used here, as in YZF1Pay's status query.
                        builder.Append("&ORDERDATE=").Append(DateTime.Now.ToString("yyyyMMdd"));
                        builder.Append("&KEY=").Append(key);
                        BodyValue.mac = Common.EncryptionMD5(builder.ToString());
                        #endregion

                        #region 获取请求数据
                        StringBuilder param = new StringBuilder();
                        int count = 0;
                        Dictionary<string, string> dictemp = new Dictionary<string, string> {
                           {"merchantId", BodyValue.merchantId},//商户代码
                           {"orderNo",BodyValue.orderNo},//原始订单号
                           {"orderReqNo",BodyValue.orderReqNo},//订单请求号
                           {"orderDate",DateTime.Now.ToString("yyyyMMdd")},//订单请求日期
                           {"mac", BodyValue.mac}//mac验签
                     };
                        foreach (KeyValuePair<string, string> entry in dictemp)
                        {
                            if (count > 0)
                            {
                                param.Append("&");
                            }
                            param.AppendFormat("{0}={1}", entry.Key, entry.Value);
                            count++;
                        }
                        #endregion

                        GLog.WriteLog("查询请求数据：" + param.ToString());
                        // Unlike YZF1Pay's polling, a failed post here is not caught inside the
                        // loop. It ends the query with code 2 from the outer catch.
                        string ret = HttpClient.Post(payQurl, param.ToString());
                        GLog.WriteLog("查询响应报文：" + ret);
                        YZF1ReturnQueryInfo1 obj = JsonConvert.DeserializeObject<YZF1ReturnQueryInfo1>(ret);
                        // A null parse ends with code 2, and a success other than "true" ends with
                        // code 2 and errorMsg. A true success with a status outside A, B, C and G
                        // matches no branch and falls through to the cancel test, so polling
                        // continues.
                        if (obj != null) //异常轮询交易
                        {
                            //判断请求后台返回的结果：SUCCESS 请求成功，
                            if (obj.success.ToLower() == "true")
                            {
                                //判断订单的状态
                                if (obj.result.transStatus.ToUpper() == "C" || obj.result.transStatus.ToUpper() == "G")//交易关闭
                                {
                                    callBackAction(2, "交易已关闭，支付失败！");
                                    return;
                                }
                                else if (obj.result.transStatus.ToUpper() == "A") //交易处理中
                                {
                                    callBackAction(0, "正在等待用户支付...");
                                    // Jumps to the while test, so a pending order is queried again
                                    // unless cancel was requested.
                                    continue;
                                }
                                else if (obj.result.transStatus.ToUpper() == "B") //交易成功
                                {
                                    callBackAction(1, BodyValue.orderNo + "/" + obj.result.ourTransNo);
                                    return;
                                }
                            }
                            else
                            {
                                callBackAction(2, "查询失败！" + obj.errorMsg);
                                return;
                            }
                        }
                        else
                        {
                            callBackAction(2, "查询失败！");
                            return;
                        }
                    } while (!Config.IsCancelPay);
                    // Reached only after a cancel: the caller gets progress code 0 first and then
                    // the final code 2.
                    callBackAction(0, "操作员取消了查询！");
                    GLog.WriteLog("操作员取消交易.");
                    callBackAction(2, "操作员取消查询！");
                }
                catch (Exception ex)
                {
                    callBackAction(2, "查询失败！" + ex.Message);
                    GLog.WriteLog("执行[FrmWaitFlb370.QPay]时出错" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }


        /// <summary>
        /// Refunds a payment by posting one signed request, with no polling and no retry.
        /// input.Memo must hold at least three '/'-separated parts, and the refunded amount is the
        /// absolute value of input.Amount. Only the reply's success flag is checked.
        /// </summary>
        public static void YZF1Refund(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }

            new Action<string>(str =>
            {
                try
                {
                    #region 获取配置文件中参数
                    string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "https://webpaywg.bestpay.com.cn/barcode/placeOrder", Application.StartupPath + "\\bankinfos370.ini");
                    string payQurl = BankIniFileHelper.GetLocalSysParam("info", "payQurl", "https://webpaywg.bestpay.com.cn/query/queryOrder", Application.StartupPath + "\\bankinfos370.ini");
                    string reverseurl = BankIniFileHelper.GetLocalSysParam("info", "reverseurl", "https://webpaywg.bestpay.com.cn/reverse/reverse", Application.StartupPath + "\\bankinfos370.ini");
                    string refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "https://webpaywg.bestpay.com.cn/refund/commonRefund", Application.StartupPath + "\\bankinfos370.ini");
                    string merchantId = BankIniFileHelper.GetLocalSysParam("info", "merchantId", "", Application.StartupPath + "\\bankinfos370.ini");
                    string merchantPwd = BankIniFileHelper.GetLocalSysParam("info", "merchantPwd", "", Application.StartupPath + "\\bankinfos370.ini");
                    string goodsName = BankIniFileHelper.GetLocalSysParam("info", "goodsName", "条码支付-测试", Application.StartupPath + "\\bankinfos370.ini");
                    string storeId = BankIniFileHelper.GetLocalSysParam("info", "storeId", "00", Application.StartupPath + "\\bankinfos370.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "KEY", "", Application.StartupPath + "\\bankinfos370.ini");
                    #endregion

                    YZF1PayInfo BodyValue = new YZF1PayInfo();

                    #region 参数配置
                    BodyValue.barcode = input.PayCode;//条码号
                    BodyValue.merchantPwd = merchantPwd; //商户密钥

                    // A Memo of "A/B/C" gives args[1] = "B" for both old-order fields and args[2]
                    // = "C" as the refund request number. Fewer than three parts throws
                    // IndexOutOfRangeException and a null Memo throws NullReferenceException; both
                    // end in the catch with code 2.
                    string[] args = input.Memo.Split(new char[] { '/' });//原orderno/查单所需交易号/退款请求号

                    BodyValue.oldOrderNo = args[1];//原始订单号
                    BodyValue.oldOrderReqNo = args[1];//原始订单请求号
                    BodyValue.refundReqNo = args[2];
                    BodyValue.refundReqDate = DateTime.Now.ToString("yyyyMMdd");
                    // transAmt is the value that the refund MAC and the transAmt form field use,
                    // sent in whole cents.
                    BodyValue.transAmt = Math.Abs(input.Amount); //订单金额
                    BodyValue.bgUrl = "";
                    BodyValue.goodsName = goodsName;//商品名称
                    BodyValue.orderAmt = Math.Abs(input.Amount); //订单金额
                    BodyValue.productAmt = Math.Abs(input.Amount); //商品金额
                    BodyValue.attachAmt = decimal.Zero; //附加金额
                    BodyValue.merchantId = merchantId; //商户代码
                    BodyValue.subMerchantId = ""; //子商户代码
                    BodyValue.channel = "05"; //渠道标识
                    BodyValue.busiType = "0000001"; //业务类型
                    BodyValue.orderDate = DateTime.Now.ToString("yyyyMMddHHmmss");//订单请求日期
                    BodyValue.storeId = storeId;//门店号
                    BodyValue.backUrl = "";//异步通知地址
                    BodyValue.ledgerDetail = ""; //分账明细
                    #endregion;

                    #region 计算mac
                    // The refund MAC is built like the reversal MAC but adds LEDGERDETAIL, always
                    // empty here, before the key. 12.34 signs as TRANSAMT=1234.
                    StringBuilder builder = new StringBuilder();
                    builder.Append("MERCHANTID=").Append(BodyValue.merchantId);
                    builder.Append("&MERCHANTPWD=").Append(BodyValue.merchantPwd);
                    builder.Append("&OLDORDERNO=").Append(BodyValue.oldOrderNo);
                    builder.Append("&OLDORDERREQNO=").Append(BodyValue.oldOrderReqNo);
                    builder.Append("&REFUNDREQNO=").Append(BodyValue.refundReqNo);
                    builder.Append("&REFUNDREQDATE=").Append(BodyValue.refundReqDate);
                    builder.Append("&TRANSAMT=").Append(Convert.ToInt32(BodyValue.transAmt * 100).ToString());
                    builder.Append("&LEDGERDETAIL=").Append(BodyValue.ledgerDetail);
                    builder.Append("&KEY=").Append(key);
                    BodyValue.mac = Common.EncryptionMD5(builder.ToString());
                    #endregion


                    #region 获取请求数据
                    StringBuilder param = new StringBuilder();
                    int count = 0;
                    // bgUrl and ledgerDetail are sent empty. merchantPwd is in the body, so the
                    // log line below masks it.
                    Dictionary<string, string> dicrefunq = new Dictionary<string, string> {
                                 {"merchantId", BodyValue.merchantId},//商户代码
                                 {"subMerchantId", ""},//子商户代码 
                                 {"merchantPwd", BodyValue.merchantPwd},//商户密码
                                 {"oldOrderNo",BodyValue.oldOrderNo},//原始订单号
                                 {"oldOrderReqNo",BodyValue.oldOrderReqNo},//原始订单请求号
                                 {"refundReqNo",BodyValue.refundReqNo},//退款请求号
                                 {"refundReqDate",BodyValue.refundReqDate},//退款请求日期
                                 {"transAmt", Convert.ToInt32(BodyValue.transAmt * 100).ToString()},//交易金额
                                 {"channel",BodyValue.channel },//渠道标识

                                 {"ledgerDetail",BodyValue.ledgerDetail},//分账明细
                                 {"mac", BodyValue.mac},//mac验签
                                 {"bgUrl",""}//异步地址
                             };
                    foreach (KeyValuePair<string, string> entry in dicrefunq)
                    {
                        if (count > 0)
                        {
                            param.Append("&");
                        }
                        param.AppendFormat("{0}={1}", entry.Key, entry.Value);
                        count++;
                    }
                    #endregion
                   
                    GLog.WriteLog("退款请求数据：" + HideSecret(param.ToString(), BodyValue.merchantPwd));
                    // An exception from this post or from the JSON parse goes straight to the
                    // catch with code 2.
                    string ret = HttpClient.Post(refundurl, param.ToString());
                    GLog.WriteLog("退款响应报文：" + ret);
                    YZF1ReturnPayInfo1 obj = JsonConvert.DeserializeObject<YZF1ReturnPayInfo1>(ret);
                    if (obj != null)
                    {
                        //判断请求后台返回的结果：SUCCESS 请求成功，
                        if (obj.success.ToLower() == "true")
                        {
                            // Success sends a fixed message, not the order/transaction pair that
                            // payment success sends.
                            callBackAction(1, "退款成功");
                            return;
                        }
                        else
                        {//退款失败
                            callBackAction(2, "退款失败，失败原因:" + obj.errorMsg);
                            return;
                        }
                    }
                    else
                    {//退款失败
                        // A null parse result is reported as a connection failure.
                        callBackAction(2, "退款失败，失败原因:未能连接到服务。");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    callBackAction(2, "退款失败！" + ex.Message);
                    GLog.WriteLog("执行[FrmWaitFlb370.RPay]时出错" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// 日志中隐藏商户密码
        /// </summary>
        private static string HideSecret(string text, string secret)
        {
            // A null or empty text or secret returns the text as is, so nothing is replaced when
            // no password is configured.
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(secret))
            {
                return text;
            }
            // Only the exact "merchantPwd=<secret>" pair is masked, at every place it occurs. With
            // secret "abc", "merchantPwd=abc&channel=05" becomes "merchantPwd=******&channel=05";
            // the mac field does not contain the password in readable form and is left alone.
            return text.Replace("merchantPwd=" + secret, "merchantPwd=******");
        }
    }
}
