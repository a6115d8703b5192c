/*
 * Drives a card terminal through the native Abmcs entry point using pipe-separated text requests.
 * Request maps a BankParm transaction type to a one-letter code. CallMeth builds the request, logs
 * the request and reply, and reads the reply's first two bytes as the result code. For cancels and
 * returns, a dialog lets the operator choose which command to send. On success, pipe fields 2 to 4
 * give card, amount and trace, and the trace is stored in Memo for later reversal.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Web;
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json;
using TrustPayClient;

namespace EVMETOR.UnionPay {
    public class Bank075 : BankBase {
        /// <summary>
        /// Abmcs takes the request as an ANSI string and writes its reply into the StringBuilder.
        /// The DLL path is fixed.
        /// </summary>
        [DllImport("c:\\abc\\ChaseInterface.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint Abmcs(string str_input, StringBuilder str_output);
        public Bank075() {
            BankCode = "075";
            BankName = "BMP农行接口(Ver2.11)";
        }
        /// <summary>
        /// The codes match those of the other terminal classes. Both print types share "P", and
        /// types with no mapping return only a MessageText.
        /// </summary>
        public override BankParm Request(BankParm input) {
            switch (input.TransType) {
                case TransType.Pay:   //收费
                    return CallMeth(input, "C");
                case TransType.Cancel: //收费撤销
                    return CallMeth(input, "D");
                case TransType.Return:   //付费
                    return CallMeth(input, "R");
                case TransType.Query:   //查询
                    return CallMeth(input, "I");
                case TransType.SignIn:  //重签到
                    return CallMeth(input, "A");
                case TransType.PrintLast:  //打印
                case TransType.PrintTheTrans: //打印 
                    return CallMeth(input, "P");
                case TransType.Settle:  //结算
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// Response starts at 0 and is set to 1 only on a "00" reply. Every early return carries
        /// its reason in MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType) {
            BankParm BP = new BankParm();
            BP.Response = 0;

            string ls_string_amount = string.Empty;//发送字符串           
            // Pads the POS and operator IDs to 16 characters. An ID longer than that makes Space
            // throw.
            string ls_pos_client_no = input.PosID.Trim() + Space(16 - input.PosID.Trim().Length);
            string p_noper = input.OperID.Trim() + Space(16 - input.OperID.Trim().Length);
            // This is the path returned as PrintFile. Settlement switches it to settle.txt.
            string ls_rtfile = @"c:\abc\print.txt";
            string ls_trans = "";
            string s_print = Util.Space(1024);
            StringBuilder ss_print = new StringBuilder();
            ss_print.Append(s_print);

            switch (ls_transType) {
                case "C":           //消费    
                    BP.TransType = TransType.Pay;
                    int ls_amount0 = Convert.ToInt32(input.Amount * 100);
                    ls_string_amount = ls_amount0.ToString().PadLeft(12, '0');
                    // The command code comes first, then the 12-digit cents amount, operator and
                    // POS. For example, 12.34 gives "0|000000001234|" followed by the operator,
                    // "|||", the POS and a trailing "|".
                    ls_trans = "0|" + ls_string_amount + "|" + p_noper + "|||" + ls_pos_client_no + "|";
                    break;
                case "D":     //消费撤销
                case "R":                 //退货
                    BP.TransType = TransType.Cancel;
                    DateTime myvalue = DateTime.Now.Date;
                    DateTime ls_uppdate = input.OperDate.Date;
                    string ls_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                    string ls_datetime = ls_date + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
                    TimeSpan value = myvalue - ls_uppdate;
                    int days = value.Days;
                    string ls_accdata = input.Memo;
                    // The serial number is the text before the first '/' in Memo. A Memo with no
                    // '/' is used whole, and a null Memo throws.
                    string[] s = ls_accdata.Split('/');
                    if (s.Length >= 1) {
                        string s_serialno = s[0];
                        int ls_amount = Convert.ToInt32(input.Amount * 100);
                        ls_string_amount = ls_amount.ToString().PadLeft(12, '0');
                        // For both "D" and "R", the operator's choice in FrmDR decides the
                        // command. Cancel sends "5"; anything else sends "4" and marks the result
                        // as Return.
                        FrmDR frm = new FrmDR(this.BankName);
                        frm.ShowDialog();
                        if (frm.Result == TransType.Cancel) {
                            ls_trans = "5|" + ls_string_amount + "|" + p_noper + "||" + s_serialno + "|" + ls_pos_client_no + "|";
                        } else {
                            BP.TransType = TransType.Return;
                            ls_trans = "4|" + ls_string_amount + "|" + p_noper + "||" + s_serialno + "|" + ls_pos_client_no + "|";
                        }
                        // The dialog is disposed only after Result has been read.
                        frm.Dispose();
                    } else {
                        BP.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return BP;
                    }
                    break;
                case "I":                 //查询
                    BP.TransType = TransType.Query;
                    ls_string_amount = "000000000000";
                    ls_trans = "7|000000000000|" + p_noper + "|||" + ls_pos_client_no + "|";
                    break;
                case "P":         //打印 P+订单号  P010000002
                    BP.TransType = TransType.PrintLast;
                    ls_string_amount = "000000000000";
                    if (input.ReferenceNo.Length > 0) {
                        // A ReferenceNo asks for a reprint of that transaction with command "8".
                        // Without one, command "D" reprints the last transaction.
                        ls_trans = "8||" + p_noper + "||" + input.ReferenceNo + "|" + ls_pos_client_no + "|";
                    }
                    else         //  无订单号打印上一笔交易
                    {
                        ls_trans = "D|000000000000|" + p_noper + "|||" + ls_pos_client_no + "|";
                    }
                    break;
                case "A":      // 重签到
                    BP.TransType = TransType.SignIn;
                    ls_string_amount = "000000000000";
                    ls_trans = "L|000000000000|" + p_noper + "|||" + ls_pos_client_no + "|";
                    break;
                case "0":
                    BP.TransType = TransType.Settle;
                    ls_rtfile = @"c:\abc\settle.txt";
                    ls_string_amount = "000000000000";
                    ls_trans = "9||" + p_noper + "|||" + ls_pos_client_no + "|";
                    break;
                default:
                    BP.MessageText = "没有此交易类型";
                    return BP;
            }

            try {
                // Deletes the expected print file first, so an older receipt is not reported as
                // this call's output.
                if (System.IO.File.Exists(ls_rtfile)) {
                    System.IO.File.Delete(ls_rtfile);
                }
                GLog.WriteLog("入参：" + ls_trans);
                Abmcs(ls_trans, ss_print);
                s_print = ss_print.ToString();
                GLog.WriteLog(s_print.ToString());
                // Logging failures are caught here, so a failure to write returnbank.txt does not
                // fail the transaction.
                try {
                if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt")) {
                    System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                    System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", s_print + "MISPOS测试日志");
                } else {
                    System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", s_print + "MISPOS测试日志");
                }
                } catch (System.Exception logEx) {
                    GLog.WriteLog(logEx.Message);
                }
            } catch (System.Exception ex) {
                string ss = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(ss);
                BP.MessageText = ss;
                return BP;
            }

            if (s_print.Length < 1) {
                BP.MessageText = "返回的长度为0";
                return BP;
            }

            // The result code is read as the first two bytes of the reply's GB2312 encoding. A
            // one-byte reply would make GetString throw.
            System.Text.Encoding utf8 = System.Text.Encoding.GetEncoding("GB2312");
            byte[] returninfo = utf8.GetBytes(s_print);
            string Value = utf8.GetString(returninfo, 0, 2);//交易结果

            string[] returnStr = s_print.Split('|');//交易结果

            // Field 8 is left empty when the reply has fewer than 9 '|' fields.
            string Value1 = returnStr.Length > 8 ? returnStr[8] : "";//交易结果详情


            // 返回00则表示成功
            if (Value == "00") {
                // A successful reply needs at least five pipe fields. Field 2 is the card number,
                // field 3 the amount and field 4 the trace number, so a reply such as
                // "00|x|card|000000001234|123456|..." gives trace "123456".
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R") {
                    string ls_Value = returnStr[0];
                    string ls_code = returnStr[2];//除了消费
                    string ls_amount = returnStr[3];//除了消费
                    string ls_traceno = returnStr[4];

                    string ls_CitemFCRF = "";
                    // The part after '/' is always empty, so Memo becomes, for example, "123456/".
                    // The cancel and return branch later reads only the part before the '/'.
                    string ls_memo = ls_traceno + "/" + ls_CitemFCRF;

                    // The reply amount must parse as a number or Convert throws, even though
                    // BP.Amount takes its value from the input.
                    decimal ld_amount = Math.Round(Convert.ToDecimal(ls_amount) / 100, 2);

                    if (ls_code.Trim().Length == 0) {
                        ls_code = "99999999999999999999";
                    }

                    BP.Response = 1;
                    BP.CardNo = ls_code;
                    BP.Amount = input.Amount;
                    BP.ReferenceNo = ls_traceno;
                    BP.PrintFile = ls_rtfile;
                    BP.OperID = input.OperID;
                    BP.OperName = input.OperName;
                    BP.Memo = ls_memo;//返回值的第三项
                    BP.MessageText = "";
                    // OperDate is set to the moment of success only for payments, cancels and
                    // returns.
                    BP.OperDate = DateTime.Now;

                }
                else  //查询
                {
                    BP.Response = 1;
                    BP.CardNo = "";
                    BP.Amount = 0;
                    BP.ReferenceNo = "";
                    BP.PrintFile = ls_rtfile;
                    BP.OperID = input.OperID;
                    BP.OperName = input.OperName;
                    BP.Memo = "";//返回值的第三项
                    BP.MessageText = "";
                }


            } else {
                // On failure, the two-character code and the detail from field 8 are joined into
                // the message.
                BP.MessageText = "交易失败，响应码：" + Value + Value1;//返回错误信息
            }
            return BP;
        }
        /// <summary>
        /// Returns count spaces and throws on a negative count.
        /// </summary>
        protected string Space(int count) {
            string strText = string.Empty.PadLeft(count, ' ');
            return strText;
        }
    }
}
