/*
 * Runs a scanned-code payment against a gateway whose settings live in bankinfo424.ini, on a
 * thread pool thread, and reports through the callback: status 0 for progress while waiting, 1
 * with the flow number on success, and 2 with a message on failure. The worker reads and checks
 * the settings, then uploads terminal details once if is_up_terminal is "0". It maps the scanned
 * code to a pay_source, sends a signed pay request, and polls the query URL while the order is
 * USERPAYING. Each request is signed the same way: the fields are joined into a link string,
 * "&key=" plus md5key is appended, and the lowercase MD5 hex becomes the sign field.
 * Config.IsCancelPay is read only inside the polling loop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.UnionPay.SwiftPass;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// <para>银联通支付业务操作类</para>
    /// </summary>
    public partial class PayOperation
    {

        /// <summary>
        /// 网联开放平台2.0-支付宝微信支付对接
        /// </summary>
        /// <param name="input"></param>
        /// <param name="callBackAction"></param>
        public static void WLKV2Pay(BankParm input, Act callBackAction)
        {
            // Checked on the calling thread, so a missing callback throws straight to the caller
            // instead of being raised on the worker where nothing would observe it.
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");
            // Delegate BeginInvoke runs the body on a thread pool thread, so WLKV2Pay returns at
            // once and every callback is raised from that worker thread; a WinForms caller has to
            // marshal to the UI thread itself. EndInvoke is never called, so the catch at the end
            // of the body is where failures are reported.
            new Action<string>(str =>
            {
                try
                {

                    //从配置文件中获取网联地址参数
                    string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfo424.ini");
                    string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", Application.StartupPath + "\\bankinfo424.ini");
                    string refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", Application.StartupPath + "\\bankinfo424.ini");
                    string refundqueryurl = BankIniFileHelper.GetLocalSysParam("info", "refundqueryurl", "", Application.StartupPath + "\\bankinfo424.ini");
                    string upterminalurl = BankIniFileHelper.GetLocalSysParam("info", "upterminalurl", "", Application.StartupPath + "\\bankinfo424.ini");
                    string isv_no = BankIniFileHelper.GetLocalSysParam("info", "isv_no", "", Application.StartupPath + "\\bankinfo424.ini");
                    string bank_code = BankIniFileHelper.GetLocalSysParam("info", "bank_code", "", Application.StartupPath + "\\bankinfo424.ini");
                    string bank_mer_no = BankIniFileHelper.GetLocalSysParam("info", "bank_mer_no", "", Application.StartupPath + "\\bankinfo424.ini");
                    string bank_shop_no = BankIniFileHelper.GetLocalSysParam("info", "bank_shop_no", "", Application.StartupPath + "\\bankinfo424.ini");
                    string bank_org_no = BankIniFileHelper.GetLocalSysParam("info", "bank_org_no", "", Application.StartupPath + "\\bankinfo424.ini");
                    string device_no = BankIniFileHelper.GetLocalSysParam("info", "device_no", "", Application.StartupPath + "\\bankinfo424.ini");
                    string terminal_id = BankIniFileHelper.GetLocalSysParam("info", "terminal_id", "", Application.StartupPath + "\\bankinfo424.ini");
                    string terminal_ip = BankIniFileHelper.GetLocalSysParam("info", "terminal_ip", "", Application.StartupPath + "\\bankinfo424.ini");
                    // is_up_terminal, manufacturer and upterminalurl are not in the required list:
                    // any is_up_terminal value other than exactly "0", including an empty or
                    // absent one, skips the terminal upload, and manufacturer is sent as read,
                    // even when empty.
                    string is_up_terminal = BankIniFileHelper.GetLocalSysParam("info", "is_up_terminal", "", Application.StartupPath + "\\bankinfo424.ini");
                    string manufacturer = BankIniFileHelper.GetLocalSysParam("info", "manufacturer", "", Application.StartupPath + "\\bankinfo424.ini");
                    string md5key = BankIniFileHelper.GetLocalSysParam("info", "md5key", "", Application.StartupPath + "\\bankinfo424.ini");
                    string rsaprikey = BankIniFileHelper.GetLocalSysParam("info", "rsaprikey", "", Application.StartupPath + "\\bankinfo424.ini");
                    GLog.WriteLog("交易开始");

                    //必填参数检验
                    if (string.IsNullOrEmpty(payurl))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败，payurl地址为空，请检查配置文件bankinfo424.ini");
                        GLog.WriteLog("付款失败，payurl地址为空，请检查配置文件bankinfo424.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(queryurl))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败，queryurl为空，请检查配置文件bankinfo424.ini");
                        GLog.WriteLog("付款失败，queryurl为空，请检查配置文件bankinfo424.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(refundurl))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败，refundurl为空，请检查配置文件bankinfo424.ini");
                        GLog.WriteLog("付款失败，refundurl为空，请检查配置文件bankinfo424.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(refundqueryurl))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败，refundqueryurl为空，请检查配置文件bankinfo424.ini");
                        GLog.WriteLog("付款失败，refundqueryurl为空，请检查配置文件bankinfo424.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(isv_no))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败，isv_no为空，请检查配置文件bankinfo424.ini");
                        GLog.WriteLog("付款失败，isv_no为空，请检查配置文件bankinfo424.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(bank_code))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败，bank_code为空，请检查配置文件bankinfo424.ini");
                        GLog.WriteLog("付款失败，bank_code为空，请检查配置文件bankinfo424.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(bank_mer_no))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败，bank_mer_no为空，请检查配置文件bankinfo424.ini");
                        GLog.WriteLog("付款失败，bank_mer_no为空，请检查配置文件bankinfo424.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(bank_shop_no))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败，bank_shop_no为空，请检查配置文件bankinfo424.ini");
                        GLog.WriteLog("付款失败，bank_shop_no为空，请检查配置文件bankinfo424.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(bank_org_no))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败，bank_org_no为空，请检查配置文件bankinfo424.ini");
                        GLog.WriteLog("付款失败，bank_org_no为空，请检查配置文件bankinfo424.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(device_no))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败，device_no为空，请检查配置文件bankinfo424.ini");
                        GLog.WriteLog("付款失败，device_no为空，请检查配置文件bankinfo424.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(terminal_id))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败，terminal_id为空，请检查配置文件bankinfo424.ini");
                        GLog.WriteLog("付款失败，terminal_id为空，请检查配置文件bankinfo424.ini");
                        return;
                    }

                    if (string.IsNullOrEmpty(terminal_ip))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败，terminal_ip为空，请检查配置文件bankinfo424.ini");
                        GLog.WriteLog("付款失败，terminal_ip为空，请检查配置文件bankinfo424.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(md5key))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败，md5key为空，请检查配置文件bankinfo424.ini");
                        GLog.WriteLog("付款失败，md5key为空，请检查配置文件bankinfo424.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(rsaprikey))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败，rsaprikey为空，请检查配置文件bankinfo424.ini");
                        GLog.WriteLog("付款失败，rsaprikey为空，请检查配置文件bankinfo424.ini");
                        return;
                    }

                    //终端信息上传，上传成功之后bankinfo424中is_up_terminal从0改为1，重启的话，就不用再上传了
                    if (is_up_terminal == "0")
                    {
                        GLog.WriteLog("终端信息上传开始");
                        Dictionary<string, string> terminal_dic = new Dictionary<string, string>();
                        terminal_dic.Add("isv_no", isv_no);
                        terminal_dic.Add("bank_mer_no", bank_mer_no);
                        terminal_dic.Add("bank_shop_no", bank_shop_no);
                        terminal_dic.Add("manufacturer", manufacturer);
                        terminal_dic.Add("operation_id", "00");
                        terminal_dic.Add("bank_org_no", bank_org_no);
                        terminal_dic.Add("device_no", device_no);
                        terminal_dic.Add("terminal_id", terminal_id);
                        // Each request gets a fresh nonce: a GUID in "N" format, which is 32 hex
                        // digits with no hyphens.
                        terminal_dic.Add("nonce_str", System.Guid.NewGuid().ToString("N"));
                        terminal_dic.Add("terminal_type", "11");
                        string str_terminal = AlipaySignature.CreateLinkString_new2(terminal_dic, true, false, System.Text.Encoding.UTF8);
                        // The key is appended as the last pair after the link string of the other
                        // fields. The sign field is added to the dictionary only after hashing, so
                        // it is never part of the signed text.
                        str_terminal = str_terminal + "&key=" + md5key;
                        GLog.WriteLog("接口地址：" + upterminalurl);
                        string sign_terminal_value = str_terminal.ToString();
                        // The log replaces the appended key with asterisks so md5key is not
                        // written out. The key was already checked as non-empty, which
                        // String.Replace needs for its search string.
                        GLog.WriteLog("MD5加签串：" + sign_terminal_value.Replace("&key=" + md5key, "&key=******"));
                        string sign_terminal = MD5Util.GetMD5(sign_terminal_value.ToString(), "utf-8").ToLower();
                        terminal_dic.Add("sign", sign_terminal);
                        string terminal_json = HttpClient.SerializeObject_new(terminal_dic);
                        GLog.WriteLog("请求报文：" + terminal_json);
                        // Posts the JSON to upterminalurl, passing 20 as the timeout argument; an
                        // empty reply ends the payment with status 2.
                        string terminal_value = HttpClient.HttpReqJson(upterminalurl, terminal_json, 20);
                        GLog.WriteLog("响应报文：" + terminal_value);

                        if (string.IsNullOrEmpty(terminal_value))
                        {
                            if (callBackAction != null)
                                callBackAction(2, "终端信息上传接口返回信息为空，付款失败");
                            GLog.WriteLog("终端信息上传接口返回信息为空，付款失败");
                            return;
                        }
                        // A reply that is not a JSON object, or has no return_code, throws here; a
                        // failing reply with no return_msg throws at the next lookup. In each case
                        // the outer catch reports status 2. Any return_code other than "00000"
                        // counts as failure.
                        JObject json_terminal = (JObject)JsonConvert.DeserializeObject(terminal_value.ToString());
                        string terminal_returncode = json_terminal["return_code"].ToString();
                        if (string.IsNullOrEmpty(terminal_returncode) || terminal_returncode != "00000")
                        {
                            string terminal_returnmsg = json_terminal["return_msg"].ToString();
                            if (callBackAction != null)
                                callBackAction(2, "付款失败,银行终端信息上传接口返回：" + terminal_returncode + terminal_returnmsg);
                            GLog.WriteLog("付款失败,银行终端信息上传接口返回：" + terminal_returncode + terminal_returnmsg);
                            return;
                        }

                        //修改bankini文件中是否已经上传过
                        BankIniFileHelper.SetLocalSysParam("info", "is_up_terminal", "1", Application.StartupPath + "\\bankinfo424.ini");
                        GLog.WriteLog("终端信息上传结束");
                    }

                    string pay_source = string.Empty;
                    // Util.confirmPayType classifies the scanned auth code by kind. The four known
                    // kinds each map to a fixed pay_source value; an unrecognised kind leaves
                    // pay_source empty, and the request is still signed and sent.
                    string paytype = Util.confirmPayType(input.PayCode);
                    if (paytype == "支付宝")
                    {
                        pay_source = "1";
                    }
                    else if (paytype == "银联码")
                    {
                        pay_source = "4";
                    }
                    else if (paytype == "数字人民币")
                    {
                        pay_source = "6";
                    }
                    else if (paytype == "微信")
                    {
                        pay_source = "0";
                    }
                    else
                    {
                        pay_source = "";
                    }
                    // Terminal details appear in two shapes. terminal_info is an object for the
                    // MicroPayReq body, and ter_info is the same three values as hand-built JSON
                    // text for the signed dictionary. Both must carry the same terminal_id,
                    // terminal_ip and type "11".
                    Terminal_Info terminal_info = new Terminal_Info();
                    terminal_info.terminal_id = terminal_id;
                    terminal_info.terminal_type = "11";
                    terminal_info.terminal_ip = terminal_ip;
                    String ter_info = "{\"terminal_id\":\"" + terminal_id + "\",\"terminal_ip\":\"" + terminal_ip + "\",\"terminal_type\":\"11\"}";

                    //支付接口
                    Dictionary<string, string> payParams = new Dictionary<string, string>();

                    payParams.Add("isv_no", isv_no);
                    payParams.Add("bank_code", bank_code);
                    payParams.Add("bank_mer_no", bank_mer_no);
                    payParams.Add("bank_shop_no", bank_shop_no);
                    payParams.Add("mer_order_no", input.FlowNo);
                    // Converts the amount to cents: 12.34 times 100 becomes 1234. Convert.ToInt32
                    // rounds to the nearest integer rather than truncating, so a binary result
                    // such as 1233.9999999999998 still gives 1234.
                    payParams.Add("amount", Convert.ToInt32(input.Amount * 100).ToString());
                    payParams.Add("pay_source", pay_source);
                    payParams.Add("auth_code", input.PayCode);
                    payParams.Add("notify_url", "http://payapi.example:18111/wlkv2call/rec");
                    payParams.Add("bank_org_no", bank_org_no);
                    payParams.Add("device_no", device_no);
                    payParams.Add("subject", "B2C");
                    // Kept in a variable because the same nonce must appear in both the signed
                    // dictionary and the request body.
                    string nonce_str_value = System.Guid.NewGuid().ToString("N");
                    payParams.Add("nonce_str", nonce_str_value);
                    payParams.Add("sign_type", "MD5");
                    payParams.Add("terminal_info", ter_info);

                    // Same signing steps as the terminal upload: link string, then "&key=" plus
                    // md5key, then lowercase MD5, with sign added after hashing.
                    string linkstr = AlipaySignature.CreateLinkString_new2(payParams, true, false, System.Text.Encoding.UTF8);
                    linkstr = linkstr + "&key=" + md5key;
                    GLog.WriteLog("接口地址：" + payurl);
                    string sign_value = linkstr.ToString();
                    GLog.WriteLog("MD5加签串：" + sign_value.Replace("&key=" + md5key, "&key=******"));
                    string sign = MD5Util.GetMD5(sign_value.ToString(), "utf-8").ToLower();
                    payParams.Add("sign", sign);

                    MicroPayReq mr = new MicroPayReq();
                    mr.isv_no = isv_no;
                    mr.bank_code = bank_code;
                    mr.bank_mer_no = bank_mer_no;
                    mr.bank_shop_no = bank_shop_no;
                    mr.mer_order_no = input.FlowNo;
                    mr.amount = Convert.ToInt32(input.Amount * 100).ToString();
                    mr.pay_source = pay_source;
                    mr.auth_code = input.PayCode;
                    mr.bank_org_no = bank_org_no;
                    mr.device_no = device_no;
                    mr.subject = "B2C";
                    mr.nonce_str = nonce_str_value;
                    mr.sign_type = "MD5";
                    mr.terminal_info = terminal_info;
                    mr.notify_url = "http://payapi.example:18111/wlkv2call/rec";
                    mr.sign = sign;
                    string str = HttpClient.SerializeObject_new(mr);
                    GLog.WriteLog("请求报文：" + str);
                    // Posts the serialized MicroPayReq to payurl with timeout argument 20. An
                    // empty reply is reported as failure, and no query is attempted.
                    string value = HttpClient.HttpReqJson(payurl, str, 20);
                    GLog.WriteLog("响应报文：" + value);
                    if (string.IsNullOrEmpty(value))
                    {
                        if (callBackAction != null)
                            callBackAction(2, "支付接口返回信息为空，付款失败");
                        GLog.WriteLog("支付接口返回信息为空，付款失败");
                        return;
                    }

                    JObject json = (JObject)JsonConvert.DeserializeObject(value.ToString());
                    string return_code = json["return_code"].ToString();

                    //解析失败
                    if (string.IsNullOrEmpty(return_code) || return_code != "00000")
                    {
                        string return_msg = json["return_msg"].ToString();
                        if (callBackAction != null)
                            callBackAction(2, "付款失败,银行接口返回：" + return_code + return_msg);
                        GLog.WriteLog("付款失败,银行接口返回：" + return_code + return_msg);
                        return;
                    }
                    // data is turned back into text and parsed again. This works whether the
                    // gateway sends data as a nested object or as a JSON string. A missing data or
                    // order_state key throws into the outer catch.
                    string str0 = json["data"].ToString();
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(str0.ToString());
                    string order_state = jobj["order_state"].ToString();
                    // USERPAYING is the only state that starts polling. SUCCESS reports status 1
                    // with the flow number. Every other value, whether listed below or not,
                    // reports status 2 with the state text.
                    if (order_state == "USERPAYING")
                    {

                        // checkTime counts query rounds. It numbers the log line and decides
                        // whether to sleep: 0 means the first query runs right after the pay
                        // reply.
                        long checkTime = 0;
                        // The loop has no attempt limit. It ends only on SUCCESS, any other final
                        // state, a non-"00000" reply, an exception, or a cashier cancel.
                        while (true)
                        {
                            //不能立即查询
                            if (checkTime != 0)
                            {
                                // Waits 3 seconds between rounds on the worker thread. A cancel
                                // can therefore take up to one sleep plus one query request to
                                // take effect.
                                System.Threading.Thread.Sleep(3000);
                            }
                            GLog.WriteLog("需要进行第" + (checkTime + 1).ToString() + "次轮询，开始组装查询接口数据");
                            checkTime += 1;

                            // Status 0 is sent before each query and again after each USERPAYING
                            // reply, so the caller receives repeated progress messages while the
                            // customer pays.
                            if (callBackAction != null)
                                callBackAction(0, "正在等待用户支付...");
                            Dictionary<string, string> queryParams = new Dictionary<string, string>();

                            // The query is keyed by mer_order_no, the flow number used in the pay
                            // request. It gets a new nonce each round, so each round's sign
                            // differs.
                            queryParams.Add("isv_no", isv_no);
                            queryParams.Add("bank_code", bank_code);
                            queryParams.Add("bank_mer_no", bank_mer_no);
                            queryParams.Add("bank_shop_no", bank_shop_no);
                            queryParams.Add("mer_order_no", input.FlowNo);
                            queryParams.Add("nonce_str", System.Guid.NewGuid().ToString("N"));
                            queryParams.Add("sign_type", "MD5");
                            string linkstr0 = AlipaySignature.CreateLinkString_new2(queryParams, true, false, System.Text.Encoding.UTF8);
                            linkstr0 = linkstr0 + "&key=" + md5key;
                            GLog.WriteLog("接口地址：" + queryurl);
                            string sign_value0 = linkstr0.ToString();
                            GLog.WriteLog("MD5加签串：" + sign_value0.Replace("&key=" + md5key, "&key=******"));
                            string sign0 = MD5Util.GetMD5(sign_value0.ToString(), "utf-8").ToLower();
                            queryParams.Add("sign", sign0);
                            string str1 = HttpClient.SerializeObject_new(queryParams);
                            GLog.WriteLog("请求报文：" + str1);
                            string value0 = HttpClient.HttpReqJson(queryurl, str1, 20);
                            GLog.WriteLog("响应报文：" + value0);
                            // An empty query reply does not fail the payment. The loop queries
                            // again unless the cashier has set the cancel flag, in which case the
                            // call ends with status 2.
                            if (string.IsNullOrEmpty(value0))
                            {
                                GLog.WriteLog("支付查询接口返回信息为空，继续查询");
                                if (!Config.IsCancelPay)
                                    continue;
                                if (callBackAction != null)
                                    callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                                GLog.WriteLog("操作员取消交易.");
                                return;
                            }

                            JObject json0 = (JObject)JsonConvert.DeserializeObject(value0.ToString());
                            string return_code0 = json0["return_code"].ToString();

                            //解析失败
                            if (string.IsNullOrEmpty(return_code0) || return_code0 != "00000")
                            {
                                string return_msg0 = json0["return_msg"].ToString();
                                if (callBackAction != null)
                                    callBackAction(2, "付款失败,银行查询接口返回：" + return_code0 + return_msg0);
                                GLog.WriteLog("付款失败,银行查询接口返回：" + return_code0 + return_msg0);
                                return;
                            }
                            string str2 = json0["data"].ToString();
                            JObject jobj0 = (JObject)JsonConvert.DeserializeObject(str2.ToString());
                            string order_state1 = jobj0["order_state"].ToString();
                            if (order_state1 == "USERPAYING")
                            {
                                if (callBackAction != null)
                                    callBackAction(0, "正在等待用户支付...");
                            }
                            else if (order_state1 == "SUCCESS")
                            {
                                if (callBackAction != null)
                                    callBackAction(1, input.FlowNo);
                                GLog.WriteLog("付款成功");
                                return;
                            }
                            else
                            {
                                if (callBackAction != null)
                                    callBackAction(2, "付款失败,银行接口返回：" + order_state1);
                                GLog.WriteLog("付款失败,银行接口返回：" + order_state1);
                                return;
                            }
                            // Cancel is checked only after a USERPAYING reply, so a SUCCESS or
                            // final state in the same round takes precedence over a cancel. On
                            // cancel the caller gets status 0 and then status 2 with the same
                            // text.
                            if (Config.IsCancelPay)
                            {
                                if (callBackAction != null)
                                    callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                                GLog.WriteLog("操作员取消交易.");
                                if (callBackAction != null)
                                    callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                                return;
                            }
                        }
                    }
                    else if (order_state == "SUCCESS")
                    {
                        if (callBackAction != null)
                            callBackAction(1, input.FlowNo);
                        GLog.WriteLog("付款成功");
                        return;
                    }
                    else if (order_state == "FAILD")
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败,银行接口返回：" + order_state);
                        GLog.WriteLog("付款失败,银行接口返回：" + order_state);
                        return;
                    }
                    else if (order_state == "REFUNDED")
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败,银行接口返回：" + order_state);
                        GLog.WriteLog("付款失败,银行接口返回：" + order_state);
                        return;
                    }
                    else if (order_state == "REFUNDING")
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败,银行接口返回：" + order_state);
                        GLog.WriteLog("付款失败,银行接口返回：" + order_state);
                        return;
                    }
                    else if (order_state == "PORTIONREFUNDED")
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败,银行接口返回：" + order_state);
                        GLog.WriteLog("付款失败,银行接口返回：" + order_state);
                        return;
                    }
                    else
                    {
                        if (callBackAction != null)
                            callBackAction(2, "付款失败,银行接口返回：" + order_state);
                        GLog.WriteLog("付款失败,银行接口返回：" + order_state);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from JSON parsing, missing keys, the helpers or the callback
                    // itself land here and are reported as status 2. A callback that throws while
                    // handling status 1 therefore also receives a status 2 call.
                    if (callBackAction != null)
                        callBackAction(2, "付款失败！" + ex.Message);
                    GLog.WriteLog("执行[WLKV2.Pay]时出错" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }


    }
}
