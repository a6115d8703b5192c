/*
 * Runs card and scanned-code transactions on a POS terminal through the native CARDPAY call.
 * Request maps each TransType to a three-letter command, sending both Return and Cancel as "V01".
 * CallMeth writes a fixed-width request (command, 12-digit amount in cents, reference, POS id,
 * operator, trailing data), calls CARDPAY and reads result, message and card number at fixed byte
 * offsets of the GB2312 reply. A successful payment or reversal stores
 * reference/trace/amount/time/pay type in Memo, the five-part form the V01 branch needs to reverse
 * it. A banksetup.ini value picks which reply field supplies the trace for non-card payments.
 */
namespace EVMETOR.UnionPay.BankInstance
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// 农行银联
    /// </summary>
    public class Bank344 : BankBase
    {
        /// <summary>
        /// 参数1： 传输数据
        /// </summary>
        [DllImport(@"c:\gmc\sPosDll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int CARDPAY(string strIn, StringBuilder sbOut);

        public Bank344()
        {
            this.BankCode = "344";
            this.BankName = "农业银行银联(创识POS-收银接口V4.9)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Both Return and Cancel become "V01"; for card payments a dialog later decides between
        /// cancel and refund. Unlisted types return Response 0 without calling the terminal.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            BankParm bankParm = new BankParm();
            //寻找DLL的入口名，并传递相关参数到DLL中

            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "S01");
                case TransType.PrintLast:
                    return CallMeth(input, "P01");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P02");
                case TransType.Query:
                    return CallMeth(input, "B01");
                case TransType.Settle:
                    return CallMeth(input, "ST1");
                case TransType.SignIn:
                    return CallMeth(input, "C02");
                case TransType.Return:
                    return CallMeth(input, "V01");
                case TransType.Cancel:
                    return CallMeth(input, "V01");

                default:
                    bankParm.Response = 0;
                    bankParm.MessageText = "没有此接口";
                    return bankParm;
            }
        }

        /// <summary>
        /// This method has no try/catch, so a missing DLL or a reply shorter than the offsets read
        /// below throws straight to the caller.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankParm = new BankParm();
            bankParm.Response = 0;

            StringBuilder buff = new StringBuilder();
            //控制流水的唯一性
            var dt = DateTime.Now;
            // Eighteen characters of date and time down to ten-thousandths of a second, padded to
            // the 20-character reserve field of payments and code refunds.
            string refe = dt.ToString("yyyyMMddHHmmssffff");
            //***************要打印的信息文件地址***************
            string ls_printfile = @"c:\gmc\toprint.txt";
            int ol_Amount = Convert.ToInt32(input.Amount * 100);
            // Amount goes out as twelve zero-padded cents: 12.34 becomes 1234 and then
            // "000000001234"; Convert.ToInt32 rounds any fraction of a cent.
            string ls_Amount = ol_Amount.ToString().PadLeft(12, '0');

            string ls_PayType = "";
            //参数：TransCode(2)+Amount(12)+ RefeNum(18)+ PosId(10)+ Operator(6)+ Reserve(20)+Infomation(40)
            //S21 优惠付款
            //P21 优惠查询
            //R21 优惠退货
            //V21 优惠撤销
            //S25 第三方付款
            //P25 第三方查询
            //R25 第三方退货
            //V25 第三方撤销
            //返回参数：
            //TransCode(2)+  ReturnCode(2)+  CardNo(19)  +Expiredata(4)+InputMode(1)+ ErrMessage(40)  +data(凭条信息)+0x0A           

            string retType = BankIniFileHelper.GetLocalSysParam("info", "rettype", "0", Application.StartupPath + "\\banksetup.ini");
            // Only rettype "1" in the info section of banksetup.ini beside the executable sets
            // isNoAlipay; the default "0" leaves it false.
            bool isNoAlipay = retType == "1" ? true : false;
            switch (ls_transType)
            {
                case "S01":
                    bankParm.TransType = TransType.Pay;
                    // With no PayCode this is a card payment: an 18-space reference, then the
                    // 20-character reserve and a blank 40-character information field.
                    if (string.IsNullOrEmpty(input.PayCode))
                    {
                        ls_PayType = "银联卡";
                        buff.Append("S01"); //付款
                        buff.Append(ls_Amount);
                        buff.Append(string.Empty.PadLeft(18, ' '));
                        // PadRight never truncates, so a POS id over 10 or an operator over 6
                        // characters widens its field and shifts every later one.
                        buff.Append(input.PosID.Trim().PadRight(10, ' '));
                        buff.Append(input.OperID.Trim().PadRight(6, ' '));
                        buff.Append(refe.PadRight(20, ' '));
                        buff.Append(string.Empty.PadRight(40, ' '));
                    }
                    else
                    {
                        // A code is accepted only at 13 to 24 characters (untrimmed length over
                        // 12, trimmed length under 25).
                        if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                        {
                            bankParm.MessageText = "请扫码交易!";
                            return bankParm;
                        }
                        // An unrecognised code is still paid, labelled with the generic other-code
                        // type, and the code itself fills the 40-character information field.
                        ls_PayType = Util.confirmPayType(input.PayCode);

                        if (string.IsNullOrEmpty(ls_PayType) || ls_PayType == "")
                        {
                            ls_PayType = "银联其它";
                        }

                        buff.Append("S21"); //付款
                        buff.Append(ls_Amount);
                        // Code payments put "00" padded to 18 in the reference slot instead of
                        // spaces.
                        buff.Append("00".PadRight(18, ' '));
                        buff.Append(input.PosID.Trim().PadRight(10, ' '));
                        buff.Append(input.OperID.Trim().PadRight(6, ' '));
                        buff.Append(refe.PadRight(20, ' '));
                        buff.Append(input.PayCode.PadRight(40, ' '));
                        break;
                    }

                    break;
                // The five non-payment commands share one layout: zero amount, blank reference,
                // POS id, operator, and 60 spaces covering the reserve and information fields.
                case "P01":
                    bankParm.TransType = TransType.PrintLast;
                    buff.Append("P01");//   日志过账
                    buff.Append("000000000000");
                    buff.Append(string.Empty.PadLeft(18, ' '));
                    buff.Append(input.PosID.Trim().PadRight(10, ' '));
                    buff.Append(input.OperID.Trim().PadRight(6, ' '));
                    buff.Append("".PadRight(60, ' '));
                    break;
                case "P02":
                    bankParm.TransType = TransType.PrintTheTrans;
                    buff.Append("P02"); //补打
                    buff.Append("000000000000");
                    buff.Append(string.Empty.PadLeft(18, ' '));
                    buff.Append(input.PosID.Trim().PadRight(10, ' '));
                    buff.Append(input.OperID.Trim().PadRight(6, ' '));
                    buff.Append("".PadRight(60, ' '));
                    break;

                case "B01":
                    bankParm.TransType = TransType.Query;
                    buff.Append("B01"); //查询
                    buff.Append("000000000000");
                    buff.Append(string.Empty.PadLeft(18, ' '));
                    buff.Append(input.PosID.Trim().PadRight(10, ' '));
                    buff.Append(input.OperID.Trim().PadRight(6, ' '));
                    buff.Append("".PadRight(60, ' '));
                    break;

                case "ST1":
                    bankParm.TransType = TransType.Settle;
                    buff.Append("ST1"); //结算
                    buff.Append("000000000000");
                    buff.Append(string.Empty.PadLeft(18, ' '));
                    buff.Append(input.PosID.Trim().PadRight(10, ' '));
                    buff.Append(input.OperID.Trim().PadRight(6, ' '));
                    buff.Append("".PadRight(60, ' '));
                    break;

                case "C02":
                    bankParm.TransType = TransType.SignIn;
                    buff.Append("C02"); //签到
                    buff.Append("000000000000");
                    buff.Append(string.Empty.PadLeft(18, ' '));
                    buff.Append(input.PosID.Trim().PadRight(10, ' '));
                    buff.Append(input.OperID.Trim().PadRight(6, ' '));
                    buff.Append("".PadRight(60, ' '));
                    break;

                case "V01":
                    bankParm.TransType = TransType.Cancel;
                    if (string.IsNullOrEmpty(input.Memo))
                    {
                        bankParm.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return bankParm;
                    }
                    else
                    {
                        // The Memo must have exactly five '/'-separated parts, in the order the
                        // success branch below writes them: reference, trace, amount, time and pay
                        // type. A Memo from a success whose reply gave no reference starts with an
                        // empty part and is rejected as a bad parameter.
                        string[] memos = input.Memo.Split('/');
                        ls_PayType = memos.Length > 4 ? memos[4] : "";
                        if (memos.Length == 5)
                        {
                            string reference = memos[0].Trim();
                            string tracelist = memos[1].Trim();
                            decimal orgAmount;
                            if (decimal.TryParse(memos[2].Trim(), out orgAmount) && !string.IsNullOrEmpty(reference) && !string.IsNullOrEmpty(tracelist))
                            {
                                DateTime orgDate;
                                if (DateTime.TryParse(memos[3].Trim(), out orgDate))
                                {
                                    if (ls_PayType == "银联卡")
                                    {
                                        // A card refund may not exceed the original amount; since
                                        // larger amounts were already rejected, the cancel check
                                        // below means a cancel must equal it.
                                        if (input.Amount > orgAmount)
                                        {
                                            StringBuilder sb = new StringBuilder();
                                            sb.Append("当前退货金额[");
                                            sb.Append(input.Amount);
                                            sb.Append("]大于原付款金额[");
                                            sb.Append(orgAmount);
                                            sb.Append("]不能进行银联卡退款");
                                            bankParm.MessageText = sb.ToString();
                                            return bankParm;
                                        }

                                        // The dialog chooses cancel or refund; Result is read
                                        // after Dispose, and any value other than Cancel is
                                        // treated as a refund.
                                        FrmDR frmDR = new FrmDR(BankName);
                                        frmDR.ShowDialog();//交易类型 退款 撤销
                                        frmDR.Dispose();
                                        if (frmDR.Result == TransType.Cancel)
                                        {
                                            if (orgAmount > input.Amount)
                                            {
                                                bankParm.MessageText = "撤消银联卡付款，必须全退！";
                                                return bankParm;

                                            }
                                            buff.Append("V01"); //撤销
                                            buff.Append(ls_Amount);
                                            // A cancel sends the stored reference padded to 6; a
                                            // refund sends the stored trace padded to 12 plus the
                                            // original month and day as MMdd.
                                            buff.Append(reference.PadRight(6, ' '));
                                        }
                                        else
                                        {
                                            buff.Append("R01"); //退款
                                            buff.Append(ls_Amount);
                                            buff.Append(tracelist.PadRight(12, ' '));
                                            // PadLeft with '0' adds the zero before the number, so
                                            // month 3 becomes "03".
                                            buff.Append(orgDate.Month.ToString().PadLeft(2, '0'));
                                            buff.Append(orgDate.Day.ToString().PadLeft(2, '0'));
                                        }
                                        buff.Append(input.PosID.Trim().PadRight(10, ' '));
                                        buff.Append(input.OperID.Trim().PadRight(6, ' '));
                                        buff.Append("".PadRight(60, ' '));
                                    }
                                    else
                                    {
                                        // Code refunds use "R21" with the code-payment layout and
                                        // put the stored trace into the 40-character information
                                        // field.
                                        buff.Append("R21"); //退款
                                        buff.Append(ls_Amount);
                                        buff.Append("00".PadRight(18, ' '));
                                        buff.Append(input.PosID.Trim().PadRight(10, ' '));
                                        buff.Append(input.OperID.Trim().PadRight(6, ' '));
                                        buff.Append(refe.PadRight(20, ' '));
                                        buff.Append(tracelist.PadRight(40, ' '));
                                    }
                                }
                                else
                                {
                                    bankParm.Response = 0;
                                    bankParm.MessageText = "系统调用参数有误，请联系软件供应商！";
                                    return bankParm;
                                }
                            }
                            else
                            {
                                bankParm.Response = 0;
                                bankParm.MessageText = "系统调用参数有误，请联系软件供应商！";
                                return bankParm;
                            }
                        }
                        else
                        {
                            bankParm.Response = 0;
                            bankParm.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return bankParm;
                        }
                    }
                    break;
                default:
                    bankParm.Response = 0;
                    bankParm.MessageText = "没有此交易类型";
                    return bankParm;
            }

            // Deleting any old receipt first means a file found at ls_printfile afterwards was not
            // left by an earlier transaction.
            if (System.IO.File.Exists(ls_printfile))
            {
                System.IO.File.Delete(ls_printfile);
            }
            GLog.WriteLog("请求数据：" + buff.ToString());
            // The output buffer starts as 1024 spaces; only a reply that is blank after Trim is
            // handled, and a reply under 42 bytes makes the GetString calls below throw.
            StringBuilder buffOut = new StringBuilder(string.Empty.PadRight(1024, ' '));
            CARDPAY(buff.ToString(), buffOut);
            string ls_ret = buffOut.ToString();
            GLog.WriteLog("返回数据：" + ls_ret);
            if (ls_ret.Trim().Length < 1)
            {
                bankParm.MessageText = "返回的长度为0";
                return bankParm;
            }
            #region 结果处理
            Encoding encoding = Encoding.GetEncoding("GB2312");
            // Fields are cut by byte offset, so the reply is re-encoded to GB2312, where a Chinese
            // character takes two bytes.
            byte[] bt_str_out = encoding.GetBytes(ls_ret);
            //结果数据，"00"代表成功，其余代表失败
            string ls_return = encoding.GetString(bt_str_out, 0, 2);
            //错误信息
            string ls_errmsg = encoding.GetString(bt_str_out, 2, 40).Trim();

            string ls_refe = "";
            string ls_Tid = "";

            DateTime dt1 = DateTime.Now;
            if (ls_return == "00")
            {
                // Only payments and reversals read card and reference details; every other command
                // succeeds with empty fields.
                if (ls_transType == "S01" || ls_transType == "V01")
                {
                    //卡号
                    string ls_CardNO = encoding.GetString(bt_str_out, 57, 19).Trim();
                    // The card number is bytes 57 to 75; a blank value or nineteen F's becomes
                    // nineteen nines.
                    if (ls_CardNO.Length == 0 || ls_CardNO == new string('F', 19))
                    {
                        ls_CardNO = "9999999999999999999";
                    }
                    if (ls_CardNO.Length >= 20)
                    {
                        ls_CardNO = ls_CardNO.Substring(0, 20).Trim();
                    }
                    // Bytes 88 to 90 hold a marker; only "VOU" or "NVL" make the rest of the reply
                    // from byte 88 be split on '|' for reference, time and trace.
                    string ls_operator = bt_str_out.Length >= 91 ? encoding.GetString(bt_str_out, 88, 3) : string.Empty;
                    if (ls_operator == "VOU" || ls_operator == "NVL")
                    {
                        int Len = bt_str_out.Length - 88;
                        string ls_temp = encoding.GetString(bt_str_out, 88, Len);
                        string[] ss_temp = ls_temp.Split('|');
                        // At least 15 fields are required: field 11 is the reference, field 12 the
                        // time and field 14 the trace.
                        if (ss_temp.Length > 14)
                        {
                            #region 取参考号，交易日期
                            ls_refe = ss_temp[11];
                            // A field 12 longer than 9 characters is read as MMddHHmmss and
                            // prefixed with the current year; if that string does not parse, dt1
                            // stays the current time.
                            if (ss_temp[12].Length > 9)
                            {
                                StringBuilder sb = new StringBuilder();
                                sb.Append(DateTime.Now.Year);
                                sb.Append("-");
                                sb.Append(ss_temp[12].Substring(0, 2));
                                sb.Append("-");
                                sb.Append(ss_temp[12].Substring(2, 2));
                                sb.Append(" ");
                                sb.Append(ss_temp[12].Substring(4, 2));
                                sb.Append(":");
                                sb.Append(ss_temp[12].Substring(6, 2));
                                sb.Append(":");
                                sb.Append(ss_temp[12].Substring(8, 2));
                                if (!DateTime.TryParse(sb.ToString(), out dt1))
                                {
                                    dt1 = DateTime.Now;
                                }
                            }
                            ls_Tid = ss_temp[14];

                            // With the ini switch set and more than 21 fields, non-card payments
                            // take their trace from field 21 instead.
                            if (isNoAlipay && ss_temp.Length > 21 && ls_PayType != "银联卡")
                            {
                                ls_Tid = ss_temp[21];
                            }
                            #endregion

                        }
                    }

                    bankParm.CardNo = ls_CardNO;
                    bankParm.Amount = input.Amount;
                    // When no reference was parsed, ReferenceNo falls back to "123456", but the
                    // Memo still records the empty reference.
                    if (string.IsNullOrEmpty(ls_refe))
                    {
                        bankParm.ReferenceNo = "123456";
                    }
                    else
                    {
                        bankParm.ReferenceNo = ls_refe;
                    }
                    bankParm.MessageText = ls_errmsg;
                    bankParm.OperID = input.OperID;
                    bankParm.OperName = input.OperName;
                    bankParm.OperDate = DateTime.Now;
                    bankParm.PosID = input.PosID;
                    // TransType is copied from the request and replaces the value set in the
                    // switch, so a Return stays Return even though V01 set Cancel.
                    bankParm.TransType = input.TransType;

                    bankParm.Response = 1;
                    // The Memo parts match what V01 reads back: amount via decimal.TryParse and
                    // the yyyy-MM-dd HH:mm:ss time via DateTime.TryParse.
                    StringBuilder sbMemo = new StringBuilder();
                    sbMemo.Append(ls_refe);
                    sbMemo.Append('/');
                    sbMemo.Append(ls_Tid);
                    sbMemo.Append('/');
                    sbMemo.Append(input.Amount);
                    sbMemo.Append('/');
                    sbMemo.Append(dt1.ToString("yyyy-MM-dd HH:mm:ss"));
                    sbMemo.Append('/');
                    sbMemo.Append(ls_PayType);
                    bankParm.Memo = sbMemo.ToString();
                    bankParm.PrintFile = ls_printfile;
                }
                else
                {
                    bankParm.Response = 1;
                    bankParm.CardNo = "";
                    bankParm.Amount = 0m;
                    bankParm.ReferenceNo = "";
                    bankParm.PrintFile = ls_printfile;
                    bankParm.OperID = input.OperID;
                    bankParm.OperName = input.OperName;
                    bankParm.Memo = "";
                    bankParm.MessageText = "";
                }
            }
            else
            {
                // Failures report the two-byte code together with the trimmed 40-byte message.
                bankParm.MessageText = "交易失败 代码: " + ls_return + " 原因：" + ls_errmsg;
            }
            #endregion

            return bankParm;
        }


    }
}
