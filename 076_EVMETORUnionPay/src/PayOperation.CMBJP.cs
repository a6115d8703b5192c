/*
 * Runs payments, payment queries and refunds against two bank gateways as background work that
 * reports progress through a callback. Each public method checks the callback on the caller's
 * thread, then starts the real work with BeginInvoke and returns at once. The three
 * bankinfos421.ini operations sign a JSON data body with HmacSHA256_2, wrap it with version,
 * accessKey and signature, and post it with HttpReqJson. They then poll a query endpoint every
 * three seconds until a final status arrives or Config.IsCancelPay is set. CCBPay sends MD5-signed
 * key/value requests over raw TCP and reads each reply with ReadJsonReply. Every callback status
 * is 0 for progress text, 1 for success with a result string, or 2 for failure with a message.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
	public partial class PayOperation
	{
		/// <summary>
		/// Reads up to 1024 bytes at a time and adds them to a growing buffer. After each read it
		/// tries to parse the whole buffer as JSON and returns the text as soon as it parses,
		/// without waiting for the peer to close. For example, a 1500-byte reply that arrives in
		/// two reads fails to parse after the first 1024 bytes and succeeds after the second. If
		/// Read returns 0 first, whatever has built up is returned, so the result can be empty or
		/// partial.
		/// </summary>
		private static string ReadJsonReply(NetworkStream stream)
		{
			byte[] buffer = new byte[1024];
			System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
			while (true)
			{
				// Read blocks until data arrives. The caller's ReadTimeout applies to each call
				// separately, so a peer that goes silent for that long makes Read throw rather
				// than return.
				int count = stream.Read(buffer, 0, buffer.Length);
				if (count <= 0)
				{
					break;
				}
				memoryStream.Write(buffer, 0, count);
				// Decoding the whole buffer, rather than only the latest chunk, rejoins a
				// multibyte UTF-8 character that was split across two reads.
				string reply = Encoding.GetEncoding("UTF-8").GetString(memoryStream.ToArray());
				try
				{
					// A JsonException here only means the reply is still incomplete, so the catch
					// below is empty and the loop reads again.
					JToken.Parse(reply);
					return reply;
				}
				catch (JsonException)
				{
				}
			}
			return Encoding.GetEncoding("UTF-8").GetString(memoryStream.ToArray());
		}
		/// <summary>
		/// Reads Amount, FlowNo and PayCode from input. It submits the payment, then polls the
		/// query endpoint with FlowNo as outOrderCode. On success the callback gets
		/// "FlowNo/channelOrderCode". CMBJPRefund later takes the part after '/' of its own Memo as
		/// the original order code.
		/// </summary>
		public static void CMBJPPay(BankParm input, Act callBackAction)
		{
			// The null check runs before the work is queued. Every path inside the worker calls
			// the callback, so a null would fail only on the background thread.
			if (callBackAction == null)
			{
				throw new ArgumentNullException("callBackAction");
			}
			// EndInvoke is never called on this delegate, so the outer try/catch is what turns an
			// escaping exception into a status 2 callback instead of an unobserved failure.
			new Action<string>(delegate(string str)
			{
				try
				{
					GLog.WriteLog("交易开始:");
					// All eight settings come from section info of bankinfos421.ini in the
					// application's startup folder. Each read passes an empty default.
					string signKey = BankIniFileHelper.GetLocalSysParam("info", "signKey", "", Application.StartupPath + "\\bankinfos421.ini");
					string accessKey = BankIniFileHelper.GetLocalSysParam("info", "accessKey", "", Application.StartupPath + "\\bankinfos421.ini");
					string payUrl = BankIniFileHelper.GetLocalSysParam("info", "payUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string queryUrl = BankIniFileHelper.GetLocalSysParam("info", "queryUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string refundUrl = BankIniFileHelper.GetLocalSysParam("info", "refundUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string refundQueryUrl = BankIniFileHelper.GetLocalSysParam("info", "refqueryUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string mer = BankIniFileHelper.GetLocalSysParam("info", "mer", "", Application.StartupPath + "\\bankinfos421.ini");
					string payAccountCode = BankIniFileHelper.GetLocalSysParam("info", "payAccountCode", "", Application.StartupPath + "\\bankinfos421.ini");
					GLog.WriteLog("交易开始");
					// The settings are checked in a fixed order. The first empty one reports
					// status 2 and the work ends without any request being sent.
					if (string.IsNullOrEmpty(payUrl))
					{
						callBackAction(2, "付款失败，支付接口URL地址为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，支付接口URL地址为空，请检查配置文件bankinfos421.ini");
					}
					else if (string.IsNullOrEmpty(queryUrl))
					{
						callBackAction.Invoke(2, "付款失败，查询接口URL地址为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，查询接口URL地址为空，请检查配置文件bankinfos421.ini");
					}
					else if (string.IsNullOrEmpty(refundUrl))
					{
						callBackAction.Invoke(2, "付款失败，退款接口URL地址为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，退款接口URL地址为空，请检查配置文件bankinfos421.ini");
					}
					else if (string.IsNullOrEmpty(refundQueryUrl))
					{
						callBackAction.Invoke(2, "付款失败，退款查询接口URL地址为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，退款查询接口URL地址为空，请检查配置文件bankinfos421.ini");
					}
					else if (string.IsNullOrEmpty(accessKey))
					{
						callBackAction.Invoke(2, "付款失败，accessKey为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，accessKey为空，请检查配置文件bankinfos421.ini");
					}
					else if (string.IsNullOrEmpty(signKey))
					{
						callBackAction.Invoke(2, "付款失败，签名signKey为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，签名signKey为空，请检查配置文件bankinfos421.ini");
					}
					else if (string.IsNullOrEmpty(mer))
					{
						callBackAction.Invoke(2, "付款失败，mer为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，mer为空，请检查配置文件bankinfos421.ini");
					}
					else if (string.IsNullOrEmpty(payAccountCode))
					{
						callBackAction.Invoke(2, "付款失败，payAccountCode为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，payAccountCode为空，请检查配置文件bankinfos421.ini");
					}
					else
					{
						// money and authCode are filled only for the payment request. timeout is
						// sent as the literal text "1m".
						basedata421 payData = new basedata421();
						payData.money = input.Amount;
						payData.outOrderCode = input.FlowNo;
						payData.mer = mer;
						payData.payAccountCode = payAccountCode;
						payData.authCode = input.PayCode;
						payData.timeout = "1m";
						// The signature is computed over this exact serialized string, and the
						// same string is placed in data. Changing how payData is serialized
						// changes what gets signed, and the two must stay identical.
						string payDataJson = HttpClient.SerializeObject(payData);
						string payDataToSign = payDataJson.ToString();
						string paySignature = AlipaySignature.HmacSHA256_2(payDataToSign, signKey);
						baseparm421 payParm = new baseparm421();
						payParm.version = "0.1";
						payParm.accessKey = accessKey;
						payParm.signature = paySignature;
						payParm.data = payDataJson;
						string payRequest = HttpClient.SerializeObject(payParm);
						GLog.WriteLog("请求接口地址：" + payUrl);
						GLog.WriteLog("请求报文：" + payRequest.ToString());
						string response = HttpClient.HttpReqJson(payUrl, payRequest, 60);
						GLog.WriteLog("响应报文：" + response);
						// An empty response ends the payment as failed. No query is attempted.
						if (!string.IsNullOrEmpty(response) && response != "")
						{
							baseret421 baseret = HttpClient.DeserializeObject<baseret421>(response);
							// If code or msg is missing from the response, ToString throws. The
							// outer catch then reports that exception as status 2.
							string retCode = baseret.code.ToString();
							string retMsg = baseret.msg.ToString();
							// Only the code "0" counts as accepted. Any other code fails the
							// payment at once, without polling.
							if (retCode != "0")
							{
								GLog.WriteLog("付款失败！银行接口响应：" + retCode + retMsg);
								callBackAction(2, "付款失败！银行接口响应：" + retCode + retMsg);
							}
							else
							{
								HttpClient.DeserializeObject<baseretdata421>(baseret.data.ToString());
								GLog.WriteLog("组装交易查询数据");
								// The query body carries only outOrderCode and mer. It is signed
								// the same way as the payment body, with the same key and wrapper
								// fields.
								basedata421 queryData = new basedata421();
								queryData.outOrderCode = input.FlowNo;
								queryData.mer = mer;
								string queryDataJson = HttpClient.SerializeObject(queryData);
								string queryDataToSign = queryDataJson.ToString();
								string querySignature = AlipaySignature.HmacSHA256_2(queryDataToSign, signKey);
								baseparm421 queryParm = new baseparm421();
								queryParm.version = "0.1";
								queryParm.accessKey = accessKey;
								queryParm.signature = querySignature;
								queryParm.data = queryDataJson;
								string queryRequest = HttpClient.SerializeObject(queryParm);
								// pollCount exists only to skip the delay before the first query
								// and to number the log lines. The loop itself has no upper limit.
								long pollCount = 0L;
								do
								{
									// The first query goes out immediately, and each later query
									// waits 3000 ms.
									if (pollCount != 0L)
									{
										System.Threading.Thread.Sleep(3000);
									}
									GLog.WriteLog("需要进行第" + (pollCount + 1L).ToString() + "次轮询，开始查询");
									pollCount += 1L;
									// Status 0 is reported on every round so the caller can keep
									// showing a waiting message.
									callBackAction.Invoke(0, "正在等待用户支付...");
									GLog.WriteLog("请求接口地址：" + queryUrl);
									GLog.WriteLog("请求报文：" + queryRequest.ToString());
									response = HttpClient.HttpReqJson(queryUrl, queryRequest, 60);
									GLog.WriteLog("响应报文：" + response);
									if (!string.IsNullOrEmpty(response) && response != "")
									{
										baseret = HttpClient.DeserializeObject<baseret421>(response);
										retCode = baseret.code.ToString();
										retMsg = baseret.msg.ToString();
										if (retCode != "0")
										{
											GLog.WriteLog("付款失败！银行接口响应：" + retCode + retMsg);
											callBackAction.Invoke(2, "付款失败！银行接口响应：" + retCode + retMsg);
											return;
										}
										// data is a JSON string nested inside the outer reply, so
										// it is deserialized a second time to reach payStatus.
										baseretdata421 queryRetData = HttpClient.DeserializeObject<baseretdata421>(baseret.data.ToString());
										string payStatus = queryRetData.payStatus.ToString();
										// A missing channelOrderCode becomes an empty string, so
										// success then reports "FlowNo/".
										string channelOrderCode = queryRetData.channelOrderCode == null ? "" : queryRetData.channelOrderCode.ToString();
										// SUCCESS ends with status 1, and ING keeps the loop
										// going. Any other payStatus ends with status 2 and
										// includes the status text.
										if (!(payStatus == "SUCCESS"))
										{
											if (!(payStatus == "ING"))
											{
												GLog.WriteLog("付款失败！银行接口响应：" + retCode + retMsg + ",付款状态payStatus码为" + payStatus);
												callBackAction.Invoke(2, "付款失败！银行接口响应：" + retCode + retMsg + ",付款状态payStatus码为" + payStatus);
												return;
											}
											callBackAction.Invoke(0, "正在等待用户支付...");
										}
										else
										{
											GLog.WriteLog("付款成功！");
											callBackAction.Invoke(1, input.FlowNo + "/" + channelOrderCode);
											return;
										}
									}
									else
									{
										// An empty response during polling ends the payment as
										// failed rather than retrying on the next round.
										GLog.WriteLog("付款失败！银行接口没有响应信息");
										callBackAction.Invoke(2, "付款失败！银行接口没有响应信息");
										return;
									}
								}
								while (!Config.IsCancelPay);
								// Status 0 with the message comes first, then status 2. The
								// operator is told to have the customer cancel, because the bank
								// side may still complete the payment.
								callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");
								GLog.WriteLog("操作员取消交易.");
								callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
							}
						}
						else
						{
							GLog.WriteLog("付款失败！银行接口没有响应信息");
							callBackAction.Invoke(2, "付款失败！银行接口没有响应信息");
						}
					}
				}
				catch (Exception exception)
				{
					callBackAction.Invoke(2, "付款失败！执行[CMBJPPay]时出错" + exception.Message);
					GLog.WriteLog("执行[CMBJPPay]时出错" + exception.Message);
				}
			}).BeginInvoke("", null, null);
		}

		/// <summary>
		/// Polls the query endpoint for the order whose code is input.Memo, not FlowNo. On success
		/// it reports "Memo/channelOrderCode". Unlike CMBJPPay, it does not check any setting for
		/// emptiness before building the request.
		/// </summary>
		public static void CMBJPQPay(BankParm input, Act callBackAction)
		{
			if (callBackAction == null)
			{
				throw new ArgumentNullException("callBackAction");
			}
			new Action<string>(delegate(string str)
			{
				try
				{
					GLog.WriteLog("开始组装查询接口数据！");
					string signKey = BankIniFileHelper.GetLocalSysParam("info", "signKey", "", Application.StartupPath + "\\bankinfos421.ini");
					string accessKey = BankIniFileHelper.GetLocalSysParam("info", "accessKey", "", Application.StartupPath + "\\bankinfos421.ini");
					BankIniFileHelper.GetLocalSysParam("info", "payUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string queryUrl = BankIniFileHelper.GetLocalSysParam("info", "queryUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					BankIniFileHelper.GetLocalSysParam("info", "refundUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					BankIniFileHelper.GetLocalSysParam("info", "refqueryUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string mer = BankIniFileHelper.GetLocalSysParam("info", "mer", "", Application.StartupPath + "\\bankinfos421.ini");
					BankIniFileHelper.GetLocalSysParam("info", "payAccountCode", "", Application.StartupPath + "\\bankinfos421.ini");
					basedata421 queryData = new basedata421();
					// The order looked up is whatever input.Memo holds, so the caller must put the
					// payment's outOrderCode there.
					queryData.outOrderCode = input.Memo;
					queryData.mer = mer;
					string queryDataJson = HttpClient.SerializeObject(queryData);
					string queryDataToSign = queryDataJson.ToString();
					string querySignature = AlipaySignature.HmacSHA256_2(queryDataToSign, signKey);
					// Only version, accessKey, signature and data are sent. data is the same
					// signed JSON string, in the layout CMBJPPay uses for its queries.
					string queryRequest = HttpClient.SerializeObject(new baseparm421
					{
						version = "0.1",
						accessKey = accessKey,
						signature = querySignature,
						data = queryDataJson
					});
					// The polling rules match CMBJPPay. The first query is immediate, later ones
					// wait three seconds, and cancellation is checked after each round.
					long pollCount = 0L;
					do
					{
						if (pollCount != 0L)
						{
							System.Threading.Thread.Sleep(3000);
						}
						GLog.WriteLog("需要进行第" + (pollCount + 1L).ToString() + "次轮询，开始查询");
						pollCount += 1L;
						callBackAction.Invoke(0, "正在查询订单支付状态...");
						GLog.WriteLog("请求接口地址：" + queryUrl);
						GLog.WriteLog("请求报文：" + queryRequest.ToString());
						string response = HttpClient.HttpReqJson(queryUrl, queryRequest, 60);
						GLog.WriteLog("响应报文：" + response);
						if (!string.IsNullOrEmpty(response) && response != "")
						{
							baseret421 baseret = HttpClient.DeserializeObject<baseret421>(response);
							string retCode = baseret.code.ToString();
							string retMsg = baseret.msg.ToString();
							// A non-"0" code ends the lookup with status 2 at once, even though
							// earlier rounds may have reported ING.
							if (retCode != "0")
							{
								GLog.WriteLog("查询失败！银行接口响应：" + retCode + retMsg);
								callBackAction.Invoke(2, "查询失败！银行接口响应：" + retCode + retMsg);
								return;
							}
							baseretdata421 queryRetData = HttpClient.DeserializeObject<baseretdata421>(baseret.data.ToString());
							string payStatus = queryRetData.payStatus.ToString();
							string channelOrderCode = queryRetData.channelOrderCode == null ? "" : queryRetData.channelOrderCode.ToString();
							// SUCCESS reports status 1 and ING keeps polling. Any other payStatus
							// is treated as a failed payment, not as a failed lookup.
							if (!(payStatus == "SUCCESS"))
							{
								if (!(payStatus == "ING"))
								{
									GLog.WriteLog("付款失败！银行接口响应：" + retCode + retMsg + ",付款状态payStatus码为" + payStatus);
									callBackAction.Invoke(2, "付款失败！银行接口响应：" + retCode + retMsg + ",付款状态payStatus码为" + payStatus);
									return;
								}
								callBackAction.Invoke(0, "正在查询订单支付状态...");
							}
							else
							{
								GLog.WriteLog("付款成功！");
								callBackAction.Invoke(1, input.Memo + "/" + channelOrderCode);
								return;
							}
						}
						else
						{
							// An empty reply ends the lookup instead of retrying.
							GLog.WriteLog("查询失败！银行接口没有响应信息");
							callBackAction.Invoke(2, "查询失败！银行接口没有响应信息");
							return;
						}
					}
					while (!Config.IsCancelPay);
					// As in CMBJPPay, cancellation sends status 0 and then status 2 with the same
					// text.
					callBackAction.Invoke(0, "操作员取消了查询！");
					GLog.WriteLog("操作员取消查询.");
					callBackAction.Invoke(2, "操作员取消了查询！");
				}
				catch (Exception exception)
				{
					callBackAction.Invoke(2, "支付订单查询失败！执行[CMBJPQPay]时出错" + exception.Message);
					GLog.WriteLog("执行[CMBJPQPay]时出错" + exception.Message);
				}
			}).BeginInvoke("", null, null);
		}

		/// <summary>
		/// Submits a refund that has its own outOrderCode, taken from FlowNo, and links it to the
		/// original payment through the second '/'-separated part of Memo. After the bank accepts
		/// it, the method polls refundQueryUrl with FlowNo until refundStatus is final or the
		/// operator cancels. Success reports a fixed text, not any order codes.
		/// </summary>
		public static void CMBJPRefund(BankParm input, Act callBackAction)
		{
			if (callBackAction == null)
			{
				throw new ArgumentNullException("callBackAction");
			}
			new Action<string>(delegate(string str)
			{
				try
				{
					GLog.WriteLog("开始组装退款接口数据！");
					string signKey = BankIniFileHelper.GetLocalSysParam("info", "signKey", "", Application.StartupPath + "\\bankinfos421.ini");
					string accessKey = BankIniFileHelper.GetLocalSysParam("info", "accessKey", "", Application.StartupPath + "\\bankinfos421.ini");
					BankIniFileHelper.GetLocalSysParam("info", "payUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					BankIniFileHelper.GetLocalSysParam("info", "queryUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string refundUrl = BankIniFileHelper.GetLocalSysParam("info", "refundUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string refundQueryUrl = BankIniFileHelper.GetLocalSysParam("info", "refqueryUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string mer = BankIniFileHelper.GetLocalSysParam("info", "mer", "", Application.StartupPath + "\\bankinfos421.ini");
					string payAccountCode = BankIniFileHelper.GetLocalSysParam("info", "payAccountCode", "", Application.StartupPath + "\\bankinfos421.ini");
					// Only element 1 is used. A Memo of "F1/C9" gives "C9", and "F1/C9/X" also
					// gives "C9". A Memo with no '/' throws IndexOutOfRangeException, and a null
					// Memo throws NullReferenceException. The outer catch reports either one as
					// status 2 before anything is sent.
					string[] memoParts = input.Memo.Split('/');
					basedata421 refundData = new basedata421();
					refundData.outOrderCode = input.FlowNo;
					refundData.money = input.Amount;
					refundData.originalOutOrderCode = memoParts[1];
					refundData.mer = mer;
					refundData.payAccountCode = payAccountCode;
					// The refund body is signed with signKey over its exact serialized text and
					// wrapped in the same way as the payment body.
					string refundDataJson = HttpClient.SerializeObject(refundData);
					string refundDataToSign = refundDataJson.ToString();
					string refundSignature = AlipaySignature.HmacSHA256_2(refundDataToSign, signKey);
					string refundRequest = HttpClient.SerializeObject(new baseparm421
					{
						version = "0.1",
						accessKey = accessKey,
						signature = refundSignature,
						data = refundDataJson
					});
					GLog.WriteLog("请求接口地址：" + refundUrl);
					GLog.WriteLog("请求报文：" + refundRequest.ToString());
					string response = HttpClient.HttpReqJson(refundUrl, refundRequest, 60);
					GLog.WriteLog("响应报文：" + response);
					// An empty reply to the refund request itself fails without polling. The
					// message asks the operator to verify with the customer, because the refund's
					// real outcome is unknown.
					if (!string.IsNullOrEmpty(response) && response != "")
					{
						baseret421 baseret = HttpClient.DeserializeObject<baseret421>(response);
						string retCode = baseret.code.ToString();
						string retMsg = baseret.msg.ToString();
						// A rejected refund (any code other than "0") fails immediately, and no
						// refund query is made.
						if (retCode != "0")
						{
							GLog.WriteLog("退款失败！银行接口响应：" + retCode + retMsg);
							callBackAction.Invoke(2, "退款失败！银行接口响应：" + retCode + retMsg);
						}
						else
						{
							HttpClient.DeserializeObject<baseretdata421>(baseret.data.ToString());
							GLog.WriteLog("组装退款查询数据");
							// The refund query is keyed by FlowNo, the refund's own order code,
							// not by the original payment's code.
							basedata421 queryData = new basedata421();
							queryData.outOrderCode = input.FlowNo;
							queryData.mer = mer;
							string queryDataJson = HttpClient.SerializeObject(queryData);
							string queryDataToSign = queryDataJson.ToString();
							string querySignature = AlipaySignature.HmacSHA256_2(queryDataToSign, signKey);
							baseparm421 queryParm = new baseparm421();
							queryParm.version = "0.1";
							queryParm.accessKey = accessKey;
							queryParm.signature = querySignature;
							queryParm.data = queryDataJson;
							string queryRequest = HttpClient.SerializeObject(queryParm);
							long pollCount = 0L;
							do
							{
								if (pollCount != 0L)
								{
									System.Threading.Thread.Sleep(3000);
								}
								GLog.WriteLog("需要进行第" + (pollCount + 1L).ToString() + "次轮询");
								pollCount += 1L;
								callBackAction.Invoke(0, "正在查询退款状态...");
								GLog.WriteLog("请求接口地址：" + refundQueryUrl);
								GLog.WriteLog("请求报文：" + queryRequest.ToString());
								response = HttpClient.HttpReqJson(refundQueryUrl, queryRequest, 60);
								GLog.WriteLog("响应报文：" + response);
								if (!string.IsNullOrEmpty(response) && response != "")
								{
									baseret = HttpClient.DeserializeObject<baseret421>(response);
									retCode = baseret.code.ToString();
									retMsg = baseret.msg.ToString();
									if (retCode != "0")
									{
										GLog.WriteLog("退款失败！银行接口响应：" + retCode + retMsg);
										callBackAction.Invoke(2, "退款失败！银行接口响应：" + retCode + retMsg);
										return;
									}
									// data is deserialized again from its nested string to reach
									// refundStatus.
									baseretdata421 queryRetData = HttpClient.DeserializeObject<baseretdata421>(baseret.data.ToString());
									string refundStatus = queryRetData.refundStatus.ToString();
									// SUCCESS ends with status 1, and ING keeps polling every
									// three seconds. Any other value ends with status 2.
									if (!(refundStatus == "SUCCESS"))
									{
										if (!(refundStatus == "ING"))
										{
											GLog.WriteLog("退款失败！银行接口响应：" + retCode + retMsg + ",付款状态payStatus码为" + refundStatus);
											callBackAction.Invoke(2, "退款失败！银行接口响应：" + retCode + retMsg + ",付款状态payStatus码为" + refundStatus);
											return;
										}
										callBackAction.Invoke(0, "正在查询退款状态...");
									}
									else
									{
										GLog.WriteLog("退款成功！");
										callBackAction.Invoke(1, "退款成功！");
										return;
									}
								}
								else
								{
									// An empty reply while polling stops the loop. The operator is
									// asked to confirm the refund with the customer, since it may
									// already have gone through.
									GLog.WriteLog("退款失败！银行接口没有响应信息，请核实顾客是否退款成功！");
									callBackAction.Invoke(2, "退款失败！银行接口没有响应信息，请核实顾客是否退款成功！");
									return;
								}
							}
							while (!Config.IsCancelPay);
							// After a cancel, status 0 is reported and then status 2. Both carry a
							// request to confirm the refund's actual result.
							callBackAction.Invoke(0, "操作员取消了退款，请核实顾客是否退款成功！");
							GLog.WriteLog("操作员取消退款，请核实顾客是否退款成功！");
							callBackAction.Invoke(2, "操作员取消了退款，请核实顾客是否退款成功！");
						}
					}
					else
					{
						GLog.WriteLog("退款失败！银行接口没有响应信息，请核实顾客是否退款成功！");
						callBackAction.Invoke(2, "退款失败！银行接口没有响应信息，请核实顾客是否退款成功！");
					}
				}
				catch (Exception exception)
				{
					callBackAction.Invoke(2, "退款失败！执行[CMBJPRefund]时出错" + exception.Message);
					GLog.WriteLog("执行[CMBJPRefund]时出错" + exception.Message);
				}
			}).BeginInvoke("", null, null);
		}

		/// <summary>
		/// Pays through a TCP gateway configured in bankinfo423.ini. It sends a signed SST003
		/// request with the customer's PayCode, then handles the reply by its SUCCESS field. If the
		/// reply is pending ("IN"), it polls with SST002 queries every three seconds. Success
		/// reports "ORDERID/amount in cents".
		/// </summary>
		public static void CCBPay(BankParm input, Act callBackAction)
		{
			if (callBackAction == null)
			{
				throw new ArgumentNullException("callBackAction");
			}
			new Action<string>(delegate(string str)
			{
				try
				{
					string url = BankIniFileHelper.GetLocalSysParam("info", "URL", "", Application.StartupPath + "\\bankinfo423.ini");
					string port = BankIniFileHelper.GetLocalSysParam("info", "PORT", "", Application.StartupPath + "\\bankinfo423.ini");
					string mchtId = BankIniFileHelper.GetLocalSysParam("info", "MCHTID", "", Application.StartupPath + "\\bankinfo423.ini");
					string posId = BankIniFileHelper.GetLocalSysParam("info", "POSID", "", Application.StartupPath + "\\bankinfo423.ini");
					string branchId = BankIniFileHelper.GetLocalSysParam("info", "BRANCHID", "", Application.StartupPath + "\\bankinfo423.ini");
					string signKey = BankIniFileHelper.GetLocalSysParam("info", "KEY", "", Application.StartupPath + "\\bankinfo423.ini");
					GLog.WriteLog("交易开始");
					// The six settings are checked in a fixed order. The first empty one ends the
					// work with status 2.
					if (string.IsNullOrEmpty(url))
					{
						callBackAction.Invoke(2, "付款失败，URL地址为空，请检查配置文件bankinfo423.ini");
						GLog.WriteLog("付款失败，URL地址为空，请检查配置文件bankinfo423.ini");
					}
					else if (string.IsNullOrEmpty(port))
					{
						callBackAction.Invoke(2, "付款失败，端口PORT为空，请检查配置文件bankinfo423.ini");
						GLog.WriteLog("付款失败，端口PORT为空，请检查配置文件bankinfo423.ini");
					}
					else if (string.IsNullOrEmpty(mchtId))
					{
						callBackAction.Invoke(2, "付款失败，商户代码MCHTID为空，请检查配置文件bankinfo423.ini");
						GLog.WriteLog("付款失败，商户代码MCHTID为空，请检查配置文件bankinfo423.ini");
					}
					else if (string.IsNullOrEmpty(posId))
					{
						callBackAction.Invoke(2, "付款失败，柜台代码POSID为空，请检查配置文件bankinfo423.ini");
						GLog.WriteLog("付款失败，柜台代码POSID为空，请检查配置文件bankinfo423.ini");
					}
					else if (string.IsNullOrEmpty(branchId))
					{
						callBackAction.Invoke(2, "付款失败，分行代码BRANCHID为空，请检查配置文件bankinfo423.ini");
						GLog.WriteLog("付款失败，分行代码BRANCHID为空，请检查配置文件bankinfo423.ini");
					}
					else if (string.IsNullOrEmpty(signKey))
					{
						callBackAction.Invoke(2, "付款失败，签名Key为空，请检查配置文件bankinfo423.ini");
						GLog.WriteLog("付款失败，签名Key为空，请检查配置文件bankinfo423.ini");
					}
					else
					{
						// NTIME uses local time and is regenerated for every query. Each request
						// therefore gets a new signature, even when the other fields are
						// unchanged.
						string requestTime = DateTime.Now.ToString("yyyyMMddHHmmss");
						// A PORT that is not numeric makes Convert.ToInt32 throw a
						// FormatException. The outer catch reports it as status 2.
						int portNumber = Convert.ToInt32(port);
						Dictionary<string, string> dictionary = new Dictionary<string, string>();
						dictionary.Add("MCHTID", mchtId);
						dictionary.Add("POSID", posId);
						dictionary.Add("BRANCHID", branchId);
						dictionary.Add("AUTH_CODE", input.PayCode);
						dictionary.Add("OUTORDERID", input.FlowNo);
						// Convert.ToInt32 on a decimal rounds half to even. For example, 12.34
						// becomes "1234" and 0.125 becomes 12.5, then "12". An amount above
						// int.MaxValue cents throws OverflowException, which is reported as status
						// 2.
						dictionary.Add("AMOUNT", Convert.ToInt32(input.Amount * 100m).ToString());
						dictionary.Add("FUNCODE", "SST003");
						dictionary.Add("NTIME", requestTime);
						// The string to sign is built from the fields before SIGN is added, so the
						// signature never covers itself. The key is then appended after '&', and
						// the MD5 is taken as lowercase hex.
						string signString = AlipaySignature.CreateLinkString_new4(dictionary, true, false, Encoding.UTF8);
						signString = signString + "&" + signKey;
						GLog.WriteLog("接口地址：" + url);
						GLog.WriteLog("端口：" + port);
						// Replace masks every occurrence of the key, so the key never reaches the
						// log.
						GLog.WriteLog("MD5加签串：" + signString.Replace(signKey, "******"));
						string signature = SwiftPass.MD5Util.GetMD5(signString.ToString(), "utf-8").ToLower();
						dictionary.Add("SIGN", signature);
						// The serialized dictionary, now including SIGN, is the entire TCP
						// payload. No length prefix or delimiter is added, so the server must tell
						// where the message ends by itself.
						string requestContent = HttpClient.SerializeObject_new(dictionary);
						string reply = string.Empty;
						// Each request opens a new connection, which is closed once the reply has
						// been read.
						TcpClient tcpClient = new TcpClient();
						NetworkStream networkStream;
						try
						{
							tcpClient.Connect(url, portNumber);
							if (!tcpClient.Connected)
							{
								GLog.WriteLog("建立Socket通信失败！");
								callBackAction.Invoke(2, "支付失败！建立Socket通信失败！");
								return;
							}
							networkStream = tcpClient.GetStream();
							networkStream = tcpClient.GetStream();
							byte[] bytes = Encoding.GetEncoding("UTF-8").GetBytes(requestContent.ToString());
							// Writes and each individual read time out after 30000 ms. A server
							// that sends nothing for that long makes ReadJsonReply throw, and the
							// catch reports the exception message as status 2.
							tcpClient.SendTimeout = 30000;
							networkStream.Write(bytes, 0, bytes.Length);
							GLog.WriteLog("向服务发送消息：" + requestContent.ToString());
							networkStream.ReadTimeout = 30000;
							reply = ReadJsonReply(networkStream);
							tcpClient.Close();
							GLog.WriteLog("服务响应数据：" + reply);
						}
						catch (Exception ex)
						{
							if (tcpClient != null)
							{
								tcpClient.Close();
							}
							GLog.WriteLog("支付异常！" + ex.Message);
							callBackAction.Invoke(2, ex.Message);
							return;
						}
						if (string.IsNullOrEmpty(reply))
						{
							callBackAction.Invoke(2, "支付接口返回信息为空，付款失败");
							GLog.WriteLog("支付接口返回信息为空，付款失败");
						}
						else
						{
							// The reply must be a JSON object. If SUCCESS is missing, the indexer
							// returns null and ToString throws, which the outer catch reports.
							JObject jObject = (JObject)JsonConvert.DeserializeObject(reply.ToString());
							string successCode = jObject["SUCCESS"].ToString();
							// "00" means immediate success. The result pairs ORDERID with the
							// amount in cents, for example "orderId/1234" for 12.34.
							if (successCode == "00")
							{
								string orderId = jObject["ORDERID"].ToString();
								callBackAction.Invoke(1, orderId + "/" + Convert.ToInt32(input.Amount * 100m).ToString());
							}
							else if (successCode == "IN")
							{
								long pollCount = 0L;
								do
								{
									if (pollCount != 0L)
									{
										Thread.Sleep(3000);
									}
									GLog.WriteLog("需要进行第" + (pollCount + 1L).ToString() + "次轮询，开始组装查询接口数据");
									pollCount += 1L;
									callBackAction.Invoke(0, "正在等待用户支付...");
									string queryTime = DateTime.Now.ToString("yyyyMMddHHmmss");
									// A new dictionary is built on every round. The previous one
									// already holds SIGN, and calling Add again on an existing key
									// would throw ArgumentException.
									dictionary = new Dictionary<string, string>();
									dictionary.Add("MCHTID", mchtId);
									dictionary.Add("POSID", posId);
									dictionary.Add("BRANCHID", branchId);
									dictionary.Add("OUTORDERID", input.FlowNo);
									dictionary.Add("AMOUNT", Convert.ToInt32(input.Amount * 100m).ToString());
									// The query carries the same merchant, order and amount fields
									// but no AUTH_CODE. Its FUNCODE is SST002 instead of SST003.
									dictionary.Add("FUNCODE", "SST002");
									dictionary.Add("NTIME", queryTime);
									signString = AlipaySignature.CreateLinkString_new4(dictionary, true, false, Encoding.UTF8);
									signString = signString + "&" + signKey;
									GLog.WriteLog("接口地址：" + url);
									GLog.WriteLog("端口：" + port);
									GLog.WriteLog("MD5加签串：" + signString.Replace(signKey, "******"));
									signature = SwiftPass.MD5Util.GetMD5(signString.ToString(), "utf-8").ToLower();
									dictionary.Add("SIGN", signature);
									requestContent = HttpClient.SerializeObject_new(dictionary);
									reply = string.Empty;
									// A fresh TcpClient is needed each round because the previous
									// one was closed after its reply.
									tcpClient = new TcpClient();
									try
									{
										tcpClient.Connect(url, portNumber);
										if (!tcpClient.Connected)
										{
											GLog.WriteLog("建立Socket通信失败！");
											callBackAction.Invoke(2, "支付失败！建立Socket通信失败！");
											return;
										}
										networkStream = tcpClient.GetStream();
										networkStream = tcpClient.GetStream();
										byte[] bytes = Encoding.GetEncoding("UTF-8").GetBytes(requestContent.ToString());
										tcpClient.SendTimeout = 30000;
										networkStream.Write(bytes, 0, bytes.Length);
										GLog.WriteLog("向服务发送消息：" + requestContent.ToString());
										networkStream.ReadTimeout = 30000;
										reply = ReadJsonReply(networkStream);
										tcpClient.Close();
										GLog.WriteLog("服务响应数据：" + reply);
									}
									catch (Exception ex)
									{
										if (tcpClient != null)
										{
											tcpClient.Close();
										}
										GLog.WriteLog("支付查询异常！" + ex.Message);
										callBackAction.Invoke(2, ex.Message);
										return;
									}
									if (string.IsNullOrEmpty(reply))
									{
										callBackAction.Invoke(2, "支付查询接口返回信息为空，付款失败");
										GLog.WriteLog("支付查询接口返回信息为空，付款失败");
										return;
									}
									jObject = (JObject)JsonConvert.DeserializeObject(reply.ToString());
									successCode = jObject["SUCCESS"].ToString();
									// When SUCCESS is "00", PAYRESULT gives the payment state.
									// "00" is success, "IN" keeps polling, "A0" is reported as a
									// signature failure, and anything else fails with the ADDI
									// text.
									if (successCode == "00")
									{
										string payResult = jObject["PAYRESULT"].ToString();
										if (payResult == "00")
										{
											string orderId = jObject["ORDERID"].ToString();
											callBackAction.Invoke(1, orderId + "/" + Convert.ToInt32(input.Amount * 100m).ToString());
											return;
										}
										if (payResult == "IN")
										{
											callBackAction.Invoke(0, "正在等待用户支付...");
										}
										else if (payResult == "A0")
										{
											callBackAction.Invoke(2, "付款失败！通信响应码：" + payResult + "签名失败");
											return;
										}
										else
										{
											string addInfo = jObject["ADDI"].ToString();
											callBackAction.Invoke(2, "付款失败！通信响应码：" + payResult + "/" + addInfo);
											return;
										}
									}
									else if (successCode == "IN")
									{
										callBackAction.Invoke(0, "正在等待用户支付...");
									}
									else
									{
										// Any other SUCCESS value ends the payment with the code
										// and ADDI. If ADDI is missing, ToString throws and the
										// outer catch reports the error instead.
										string addInfo = jObject["ADDI"].ToString();
										callBackAction.Invoke(2, "付款失败！通信响应码：" + successCode + "/" + addInfo);
										return;
									}
								}
								while (!Config.IsCancelPay);
								callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");
								GLog.WriteLog("操作员取消交易.");
								callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
							}
							else if (successCode == "A0")
							{
								callBackAction.Invoke(2, "付款失败！银行通信响应：" + successCode + "/签名失败");
							}
							else if (successCode == "EE")
							{
								string addInfo = jObject["ADDI"].ToString();
								callBackAction.Invoke(2, "付款失败！银行通信响应：" + successCode + "/" + addInfo);
							}
							else
							{
								string addInfo = jObject["ADDI"].ToString();
								callBackAction.Invoke(2, "付款失败！银行通信响应：" + successCode + "/" + addInfo);
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Any exception not handled by the inner socket catches ends here, including
					// bad config values, overflow and missing JSON fields, and is reported as
					// status 2.
					callBackAction.Invoke(2, "付款失败！" + ex.Message + '/');
					GLog.WriteLog("执行[CCBPay]时出错" + ex.Message);
				}
			}).BeginInvoke("", null, null);
		}
	}
}
