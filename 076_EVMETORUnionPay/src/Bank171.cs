/*
 * Runs card and QR transactions through the FrmPayFlb171 dialog, which carries out the exchange
 * and exposes its result in str_outputret. CallMeth copies the reply code, order number, type and
 * message out of that result and builds a BankParm. For cancels and returns, it first saves the
 * original reference and a 1 or 2 cancel-or-return flag to bankinfos.ini in the startup folder,
 * then opens the dialog with a negative amount. Query, settle, print and sign-in open no dialog. A
 * successful payment, cancel or return also writes a plain-text receipt to BankPrint.txt.
 */
using System;
using System.Text;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银联商务POS通交易接口(V1.7.13)
    /// </summary>
    public class Bank171 : BankBase
    {
        /// <summary>
        /// Sets the identity fields inherited from BankBase for this handler.
        /// </summary>
        public Bank171()
        {
            this.BankCode = "171";
            this.BankName = "银联商务POS通交易接口(V1.7.13)";
            this.NeedRefNo = false;
        }

        public override BankParm Request(BankParm input)
        {
            // The mapping matches the one-letter codes CallMeth branches on, but Comfirm has no
            // case and gets the default message.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "I");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// 银联商务的处理逻辑
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            ret.Response = 0;
            // These stay empty unless a dialog branch fills them, so transaction types that open
            // no dialog reach the checks below with an empty reply code.
            String oldMemo = ""; //原退货信息
            String oldRefNo = "";
            String type = "";//企业商户号(交易类型)
            String refNo = "";//交易参考号
            String rescode = "";//响应码
            String returnmsg = "";//附加返回码描述
            switch (ls_transType)
            {
                case "C":
                    ret.TransType = TransType.Pay;
                    // CheckForIllegalCrossThreadCalls is a static setting on Control, so turning
                    // it off affects every control in the process, not only this form.
                    FrmPayFlb171.CheckForIllegalCrossThreadCalls = false;
                    FrmPayFlb171 frm = new FrmPayFlb171(input.Amount);
                    frm.ShowDialog();
                    rescode = frm.str_outputret.rescode;
                    refNo = frm.str_outputret.orderno;
                    type = frm.str_outputret.type;
                    returnmsg = frm.str_outputret.returnmsg;
                    break;

                case "D":
                case "R":
                    DateTime dCurr = DateTime.Now.Date;
                    DateTime dRetRequest = input.OperDate.Date;
                    // Uses the same midnight-to-midnight rule as the card handler: 0 days means
                    // Cancel with flag 1, and anything else means Return with flag 2.
                    int iCha = (dCurr - dRetRequest).Days;
                    String[] strRetRequest = input.Memo.Split('/');
                    // A Memo with fewer than two slash-separated parts skips the dialog, so
                    // rescode stays empty and the method ends with Response 0.
                    if (strRetRequest.Length < 2)
                        break;
                    // Segment 1 of the Memo, the reference that the earlier successful payment
                    // returned, is saved before the dialog opens.
                    BankIniFileHelper.SetLocalSysParam("info", "refundno", strRetRequest[1], System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");//保存退货信息
                    if (iCha >= 0 && iCha < 1)
                    {
                        ret.TransType = TransType.Cancel;
                        BankIniFileHelper.SetLocalSysParam("info", "refundtype", "1", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");//消费退货交易标识(1:冲正交易,2:退货交易)
                    }
                    else 
                    {
                        ret.TransType = TransType.Return;
                         BankIniFileHelper.SetLocalSysParam("info", "refundtype", "2", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");//消费退货交易标识(1:冲正交易,2:退货交易)
                    }
                    FrmPayFlb171.CheckForIllegalCrossThreadCalls = false;
                    // The dialog receives the amount negated, so a refund of 12.50 is opened as
                    // -12.50.
                    FrmPayFlb171 frm1 = new FrmPayFlb171(0 - input.Amount);
                    frm1.ShowDialog();
                    oldMemo = strRetRequest[0];
                    oldRefNo = strRetRequest[1];
                    rescode = frm1.str_outputret.rescode;
                    refNo = frm1.str_outputret.orderno;
                    type = frm1.str_outputret.type;
                    returnmsg = frm1.str_outputret.returnmsg;
                    break;

                case "I":
                    // These branches set input.TransType, not ret.TransType, and never open the
                    // dialog. With rescode empty, they stop at the length check below with
                    // Response 0.
                    input.TransType = TransType.Query;
                    break;
                case "0":
                    input.TransType = TransType.Settle;
                    break;
                case "P":
                    input.TransType = TransType.PrintLast;
                    break;
                case "A":
                    input.TransType = TransType.Query;
                    break;


                default:
                    ret.MessageText = "不支持此交易类型";
                    return ret;
            }

            // Null dialog fields get defaults. A null rescode becomes the one-character 0, which
            // then fails the two-character check below.
            rescode = rescode == null ? "0" : rescode.Trim();
            refNo = refNo == null ? "0" : refNo.Trim();
            type = type == null ? "-2" : type.Trim();
            returnmsg = returnmsg == null ? "" : returnmsg.Trim();
            // For cancel and return, the type and reference handed back are the original ones from
            // Memo, not what the dialog reported.
            if (ls_transType == "D" || ls_transType == "R")
            {
                type = oldMemo;
                refNo = oldRefNo;
            }
            if (rescode.Length < 2)
            {
                ret.Response = 0;
                ret.MessageText = returnmsg;
                return ret;
            }
            // Only the first two characters decide success, so 00 followed by any further text
            // counts as approved.
            if (rescode.Substring(0, 2) == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    ret.Response = 1;
                    // Returns a fixed 20-digit placeholder as the card number and echoes
                    // input.Amount instead of any amount from the dialog.
                    ret.CardNo = "99999999999999999999";//逻辑卡号
                    ret.Amount = input.Amount;
                    ret.ReferenceNo =  refNo;
                    ret.PrintFile = "BankPrint.txt";
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    // Memo is type/reference, the same shape the cancel and return branch splits.
                    // WritePrintFiles prints segment 1 as the voucher number.
                    ret.Memo = type + "/" + refNo;//详细信息(刷卡撤消退货会上送原信息)
                    ret.MessageText = "";
                    ret.payway = UnionPayType.YL4;
                    ret.payname = "银联|云闪付";
                    //生成银联签购单
                    if(WritePrintFiles(input,ret.Memo))
                         ret.PrintFile = "BankPrint.txt";
                }
                else
                {
                    ret.Response = 1;
                    ret.CardNo = "";
                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = "BankPrint.txt";
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                }
            }
            else
            {
                ret.Response = 0;
                ret.MessageText = "交易失败，响应码：" + returnmsg;
            }
            return ret;
        }
        /// <summary>
        /// 打印逻辑处理
        /// </summary>
        public bool WritePrintFiles(BankParm input,string strPrint)
        {
            // The receipt uses a relative path, so its location follows the current directory,
            // while bankinfos.ini is always read from the startup folder.
            if (System.IO.File.Exists("BankPrint.txt"))
             System.IO.File.Delete("BankPrint.txt");
           
            string wrtControl = "\r\n\r\n";
            string video = "云闪付";
            //初始化交易信息
            string[] sstr = strPrint.Split('/');
            wrtControl += "          银联签购单           \r\n";
            wrtControl += "------------------------------\r\n";
            wrtControl += "商户编号(TERMINAL NAME)：\r\n";
            // The merchant code is read from the same bankinfos.ini file that the cancel and
            // return branch writes to.
            wrtControl += "　　" +BankIniFileHelper.GetLocalSysParam("info", "merchantCode", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini") + "\r\n";

            wrtControl += "操作员号(OPERATOR NO)：\r\n";
            wrtControl += "　　" + input.OperID + "\r\n";
            wrtControl += "交易类型(TRANS TYPE)：\r\n";
            // The receipt labels cancel and return the same way; any other type falls to the
            // generic label.
            if (input.TransType == TransType.Pay)
                wrtControl += "　　消费付款\r\n";
            else if(input.TransType == TransType.Cancel || input.TransType == TransType.Return)
                wrtControl += "　　取消付款\r\n";
            else
                wrtControl += "　　其它交易\r\n";
            wrtControl += "交易流水号(VOUCHER NO)：\r\n";
            // The voucher line shows the reference part of the Memo passed in.
            wrtControl += "　　" + sstr[1] + "\r\n";
            wrtControl += "日期时间(DATE/TIME)：\r\n";
            // OperDate is printed with the current culture's default date-time format.
            wrtControl += "　　" + input.OperDate + "\r\n";
            wrtControl += "金额(AMOUNT)：\r\n";
            wrtControl += "　　" + input.Amount.ToString("0.00") + "\r\n";
            wrtControl += "备注(REFERENCE)：\r\n";
            wrtControl += "　　" + video + "\r\n";
            wrtControl += "------------------------------\r\n";
            wrtControl += "\r\n";

            try
            {
                System.IO.FileStream fs = System.IO.File.Open("BankPrint.txt", System.IO.FileMode.Create);
                // The text is written as GB2312 bytes over a freshly created file. Any failure is
                // logged and returns false, and the caller keeps the PrintFile name it had already
                // set.
                byte[] data = System.Text.Encoding.GetEncoding("GB2312").GetBytes(wrtControl);
                fs.Write(data, 0, data.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception ex)
            {
                GLog.WriteLog("生成打印文件失败：" + ex.Message);
                return false;
            }

            return true;
        }
    }



}
