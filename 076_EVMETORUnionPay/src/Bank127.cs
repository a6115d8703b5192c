/*
 * Handles payment and balance-query requests for a card tender. Request maps the transaction type
 * to a one-letter code. CallMeth first shows a selection dialog, which must return bank choice "1"
 * and supplies the card number. It then calls WinComeRequest for a consume or balance call. A
 * helper result of "0" is success and copies the card number, order id and balance into the reply;
 * any other result returns the helper's message with Response 0. After a success, WritePrintFiles
 * builds a GB2312 receipt in Print.txt and adds a branch name that IniReadValue reads from
 * bankinfos.ini.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 商云X营康一卡通
    /// </summary>
    public class Bank127 : BankBase
    {
        #region 获取Ini配置文件的值
        //Ini配置文件
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        /// <summary>
        /// Reads one key through the Win32 profile API into a 255-character buffer. A missing key
        /// or file yields the empty default, and a longer value is cut to 254 characters. The
        /// returned character count is not used.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }
        #endregion

        public Bank127()
        {
            this.BankCode = "127";
            this.BankName = "商云X营康一卡通";
        }

        /// <summary>
        /// Pay becomes "P" and Query becomes "Q"; any other type gets a reply with the default
        /// Response and a not-supported message. Exceptions from the dialog, the helper calls or
        /// the receipt writing are logged and come back as a reply whose MessageText carries the
        /// exception message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {

            try
            {
                switch (input.TransType)
                {
                    case TransType.Pay: //付款
                        return CallMeth(input, "P");
                    case TransType.Query: //余额查询
                        return CallMeth(input, "Q");
                    default:
                        return new BankParm { MessageText = "没有此接口" };
                }
            }
            catch (Exception ex)
            {
                GLog.WriteLog("异常：" + ex.Message);
                return new BankParm { MessageText = "异常：" + ex.Message };
            }
        }
        /// <summary>
        /// 统一入口
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0, so every early return reports failure unless a success branch
            // sets it to 1.
            BankParm output = new BankParm();
            output.Response = 0;
            output.TransType = input.TransType;

            string ls_cardNo = "";

            #region 盘点余额时也只走一卡通
            if (ls_transType == "P" || ls_transType == "Q")
            {
                FrmBankchoose127 frm = new FrmBankchoose127();

                // ShowDialog blocks until the cashier closes the form. An empty bankNo counts as a
                // cancellation, and any choice other than "1" is refused; both cases return before
                // any card call is made.
                frm.ShowDialog();

                string bank1 = frm.bankNo;
                ls_cardNo = frm.cardNo;
                if (string.IsNullOrEmpty(bank1))
                {
                    output.Response = 0;
                    output.MessageText = "收银员已取消交易!";
                    return output;
                }

                if (bank1 != "1")
                {
                    output.Response = 0;
                    output.MessageText = "接口暂不支持";
                    return output;
                }
            }
            #endregion

            #region 调用接口
            decimal ld_balance = 0;//余额
            switch (ls_transType)
            {
                case "P":
                    #region 付款
                    // Consume gets the whole input plus the card number taken from the dialog; a
                    // result of "0" is the only value treated as success.
                    EVMETOR.UnionPay.WinCome.OutputPara outPut = EVMETOR.UnionPay.WinCome.WinComeRequest.Consume(input, ls_cardNo);

                    if (outPut.result == "0")
                    {
                        output.Response = 1;
                        output.CardNo = outPut.cardNo;
                        output.Amount = input.Amount;
                        output.MerchantNo = " ";
                        output.ReferenceNo = outPut.orderId.ToString();
                        // Memo joins a fixed label, the order id and the balance with '/', so
                        // callers that split Memo on '/' find the order id in the second field.
                        output.Memo = ("一卡通/" + outPut.orderId.ToString() + "/" + outPut.balance);
                        output.MessageText = outPut.msg;
                        // The balance is kept for the receipt. On failure it stays 0, but no
                        // receipt is written then.
                        ld_balance = outPut.balance;
                    }
                    else
                    {
                        output.Response = 0;
                        output.OperDate = input.OperDate;
                        output.MessageText = outPut.msg;
                        GLog.WriteLog("消费失败:" + outPut.msg);
                    }
                    #endregion
                    break;
                case "Q":
                    #region 余额查询
                    // A balance query needs only the card number, and on success Memo carries the
                    // balance alone.
                    EVMETOR.UnionPay.WinCome.OutputPara outPut2 = EVMETOR.UnionPay.WinCome.WinComeRequest.GetBalance(ls_cardNo);
                    if (outPut2.result == "0")
                    {
                        output.Response = 1;
                        output.CardNo = outPut2.cardNo;
                        output.Amount = input.Amount;
                        output.MerchantNo = "  ";
                        output.ReferenceNo = ""; ;
                        output.Memo = outPut2.balance.ToString();
                        output.MessageText = outPut2.msg;
                        ld_balance = outPut2.balance;
                    }
                    else
                    {
                        output.Response = 0;
                        output.OperDate = input.OperDate;
                        output.MessageText = outPut2.msg;
                        GLog.WriteLog("查询余额失败:" + outPut2.msg);
                    }
                    #endregion
                    break;

                default:
                    output.Response = 0;
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            #endregion


            #region 生成printfile
            // A receipt is written only for successful replies. If writing fails, PrintFile stays
            // unset and the caller still gets Response 1 with no file.
            if (output.Response == 1)
            {
                if (this.WritePrintFiles(input, output.CardNo, ld_balance))
                {
                    output.PrintFile = "Print.txt";
                }
            }
            #endregion


            return output;
        }

        /// <summary>
        /// 写回单
        /// </summary>
        /// <param name="input"></param>
        /// <param name="cardno"></param>
        /// <param name="balance"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input, string cardno, decimal balance)
        {
            // The relative path resolves against the current working directory, not the startup
            // path. The old copy is removed first, so a failed write below leaves no earlier
            // receipt in place.
            if (File.Exists("Print.txt"))
            {
                File.Delete("Print.txt");
            }
            StringBuilder str = new StringBuilder();
            str.Append("\r\n\r\n");
            str.Append("          消费单           \r\n");
            str.Append("------------------------------\r\n");
            str.Append("流水号(FlOWNO)：\r\n");
            str.Append("　　" + input.FlowNo + "\r\n");
            str.Append("卡号(CARDNO)：\r\n");
            str.Append("　　" + cardno + "\r\n");
            str.Append("操作员号(OPERATOR NO)：\r\n");
            str.Append("　　" + input.OperID + "\r\n");
            str.Append("交易类型(TRANS TYPE)：\r\n");

            if (input.TransType == TransType.Pay)
            {
                str.Append("　　消费付款\r\n");
            }
            else if (input.TransType == TransType.Query)
            {
                str.Append("　　余额查询\r\n");
            }
            else
            {
                str.Append("　　其它交易\r\n");
            }
            str.Append("日期时间(DATE/TIME)：\r\n");
            str.Append("　　" + input.OperDate + "\r\n");
            str.Append("金额(AMOUNT)：\r\n");
            // Amounts are printed with two decimals, for example 12.5 becomes "12.50".
            str.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            str.Append("余额(BALANCE)：\r\n");
            str.Append("　　" + balance.ToString("0.00") + "\r\n");
            str.Append("备注(REFERENCE)：\r\n");
            // The reference line shows branch_name from bankinfos.ini beside the executable; if
            // the key is missing, the line is blank.
            str.Append("　　" + IniReadValue("info", "branch_name", Application.StartupPath + "\\bankinfos.ini") + "\r\n");
            str.Append("------------------------------\r\n");
            str.Append("\r\n");
            try
            {
                // FileMode.Create truncates any existing file. Any I/O exception is reported as
                // false instead of being thrown.
                using (FileStream fs = File.Open("Print.txt", FileMode.Create))
                {
                byte[] info = Encoding.GetEncoding("GB2312").GetBytes(str.ToString());
                fs.Write(info, 0, info.Length);

                fs.Flush();
                //关闭流
                fs.Close();
                //销毁流
                fs.Dispose();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;

        }
    }
}
