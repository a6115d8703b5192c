/*
 * Sends the POS sale, void, refund, query, sign-in, print and settlement requests to one of two
 * back ends. Request maps each TransType to a one-letter code and passes it to CallMeth. CallMeth
 * first fixes a channel code: for voids and refunds it takes the last two Memo characters of the
 * original transaction, for sales it asks the cashier in a dialog, and for everything else it uses
 * card. Card work loads a request/response pair from a DLL on drive D by reflection, fills it with
 * PutValue, runs it and reads it back with GetValue. Scan-code work runs through a modal waiting
 * form and, on success, writes a receipt with WritePrintFiles. Both routes return a BankParm whose
 * Memo holds the '/'-separated data that a later void or refund splits back apart.
 */
using BankUtil;
using dotNetPOS;
using EVMETOR.UnionPay.XinHeMis;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 通联支付POS
    /// </summary>
    public class Bank172 : BankBase
    {
        #region "读写ini方法/Windows API函数声明"
        [DllImport("kernel32")]//此函数是Windows的API函数，用于读INI文件
        private static extern int GetPrivateProfileString(
            string strSection, // 节名
            string strKey, // 键名
            string strDef, // 缺省值
            StringBuilder retVal, // 读取的内容
            int intSize, // 内容的大小
            string strfilePath // INI文件的完整路径
            );
        [DllImport("kernel32.dll")]//此函数是Windows的API函数，用于写INI文件
        private static extern long WritePrivateProfileString(
            string section, // 节名
            string key, // 键名
            string val, // 内容
            string filePath // INI文件名
            );
        #endregion

        #region "读取ini方法"
        /// <summary>
        /// 读取Ini文件
        /// </summary>
        /// <param name="Section">段落名称[xxx]</param>
        /// <param name="Key">键名</param>
        /// <param name="filepath">文件完整的路径</param>
        /// <returns>返回指定段落和键名的键值字符串</returns>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            // The 255-character buffer caps what can be read, so longer values come back
            // truncated. A missing file, section or key yields the empty default passed on the
            // next line.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }
        #endregion

        /// <summary>
        /// 写Ini文件
        /// </summary>
        /// <param name="Section">段落名称</param>
        /// <param name="Key">键名</param>
        /// <param name="Value">键值</param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // Writes always go to bankinfos.ini beside the executable, while WritePrintFiles reads
            // cusid from the bankinfos.ini under D:\ALLINPAY, so these are two separate files
            // unless the program is started from that folder.
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\bankinfos.ini");
        }

        /// <summary>
        /// 模拟调用通联支付接口
        /// </summary>
        public Bank172()
        {
            this.BankCode = "172";
            this.BankName = "通联支付MISPOS V4.0.2";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Request调用
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Each supported TransType becomes the single-letter code that CallMeth switches on.
            // Any other type gets a new BankParm that carries only the unsupported message, and no
            // back end is called.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "Q");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintLast:
                    return this.CallMeth(input, "L");
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "T");
                case TransType.Settle:
                    return this.CallMeth(input, "S");
                case TransType.SettlePrint:
                    return this.CallMeth(input, "P");
                case TransType.QueryLast:
                    return this.CallMeth(input, "M");
                default:
                    return new BankParm() { MessageText = "不支持此接口" };
            }
        }

        /// <summary>
        /// 接口调用
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType">交易类型说明</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0 and is set to 1 only after a confirmed success, so every early
            // return below reports failure.
            BankParm bp = new BankParm { Response = 0 };

            // s_bankNo chooses the route. "00" goes to the card DLL below (except for code M), and
            // any other value goes to the scan route. The same value is also appended as the last
            // Memo field so that a later reversal can recover it.
            string s_bankNo = "00";//默认是银行卡
            string s_channelCode = "";//渠道码
            string s_printFile = "";
            // Voids and refunds reuse the two-character channel code stored at the end of the
            // original Memo. For example, a Memo ending in "/03" sends the reversal down the scan
            // route with "03".
            if (ls_transType == "D" || ls_transType == "R")
            {
                //退款时取原交易的支付方式
                s_bankNo = GetLastStr(input.Memo, 2);
            }
            else if (ls_transType == "C")
            {
                // Sales ask the cashier for a payment method. Closing the dialog without a choice
                // leaves bankNo empty, and the sale returns failure without contacting either back
                // end.
                dotNetPOS.FrmBankchoose064 ff = new dotNetPOS.FrmBankchoose064();
                ff.ShowDialog();
                string bankno = ff.bankNo;
                if (string.IsNullOrEmpty(bankno))
                {
                    MessageBox.Show("未选择交易方式！");
                    return bp;
                }
                else
                {
                    if (bankno == "银行卡01")
                    {
                        s_bankNo = "00";
                    }
                    else if (bankno.Substring(0, 3) == "POS")
                    {
                        string[] tt = bankno.Split('/');
                        s_channelCode = tt[1];
                        string ws = Util.confirmPayType(s_channelCode);
                        if (string.IsNullOrEmpty(ws) || ws == "")
                        {
                            bp.MessageText = "只支持微信支付宝银联二维码！";
                            return bp;
                        }
                        else
                        {
                            if (ws == "支付宝")
                            {
                                s_bankNo = "02";
                            }
                            else if (ws == "微信")
                            {
                                s_bankNo = "03";
                            }
                            else
                            {
                                s_bankNo = "04";//银联扫码
                            }
                        }
                    }
                    else
                    {
                        // Any other selection is mapped to "11" and, like "02" to "04", takes the
                        // scan route.
                        s_bankNo = "11";//聚合扫码
                    }

                }
            }
            else
            {
                // Query, sign-in, print, settle and QueryLast all default to card. QueryLast alone
                // is then diverted to the scan route by the check below.
                s_bankNo = "00";
            }

            // The receipt path is read from the DLL's ini file, with a built-in default when the
            // key is missing.
            if (s_bankNo == "00" && ls_transType != "M")
            {
                //银行卡交易
                s_printFile = BankIniFileHelper.GetLocalSysParam("AllinPay", "PrintFile", "C:\\ALLINPAY\\ALLINPAY\\Print.txt", "D:\\ALLINPAY\\AllinPay.ini");

                try
                {
                    // Convert.ToInt32 on a decimal rounds to the nearest integer with ties to
                    // even, so 12.34 becomes 1234 and 12.345 becomes 1234. The cent count is then
                    // passed to Util.fun with width 12 and pad character '0'.
                    int tt = Convert.ToInt32(input.Amount * 100);
                    string Amount = Util.fun(tt.ToString(), 12, '0', true);

                    // Request and response objects are created from this fixed DLL path by type
                    // name. Every field is exchanged as a named string value through the
                    // reflective PutValue and GetValue calls.
                    string LocalBin = @"D:\ALLINPAY\AllinPayPOS.dll";
                    object thisRequest = Util.GetObjectByAssembly(LocalBin, "AllinPay.Request");
                    Util.Invoke(thisRequest, "PutValue", new object[] { "CardType", "01" });
                    // TransCheck is the local time down to ten-thousandths of a second, so two
                    // requests made in quick succession still get different values.
                    Util.Invoke(thisRequest, "PutValue", new object[] { "TransCheck", DateTime.Now.ToString("yyyyMMddHHmmssffff") });

                    Util.Invoke(thisRequest, "PutValue", new object[] { "PosNumber", input.PosID }); //POS 机号
                    Util.Invoke(thisRequest, "PutValue", new object[] { "Operator", input.OperID }); //操作员号
                    switch (ls_transType)
                    {
                        case "C"://消费
                            bp.TransType = TransType.Pay;
                            Util.Invoke(thisRequest, "PutValue", new object[] { "TransType", "2" });
                            Util.Invoke(thisRequest, "PutValue", new object[] { "Amount", Amount });
                            break;
                        case "D"://退款/撤销
                        case "R":
                            #region 退款/撤销
                            // Memo is expected as label/trace/host serial/channel, the format a
                            // successful card sale writes further down. Only the card label
                            // written there is accepted for reversal.
                            if (input.Memo.Length < 4)
                            {
                                bp.MessageText = "退货信息异常";
                                return bp;
                            }
                            string[] tags = input.Memo.Split('/');
                            if (tags[0] != "银联卡")
                            {
                                bp.MessageText = string.Format("[{0}]不支持退货！", tags[0]);
                                return bp;
                            }
                            // The difference is taken between calendar dates only. A sale at 23:59
                            // reversed at 00:01 therefore counts as one day and becomes a refund.
                            // A same-day reversal (0 days) becomes a void, which needs only the
                            // original trace number, padded to 6.
                            TimeSpan tss;
                            DateTime ss = DateTime.Now, operDate = input.OperDate;
                            ss = ss.Date;
                            operDate = operDate.Date;
                            tss = ss - operDate;
                            int dates = tss.Days;

                            if (dates >= 0 && dates < 1)//撤销判定 当天交易 
                            {
                                bp.TransType = TransType.Cancel;
                                //交易类型:3-撤销
                                Util.Invoke(thisRequest, "PutValue", new object[] { "TransType", "3" });
                                Util.Invoke(thisRequest, "PutValue", new object[] { "OldTraceNumber", Util.fun(tags[1], 6, '0', true) });//原交易流水号
                            }
                            else
                            {
                                // A refund on a later day sends the original date as MMdd and the
                                // original host serial number, padded to 12, instead of the trace
                                // number.
                                bp.TransType = TransType.Return;
                                //交易类型:4-退货
                                Util.Invoke(thisRequest, "PutValue", new object[] { "TransType", "4" });
                                Util.Invoke(thisRequest, "PutValue", new object[] { "TransDate", input.OperDate.ToString("MMdd") });//原交易日期:格式MMDD
                                Util.Invoke(thisRequest, "PutValue", new object[] { "HostserialNumber", Util.fun(tags[2], 12, '0', true) });
                            }
                            // The amount is sent for both voids and refunds, taken from the
                            // current input rather than from Memo.
                            Util.Invoke(thisRequest, "PutValue", new object[] { "Amount", Amount });
                            break;
                            #endregion
                        case "Q":
                            bp.TransType = TransType.Query;
                            Util.Invoke(thisRequest, "PutValue", new object[] { "TransType", "18" });//18-查余额
                            break;
                        case "A"://签到
                            bp.TransType = TransType.SignIn;
                            Util.Invoke(thisRequest, "PutValue", new object[] { "TransType", "1" });
                            break;
                        case "L"://打印结算凭证
                            bp.TransType = TransType.PrintLast;
                            Util.Invoke(thisRequest, "PutValue", new object[] { "TransType", "16" });
                            break;
                        case "T"://打印交易跟踪
                            bp.TransType = TransType.PrintTheTrans;
                            Util.Invoke(thisRequest, "PutValue", new object[] { "TransType", "15" });
                            break;
                        case "S"://结算
                            bp.TransType = TransType.Settle;
                            Util.Invoke(thisRequest, "PutValue", new object[] { "TransType", "14" });
                            break;
                        case "P":
                            bp.TransType = TransType.SettlePrint;
                            Util.Invoke(thisRequest, "PutValue", new object[] { "TransType", "19" });
                            break;
                        // Only a code not listed above reaches this branch. It returns before the
                        // DLL is called or anything is logged.
                        default:
                            return new BankParm() { MessageText = "没有此接口" };
                    }

                    // The response object must exist before the call, because the DLL fills it in
                    // place. GetValue reads it afterwards.
                    object thisResponse = Util.GetObjectByAssembly(LocalBin, "AllinPay.Response");
                    if (File.Exists(s_printFile))
                    {
                        // The old receipt is removed before the call, so a stale file from an
                        // earlier transaction is not passed back in PrintFile.
                        File.Delete(s_printFile);
                    }
                    GLog.WritePULog("172", true, input);
                    // IsDebug "0" is the default and runs TransProcess. Any other value in the ini
                    // runs DebugMode with the same request/response pair.
                    string ars_isdebug = BankIniFileHelper.GetLocalSysParam("AllinPay", "IsDebug", "0", "D:\\ALLINPAY\\AllinPay.ini");
                    if (ars_isdebug == "0")
                    {
                        Util.Invoke(LocalBin, "AllinPay.Pos", "TransProcess", new object[] { thisRequest, thisResponse });
                    }
                    else
                    {
                        Util.Invoke(LocalBin, "AllinPay.Pos", "DebugMode", new object[] { thisRequest, thisResponse });
                    }

                    // RejCode "00" is the only success value. Any other code is reported together
                    // with RejCodeExplain, and Response stays 0.
                    string s_Code = Util.Invoke(thisResponse, "GetValue", new object[] { "RejCode" }).ToString();

                    if (s_Code == "00")
                    {
                        // Only payments, voids and refunds carry card and reference data back;
                        // other operations take the generic success branch.
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            string s_cardNo = Util.Invoke(thisResponse, "GetValue", new object[] { "CardNumber" }).ToString().Trim();
                            // A blank card number is replaced by a fixed placeholder of nines, so
                            // CardNo is never empty on success.
                            if (s_cardNo.Length == 0) s_cardNo = "9999999999999999999";

                            string pos_trace = Util.Invoke(thisResponse, "GetValue", new object[] { "PosTraceNumber" }).ToString().Trim();
                            string host_serial = Util.Invoke(thisResponse, "GetValue", new object[] { "HostSerialNumber" }).ToString().Trim();
                            bp.Response = 1;
                            bp.CardNo = s_cardNo;
                            bp.Amount = input.Amount;
                            bp.MerchantNo = Util.Invoke(thisResponse, "GetValue", new object[] { "MerchantNumber" }).ToString().Trim();
                            bp.TerminalNo = Util.Invoke(thisResponse, "GetValue", new object[] { "TerminalNumber" }).ToString().Trim();

                            bp.ReferenceNo = host_serial;
                            bp.PrintFile = s_printFile;
                            bp.OperID = input.OperID;
                            bp.OperName = input.OperName;
                            // This Memo is what the void/refund branch above splits on '/'. Its
                            // last two characters are what GetLastStr reads back to choose the
                            // route again.
                            bp.Memo = "银联卡" + "/" + pos_trace + "/" + host_serial + "/" + s_bankNo;

                            bp.MessageText = "";
                        }
                        else
                        {
                            // Non-payment operations succeed with a zero amount, a placeholder
                            // card number and no reference or Memo. Only the print file path is
                            // passed back.
                            bp.Response = 1;
                            bp.CardNo = "9999999999999999999";
                            bp.Amount = 0;
                            bp.ReferenceNo = "";
                            bp.PrintFile = s_printFile;
                            bp.OperID = input.OperID;
                            bp.OperName = input.OperName;
                            bp.Memo = "";

                            bp.MessageText = "";
                        }
                    }
                    else
                    {
                        bp.Response = 0;
                        bp.MessageText = "返回码:" + s_Code + ",详细信息如下:\r\n" + Util.Invoke(thisResponse, "GetValue", new object[] { "RejCodeExplain" }).ToString().Trim();
                    }
                }
                catch (Exception exception)
                {
                    // Any exception from loading the DLL, a reflective call or a null GetValue
                    // result lands here and is reported as failure. The outgoing log below is
                    // still written.
                    bp.Response = 0;
                    bp.MessageText = "银联接口异常" + exception.Message;
                    GLog.WriteLog("银联接口异常:" + exception.Message);
                }
            }
            else
            {
                //扫码交易
                RetParam result = new RetParam();
                // This is the scan route. Its receipt always lives at D:\BankPrint.txt and is
                // removed first, so a file found afterwards was produced by WritePrintFiles during
                // this call.
                bp.Response = 0;
                s_printFile = @"D:\BankPrint.txt";
                if (File.Exists(s_printFile))
                {
                    File.Delete(s_printFile);
                }

                switch (ls_transType)
                {
                    case "C":
                        bp.TransType = TransType.Pay;
                        // The channel code chosen in the sale dialog is handed to the form. The
                        // outcome is read from its Ret once the modal dialog closes.
                        FrmWaitFlb188 frmPay = new FrmWaitFlb188(input, s_channelCode);
                        frmPay.ShowDialog();
                        result = frmPay.Ret;
                        break;
                    case "D":
                    case "R":
                        // bp is always marked Return here. input.TransType, which the form
                        // receives, is switched between Cancel and Return below.
                        bp.TransType = TransType.Return;
                        TimeSpan tss;
                        DateTime ss = DateTime.Now, operDate = input.OperDate;
                        ss = ss.Date;
                        operDate = operDate.Date;
                        tss = ss - operDate;
                        int dates = tss.Days;

                        // Memo must split into at least four fields, as written by a successful
                        // scan sale: first field, order number, paid amount, channel.
                        string[] tags = input.Memo.Split('/');
                        if (tags.Length < 4)
                        {
                            bp.MessageText = "退款信息有误!";
                            return bp;
                        }
                        string s_parCode = tags[0];
                        string s_orderNo = tags[1];
                        string s_oldAmount = tags[2];

                        // A reversal on the same day for the full original amount becomes Cancel.
                        // A partial amount or an earlier day becomes Return. For example, with an
                        // original 50.00, reversing 20.00 today gives Return. Convert.ToDecimal
                        // throws if the stored amount field is not a number.
                        if (dates >= 0 && dates < 1)//撤销判定 当天全额交易
                        {
                            input.TransType = TransType.Cancel;
                            if (input.Amount != Convert.ToDecimal(s_oldAmount))
                            {
                                input.TransType = TransType.Return;
                            }
                        }
                        else
                        {
                            input.TransType = TransType.Return;
                        }
                        FrmWaitFlb188 frmReturn = new FrmWaitFlb188(input, "");
                        frmReturn.ShowDialog();
                        result = frmReturn.Ret;
                        // The original first Memo field and order number are stored into the
                        // result after the form closes. The receipt and the new Memo are built
                        // from these values.
                        result.parCode = s_parCode;
                        result.orderNo_SX = s_orderNo;
                        break;
                    case "M":
                        bp.TransType = TransType.QueryLast;
                        // QueryLast passes the input's ReferenceNo to the form in the position
                        // where a sale passes the channel code.
                        FrmWaitFlb188 frmQuery = new FrmWaitFlb188(input, input.ReferenceNo);
                        frmQuery.ShowDialog();
                        result = frmQuery.Ret;
                        break;
                    default:
                        bp.MessageText = "没有此交易类型";
                        return bp;
                }

                // Status "02" is the only success value checked. Any other status returns the
                // form's Msg with Response 0.
                if (result.status == "02")
                {
                    // The rounded amount goes into Memo. That stored value is what a later
                    // same-day reversal compares against to choose Cancel or Return.
                    string s_payAmount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    bp.Response = 1;
                    bp.CardNo = "99999999999999999999";
                    bp.Amount = input.Amount;
                    bp.ReferenceNo = string.IsNullOrEmpty(result.orderNo_SX) ? string.Empty : result.orderNo_SX;
                    bp.OperID = input.OperID;
                    bp.PrintFile = s_printFile;
                    bp.OperName = input.OperName;
                    // When the result has a code, it is classified again to set payway and
                    // payname. For sales this also overwrites s_bankNo, so a selection first
                    // mapped to "11" is stored as "02", "03" or "04". Reversals keep the channel
                    // taken from the original Memo.
                    if (!string.IsNullOrEmpty(result.parCode.Trim()))
                    {
                        string p = Util.confirmPayType(result.parCode);
                        if (p == "支付宝")
                        {
                            bp.payway = UnionPayType.YL2;
                            bp.payname = "银联|支付宝";
                            if (ls_transType == "C")
                            {
                                s_bankNo = "02";
                            }
                        }
                        else if (p == "微信")
                        {
                            bp.payway = UnionPayType.YL3;
                            bp.payname = "银联|微信";
                            if (ls_transType == "C")
                            {
                                s_bankNo = "03";
                            }
                        }
                        else
                        {
                            bp.payway = UnionPayType.YL4;
                            bp.payname = "银联|银联码";
                            if (ls_transType == "C")
                            {
                                s_bankNo = "04";
                            }
                        }
                    }
                    // This four-field Memo is the format the reversal branch above splits and
                    // length-checks.
                    bp.Memo = result.trxidNo + "/" + result.orderNo_SX + "/" + s_payAmount + "/" + s_bankNo;
                    // The message is chosen from bp.TransType, so voids and refunds both report a
                    // refund.
                    bp.MessageText = bp.TransType == TransType.Pay ? "付款成功！" : (bp.TransType == TransType.QueryLast ? "查询成功！" : "退款成功！");
                    if (WritePrintFiles(input, result))
                    {
                        // The path is only reaffirmed when the receipt was written; on failure
                        // PrintFile keeps the value set above.
                        bp.PrintFile = "D:\\BankPrint.txt";
                    }
                }
                else
                {
                    bp.MessageText = result.Msg;
                }
            }
            // Both routes log the outgoing bp here, but the early returns above skip this log.
            GLog.WritePULog("172", false, bp);
            return bp;
        }

        /// <summary>
        /// 取字符串末尾指定长度
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // The whole string is returned when it is no longer than num. For example, ("ab", 2)
            // gives "ab" and ("x/y/1.00/03", 2) gives "03".
            int startIndex = 0;

            if (str.Length > num)
            {
                startIndex = str.Length - num;
                str = str.Substring(startIndex, num);
            }
            return str;
        }


        /// <summary>
        /// 生成指定长度的空格
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // A count of zero gives an empty string. A negative count makes PadLeft throw
            // ArgumentOutOfRangeException.
            return string.Empty.PadLeft(count, ' ');
        }

        // 生成签购单
        /// <summary>
        /// 
        /// </summary>
        /// <param name="input"></param>
        /// <param name="RetInfo"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input, RetParam RetInfo)
        {
            // Builds a fixed-layout text receipt from the input and the scan result and writes it
            // to D:\BankPrint.txt. Returns false only if writing the file fails.
            string printContent = "\r\n\r\n";
            string paytype = "";
            // The payment label is derived from the result code the same way CallMeth sets
            // payname. A blank code leaves the remark line empty.
            if (!string.IsNullOrEmpty(RetInfo.parCode.Trim()))
            {
                string p = Util.confirmPayType(RetInfo.parCode);
                if (p == "支付宝")
                { paytype = "银联|支付宝"; }
                else if (p == "微信")
                { paytype = "银联|微信"; }
                else { paytype = "银联|银联码"; }
            }
            printContent += "          银联签购单           \r\n";
            printContent += "------------------------------\r\n";
            printContent += "商户编号(TERMINAL NAME)：\r\n";
            // The merchant number comes from the cusid key. A missing file or key prints an empty
            // line.
            printContent += "　　" + IniReadValue("info", "cusid", "D:\\ALLINPAY\\bankinfos.ini") + "\r\n";
            printContent += "操作员号(OPERATOR NO)：\r\n";
            printContent += "　　" + input.OperID + "\r\n";
            printContent += "交易类型(TRANS TYPE)：\r\n";
            // Cancel and Return share the same wording. QueryLast and every other type print the
            // generic label.
            if (input.TransType == TransType.Pay)
            {
                printContent += "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                printContent += "　　取消付款\r\n";
            }
            else
            {
                printContent += "　　其它交易\r\n";
            }
            printContent += "交易单号(VOUCHER NO)：\r\n";
            printContent += "　　" + RetInfo.trxidNo + "\r\n";
            printContent += "交易流水号(VOUCHER NO)：\r\n";
            printContent += "　　" + RetInfo.orderNo_SX + "\r\n";
            printContent += "日期时间(DATE/TIME)：\r\n";
            // The date is concatenated with DateTime's default ToString, so its layout follows the
            // current culture.
            printContent += "　　" + input.OperDate + "\r\n";
            printContent += "金额(AMOUNT)：\r\n";
            // For QueryLast the amount is taken from the result's trxamt, treated as cents: "1234"
            // becomes 12.34. This also overwrites input.Amount for the caller's object.
            if (input.TransType == TransType.QueryLast)
            {
                input.Amount = Math.Round(Convert.ToDecimal(RetInfo.trxamt) / 100, 2);
            }
            printContent += "　　" + input.Amount.ToString("0.00") + "\r\n";
            printContent += "备注(REFERENCE)：\r\n";
            printContent += "　　" + paytype + "\r\n";
            printContent += "------------------------------\r\n";
            printContent += "\r\n";
            try
            {
                // FileMode.Create replaces any existing file. Any exception while opening,
                // encoding or writing is logged and turns into false.
                FileStream Fs = File.Open("D:\\BankPrint.txt", FileMode.Create);
                Byte[] bData = Encoding.GetEncoding("GB2312").GetBytes(printContent);
                Fs.Write(bData, 0, bData.Length);
                Fs.Flush();
                Fs.Close();
                Fs.Dispose();
            }
            catch (Exception)
            {
                GLog.WriteLog("生成打印文件异常.");
                return false;
            }
            return true;
        }
    }
}
