/*
 * Connects a point-of-sale bank interface to a native card-terminal cashier library by building
 * fixed-width request strings and parsing fixed-width replies. Request maps each transaction type
 * to a one-letter code, and CallMeth does the work. It pads the terminal and operator IDs, builds
 * the message for that code (asking the cashier through a dialog for the payment method on a
 * sale), calls the native routine, and slices the reply by character position. For sales, cancels
 * and returns, the memo it returns holds the same slash-separated fields that a later cancel or
 * return reads back.
 */
using System;
using System.Linq;
using System.Text;
using dotNetPOS;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Bank adapter registered under code "042"; every request goes through Request and then
    /// CallMeth.
    /// </summary>
    public class Bank042 : BankBase
    {
        # region ICIC
        #region 报文体
        /// <summary>
        /// Holds the fixed-width request fields. CallMeth only uses the fields as holders for
        /// strings that it joins by hand, and the struct itself is never passed to the native call.
        /// </summary>
        public struct MIS_POS_STR
        {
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

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string mis_trade_number;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 44)]
            public string reference;
        }
        #endregion
        #region 预留接口
        /// <summary>
        /// Native entry point that takes the request text and writes the reply into the second
        /// buffer; its return value is not inspected.
        /// </summary>
        [DllImport("LakalaCashierPos.dll", EntryPoint = "LKLBankCashier")]
        private static extern uint LKLBankCashier(System.Text.StringBuilder MIS_POS_STR, System.Text.StringBuilder ls_str_out);
        #endregion

        public Bank042()
        {
            BankCode = "042";
            BankName = "拉卡拉MISPOS(20161017)";
        }

        /// <summary>
        /// The one-letter codes are internal to CallMeth and pick its branch. Both print types
        /// share "P", and any unlisted type returns a message with Response left at its default.
        /// </summary>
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
        /// Returns Response 1 only when the terminal replies with code "00". Early exits (no
        /// payment method chosen, malformed memo) return Response 0 with an empty MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankParm = new BankParm();

            MIS_POS_STR MIS = new MIS_POS_STR();

            string getValue = string.Empty;

            bankParm.Response = 0;

            string charAmount = string.Empty;

            // Right-pads each ID to 8 characters. An ID longer than 8 after trimming gives Space a
            // negative count, and PadLeft throws ArgumentOutOfRangeException.
            string pos_client_no = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string oper_no = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string txn_date = (input.FlowNo.Trim() + Space(44 - input.FlowNo.Trim().Length));

            MIS.pos_client_no = pos_client_no;
            MIS.oper_no = oper_no;

            string toprint = "toprint.txt";
            // Builds a yyyyMMddHHmmss stamp from the current time; the cancel/return branch
            // overwrites it with the original sale date.
            string YmdHms = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            YmdHms = YmdHms + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            var now = "".PadRight(12, '0');
            string sendMsg = "";
            // Pre-fills the output buffer with 1024 spaces so it has room for the reply and the
            // fixed Substring offsets used later stay inside it.
            string getOut = Util.Space(1024);
            StringBuilder sbout = new StringBuilder();
            sbout.Append(getOut);
            string isDk = "00";
            string sBankNo = "";
            string bankNo = "";
            switch (ls_transType)
            {
                case "C":
                    bankParm.TransType = TransType.Pay;
                    // Amount is sent in cents, zero-padded to 12 digits: 12.34 becomes 1234, then
                    // "000000001234". Convert.ToInt32 rounds any fraction of a cent.
                    charAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    getValue = charAmount;
                    MIS.tr_amount = charAmount;

                    MIS.pos_client_no = pos_client_no;
                    MIS.oper_no = oper_no;
                    MIS.mis_trade_number = "000000";

                    // The dialog sets bankNo to the chosen payment method. An empty choice means
                    // the cashier backed out, and the method returns without calling the terminal.
                    FrmBankchoose029 fm042 = new FrmBankchoose029();
                    fm042.ShowDialog();
                    bankNo = fm042.bankNo;
                    fm042.Dispose();
                    if (string.IsNullOrEmpty(bankNo) == true)
                    {
                        MessageBox.Show("未选择交易方式！");
                        return bankParm;
                    }

                    break;
                case "D":
                case "R":
                    // "D" and "R" are handled alike. The age of the original sale, not the
                    // requested type, decides between a cancel and a return.
                    bankParm.TransType = TransType.Cancel;
                    DateTime dtime = DateTime.Now.Date;//当前日期
                    DateTime dtime1 = input.OperDate.Date;//选中刷卡日期
                    var strDate = dtime1.ToString("yyyyMMdd");

                    YmdHms = dtime1.Year.ToString() + dtime1.Month.ToString().PadLeft(2, '0') + dtime1.Day.ToString().PadLeft(2, '0');
                    YmdHms += dtime1.Hour.ToString().PadLeft(2, '0') + dtime1.Minute.ToString().PadLeft(2, '0') + dtime1.Second.ToString().PadLeft(2, '0');

                    // Day difference from the sale date to today. 0 means the sale was made today
                    // and is cancelled; 1 or more, or a negative value for a future date, goes to
                    // the return branch.
                    int isCanCal = (dtime - dtime1).Days;//两个日期的差

                    charAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    getValue = charAmount;

                    string memo = input.Memo;

                    // Expects the memo written by a successful sale: reference/order/IC/trade
                    // number/payment kind. Fewer than five parts is treated as a bad order number.
                    string[] getS = memo.Split('/');

                    if (getS.Length > 4)
                    {
                        string referenceNo = getS[0].ToString();
                        string batchNo = getS[1].ToString();
                        string listNo = getS[2].ToString();
                        string MisTradeNumber = getS[3].ToString();

                        string txntype = getS[4].ToString();

                        if (isCanCal >= 0 && isCanCal < 1)//执行撤销交易
                        {
                            bankParm.TransType = TransType.Cancel;
                            // "01" is the isDk value a normal card sale stores, so any other
                            // value, such as "02" for a QR sale, takes the QR path. The QR variant
                            // puts the stored trade number in the 44-character tail instead of
                            // blanks.
                            if (txntype == "01")//普通支付撤销
                            {
                                MIS.txn_type = "01";

                                sendMsg = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + getValue + Space(20) + batchNo + referenceNo + Space(44);
                            }
                            else//二维码支付撤销
                            {
                                MIS.txn_type = "41";
                                sendMsg = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + getValue + Space(20) + batchNo + referenceNo + MisTradeNumber.PadRight(44, ' ');
                            }
                        }
                        else//作退货
                        {
                            bankParm.TransType = TransType.Return;
                            if (txntype == "01")//普通支付退货
                            {
                                MIS.txn_type = "02";

                                // A return sends the original sale date and the stored IC field in
                                // place of the 20 blank characters a cancel uses before its
                                // reference block.
                                sendMsg = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + getValue + strDate + listNo + Space(12) + Space(44);
                            }
                            else//二维码支付退货
                            {
                                MIS.txn_type = "41";
                                sendMsg = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + getValue + strDate + listNo + Space(12) + MisTradeNumber.PadRight(44, ' ');
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return bankParm;
                    }

                    break;
                case "I":
                    bankParm.TransType = TransType.Query;
                    MIS.txn_type = "03";
                    // Query, settle and sign-in share one layout: a zero amount followed by 32
                    // blanks and a 44-blank tail, 106 characters in all. Only the type code
                    // differs.
                    sendMsg = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + "000000000000" + Space(32) + Space(44);

                    break;
                case "0":
                    bankParm.TransType = TransType.Settle;
                    MIS.txn_type = "44";
                    sendMsg = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + "000000000000" + Space(32) + Space(44);
                    break;
                case "P":
                    bankParm.TransType = TransType.PrintLast;

                    // A supplied reference number is left-padded with zeros to 12 digits so a
                    // specific receipt is reprinted. Without one, twelve zeros are sent.
                    if (input.ReferenceNo.Length > 0)
                    {
                        MIS.ref_no = input.ReferenceNo.PadLeft(12, '0');
                        MIS.txn_type = "04";

                        sendMsg = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + "000000000000" + Space(20) + MIS.ref_no + Space(44);
                    }
                    else
                    {
                        MIS.txn_type = "04";
                        sendMsg = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + "000000000000" + Space(20) + "000000000000" + Space(44);
                    }
                    break;
                case "A":
                    bankParm.TransType = TransType.SignIn;
                    MIS.txn_type = "05";

                    sendMsg = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + "000000000000" + Space(32) + Space(44);
                    break;
                default:
                    bankParm.MessageText = "没有此交易类型";
                    return bankParm;
            }

            // The sale message is built after the switch because it depends on the payment method
            // chosen in the dialog.
            if (ls_transType == "C")
            {
                // Only this exact dialog value selects a normal card payment. isDk records the
                // kind so the memo tells a later cancel or return which path to take.
                if (bankNo == "普通支付01")
                {
                    isDk = "01";

                    #region 普通支付
                    MIS.txn_type = "00";
                    sendMsg = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + getValue + Space(32) + Space(44);
                    #endregion
                }
                else
                {
                    isDk = "02";
                    MIS.txn_type = "40";
                    // Non-card choices are expected in the form "label/code", and the part after
                    // the first slash goes in the 44-character tail. A choice with no slash makes
                    // nu[1] throw IndexOutOfRangeException.
                    string[] nu = bankNo.Split('/');
                    sBankNo = nu[1];
                    #region 二维码支付
                    sendMsg = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + getValue + Space(32) + sBankNo.PadRight(44, ' ');
                    #endregion
                }
            }

            try
            {
                getValue = "";//加载返回值

                // Removing the old receipt file first means any toprint.txt found after the call
                // was written during this transaction. PrintFile is returned as this relative
                // name.
                if (File.Exists(toprint))
                {
                    File.Delete(toprint);
                }

                StringBuilder sbin = new StringBuilder(sendMsg);

                uint getInt = LKLBankCashier(sbin, sbout);	//ls_str_in数据缓冲区 ls_str_out数据输出
            }
            catch (Exception ex)
            {
                throw ex;
            }
            getValue = sbout.ToString();
            GLog.WriteLog(getValue.ToString());
            // The first two characters of the reply are the response code, and "00" means success.
            string responseCode = getValue.Substring(0, 2);
            // Both branches leave returnbank.txt holding only this reply plus a fixed suffix,
            // replacing any earlier content.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", getValue + "MISPOS测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", getValue + "MISPOS测试日志");
            }

            if (responseCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Reply fields are taken by fixed position: card number 6–25, reference 26–31,
                    // order 107–112, IC 123–134, trade number 145–188. An empty card number is
                    // replaced by twenty nines.
                    var mh1 = getValue.Substring(6, 20).Trim();
                    if (mh1.Trim().Length == 0)
                    {
                        mh1 = "99999999999999999999";
                    }
                    var posReferenceNo = getValue.Substring(26, 6).Trim();
                    var posOrderNo = getValue.Substring(107, 6).Trim();
                    var posIC = getValue.Substring(123, 12).Trim();
                    var putNo = getValue.Substring(145, 44).Trim();

                    // The order matches what the cancel/return branch splits: [0] reference, [1]
                    // order used as batch, [2] IC used as list number, [3] trade number, [4]
                    // payment kind.
                    var memo = posReferenceNo + "/" + posOrderNo + "/" + posIC + "/" + putNo + "/" + isDk;

                    bankParm.Response = 1;
                    bankParm.CardNo = mh1;
                    // Converts the 12-digit cent string back to currency: "000000001234" becomes
                    // 12.34. The value comes from the request, not from the reply.
                    bankParm.Amount = Math.Round(Convert.ToDecimal(charAmount) / 100, 2);
                    bankParm.ReferenceNo = posReferenceNo;
                    bankParm.PrintFile = toprint;
                    bankParm.OperID = input.OperID;
                    bankParm.OperName = input.OperName;
                    bankParm.Memo = memo;
                    bankParm.MessageText = "";
                }
                else
                {
                    // Query, settle, print and sign-in report success without card, amount or memo
                    // data.
                    bankParm.Response = 1;
                    bankParm.CardNo = "";
                    bankParm.Amount = 0;
                    bankParm.ReferenceNo = "";
                    bankParm.PrintFile = toprint;
                    bankParm.OperID = input.OperID;
                    bankParm.OperName = input.OperName;
                    bankParm.Memo = "";
                    bankParm.MessageText = "";
                }
            }
            else
            {
                bankParm.MessageText = "交易失败，响应码：" + responseCode;
            }

            return bankParm;
        }

        /// <summary>
        /// Returns count spaces. A negative count makes PadLeft throw rather than return an empty
        /// string.
        /// </summary>
        protected string Space(int count)
        {
            var str = string.Empty.PadLeft(count, ' ');
            return str;
        }
        #endregion
    }
}
