/*
 * Sends transactions to a terminal library through the single native entry Abmcs. Abmcs takes a
 * '|'-separated command string and fills an output buffer pre-filled with 1024 spaces. Request
 * maps the POS type to a letter. CallMeth builds the command from the amount as 12-digit
 * zero-padded cents, the operator and POS IDs space-padded to 16 characters, and a reference
 * number for cancel, return and reprint. Around the native call it deletes the old print file and
 * holds Config.IsCancelPay false. A reply succeeds when it starts with "00"; for purchase, cancel
 * and return, reply fields 2 to 4 supply card, amount and reference.
 */
using System;
using System.Text;
using dotNetPOS;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// BMP农行
    /// </summary>
    public class Bank280 : BankBase
    {
        #region 农行dll文件接口
        public delegate void Act(int T, string S);
        private static Action kq;
        //初始化
        [DllImport(@"c:\abc\ChaseInterface.dll", EntryPoint = "Abmcs", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern UInt32 Abmcs(String str_input, StringBuilder str_output);
        #endregion

        public Bank280()
        {
            this.BankCode = "280";
            this.BankName = "BMP农行接口(Ver2.11)";
        }
        /// <summary>
        /// PrintLast and PrintTheTrans both map to "P", and Settle maps to "0".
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
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();

            //初始化
            ret.Response = 0;
            string s_api = string.Empty;                                        //应用接口类型
            string s_Amount = string.Empty;                                     //金额
            // Both IDs are right-padded with spaces to 16 characters. A trimmed ID longer than 16
            // gives Space a negative count, and PadLeft then throws ArgumentOutOfRangeException.
            // That happens before the try block, so the exception reaches the caller.
            string s_firmid = input.PosID.Trim() + Space(16 - input.PosID.Trim().Length);       //商户号
            string s_workid = input.OperID.Trim() + Space(16 - input.OperID.Trim().Length);       //操作员号
            string s_lPrnFile = @"c:\abc\print.txt";
            string lsCommIn = "";

            // The StringBuilder starts with 1024 spaces, so the native side gets a buffer of at
            // least that size to write into.
            string s_commout = Util.Space(1024);
            StringBuilder s_out = new StringBuilder();
            s_out.Append(s_commout);

            switch (ls_transType)
            {

                //消费
                case "C":
					ret.TransType = TransType.Pay;
                    int nPayAmount = Convert.ToInt32(input.Amount * 100);
                    // For example, 12.34 becomes 1234 cents and then "000000001234".
                    s_Amount = nPayAmount.ToString().PadLeft(12, '0');
                    lsCommIn = "0|" + s_Amount + "|" + s_workid + "|||" + s_firmid + "|";
                    break;
                //撤销和退货
                case "D":
                case "R":
                    //交易类型 判断是退货还是撤销
                    ret.TransType = TransType.Cancel;
                    // Memo is split on '/', and segment 0 is taken as the reference number. A
                    // successful purchase writes Memo as workRefNo + "/". String.Split returns at
                    // least one element for any non-null Memo.
                    string[] arrTmp = input.Memo.Split('/');
                    if (arrTmp.Length >= 1)
                    {
                        string refNo = arrTmp[0];
                        nPayAmount = Convert.ToInt32(input.Amount * 100);
                        s_Amount = nPayAmount.ToString().PadLeft(12, '0');
                        // The cashier chooses cancel or return in FrmDR. Any result other than
                        // Cancel builds the return command, whether Request passed "D" or "R".
                        FrmDR frmDr = new FrmDR(this.BankName);
                        frmDr.ShowDialog();
                        if (frmDr.Result == TransType.Cancel)//撤销
                        {
                            lsCommIn = "5|" + s_Amount + "|" + s_workid + "||" + refNo + "|" + s_firmid + "|";  //进入撤销界面 
                        }
                        else
                        {
                            ret.TransType = TransType.Return;
                            lsCommIn = "4|" + s_Amount + "|" + s_workid + "||" + refNo + "|" + s_firmid + "|";    //进入退货界面
                        }
                        frmDr.Dispose();
                        break;
                    }
                    ret.MessageText = "系统调用参数有误，请联系软件供应商！";
                    return ret;
                //查询
                case "I":
                    ret.TransType = TransType.Query;
                    s_Amount = "000000000000";
                    lsCommIn = "7|" + s_Amount + "|" + s_workid + "|||" + s_firmid + "|";
                    break;
                //重打上一笔
                case "P":
                    ret.TransType = TransType.PrintLast;
                    s_Amount = "000000000000";
                    // With a reference number, the reprint command names that transaction.
                    // Otherwise a different command without a reference is sent.
                    if (input.ReferenceNo.Length > 0)
                    {
                        lsCommIn = "8||" + s_workid + "||" + input.ReferenceNo + "|" + s_firmid + "|";   //按参考号打印上一笔记录
                        break;
                    }
                    lsCommIn = "D|000000000000|" + s_workid + "|||" + s_firmid + "|";
                    break;

                //签到
                case "A":
                    ret.TransType = TransType.SignIn;
                    s_Amount = "000000000000";
                    lsCommIn = "L|000000000000|" + s_workid + "|||" + s_firmid + "|";
                    break;

                //日结
                case "0":
                    ret.TransType = TransType.Settle;
                    // Settlement switches to its own print file. The deletion below and the
                    // PrintFile returned both refer to settle.txt.
                    s_lPrnFile = @"c:\abc\settle.txt";
                    s_Amount = "000000000000";
                    lsCommIn = "9||" + s_workid + "|||" + s_firmid + "|";
                    break;
                default:
                    ret.MessageText = "没有此交易类型";
                    return ret;
            }
            //金额调用农行接口

            try
            {
                if (System.IO.File.Exists(s_lPrnFile)) 
                    System.IO.File.Delete(s_lPrnFile);
                // IsCancelPay is false only while Abmcs runs. The normal path, the catch and the
                // finally all set it back to true.
                Config.IsCancelPay = false;
                // For a scanned-code purchase, BeginInvoke shows FrmManager on a thread-pool
                // thread while this thread blocks in Abmcs. Nothing here waits for that dialog.
                if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode))
                {
                    Action tcTest = delegate ()
                    {
                        FrmManager frmManager = new FrmManager();
                        frmManager.ShowDialog();
                        return;
                    };
                    tcTest.BeginInvoke(null, null);
                }
                GLog.WriteLog("入参："+lsCommIn);
                // The native return value is ignored; only the output buffer is read.
                Abmcs(lsCommIn, s_out);
                Config.IsCancelPay = true;
                s_commout = s_out.ToString();
                GLog.WriteLog(s_commout.ToString());
            }
            catch (Exception ex)
            {
                Config.IsCancelPay = true;
                var errMsg = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(errMsg);
                ret.MessageText = errMsg;
                return ret;
            }
            finally
            {
                Config.IsCancelPay = true;
            }

            // The check uses the untrimmed text, so a reply made only of spaces passes it.
            if (s_commout.Length < 1)
            {
                ret.MessageText = "返回的长度为0";
                return ret;
            }

            // The first two bytes of the GB2312 form are decoded. A leading two-byte character
            // therefore yields that single character instead of a two-character code.
            Encoding resEncode = Encoding.GetEncoding("GB2312");
            byte[] gb2312flow = resEncode.GetBytes(s_commout);
            var pCode = resEncode.GetString(gb2312flow, 0, 2);
            var rspCode_tmp = s_commout.Split('|');
            // Field 8 is read before the success check and is left empty when the reply has fewer
            // than nine '|' fields.
            string rspCode = rspCode_tmp.Length > 8 ? rspCode_tmp[8] : "";
            if (pCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Fields 0 and 2 to 4 are indexed without length checks. A successful reply
                    // with fewer than five fields throws IndexOutOfRangeException, and nothing
                    // here catches it.
                    pCode = rspCode_tmp[0];
                    string payCard = rspCode_tmp[2];
                    string payAmount = rspCode_tmp[3];
                    string workRefNo = rspCode_tmp[4];
                    string bankxy = workRefNo + "/";
                    decimal OrderAmount = Math.Round(Convert.ToDecimal(payAmount) / 100, 2);
                    // A blank card field becomes twenty 9s.
                    if (payCard.Trim().Length == 0) payCard = "99999999999999999999";
                    ret.Response = 1;
                    ret.CardNo = payCard;
                    // The amount returned echoes the request, not the reply's payAmount field.
                    ret.Amount = input.Amount;
                    ret.ReferenceNo = workRefNo;
                    ret.PrintFile = s_lPrnFile;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    // The reference followed by '/' is the shape the cancel and return branch
                    // splits to recover refNo.
                    ret.Memo = bankxy;
                    ret.MessageText = "";
                    ret.OperDate = DateTime.Now;
                }
                else
                {
                    ret.Response = 1;
                    ret.CardNo = "";
                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = s_lPrnFile;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                }
            }
            else
            {
                // The response code and field 8 are joined with no separator.
                ret.MessageText = "交易失败，响应码：" + pCode + rspCode;
            }
            return ret;
        }
        /// <summary>
        /// Returns count spaces. A negative count throws ArgumentOutOfRangeException from PadLeft.
        /// </summary>
        protected string Space(int count)
        {
            string s = String.Empty.PadLeft(count, ' ');
            return s;
        }


    }
}
