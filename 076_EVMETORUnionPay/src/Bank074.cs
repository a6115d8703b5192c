/*
 * Drives a card terminal through the native bankall entry point using fixed-width text records.
 * Request turns a BankParm transaction type into a one-letter code. CallMeth turns that code into
 * a record padded with spaces, adds a random three-digit lrcno and sends it with a leading "00".
 * It then reads the reply's first two characters as the result code and, on "00", takes card
 * number, trace number and amount from fixed GB2312 byte offsets. The trace number and a second
 * reply field are joined as "trace/field" in Memo, which later cancel and return calls split
 * again.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;
using System.IO;
namespace EVMETOR.UnionPay {
    public class Bank074 : BankBase {
        /// <summary>
        /// bankall reads the request from the first StringBuilder and writes its reply into the
        /// second. The DLL path is fixed, so the library must exist there when a transaction runs.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("c:\\gmc\\posinf.dll")]
        private static extern uint bankall(System.Text.StringBuilder ls_str_in,
                                   System.Text.StringBuilder ls_str_out);


        public Bank074() {
            BankCode = "074";
            BankName = "银联商务MISPOS(for windows)";
        }

        /// <summary>
        /// PrintLast and PrintTheTrans both map to "P", and Return and Cancel both reach the same
        /// branch in CallMeth. Any other type returns a BankParm with only MessageText set and
        /// Response left at its default.
        /// </summary>
        public override BankParm Request(BankParm input) {
            switch (input.TransType) {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Query:
                    return CallMeth(input, "I");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Holds the field values while a record is built. Its fields are joined as ordinary
        /// strings, so the SizeConst widths are not applied to the request; the width of each field
        /// comes from the padding code in CallMeth.
        /// </summary>
        public struct MIS_POS_STR {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string cardtype;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 500)]
            public string reference;


        }

        /// <summary>
        /// Returns a BankParm whose Response is 1 only when the terminal answers "00". In every
        /// other case the reason is carried in MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType) {
            BankParm BP = new BankParm();
            MIS_POS_STR MIS_POS = new MIS_POS_STR();

            string str_tramount = string.Empty;//发送字符串
            BP.Response = 0;

            string ls_trans = string.Empty;//传递字符串            
            // Right-pads the POS and operator IDs to 8 characters each, the first two fields of
            // every record. An ID longer than 8 characters makes Space get a negative count, which
            // throws.
            string posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);

            MIS_POS.pos_client_no = posid;
            MIS_POS.oper_no = operid;

            string ls_file = "c:\\gmc\\receipt.txt";
            //交易日期
            string txn_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            txn_date += DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            //ref_no——参考号，同上
            string ref_no = "".PadRight(12, '0');
            string bsPrint;//传入的参数
            // recvstr starts out holding Util.Space(1024), so bankall gets a buffer that long to
            // write its reply into.
            string receive = Util.Space(1024);

            StringBuilder recvstr = new StringBuilder();
            recvstr.Append(receive);

            string lrcno = string.Empty;
            Random MyRd;
            MyRd = new Random();//lrcno域内容:LRC 校验值(不含“|”),TPDU 内最后一个字节，为了易于产品集成，系统中默认使用 3 个 0。具体 LRC 校验算法见说明部分。MIS_POS 会检查 LRC 的值，但并不强制返回值必须为 0 的 LRC 不能为 0，2009.02.16 修改，方便快捷。
            // Builds three random digits. Each digit comes from Next(9), so it is 0 to 8, giving a
            // value such as "374".
            while (lrcno.Length < 3) {
                lrcno += MyRd.Next(9).ToString();
            }



            switch (ls_transType) {
                case "C":           //消费   
                    BP.TransType = TransType.Pay;
                    // Converts the amount to cents and zero-pads it to 12 digits. For example,
                    // 12.34 becomes 1234 and then "000000001234". Amounts too large for Int32 make
                    // Convert throw.
                    int ls_amount0 = Convert.ToInt32(input.Amount * 100);
                    str_tramount = ls_amount0.ToString().PadLeft(12, '0');
                    MIS_POS.txn_type = "00";
                    MIS_POS.tr_amount = str_tramount;
                    MIS_POS.pos_client_no = posid;
                    MIS_POS.oper_no = operid;

                    // The payment record is 8+8+2+12 characters, then 26 blank characters, then
                    // the 3-digit lrcno, then 50 blank characters: 109 characters in all.
                    ls_trans = MIS_POS.pos_client_no + MIS_POS.oper_no + MIS_POS.txn_type + MIS_POS.tr_amount + this.Space(8) + this.Space(12) + this.Space(6) + lrcno + this.Space(50);
                    break;
                case "D":     //消费冲正
                case "R":            //退货
                    BP.TransType = TransType.Cancel;

                    // "D" and "R" share this branch. Whether a cancel or a return is sent depends
                    // only on the age of OperDate, not on which code came in.
                    DateTime myvalue = DateTime.Now.Date;
                    DateTime ls_uppdate = input.OperDate.Date;
                    string ls_date = ls_uppdate.Year.ToString() + ls_uppdate.Month.ToString().PadLeft(2, '0') + ls_uppdate.Day.ToString().PadLeft(2, '0');
                    txn_date = ls_uppdate.Year.ToString() + ls_uppdate.Month.ToString().PadLeft(2, '0') + ls_uppdate.Day.ToString().PadLeft(2, '0');
                    // ls_uppdate was cut down to its date, so the time part added here is always
                    // "000000".
                    txn_date += ls_uppdate.Hour.ToString().PadLeft(2, '0') + ls_uppdate.Minute.ToString().PadLeft(2, '0') + ls_uppdate.Second.ToString().PadLeft(2, '0');
                    int days = (myvalue - ls_uppdate).Days;
                    int ls_amount = Convert.ToInt32(input.Amount * 100);
                    str_tramount = ls_amount.ToString().PadLeft(12, '0');

                    // days is 0 only when the original date is today, which sends a cancel ("01").
                    // A date one or more days back, or a date in the future (negative days), sends
                    // a return ("02") instead.
                    if (days >= 0 && days < 1) //当天交易为撤销
                    {
                        BP.TransType = TransType.Cancel;
                        //消费撤销交易
                        MIS_POS.txn_type = "01";
                        // Memo must have the "trace/field" form written by a successful payment,
                        // or ss[1] throws. The trace fills the 6-character slot without extra
                        // padding.
                        string[] ss = input.Memo.Split('/');
                        MIS_POS.mis_trade_number = ss[0].ToString();

                        MIS_POS.ref_no = ss[1].ToString();
                        MIS_POS.tr_amount = str_tramount;
                        ls_trans = MIS_POS.pos_client_no + MIS_POS.oper_no +
                          MIS_POS.txn_type + MIS_POS.tr_amount + this.Space(8) + this.Space(12) + MIS_POS.mis_trade_number + lrcno + this.Space(50);
                    }
                    else//退货
                    {
                        BP.TransType = TransType.Return;
                        MIS_POS.txn_type = "02";

                        string[] ss = input.Memo.Split('/');
                        MIS_POS.mis_trade_number = ss[0].ToString();

                        MIS_POS.ref_no = ss[1].ToString();
                        MIS_POS.tr_amount = str_tramount;
                        // The return record carries the original date (8 characters) and the
                        // reference from Memo in the 20 characters the cancel record leaves blank.
                        ls_trans = MIS_POS.pos_client_no + MIS_POS.oper_no +
                           MIS_POS.txn_type + MIS_POS.tr_amount + ls_date + MIS_POS.ref_no + this.Space(6) + lrcno + this.Space(50);
                    }


                    break;
                case "I":                 //查询
                    BP.TransType = TransType.Query;
                    MIS_POS.txn_type = "03";
                    ls_trans = MIS_POS.pos_client_no + MIS_POS.oper_no +
                          MIS_POS.txn_type + this.Space(12) + this.Space(8) + this.Space(12) + this.Space(6) + lrcno + this.Space(50);


                    break;
                case "0"://结算
                    BP.TransType = TransType.Settle;
                    MIS_POS.txn_type = "06";
                    ls_trans = MIS_POS.pos_client_no + MIS_POS.oper_no +
                          MIS_POS.txn_type + this.Space(12) + this.Space(8) + this.Space(12) + this.Space(6) + lrcno + this.Space(50);

                    break;
                case "P":         //打印 P+订单号  P010000002
                    BP.TransType = TransType.PrintLast;
                    MIS_POS.txn_type = "04";
                    // With a ReferenceNo, the number goes in the last 6-character slot without
                    // padding. Otherwise that slot is blank and the record asks for the last
                    // transaction.
                    if (input.ReferenceNo.Length > 0) {
                        MIS_POS.ref_no = input.ReferenceNo;
                        ls_trans = MIS_POS.pos_client_no + MIS_POS.oper_no + MIS_POS.txn_type + this.Space(12) + this.Space(8) + this.Space(12) + MIS_POS.ref_no + lrcno + this.Space(50);
                    }
                    else         //  无订单号打印上一笔交易
                    {
                        ls_trans = MIS_POS.pos_client_no + MIS_POS.oper_no + MIS_POS.txn_type + this.Space(12) + this.Space(8) + this.Space(12) + this.Space(6) + lrcno + this.Space(50);

                    }
                    break;

                case "A":      // 重签到
                    BP.TransType = TransType.SignIn;
                    MIS_POS.txn_type = "05";
                    ls_trans = MIS_POS.pos_client_no + MIS_POS.oper_no + MIS_POS.txn_type + this.Space(12) + this.Space(8) + this.Space(12) + this.Space(6) + lrcno + this.Space(50);


                    break;
                default:
                    BP.MessageText = "没有此交易类型";
                    return BP;
            }
            string s_get;
            try {
                s_get = "";
                // Deletes the receipt file before the call, so a receipt from an earlier
                // transaction is not reported through PrintFile.
                if (System.IO.File.Exists(ls_file)) {
                    System.IO.File.Delete(ls_file);
                }
                // Every request sent to bankall is this record with "00" in front of it.
                bsPrint = "00" + ls_trans;//00传入的命令（消费 查询等），
                StringBuilder str_in = new StringBuilder(bsPrint);

                bankall(str_in, recvstr);
            }
            catch (System.Exception ex) {
                throw ex;
            }
            s_get = recvstr.ToString();
            // The first two characters of the reply are the result code. Only "00" counts as
            // success further down.
            string ls_recCode = s_get.Substring(0, 2);

            GLog.WriteLog(s_get.ToString());

            // Either branch leaves returnbank1.txt holding only this call's result code and a
            // fixed marker text.
            if (System.IO.File.Exists(Application.StartupPath + "\\returnbank1.txt")) {
                System.IO.File.Delete(Application.StartupPath + "\\returnbank1.txt");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", ls_recCode + "营销联盟MISPOS测试日志");
            }
            else {
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", ls_recCode + "营销联盟MISPOS测试日志");
            }


            // On any code other than "00", the whole raw reply is returned as MessageText and
            // Response stays 0.
            if (ls_recCode != "00") {
                BP.MessageText = s_get;
                return BP;
            }

            // The reply is converted to GB2312 bytes because the field offsets below count bytes.
            // A two-byte character earlier in the reply would shift character positions but not
            // byte positions.
            System.Text.Encoding utf8 = System.Text.Encoding.GetEncoding("GB2312");
            byte[] returninfo = utf8.GetBytes(s_get);
            // 返回00则表示成功
            if (ls_recCode == "00") {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R") {
                    // Reads the card number from bytes 18 to 37, the trace from 38 to 43, the
                    // amount from 44 to 55 and a second field from 135 to 146. A reply shorter
                    // than 147 bytes makes GetString throw.
                    string ls_code = utf8.GetString(returninfo, 18, 20).Trim();     //卡号
                    string ls_amount = utf8.GetString(returninfo, 44, 12).Trim(); //金额   +金额(12Bytes)
                    string ls_traceno = utf8.GetString(returninfo, 38, 6).Trim();//交易流水参考号
                    string ls_CitemFCRF = utf8.GetString(returninfo, 135, 12).Trim();
                    // An empty card number is replaced with twenty 9s, so CardNo is never blank on
                    // success.
                    if (ls_code.Trim().Length == 0) {
                        ls_code = "99999999999999999999";
                    }

                    // The reply amount must parse as a number or Convert throws. Even so,
                    // BP.Amount takes its value from the input amount.
                    decimal ld_amount = Math.Round(Convert.ToDecimal(ls_amount) / 100, 2);
                    // Produces the "trace/field" text that the cancel and return branch splits on
                    // '/' when this transaction is reversed later.
                    string ls_memo = ls_traceno + "/" + ls_CitemFCRF;
                    BP.Response = 1;
                    BP.CardNo = ls_code;
                    BP.Amount = input.Amount;
                    BP.ReferenceNo = ls_traceno;
                    BP.PrintFile = ls_file;
                    BP.OperID = input.OperID;
                    BP.OperName = input.OperName;
                    BP.Memo = ls_memo;//返回值的第三项
                    BP.MessageText = "";


                }
                else {
                    // Query, print, sign-in and settle only report success. Card, amount and
                    // references are cleared, and PrintFile still points at the receipt path.
                    BP.Response = 1;
                    BP.CardNo = "";
                    BP.Amount = 0;
                    BP.ReferenceNo = "";
                    BP.PrintFile = ls_file;
                    BP.OperID = input.OperID;
                    BP.OperName = input.OperName;
                    BP.Memo = "";//返回值的第三项
                    BP.MessageText = "";
                }
            }
            else {
                BP.MessageText = "交易失败，响应码：" + ls_recCode;
            }
            return BP;


        }

        /// <summary>
        /// Returns count spaces. A negative count throws instead of returning an empty string.
        /// </summary>
        protected string Space(int count) {
            string strText = string.Empty.PadLeft(count, ' ');
            return strText;
        }
    }
}
