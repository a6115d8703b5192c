/*
 * Drives a terminal through the native Abmcs export using '|'-separated requests. The request
 * order is code, amount, operator ID, two more slots, POS ID, with a trailing '|'. Request maps
 * each TransType to a one-letter code, and CallMeth builds the request and checks the reply's
 * first two GB2312 bytes. On success it splits the reply on '|' to read card number, amount and
 * reference. Void or refund is chosen by the user in a FrmDR dialog, not by date. A failure to
 * call the DLL is shown in a message box and returned as a failed result instead of being thrown.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;


namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank164 : BankBase
    {
        /// <summary>
        /// Resolved by file name through the normal Windows DLL search, with ANSI string marshaling
        /// and the stdcall convention.
        /// </summary>
        [DllImport("ChaseInterface.dll", EntryPoint = "Abmcs",
      CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint Abmcs(string str_input, StringBuilder str_output);

        public Bank164()
        {
            this.BankCode = "164";
            this.BankName = "BMP农行接口（Ver：2.11）";
            this.NeedRefNo = false;
        }

        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: //消费
                    return CallMeth(input, "C");
                case TransType.Cancel: //消费撤销
                    return CallMeth(input, "D");
                case TransType.Return: //退货
                    return CallMeth(input, "R");
                case TransType.Query: //查询
                    return CallMeth(input, "I");
                case TransType.SignIn: //签到
                    return CallMeth(input, "A");
                case TransType.PrintLast: //打印上一笔
                case TransType.PrintTheTrans: //打印指定笔
                    return CallMeth(input, "P");
                case TransType.Settle: //结算
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }


        /// <summary>
        /// 调用相应方法
        /// </summary>
        /// <param name="ls_transType">交易类型:C为消费,D为消费撤销,R为退货,A为签到,Q为查询,P为打印</param>
        /// <returns>1为成功,0为失败</returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            
            string ls_amount = string.Empty;
            result.Response = 0;

            // Trimmed IDs are space-padded to 16 characters. Longer IDs give Space a negative
            // count, which throws.
            string ls_posid = input.PosID.Trim() + Space(16 - input.PosID.Trim().Length);
            string ls_operid = input.OperID.Trim() + Space(16 - input.OperID.Trim().Length);

            //打印凭证文件
            string ls_printFile = "print.txt";

            string STR_IN = "";
            string STR_OUT = Util.Space(1024);

            //连外系统参数，返回结果
            StringBuilder STR_OUTS = new StringBuilder();
            // The builder starts with 1024 spaces so Abmcs has room to write its reply.
            STR_OUTS.Append(STR_OUT);
       

            string response;

            string trans_flag;
            //消费
            switch (ls_transType)
            {
                //消费
                case "C":
                    result.TransType = TransType.Pay;
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    trans_flag = "0";
                    // For example, 12.34 with operator "01" sends "0|000000001234|01" plus 14
                    // spaces, then "|||", the POS ID and a trailing "|".
                    STR_IN = trans_flag + "|" + ls_amount + "|" + ls_operid + "|||" + ls_posid + "|";
                    break;
                
                //消费撤销//退货
                case "D":
                case "R":
                    result.TransType = TransType.Cancel;
                    DateTime currentDate = DateTime.Now.Date;
                    DateTime fDate = input.OperDate.Date;
                    response = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0')
                        + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

                    int ll_days = (currentDate - fDate).Days;

                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // Split always returns at least one element. memo[0] is sent as the trace in
                    // the fifth slot.
                    string[] memo = input.Memo.Split('/');
                    if (memo.Length >= 1)
                    {
                        string trace = memo[0];

                        decimal nbr = Convert.ToInt32(input.Amount * 100);
                        ls_amount = nbr.ToString().PadLeft(12, '0');
                        // The modal FrmDR result alone picks the code: Cancel sends 5 and any
                        // other result sends refund 4. The two requests are otherwise identical.
                        FrmDR frm = new FrmDR(this.BankName);
                        frm.ShowDialog();
                        //根据对话框确认消费撤销还是退货
                        if (frm.Result == TransType.Cancel)
                        {
                            trans_flag = ("5");
                            STR_IN = trans_flag + "|" + ls_amount + "|" + ls_operid + "||" + trace + "|" + ls_posid + "|";
                        }
                        else//退货
                        {
                            result.TransType = TransType.Return;
                            trans_flag = ("4");
                            STR_IN = trans_flag + "|" + ls_amount + "|" + ls_operid + "||" + trace + "|" + ls_posid + "|";
                        }
                        frm.Dispose();
                    }
                    else
                    {
                        result.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return result;
                    }
                    break;

                //查询余额
                case "I":
                    result.TransType = TransType.Query;
                    ls_amount = "000000000000";
                    trans_flag = "7";
                    STR_IN = trans_flag + "|" + ls_amount + "|" + ls_operid + "|||" + ls_posid + "|";
                    break;

                //打印
                case "P":
                    result.TransType = TransType.PrintLast;
                    ls_amount = "000000000000";
                    trans_flag = "D";
                    // A non-empty ReferenceNo sends code 8 with an empty amount slot and the
                    // reference in the fifth slot. Otherwise code D is sent with a zero amount.
                    if (input.ReferenceNo.Length > 0)
                    {
                        trans_flag = "8";
                        STR_IN = trans_flag + "||" + ls_operid + "||" + input.ReferenceNo + "|" + ls_posid + "|";
                    }
                    else
                    {
                        STR_IN = trans_flag + "|" + ls_amount + "|" + ls_operid + "|||" + ls_posid + "|";
                    }
                    break;

                //签到
                case "A":
                    result.TransType = TransType.SignIn;
                    ls_amount = "000000000000";
                    trans_flag = "L";
                    STR_IN = trans_flag + "|" + ls_amount + "|" + ls_operid + "|||" + ls_posid + "|";
                    break;

                //结算
                case "0":
                    result.TransType = TransType.Settle;
                    // Settle switches the voucher path and sends code 9 with an empty amount slot.
                    ls_printFile = "c:\\abc\\settle.txt";
                    ls_amount = "000000000000";
                    trans_flag = "9";
                    STR_IN = trans_flag + "||" + ls_operid + "|||" + ls_posid + "|";
                    break;

                default:
                    // An unknown code returns before any file or DLL work.
                    result.MessageText = "没有此交易类型";
                    return result;
            }

            try
            {
                if (System.IO.File.Exists(ls_printFile))
                {
                    System.IO.File.Delete(ls_printFile);
                }
                GLog.WriteLog("入参：" + STR_IN);
                Abmcs(STR_IN, STR_OUTS);
                STR_OUT = STR_OUTS.ToString();
                GLog.WriteLog(STR_OUT.ToString());
                // Both branches leave returnbank.txt holding only this reply plus the marker text.
                if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
                {
                    System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                    System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", STR_OUT + "MISPOS测试日志");
                }
                else
                {
                    System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", STR_OUT + "MISPOS测试日志");
                }


            }
            catch (Exception er)
            {
                // Any exception here, including from the native call, is shown to the user and
                // returned with Response 0.
                string msg = "连接银联pos失败:" + er.Message;
                System.Windows.Forms.MessageBox.Show(msg);
                result.MessageText = msg;
                return result;
            }

            // A zero length means the native side returned an empty string in the builder.
            if (STR_OUT.Length < 1)
            {
                result.MessageText = "返回的长度为0";
                return result;
            }

            Encoding utf8 = Encoding.GetEncoding("GB2312");
            byte[] encBytes = utf8.GetBytes(STR_OUT);
            // The reply code is bytes 0–1. A reply shorter than two bytes throws
            // ArgumentOutOfRangeException here.
            string bankCode = utf8.GetString(encBytes, 0, 2);

            string[] respInfo = STR_OUT.Split('|');
            //resCode  respineNo  cardNo  amount  referenceNo  
            string respMsg = respInfo.Length > 8 ? respInfo[8] : "";

            if (bankCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // A successful money reply needs at least five slots: code, a second value,
                    // card number, amount and reference.
                    bankCode = respInfo[0];
                    string cardno = respInfo[2];
                    string amount = respInfo[3];
                    string referenceno = respInfo[4];

                    string ls_bankDate = referenceno + "/";

                    // The amount slot must parse as a decimal. A FormatException is not caught
                    // here and leaves CallMeth.
                    decimal ll_amount = Math.Round(Convert.ToDecimal(amount) / 100, 2);
                    if (cardno.Length == 0)
                    {
                        // A blank card number becomes twenty nines.
                        cardno = "99999999999999999999";
                    }
                    result.Response = 1;
                    result.CardNo = cardno;
                    result.Amount = input.Amount; ;
                    result.ReferenceNo = referenceno;
                    result.PrintFile = ls_printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    // Memo holds only the reference followed by '/'.
                    result.Memo = ls_bankDate;
                    result.MessageText = "";
                    // OperDate is stamped with the local time at which the reply was handled.
                    result.OperDate = DateTime.Now;

                }
                else
                {
                    // Non-money transactions report success with empty card, reference and Memo.
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = ls_printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                }
            }
            else
            {
                // The failure text is the two-byte code followed by the ninth slot, if there is
                // one.
                result.MessageText = "交易失败，响应码：" + bankCode + respMsg;
            }
            return result;
        }


        /// <summary>
        /// 空格
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // A count of 0 yields "". A negative count makes PadLeft throw
            // ArgumentOutOfRangeException.
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }




    }

}
