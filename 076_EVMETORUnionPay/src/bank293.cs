/*
 * Bank293 runs cashier payment-terminal transactions through one of two routes and returns the
 * result as a BankParm. Request turns each TransType into a one-letter code for CallMeth.
 * Scan-code payments, wallet refunds and abnormal-order queries go through the FrmManager_in
 * dialog and its commonRetParam result. Card transactions and terminal operations go through three
 * COM objects created by ProgID, filled with PutValue, run with TransProcess and read with
 * GetValue. On success each route writes a slash-separated Memo, and a later cancel or refund
 * splits that Memo again, so the field order written on success must match the field order read by
 * the D/R branches.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Timers;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// A bank adapter for code "293". Each request is routed either to a dialog-driven scan flow or
    /// to a COM terminal flow inside CallMeth.
    /// </summary>
    public class Bank293 : BankBase
    {



        /// <summary>
        /// Win32 INI reader. It copies at most intSize characters, including the terminator, into
        /// retVal.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Returns the value of Key in Section of the given INI file. If the key is missing, it
        /// returns the empty default passed as strDef. Values longer than 254 characters are cut,
        /// because the buffer holds 255 including the terminator. The count returned by the API is
        /// not used.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);

            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);

            return temp.ToString();
        }

        /// <summary>
        /// Unlike IniReadValue, this takes no path and always writes bankinfos.ini in the
        /// application's startup folder.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, System.Windows.Forms.Application.StartupPath + @"\bankinfos.ini");
        }


        /// <summary>
        /// NeedRefNo is false, so this adapter does not ask for a reference number up front.
        /// </summary>
        public Bank293()
        {
            BankCode = "293";
            BankName = "邮政银行通联收银宝";
            NeedRefNo = false;
        }

        /// <summary>
        /// 银行接口调用
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Each supported TransType becomes the single-letter code that CallMeth switches on.
            // "T" and "P" have no case in CallMeth's terminal switch, so they come back with that
            // switch's "no such interface" message.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Query:
                    return CallMeth(input, "Q");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                    return CallMeth(input, "L");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "T");
                case TransType.Settle:
                    return CallMeth(input, "S");
                case TransType.SettlePrint:
                    return CallMeth(input, "P");
                case TransType.QueryLast: //查询异常订单
                    return CallMeth(input, "M");
                default:
                    return new BankParm { MessageText = "不支持此接口" };
            }
        }


        /// <summary>
        /// 银行接口调用
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0, so every early return below reports failure unless a success
            // branch sets it to 1.
            BankParm ret = new BankParm();
            ret.Response = 0;
            string realType = "";

            string ls_fileName = ""; //打印文件名

            string NumOut = "";

            string paymentType = "银联卡";

            // On a sale with AutoFlag "2", the cashier chooses a payment method in a dialog first.
            // An empty choice cancels the sale. The bank-card choice clears PayCode to force the
            // card route, and any other choice takes the scanned code from the dialog as PayCode.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C");
                frm.ShowDialog();
                paymentType = frm.bankNo;
                if (string.IsNullOrEmpty(paymentType))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }

                if (paymentType == "银行卡")
                {
                    paymentType = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = frm.QrCode;
                }

            }

            // A PayCode of exactly "11" on a sale asks to recover an abnormal order from today's
            // history file. The file name uses UTC plus eight hours, so the date in it does not
            // depend on the machine's time zone.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                //弹出窗体
                var dt0 = DateTime.UtcNow;
                var dt0Date = dt0.AddHours(8);
                //检测文件是否存在
                string myfileName = "UnionPayHistoryOrder_" + dt0Date.ToString("yyyy-MM-dd") + ".txt";
                // The log folder is resolved next to the executing assembly's module, not the
                // current working directory.
                string curDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string path = curDir + @"\log\UnionPayHistoryOrder\" + myfileName;

                // With no history file for today, the "11" code cannot be resolved and is rejected
                // as a bad barcode.
                if (File.Exists(path))
                {

                    //弹出窗体
                    FormVerification fv = new FormVerification();
                    fv.ShowDialog();
                    var retinfo = fv.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }

                    // The selected line is '|'-separated. Field 0 is the order number, which goes
                    // into Memo. Field 1 is the amount. Field 3 becomes PayCode. The amount must
                    // match as an F2 string: a sale of 12.5 gives "12.50", which must equal field
                    // 1 exactly. A match turns the sale into an "M" query.
                    var array = retinfo.Split('|');
                    if (input.Amount.ToString("F2") == array[1])
                    {
                        ls_transType = "M";
                        input.Memo = array[0];
                        input.PayCode = array[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        ret.MessageText = "金额不一样，无需异常订单查询！";
                        return ret;
                    }

                }
                else
                {
                    ret.MessageText = "输入条码错误！";
                    return ret;
                }

            }


            // A Memo written by a successful card payment contains the card label. This marks a
            // cancel or refund of it as a card refund, which keeps it out of the scan route at the
            // branch below and sends it to the COM terminal.
            if (input.Memo.Contains("银联卡"))
            {
                if (ls_transType == "D" || ls_transType == "R")//退货
                {
                    realType = "银联卡退货";
                }
            }

            // For sales and queries, the first two characters of PayCode pick the payment label.
            // Prefixes 25 to 30 give one wallet label, 10 to 19 another, 62 the union QR label and
            // 01 digital currency. Any other prefix falls through to the social-security-card
            // label. For example, "134567890123456" has prefix "13" and gets the second wallet
            // label.
            if (ls_transType == "C" || ls_transType == "M")//消费
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    realType = "银联卡";
                }
                else
                {
                    // A code of 12 characters or fewer is treated as not scanned, and the cashier
                    // is told to scan.
                    if (input.PayCode.Length <= 12)
                    {
                        ret.MessageText = "请扫码交易!";
                        return ret;
                    }
                    var ls_codeType = input.PayCode.Substring(0, 2);
                    if (ls_codeType == "25" || ls_codeType == "26" || ls_codeType == "27" || ls_codeType == "28" || ls_codeType == "29" || ls_codeType == "30")
                        realType = "支付宝";
                    else if (ls_codeType == "10" || ls_codeType == "11" || ls_codeType == "12" || ls_codeType == "13" || ls_codeType == "14" || ls_codeType == "15" || ls_codeType == "16" || ls_codeType == "17" || ls_codeType == "18" || ls_codeType == "19")
                        realType = "微信";
                    else if (ls_codeType == "62")
                        realType = "银联码";
                    else if (ls_codeType == "01")
                        realType = "数字人民币";
                    else
                        realType = "社保卡";
                }
            }

            // The dialog route takes sales and queries that carry a PayCode, plus every cancel or
            // refund not marked as a card refund. All other codes, including Q, A, L and S, go to
            // the COM route.
            if ((!string.IsNullOrEmpty(input.PayCode) && (ls_transType == "C" || ls_transType == "M")) || (realType != "银联卡退货" && (ls_transType == "D" || ls_transType == "R")))// 微信 支付宝 二维码 退货
            {
                commonRetParam apiret = new commonRetParam();

                ret.Response = 0;

                // Pads to 10 characters. An ID longer than 10 after trimming gets no padding.
                string sPOSID = input.PosID.Trim() + Space(Math.Max(0, 10 - input.PosID.Trim().Length));
                string szOperatorNo = input.OperID.Trim() + Space(Math.Max(0, 10 - input.OperID.Trim().Length));
                string ls_str = string.Empty;
                switch (ls_transType)
                {
                    //消费
                    case "C":
                        // The sale runs inside the modal FrmManager_in dialog. Its Msg is kept as
                        // the first Memo field, which a later refund reads back as the reference.
                        ret.TransType = TransType.Pay;
                        FrmManager_in frmM = new FrmManager_in(input);
                        frmM.ShowDialog();
                        apiret = frmM.Ret;
                        frmM.Dispose();
                        ls_str = apiret.Msg;
                        break;

                    case "D"://撤销
                    case "R": //退货
                        ret.TransType = TransType.Return;
                        // The refund Memo must have at least three '/'-separated fields, in the
                        // layout written on success: reference, amount and payment label. Field 0
                        // becomes ls_str and field 2 replaces realType. For example,
                        // "ORD1/12.50/label" gives reference "ORD1".
                        var detail = input.Memo.Split('/');
                        if (detail.Length >= 3)
                        {
                            ls_str = detail[0];
                            realType = detail[2];
                        }
                        else
                        {
                            ret.MessageText = "退款信息有误!";
                            return ret;
                        }
                        // Both cancel and refund are shown to the dialog as Return, since
                        // input.TransType is overwritten before the dialog is built.
                        input.TransType = TransType.Return;
                        FrmManager_in frmR = new FrmManager_in(input);
                        frmR.ShowDialog();
                        apiret = frmR.Ret;
                        frmR.Dispose();
                        break;
                    case "M": //异常查询
                        ret.TransType = TransType.Query;
                        // The abnormal-order query runs as Query in the same dialog, using the
                        // order number placed in Memo by the history lookup.
                        input.TransType = TransType.Query;
                        FrmManager_in frmQ = new FrmManager_in(input);
                        frmQ.ShowDialog();
                        apiret = frmQ.Ret;
                        frmQ.Dispose();
                        var qr = apiret.Msg;
                        ls_str = qr;
                        break;
                    default:
                        ret.MessageText = "没有此交易类型";
                        return ret;

                }

                // Only status "02" counts as success. Any other status returns the dialog's Msg
                // with Response still 0.
                if (apiret.status == "02")
                {
                    // The Memo built here, reference/amount/label, is the same layout the D/R
                    // branch above splits. For example, a reference "ORD1", an amount of 12.5 and
                    // a label give "ORD1/12.50/label", assuming TryStr prints two decimals. The
                    // card number is a fixed placeholder of twenty nines.
                    var moneyStr = (Math.Round(input.Amount.TryDec(), 2)).TryStr();
                    ret.Response = 1;
                    ret.CardNo = "99999999999999999999";

                    ret.Amount = input.Amount;
                    ret.ReferenceNo = string.IsNullOrEmpty(apiret.orderNo_SX) ? string.Empty : apiret.orderNo_SX;
                    ret.OperID = input.OperID;
                    ret.PrintFile = ls_fileName;
                    ret.OperName = input.OperName;
                    ret.Memo = ls_str + "/" + moneyStr + "/" + realType;
                    ret.MessageText = "成功！";
                }
                else
                {
                    ret.MessageText = apiret.Msg;
                    return ret;
                }

            }
            else
            {
                #region "刷卡"

                // This is the receipt file the terminal is expected to write. It is deleted before
                // each call, so its presence afterwards shows that this call produced a receipt.
                ls_fileName = @"C:\ALLINPAY\ALLINPAY\Print.txt";

                Type objType = null;
                Type objTypeRes = null;
                Type objTypeServ = null;
                Object obj = null;
                Object objRes = null;
                Object objServ = null;

                //01201-存折转账
                string _CardType = "01";
                // The COM types are late-bound by ProgID. If a ProgID is not registered,
                // GetTypeFromProgID returns null and CreateInstance throws. The catch below
                // reports that as an interface error.
                try
                {
                    objType = Type.GetTypeFromProgID("ALLINPAY.RequestData");
                    objTypeRes = Type.GetTypeFromProgID("ALLINPAY.ResponseData");
                    objTypeServ = Type.GetTypeFromProgID("ALLINPAY.MisPos");

                    obj = Activator.CreateInstance(objType);
                    objRes = Activator.CreateInstance(objTypeRes);
                    objServ = Activator.CreateInstance(objTypeServ);

                    // The amount is sent in cents. Convert.ToInt32 on a decimal rounds half to
                    // even, so 12.345 becomes 1234.5, which becomes 1234. A value beyond int range
                    // throws OverflowException, which is caught below.
                    var tAmount = Convert.ToInt32(input.Amount * 100);
                    NumOut = tAmount.ToString().fun(12, '0', true);
                    // Every PutValue is invoked through the MisPos type but targets the
                    // RequestData instance obj. TransCheck is stamped from local time down to
                    // ten-thousandths of a second.
                    objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "TransCheck", DateTime.Now.ToString("yyyyMMddHHmmssffff") });

                    objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "PosNumber", input.PosID });     //POS终端编号

                    objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "Operator", input.OperID });    //操作员（柜台）号

                    _CardType = "01";//存折转账
                    objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "CardType", _CardType }); //卡号类型， 03201-存折取现

                    switch (ls_transType)
                    {
                        case "C"://消费

                            ret.TransType = TransType.Pay;
                            objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "TransType", "2" });    //交易类型
                            objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "Amount", NumOut });      //交易金额
                            break;

                        case "D": //撤销
                        case "R": //退货

                            // The card Memo needs at least four characters. Split on '/', field 1
                            // is the original trace number and field 2 the host serial number, the
                            // layout the card success branch writes.
                            if (input.Memo.Length < 4)
                            {
                                ret.MessageText = "退货信息异常";
                                return ret;
                            }
                            var accountArr = input.Memo.Split('/');
                            var curDate = DateTime.Now.Date;
                            var operDate = input.OperDate.Date;
                            // Whole calendar days between the original sale and today decide the
                            // operation. The same day (0) sends a cancel, type "3", with the
                            // original trace number. Any other difference, including a negative
                            // one for a future OperDate, sends a refund, type "4", with the
                            // original MMdd date and host serial. A sale made yesterday gives 1
                            // and is refunded.
                            var dayDiffer = (curDate - operDate).Days;
                            objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "CardType", "01" }); //卡号类型， 01201-存折转账

                            if ((dayDiffer >= 0) && (dayDiffer < 1))
                            {
                                //当日撤销
                                ret.TransType = TransType.Cancel;
                                objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "TransType", "3" });         //交易类型
                                objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "OldTraceNumber", accountArr[1].fun(6, '0', true) });   //原批次号
                            }
                            else
                            {
                                //退货
                                ret.TransType = TransType.Return;
                                objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "TransType", "4" });         //交易类型
                                objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "TransDate", input.OperDate.ToString("MMdd") }); //原交易日期
                                objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "HostserialNumber", accountArr[2].fun(12, '0', true) });   //原终端流水号

                            }
                            objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "Amount", NumOut });      //交易金额


                            break;

                        case "Q":
                            ret.TransType = TransType.Query;
                            // Query, sign-in, print-last and settle send only their transaction
                            // type code, with no amount.
                            objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "TransType", "18" }); //交易类型
                            break;

                        case "A":
                            ret.TransType = TransType.SignIn;
                            objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "TransType", "1" }); //交易类型
                            break;

                        case "L":
                            ret.TransType = TransType.PrintLast;
                            objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "TransType", "16" }); //交易类型
                            break;

                        case "S":
                            ret.TransType = TransType.Settle;
                            objTypeServ.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, obj, new object[] { "TransType", "14" }); //交易类型
                            break;

                        default:
                            return new BankParm { MessageText = "没有此接口" };
                    }

                    if (File.Exists(ls_fileName))
                    {
                        File.Delete(ls_fileName);  //删除旧的文件
                    }

                    // TransProcess fills objRes from the request in obj. Everything after this
                    // reads results by field name from objRes.
                    objTypeServ.InvokeMember("TransProcess", BindingFlags.InvokeMethod, null, objServ, new object[] { obj, objRes });

                    string code = objTypeRes.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objRes, new object[] { "Rejcode" }).ToString();

                    // For money transactions, a "00" reply with no receipt file is reported as a
                    // failure. The message still says the interface succeeded, so the cashier
                    // knows the bank side went through.
                    if (!File.Exists(@"C:\ALLINPAY\ALLINPAY\Print.txt"))
                    {
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            if (code == "00")
                            {
                                GLog.WriteLog("生成打印文件异常.");
                                ret.MessageText = "生成打印文件异常.接口返回结果成功";
                                return ret;
                            }
                        }
                    }

                    if (code == "00")//消费成功
                    {
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            // An empty card number becomes nineteen nines, and numbers longer than
                            // 20 characters are cut to 20.
                            string CardNumber = objTypeRes.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objRes, new object[] { "CardNumber" }).ToString().Trim();
                            if (CardNumber.Length == 0)
                            {
                                CardNumber = ("9999999999999999999");
                            }
                            if (CardNumber.Trim().Length >= 20)
                            {
                                CardNumber = CardNumber.Trim().Substring(0, 20);
                            }

                            string TraceNumber = "";
                            string HostSerialNumber = "";
                            string title = "";
                            HostSerialNumber = objTypeRes.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objRes, new object[] { "HostSerialNumber" }).ToString().Trim();
                            string CUPS = objTypeRes.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objRes, new object[] { "CUPS" }).ToString().Trim();


                            if (ls_transType == "C")
                            {
                                title = "银联卡支付";
                            }
                            else
                            {
                                title = "银联卡退货";
                            }
                            TraceNumber = objTypeRes.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objRes, new object[] { "PosTraceNumber" }).ToString().Trim();
                            ret.Response = 1;
                            ret.CardNo = CardNumber;

                            ret.Amount = input.Amount;
                            ret.ReferenceNo = HostSerialNumber;
                            ret.PrintFile = ls_fileName;
                            ret.OperID = input.OperID;
                            ret.OperName = input.OperName;
                            // This title/trace/serial Memo carries the card label, so a later
                            // cancel or refund using it is detected as a card refund and sent back
                            // through this COM route.
                            ret.Memo = title + "/" + TraceNumber + "/" + HostSerialNumber;
                            ret.MessageText = "";
                        }
                        else
                        {
                            // Successful non-money operations return Response 1 with blank card,
                            // amount, reference and memo, but keep the receipt path.
                            ret.Response = 1;
                            ret.CardNo = "";

                            ret.Amount = 0;
                            ret.ReferenceNo = "";
                            ret.PrintFile = ls_fileName;
                            ret.OperID = input.OperID;
                            ret.OperName = input.OperName;
                            ret.Memo = "";
                            ret.MessageText = "";
                        }
                    }
                    else
                    {
                        ret.Response = 0;
                        // The failure text combines the reject code with the terminal's
                        // explanation, separated by a line break.
                        ret.MessageText = "返回码:" + code + ",详细信息如下:\r\n" + objTypeRes.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objRes, new object[] { "RejCodeExplain" }).ToString().Trim();
                    }

                }
                catch (Exception ex)
                {
                    // This also catches a missing ProgID, an amount overflow, and any COM fault
                    // raised during InvokeMember.
                    ret.Response = 0;
                    ret.MessageText = "银联接口异常" + ex.Message;
                    GLog.WriteLog("银联接口异常:" + ex.Message);
                }
                finally
                {
                    // Only the local references are cleared. No Marshal.ReleaseComObject call is
                    // made, so release of the COM objects is left to the garbage collector.
                    obj = null;
                    objRes = null;
                    objServ = null;
                    objType = null;
                    objTypeRes = null;
                    objTypeServ = null;
                }


                return ret;

                #endregion
            }

            // Reached only by the dialog route's success branch, since the COM route returns
            // inside its own block.
            return ret;
        }

        #region



        /// <summary>
        /// 取字符串最后几位,不足num位，则取全部
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // If str is longer than num, keeps the last num characters: "1234567890" with 4 gives
            // "7890". Shorter strings come back unchanged. A null str throws.
            int startIndex = 0;
            if (str.Length > num)
            {
                startIndex = str.Length - num;
                str = str.Substring(startIndex, num);
            }

            return str;
        }

        /// <summary>
        /// Returns count spaces. PadLeft throws for a negative count, which is why the callers
        /// clamp the width with Math.Max(0, …).
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }

        #endregion


    }
}
