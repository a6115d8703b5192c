/*
 * Handles pay, cancel and return for bank code "240" through the com.abc.trustpay.client library,
 * using a scanned payment code. CallMeth builds a fresh order number and resolves the code, asking
 * the operator through dialogs when needed. Util.confirmPayType then chooses between "微信" and
 * "支付宝", and the method posts a payment, a refund or an order-status query. Replies are read
 * through the static JSON.GetKeyValue, so each read must follow its matching postJSONRequest.
 * After most failed payments, the operator is asked repeatedly whether to query the order until it
 * shows as completed or the answer is "否".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using com.abc.trustpay.client;
using com.abc.trustpay.client.ebus;
using dotNetPOS;
using misDLL;
using Newtonsoft.Json;
using System.Data.OleDb;


namespace EVMETOR.UnionPay.BankInstance
{
    class Bank240 : BankBase
    {
        private string _inipath = Application.StartupPath + "\\bankinfos.ini";
        public Bank240()
        {
            this.BankCode = "240";
            this.BankName = "农行TrustPayClient";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Only Pay, Cancel and Return are accepted here; the query mode "M" is chosen inside
        /// CallMeth, never passed in.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Cancel: return CallMeth(input, "D");
                case TransType.Return: return CallMeth(input, "R");
                default: return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// The returned BankParm has Response 1 only when a payment, refund or status query
        /// confirms success. Early exits return it with only MessageText set, or with nothing set
        /// after a dialog message.
        /// </summary>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            BankParm result = new BankParm();
            string branchno = "";
            string ordername = "";
            // Both settings come from the [info] section of bankinfos.ini beside the executable;
            // without that file both stay empty, and the fallback text given for OrderDesc is
            // passed only on this path.
            if (File.Exists(Application.StartupPath + "\\bankinfos.ini") == true)
            {
                 branchno = BankIniFileHelper.GetLocalSysParam("info", "branch_no", "", Application.StartupPath + "\\bankinfos.ini");
                 ordername = BankIniFileHelper.GetLocalSysParam("info", "OrderDesc", "思迅软件", Application.StartupPath + "\\bankinfos.ini");
            }
            String ls_payType = "";
            // OrderDate (yyyy/MM/dd) and OrderTime (HH:mm:ss) go into payment and refund requests,
            // while ymdOrderDate (yyyyMMdd) goes into the order number.
            String OrderDate = DateTime.Now.Year + "/" + DateTime.Now.Month.ToString().PadLeft(2, '0') + "/" + DateTime.Now.Day.ToString().PadLeft(2, '0');
            String OrderTime = DateTime.Now.Hour.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
            String ymdOrderDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            String ReferenceNo = "";
            String random_4 = "";
            // The order number is branch_no + "JALVINO" + yyyyMMdd + HHmmss + milliseconds padded
            // to 4 + four random digits, 29 characters after branch_no. random.Next(9) yields 0–8,
            // so each of the four digits is in that range. This number names the new payment or
            // refund, and the status loop queries by it.
            Random random = new Random();
            while (random_4.Length < 4)
            {
                random_4 += random.Next(9).ToString(); ;
            }
            //增加精确到ms的时间,增加一个随机数
            ReferenceNo =branchno+ "JALVINO" + ymdOrderDate + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0') + DateTime.Now.Millisecond.ToString().PadLeft(4, '0') + random_4;
            // ReferenceId ends up holding the scanned payment code and is sent as AccountNo in
            // payment requests.
            string ReferenceId = "";
           

            // With no PayCode, the operator enters one in FrmBankNOchoose, and it is stored back
            // into input.PayCode for the type check below. On both paths, a code shorter than two
            // characters ends the call.
            if (String.IsNullOrEmpty(input.PayCode))
            {
                dotNetPOS.FrmBankNOchoose frm = new dotNetPOS.FrmBankNOchoose();
                frm.ShowDialog();
                string isT = frm.bankNo;
                frm.Dispose();
                if (string.IsNullOrEmpty(isT))
                {
                    MessageBox.Show("未选择交易方式！");
                    return result;
                }
                else
                {
                    if (isT.Length >= 2)
                    {
                        ReferenceId = isT;
                        input.PayCode = isT;
                    }
                    else
                    {
                        MessageBox.Show("录入条码有误！");
                        return result;
                    }

                }
            }
            else
            {
                if (input.PayCode.Length >= 2)
                {
                    ReferenceId = input.PayCode;
                }
                else
                {
                    MessageBox.Show("录入条码有误！");
                    return result;
                }
            }

            // Code "11" on a payment switches to recovering an earlier order. It needs today's
            // history file, dated by UTC plus 8 hours, under log\UnionPayHistoryOrder beside the
            // assembly; without it the call ends with an input error.
            if (input.PayCode == "11" && ls_transType == "C") // 支持农行异常查询
            {
                string file1 = "UnionPayHistoryOrder_" + (DateTime.UtcNow).AddHours(8).ToString("yyyy-MM-dd") + ".txt";
                string dePath1 = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string logfile1 = dePath1 + @"\log\" + "UnionPayHistoryOrder" + @"\" + file1;
                if (File.Exists(logfile1))
                {
                    FormVerification frm = new FormVerification();
                    frm.ShowDialog();
                    string retinfo = frm.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        result.MessageText = "没有选择订单进行相应查询！";
                        return result;
                    }
                    else
                    {
                        // The chosen order comes back "|"-separated: part 0 is the order number,
                        // part 1 the amount with two decimals, and part 3 the payment code. Only
                        // when part 1 equals this sale's amount (12.5 formats as "12.50") does the
                        // call become status query "M" for that order.
                        string[] sArray = retinfo.Split(new char[] { '|' });
                        if (Convert.ToDecimal(input.Amount).ToString("F2") == sArray[1])
                        {
                            ls_transType = "M";
                            input.Memo = sArray[0];
                            input.PayCode = sArray[3];
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        }
                        else
                        {
                            result.MessageText = "金额不一样，无需异常订单查询！";
                            return result;
                        }
                    }

                }
                else
                {
                    result.MessageText = "输入条码错误！";
                    return result;
                }
            }

            Boolean need_continue = false;

            // The type is taken from the possibly replaced PayCode. An empty result ends the call,
            // and for payments any value other than "微信" or "支付宝" later reaches the "仅支持微信和支付宝"
            // exit.
            String ls_PayType = Util.confirmPayType(input.PayCode);//根据条码确认支付方式
            if (String.IsNullOrEmpty(ls_PayType) || ls_PayType == "")
            {
                result.MessageText = "只支持微信支付宝二维码！";
                return result;
            }
            // Payments post their request here only for "微信", and "支付宝" payments continue to the
            // second switch; the query and refund cases always return from inside this switch.
            switch (ls_transType)
            {
                case "C":
                    {
                        result.TransType = TransType.Pay;
                        GLog.WriteLog("交易请求：" + ReferenceNo + "金额:" + Convert.ToDecimal(input.Amount).ToString("0.00"));
                        if(ls_PayType == "微信")
                        {
                            ls_payType = "微信";
                            //创建一个实例化的统一支付请求对象
                            UnifiedPaymentRequest request = new UnifiedPaymentRequest();

                            MerchantConfig merConfig = new MerchantConfig();

                            request.dicOrder["PayTypeID"] = "MICROPAY";//条码枪扫码支付
                            request.dicOrder["OrderNo"] = ReferenceNo;//订单编号,每次请求需要重新生成
                            request.dicOrder["ExpiredDate"] = "30";//订单超时时间-为空将按照农行发送系统配置
                            request.dicOrder["PAYED_RETURN_URL"] = "";//支付成功时,需要同步跳转的地址-为空将按照农行发送系统配置
                            request.dicOrder["OrderAmount"] = Convert.ToDecimal(input.Amount).ToString("0.00");//订单交易金额        
                            request.dicOrder["Fee"] = "";//手续费-默认为空,如为非空，则OrderAmount应等于Fee+商品金额
                            // The scanned payment code goes in AccountNo, and the order number
                            // identifies this payment if the status loop queries it later.
                            request.dicOrder["AccountNo"] = ReferenceId; 
                            request.dicOrder["CurrencyCode"] = "156";//币种-默认为156
                            request.dicOrder["ReceiverAddress"] = "北京";//地址-默认为北京
                            request.dicOrder["InstallmentMark"] = "0";//交易标识-默认为0
                            request.dicOrder["WAP_QUIT_URL"] = "";//WAP退出地址
                            request.dicOrder["PC_QR_PAY_MODE"] = "";//二维码相关参数
                            request.dicOrder["PC_QRCODE_WIDTH"] = "";
                            request.dicOrder["TIMEOUT_EXPRESS"] = "";
                            request.dicOrder["ChildMerchantNo"] = "";
                            request.dicOrder["InstallmentCode"] = "";
                            request.dicOrder["InstallmentNum"] = "";//分期代码-为空将使用农行配置数据
                            request.dicOrder["BuyIP"] = "";
                            request.dicOrder["OrderDesc"] = ordername;
                            request.dicOrder["OrderDate"] = OrderDate;//订单日期-默认为农行接收时的系统日期
                            request.dicOrder["OrderTime"] = OrderTime;//订单时间-默认为农行接收时的系统时间
                            request.dicOrder["orderTimeoutDate"] = "20400619104901";//订单最后支付日期-默认为农行接收时的系统时间,yyyyMMddHHmmss
                            request.dicOrder["CommodityType"] = "0499";// 商品类别-非彩票类交易统一上送填充：0632-互联网彩票及类彩票，0000-彩票实体投注站投注，0498-游戏直充，0499-非彩票类游戏币账户充，0501-非彩票类点卡充

                            //订单明细信息
                            Dictionary<string, string> orderItem1 = new Dictionary<string, string>(); 
                            // Both order items are fixed literals that do not reflect the sale;
                            // only ProductName takes the configured OrderDesc.
                            orderItem1["SubMerName"] = "测试二级商户1";
                            orderItem1["SubMerId"] = "12345";
                            orderItem1["SubMerMCC"] = "0000";
                            orderItem1["SubMerchantRemarks"] = "测试";
                            orderItem1["ProductID"] = "IP000001";
                            orderItem1["ProductName"] = ordername;
                            orderItem1["UnitPrice"] = "1.00";
                            orderItem1["Qty"] = "1";
                            orderItem1["ProductRemarks"] = "测试商品";
                            orderItem1["ProductType"] = "充值类";
                            orderItem1["ProductDiscount"] = "0.9";
                            orderItem1["ProductExpiredDate"] = "10";
                            request.dic.Add(1, orderItem1);

                            Dictionary<string, string> orderItem2 = new Dictionary<string, string>();
                            orderItem2["SubMerName"] = "测试二级商户1";
                            orderItem2["SubMerId"] = "12345";
                            orderItem2["SubMerMCC"] = "0000";
                            orderItem2["SubMerchantRemarks"] = "测试";
                            orderItem2["ProductID"] = "IP000001";
                            orderItem2["ProductName"] = ordername;
                            orderItem2["UnitPrice"] = "1.00";
                            orderItem2["Qty"] = "2";
                            orderItem2["ProductRemarks"] = "测试商品";
                            orderItem2["ProductType"] = "充值类";
                            orderItem2["ProductDiscount"] = "0.9";
                            orderItem2["ProductExpiredDate"] = "10";
                            request.dic.Add(2, orderItem2);

                            request.dicRequest["PaymentType"] = "8";//微信
                            request.dicRequest["PaymentLinkType"] = "1";
                            request.dicRequest["MerchantRemarks"] = "";
                            request.dicRequest["IsBreakAccount"] = "0";
                            request.dicRequest["NotifyType"] = "0";
                            request.dicRequest["ResultNotifyURL"] = "http://127.0.0.1";

                            //发送交易请求
                            request.postJSONRequest();
                        }

                        // After the break, the second switch's "微信" case does nothing, and the
                        // code goes on to read this request's reply.
                        break;
                    }
                case "M":
                    {
                            // The query checks the earlier order chosen in FormVerification, by
                            // the number now in input.Memo; that same number becomes ReferenceNo
                            // and starts Memo, so a refund splitting Memo on "/" finds that order.
                            result.TransType = TransType.Pay;
                            //创建一个实例化的即时订单查询对象
                            QueryOrderRequest queryRequest = new QueryOrderRequest();
                            queryRequest.queryRequest["PayTypeID"] = "ImmediatePay";//支付类型
                            queryRequest.queryRequest["OrderNo"] = input.Memo;//订单号
                            queryRequest.queryRequest["QueryDetail"] = "false";

                        // This branch only sets the label for Memo and logging; any type other
                        // than "微信" is labelled "支付宝".
                        if (ls_PayType == "微信")
                        {
                            ls_payType = "微信";
                        }
                        else
                        {
                            ls_payType = "支付宝";
                        }

                        GLog.WriteLog("查询请求：" + input.Memo + "金额:" + Convert.ToDecimal(input.Amount).ToString("0.00"));
                        queryRequest.postJSONRequest();
                        // JSON.GetKeyValue is static and takes no request, so these reads reflect
                        // the reply of the postJSONRequest just made.
                        string queryCode = com.abc.trustpay.client.JSON.GetKeyValue("ReturnCode");
                        string queryMessage = com.abc.trustpay.client.JSON.GetKeyValue("ErrorMessage");
                        // The Order value is Base64 text of a JSON object; a null or empty value
                        // leaves queryresult empty, which skips the Status lookup and fails the
                        // check below.
                        string queryresult = DecodeBase64(System.Text.Encoding.UTF8, com.abc.trustpay.client.JSON.GetKeyValue("Order"));
                        GLog.WriteLog("查询结果：" + queryresult);
                        if (String.IsNullOrEmpty(queryresult) == false)
                        {
                            queryresult = JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(queryresult)["Status"].ToString().Trim();//订单状态:03-交易完成
                        }
                        // Success needs both reply code "0000" and status "03"; anything else is
                        // shown to the operator and returned as MessageText with Response 0.
                        if (queryCode.Equals("0000") && queryresult == "03")
                        {
                            result.Response = Convert.ToInt16(1);
                            result.CardNo = "88888888";
                            result.Amount = input.Amount;
                            result.ReferenceNo = input.Memo;
                            result.OperID = input.OperID;
                            result.OperName = input.OperName;
                            result.Memo = input.Memo + "/" + ls_payType;
                            result.MessageText = "";
                            result.OperDate = DateTime.Now;
                            return result;
                        }
                        MessageBox.Show(queryCode + queryMessage);
                        result.MessageText = queryCode + queryMessage;
                        return result;
                    }
                case "D":
                case "R":
                    {
                        // Cancel and Return are handled identically and both report
                        // TransType.Return.
                        result.TransType = TransType.Return;

                        // input.Memo is expected in the "order number/pay type" form a successful
                        // payment stores; part 0 names the order to refund, and part 1 is carried
                        // into the new Memo.
                        String[] tmp2 = input.Memo.Split('/');

                        //创建一个实例化的退款请求对象
                        RefundRequest request = new RefundRequest();

                        //订单日期 
                        request.dicRequest["OrderDate"] = OrderDate;
                        //订单时间
                        request.dicRequest["OrderTime"] = OrderTime;
                        //退款转入账户
                        request.dicRequest["MerRefundAccountNo"] = "";
                        //退款转入账户姓名
                        request.dicRequest["MerRefundAccountName"] = "";
                        //原交易订单编号
                        request.dicRequest["OrderNo"] = tmp2[0];
                        //退款交易订单编号，长度小于等于30位
                        request.dicRequest["NewOrderNo"] = ReferenceNo;
                        //退款币种,北京地区默认为156
                        request.dicRequest["CurrencyCode"] = "156";
                        //退款金额
                        request.dicRequest["TrxAmount"] =  Convert.ToDecimal(input.Amount).ToString("0.00");
                        //可缺省，预留
                        request.dicRequest["RefundType"] = "";
                        //退款备注
                        request.dicRequest["MerchantRemarks"] = "";

                        GLog.WriteLog("退款请求：" + ReferenceNo + "原交易编号:" + tmp2[0]);

                        request.postJSONRequest();

                        // These are read immediately after the refund post because the static
                        // accessor reflects only the latest reply.
                        string refundCode = com.abc.trustpay.client.JSON.GetKeyValue("ReturnCode");
                        string refundMessage = com.abc.trustpay.client.JSON.GetKeyValue("ErrorMessage");

             

                        // On "0000", the new refund order number becomes ReferenceNo and leads
                        // Memo, with the original pay type kept after the slash so the record
                        // keeps the same layout.
                        if (refundCode.Equals("0000")) //交易成功
                        {
                            MessageBox.Show("退款成功！");
                            GLog.WriteLog(ReferenceNo + "|" + tmp2[0] + ls_payType + "退款成功");
                            result.Response = Convert.ToInt16(1);
                            result.CardNo = "88888888";
                            result.Amount = input.Amount;
                            result.ReferenceNo = ReferenceNo;
                            result.OperID = input.OperID;
                            result.OperName = input.OperName;
                            result.Memo = ReferenceNo + "/" + tmp2[1];
                            result.MessageText = "";
                            result.OperDate = DateTime.Now;
                        }
                        else
                        {
                            GLog.WriteLog(ReferenceNo + "|" + tmp2[0] + ls_payType + "退款失败");
                            result.MessageText = "退款失败，响应码：" + refundCode + refundMessage;
                        }
                        return result;
                    }
                default:
                    return result;
            }
            // This is the second stage for payments: "微信" was posted above, "支付宝" builds and posts
            // its request here, and any other type ends the call.
            switch (ls_PayType)
            {   
                case "微信":
                    break;
                case "支付宝":
                    {
                        ls_payType = "支付宝";
                        AlipayRequest request = new AlipayRequest();
                        MerchantConfig merConfig = new MerchantConfig();
                        // The fields mirror the "微信" request except for PayTypeID "ALI_PAY" and
                        // PaymentType "9".
                        request.dicOrder["PayTypeID"] = "ALI_PAY";
                        request.dicOrder["OrderNo"] = ReferenceNo;//订单编号,每次请求需要重新生成
                        request.dicOrder["ExpiredDate"] = "30";//订单超时时间
                        request.dicOrder["PAYED_RETURN_URL"] = "";//支付成功时需要同步跳转的地址
                        //订单交易金额
                        request.dicOrder["OrderAmount"] = Convert.ToDecimal(input.Amount).ToString("0.00");
                        request.dicOrder["Fee"] = "";//手续费-默认为空，如为非空，则OrderAmount应等于Fee+商品金额
                        request.dicOrder["AccountNo"] = ReferenceId;
                        request.dicOrder["CurrencyCode"] = "156";//币种-默认为156
                        request.dicOrder["ReceiverAddress"] = "北京";//地址-默认为北京
                        request.dicOrder["InstallmentMark"] = "0";//交易标识-默认为0
                        request.dicOrder["WAP_QUIT_URL"] = "";//WAP退出地址
                        request.dicOrder["PC_QR_PAY_MODE"] = "";//二维码相关参数
                        request.dicOrder["PC_QRCODE_WIDTH"] = "";
                        request.dicOrder["TIMEOUT_EXPRESS"] = "";
                        
                        request.dicOrder["ChildMerchantNo"] = "";//子商户编号
                        request.dicOrder["InstallmentCode"] = "";//分期代码-为空将使用农行配置数据
                        request.dicOrder["InstallmentNum"] = "";//分期数-为空将使用农行配置数据
                        request.dicOrder["BuyIP"] = "";//买家IP
                        request.dicOrder["OrderDesc"] = ordername ;

                        request.dicOrder["OrderDate"] = OrderDate;//以下4个参数为可选参数，不传入将自动填充订单支付成功日期和时间、订单最后支付日期和时间
                        request.dicOrder["OrderTime"] = OrderTime;
                        request.dicOrder["orderTimeoutDate"] = "20400619104901"; 
                        request.dicOrder["CommodityType"] = "0499"; // 商品类别-非彩票类交易统一上送填充：0632-互联网彩票及类彩票，0000-彩票实体投注站投注，0498-游戏直充，0499-非彩票类游戏币账户充，0501-非彩票类点卡充

                        //订单明细信息
                        Dictionary<string, string> orderItem1 = new Dictionary<string, string>();
                        orderItem1["SubMerName"] = "测试二级商户1";
                        orderItem1["SubMerId"] = "12345";
                        orderItem1["SubMerMCC"] = "0000";
                        orderItem1["SubMerchantRemarks"] = "测试";
                        orderItem1["ProductID"] = "IP000001";
                        orderItem1["ProductName"] = ordername;
                        orderItem1["UnitPrice"] = "1.00";
                        orderItem1["Qty"] = "1";
                        orderItem1["ProductRemarks"] = "测试商品";
                        orderItem1["ProductType"] = "充值类";
                        orderItem1["ProductDiscount"] = "0.9";
                        orderItem1["ProductExpiredDate"] = "10";
                        request.dic.Add(1, orderItem1);

                        Dictionary<string, string> orderItem2 = new Dictionary<string, string>();
                        orderItem2["SubMerName"] = "测试二级商户1";
                        orderItem2["SubMerId"] = "12345";
                        orderItem2["SubMerMCC"] = "0000";
                        orderItem2["SubMerchantRemarks"] = "测试";
                        orderItem2["ProductID"] = "IP000001";
                        orderItem2["ProductName"] = ordername;
                        orderItem2["UnitPrice"] = "1.00";
                        orderItem2["Qty"] = "2";
                        orderItem2["ProductRemarks"] = "测试商品";
                        orderItem2["ProductType"] = "充值类";
                        orderItem2["ProductDiscount"] = "0.9";
                        orderItem2["ProductExpiredDate"] = "10";
                        request.dic.Add(2, orderItem2);

                        //请求中额外信息添加
                        request.dicRequest["PaymentType"] = "9";//支付宝
                        request.dicRequest["PaymentLinkType"] = "1";
                        request.dicRequest["MerchantRemarks"] = "";
                        request.dicRequest["IsBreakAccount"] = "0";//是否分账交易
                        request.dicRequest["NotifyType"] = "0";//交易通知方式
                        request.dicRequest["ResultNotifyURL"] = "http://127.0.0.1";//需要跳转的URL

                        //发送交易请求
                        request.postJSONRequest();
                        break;
                    }
                default: {
                        
                        MessageBox.Show("仅支持微信和支付宝！");
                        result.MessageText = "仅支持微信和支付宝！";
                        return result;
                    }
            }

            // Both payment types reach this point right after their post, so these reads give that
            // payment's reply.
            string ReturnCode = com.abc.trustpay.client.JSON.GetKeyValue("ReturnCode");
            string ErrorMessage = com.abc.trustpay.client.JSON.GetKeyValue("ErrorMessage");
            string ls_payType2 = "";

            // A code other than "0000" sets need_continue to start the status loop. Codes
            // "AP6705", "AP6400" and "ER" return at once without querying; every other failure
            // first passes the flow number, payment code, order number and amount to
            // WriteLog_error_new.
            if (!ReturnCode.Equals("0000")) //交易异常
            {
                need_continue = true;
                result.MessageText = ReturnCode + ErrorMessage;
                GLog.WriteLog(ReferenceNo + ls_payType + "交易失败" + result.MessageText );
                MessageBox.Show(ReturnCode + ErrorMessage);
                if (ReturnCode.Equals("AP6705") || ReturnCode.Equals("AP6400") || ReturnCode.Equals("ER"))
                {
                    return result;
                }
                else
                { 
                GLog.WriteLog_error_new(input.FlowNo, input.PayCode, ReferenceNo, Convert.ToDecimal(input.Amount).ToString("F2"));
                }
            }
            else
            {
                GLog.WriteLog(ReferenceNo + ls_payType + "交易成功");
                // Immediate success fills the result and skips the loop; Memo is "order number/pay
                // type", the layout a later refund splits on "/".
                result.Response = Convert.ToInt16(1);
                result.CardNo = "88888888";
                result.Amount = input.Amount;
                result.ReferenceNo = ReferenceNo;
                result.OperID = input.OperID;
                result.OperName = input.OperName;
                result.Memo = ReferenceNo + "/" + ls_payType;
                result.MessageText = "";
                result.OperDate = DateTime.Now;
            }


            // Each pass asks through FrmBankSelectquery0981: "否" gives up with Response 0, "是"
            // queries ReferenceNo, and any other answer shows the dialog again. The loop ends only
            // on "否" or on a "0000" reply with status "03"; each other query result is shown, then
            // the loop waits 500 ms and asks again.
            while (need_continue)
            {
                { ls_payType2 = "是"; }
                FrmBankSelectquery0981 frm = new FrmBankSelectquery0981();
                frm.ShowDialog();
                ls_payType2 = frm.bankNo;
                frm.Dispose();
                if (ls_payType2 == "否")
                {
                    result.MessageText = "操作员取消交易,实际交易结果以手机显示为准！" ;
                    GLog.WriteLog(result.MessageText);
                    MessageBox.Show("操作员取消交易,实际交易结果以手机显示为准！");
                    return result;
                }
                else if (ls_payType2 == "是")
                {
                    QueryOrderRequest queryRequest2 = new QueryOrderRequest();
                    queryRequest2.queryRequest["PayTypeID"] = "ImmediatePay";//支付类型
                    queryRequest2.queryRequest["OrderNo"] = ReferenceNo;//订单号
                    queryRequest2.queryRequest["QueryDetail"] = "false";
                    GLog.WriteLog("查询请求：" + ReferenceNo + "金额:" + Convert.ToDecimal(input.Amount).ToString("0.00"));
                    queryRequest2.postJSONRequest();
                    ReturnCode = com.abc.trustpay.client.JSON.GetKeyValue("ReturnCode");
                    ErrorMessage = com.abc.trustpay.client.JSON.GetKeyValue("ErrorMessage");
                    string queryresult = DecodeBase64(System.Text.Encoding.UTF8, com.abc.trustpay.client.JSON.GetKeyValue("Order"));
                    GLog.WriteLog("查询结果：" + queryresult);
                    if (String.IsNullOrEmpty(queryresult) == false)
                    {
                        queryresult = JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(queryresult)["Status"].ToString().Trim();//订单状态:03-交易完成
                    }
                    if (ReturnCode.Equals("0000") && queryresult == "03") //状态
                    {

                        need_continue = false;
                        result.Response = Convert.ToInt16(1);
                        result.CardNo = "88888888";
                        result.Amount = input.Amount;
                        result.ReferenceNo = ReferenceNo;
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = ReferenceNo + "/" + ls_payType;
                        result.MessageText = "";
                        result.OperDate = DateTime.Now;
                    }
                    else
                    {
                        MessageBox.Show(ReturnCode + ErrorMessage);
                        need_continue = true;
                        Thread.Sleep(500);
                    }
                }

            }

            // This point is reached after an immediate success, or after the loop confirms the
            // order or a fast-fail code set the message.
            return result;
        }
        /// <summary>
        /// Decodes Base64 text with the given encoding. Any failure, including a null argument,
        /// returns the argument unchanged, so callers get either the decoded text or the original
        /// string.
        /// </summary>
        public static String DecodeBase64(Encoding encode, String result)
        {
            String decode = "";
            try
            {
                byte[] bytes = Convert.FromBase64String(result);
                decode = encode.GetString(bytes);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }

    }
}
