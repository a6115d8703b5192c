/*
 * Sends transactions through the Abmcs export of a DLL at a fixed path, using pipe-separated
 * request and reply strings. Request maps each transaction type to a letter. CallMeth builds the
 * request from the amount in cents, the POS ID and operator ID padded to 16 characters, and either
 * the card channel "001" or the QR channel "002" with the pay code. For voids and refunds a dialog
 * lets the cashier choose, and the stored Memo decides between a same-day void and a refund. The
 * reply's first two characters are the result code, and on "00" the card number and reference are
 * taken from pipe fields 1 and 16 and written back into Memo as channel/reference/amount.
 */
using System;
using System.Windows.Forms;
using System.Text;

using System.IO;
using System.Runtime.InteropServices;


namespace EVMETOR.UnionPay
{
    public class Bank331 : BankBase
    {
        /// <summary>
        /// The native function writes its reply into the StringBuilder, whose capacity sets the
        /// buffer size it receives. A missing DLL or export surfaces as an exception at the call,
        /// which CallMeth catches.
        /// </summary>
        [DllImport("c:\\abc\\chasemis.dll", CharSet = CharSet.Ansi, EntryPoint = "Abmcs", CallingConvention = CallingConvention.StdCall)]
        private static extern uint Abmcs(string str_input, StringBuilder str_output);

        public Bank331()
        {
            BankCode = "331";
            BankName = "BMP中行接口(Ver1.4)";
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
                case TransType.Query:
                    // Query, SignIn, both print types and Settle all send the same "0" request,
                    // which comes back marked as Query.
                    return CallMeth(input, "0");
                case TransType.SignIn:
                    return CallMeth(input, "0");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "0");
                case TransType.Settle:
                    return CallMeth(input, "0");

                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm OutPut = new BankParm();
            #region "调用POS接口"

            OutPut.Response = 0;
            string str_money = string.Empty;
            // Both IDs are trimmed and padded to 16. An ID longer than 16 makes the Space count
            // negative, and that exception is raised outside any try block.
            string softposid = input.PosID.Trim() + Space(16 - (input.PosID.Trim().Length));
            string cashier = input.OperID.Trim() + Space(16 - (input.OperID.Trim().Length));
            string filename1 = "c:\\abc\\print.txt";
            string str_inFile = "";
            string str_outFile = Util.Space(1024);
            // The builder is filled with 1024 spaces so it has at least that capacity when
            // marshalled for the reply.
            StringBuilder strout = new StringBuilder();
            strout.Append(str_outFile);
            string TparmBankNo = "银联卡";


            #endregion
            #region "输入参数"
            switch (ls_transType)
            {
                //销售
                case "C":
                    OutPut.TransType = TransType.Pay;
                    //金额：整数+小数，12位（不足12位左补“0”）
                    Int32 amttemp = Convert.ToInt32(input.Amount * 100);
                    // For example, 8.5 becomes 850 and then "000000000850".
                    str_money = amttemp.ToString().PadLeft(12, '0');
                    if (string.IsNullOrEmpty(input.PayCode))
                    {
                        TparmBankNo = "银联卡";
                        // A card sale is C|001|amount|posid|cashier followed by six empty fields.
                        str_inFile = "C|001|" + str_money + "|" + softposid + "|" + cashier + "||||||";
                    }
                    else
                    {
                        // Unlike Bank330, no length check is made on the pay code. Only an empty
                        // channel from confirmPayType stops the sale.
                        TparmBankNo = Util.confirmPayType(input.PayCode);
                        if (string.IsNullOrEmpty(TparmBankNo) || TparmBankNo == "")
                        {
                            OutPut.MessageText = "只支持微信支付宝银联二维码！";
                            return OutPut;
                        }
                        // A QR sale uses channel 002 and puts the untrimmed pay code in field 8,
                        // counting from 0.
                        str_inFile = "C|002|" + str_money + "|" + softposid + "|" + cashier + "||||" + input.PayCode + "||";
                    }

                    break;

                //撤销、退货
                case "D":
                case "R":
                    OutPut.TransType = TransType.Cancel;
                    DateTime nowDate = DateTime.Now.Date;
                    DateTime lastDate = input.OperDate.Date;
                    string[] arrList = input.Memo.Split('/');
                    // Fewer than two parts is rejected. The void path also reads part 2, the
                    // stored amount, so it needs all three.
                    if (arrList.Length < 2)
                    {
                        OutPut.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return OutPut;
                    }
                    TparmBankNo = arrList[0];
                    string BankLS = arrList[1];
                    // The dialog is disposed right after its Result is read, and any result other
                    // than Cancel takes the refund branch.
                    FrmDR choose = new FrmDR(BankName);
                    choose.ShowDialog();
                    bool isCancel = choose.Result == TransType.Cancel;
                    choose.Dispose();
                    if (isCancel)
                    {
                        // A void is sent only when the sale is dated today (days is 0) and the
                        // amount equals the one stored in Memo. A sale from yesterday gives days 1
                        // and becomes a refund, and so does a partial amount.
                        int days = (nowDate - lastDate).Days;
                        Int32 temp2 = Convert.ToInt32(input.Amount * 100);
                        str_money = temp2.ToString().PadLeft(12, '0');
                        string BankDate = arrList[2].ToString();
                        if (days >= 0 && days < 1 && input.Amount == Convert.ToDecimal(BankDate))
                        {
                            GLog.WriteLog("调用撤销接口");
                            // Voids and refunds reuse the sale's channel: 001 for card, 002 for
                            // any other, with the original reference in field 9.
                            if (TparmBankNo == "银联卡")
                                str_inFile = "D|001|" + str_money + "|" + softposid + "|" + cashier + "|||||" + BankLS + "|";
                            else
                                str_inFile = "D|002|" + str_money + "|" + softposid + "|" + cashier + "|||||" + BankLS + "|";
                        }
                        else
                        {
                            GLog.WriteLog("调用退货接口");
                            OutPut.TransType = TransType.Return;
                            if (TparmBankNo == "银联卡")
                                str_inFile = "R|001|" + str_money + "|" + softposid + "|" + cashier + "|||||" + BankLS + "|";
                            else
                                str_inFile = "R|002|" + str_money + "|" + softposid + "|" + cashier + "|||||" + BankLS + "|";
                        }
                    }
                    else
                    {
                        //退款
                        OutPut.TransType = TransType.Return;
                        Int32 temp3 = Convert.ToInt32(input.Amount * 100);
                        str_money = temp3.ToString().PadLeft(12, '0');
                        // When the cashier picks refund, the request is sent on the channel of
                        // the original sale.
                        if (TparmBankNo == "银联卡")
                            str_inFile = "R|001|" + str_money + "|" + softposid + "|" + cashier + "|||||" + BankLS + "|";
                        else
                            str_inFile = "R|002|" + str_money + "|" + softposid + "|" + cashier + "|||||" + BankLS + "|";
                    }

                    break;

                //查询
                case "0":
                    OutPut.TransType = TransType.Query;
                    str_money = "000000000000";
                    // The query sends channel 000 and a zero amount.
                    str_inFile = "0|000|" + str_money + "|" + softposid + "|" + cashier + "||||||";
                    break;
                default:
                    OutPut.MessageText = "没有此交易类型";
                    return OutPut;
            }
            #endregion

            #region "调用函数"
            try
            {
                // The print file is deleted first so that an earlier transaction's receipt is not
                // handed back in PrintFile.
                if (File.Exists(filename1)) { File.Delete(filename1); }
                GLog.WriteLog("入参：" + str_inFile);
                Bank331.Abmcs(str_inFile, strout);
                str_outFile = strout.ToString();
                GLog.WriteLog("返回：" + str_outFile.ToString());
            }
            catch (Exception ex)
            {
                string error = "连接银联pos失败:" + ex.Message;
                System.Windows.Forms.MessageBox.Show(error);
                OutPut.MessageText = error;
                return OutPut;
            }
            #endregion
            //至此收银系统已经将数据传递给银联，并且收到银联反馈
            if (str_outFile.Length < 1)
            {
                OutPut.MessageText = "返回的长度为0";
                return OutPut;
            }

            System.Text.Encoding asciiEncoding = System.Text.Encoding.GetEncoding("GB2312");

            byte[] byteArray = asciiEncoding.GetBytes(str_outFile);
            // The code is the first two GB2312 bytes decoded back to text, which for ASCII digits
            // equals the first two characters.
            string So = asciiEncoding.GetString(byteArray, 0, 2);
            // The indexes below need at least 18 fields. A shorter reply throws outside the try
            // block.
            string[] strOut = str_outFile.Split('|');
            #region
            if (So == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    //卡号
                    string BankCard = strOut[1].Trim();
                    // A blank card number becomes twenty nines, and one of 19 or more characters
                    // is cut to its first 19.
                    if (BankCard.Length == 0)
                    {
                        BankCard = "99999999999999999999";
                    }
                    else if (BankCard.Length >= 19)
                    {
                        BankCard = BankCard.Substring(0, 19).Trim();
                    }
                    //银行参考号
                    string BankNo = strOut[16].Trim();


                    string BankStr = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    // The new Memo is channel/reference/amount, the layout split above when
                    // voiding or refunding.
                    string MemoBank = TparmBankNo + "/" + BankNo + "/" + BankStr;
                    OutPut.Response = 1;
                    OutPut.CardNo = BankCard;
                    OutPut.Amount = input.Amount;
                    if (string.IsNullOrEmpty(BankNo))
                    {
                        OutPut.ReferenceNo = "123456";
                    }
                    else
                    {
                        OutPut.ReferenceNo = BankNo;
                    }
                    OutPut.PrintFile = filename1;
                    OutPut.OperID = input.OperID;
                    OutPut.OperName = input.OperName;
                    OutPut.Memo = MemoBank;
                    OutPut.MessageText = "";
                    // OperDate is stamped only on successful pay, void or refund replies. The void
                    // rule compares an input's OperDate with today.
                    OutPut.OperDate = DateTime.Now;
                }
                else
                {
                    OutPut.Response = 1;
                    OutPut.CardNo = "";
                    OutPut.Amount = 0;
                    OutPut.ReferenceNo = "";
                    OutPut.PrintFile = filename1;
                    OutPut.OperID = input.OperID;
                    OutPut.OperName = input.OperName;
                    OutPut.Memo = "";
                    OutPut.MessageText = "";
                }
            }
            else
            {
                // On failure, pipe field 17 is appended straight after the code.
                string BankError = strOut[17];
                OutPut.MessageText = "交易失败，响应码：" + So + BankError;
            }
            return OutPut;
            #endregion
        }
        #region "公用"
        /// <summary>
        /// Returns count spaces. A negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string strcount = string.Empty.PadLeft(count, ' ');
            return strcount;
        }
        #endregion
    }

}
