/*
 * Adapts the cashier's BankParm requests to a native payment terminal library: Request turns each
 * TransType into a one-letter code, and CallMeth does all the work. For card transactions CallMeth
 * builds a JSON jsonsaleinfo request with a tran_cd. It passes that through HYBankCashier into a
 * pre-sized output buffer and parses the reply as retinfo, where resp_cd "00" means success.
 * Scanned-code and no-card payments, and refunds of them, go instead to the FrmManager_in dialog,
 * whose result counts as success when status is "02". On success CallMeth writes a slash-separated
 * Memo, and a later refund splits that Memo apart to find the original order.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Each transaction is self-contained: CallMeth keeps everything in locals, so this class holds
    /// no per-transaction fields, and calls do not depend on one another except through the Memo a
    /// caller passes back.
    /// </summary>
    public class Bank282 : BankBase
    {
        /// <summary>
        /// Request body serialized to JSON for HYBankCashier. The code here fills only tran_cd,
        /// tran_amt and, for refunds and reprints, orig_sys_order_id. tran_amt is the amount in fen
        /// as an integer string, so 12.34 yuan is sent as "1234".
        /// </summary>
        public class jsonsaleinfo
        {
            /// <summary>
            /// 商户ID
            /// </summary>
            public string store_no { get; set; }
            /// <summary>
            /// 前台消费，必填，编号：1
            /// </summary>
            public string cashier_no { get; set; }
            /// <summary> 
            /// 员工号，必填
            /// </summary>
            public string cashier_employee_no { get; set; }
            /// <summary>
            ///系统订单号
            /// </summary>
            public string order_id { get; set; }
            /// <summary>
            /// 交易类型
            /// 
            /// 芝麻信用-老架构 交易类型
            /// 订单预冻结   LIFT_FROZEN  必需字段： cashier_no,cashier_employee_no,amount,order_id,payer_user,payer_user_id
            /// 订单解冻     UNFROZEN     必需字段： cashier_no,cashier_employee_no,amount,order_id
            /// 订单解冻支付 UNFROZEN_PAY 必需字段： cashier_no,cashier_employee_no,amount,order_id
            /// 订单完结     FINISH       必需字段： cashier_no,cashier_employee_no,amount,order_id
            /// 订单查询     QUERY        必需字段： cashier_no,cashier_employee_no,order_id
            /// </summary>
            public string tran_cd { get; set; }
            /// <summary>
            /// 付款码
            /// </summary>
            public string authCodeQR { get; set; }
            /// <summary>
            /// 交易卡种
            /// 支付宝：ALPAY
            /// 微信：WXPAY
            /// 翼支付：CTPAY
            /// 翼支付余额显示标识：YPAYBAL
            /// 银联QR交易：QR
            /// </summary>
            public string cardType { get; set; }

            /// <summary>
            /// 交易金额，单位为分
            /// </summary>
            public string tran_amt { get; set; }

            /// <summary>
            /// 银联返回的外部订单号
            /// </summary>
            public string orig_sys_order_id { get; set; }
        }

        /// <summary>
        /// Reply parsed from the native output buffer. CallMeth reads only resp_cd, resp_msg,
        /// pri_acct_no and sys_order_id; the remaining properties are deserialized but not used
        /// here.
        /// </summary>
        public class retinfo
        {
            /// <summary>
            /// 响应码
            /// </summary>
            public string resp_cd { get; set; }
            /// <summary>
            /// 响应码描述
            /// </summary>
            public string resp_msg { get; set; }
            /// <summary>
            /// 交易代码
            /// </summary>
            public string tran_cd { get; set; }
            /// <summary>
            /// 商户编号
            /// </summary>
            public string mcht_cd { get; set; }
            /// <summary>
            /// 终端号
            /// </summary>
            public string term_id { get; set; }
            /// <summary>
            /// 终端流水号
            /// </summary>
            public string term_seq { get; set; }
            /// <summary>
            /// 终端批次
            /// </summary>
            public string term_batch { get; set; }
            /// <summary>
            /// 交易日期时间MMDDHHmmss
            /// </summary>
            public string tran_dt_tm { get; set; }
            /// <summary>
            /// 系统订单号
            /// </summary>
            public string sys_order_id { get; set; }
            /// <summary>
            /// 系统参考号
            /// </summary>
            public string refer_no { get; set; }
            /// <summary>
            /// 付款账号
            /// </summary>
            public string pri_acct_no { get; set; }
            /// <summary>
            /// 交易金额
            /// </summary>
            public string tran_amt { get; set; }
            /// <summary>
            /// 交易卡种，信小程序 微小程序 二维码
            /// </summary>
            public string qr_type { get; set; }
            /// <summary>
            /// 清算日期
            /// </summary>
            public string sett_dt { get; set; }
            /// <summary>
            /// 预授权单号
            /// </summary>
            public string pre_auth_id { get; set; }
            /// <summary>
            /// 商户订单号
            /// </summary>
            public string order_id { get; set; }
        }
        /// <summary>
        /// Sets the identity values inherited from BankBase that describe this bank to the rest of
        /// the program.
        /// </summary>
        public Bank282()
        {
            BankCode = "282";
            BankName = "农信银V1.7";
            NeedRefNo = false;
        }

        /// <summary>
        /// Native entry point. Both arguments are marshalled as ANSI StringBuilders: the request
        /// goes in and the reply is written into the caller's pre-sized buffer. CallMeth treats a
        /// result of 0 as a normal reply and -11 as a reply that may need a follow-up query; it
        /// reports any other value as a call failure.
        /// </summary>
        [DllImport("c:\\gmc\\HuiyiCashierPos.dll", EntryPoint = "HYBankCashier", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        static extern int HYBankCashier(StringBuilder ls_str_in, StringBuilder ls_str_out);
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                    break;
                case TransType.Cancel:
                    return CallMeth(input, "D");
                    break;
                case TransType.Return:
                    return CallMeth(input, "R");
                    break;
                case TransType.Query:
                    return CallMeth(input, "I");
                    break;
                case TransType.SignIn:
                    return CallMeth(input, "A");
                    break;
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                    break;
                case TransType.Settle:
                    return CallMeth(input, "0");
                    break;
                default:
                    return new BankParm()
                    {
                        MessageText = "没有此接口"
                    };
                    break;
            }
        }
        /// <summary>
        /// Runs one transaction in three stages. First, optional dialogs pick the payment method or
        /// recover an earlier order. Next, a switch either completes the transaction through
        /// FrmManager_in and returns, or builds ls_reqArgIn for the native library. Last comes the
        /// native call and the parsing of its reply. Response is set to 1 only in the success
        /// branches, so every other return reports a failure with a MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            DateTime current = System.DateTime.Now;
            string transDate = current.ToString("yyyyMMddHHmmssffff");

            //响应参数
            BankParm res_info = new BankParm();

            //接口返回信息的对象
            commonRetParam ret = new commonRetParam();
            string respCode = string.Empty;

            // Starts as failure so that any early return below reports the transaction as not
            // done.
            res_info.Response = 0; //失败
            string tranAmt = string.Empty;
            string mercNo = input.PosID.Trim();   //商户号
            string cashier = input.OperID.Trim(); //收银员
            // Receipt file path: it is deleted before each native call and handed back in
            // PrintFile when the reply succeeds.
            string filePath = "c:\\gmc\\print.txt";  //打印小票文件路径
            Util.Space(1024);
            // The output buffer starts as 2048 spaces, which gives the native side that much room
            // to write the reply.
            StringBuilder strResult = new StringBuilder(Space(2048));
            string ls_reqArgIn = "";
            // Default payment label when the method chooser does not run.
            string bankNo = "银联卡";
            //··非云平台支付需先做仓去选择
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                // Only a pay with AutoFlag "2" asks the cashier to choose a method. The result
                // decides the route through PayCode: an empty PayCode leads to the native card
                // sale, and a non-empty one sends the sale to FrmManager_in.
                FrmBankchoose146 frmBankchoose146 = new FrmBankchoose146(ls_transType == "C");
                frmBankchoose146.ShowDialog();
                bankNo = frmBankchoose146.bankNo;//银行卡：银联卡；云闪付：银联无卡；支付宝：支付宝，云闪付：银联二维码；微信：微信

                //··如果用户在窗口上点叉，这里返回的是null
                if (string.IsNullOrEmpty(bankNo))
                {
                    res_info.MessageText = "收银员取消交易!";
                    return res_info;
                }
                else
                {   //银行卡先跳轉一下
                    // Choosing bank card clears PayCode so that case C falls through to the native
                    // card request instead of the dialog.
                    if (bankNo == "银行卡")
                    {   //··银行卡是银联刷卡，需要处理”
                        bankNo = "银联卡";
                        input.PayCode = "";
                    }
                    else
                    {
                        input.PayCode = frmBankchoose146.QrCode;//云闪付，支付宝，微信（条码）
                    }
                }
            }
            // 查询 订单 到底成功失败
            //云闪付扫码失败，字段11赋值为M只是查询订单用
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The UTC+8 date names the daily history file whatever the machine's time zone.
                // For example, 20:00 UTC already falls on the next day's file.
                DateTime utcNow = DateTime.UtcNow;
                DateTime beijingTime = utcNow.AddHours((double)8);
                string filename = "UnionPayHistoryOrder_" + beijingTime.ToString("yyyy-MM-dd") + ".txt";
                // The log folder is resolved next to the executing assembly, not the working
                // directory.
                string dllPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string FilePath = dllPath + @"\log\UnionPayHistoryOrder\" + filename;
                // Without today's history file there is no order to recover, so a PayCode of "11"
                // is rejected as a wrong code.
                if (File.Exists(FilePath))
                {
                    // FormVerification returns the chosen order as one '|'-separated string. Field
                    // 0 becomes Memo (the order number used by the query), field 1 is the amount
                    // and field 3 becomes PayCode.
                    FormVerification fomred = new FormVerification();
                    fomred.ShowDialog();
                    var retinfo = fomred.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        res_info.MessageText = "没有选择订单进行相应查询！";
                        return res_info;
                    }
                    else
                    {
                        string[] retarr = retinfo.Split('|');
                        // Recovery only continues when the chosen order's amount matches this sale
                        // formatted with two decimals; an Amount of 12.5 must match "12.50". A
                        // mismatch returns without any query.
                        if (input.Amount.ToString("F2") == retarr[1])
                        {
                            // Switching to M makes the switch below query the recovered order
                            // instead of taking a new payment.
                            ls_transType = "M";

                            input.Memo = retarr[0];
                            input.PayCode = retarr[3];
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        }
                        else { res_info.MessageText = "金额不一样，无需异常订单查询！"; return res_info; }
                    }
                }
                else
                {
                    res_info.MessageText = "输入条码错误！";
                    return res_info; ;
                }
            }
            switch (ls_transType)
            {
                // Queries the recovered order through FrmManager_in with TransType forced to
                // Query. Status "02" is taken as a completed payment, and res_info is filled like
                // a no-card payment, including the NOCARDPay tag so that a later refund also goes
                // through the dialog.
                case "M":
                    res_info.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in frmpagser = new FrmManager_in(input);
                    frmpagser.ShowDialog();
                    ret = frmpagser.Ret;
                    if (ret.status == "02")
                    {
                        // Amount times 100, converted to text by the SISString helpers, becomes
                        // the third slash-separated field of the Memo. The Memo layout is
                        // parCode/orderNo/amount/message/NOCARDPay.
                        string Amount = SISString.TryStr(SISString.TryInt(input.Amount * 100));
                        res_info.Response = 1;//成功
                        res_info.CardNo = "99999999999999999999";
                        res_info.Amount = input.Amount;
                        res_info.ReferenceNo = string.IsNullOrEmpty(ret.orderNo_SX) ? string.Empty : ret.orderNo_SX;
                        res_info.OperID = input.OperID;
                        res_info.OperName = input.OperName;
                        res_info.Memo = ret.parCode + "/" + ret.orderNo_SX + "/" + Amount + "/" + ret.Msg + "/NOCARDPay";
                        res_info.MessageText = "付款成功！";
                    }
                    else
                    {
                        res_info.MessageText = ret.Msg;
                    }
                    return res_info;
                    break;
                case "C":
                    res_info.TransType = TransType.Pay;
                    //··小额免密免签云闪付或点击云闪付小额消费申请二维码
                    if (!string.IsNullOrEmpty(input.PayCode))
                    {
                        // Any non-empty PayCode is settled entirely by the dialog, and the method
                        // returns here without calling the native library.
                        FrmManager_in frm = new FrmManager_in(input);
                        frm.ShowDialog();
                        ret = frm.Ret;
                        if (ret.status== "02")
                        {
                            string Amount = SISString.TryStr(SISString.TryInt(input.Amount * 100));
                            res_info.Response = 1;//成功
                            res_info.CardNo = "99999999999999999999";
                            res_info.Amount = input.Amount;
                            res_info.ReferenceNo = string.IsNullOrEmpty(ret.orderNo_SX) ? string.Empty : ret.orderNo_SX;
                            res_info.OperID = input.OperID;
                            res_info.OperName = input.OperName;
                            if (ls_transType == "C")
                            {
                                res_info.Memo = ret.parCode + "/" + ret.orderNo_SX + "/" + Amount + "/" + ret.Msg + "/NOCARDPay";
                            }
                            else
                            {
                                res_info.Memo = ret.parCode + "/" + ret.orderNo_SX + "/" + Amount + "/NOCARDPay";

                            }
                            res_info.MessageText = res_info.TransType == TransType.Pay ? "付款成功！" : "退款成功！";
                        }
                        else { res_info.MessageText = ret.Msg; }
                        return res_info;
                    }
                    else
                    {
                        // Card sale. Convert.ToInt32 rounds to the nearest even value, so 12.345
                        // yuan gives 1234.5 fen and then 1234. The break then leads to the native
                        // call with tran_cd 902.
                        int ls_yuan_amt = Convert.ToInt32(input.Amount * 100);
                        tranAmt = ls_yuan_amt.ToString();
                        var saleinfo = new jsonsaleinfo()
                        {
                            tran_cd = "902",
                            tran_amt = tranAmt
                        };
                        ls_reqArgIn = HttpClient.SerializeObject_new(saleinfo);
                        break;
                    }
                case "D":
                case "R":
                    // Cancel and return share one path. A Memo containing NOCARDPay marks a
                    // dialog-made payment, so the refund goes back through FrmManager_in.
                    // Otherwise the Memo is read as order/amount for a native refund.
                    res_info.TransType = TransType.Cancel;
                    if (input.Memo.Contains("NOCARDPay"))
                    {
                        FrmManager_in frmret = new FrmManager_in(input);
                        frmret.ShowDialog();
                        ret = frmret.Ret;
                        if (ret.status=="02")
                        {
                            string Amount = SISString.TryStr(SISString.TryInt(input.Amount * 100));
                            res_info.Response = 1;//成功
                            res_info.CardNo = "99999999999999999999";
                            res_info.Amount = input.Amount;
                            res_info.ReferenceNo = string.IsNullOrEmpty(ret.orderNo_SX) ? string.Empty : ret.orderNo_SX;
                            res_info.OperID = input.OperID;
                            res_info.OperName = input.OperName;
                            if (ls_transType == "C")
                            {
                                res_info.Memo = ret.parCode + "/" + ret.orderNo_SX + "/" + Amount + "/" + ret.Msg + "/NOCARDPay";
                            }
                            else
                            {
                                res_info.Memo = ret.parCode + "/" + ret.orderNo_SX + "/" + Amount + "/NOCARDPay";

                            }
                            res_info.MessageText = res_info.TransType == TransType.Pay ? "付款成功！" : "退款成功！";
                        }
                        else { res_info.MessageText = ret.Msg; };
                        return res_info;
                    }
                    // Whole calendar days between today and the original operation date. Only 0,
                    // the same day, takes the first branch below; later days and future dates go
                    // to the else branch.
                    DateTime ActionDate = DateTime.Now;
                    DateTime Date1 = ActionDate.Date; DateTime Date2 = input.OperDate.Date;
                    int days = (Date1 - Date2).Days;

                    int ls_yuan_amt3 = Convert.ToInt32(input.Amount * 100);
                    tranAmt = ls_yuan_amt3.ToString();


                    // A card Memo is sys_order_id/amount as written on success further down. For
                    // example, "A1/12.50" gives tradeNo "A1" and receAmt "12.50". A Memo with
                    // fewer than two fields cannot be refunded and returns.
                    string[] arrmemo = input.Memo.Split('/');
                    string tradeNo = string.Empty;
                    string receAmt = string.Empty;
                    if (arrmemo.Length >= 2)
                    {
                        tradeNo = arrmemo[0];
                        receAmt = arrmemo[1];
                    }
                    else
                    {
                        res_info.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return res_info;
                    }
                    // A same-day refund of the full original amount sends tran_cd 903. A partial
                    // amount, or a refund on another day, sends 904. Every branch sets TransType
                    // to Return, even when the request came in as a cancel.
                    if (days >= 0 && days < 1)
                    {
                        if (input.Amount == Convert.ToDecimal(receAmt))
                        {
                            res_info.TransType = TransType.Return;
                            ls_reqArgIn = Newtonsoft.Json.JsonConvert.SerializeObject(
                          new jsonsaleinfo()
                          {
                              tran_cd = "903",
                              tran_amt = tranAmt,
                              orig_sys_order_id = tradeNo
                          }
                          );
                        }
                        else
                        {
                            res_info.TransType = TransType.Return;
                            ls_reqArgIn = Newtonsoft.Json.JsonConvert.SerializeObject(
                          new jsonsaleinfo()
                          {
                              tran_cd = "904",
                              tran_amt = tranAmt,
                              orig_sys_order_id = tradeNo
                          }
                          );
                        }
                    }
                    else
                    {
                        res_info.TransType = TransType.Return;
                        ls_reqArgIn = Newtonsoft.Json.JsonConvert.SerializeObject(
                          new jsonsaleinfo()
                          {
                              tran_cd = "904",
                              tran_amt = tranAmt,
                              orig_sys_order_id = tradeNo
                          }
                       );
                    }
                    break;
                case "I":
                    // Query, print, settle and sign-in requests carry only a tran_cd and send no
                    // amount. Their success reply goes to the non-card branch below.
                    res_info.TransType = TransType.Query;
                    ls_reqArgIn = HttpClient.SerializeObject_new(
                        new jsonsaleinfo()
                        {
                            tran_cd = "931"
                        }
                     );
                    break;
                case "P":
                    res_info.TransType = TransType.PrintTheTrans;
                    // An empty ReferenceNo sends 921. Otherwise 922 is sent with ReferenceNo as
                    // the original order, so a specific transaction can be reprinted.
                    if (input.ReferenceNo.Trim().Length == 0)
                    {
                        ls_reqArgIn = HttpClient.SerializeObject_new(
                            new jsonsaleinfo()
                            {
                                tran_cd = "921"
                            }
                        );
                    }
                    else
                    {
                        ls_reqArgIn = HttpClient.SerializeObject_new(
                            new jsonsaleinfo()
                            {
                                tran_cd = "922",
                                orig_sys_order_id = input.ReferenceNo
                            }
                        );
                    }
                    break;
                case "0":
                    res_info.TransType = TransType.Settle;
                    ls_reqArgIn = HttpClient.SerializeObject_new(
                        new jsonsaleinfo()
                        {
                            tran_cd = "923"
                        }
                    );
                    break;
                case "A":
                    // Sign-in sends tran_cd 900. Like settle and query, its reply is judged only
                    // by resp_cd.
                    res_info.TransType = TransType.SignIn;
                    ls_reqArgIn = HttpClient.SerializeObject_new(
                        new jsonsaleinfo()
                        {
                            tran_cd = "900"
                        }
                     );
                    break;
                default:
                    res_info.MessageText = "没有此交易类型";
                    return res_info;
                    break;
            }
            try
            {
                /*
                 * 每次调用黑匣子前必须删除打印小票文件（Z小票文件），否则成功后会打印历史文件。
                 */
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                GLog.WriteLog("请求" + ls_reqArgIn);
                StringBuilder ls_reqArgInSB = new StringBuilder(ls_reqArgIn);
                int ret1 = 100;
                ret1 = HYBankCashier(ls_reqArgInSB, strResult);
                GLog.WriteLog("返回" + strResult.ToString());
                // A result of 0 goes straight to parsing; -11 goes to parsing after the check
                // below. Any other value returns at once with that value in the message.
                if (ret1 != 0 && ret1 != -11)
                {
                    //函数调用异常
                    res_info.MessageText = "银联动态库HYBankCashier方法调用异常! 返回值" + ret1.ToString();
                    return res_info;
                }
                else if (ret1 == -11)
                {
                    //返回值为-11时需要进行查询
                    GLog.WriteLog("函数返回值为-11");
                    try
                    {
                        // On -11 the first reply is parsed. Only resp_cd "98" triggers a follow-up
                        // query with tran_cd 931, whose reply overwrites strResult and is what
                        // gets parsed afterwards. A parse error here is reported as a connection
                        // failure.
                        var existRet = Newtonsoft.Json.JsonConvert.DeserializeObject<retinfo>(strResult.ToString());
                        if (existRet.resp_cd == "98")
                        {
                            GLog.WriteLog("返回值resp_cd为98,进行查询交易");
                            var saleinfoq = new jsonsaleinfo();
                            saleinfoq.tran_cd = "931";
                            string q = HttpClient.SerializeObject_new(saleinfoq);
                            GLog.WriteLog("查询请求" + ls_reqArgIn);
                            StringBuilder strResultq = new StringBuilder(q);
                            HYBankCashier(strResultq, strResult);
                            GLog.WriteLog("查询返回" + strResult.ToString());
                        }
                    }
                    catch (Exception err1)
                    {
                        string exMsg = "连接银联pos失败:" + err1.Message;
                        res_info.MessageText = exMsg;
                        return res_info;
                    }

                }

            }
            catch (Exception ex)
            {
                // Exceptions from deleting the receipt file or from the native call itself end the
                // transaction as failed, with the exception text in the message.
                string exMsg = "连接银联pos失败:" + ex.Message;
                res_info.MessageText = exMsg;
                return res_info;
            }
            // An all-blank buffer means the library wrote no reply, so there is nothing to parse.
            if (strResult.ToString().Trim().Length < 1)
            {
                res_info.MessageText = "返回的长度为0";
                return res_info;
            }
            else
            {

                var json = Newtonsoft.Json.JsonConvert.DeserializeObject<retinfo>(strResult.ToString());
                if (json == null)
                {
                    res_info.MessageText = "返回数据异常";
                    return res_info;
                }

                // Success depends only on resp_cd "00". Any other code goes to the else branch,
                // which puts the code and resp_msg side by side in MessageText and leaves Response
                // at 0.
                string responseCode = json.resp_cd.Trim();
                if (responseCode == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")       //刷卡、退货、撤销 只取 卡号和成功标志
                    {
                        string cardno = json.pri_acct_no.Trim();
                        // An empty account number or the all-F value is replaced by a fixed string
                        // of nines. A number of twenty or more characters is cut to its first
                        // twenty.
                        if ((cardno.Length == 0) || (cardno == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF"))
                        {
                            cardno = "9999999999999999999";
                        }
                        if (cardno.Length >= 20)
                        {
                            cardno = cardno.Substring(0, 20).Trim();
                        }
                        // 系统订单号 交易金额
                        string sys_order_id = json.sys_order_id.Trim();
                        // The Memo is sys_order_id/amount rounded to two places, which is the
                        // layout the D/R case splits for a later refund. ReferenceNo is a constant
                        // here, so refunds rely on the Memo, not on ReferenceNo.
                        string order_amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        string information = sys_order_id + '/' + order_amt;//用于以后退款。" 

                        res_info.Response = 1;//成功
                        res_info.CardNo = cardno;//卡号
                        res_info.Amount = input.Amount;//交易金额
                        res_info.ReferenceNo = "123456";
                        res_info.PrintFile = filePath;//打印小票文件路径（Z小票文件路径）
                        res_info.OperID = input.OperID;//操作员
                        res_info.OperName = input.OperName;//操作员
                        res_info.Memo = information;
                        res_info.MessageText = @"";//提示信息，可返回银行提示信息
                    }
                    else
                    {
                        // Non-card transactions report success with an empty card number, a zero
                        // amount and an empty Memo, but still return the receipt path for
                        // printing.
                        res_info.Response = 1;//成功
                        res_info.CardNo = "";//卡号
                        res_info.Amount = 0.00M;//交易金额
                        res_info.ReferenceNo = "";
                        res_info.PrintFile = filePath;//打印小票文件路径（Z小票文件路径）
                        res_info.OperID = input.OperID;//操作员
                        res_info.OperName = input.OperName;//操作员
                        res_info.Memo = "";
                        res_info.MessageText = @"";//提示信息，可返回银行提示信息
                    }
                }//其他为失败
                else
                {
                    string kuozhanma = json.resp_msg.Trim();
                    UnicodeEncoding convertor = new UnicodeEncoding();
                    string strShow = convertor.GetString(new UnicodeEncoding().GetBytes(kuozhanma));
                    res_info.MessageText = "交易失败，响应码：" + responseCode + kuozhanma;
                }
                return res_info;
            }
        }





        /// <summary>
        /// Returns a string of count spaces; zero gives an empty string and a negative count makes
        /// PadLeft throw. It provides the initial contents of the output buffer.
        /// </summary>
        protected string Space(int count)
        {
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }

        /// <summary>
        /// Keeps the last num characters of str. For example, ("123456", 4) gives "3456", and a
        /// string no longer than num comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int starlen = 0;
            if (str.Length > num)
            {
                starlen = str.Length - num;
                str = str.Substring(starlen, num);
            }
            return str;
        }

    }


}
