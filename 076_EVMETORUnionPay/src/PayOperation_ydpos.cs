/*
 * Sends a refund for an earlier order over a plain TCP connection and reports the result through
 * the callback, on a thread pool thread so the caller returns at once. The worker chooses
 * bankinfo423.ini, or bankinfo423_<store>.ini when MerchantNo contains MobileShopZB#. It reads
 * host, port, merchant ids and KEY, takes the original order number and amount from Memo, and
 * signs the fields with MD5. It writes the JSON once, reads one reply and maps its SUCCESS field:
 * "00" gives status 1, any other value gives status 2.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using EVMETOR.UnionPay.SwiftPass;
using TrustPay;
using Newtonsoft.Json.Linq;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// <para>银联通支付业务操作类</para>
    /// </summary>
    public partial class PayOperation
    {

        /// <summary>
        /// 建行退款（Socket通信）
        /// </summary>
        /// <param name="input"></param>
        /// <param name="callBackAction"></param>
        public static void CCBRefund_ydpos(BankParm input, Act callBackAction)
        {
            // Checked on the calling thread, so a missing callback throws to the caller rather
            // than on the worker.
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");
            new Action<string>(str =>
            {
                GLog.WriteLog_ydpos("退款开始");
                string bankMerchantNo = input.MerchantNo;
                GLog.WriteLog_ydpos("BankParm.MerchantNo ：" + bankMerchantNo);
                string iniDic = AppDomain.CurrentDomain.BaseDirectory + "\\bankinfo423.ini";
                if (bankMerchantNo.Contains("MobileShopZB#"))
                {
                    //如果存在#也接收
                    string[] pms = input.MerchantNo.Split('#');
                    // An empty store part, as in a MerchantNo ending in "MobileShopZB#", fails the
                    // refund with status 2 before any settings are read.
                    if (!string.IsNullOrEmpty(pms[1]) && pms[1] != "")
                    {
                        GLog.WriteLog_ydpos("BankParm.MerchantNo 传门店编号：" + pms[1]);
                    }
                    else
                    {
                        if (callBackAction != null)
                            callBackAction(2, "退款失败，BankParm.MerchantNo门店编号为空，请联系示例公司移动POS研发");
                        GLog.WriteLog_ydpos("退款失败，BankParm.MerchantNo门店编号为空，请联系示例公司移动POS研发");
                        return;
                    }
                    //ini文件
                    iniDic = AppDomain.CurrentDomain.BaseDirectory + "\\bankinfo423_" + pms[1] + ".ini";

                }
                GLog.WriteLog_ydpos("配置文件：" + iniDic);
                string seqno = "";
                bool successNotified = false;
                try
                {
                    string url = BankIniFileHelper.GetLocalSysParam("info", "URL", "203.0.113.10", iniDic);
                    string port = BankIniFileHelper.GetLocalSysParam("info", "PORT", "", iniDic);
                    string MCHTID = BankIniFileHelper.GetLocalSysParam("info", "MCHTID", "", iniDic);
                    string POSID = BankIniFileHelper.GetLocalSysParam("info", "POSID", "", iniDic);
                    string BRANCHID = BankIniFileHelper.GetLocalSysParam("info", "BRANCHID", "", iniDic);
                    string KEY = BankIniFileHelper.GetLocalSysParam("info", "KEY", "", iniDic);

                    string ip = url;
                    // NTIME is the local time to the second, 14 digits in yyyyMMddHHmmss form.
                    seqno = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // An empty or non-numeric PORT throws a FormatException here, which the outer
                    // catch reports as status 2.
                    int intport = Convert.ToInt32(port);
                    //退款参数
                    string[] values1 = input.Memo.Split('/');
                    if (values1.Length < 3)
                    {
                        if (callBackAction != null)
                            callBackAction(2, "退款信息有误！");
                        return;
                    }
                    Dictionary<string, string> paraTemp = new Dictionary<string, string>();

                    paraTemp.Add("MCHTID", MCHTID);
                    paraTemp.Add("POSID", POSID);
                    paraTemp.Add("BRANCHID", BRANCHID);
                    paraTemp.Add("REFORDERID", values1[1]);//写入退货之前的订单号
                    // REFAMOUNT is the refund in cents, so 8.50 becomes 850. AMOUNT is not
                    // converted and is taken from Memo exactly as given.
                    paraTemp.Add("REFAMOUNT", Convert.ToInt32(input.Amount * 100).ToString());
                    paraTemp.Add("AMOUNT", values1[2]);
                    paraTemp.Add("FUNCODE", "SST004");
                    paraTemp.Add("NTIME", seqno);

                    string linkstr = AlipaySignature.CreateLinkString_new4(paraTemp, true, false, Encoding.UTF8);
                    // KEY is appended as "&" plus KEY, with no "key=" name, after
                    // CreateLinkString_new4 joins the fields. SIGN is added only after hashing, so
                    // it is not part of the signed text.
                    linkstr = linkstr + "&" + KEY;
                    GLog.WriteLog_ydpos("接口地址：" + ip);
                    GLog.WriteLog_ydpos("端口：" + port);
                    string strSource = linkstr.ToString();
                    // Masking is skipped for an empty KEY because String.Replace throws on an
                    // empty search string.
                    GLog.WriteLog_ydpos("MD5加签串：" + (string.IsNullOrEmpty(KEY) ? strSource : strSource.Replace("&" + KEY, "&******")));
                    string signValue = MD5Util.GetMD5(strSource.ToString(), "utf-8").ToLower();
                    paraTemp.Add("SIGN", signValue);
                    string data = HttpClient.SerializeObject_new(paraTemp);


                    string mgs = string.Empty;
                    TcpClient client = new TcpClient();

                    try
                    {
                        // Connect throws when the host cannot be reached, so the inner catch
                        // closes the client and passes the exception message on as status 2.
                        client.Connect(url, intport);
                        if (!client.Connected)
                        {
                            GLog.WriteLog_ydpos("建立Socket通信失败！");

                            if (callBackAction != null)
                                callBackAction(2, "退款失败！建立Socket通信失败！");
                            return;
                        }
                        NetworkStream ns = client.GetStream();

                        NetworkStream fromServerStream = client.GetStream();
                        //将消息发给服务端
                        byte[] bufferOut = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(data.ToString());
                        // Send and read timeouts are both 30 seconds; exceeding either throws into
                        // the inner catch.
                        client.SendTimeout = 30000;
                        ns.Write(bufferOut, 0, bufferOut.Length);
                        GLog.WriteLog_ydpos("向服务发送消息：" + data.ToString());
                        //接收服务端的消息
                        byte[] bufferIn = new byte[1024];
                        fromServerStream.ReadTimeout = 30000;
                        // The reply is what this single Read returns, up to 1024 bytes, so the
                        // host must answer within that size in one read. Read returns 0 if the
                        // host closes without sending, which gives the empty-reply failure below.
                        int bytes = fromServerStream.Read(bufferIn, 0, 1024);
                        client.Close();
                        mgs = System.Text.Encoding.GetEncoding("UTF-8").GetString(bufferIn, 0, bytes);
                        GLog.WriteLog_ydpos("服务响应数据：" + mgs);
                    }
                    catch (System.Exception ex)
                    {
                        client.Close();
                        GLog.WriteLog_ydpos("退款异常！" + ex.Message);
                        if (callBackAction != null)
                            callBackAction(2, ex.Message);
                        return;
                    }
                    string value = mgs;
                    if (string.IsNullOrEmpty(value))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "退款接口返回信息为空，付款失败");
                        GLog.WriteLog_ydpos("退款接口返回信息为空，付款失败");
                        return;
                    }

                    // The reply must be a JSON object with a SUCCESS field, or parsing or the
                    // lookup throws into the outer catch. "A0" is reported as a signature failure;
                    // any other code other than "00" is reported with the raw code.
                    JObject json = (JObject)JsonConvert.DeserializeObject(value.ToString());
                    string return_code = json["SUCCESS"].ToString();

                    //解析成功
                    if (return_code == "00")
                    {
                        GLog.WriteLog_ydpos("退款成功！");
                        // Set before the callback runs, so that if the callback throws, the catch
                        // only logs and does not also send status 2.
                        successNotified = true;
                        if (callBackAction != null)
                            callBackAction(1, "退款成功！");
                    }
                    else
                    {
                        if (return_code == "A0")
                        {
                            GLog.WriteLog_ydpos("退款失败！通信响应码：" + return_code + "签名失败");
                            if (callBackAction != null)
                                callBackAction(2, "退款失败！通信响应码：" + return_code + "签名失败");
                        }
                        else
                        {
                            GLog.WriteLog_ydpos("退款失败！通信响应码：" + return_code);
                            if (callBackAction != null)
                                callBackAction(2, "退款失败！通信响应码：" + return_code);
                        }
                    }


                }
                catch (Exception ex)
                {
                    // This catch also covers exceptions thrown by the callback itself; after a
                    // success call no failure is reported to the caller.
                    GLog.WriteLog_ydpos("退款失败！执行[CCBRefund_ydpos]时出错" + ex.Message);
                    if (callBackAction != null && !successNotified)
                        callBackAction(2, "退款失败！" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }


    }
}
