/*
 * Adapts the point-of-sale's generic bank requests to a native library that takes a '|'-delimited
 * request string and writes a '|'-delimited reply. Request maps each TransType to a letter.
 * CallMeth builds the request from an operation code, a 12-digit amount, the operator, a reference
 * or scanned code and the POS ID, then calls Abmcs. The first two characters of the reply are the
 * response code, with "00" meaning success. For cancels and returns, the operator chooses between
 * them in FrmDR. A successful money transaction stores type/reference/amount in Memo, which later
 * cancels split apart again.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace EVMETOR.UnionPay
{
    public class Bank317 : BankBase
    {
        /// <summary>
        /// The request goes in as a string. The reply is written into a caller-provided
        /// StringBuilder that is pre-filled with 1024 spaces. CallMeth never reads the return
        /// value.
        /// </summary>
        [DllImport("c:\\abc\\ChaseInterface.dll", EntryPoint = "Abmcs", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint Abmcs(string str_input, StringBuilder str_output);

        public Bank317()
        {
            BankCode = "317";
            BankName = "BMP农行接口(Ver2.21)";
            NeedRefNo = false;
        }

        /// <summary>
        /// Uses the same mapping as the other adapters: both print types map to "P", and unmapped
        /// types get a message with the default Response.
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
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm rt = new BankParm();
            rt.Response = 0;
            string amt = string.Empty;
            // Pads the POS and operator IDs to 16 characters. A longer trimmed ID makes the Space
            // count negative and throws.
            string id = input.PosID.Trim() + Space(16 - input.PosID.Trim().Length);
            string operid = input.OperID.Trim() + Space(16 - input.OperID.Trim().Length);
            string objpath = @"c:\abc\print.txt";
            string request_string = "";
            // mydata is first the 1024-space buffer and is overwritten with the reply after the
            // call.
            string mydata = Util.Space(1024);
            StringBuilder str_out = new StringBuilder();
            str_out.Append(mydata);
            string type = "银联卡";
            switch (ls_transType)
            {
                case "C":
                    rt.TransType = TransType.Pay;
                    // The amount is sent in cents as 12 digits, so 8.50 becomes "000000000850".
                    int amtTemp = Convert.ToInt32(input.Amount * 100);
                    amt = amtTemp.ToString().PadLeft(12, '0');
                    if (string.IsNullOrEmpty(input.PayCode))
                    {
                        type = "银联卡";
                        // The field order is code|amount|operator|empty|reference or scanned
                        // code|POS ID followed by empty fields. Card payment uses "0", and
                        // scanned-code payment uses "W" with PayCode in the fifth field.
                        request_string = "0" + "|" + amt + "|" + operid + "|" + "|" + "|" + id + "|" + "|" + "|";
                    }
                    else
                    {
                        type = Util.confirmPayType(input.PayCode);
                        if (string.IsNullOrEmpty(type) || type == "")
                        {
                            rt.MessageText = "只支持微信支付宝银联二维码！";
                            return rt;
                        }
                        //银联消费--扫码
                        request_string = "W" + "|" + amt + "|" + operid + "|" + "|" + input.PayCode + "|" + id + "|" + "|" + "|";
                    }
                    break;

                case "D":
                case "R":
                    rt.TransType = TransType.Cancel;
                    // Memo from a payment here is type/reference/amount. Only length 2 is checked;
                    // the cancel path reads [2] only when it is present.
                    string[] arrData = input.Memo.Split('/');
                    if (arrData.Length < 2)
                    {
                        rt.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return rt;
                    }
                    type = arrData[0];
                    string colrefer = arrData[1];
                    // If the operator picks Cancel in FrmDR, the date and amount test below runs.
                    // Any other result sends an "R" return that carries no reference.
                    FrmDR ObjfrmDRchoose = new FrmDR(this.BankName);
                    ObjfrmDRchoose.ShowDialog();
                    TransType drResult = ObjfrmDRchoose.Result;
                    ObjfrmDRchoose.Dispose();
                    if (drResult == TransType.Cancel)
                    {
                        DateTime dtNow = DateTime.Now.Date;
                        DateTime dtOld = input.OperDate.Date;
                        TimeSpan ObjTimeSpan = dtNow - dtOld;
                        int day = ObjTimeSpan.Days;
                        int amtTemp2 = Convert.ToInt32(input.Amount * 100);
                        amt = amtTemp2.ToString().PadLeft(12, '0');
                        string trade_date = arrData.Length > 2 ? arrData[2].ToString() : string.Empty;
                        // A same-day request matching the stored original amount sends "5"
                        // (cancel) with the reference. Otherwise it sends "4" (return). For a
                        // 30.00 payment made today, refunding 30.00 cancels and refunding 10.00
                        // returns.
                        if (day >= 0 && day < 1 && arrData.Length > 2 && input.Amount == Convert.ToDecimal(trade_date))
                        {
                            GLog.WriteLog("调用撤销接口");
                            request_string = "5" + "|" + amt + "|" + operid + "|" + "|" + colrefer + "|" + id + "|" + "|" + "|";
                        }
                        else
                        {
                            GLog.WriteLog("调用退货接口");
                            rt.TransType = TransType.Return;
                            request_string = "4" + "|" + amt + "|" + operid + "|" + "|" + colrefer + "|" + id + "|" + "|" + "|";
                        }
                    }
                    else
                    {
                        //此处为退货
                        rt.TransType = TransType.Return;
                        int amtTemp3 = Convert.ToInt32(input.Amount * 100);
                        amt = amtTemp3.ToString().PadLeft(12, '0');
                        request_string = "R" + "|" + amt + "|" + operid + "|" + "|" + "|" + id + "|" + "|" + "|";
                    }
                    break;
                case "I":
                    rt.TransType = TransType.Query;
                    amt = "000000000000";
                    // Query sends "Y" with a zero amount. Settle also sends "Y" but leaves the
                    // amount field empty.
                    request_string = "Y" + "|" + "000000000000" + "|" + operid + "|" + "|" + "|" + id + "|" + "|" + "|";
                    break;
                case "P":
                    rt.TransType = TransType.PrintLast;                    
                    amt = "000000000000";
                    // With a reference number, "8" reprints that transaction. Without one, "D" is
                    // sent with a zero amount.
                    if (input.ReferenceNo.Length > 0)
                        request_string = "8" + "|" + "" + "|" + operid + "|" + "" + "|" + input.ReferenceNo + "|" + id + "|" + "|" + "|";
                    else
                        request_string = "D" + "|" + "000000000000" + "|" + operid + "|" + "|" + "|" + id + "|" + "|" + "|";
                    break;
                case "A":
                    rt.TransType = TransType.SignIn;                    
                    amt = "000000000000";
                    // Sign-in sends "L" with a zero amount.
                    request_string = "L" + "|" + "000000000000" + "|" + operid + "|" + "|" + "|" + id + "|" + "|" + "|";
                    break;
                case "0":
                    rt.TransType = TransType.Settle;                    
                    objpath = @"c:\abc\print.txt";
                    amt = "000000000000";
                    request_string = "Y" + "|" + "" + "|" + operid + "|" + "|" + "|" + id + "|" + "|" + "|";
                    break;
                default:
                    rt.MessageText = "没有此交易类型";
                    return rt;
            }

            try
            {
                // Deletes the old print file before the call so that the path returned as
                // PrintFile does not point at the previous receipt.
                if (System.IO.File.Exists(objpath))
                    System.IO.File.Delete(objpath);
                GLog.WriteLog("入参：" + request_string);
                Abmcs(request_string, str_out);
                mydata = str_out.ToString();
                GLog.WriteLog("返回：" + mydata.ToString());
            }
            catch (Exception ex)
            {
                string message = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(message);
                rt.MessageText = message;
                return rt;
            }
            // Only a zero-length reply is rejected here. A reply of spaces or a short reply
            // continues to the parsing below.
            if (mydata.Length < 1)
            {
                rt.MessageText = "返回的长度为0";
                return rt;
            }
            // Takes the first two characters through a GB2312 round trip as the response code. For
            // ASCII digits, this equals the first two characters of the reply.
            Encoding ObjE = Encoding.GetEncoding("GB2312");
          
            byte[] ObjByte = ObjE.GetBytes(mydata);
            string strResponseCode = ObjE.GetString(ObjByte, 0, 2);
            string[] arrayData = mydata.Split('|');
            // Message text is taken from field 8. A reply with fewer than 9 '|' fields gives an
            // empty message text.
            string fgfg = arrayData.Length > 8 ? arrayData[8] : string.Empty;
            if (strResponseCode == "00")
            {
               
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Reads reply fields 0, 2 and 4. Field 2 becomes CardNo, with 20 nines when it
                    // is blank.
                    string card = arrayData[0]; //交易类型
                    string card_no = arrayData[2];//平台流水
                    string reference = arrayData[4]; //参考号
                    string clamt = SISString.TryStr(System.Math.Round(SISString.TryDec(input.Amount), 2));
                    // The Memo type/reference/amount is the layout that the cancel branch reads
                    // back as arrData[0], [1] and [2].
                    string remark = type + "/" + reference + "/" + clamt;

                    if (card_no.Trim().Length == 0)
                    {
                        card_no = "99999999999999999999";
                    }

                    rt.Response = 1;

                    rt.CardNo = card_no;
                    rt.Amount = input.Amount;
                    // "123456" stands in as the reference number when field 4 is empty.
                    if (string.IsNullOrEmpty(reference))
                    {
                        rt.ReferenceNo = "123456";
                    }
                    else
                    {
                        rt.ReferenceNo = reference;
                    }
                    rt.PrintFile = objpath;

                    rt.OperID = input.OperID;
                    rt.OperName = input.OperName;
                    rt.Memo = remark;
                    rt.MessageText = "";
                    rt.OperDate = DateTime.Now;
                }
                else
                {
                    // Successful non-money operations report Response 1 with empty card, amount,
                    // reference and memo.
                    rt.Response = 1;
                    rt.CardNo = "";
                    rt.Amount = 0;
                    rt.ReferenceNo = "";
                    rt.PrintFile = objpath;

                    rt.OperID = input.OperID;
                    rt.OperName = input.OperName;
                    rt.Memo = "";
                    rt.MessageText = "";
                }
            }
            else
            {
                // Failure text joins the two-character code with reply field 8, if there is one.
                rt.MessageText = "交易失败，响应码：" + strResponseCode + fgfg;
            }
            return rt;
        }
        /// <summary>
        /// 生成指定数量的空格，用于 C++ 交互操作
        /// </summary>
        /// <param name="count">空格数量</param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces. A negative count throws ArgumentOutOfRangeException.
            string result = string.Empty.PadLeft(count, ' ');
            return result;
        }
    }
}
