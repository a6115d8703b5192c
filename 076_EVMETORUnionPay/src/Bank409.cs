/*
 * Bank409 turns a BankParm request into either a scanned-code transaction run through the
 * FrmManager_in dialog or a terminal transaction sent through the native umsTraditionalPay export.
 * Request maps each TransType to a one-letter code. CallMeth uses that code, the AutoFlag choice
 * dialog, PayCode and Memo to pick type "01" (terminal) or "02" (code). A PayCode of "11" on a
 * payment opens the day's history-order picker and turns the call into an order query ("M").
 * Terminal replies are split on '|'. A successful sale stores reply fields and a two-digit subType
 * in Memo, and a later cancel or return reads them back to rebuild its request.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SIS.PubInterface;
using LitJson;
using CASHIERS_INTERFACE;
using SIS.DataAccess;
using System.Runtime.InteropServices;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Declares no fields of its own beyond the constructor's BankBase settings; every CallMeth run
    /// works on fresh locals, so one instance can serve one request after another.
    /// </summary>
    public class Bank409 : BankBase
    {
        //返回交易信息结构体
        public struct MIS_POS_STR
        {
            /// <summary>
            /// The SizeConst widths would only matter if the struct were marshalled as a block;
            /// here each field is passed or concatenated as an ordinary string, so a longer value
            /// is not cut to the stated width.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]           //终端号
            public string pos_client_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]           //操作员
            public string oper_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]           //交易类型(见附录2)
            public string txn_type;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]          //交易编码(见附录3)
            public string txn_code;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]          //交易金额
            public string tr_amount;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]           //参考号
            public string ref_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]           //MIS交易单号
            public string mis_trade_number;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]           //打印LRC
            public string lrcno;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]          //REFERENC
            public string reference;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]          //PAYCODE
            public string paycode;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]          //流水号
            public string flow_no;

        };

        /// <summary>
        /// Loaded from an absolute path. The first argument receives mis_pos.txn_type and the
        /// second txn_code. ls_str_in carries the pipe-separated request, and callers pre-fill
        /// ls_str_out with 2048 spaces so it has room for the reply. Callers ignore the uint result
        /// and read only ls_str_out.
        /// </summary>
        [DllImport("c:\\gmc\\umsDevTool_sp30.dll", EntryPoint = "umsTraditionalPay")]
        private static extern uint umsTraditionalPay(string type, string txn_type, StringBuilder ls_str_in, StringBuilder ls_str_out);
        public Bank409()
        {
            BankCode = "409";
            BankName = "银联商务MISPOS1.1.4+Upay";
            NeedRefNo = false;
        }

        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Query://查询交易记录
                    return CallMeth(input, "I");
                case TransType.SignIn://连接pos终端
                    return CallMeth(input, "A");
                case TransType.PrintLast://返回上一笔交易信息
                case TransType.PrintTheTrans://返回指定交易
                    return CallMeth(input, "P");
                case TransType.Settle://结算
                    return CallMeth(input, "0");
                //无法匹配的交易
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// First fixes type from the code, the AutoFlag dialog, PayCode and Memo. Then it may
        /// redirect a "11" payment into a history query. Finally it runs the dialog branch for "02"
        /// or the native branch for "01". Early exits return bankParm with Response 0 and a
        /// MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankParm = new BankParm();
            MIS_POS_STR mis_pos = new MIS_POS_STR();
            commonRetParam result = new commonRetParam();
            string order_content = string.Empty;
            // Failure is the default; only the success paths below set Response to 1.
            bankParm.Response = 0;
            string payType = "";
            string type = "";
            string typestr = String.Empty;
            if (ls_transType == "C")
            {
                // With AutoFlag "2" the cashier picks card or code in FrmBankchoose146, and an
                // empty bankNo means the dialog was dismissed. The type set here is provisional,
                // because the PayCode check below sets it again: an empty QrCode still ends as
                // card type "01".
                if (input.AutoFlag == "2")
                {
                    FrmBankchoose146 frmbankchoose = new FrmBankchoose146(ls_transType == "C");
                    frmbankchoose.ShowDialog();
                    typestr = frmbankchoose.bankNo;
                    if (String.IsNullOrEmpty(typestr))
                    {
                        bankParm.MessageText = "收银员取消交易!";
                        return bankParm;
                    }
                    else if (typestr == "银行卡")
                    {
                        input.PayCode = "";
                        type = "01";
                    }
                    else //微信支付宝
                    {
                        input.PayCode = frmbankchoose.QrCode;
                        type = "02";
                    }
                }
            }
            // An empty PayCode means a card payment. Otherwise Util.confirmPayType must recognise
            // the scanned code, and an unrecognised code ends the call. M reaches this point only
            // if a caller passes it directly, since the history redirect comes later.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (String.IsNullOrEmpty(input.PayCode))
                {
                    payType = "银联卡";
                    type = "01";
                }
                else
                {
                    type = "02";
                    payType = Util.confirmPayType(input.PayCode);
                    if (String.IsNullOrEmpty(payType) || payType == "")
                    {
                        bankParm.MessageText = "只支持微信支付宝银联数字人民币二维码！";
                        return bankParm;
                    }

                }

            }

            // Memo part [0] is the payType saved by the original sale. The dialog branch writes
            // payType + "/" + message, so one of the four code-wallet names routes to "02". A
            // terminal-sale Memo starts with its reference number, which routes to "01".
            if (ls_transType == "D" || ls_transType == "R")
            {
                string[] memoArr = input.Memo.Split('/');

                payType = memoArr[0];
                if (payType == "支付宝" || payType == "微信" || payType == "银联码" || payType == "数字人民币")
                {
                    type = "02";
                }
                else
                {
                    type = "01";
                }
            }

            // Query, settle, print and sign-in always go to the terminal.
            if (ls_transType == "I" || ls_transType == "0" || ls_transType == "P" || ls_transType == "A")
            {
                type = "01";
            }
            // PayCode "11" on a payment is treated as a command, not a code. It looks for today's
            // history-order file and, if the file exists, lets the cashier pick an earlier order
            // to query instead of paying.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // Adding eight hours to UtcNow gives the UTC+8 calendar date whatever the
                // machine's time zone. The file name takes the form
                // UnionPayHistoryOrder_yyyy-MM-dd.txt.
                DateTime dt = DateTime.UtcNow.AddHours(8);
                string filename = "UnionPayHistoryOrder_" + dt.ToString("yyyy-MM-dd") + ".txt";//获取当天的日志文件名
                string appStartupPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);//获取当前目录
                string POSOrderFile = appStartupPath + "\\log\\UnionPayHistoryOrder\\" + filename;

                // The file is not read here. Its existence only decides whether FormVerification
                // is shown, and a missing file ends the call as a wrong code.
                if (System.IO.File.Exists(POSOrderFile))
                {
                    FormVerification frmVerification = new FormVerification();//实例查询界面窗口，弹出用户选择框
                    frmVerification.ShowDialog();//弹出窗口，让用户选择相应的订单
                    string retinfo = frmVerification.retinfo; //返回选择的订单
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);//写入日志文件中
                    if (String.IsNullOrEmpty(retinfo))
                    {
                        bankParm.MessageText = "没有选择订单进行相应查询！";
                        return bankParm;
                    }
                    // The picked line must have at least four '|' parts. Part [0] becomes Memo
                    // (the order number for the query), [1] is the amount to compare and [3]
                    // becomes PayCode.
                    string[] Orderarr = retinfo.Split('|');
                    // For example, Amount 12.5 formats as "12.50", so part [1] must be exactly
                    // "12.50"; "12.5" would not match.
                    if (input.Amount.ToString("F2") == Orderarr[1])//判断选择的订单金额是否与下单时的金额一致
                    {
                        // Switching to "M" sends the request down the dialog branch as an order
                        // query. An empty part [3] marks a card order, which this path refuses to
                        // verify.
                        ls_transType = "M";
                        input.Memo = Orderarr[0];
                        input.PayCode = Orderarr[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);

                        if (String.IsNullOrEmpty(Orderarr[3]))
                        {
                            type = "01";
                            bankParm.MessageText = "刷卡不支持核销！";
                            return bankParm;
                        }
                        else
                        {
                            type = "02";
                        }


                    }
                    else
                    {
                        bankParm.MessageText = "金额不一样，无需异常订单查询！";
                        return bankParm;
                    }
                }
                else
                {
                    bankParm.MessageText = "输入条码错误！";
                    return bankParm;
                }
            }
            // Each case opens FrmManager_in with input, whose TransType tells the dialog what to
            // run, and reads Ret. Status "02" counts as success. A success fills fixed CardNo and
            // ReferenceNo values and stores payType + "/" + result.Msg in Memo, the shape the
            // cancel/return routing above expects.
            if (type == "02")
            {
                switch (ls_transType)
                {
                    case "C":

                        // For a payment, input.TransType is still Pay as Request received it.
                        FrmManager_in pay = new FrmManager_in(input);
                        pay.ShowDialog();
                        result = pay.Ret;
                        if (result.status.Equals("02"))
                        {
                            bankParm.Response = 1;
                            bankParm.OperDate = input.OperDate;
                            bankParm.Amount = input.Amount;
                            bankParm.CardNo = "9999999999999999999";
                            bankParm.OperID = input.OperID;
                            bankParm.MerchantNo = input.MerchantNo;
                            bankParm.ReferenceNo = "123456";
                            bankParm.Memo = payType + "/" + result.Msg;

                        }
                        else
                        {
                            bankParm.Response = 0;
                            bankParm.MessageText = result.Msg;

                        }

                        break;
                    case "R":
                    case "D":
                        // Memo must split into at least two '/' parts (payType and the stored
                        // message); a single part is rejected before any dialog opens.
                        string[] memoArr = input.Memo.Split('/');
                        if (memoArr.Length <= 1)
                        {
                            bankParm.Response = 0;
                            GLog.WriteLog("Memo信息有误:" + input.Memo);
                            bankParm.MessageText = "Memo信息有误";
                            return bankParm;
                        }
                        payType = memoArr[0];
                        // Cancel and return are both set to TransType.Return on the result and on
                        // input, so the dialog runs a refund either way.
                        bankParm.TransType = TransType.Return;
                        input.TransType = TransType.Return;
                        FrmManager_in cancelMethod = new FrmManager_in(input);
                        cancelMethod.ShowDialog();
                        result = cancelMethod.Ret;
                        if (result.status.Equals("02"))
                        {
                            String alltotal = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));

                            bankParm.Response = 1;
                            bankParm.OperDate = input.OperDate;
                            bankParm.Amount = input.Amount;
                            bankParm.CardNo = "9999999999999999999";
                            bankParm.OperID = input.OperID;
                            bankParm.MerchantNo = input.MerchantNo;
                            bankParm.ReferenceNo = "123456";
                            bankParm.Memo = payType + "/" + result.Msg;
                        }
                        else
                        {
                            bankParm.Response = 0;
                            bankParm.MessageText = result.Msg;
                        }

                        break;

                    case "M":
                        // The dialog receives Query, and input.Memo holds the order number taken
                        // from the history line.
                        bankParm.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in queryOrderInfo = new FrmManager_in(input);
                        queryOrderInfo.ShowDialog();
                        result = queryOrderInfo.Ret;
                        if (result.status.Equals("02"))
                        {
                            bankParm.Response = 1;
                            bankParm.OperDate = input.OperDate;
                            bankParm.Amount = input.Amount;
                            bankParm.CardNo = "9999999999999999999";
                            bankParm.OperID = input.OperID;
                            bankParm.MerchantNo = input.MerchantNo;
                            bankParm.ReferenceNo = "123456";
                            bankParm.Memo = payType + "/" + result.Msg;
                        }
                        else
                        {
                            bankParm.Response = 0;
                            bankParm.MessageText = result.Msg;
                        }
                        break;

                    default:
                        bankParm.Response = 0;
                        bankParm.MessageText = "不支持此交易类型";
                        return bankParm;
                }



                return bankParm;
            }
            else if (type == "01")
            {
                // Builds the request string COcall for the operation, calls the native export,
                // then parses the '|'-separated reply.
                order_content = string.Empty;
                // PosID and OperID are trimmed and right-padded with spaces to 8 characters, so
                // they must be at most 8 characters after trimming.
                string posCode = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
                string OperCode = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
                mis_pos.pos_client_no = posCode;
                mis_pos.oper_no = OperCode;
                // Deleted before each native call so a file left by an earlier call is not
                // returned as PrintFile; non-sale successes return this path.
                string POSOrderfile = "c:\\gmc\\print.txt";
                //生成当前时间
                string currentDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                // currentDate ends as a 14-digit local yyyyMMddHHmmss timestamp. For code payments
                // it is the first part of flow_no.
                currentDate = currentDate + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

                // Random single digits are appended until there are six. Timestamp plus serial
                // gives a 20-character flow_no, which matches the field's declared width of 20.
                String serialNo = "";
                Random ran = new Random();
                while (serialNo.Length < 6)
                {
                    serialNo = serialNo + ran.Next(9).ToString();
                }
                string alldata = "";
                // The reply buffer starts as 2048 spaces, giving the native call room to write
                // into.
                string resultBuf = Util.Space(2048);

                StringBuilder resultIn = new StringBuilder();
                resultIn.Append(resultBuf);
                // subType records the payment method and becomes the last two characters of a
                // successful sale's Memo. Cancel/return reads it back with GetLastStr to send the
                // same txn_type as the sale.
                string subType = "00";
                string cyTYpe = "";
                switch (ls_transType)
                {
                    case "D":
                    case "R":
                        // 01 maps to txn_type "01", 02 or 03 to "03", and 04–06 to "10". For
                        // example, a Memo ending in "05" gives "10". Any other tail leaves
                        // txn_type null.
                        subType = GetLastStr(input.Memo, 2);
                        if (subType == "01")
                        {
                            mis_pos.txn_type = "01";
                        }
                        else if (subType == "02" || subType == "03")
                        {
                            mis_pos.txn_type = "03";
                        }
                        else if (subType == "04" || subType == "05" || subType == "06")
                        {
                            mis_pos.txn_type = "10";
                        }
                        break;
                    case "C":
                        // bankNo starts with a two-digit method code. Code "04" also carries the
                        // scanned code after a '/'.
                        FrmBankchoose409 frmbankchoose = new FrmBankchoose409();
                        frmbankchoose.ShowDialog();
                        typestr = frmbankchoose.bankNo;
                        if (String.IsNullOrEmpty(typestr))
                        {
                            MessageBox.Show("未选择交易方式！");
                            return bankParm;
                        }
                        // The checks for "01" and "02" are separate ifs. The "03"/"04" pair is its
                        // own if/else chain, so choices "01" and "02" also test it and match
                        // neither branch.
                        if (typestr.Substring(0, 2) == "01")
                        {
                            subType = "01";
                            mis_pos.txn_type = "01";
                            mis_pos.txn_code = "01";

                        }
                        if (typestr.Substring(0, 2) == "02")
                        {
                            subType = "02";
                            mis_pos.txn_type = "03";
                            mis_pos.txn_code = "01";
                        }
                        if (typestr.Substring(0, 2) == "03")
                        {
                            subType = "03";
                            mis_pos.txn_type = "03";
                            mis_pos.txn_code = "07";
                        }
                        else if (typestr.Substring(0, 2) == "04")
                        {
                            subType = "04";
                            mis_pos.txn_type = "10";
                            mis_pos.txn_code = "01";
                            // For "04", part [1] of the choice becomes paycode and flow_no gets
                            // the timestamp plus serial. subType is then refined to 04, 05 or 06
                            // by the wallet that Util.confirmPayType reports, so a later refund
                            // sends txn_type "10".
                            string[] peyTypesA = typestr.Split('/');
                            cyTYpe = peyTypesA[1].Trim();
                            mis_pos.paycode = cyTYpe;
                            mis_pos.flow_no = currentDate + serialNo.ToString();


                            payType = Util.confirmPayType(cyTYpe);
                            if (payType == "支付宝")
                            {
                                subType = "04";
                            }
                            else if (payType == "微信")
                            {
                                subType = "05";
                            }
                            else
                            {
                                subType = "06";
                            }



                        }

                        break;
                    default:
                        // Query, settle, print and sign-in all go out with txn_type "03".
                        mis_pos.txn_type = "03";
                        break;
                }

                string COcall = "";
                switch (ls_transType)
                {
                    case "C"://购买
                        bankParm.TransType = TransType.Pay;
                        mis_pos.tr_amount = input.Amount.ToString();
                        // The sale layout has ten fields: the amount in part 0, paycode in part 4
                        // and flow_no in part 6. For card sales paycode and flow_no are null, and
                        // C# concatenates them as empty.
                        COcall = mis_pos.tr_amount + "||||" + mis_pos.paycode + "||" + mis_pos.flow_no + "|||";
                        break;
                    case "D"://撤销交易
                    case "R":
                        bankParm.TransType = TransType.Cancel;
                        // time is whole days between today and the sale date. 0 (same day) sends a
                        // cancel, txn_code "02", with Memo part [0] in field 1. Any other value,
                        // including a negative one from a future OperDate, sends a return,
                        // txn_code "06", with Memo part [1] in field 2 and the original yyyyMMdd
                        // date in field 3.
                        DateTime current = DateTime.Now.Date;
                        DateTime OperDate = input.OperDate.Date;
                        currentDate = OperDate.Year.ToString() + OperDate.Month.ToString().PadLeft(2, '0') + OperDate.Day.ToString().PadLeft(2, '0');
                        string oriDate = currentDate;
                        currentDate = currentDate + OperDate.Hour.ToString().PadLeft(2, '0') + OperDate.Minute.ToString().PadLeft(2, '0') + OperDate.Second.ToString().PadLeft(2, '0');
                        int time = (current - OperDate).Days;
                        int amt = Convert.ToInt32(input.Amount * 100);
                        string amtt = amt.ToString().PadLeft(12, '0');
                        mis_pos.tr_amount = input.Amount.ToString();
                        if (time >= 0 && time < 1)
                        {
                            bankParm.TransType = TransType.Cancel;
                            mis_pos.txn_code = "02";
                            // arrdata[0] holds what the sale stored from reply field [5], and
                            // arrdata[1] what it stored from field [9]. The Memo needs at least
                            // two '/' parts.
                            string[] arrdata = input.Memo.Split('/');
                            mis_pos.mis_trade_number = arrdata[0].ToString();
                            mis_pos.ref_no = arrdata[1].ToString();
                            COcall = mis_pos.tr_amount +"|"+ mis_pos.mis_trade_number + "||||||||";

                        }
                        else
                        {
                            bankParm.TransType = TransType.Return;
                            mis_pos.txn_code = "06";
                            string[] arrdata = input.Memo.Split('/');
                            mis_pos.mis_trade_number = arrdata[0].ToString();
                            mis_pos.ref_no = arrdata[1].ToString();
                            COcall = mis_pos.tr_amount + "||" + mis_pos.ref_no + "|" + oriDate + "||||||";
                        }
                        break;
                    case "I"://查询交易记录
                        bankParm.TransType = TransType.Query;
                        mis_pos.txn_code = "07";
                        COcall = "||||||||||";
                        break;
                    case "0":
                        bankParm.TransType = TransType.Settle;
                        mis_pos.txn_code = "05";
                        COcall = "||||||||||";
                        break;
                    case "P":
                        bankParm.TransType = TransType.PrintLast;
                        mis_pos.txn_code = "03";
                        // With a ReferenceNo, it goes in field 1 to select that transaction.
                        // Without one, every field is empty, which Request uses for reprinting the
                        // last transaction.
                        if (input.ReferenceNo.Length > 0) {
                            
                            mis_pos.mis_trade_number = input.ReferenceNo;
                            COcall = "|"+ mis_pos.mis_trade_number  +  "||||||||";
                        }
                        else
                        {
                            COcall = "|||||||||";
                        }
                        break;

                    case "A":
                        bankParm.TransType = TransType.SignIn;
                        // Sign-in sends txn_code "04" with all fields empty.
                        mis_pos.txn_code = "04";
                        COcall = "||||||||||";
                        break;
                    default:
                        bankParm.MessageText = "没有此交易类型";

                        return bankParm;

                }


                try
                {
                    // payType is reused from here on to hold the raw reply text. The native return
                    // value is discarded. Exceptions, such as the DLL or its entry point not being
                    // found, are reported as a connection failure.
                    payType = "";
                    if (System.IO.File.Exists(POSOrderfile))
                    {
                        System.IO.File.Delete(POSOrderfile);
                    }
                    GLog.WriteLog("请求:方式" + mis_pos.txn_type + "类型" + mis_pos.txn_code  + "串" + COcall.ToString());
                    StringBuilder txn_data = new StringBuilder(COcall);
                    umsTraditionalPay(mis_pos.txn_type, mis_pos.txn_code, txn_data, resultIn);
                    payType = resultIn.ToString();

                    // returnbank.txt is replaced on every call with the reply plus a fixed suffix;
                    // both branches leave the same file content.
                    if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
                    {
                        System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                        System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", payType + "银联商务MISPOS测试日志");
                    }
                    else
                    {
                        System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", payType + "银联商务MISPOS测试日志");
                    }
                }
                catch (Exception ex)
                {
                    string msgs = "连接银联pos失败:" + ex.Message;
                    GLog.WriteLog(msgs);
                    bankParm.MessageText = msgs;

                    return bankParm;
                }


                // Catches only a reply that comes back as an empty string.
                if (payType.Length < 1)
                {
                    bankParm.MessageText = "返回的长度为0";
                    GLog.WriteLog(bankParm.MessageText);
                    return bankParm;
                }

                // The reply goes through GB2312 before it is split, so any character outside
                // GB2312 appears as '?' in the logged and parsed text.
                Encoding code = Encoding.GetEncoding("GB2312");
                byte[] cedeBytes = code.GetBytes(payType);
                
                GLog.WriteLog("返回:" + code.GetString(cedeBytes));

                // Reply fields are pipe-separated: [0] response code and [1] message. A reply
                // without a pipe leaves the message empty and is reported as a failure.
                string[] rArrdata = (code.GetString(cedeBytes)).Split('|');
                string rCode = rArrdata[0];
                string rMage = rArrdata.Length > 1 ? rArrdata[1] : "";
                // Only a txn_type "10" request whose message reports a communication link error
                // enters this loop. The cashier is asked repeatedly. "否" abandons with a notice
                // that the terminal's result is authoritative. "是" sends a txn_code "99" query,
                // and any other answer shows the dialog again.
                bool bz_show_settlePrint  = true;
                if (rMage.Contains("通讯链接错误") && mis_pos.txn_type == "10")
                {
             
                    while (bz_show_settlePrint)
                    {
                        dotNetPOS.FrmBankSelectquery0981 frmbankchoose = new dotNetPOS.FrmBankSelectquery0981();
                        frmbankchoose.ShowDialog();
                        string tickestr = frmbankchoose.bankNo;
                        if (tickestr == "否")
                        {
                            bankParm.MessageText = "操作员人工取消交易查询结果,实际交易结果以机器为准！";
                            GLog.WriteLog(bankParm.MessageText);
                            MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                            return bankParm;
                        }
                        else if (tickestr == "是")
                        {
                            try
                            {   
                                // The query puts the amount in part 0 and flow_no in part 6,
                                // naming the sale by the flow_no it was sent with. For a refund
                                // flow_no is null and goes out empty.
                                String cali_str = mis_pos.tr_amount +"||||||" +mis_pos.flow_no + "|||";
                                StringBuilder callRetstr = new StringBuilder(cali_str);
                                string stres = Util.Space(2048);
                                StringBuilder resultInss = new StringBuilder();
                                resultInss.Append(stres);
                                // txn_code stays "99" on mis_pos after the query; nothing later
                                // reads it.
                                mis_pos.txn_code = "99";
                                GLog.WriteLog("查询请求:方式" + mis_pos.txn_type + "类型" + mis_pos.txn_code + "串" + cali_str.ToString());
                                umsTraditionalPay(mis_pos.txn_type, mis_pos.txn_code, callRetstr, resultInss);
                                payType = resultInss.ToString();

                                if (payType.Length < 1)
                                {
                                    bankParm.MessageText = "返回的长度为0";
                                    GLog.WriteLog(bankParm.MessageText);
                                    return bankParm;
                                }
                                cedeBytes = code.GetBytes(payType);
                                GLog.WriteLog("查询返回:" + code.GetString(cedeBytes));
                                rArrdata = (code.GetString(cedeBytes)).Split('|');
                                rCode = rArrdata[0];
                                rMage = rArrdata[1];
                            }
                            catch (Exception ex)
                            {
                                bz_show_settlePrint = false;
                                string msgs = "连接银联pos失败:" + ex.Message;
                                GLog.WriteLog(msgs);
                                bankParm.MessageText = msgs;
                                return bankParm;
                            }
                            // The loop exits only on reply code "00", which leaves rCode set for
                            // the success block below, or through one of the returns above.
                            if (payType.Length < 1)
                            {
                                bz_show_settlePrint = true;
                            }
                            else if (rCode != "00")
                            {
                                bz_show_settlePrint = true;
                                MessageBox.Show("交易失败，响应码：" + rCode + rMage);
                            }
                            else
                            {
                                bz_show_settlePrint = false;
                            }
                        }
                    }
                }
                if (rCode == "00")
                {
                    // On a sale, cancel or return, reply field [8] is the card number, and a blank
                    // one becomes twenty 9s. Field [5] is the reference and field [9] the second
                    // value stored. A reply with fewer than ten fields is caught as a parse
                    // failure.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        string cardNo = "";
                        string refenceNo = "";
                        String rMajor = "";
                        //需要提取卡号和流水号
                        try
                        {
                            
                            cardNo = rArrdata[8].Trim();
                            if (cardNo.Length == 0)
                            {
                                cardNo = "99999999999999999999";
                            }
                            refenceNo = rArrdata[5].Trim();
                            rMajor = rArrdata[9].Trim();

                        }
                        catch (Exception ex)
                        {
                            bankParm.MessageText = "转换截取失败：" + ex.Message;
                            return bankParm;
                        }
                        // Memo takes the form reference/field9/fixed label/subType. The routing,
                        // cancel and return code above reads back part [0], part [1] and the last
                        // two characters.
                        String mermo = refenceNo + "/" + rMajor + "/银联|全民惠/" + subType;
                        bankParm.Response = 1;
                        bankParm.CardNo = cardNo;
                        bankParm.Amount = input.Amount;
                        bankParm.ReferenceNo = refenceNo;
                        bankParm.OperID = input.OperID;
                        bankParm.OperName = input.OperName;
                        bankParm.Memo = mermo;
                        bankParm.MessageText = "";
                        // OperDate is the local time of this reply, and the same-day test on a
                        // later cancel or return measures from it.
                        bankParm.OperDate = DateTime.Now;
                    }
                    else
                    {
                        // Other operations return no card or amount, and PrintFile points at
                        // print.txt.
                        bankParm.Response = 1;
                        bankParm.CardNo = "";
                        bankParm.Amount = 0;
                        bankParm.ReferenceNo = "";
                        bankParm.PrintFile = POSOrderfile;
                        bankParm.OperID = input.OperID;
                        bankParm.OperName = input.OperName;
                        bankParm.Memo = "";
                        bankParm.MessageText = "";
                    }
                }
                else
                {
                    // On failure the response code and message are joined with no separator.
                    bankParm.MessageText = "交易失败，响应码：" + rCode + rMage;
                }
                return bankParm;
            }
            return bankParm;
        }
        /// <summary>
        /// Returns count spaces; 0 gives an empty string, and a negative count makes PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
        /// <summary>
        /// Returns the last num characters, or str unchanged when it is no longer than num. For
        /// example, ("ab/04", 2) gives "04".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int start = 0;
            if (str.Length > num)
            {
                start = str.Length - num;
                str = str.Substring(start, num);
            }
            return str;

        }

    }
}
