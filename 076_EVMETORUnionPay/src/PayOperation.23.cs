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
		private static string ReadJsonReply(NetworkStream stream)
		{
			byte[] buffer = new byte[1024];
			System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
			while (true)
			{
				int count = stream.Read(buffer, 0, buffer.Length);
				if (count <= 0)
				{
					break;
				}
				memoryStream.Write(buffer, 0, count);
				string text = Encoding.GetEncoding("UTF-8").GetString(memoryStream.ToArray());
				try
				{
					JToken.Parse(text);
					return text;
				}
				catch (JsonException)
				{
				}
			}
			return Encoding.GetEncoding("UTF-8").GetString(memoryStream.ToArray());
		}
		public static void CMBJPPay(BankParm input, Act callBackAction)
		{
			if (callBackAction == null)
			{
				throw new ArgumentNullException("callBackAction");
			}
			new Action<string>(delegate(string str)
			{
				try
				{
					GLog.WriteLog("交易开始:");
					string paramValue = BankIniFileHelper.GetLocalSysParam("info", "signKey", "", Application.StartupPath + "\\bankinfos421.ini");
					string paramValue2 = BankIniFileHelper.GetLocalSysParam("info", "accessKey", "", Application.StartupPath + "\\bankinfos421.ini");
					string paramValue3 = BankIniFileHelper.GetLocalSysParam("info", "payUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string paramValue4 = BankIniFileHelper.GetLocalSysParam("info", "queryUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string paramValue5 = BankIniFileHelper.GetLocalSysParam("info", "refundUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string paramValue6 = BankIniFileHelper.GetLocalSysParam("info", "refqueryUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string paramValue7 = BankIniFileHelper.GetLocalSysParam("info", "mer", "", Application.StartupPath + "\\bankinfos421.ini");
					string paramValue8 = BankIniFileHelper.GetLocalSysParam("info", "payAccountCode", "", Application.StartupPath + "\\bankinfos421.ini");
					GLog.WriteLog("交易开始");
					if (string.IsNullOrEmpty(paramValue3))
					{
						callBackAction(2, "付款失败，支付接口URL地址为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，支付接口URL地址为空，请检查配置文件bankinfos421.ini");
					}
					else if (string.IsNullOrEmpty(paramValue4))
					{
						callBackAction.Invoke(2, "付款失败，查询接口URL地址为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，查询接口URL地址为空，请检查配置文件bankinfos421.ini");
					}
					else if (string.IsNullOrEmpty(paramValue5))
					{
						callBackAction.Invoke(2, "付款失败，退款接口URL地址为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，退款接口URL地址为空，请检查配置文件bankinfos421.ini");
					}
					else if (string.IsNullOrEmpty(paramValue6))
					{
						callBackAction.Invoke(2, "付款失败，退款查询接口URL地址为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，退款查询接口URL地址为空，请检查配置文件bankinfos421.ini");
					}
					else if (string.IsNullOrEmpty(paramValue2))
					{
						callBackAction.Invoke(2, "付款失败，accessKey为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，accessKey为空，请检查配置文件bankinfos421.ini");
					}
					else if (string.IsNullOrEmpty(paramValue))
					{
						callBackAction.Invoke(2, "付款失败，签名signKey为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，签名signKey为空，请检查配置文件bankinfos421.ini");
					}
					else if (string.IsNullOrEmpty(paramValue7))
					{
						callBackAction.Invoke(2, "付款失败，mer为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，mer为空，请检查配置文件bankinfos421.ini");
					}
					else if (string.IsNullOrEmpty(paramValue8))
					{
						callBackAction.Invoke(2, "付款失败，payAccountCode为空，请检查配置文件bankinfos421.ini");
						GLog.WriteLog("付款失败，payAccountCode为空，请检查配置文件bankinfos421.ini");
					}
					else
					{
						basedata421 @object = new basedata421();
						@object.money = input.Amount;
						@object.outOrderCode = input.FlowNo;
						@object.mer = paramValue7;
						@object.payAccountCode = paramValue8;
						@object.authCode = input.PayCode;
						@object.timeout = "1m";
						string text = HttpClient.SerializeObject(@object);
						string text2 = text.ToString();
						string text3 = AlipaySignature.HmacSHA256_2(text2, paramValue);
						baseparm421 baseparm = new baseparm421();
						baseparm.version = "0.1";
						baseparm.accessKey = paramValue2;
						baseparm.signature = text3;
						baseparm.data = text;
						string text4 = HttpClient.SerializeObject(baseparm);
						GLog.WriteLog("请求接口地址：" + paramValue3);
						GLog.WriteLog("请求报文：" + text4.ToString());
						string text5 = HttpClient.HttpReqJson(paramValue3, text4, 60);
						GLog.WriteLog("响应报文：" + text5);
						if (!string.IsNullOrEmpty(text5) && text5 != "")
						{
							baseret421 baseret = HttpClient.DeserializeObject<baseret421>(text5);
							string text6 = baseret.code.ToString();
							string text7 = baseret.msg.ToString();
							if (text6 != "0")
							{
								GLog.WriteLog("付款失败！银行接口响应：" + text6 + text7);
								callBackAction(2, "付款失败！银行接口响应：" + text6 + text7);
							}
							else
							{
								HttpClient.DeserializeObject<baseretdata421>(baseret.data.ToString());
								GLog.WriteLog("组装交易查询数据");
								basedata421 basedata = new basedata421();
								basedata.outOrderCode = input.FlowNo;
								basedata.mer = paramValue7;
								string text9 = HttpClient.SerializeObject(basedata);
								string text10 = text9.ToString();
								string text11 = AlipaySignature.HmacSHA256_2(text10, paramValue);
								baseparm421 baseparm2 = new baseparm421();
								baseparm2.version = "0.1";
								baseparm2.accessKey = paramValue2;
								baseparm2.signature = text11;
								baseparm2.data = text9;
								string text12 = HttpClient.SerializeObject(baseparm2);
								long num = 0L;
								do
								{
									if (num != 0L)
									{
										System.Threading.Thread.Sleep(3000);
									}
									GLog.WriteLog("需要进行第" + (num + 1L).ToString() + "次轮询，开始查询");
									num += 1L;
									callBackAction.Invoke(0, "正在等待用户支付...");
									GLog.WriteLog("请求接口地址：" + paramValue4);
									GLog.WriteLog("请求报文：" + text12.ToString());
									text5 = HttpClient.HttpReqJson(paramValue4, text12, 60);
									GLog.WriteLog("响应报文：" + text5);
									if (!string.IsNullOrEmpty(text5) && text5 != "")
									{
										baseret = HttpClient.DeserializeObject<baseret421>(text5);
										text6 = baseret.code.ToString();
										text7 = baseret.msg.ToString();
										if (text6 != "0")
										{
											GLog.WriteLog("付款失败！银行接口响应：" + text6 + text7);
											callBackAction.Invoke(2, "付款失败！银行接口响应：" + text6 + text7);
											return;
										}
										baseretdata421 baseretdata2 = HttpClient.DeserializeObject<baseretdata421>(baseret.data.ToString());
										string text13 = baseretdata2.payStatus.ToString();
										string text14 = baseretdata2.channelOrderCode == null ? "" : baseretdata2.channelOrderCode.ToString();
										if (!(text13 == "SUCCESS"))
										{
											if (!(text13 == "ING"))
											{
												GLog.WriteLog("付款失败！银行接口响应：" + text6 + text7 + ",付款状态payStatus码为" + text13);
												callBackAction.Invoke(2, "付款失败！银行接口响应：" + text6 + text7 + ",付款状态payStatus码为" + text13);
												return;
											}
											callBackAction.Invoke(0, "正在等待用户支付...");
										}
										else
										{
											GLog.WriteLog("付款成功！");
											callBackAction.Invoke(1, input.FlowNo + "/" + text14);
											return;
										}
									}
									else
									{
										GLog.WriteLog("付款失败！银行接口没有响应信息");
										callBackAction.Invoke(2, "付款失败！银行接口没有响应信息");
										return;
									}
								}
								while (!Config.IsCancelPay);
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
					string paramValue = BankIniFileHelper.GetLocalSysParam("info", "signKey", "", Application.StartupPath + "\\bankinfos421.ini");
					string paramValue2 = BankIniFileHelper.GetLocalSysParam("info", "accessKey", "", Application.StartupPath + "\\bankinfos421.ini");
					BankIniFileHelper.GetLocalSysParam("info", "payUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string paramValue3 = BankIniFileHelper.GetLocalSysParam("info", "queryUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					BankIniFileHelper.GetLocalSysParam("info", "refundUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					BankIniFileHelper.GetLocalSysParam("info", "refqueryUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string paramValue4 = BankIniFileHelper.GetLocalSysParam("info", "mer", "", Application.StartupPath + "\\bankinfos421.ini");
					BankIniFileHelper.GetLocalSysParam("info", "payAccountCode", "", Application.StartupPath + "\\bankinfos421.ini");
					basedata421 @object = new basedata421();
					@object.outOrderCode = input.Memo;
					@object.mer = paramValue4;
					string text = HttpClient.SerializeObject(@object);
					string text2 = text.ToString();
					string text3 = AlipaySignature.HmacSHA256_2(text2, paramValue);
					string text4 = HttpClient.SerializeObject(new baseparm421
					{
						version = "0.1",
						accessKey = paramValue2,
						signature = text3,
						data = text
					});
					long num = 0L;
					do
					{
						if (num != 0L)
						{
							System.Threading.Thread.Sleep(3000);
						}
						GLog.WriteLog("需要进行第" + (num + 1L).ToString() + "次轮询，开始查询");
						num += 1L;
						callBackAction.Invoke(0, "正在查询订单支付状态...");
						GLog.WriteLog("请求接口地址：" + paramValue3);
						GLog.WriteLog("请求报文：" + text4.ToString());
						string text5 = HttpClient.HttpReqJson(paramValue3, text4, 60);
						GLog.WriteLog("响应报文：" + text5);
						if (!string.IsNullOrEmpty(text5) && text5 != "")
						{
							baseret421 baseret = HttpClient.DeserializeObject<baseret421>(text5);
							string text6 = baseret.code.ToString();
							string text7 = baseret.msg.ToString();
							if (text6 != "0")
							{
								GLog.WriteLog("查询失败！银行接口响应：" + text6 + text7);
								callBackAction.Invoke(2, "查询失败！银行接口响应：" + text6 + text7);
								return;
							}
							baseretdata421 baseretdata = HttpClient.DeserializeObject<baseretdata421>(baseret.data.ToString());
							string text8 = baseretdata.payStatus.ToString();
							string text9 = baseretdata.channelOrderCode == null ? "" : baseretdata.channelOrderCode.ToString();
							if (!(text8 == "SUCCESS"))
							{
								if (!(text8 == "ING"))
								{
									GLog.WriteLog("付款失败！银行接口响应：" + text6 + text7 + ",付款状态payStatus码为" + text8);
									callBackAction.Invoke(2, "付款失败！银行接口响应：" + text6 + text7 + ",付款状态payStatus码为" + text8);
									return;
								}
								callBackAction.Invoke(0, "正在查询订单支付状态...");
							}
							else
							{
								GLog.WriteLog("付款成功！");
								callBackAction.Invoke(1, input.Memo + "/" + text9);
								return;
							}
						}
						else
						{
							GLog.WriteLog("查询失败！银行接口没有响应信息");
							callBackAction.Invoke(2, "查询失败！银行接口没有响应信息");
							return;
						}
					}
					while (!Config.IsCancelPay);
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
					string paramValue = BankIniFileHelper.GetLocalSysParam("info", "signKey", "", Application.StartupPath + "\\bankinfos421.ini");
					string paramValue2 = BankIniFileHelper.GetLocalSysParam("info", "accessKey", "", Application.StartupPath + "\\bankinfos421.ini");
					BankIniFileHelper.GetLocalSysParam("info", "payUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					BankIniFileHelper.GetLocalSysParam("info", "queryUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string paramValue3 = BankIniFileHelper.GetLocalSysParam("info", "refundUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string paramValue4 = BankIniFileHelper.GetLocalSysParam("info", "refqueryUrl", "", Application.StartupPath + "\\bankinfos421.ini");
					string paramValue5 = BankIniFileHelper.GetLocalSysParam("info", "mer", "", Application.StartupPath + "\\bankinfos421.ini");
					string paramValue6 = BankIniFileHelper.GetLocalSysParam("info", "payAccountCode", "", Application.StartupPath + "\\bankinfos421.ini");
					string[] array = input.Memo.Split('/');
					basedata421 @object = new basedata421();
					@object.outOrderCode = input.FlowNo;
					@object.money = input.Amount;
					@object.originalOutOrderCode = array[1];
					@object.mer = paramValue5;
					@object.payAccountCode = paramValue6;
					string text = HttpClient.SerializeObject(@object);
					string text2 = text.ToString();
					string text3 = AlipaySignature.HmacSHA256_2(text2, paramValue);
					string text4 = HttpClient.SerializeObject(new baseparm421
					{
						version = "0.1",
						accessKey = paramValue2,
						signature = text3,
						data = text
					});
					GLog.WriteLog("请求接口地址：" + paramValue3);
					GLog.WriteLog("请求报文：" + text4.ToString());
					string text5 = HttpClient.HttpReqJson(paramValue3, text4, 60);
					GLog.WriteLog("响应报文：" + text5);
					if (!string.IsNullOrEmpty(text5) && text5 != "")
					{
						baseret421 baseret = HttpClient.DeserializeObject<baseret421>(text5);
						string text6 = baseret.code.ToString();
						string text7 = baseret.msg.ToString();
						if (text6 != "0")
						{
							GLog.WriteLog("退款失败！银行接口响应：" + text6 + text7);
							callBackAction.Invoke(2, "退款失败！银行接口响应：" + text6 + text7);
						}
						else
						{
							HttpClient.DeserializeObject<baseretdata421>(baseret.data.ToString());
							GLog.WriteLog("组装退款查询数据");
							basedata421 basedata = new basedata421();
							basedata.outOrderCode = input.FlowNo;
							basedata.mer = paramValue5;
							string text9 = HttpClient.SerializeObject(basedata);
							string text10 = text9.ToString();
							string text11 = AlipaySignature.HmacSHA256_2(text10, paramValue);
							baseparm421 baseparm = new baseparm421();
							baseparm.version = "0.1";
							baseparm.accessKey = paramValue2;
							baseparm.signature = text11;
							baseparm.data = text9;
							string text12 = HttpClient.SerializeObject(baseparm);
							long num = 0L;
							do
							{
								if (num != 0L)
								{
									System.Threading.Thread.Sleep(3000);
								}
								GLog.WriteLog("需要进行第" + (num + 1L).ToString() + "次轮询");
								num += 1L;
								callBackAction.Invoke(0, "正在查询退款状态...");
								GLog.WriteLog("请求接口地址：" + paramValue4);
								GLog.WriteLog("请求报文：" + text12.ToString());
								text5 = HttpClient.HttpReqJson(paramValue4, text12, 60);
								GLog.WriteLog("响应报文：" + text5);
								if (!string.IsNullOrEmpty(text5) && text5 != "")
								{
									baseret = HttpClient.DeserializeObject<baseret421>(text5);
									text6 = baseret.code.ToString();
									text7 = baseret.msg.ToString();
									if (text6 != "0")
									{
										GLog.WriteLog("退款失败！银行接口响应：" + text6 + text7);
										callBackAction.Invoke(2, "退款失败！银行接口响应：" + text6 + text7);
										return;
									}
									baseretdata421 baseretdata2 = HttpClient.DeserializeObject<baseretdata421>(baseret.data.ToString());
									string text13 = baseretdata2.refundStatus.ToString();
									if (!(text13 == "SUCCESS"))
									{
										if (!(text13 == "ING"))
										{
											GLog.WriteLog("退款失败！银行接口响应：" + text6 + text7 + ",付款状态payStatus码为" + text13);
											callBackAction.Invoke(2, "退款失败！银行接口响应：" + text6 + text7 + ",付款状态payStatus码为" + text13);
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
									GLog.WriteLog("退款失败！银行接口没有响应信息，请核实顾客是否退款成功！");
									callBackAction.Invoke(2, "退款失败！银行接口没有响应信息，请核实顾客是否退款成功！");
									return;
								}
							}
							while (!Config.IsCancelPay);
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
					string paramValue = BankIniFileHelper.GetLocalSysParam("info", "URL", "", Application.StartupPath + "\\bankinfo423.ini");
					string paramValue2 = BankIniFileHelper.GetLocalSysParam("info", "PORT", "", Application.StartupPath + "\\bankinfo423.ini");
					string paramValue3 = BankIniFileHelper.GetLocalSysParam("info", "MCHTID", "", Application.StartupPath + "\\bankinfo423.ini");
					string paramValue4 = BankIniFileHelper.GetLocalSysParam("info", "POSID", "", Application.StartupPath + "\\bankinfo423.ini");
					string paramValue5 = BankIniFileHelper.GetLocalSysParam("info", "BRANCHID", "", Application.StartupPath + "\\bankinfo423.ini");
					string paramValue6 = BankIniFileHelper.GetLocalSysParam("info", "KEY", "", Application.StartupPath + "\\bankinfo423.ini");
					GLog.WriteLog("交易开始");
					string text = paramValue;
					if (string.IsNullOrEmpty(text))
					{
						callBackAction.Invoke(2, "付款失败，URL地址为空，请检查配置文件bankinfo423.ini");
						GLog.WriteLog("付款失败，URL地址为空，请检查配置文件bankinfo423.ini");
					}
					else if (string.IsNullOrEmpty(paramValue2))
					{
						callBackAction.Invoke(2, "付款失败，端口PORT为空，请检查配置文件bankinfo423.ini");
						GLog.WriteLog("付款失败，端口PORT为空，请检查配置文件bankinfo423.ini");
					}
					else if (string.IsNullOrEmpty(paramValue3))
					{
						callBackAction.Invoke(2, "付款失败，商户代码MCHTID为空，请检查配置文件bankinfo423.ini");
						GLog.WriteLog("付款失败，商户代码MCHTID为空，请检查配置文件bankinfo423.ini");
					}
					else if (string.IsNullOrEmpty(paramValue4))
					{
						callBackAction.Invoke(2, "付款失败，柜台代码POSID为空，请检查配置文件bankinfo423.ini");
						GLog.WriteLog("付款失败，柜台代码POSID为空，请检查配置文件bankinfo423.ini");
					}
					else if (string.IsNullOrEmpty(paramValue5))
					{
						callBackAction.Invoke(2, "付款失败，分行代码BRANCHID为空，请检查配置文件bankinfo423.ini");
						GLog.WriteLog("付款失败，分行代码BRANCHID为空，请检查配置文件bankinfo423.ini");
					}
					else if (string.IsNullOrEmpty(paramValue6))
					{
						callBackAction.Invoke(2, "付款失败，签名Key为空，请检查配置文件bankinfo423.ini");
						GLog.WriteLog("付款失败，签名Key为空，请检查配置文件bankinfo423.ini");
					}
					else
					{
						string value = DateTime.Now.ToString("yyyyMMddHHmmss");
						int num = Convert.ToInt32(paramValue2);
						Dictionary<string, string> dictionary = new Dictionary<string, string>();
						dictionary.Add("MCHTID", paramValue3);
						dictionary.Add("POSID", paramValue4);
						dictionary.Add("BRANCHID", paramValue5);
						dictionary.Add("AUTH_CODE", input.PayCode);
						dictionary.Add("OUTORDERID", input.FlowNo);
						dictionary.Add("AMOUNT", Convert.ToInt32(input.Amount * 100m).ToString());
						dictionary.Add("FUNCODE", "SST003");
						dictionary.Add("NTIME", value);
						string text2 = AlipaySignature.CreateLinkString_new4(dictionary, true, false, Encoding.UTF8);
						text2 = text2 + "&" + paramValue6;
						GLog.WriteLog("接口地址：" + text);
						GLog.WriteLog("端口：" + paramValue2);
						string str2str = text2.ToString();
						GLog.WriteLog("MD5加签串：" + str2str.Replace(paramValue6, "******"));
						string text3 = SwiftPass.MD5Util.GetMD5(str2str.ToString(), "utf-8").ToLower();
						dictionary.Add("SIGN", text3);
						string requestContent = HttpClient.SerializeObject_new(dictionary);
						string text4 = string.Empty;
						TcpClient tcpClient = new TcpClient();
						NetworkStream networkStream;
						try
						{
							tcpClient.Connect(text, num);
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
							text4 = ReadJsonReply(networkStream);
							tcpClient.Close();
							GLog.WriteLog("服务响应数据：" + text4);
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
						string text5 = text4;
						if (string.IsNullOrEmpty(text5))
						{
							callBackAction.Invoke(2, "支付接口返回信息为空，付款失败");
							GLog.WriteLog("支付接口返回信息为空，付款失败");
						}
						else
						{
							JObject jObject = (JObject)JsonConvert.DeserializeObject(text5.ToString());
							string text6 = jObject["SUCCESS"].ToString();
							if (text6 == "00")
							{
								string value2 = jObject["ORDERID"].ToString();
								callBackAction.Invoke(1, value2 + "/" + Convert.ToInt32(input.Amount * 100m).ToString());
							}
							else if (text6 == "IN")
							{
								long num2 = 0L;
								do
								{
									if (num2 != 0L)
									{
										Thread.Sleep(3000);
									}
									GLog.WriteLog("需要进行第" + (num2 + 1L).ToString() + "次轮询，开始组装查询接口数据");
									num2 += 1L;
									callBackAction.Invoke(0, "正在等待用户支付...");
									string value3 = DateTime.Now.ToString("yyyyMMddHHmmss");
									dictionary = new Dictionary<string, string>();
									dictionary.Add("MCHTID", paramValue3);
									dictionary.Add("POSID", paramValue4);
									dictionary.Add("BRANCHID", paramValue5);
									dictionary.Add("OUTORDERID", input.FlowNo);
									dictionary.Add("AMOUNT", Convert.ToInt32(input.Amount * 100m).ToString());
									dictionary.Add("FUNCODE", "SST002");
									dictionary.Add("NTIME", value3);
									text2 = AlipaySignature.CreateLinkString_new4(dictionary, true, false, Encoding.UTF8);
									text2 = text2 + "&" + paramValue6;
									GLog.WriteLog("接口地址：" + text);
									GLog.WriteLog("端口：" + paramValue2);
									str2str = text2.ToString();
									GLog.WriteLog("MD5加签串：" + str2str.Replace(paramValue6, "******"));
									text3 = SwiftPass.MD5Util.GetMD5(str2str.ToString(), "utf-8").ToLower();
									dictionary.Add("SIGN", text3);
									requestContent = HttpClient.SerializeObject_new(dictionary);
									text4 = string.Empty;
									tcpClient = new TcpClient();
									try
									{
										tcpClient.Connect(text, num);
										if (!tcpClient.Connected)
										{
											GLog.WriteLog("建立Socket通信失败！");
											callBackAction.Invoke(2, "支付失败！建立Socket通信失败！");
											return;
										}
										networkStream = tcpClient.GetStream();
										networkStream = tcpClient.GetStream();
										byte[] bytes2 = Encoding.GetEncoding("UTF-8").GetBytes(requestContent.ToString());
										tcpClient.SendTimeout = 30000;
										networkStream.Write(bytes2, 0, bytes2.Length);
										GLog.WriteLog("向服务发送消息：" + requestContent.ToString());
										networkStream.ReadTimeout = 30000;
										text4 = ReadJsonReply(networkStream);
										tcpClient.Close();
										GLog.WriteLog("服务响应数据：" + text4);
									}
									catch (Exception ex2)
									{
										if (tcpClient != null)
										{
											tcpClient.Close();
										}
										GLog.WriteLog("支付查询异常！" + ex2.Message);
										callBackAction.Invoke(2, ex2.Message);
										return;
									}
									text5 = text4;
									if (string.IsNullOrEmpty(text5))
									{
										callBackAction.Invoke(2, "支付查询接口返回信息为空，付款失败");
										GLog.WriteLog("支付查询接口返回信息为空，付款失败");
										return;
									}
									jObject = (JObject)JsonConvert.DeserializeObject(text5.ToString());
									text6 = jObject["SUCCESS"].ToString();
									if (text6 == "00")
									{
										string text7 = jObject["PAYRESULT"].ToString();
										if (text7 == "00")
										{
											string value4 = jObject["ORDERID"].ToString();
											callBackAction.Invoke(1, value4 + "/" + Convert.ToInt32(input.Amount * 100m).ToString());
											return;
										}
										if (text7 == "IN")
										{
											callBackAction.Invoke(0, "正在等待用户支付...");
										}
										else if (text7 == "A0")
										{
											callBackAction.Invoke(2, "付款失败！通信响应码：" + text7 + "签名失败");
											return;
										}
										else
										{
											string value5 = jObject["ADDI"].ToString();
											callBackAction.Invoke(2, "付款失败！通信响应码：" + text7 + "/" + value5);
											return;
										}
									}
									else if (text6 == "IN")
									{
										callBackAction.Invoke(0, "正在等待用户支付...");
									}
									else
									{
										string value6 = jObject["ADDI"].ToString();
										callBackAction.Invoke(2, "付款失败！通信响应码：" + text6 + "/" + value6);
										return;
									}
								}
								while (!Config.IsCancelPay);
								callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");
								GLog.WriteLog("操作员取消交易.");
								callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
							}
							else if (text6 == "A0")
							{
								callBackAction.Invoke(2, "付款失败！银行通信响应：" + text6 + "/签名失败");
							}
							else if (text6 == "EE")
							{
								string value7 = jObject["ADDI"].ToString();
								callBackAction.Invoke(2, "付款失败！银行通信响应：" + text6 + "/" + value7);
							}
							else
							{
								string value8 = jObject["ADDI"].ToString();
								callBackAction.Invoke(2, "付款失败！银行通信响应：" + text6 + "/" + value8);
							}
						}
					}
				}
				catch (Exception ex3)
				{
					callBackAction.Invoke(2, "付款失败！" + ex3.Message + '/');
					GLog.WriteLog("执行[CCBPay]时出错" + ex3.Message);
				}
			}).BeginInvoke("", null, null);
		}
	}
}
