/*
 * Runs four payment-gateway operations for the POS side: a polling status query and a refund
 * against one gateway, and scan-code purchases against two others. Each method checks its callback
 * and then starts its work on a delegate with BeginInvoke, so it returns at once and reports only
 * through callBackAction. Callback code 0 carries progress text, 1 carries a success id, and 2
 * carries failure text. Each operation reads its settings from an ini file beside the executable,
 * builds a signed or encrypted request, posts it through HttpClient and maps the reply to a
 * callback. The polling loops sleep between rounds and stop when the static Config.IsCancelPay
 * flag is set.
 */
using BankUtil;
using Newtonsoft.Json;
using EVMETOR.UnionPay.ICBCPay;
using EVMETOR.UnionPay.SwiftPass;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
namespace EVMETOR.UnionPay
{
	/// <summary>
	/// 对于P端支付，提供PayOperation供基础平台调用，以降低接口库内部方法被调用的概率。
	/// </summary>
    public partial class PayOperation
    {
		/// <summary>
		/// 通联间歇性异常轮询查询
		/// </summary>
		/// <param name="input"></param>
		/// <param name="callBackAction"></param>
		public static void allinpayquery(BankParm input, Act callBackAction)
		{
			// The null check runs on the caller's thread, so a missing callback throws to the
			// caller instead of being lost inside the background delegate.
			if (callBackAction == null)
			{
				throw new ArgumentNullException("callBackAction");
			}
			 // The delegate's string argument is ignored and no IAsyncResult is kept, so outcomes
			 // reach the caller only through callBackAction; exceptions inside are handled by the
			 // catch below.
			 new Action<string>((str) =>
			 {
				 try
				 {
					 callBackAction(0, "正在进行异常操作...");
					 // All settings come from the info section of bankinfos.ini next to the
					 // executable; only url has a non-empty default, and a non-empty queryurl
					 // replaces url plus /query further down.
					 string url = BankIniFileHelper.GetLocalSysParam("info", "url", "https://vsp.allinpay.com/apiweb/unitorder", Application.StartupPath + "\\bankinfos.ini");
					 string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfos.ini");
					 string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", Application.StartupPath + "\\bankinfos.ini");
					 string refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", Application.StartupPath + "\\bankinfos.ini");
					 string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\bankinfos.ini");
					 string signtype = BankIniFileHelper.GetLocalSysParam("info", "signtype", "", Application.StartupPath + "\\bankinfos.ini");
					 string appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", Application.StartupPath + "\\bankinfos.ini");
					 string cusid = BankIniFileHelper.GetLocalSysParam("info", "cusid", "", Application.StartupPath + "\\bankinfos.ini");
					 string device = BankIniFileHelper.GetLocalSysParam("info", "device", "", Application.StartupPath + "\\bankinfos.ini");
					 //orgid机构号：商户所属的机构ID（所属机构号由通联分配）
					 string orgid = BankIniFileHelper.GetLocalSysParam("info", "orgid", "", Application.StartupPath + "\\bankinfos.ini");

					 bank284PayParam param = new bank284PayParam();
					 param.appid = appid;
					 param.cusid = cusid;
					 param.device = device;
					 // The query identifies the order by the whole of input.Memo, unlike the
					 // refund, which splits Memo.
					 param.reqsn = input.Memo;

					 Dictionary<string, string> SParaTemp = new Dictionary<string, string>();
					 SParaTemp = new Dictionary<string, string>();
					 SParaTemp.Add("appid", param.appid);
					 SParaTemp.Add("cusid", param.cusid);
					 SParaTemp.Add("reqsn", param.reqsn);
					 SParaTemp.Add("randomstr", param.randomstr);
					 // With no signtype configured, the code falls back to MD5 and adds the
					 // merchant key to the signing set only; the key is never appended to the
					 // posted body, while signtype is sent in both branches.
					 if (!String.IsNullOrEmpty(signtype))
					 {
						 SParaTemp.Add("signtype", signtype);

					 }
					 else
					 {
						 SParaTemp.Add("signtype", "MD5");
						 SParaTemp.Add("key", key);
					 }
					 if (!String.IsNullOrEmpty(orgid))
					 {
						 SParaTemp.Add("orgid", orgid);

					 }
					 // The signature covers every pair gathered so far, so any field added to the
					 // body must also be added to SParaTemp before this call to keep the two in
					 // step.
					 param.sign = MD5Util.createSignbyrsa(SParaTemp);
					 SParaTemp.Add("sign", param.sign);
					 // The body is built by hand as a form string; with signtype empty it reads
					 // appid=...&cusid=...&reqsn=...&randomstr=...&signtype=MD5&sign=..., and
					 // orgid is appended last only when configured.
					 var sb = new StringBuilder();
					 sb.Append("appid=").Append(param.appid);
					 sb.Append("&cusid=").Append(param.cusid);
					 sb.Append("&reqsn=").Append(param.reqsn);
					 sb.Append("&randomstr=").Append(param.randomstr);
					 if (!String.IsNullOrEmpty(signtype))
					 {
						 sb.Append("&signtype=").Append(signtype);

					 }
					 else
					 {
						 sb.Append("&signtype=").Append("MD5");
					 }
					 sb.Append("&sign=").Append(param.sign);
					 if (!String.IsNullOrEmpty(orgid))
					 {
						 sb.Append("&orgid=").Append(orgid);
					 }
					 // exceptionnum only numbers rounds for the log; the first round posts at once
					 // and every later round first waits 3 seconds, so round 3 starts about 6
					 // seconds after round 1, plus request time.
					 long exceptionnum = 0;
					 do
					 {
						 if (exceptionnum != 0)
						 {
							 Thread.Sleep(3 * 1000);
						 }
						 GLog.WriteLog("需要进行第" + (exceptionnum + 1) + "次异常轮询，开始组装查询接口数据");
						 exceptionnum += 1;
						 // The target is recomputed each round from the same settings, so it does
						 // not change between rounds.
						 var URL = url + "/query";
						 if (!String.IsNullOrEmpty(queryurl))
						 {
							 URL = queryurl;
						 }
						 GLog.WriteLog("异常查询调用的接口地址：" + URL.ToString());
						 GLog.WriteLog("异常查询传入参数：" + sb.ToString());

						 string currenthttpstr = "";

						 // A transport failure throws out of the loop into the catch, which may
						 // restart the whole query.
						 currenthttpstr = HttpClient.Post(URL, sb.ToString());
						 GLog.WriteLog("异常查询传出参数" + currenthttpstr);
						 bank284RetInfo retinfo = HttpClient.DeserializeObject<bank284RetInfo>(currenthttpstr);
						 // Only a SUCCESS retcode reaches the status switch; any other retcode
						 // ends polling with a failure carrying errmsg.
						 if (retinfo.retcode == "SUCCESS")
						 {
							 switch (retinfo.trxstatus)
							 {

								 // 0000 ends polling with code 1 and the gateway trxid.
								 case "0000":
									 callBackAction(1, retinfo.trxid);
									 return;
								 // For 2000 and 2008, continue jumps to the while test, so a set
								 // Config.IsCancelPay stops the loop before the next sleep.
								 case "2000":
								 case "2008":
									 //任何交易的状态N天内不确定，都属于未知状态，需要发起查询，直到明确交易状态
									 //一般按交易链路N/2处理
									 //循环查询
									 callBackAction(0, "待支付!" + retinfo.errmsg);
									 continue;
								 // Any other trxstatus is final and is reported as a failure.
								 default:
									 callBackAction(2, "支付失败！" + retinfo.errmsg);
									 return;
							 }
						 }
						 else
						 {
							 callBackAction(2, "支付失败！" + retinfo.errmsg);
							 return;
						 }
					 }
					 //网络错误或其他可恢复错误须循环进行查询直到返回明确结果或者不再适合支付，判断依据：1.客户端上送交易超时的具体报文； 2.支付返回明确的交易状态；3.操作员中断交易；
					 while (!Config.IsCancelPay);
					 //如果轮询不成功则判断操作员是否取消付款
					 callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
					 // After a cancel, the caller gets a code 0 message followed by a code 2 with
					 // the same text, so both the progress display and the final result show it.
					 GLog.WriteLog("操作员取消交易.");
					 callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
				 }
				 catch (Exception ex)
				 {
					 // Errors whose message HttpClient.ContainsSpecMsg recognises are retried
					 // unless the operator cancelled: after 3 seconds the method calls itself,
					 // which reloads settings and starts a fresh delegate with the round counter
					 // back at zero, and this delegate returns.
					 if (HttpClient.ContainsSpecMsg(ex.Message) && !Config.IsCancelPay)
					 {
						 GLog.WriteLog("执行[FrmWaitFlb293.query]时出错!" + ex.Message + "继续异常查询！");
						 Thread.Sleep(3 * 1000);
						 allinpayquery(input, callBackAction);
						 return;
					 }
					 // Every other exception ends the query with code 2 and the exception message.
					 GLog.WriteLog("付款失败！" + ex.Message);
					 callBackAction(2, "失败！" + ex.Message);
					 GLog.WriteLog("执行[FrmWaitFlb293.query]时出错" + ex.Message);
				 }
			 }).BeginInvoke("", null, null);
		}
		/// <summary>
		/// 通联退款
		/// </summary>
		/// <param name="input">包含input.FlowNo=退款流水号 input.Memo = 原通联交易单号/...（至少三段）</param>
		/// <param name="callBackAction"></param>
		public static void allinpayRefund(BankParm input, Act callBackAction)
		{
			if (callBackAction == null)
			{
				throw new ArgumentNullException("callBackAction");
			}
			 new Action<string>((str) =>
			 {
				 try
				 {
					 string trxid = string.Empty;
					 //退款调用这里Memo：原支付交易订单号/原支付订单日期/支付系统码/原交易流水号/支付时产生的POSID/支付柜台号/,交易时产生的 通联交易单号/交易时的selfformid
					 string[] memolist = input.Memo.Split('/');
					 if (memolist.Length >= 3)
					 {
						 trxid = memolist[0];
					 }
					 else
					 {
						 callBackAction(2, "退款信息有误！");
						 return;
					 }
					 callBackAction(0, "正在进行退款操作...");
					 // Settings are read from bankinfos.ini in the same way as for the query.
					 string url = BankIniFileHelper.GetLocalSysParam("info", "url", "https://vsp.allinpay.com/apiweb/unitorder", Application.StartupPath + "\\bankinfos.ini");
					 string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfos.ini");
					 string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", Application.StartupPath + "\\bankinfos.ini");
					 string refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", Application.StartupPath + "\\bankinfos.ini");
					 string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\bankinfos.ini");
					 string signtype = BankIniFileHelper.GetLocalSysParam("info", "signtype", "", Application.StartupPath + "\\bankinfos.ini");
					 string appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", Application.StartupPath + "\\bankinfos.ini");
					 string cusid = BankIniFileHelper.GetLocalSysParam("info", "cusid", "", Application.StartupPath + "\\bankinfos.ini");
					 string device = BankIniFileHelper.GetLocalSysParam("info", "device", "", Application.StartupPath + "\\bankinfos.ini");
					 //orgid机构号：商户所属的机构ID（所属机构号由通联分配）
					 string orgid = BankIniFileHelper.GetLocalSysParam("info", "orgid", "", Application.StartupPath + "\\bankinfos.ini");


					 bank284RefParam param = new bank284RefParam();
					 param.appid = appid;
					 param.cusid = cusid;
					 param.device = device;
					 // The refund's flow number serves as both reqsn and randomstr, so a repeated
					 // FlowNo repeats both values.
					 param.reqsn = input.FlowNo;
					 // The amount is sent in the smallest currency unit as an integer string: an
					 // Amount of 12.34 becomes 1234.
					 param.trxamt = Convert.ToInt32(input.Amount * 100).ToString();
					 param.randomstr = input.FlowNo;

					 Dictionary<string, string> SParaTemp = new Dictionary<string, string>();
					 SParaTemp.Add("appid", param.appid);
					 SParaTemp.Add("cusid", param.cusid);
					 SParaTemp.Add("trxamt", param.trxamt);
					 SParaTemp.Add("reqsn", param.reqsn);
					 SParaTemp.Add("oldtrxid", trxid);
					 // remark joins PosID and OperID with a pipe, and the same text is both signed
					 // and sent.
					 SParaTemp.Add("remark", input.PosID + "|" + input.OperID);
					 SParaTemp.Add("randomstr", param.randomstr);
				 
					 // The signing rule matches the query's: the key joins the signing set only
					 // when signtype is empty, and never the body.
					 if (!String.IsNullOrEmpty(signtype))
					 {
						 SParaTemp.Add("signtype", signtype);

					 }
					 else
					 {
						 SParaTemp.Add("signtype", "MD5");
						 SParaTemp.Add("key", key);
					 }
					 if (!String.IsNullOrEmpty(orgid))
					 {
						 SParaTemp.Add("orgid", orgid);

					 }
					 param.sign = MD5Util.createSignbyrsa(SParaTemp);
					 SParaTemp.Add("sign", param.sign);
					 // The body lists the signed fields, then sign, then orgid when it is
					 // configured.
					 var sb = new StringBuilder();
					 sb.Append("appid=").Append(param.appid);
					 sb.Append("&cusid=").Append(param.cusid);
					 sb.Append("&trxamt=").Append(param.trxamt);
					 sb.Append("&reqsn=").Append(param.reqsn);
					 sb.Append("&oldtrxid=").Append(trxid);
					 sb.Append("&remark=").Append(input.PosID + "|" + input.OperID);
					 sb.Append("&randomstr=").Append(param.randomstr);
					 if (!String.IsNullOrEmpty(signtype))
					 {
						 sb.Append("&signtype=").Append(signtype);

					 }
					 else
					 {
						 sb.Append("&signtype=").Append("MD5");
					 }
					 sb.Append("&sign=").Append(param.sign);
					 if (!String.IsNullOrEmpty(orgid))
					 {
						 sb.Append("&orgid=").Append(orgid);
					 }
					 // A non-empty refundurl replaces url plus /refund.
					 var URL = url + "/refund";
					 if (!String.IsNullOrEmpty(refundurl))
					 {
						 URL = refundurl;
					 }
					 GLog.WriteLog("调用的接口地址：" + URL.ToString());
					 GLog.WriteLog("传入参数：" + sb.ToString());
					
					 // The refund is posted once with no retry; a transport error goes straight to
					 // the catch as a failure.
					 string returninfo = HttpClient.Post(URL, sb.ToString());
					 bank284RetInfo retinfo = HttpClient.DeserializeObject<bank284RetInfo>(returninfo);
					 GLog.WriteLog("传出参数" + returninfo);
					 if (retinfo.retcode == "SUCCESS")
					 {
						 switch (retinfo.trxstatus)
						 {
							 
							 // 0000 reports success with the refund's trxid.
							 case "0000":
								 callBackAction(1, retinfo.trxid);
								 return;
							 // For 2000 and 2008, a progress message is sent and the switch
							 // breaks, so the delegate ends with that code 0 as its last callback
							 // and makes no query here.
							 case "2000":
							 case "2008":
								 //任何交易的状态N天内不确定，都属于未知状态，需要发起查询，直到明确交易状态
								 //一般按交易链路N/2处理
								 callBackAction(0, "待支付!" + retinfo.errmsg);
								 break;
							 // Other statuses are failures carrying errmsg.
							 default:
								 callBackAction(2, "退款失败！" + retinfo.errmsg);

								 return;

						 }
					 }
					 else
					 {
						 // A non-SUCCESS retcode reports retmsg rather than errmsg.
						 callBackAction(2, "失败！" + retinfo.retmsg);
						 GLog.WriteLog("付款失败！" + retinfo.retmsg);
					 }
				 }
				 catch (Exception ex)
				 {
					
					 // Any exception, including a malformed Memo or a failed post, ends as code 2.
					 GLog.WriteLog("执行[FrmWaitFlb293.Refund]时出错," + ex.Message);
					 callBackAction(2, "失败！" + ex.Message);
				 }
			 }).BeginInvoke("", null, null);
		}
		/// <summary>
		/// 浦发银行扫码消费
		/// </summary>
		/// <param name="callBackAction">CallBack(传入委托函数)</param>
		public static void PFConsumption(string payCode, BankParm input, Act callBackAction)
		{
			if (callBackAction == null)
			{
				throw new ArgumentNullException("callBackAction");
			}
			 new Action<object>((obj) =>
			 {
				 try
				 {
				
					 // dicbank holds the JSON body and dicHttp holds the two request headers; the
					 // polling loop reuses dicHttp and overwrites both headers each round.
					 Dictionary<string, string> dicbank = new Dictionary<string, string>();
					 Dictionary<string, string> dicHttp = new Dictionary<string, string>();
					 string prblmno = "";
					 string payUrl = "";
					 string queryUrl = "";
					 string result = "";//返回二维码信息
					 string terminalNo = "";
					 string spdbmrchno = "";
					 string cmdtyDsc = "";
					 string clientid = "";
					
					 string clientsecret = "";
					 // Every setting comes from PFbankinfos.ini. If the file is absent, the
					 // purchase fails with code 2 before anything is sent; empty values in a
					 // present file are not checked.
					 if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\PFbankinfos.ini"))
					 {
						 payUrl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\PFbankinfos.ini");
						 queryUrl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", Application.StartupPath + "\\PFbankinfos.ini");
						 terminalNo = BankIniFileHelper.GetLocalSysParam("info", "terminalNo", "", Application.StartupPath + "\\PFbankinfos.ini");
						 spdbmrchno = BankIniFileHelper.GetLocalSysParam("info", "spdbMrchNo", "", Application.StartupPath + "\\PFbankinfos.ini");
						 prblmno = BankIniFileHelper.GetLocalSysParam("info", "prblmNo", "", Application.StartupPath + "\\PFbankinfos.ini");
						 cmdtyDsc = BankIniFileHelper.GetLocalSysParam("info", "cmdtyDsc", "示例支付-订单", Application.StartupPath + "\\PFbankinfos.ini");
						 clientid = BankIniFileHelper.GetLocalSysParam("info", "CLIENTID", "", Application.StartupPath + "\\PFbankinfos.ini");
						 clientsecret = BankIniFileHelper.GetLocalSysParam("info", "CLIENTSECRET", "", Application.StartupPath + "\\PFbankinfos.ini");
					 }
					 else
					 {
						 result = "无接口配置文件PFbankinfos.ini!";

						 callBackAction(2, result);
						 return;
					 }
					 //商户订单号
					 var now = DateTime.Now;
					 // The merchant order number is spdbMrchNo, then terminalNo, then a 17-digit
					 // yyyyMMddHHmmssfff time, then five random digits. For example, merchant M1,
					 // terminal T1 and draws 3,0,7,1,8 give M1T1 followed by the time and 30718.
					 string timestamp = now.ToString("yyyyMMddHHmmssfff");//当前时间
					 string frmrMrchOrdrNo = "";
					 string m = string.Empty;
					 var dm = new Random();//设置种子，不设置默认时间
					 while (m.Length < 5)
					 {
						 m += dm.Next(9);//生成0~8之间的随机数
					 }
					 frmrMrchOrdrNo = spdbmrchno + terminalNo + timestamp + m; 
					 //开始支付
					 dicbank["terminalNo"] = terminalNo;
					 dicbank["cmdtyDsc"] = cmdtyDsc;
					 // tranAmt always has two decimals, so an Amount of 5 is sent as 5.00.
					 dicbank["tranAmt"] = input.Amount.ToString("0.00");
					 dicbank["mrchlInfmAdr"] = "http://www.baidu.com";
					 dicbank["spdbMrchNo"] = spdbmrchno;
					 dicbank["prblmNo"] = prblmno;
					 dicbank["authrCd"] = payCode;
					 dicbank["tranType"] = "OF";
					 // A pay code starting with 62 switches tranType from OF to UA. A pay code
					 // shorter than two characters makes Substring throw, which the catch reports
					 // as a failure.
					 if (payCode.Substring(0,2)=="62")
					 {
						 dicbank["tranType"] = "UA";
					 }
					 dicbank["frmrMrchOrdrNo"] = frmrMrchOrdrNo;
					 GLog.WriteLog("开始交易：");
					
					 // The body is serialised once, and that exact text is both signed with
					 // clientsecret and sent, so it must not be re-serialised after signing.
					 string text = HttpClient.SerializeObject(dicbank);
					 string signature = IcbcSignature.Sign(text, clientsecret);
					 dicHttp["X-SPDB-Client-ID"] = clientid;
					 dicHttp["X-SPDB-SIGNATURE"] = signature;

					 GLog.WriteLog("支付接口传入报文头X-SPDB-Client-ID：" + clientid);
					 GLog.WriteLog("支付接口传入报文头X-SPDB-SIGNATURE：" + signature);
					 GLog.WriteLog("支付接口传入报文体：" + text);
					 // This is one synchronous post; a transport failure throws to the catch,
					 // which reports a failure without querying.
					 string httpresult = HttpClient.SendData_Ex(payUrl + "?Content-Type=application/json", text, dicHttp, "application/json;charset=utf-8", "application/json;charset=utf-8", true, 30*1000, 60*1000);
					 GLog.WriteLog("支付接口返回结果" + httpresult);
					 PFretinforeject reject = HttpClient.DeserializeObject<PFretinforeject>(httpresult.ToString());
					 // statusCode 0000 or 1000 lets ordrSt decide the outcome; any other
					 // statusCode fails with statusMsg.
					 if (reject.statusCode=="0000" || reject.statusCode == "1000")
					 {
						 // Success returns the local order number and the gateway's tranOrdrNo
						 // joined by a slash.
						 if (reject.ordrSt == "00")
						 {
							 //交易成功
							 callBackAction(1, frmrMrchOrdrNo + "/" + reject.tranOrdrNo);
						 }
						 else if (reject.ordrSt == "09"|| reject.ordrSt =="99")
						 {
							 //未知状态，循环查询
							 long exceptionnum = 1;
							 // Polling starts only for ordrSt 09 or 99; the first round queries at
							 // once and later rounds wait 3 seconds.
							 do
							 {
								 if (exceptionnum != 1)
								 {
									 Thread.Sleep(3 * 1000);
								 }
								 callBackAction(0, "发起交易状态查询");
								 GLog.WriteLog("第" + exceptionnum + "次轮询请求数据：\r\n");
								 exceptionnum += 1;
								 // Each query names the order by the tranOrdrNo and tranDate from
								 // the first reply, plus the merchant number.
								 Dictionary<string, string> Query = new Dictionary<string, string>();
								 Query["tranOrdrNo"] = reject.tranOrdrNo;
								 Query["tranDate"] = reject.tranDate;
								 Query["spdbMrchNo"] = spdbmrchno;
								 string querytext = HttpClient.SerializeObject(Query);
								 // Every round signs its own query JSON and overwrites the
								 // signature header, so the header always matches the body being
								 // sent.
								 string querysignature = IcbcSignature.Sign(querytext, clientsecret);
								 dicHttp["X-SPDB-Client-ID"] = clientid;
								 dicHttp["X-SPDB-SIGNATURE"] = querysignature;
								 GLog.WriteLog("查询接口传入报文头X-SPDB-Client-ID：" + clientid);
								 GLog.WriteLog("查询接口传入报文头X-SPDB-SIGNATURE：" + querysignature);
								 GLog.WriteLog("查询接口传入报文体：" + querytext);
								 string queryresult = HttpClient.SendData_Ex(queryUrl + "?Content-Type=application/json", querytext, dicHttp, "application/json", "application/json", true, 30 * 1000, 60 * 1000);
								 GLog.WriteLog("查询接口返回结果" + queryresult);
								 PFretinforeject queryreject = HttpClient.DeserializeObject<PFretinforeject>(queryresult.ToString());
								 
								 if (queryreject.statusCode=="0000"||queryreject.statusCode == "1000")
								 {
									 // Success during polling reports the same order pair as the
									 // direct path, built from the first reply's tranOrdrNo.
									 if (queryreject.ordrSt == "00")
									 {
										 //交易成功
										 callBackAction(1, frmrMrchOrdrNo + "/" + reject.tranOrdrNo);
										 return;
									 }
									 else if(queryreject.ordrSt == "09"|| queryreject.ordrSt == "99")
									 {
										 //循环继续查询
										 callBackAction(0, "交易支付中...");
										 // continue goes to the while test, so cancelling stops
										 // polling before the next sleep.
										 continue;
									 }
									 else
									 {
										 // Any other ordrSt, or a statusCode other than 0000 and
										 // 1000, ends polling with errInfo.
										 callBackAction(2, queryreject.errInfo);
										 return;
									 }
								 }
								 else
								 {
									 callBackAction(2, queryreject.errInfo);
									 return;
								 }
							 }
							 //循环查询结果
							 while (!Config.IsCancelPay);
							 //如果已经关闭了查询则退出触发
							 GLog.WriteLog("关闭了查询,请取消付款");
							 // This is reached only when Config.IsCancelPay ends the loop, and the
							 // caller is told to have the payment cancelled.
							 callBackAction(2, "关闭了查询,请取消付款"); 
						 }
						 else
						 {
							 callBackAction(2, reject.errInfo);
							 return;
						 }
						
					 }
					 else
					 {
						 callBackAction(2, reject.statusMsg);
						 return;
					 }
					
					
				 }
				 catch (Exception ex)
				 {
					
					 // Any exception, including a failed query post during polling, ends the
					 // purchase with code 2; this method has no retry branch.
					 GLog.WriteLog("消费交易失败：" + ex.Message);
					 callBackAction(2, "消费交易失败：" + ex.Message);

				 }
				
			 }).BeginInvoke("", null, null);
		}
		/// <summary>
		/// 建设银行扫码接口
		/// </summary>
		/// <param name="callBackAction"></param>
		public static void YLJHPay(string payCode, BankParm input, Act callBackAction)
		{
			if (callBackAction == null)
			{
				throw new ArgumentNullException("callBackAction");
			}
			new Action<string>((str) =>
			{
				try
				{
					

					GLog.WriteLog("开始组装支付接口数据！");
					string sysid = "";
					string key = "";
					string payUrl = "";
					string bankcode = "";
					string posid = "";
					string result = "";
					// All five settings from bankinfos310.ini must be non-empty; a missing file or
					// any empty setting fails with its own message before any request is sent.
					if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\bankinfos310.ini"))
					{
						sysid = BankIniFileHelper.GetLocalSysParam("info", "sysid", "", Application.StartupPath + "\\bankinfos310.ini");
						key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\bankinfos310.ini");
						payUrl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfos310.ini");
						bankcode = BankIniFileHelper.GetLocalSysParam("info", "bankcode", "", Application.StartupPath + "\\bankinfos310.ini");
						posid = BankIniFileHelper.GetLocalSysParam("info", "posid", "", Application.StartupPath + "\\bankinfos310.ini");
						if (string.IsNullOrEmpty(sysid))
						{
							result = "接口配置文件bankinfos310.ini未配置商户编号sysid!";
							GLog.WriteLog("消费交易失败：" + result);
							callBackAction(2, "消费交易失败：" + result);
							return;
						}
						if (string.IsNullOrEmpty(key))
						{
							result = "接口配置文件bankinfos310.ini未配置商户密钥key!";
							GLog.WriteLog("消费交易失败：" + result);
							callBackAction(2, "消费交易失败：" + result);
							return;
						}
						if (string.IsNullOrEmpty(payUrl))
						{
							result = "接口配置文件bankinfos310.ini未配置支付网络地址payurl!";
							GLog.WriteLog("消费交易失败：" + result);
							callBackAction(2, "消费交易失败：" + result);
							return;
						}
						if (string.IsNullOrEmpty(posid))
						{
							result = "接口配置文件bankinfos310.ini未配置支付柜台代码posid!";
							GLog.WriteLog("消费交易失败：" + result);
							callBackAction(2, "消费交易失败：" + result);
							return;
						}
						if (string.IsNullOrEmpty(bankcode))
						{
							result = "接口配置文件bankinfos310.ini未配置支付分行代码bankcode!";
							GLog.WriteLog("消费交易失败：" + result);
							callBackAction(2, "消费交易失败：" + result);
							return;
						}
					}
					else
					{
						result = "无接口配置文件bankinfos310.ini!";
						GLog.WriteLog("消费交易失败：" + result);
						callBackAction(2, "消费交易失败：" + result);
						return;
					}

					//商户订单号
					string timestamp = DateTime.Now.Year.ToString().Substring(2, 2) +
																	DateTime.Now.Month.ToString().PadLeft(2, '0') +
																	DateTime.Now.Day.ToString().PadLeft(2, '0');
					// timestamp is built as yyMMddHHmmss from separate DateTime.Now reads, with
					// each part zero-padded; for example, hour 9 gives 09.
					timestamp = timestamp +
						 DateTime.Now.Hour.ToString().PadLeft(2, '0') +
						 DateTime.Now.Minute.ToString().PadLeft(2, '0') +
						 DateTime.Now.Second.ToString().PadLeft(2, '0');
					 
					// The plain request is a form string with TXCODE PAY100, carrying ORDERID from
					// input.Memo, the scanned payCode, and Amount in its default ToString form.
					StringBuilder par = new StringBuilder();
					string ordernum = "";
					ordernum = input.Memo;
					par.Append("MERFLAG=").Append("1");
					par.Append("&MERCHANTID=").Append(sysid);
					par.Append("&POSID=").Append(posid);
					par.Append("&BRANCHID=").Append(bankcode);
					par.Append("&ORDERID=").Append(ordernum);
					par.Append("&QRCODE=").Append(payCode);
					par.Append("&AMOUNT=").Append(input.Amount.ToString());
					par.Append("&TXCODE=").Append("PAY100");
					// The whole plain request is DES-encrypted with the first eight characters of
					// key; a key shorter than eight characters throws and ends in the catch.
					string ccbParam = KB_CCB_DES.EncryptString(par.ToString(), key.Substring(0, 8));
					GLog.WriteLog("交易请求内容:" + par.ToString());
					StringBuilder content = new StringBuilder();
					int i = 0;
					// The outer form carries MERCHANTID, POSID and BRANCHID in clear beside the
					// encrypted ccbParam; the counter i puts & before every pair except the first.
					Dictionary<string, string> Parammap = new Dictionary<string, string>();
					Parammap.Add("MERCHANTID", sysid);
					Parammap.Add("POSID", posid);
					Parammap.Add("BRANCHID", bankcode);
					Parammap.Add("ccbParam", ccbParam);
					foreach (KeyValuePair<string, string> pair in Parammap)
					{
						if (i > 0)
						{
							content.Append("&");
						}
						content.AppendFormat("{0}={1}", pair.Key, pair.Value);
						i++;
					}
					string resultHttp = HttpClient.Post(payUrl, content.ToString());
					// When payUrl contains postdata/postpay, the reply is a JSON string whose
					// content is unwrapped before parsing.
					if (payUrl.Contains("postdata/postpay"))
					{
						resultHttp = HttpClient.DeserializeObject<string>(resultHttp);
					}
					GLog.WriteLog("交易返回内容:" + resultHttp.ToString());
					//系统升级中，请用建行app手动扫码
					if (resultHttp.TrimStart().StartsWith("<!DOCTYPE", StringComparison.Ordinal))
					{
						// A reply that starts with an HTML doctype is treated as a failure instead
						// of being parsed as JSON.
						result = "交易失败：验签失败,请联系示例研发!";
						GLog.WriteLog(result);
						callBackAction(2, result);
						return;
					}
					YLJHReturnPayInfo payInfo = HttpClient.DeserializeObject<YLJHReturnPayInfo>(resultHttp.ToString());
					// RESULT Y is success with ORDERID, N is failure with ERRCODE and ERRMSG, and
					// any other non-null RESULT starts polling; a null reply or null RESULT falls
					// through to the no-return-info failure.
					if (payInfo != null)
					{
						if (payInfo.RESULT != null)
						{
							if (payInfo.RESULT == "Y")
							{
								callBackAction(1, payInfo.ORDERID);
								return;
							}
							else if (payInfo.RESULT == "N")
							{
								result = payInfo.ERRCODE + payInfo.ERRMSG;
								GLog.WriteLog("交易失败" + result);
								callBackAction(2, "交易失败" + result);
								return;
							}
							else
							{
								callBackAction(0, "发起交易状态查询");
								//循环查询
								long exceptionnum = 1;
								// The loop has no bound of its own. It ends only on a Y or N
								// result, an HTML reply, an exception, or Config.IsCancelPay,
								// which is checked at the top of each round before any request.
								do
								{
									if (Config.IsCancelPay)
									{
										GLog.WriteLog("操作员关闭了查询界面,请让用户取消付款");
										callBackAction(2, "操作员关闭了查询界面,请让用户取消付款");
										return;
									}
									GLog.WriteLog("第" + exceptionnum + "次轮询请求数据：\r");
									timestamp = DateTime.Now.Year.ToString().Substring(2, 2) +
																	DateTime.Now.Month.ToString().PadLeft(2, '0') +
																	DateTime.Now.Day.ToString().PadLeft(2, '0');
									timestamp = timestamp +
										 DateTime.Now.Hour.ToString().PadLeft(2, '0') +
										 DateTime.Now.Minute.ToString().PadLeft(2, '0') +
										 DateTime.Now.Second.ToString().PadLeft(2, '0');
									StringBuilder parQuery = new StringBuilder();
									string m = string.Empty;
									var dm = new Random();//设置种子，不设置默认时间
									while (m.Length < 6)
									{
										m += dm.Next(9);//生成0~8之间的随机数
									}
									string cheknum = "JALVINO" + sysid.Substring(0, 6) + timestamp + m;
									// The query reuses the same order number and credentials with
									// TXCODE PAY101 and QRYTIME 1, and takes QRCODE from
									// input.PayCode rather than the payCode argument.
									parQuery.Append("MERFLAG=").Append("1");
									parQuery.Append("&MERCHANTID=").Append(sysid);
									parQuery.Append("&POSID=").Append(posid);
									parQuery.Append("&BRANCHID=").Append(bankcode);
									parQuery.Append("&ORDERID=").Append(ordernum);
									parQuery.Append("&QRYTIME=").Append(1);
									parQuery.Append("&QRCODE=").Append(input.PayCode);
									parQuery.Append("&TXCODE=").Append("PAY101");
									exceptionnum += 1;
									// Encryption and the outer form follow the same steps as for
									// the payment request.
									string ccbParamQuery = KB_CCB_DES.EncryptString(parQuery.ToString(), key.Substring(0, 8));
									GLog.WriteLog("查询请求内容:" + parQuery.ToString());
									StringBuilder contentquery = new StringBuilder();
									int j = 0;
									Dictionary<string, string> Parammapquery = new Dictionary<string, string>();
									Parammapquery.Add("MERCHANTID", sysid);
									Parammapquery.Add("POSID", posid);
									Parammapquery.Add("BRANCHID", bankcode);
									Parammapquery.Add("ccbParam", ccbParamQuery);
									foreach (KeyValuePair<string, string> pair in Parammapquery)
									{
										if (j > 0)
										{
											contentquery.Append("&");
										}
										contentquery.AppendFormat("{0}={1}", pair.Key, pair.Value);
										j++;
									}
									string resultHttpquery = HttpClient.Post(payUrl, contentquery.ToString());
									if (payUrl.Contains("postdata/postpay"))
									{
										resultHttpquery = HttpClient.DeserializeObject<string>(resultHttpquery);
									}
									GLog.WriteLog("查询返回内容:" + resultHttpquery.ToString());
									//系统升级中，请用建行app手动扫码
									if (resultHttpquery.TrimStart().StartsWith("<!DOCTYPE", StringComparison.Ordinal))
									{
										result = "交易失败：验签失败,请联系示例研发!";
										GLog.WriteLog(result);
										callBackAction(2, result);
										return;
									}
									YLJHqueryPayInfo queryInfo = HttpClient.DeserializeObject<YLJHqueryPayInfo>(resultHttpquery.ToString());
									if (queryInfo != null)
									{
										if (queryInfo.RESULT != null)
										{
											if (queryInfo.RESULT == "Y")
											{
												callBackAction(1, queryInfo.ORDERID);
												return;
											}
											else if (queryInfo.RESULT == "N")
											{
												result = "交易失败" + queryInfo.ERRCODE + queryInfo.ERRMSG;
												GLog.WriteLog(result);
												callBackAction(2, result);
												return;
											}
											else
											{
												// A pending result waits WAITTIME seconds when the
												// reply gives one (for example, 5 waits 5000 ms) and
												// 3 seconds otherwise; a non-numeric WAITTIME throws
												// into the catch.
												if (!String.IsNullOrEmpty(queryInfo.WAITTIME))
												{
													System.Threading.Thread.Sleep(Int32.Parse(queryInfo.WAITTIME) * 1000);
												}
												else
												{
													System.Threading.Thread.Sleep(3 * 1000);
												}
												
											}
										}
									}

								}
								//网络错误或其他可恢复错误须循环进行查询直到返回明确结果或者不再适合支付，判断依据：1.客户端上送交易超时的具体报文； 2.支付返回明确的交易状态；3.操作员中断交易；
								while (true);

							}
						}
					}
					GLog.WriteLog("交易失败：无返回信息!");
					callBackAction(2, "交易失败：无返回信息!");
				}
				catch (Exception ex)
				{
					// For errors recognised by HttpClient.ContainsSpecMsg, the code waits 2
					// seconds and passes the same payCode, input and callback to YLJHQPay, and
					// this delegate ends without a callback of its own; other errors end with code
					// 2.
					if (HttpClient.ContainsSpecMsg(ex.Message))
					{
						GLog.WriteLog("执行[FrmWaitFlb310.Pay]时出错!" + ex.Message + "转入异常查询！");
						Thread.Sleep(2000);
						YLJHQPay(payCode, input, callBackAction);
					}
					else
					{
						callBackAction(2, "付款失败！" + ex.Message);
						GLog.WriteLog("执行[FrmWaitFlb310.Pay]时出错" + ex.Message);
					}
				}
			}).BeginInvoke("", null, null);
		}
	}
}
