/*
 * Drives a UnionPay MIS terminal through the single native entry MyMisPos, which takes seven ANSI
 * strings and returns a pointer to a pipe-separated reply. Request maps POS transaction kinds to
 * one-letter codes. CallMeth asks the cashier for card or scan and derives a transaction category
 * and application name from that choice and from the memo of an earlier payment. It then calls
 * MyMisPos and splits the reply on '|'. A successful payment, cancel or return writes a five-part
 * memo of bank name, reference number, transaction time, amount and input mode, which a later
 * cancel or return must supply to name the original transaction. The receipt file print.txt is
 * deleted before each call and returned as PrintFile.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace EVMETOR.UnionPay {
    //银联商务智能终端 MIS_DLL(V2.3.0)
    public class Bank256 : BankBase {

        /// <summary>
        /// PC银联支付动态库方法
        /// </summary>
        /// <returns></returns>
        [DllImport("MisPos.dll",
        SetLastError = true, CharSet = CharSet.Ansi,
        CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr MyMisPos([MarshalAs(UnmanagedType.LPStr)] StringBuilder sappname
            , [MarshalAs(UnmanagedType.LPStr)] StringBuilder stransid
            , [MarshalAs(UnmanagedType.LPStr)] StringBuilder samt
            , [MarshalAs(UnmanagedType.LPStr)] StringBuilder sorgtraceno
            , [MarshalAs(UnmanagedType.LPStr)] StringBuilder sdt
            , [MarshalAs(UnmanagedType.LPStr)] StringBuilder srefno
            , [MarshalAs(UnmanagedType.LPStr)] StringBuilder merorderno);

        public Bank256() {
            BankCode = "256";                   //bank code
            BankName = "银联商务智能终端 MIS_DLL(V2.3.0)";          //bank name
            NeedRefNo = false;
        }

        /// <summary>
        /// 银联类支付公共入口
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input) {
            // There is no QueryLast route here; query, sign-in and settle are passed on to
            // CallMeth, but only C, D, R and P get past its second switch.
            switch (input.TransType) {
                case TransType.Pay:
                    return CallMeth(input, "C");      //消费
                case TransType.Cancel:
                    return CallMeth(input, "D");    //消费撤销  
                case TransType.Return:
                    return CallMeth(input, "R");    //退货
                case TransType.Query:
                    return CallMeth(input, "I");    //查询余额
                case TransType.SignIn:
                    return CallMeth(input, "A");    //签到
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");    //打印
                case TransType.Settle:
                    return CallMeth(input, "0");    //结算
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        ///调用银联类支付封装方法
        /// </summary>
        /// <param name="input">传入参数</param>
        /// <param name="ls_transType">交易类型</param>
        public BankParm CallMeth(BankParm input, string ls_transType) {
            // Every early return leaves Response at 0; only reply code 00 sets it to 1.
            BankParm ret = new BankParm(); //返回对象
            ret.Response = 0; //默认返回未执行
            // The ID is padded to 16 characters; an ID longer than 16 is kept as is.
            string ls_inAppName = string.Concat(input.PosID.Trim(), Space(Math.Max(0, 16 - input.PosID.Trim().Length)));  //APP号 ＋ 空格补全
            string ls_opercode = string.Concat(input.OperID.Trim(), Space(Math.Max(0, 16 - input.OperID.Trim().Length)));  //操作员 ＋ 空格补全
            string ls_printname = "print.txt"; //打印文件名称
            string ls_str = "";//传入参数
            // ls_str_ret starts as 1024 spaces, and ls_str_out starts with that content; both are
            // replaced by the reply string after the native call.
            string ls_str_ret = Space(1024);
            StringBuilder ls_str_out = new StringBuilder();
            ls_str_out.Append(ls_str_ret);

            string ls_transtype = string.Empty; //交易类型
            string ls_appname = string.Empty; //交易名称

            string ls_scancode = String.Empty; //分享二维码链接

            //处理金额传递参数
            int lint_amount = Convert.ToInt32(input.Amount * 100);
            string ls_stransId = lint_amount.ToString();
            String ls_s3 = string.Empty;
            String ls_s4 = string.Empty;
            String ls_s5 = string.Empty;
            // The merchant order number is M followed by the current local time down to
            // ten-thousandths of a second, and is sent as the seventh argument.
            String ls_s6 = "M" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
            String bankName = string.Empty;
            string ls_inputMode = "00";
            switch (ls_transType) {
                // Cancel and return skip the dialog because their category, application name and
                // input mode come from the memo in the second switch.
                case "D":
                case "R":
                    break;
                case "C":
                    FrmBankchoose141 fb = new FrmBankchoose141();
                    fb.ShowDialog();
                    string bankNo = fb.bankNo;
                    fb.Dispose();
                    if (string.IsNullOrEmpty(bankNo)) {
                        ret.MessageText = "收银员取消交易!";
                        return ret;
                    }
                    // Only the two named choices set the category and application name; any other
                    // result leaves both empty and ls_inputMode at 00.
                    if (bankNo == "银行卡") {
                        bankName = "银联卡";
                        ls_inputMode = "01";
                        ls_transtype = "银行卡收款";
                        ls_appname = "消费";
                    } else if (bankNo == "扫码支付") {
                        ls_inputMode = "02";
                        ls_transtype = "POS 通";
                        ls_appname = "扫一扫";
                        // ls_scancode is still empty at this point, so the reference argument is
                        // sent empty and the time argument carries manual.
                        ls_s3 = ls_scancode;
                        ls_s4 = "manual";
                        bankName = "银联|扫码";
                        break;
                    }
                    break;
                default:
                    // Print, query, sign-in and settle also ask for card or scan and use 交易明细 as
                    // the application name. Of these, only print is accepted by the second switch;
                    // the others return there with 没有此交易类型 after the dialog.
                    FrmBankchoose141 fm = new FrmBankchoose141();
                    fm.ShowDialog();
                    string bankno = fm.bankNo;
                    fm.Dispose();
                    if (string.IsNullOrEmpty(bankno)) {
                        ret.MessageText = "收银员取消交易!";
                        return ret;
                    }
                    if (bankno == "银行卡") {
                        ls_inputMode = "01";
                        ls_transtype = "银行卡收款";
                        ls_appname = "交易明细";
                    } else if (bankno == "扫码支付") {
                        ls_inputMode = "02";
                        ls_transtype = "POS 通";
                        ls_appname = "交易明细";
                    }
                    break;
            }
            switch (ls_transType) {
                case "C":
                    ret.TransType = TransType.Pay;
                    break;
                case "D":
                case "R":
                    ret.TransType = TransType.Cancel;
                    DateTime mis = DateTime.Now.Date;
                    DateTime mas = input.OperDate.Date;
                    // The original date is sent as MMdd, so month 3, day 5 becomes 0305.
                    ls_s4 = mas.Month.ToString().PadLeft(2, '0') + mas.Day.ToString().PadLeft(2, '0');
                    string[] mm = input.Memo.Split('/');
                    string amt = string.Empty;
                    // The memo follows the layout written on success below: bank name, reference
                    // number, transaction time, amount, input mode.
                    if (mm.Length >= 4) {
                        bankName = mm[0];
                        ls_s3 = mm[1];
                        ls_s5 = mm[2];
                        amt = mm[3];
                        ls_inputMode = mm[4];
                    } else {
                        ret.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return ret;
                    }
                    TimeSpan ts = mis.Subtract(mas);
                    // comp is the number of whole days from the original date to today; only 0
                    // counts as same-day.
                    int comp = ts.Days; //此时为正表示正常退货                        
                    if (ls_inputMode == "01") {//银行卡
                        // On the same day, a full-amount request becomes a void (撤销 or 消费撤销),
                        // while a different amount becomes 退货 but keeps TransType Cancel. On any
                        // other day it is always 退货 with TransType Return.
                        if (comp >= 0 && comp < 1) {
                            if (input.Amount == Convert.ToDecimal(amt)) {
                                ls_transtype = "银行卡收款";
                                ls_appname = "撤销";
                            } else {
                                ls_transtype = "银行卡收款";
                                ls_appname = "退货";
                            }
                        } else {
                            ret.TransType = TransType.Return;
                            ls_transtype = "银行卡收款";
                            ls_appname = "退货";
                        }
                    } else {
                        if (comp >= 0 && comp < 1) {
                            if (input.Amount == Convert.ToDecimal(amt)) {
                                ls_transtype = "POS 通";
                                ls_appname = "消费撤销";
                            } else {
                                ls_transtype = "POS 通";
                                ls_appname = "退货";
                            }
                        } else {
                            ret.TransType = TransType.Return;
                            ls_transtype = "POS 通";
                            ls_appname = "退货";
                        }
                    }
                    break;
                case "P":
                    ret.TransType = TransType.PrintLast;
                    // Print names the transaction by its reference number left-padded to six
                    // digits, so 123 becomes 000123; the category comes from the dialog in the
                    // first switch.
                    ls_s3 = input.ReferenceNo.PadLeft(6, '0');
                    break;
                default:
                    ret.MessageText = "没有此交易类型";
                    return ret;
            }

            try {

                //第一步，清除打印信息
                if (System.IO.File.Exists(ls_printname)) {
                    System.IO.File.Delete(ls_printname);
                }

                //确定传送给银联接口的参数
                StringBuilder s1 = new StringBuilder();
                s1.Append(ls_transtype);
                StringBuilder s2 = new StringBuilder();
                s2.Append(ls_appname);
                StringBuilder s3 = new StringBuilder();
                s3.Append(ls_stransId);  // 交易金额
                StringBuilder s4 = new StringBuilder();
                s4.Append(ls_s3);    // 交易参考号
                StringBuilder s5 = new StringBuilder();
                s5.Append(ls_s4);  // 交易时间
                StringBuilder s6 = new StringBuilder();
                s6.Append(ls_s5);    // 交易检索参考号
                StringBuilder s7 = new StringBuilder();
                s7.Append(ls_s6);    // 原始上送交易流水号
                // The pipe-joined string is only written to the log; the DLL receives the seven
                // builders separately, in the order of MyMisPos's parameters.
                ls_str = ls_transtype + "|" + ls_appname + "|" + ls_stransId + "|" + ls_s3 + "|" + ls_s4 + "|" + ls_s5 + "|" + ls_s6;
                GLog.WriteLog("入参：" + ls_str);
                // A null pointer from the DLL becomes an empty string, which the length check
                // below rejects.
                ls_str_out = new StringBuilder(Marshal.PtrToStringAnsi(MyMisPos(s1, s2, s3, s4, s5, s6, s7)) ?? string.Empty); ////返回值
                GLog.WriteLog("出参：" + ls_str_out.ToString());
                ls_str_ret = ls_str_out.ToString();
            } catch (Exception ex) {
                string errMsg = "连接银联pos失败:" + ex.Message;
                GLog.WriteLog("异常：" + errMsg);
                // Besides returning the error, a message box shows it to the cashier.
                System.Windows.Forms.MessageBox.Show(errMsg);
                ret.MessageText = errMsg;
                return ret;
            }
            if (ls_str_ret.Length < 1) {
                ret.MessageText = "返回的长度为0";
                return ret;
            }
            ////////////////////////////////////////////
            // 处理返回信息
            ////////////////////////////////////////////
            string[] ls_revStr;
            Encoding m_encoding = Encoding.GetEncoding("GB2312");
            // The reply is encoded to GB2312 and decoded back, and the resulting text is what gets
            // logged and split.
            byte[] bytes = m_encoding.GetBytes(ls_str_ret);
            string m_Unicode = m_encoding.GetString(bytes, 0, bytes.Length);

            GLog.WriteLog("出参GB2312：" + m_Unicode.ToString());
            ////////////////////////////////////////////
            // 获取返回结果码
            ////////////////////////////////////////////
            ls_revStr = m_Unicode.Split('|');
            string ls_strRepCode = ls_revStr[0]; //返回码
            string ls_strRepMsg = ls_revStr[1]; //返回信息
            if (ls_strRepCode == "00") {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R") {
                    string respCard = ls_revStr[6].ToString().Trim(); //卡号
                    string respRefNo = ls_revStr[4].Trim();           // 交易参考号
                    string respMemo = ls_revStr[5].Trim();             // 交易时间
                    // An empty card number gets a 19-digit placeholder; one of 20 characters or
                    // more is cut to its first 20.
                    if (respCard.Length == 0) respCard = "9999999999999999999";
                    if (respCard.Length >= 20) respCard = respCard.Substring(0, 20).Trim();
                    // The stored amount is the yuan amount rounded to two decimals, which a later
                    // cancel compares with input.Amount to choose between void and return.
                    string fenAmt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    string memo = bankName + "/" + respRefNo + "/" + respMemo + "/" + fenAmt + "/" + ls_inputMode;
                    ret.Response = 1;
                    ret.CardNo = respCard;        // 卡号
                    ret.Amount = input.Amount; // 金额
                    if(string.IsNullOrEmpty(respRefNo)) {
                        ret.ReferenceNo = "123456";
                    } else {
                        ret.ReferenceNo = respRefNo;  // 交易参考号
                    }
                    ret.PrintFile = ls_printname;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = memo;
                    ret.MessageText = "";
                    // OperDate is set to the time of this reply, so the returned record carries
                    // that moment rather than the input's date.
                    ret.OperDate = DateTime.Now;
                } else {
                    ret.Response = 1;      // 交易
                    ret.CardNo = "";        // 卡号
                    ret.Amount = 0; // 金额
                    ret.ReferenceNo = "";  // 交易参考号
                    ret.PrintFile = ls_printname;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                }

            } else {
                // Any code other than 00 fails with Response 0, and the message holds the code
                // followed by the terminal's message.
                ret.MessageText = @"交易失败，响应码：" + ls_strRepCode + ls_strRepMsg;
            }
            return ret;
        }

        protected string Space(int count) {
            // PadLeft on an empty string yields exactly count spaces, and a count of 0 yields an
            // empty string.
            string strSpace = string.Empty.PadLeft(count, ' ');
            return strSpace;
        }

    }
}
