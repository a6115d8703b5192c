/*
 * Runs a payment, void or refund through a modal dialog and reads the outcome back from
 * bankinfos.ini beside the executable. Request maps only Pay, to code "C", while CallMeth also
 * accepts "D" and "R". CallMeth first clears the result keys in the ini and writes refund settings
 * for D and R. It then shows FrmPayFlb1 modally and reads jg, orderno, type and returnmsg back. A
 * "00" prefix on jg builds a success BankParm whose Memo is "type/orderno/999", and
 * WritePrintFiles turns that Memo into a GB2312 receipt in BankPrint.txt.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
    public class Bank119 : BankBase
    {
        /// <summary>
        /// Full path of the ini that carries refund settings and results around the dialog;
        /// CallMeth also spells the same path out inline for the result keys.
        /// </summary>
        string _inipath = Application.StartupPath + @"\bankinfos.ini";
        public Bank119()
        {
            this.BankCode = "119";
            this.BankName = "易联支付接口";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Any TransType other than Pay returns a fresh BankParm carrying only the message, without
        /// reaching CallMeth.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: //消费
                    {
                        return CallMeth(input, "C");
                    }
                default:
                    {
                        BankParm reData = new BankParm();
                        reData.MessageText = "没有此接口";
                        return reData;
                    }
            }
        }

        /// <summary>
        /// ls_transType selects the flow: "C" pays, and "D" and "R" void or refund using a Memo in
        /// the format this method returns on success. Any other code returns at once with a
        /// message. For C, D and R the result comes from what the ini holds after the modal dialog
        /// closes.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm reData = new BankParm();
            string reType = string.Empty;
            // Starts as failure; only a "00" prefix on jg below raises it to 1.
            reData.Response = 0;
            string ls_err = string.Empty;
            string cashPcNum = input.PosID.Trim() +
                            Util.Space2(20 - input.PosID.Trim().Length);
            string cashierNum = input.OperID.Trim() +
                              Util.Space2(20 - input.OperID.Trim().Length);

            string printFile = "BankPrint.txt";

            // Clears the result keys before the dialog so values left by an earlier transaction
            // can't be read back as this one's outcome; if jg is still empty afterwards it is
            // shorter than 2 and returnmsg becomes the message.
            BankIniFileHelper.SetLocalSysParam("info", "jg", "", Application.StartupPath + @"\bankinfos.ini");
            BankIniFileHelper.SetLocalSysParam("info", "orderno", "", Application.StartupPath + @"\bankinfos.ini");
            BankIniFileHelper.SetLocalSysParam("info", "type", "", Application.StartupPath + @"\bankinfos.ini");
            BankIniFileHelper.SetLocalSysParam("info", "returnmsg", "", Application.StartupPath + @"\bankinfos.ini");

            switch (ls_transType)
            {
                case "C":
                    {
                        reData.TransType = TransType.Pay;
                        Control.CheckForIllegalCrossThreadCalls = false;
                        // Amount in cents, zero-padded to 12 digits: 12.34 gives 1234 and
                        // "000000001234".
                        int money = Convert.ToInt32(input.Amount * 100);
                        string amount = money.ToString().PadLeft(12, '0');
                        // A payment passes the positive amount to the dialog; the D and R flows
                        // pass it negated, e.g. 12.34 as -12.34.
                        FrmPayFlb1 payForm = new FrmPayFlb1(input.Amount);


                        // Blocks until the dialog closes; the ini results are read only after this
                        // returns.
                        payForm.ShowDialog();
                        payForm.Dispose();
                        break;
                    }
                case "D":
                    {
                        reData.TransType = TransType.Cancel;
                        DateTime ndatetime = DateTime.Now.Date;
                        DateTime OperDate = input.OperDate.Date;

                        // Memo is expected as "type/orderno/refundno". The branch below reads
                        // memoParts[2] only when Memo has at least three parts.
                        // A null Memo throws at Split.
                        var orderDate = OperDate.Year + OperDate.Month.ToString().PadLeft(2, '0') + OperDate.Day.ToString().PadLeft(2, '0');
                        //退货日期小于等于当天日期
                        int days = (ndatetime - OperDate).Days;

                        reData.TransType = TransType.Cancel;
                        Control.CheckForIllegalCrossThreadCalls = false;

                        int money = Convert.ToInt32(input.Amount * 100);
                        string amount = money.ToString().PadLeft(12, '0');

                        string[] memoParts = input.Memo.Split('/');
                        // refundtype starts at "0" and stays there when the Memo has fewer than
                        // three parts. Otherwise it becomes "1" for a sale dated today (days is 0)
                        // and "2" for any other date, including a future OperDate where days is
                        // negative; e.g. yesterday gives days 1 and refundtype "2".
                        BankIniFileHelper.SetLocalSysParam("info", "refundtype", "0", _inipath);
                        if (memoParts.Length >= 3)
                        {
                            BankIniFileHelper.SetLocalSysParam("info", "refundno", memoParts[2], _inipath);
                            if (days >= 0 && days < 1)
                            {
                                BankIniFileHelper.SetLocalSysParam("info", "refundtype", "1", _inipath);
                            }
                            else
                            {
                                BankIniFileHelper.SetLocalSysParam("info", "refundtype", "2", _inipath);
                            }
                        }
                        FrmPayFlb1 payForm = new FrmPayFlb1(0 - input.Amount);

                        payForm.ShowDialog();

                        // Overwrites type with the Memo's first part after the dialog, so the
                        // success Memo and the receipt label keep the original payment type rather
                        // than any type value written during the dialog.
                        BankIniFileHelper.SetLocalSysParam("info", "type", memoParts[0], _inipath);
                        break;
                    }
                case "R":
                    {
                        // Repeats the D flow step for step; the TransType first assigned here is
                        // then set to Cancel as in D.
                        reData.TransType = TransType.Return;
                        DateTime ndatetime = DateTime.Now.Date;
                        DateTime OperDate = input.OperDate.Date;

                        var orderDate = OperDate.Year + OperDate.Month.ToString().PadLeft(2, '0') + OperDate.Day.ToString().PadLeft(2, '0');
                        //退货日期小于等于当天日期
                        int days = (ndatetime - OperDate).Days;

                        reData.TransType = TransType.Cancel;
                        Control.CheckForIllegalCrossThreadCalls = false;

                        int money = Convert.ToInt32(input.Amount * 100);
                        string amount = money.ToString().PadLeft(12, '0');

                        string[] memoParts = input.Memo.Split('/');
                        BankIniFileHelper.SetLocalSysParam("info", "refundtype", "0", _inipath);
                        if (memoParts.Length >= 3)
                        {
                            BankIniFileHelper.SetLocalSysParam("info", "refundno", memoParts[2], _inipath);
                            if (days >= 0 && days < 1)
                            {
                                BankIniFileHelper.SetLocalSysParam("info", "refundtype", "1", _inipath);
                            }
                            else
                            {
                                BankIniFileHelper.SetLocalSysParam("info", "refundtype", "2", _inipath);
                            }
                        }
                        FrmPayFlb1 payForm = new FrmPayFlb1(0 - input.Amount);

                        payForm.ShowDialog();
                        BankIniFileHelper.SetLocalSysParam("info", "type", memoParts[0], _inipath);
                        break;
                    }

                default:
                    reData.MessageText = "没有此交易类型";
                    return reData;

            }

            try
            {
                // Removes the previous BankPrint.txt, resolved against the current working
                // directory, so an earlier receipt isn't returned with this result;
                // WritePrintFiles recreates it on success.
                if (File.Exists(printFile))
                {
                    File.Delete(printFile);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            string jg = "";
            string orderhm = "";
            string returnmsg = "";
            // If the ini is missing, all values stay empty, so the call ends with an empty message
            // and Response 0.
            if (File.Exists(Application.StartupPath + @"\bankinfos.ini"))
            {

                jg = BankIniFileHelper.GetLocalSysParam("info", "jg", "", Application.StartupPath + @"\bankinfos.ini");
                orderhm = BankIniFileHelper.GetLocalSysParam("info", "orderno", "", Application.StartupPath + @"\bankinfos.ini");

                reType = BankIniFileHelper.GetLocalSysParam("info", "type", "", Application.StartupPath + @"\bankinfos.ini");

                returnmsg = BankIniFileHelper.GetLocalSysParam("info", "returnmsg", "", Application.StartupPath + @"\bankinfos.ini");

            }
            // jg needs at least two characters and only the first two are compared, so "00" and
            // "00OK" both count as success.
            if (jg.Length < 2)
            {
                reData.MessageText = returnmsg;

            }
            else
            {

                if (jg.Substring(0, 2) == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        reData.Response = 1;
                        // Fixed 20-digit placeholder card number; no card number is read from the
                        // ini.
                        reData.CardNo = "99999999999999999999";
                        reData.Amount = input.Amount;
                        reData.ReferenceNo = orderhm;
                        reData.PrintFile = printFile;
                        reData.OperID = input.OperID;
                        reData.OperName = input.OperName;
                        // This "type/orderno/999" Memo is what the D and R flows split later: part
                        // 0 becomes type and part 2, "999" here, becomes refundno.
                        string boss = reType + "/" + orderhm + "/" + "999";
                        reData.Memo = boss;
                        reData.MessageText = "";
                        // The receipt is built from the Memo; the return value only decides
                        // whether PrintFile is assigned again.
                        if (WritePrintFiles(input, reData.Memo))
                        {
                            reData.PrintFile = "BankPrint.txt";
                        }
                    }
                    else
                    {
                        reData.Response = 1;
                        reData.CardNo = "";
                        reData.Amount = 0;
                        reData.ReferenceNo = "";
                        reData.PrintFile = printFile;
                        reData.OperID = input.OperID;
                        reData.OperName = input.OperName;
                        reData.Memo = "";
                        reData.MessageText = "";
                    }


                }
                else
                {

                    // Failure keeps Response 0 and appends returnmsg, not jg, after the prefix.
                    reData.MessageText = "交易失败，响应码：" + returnmsg;


                }
            }

            return reData;
        }

        /// <summary>
        /// Splits strPrint on '/' and needs at least two parts, since part 1 is printed as the
        /// voucher number. Part 0 picks a wallet label, which stays empty for an unknown code. The
        /// text is encoded as GB2312 and written to BankPrint.txt, and any exception returns false.
        /// </summary>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            StringBuilder buildPrint = new StringBuilder();
            string refund = "";
            string[] str = strPrint.Split('/');
            if (str[0] == "mcpay")
            {
                refund = "微信";
            }
            else if (str[0] == "alipay")
            {
                refund = "支付宝";
            }
            else if (str[0] == "qqpay")
            {
                refund = "qq钱包";
            }
            else if (str[0] == "bestpay")
            {
                refund = "翼支付";
            }
            else if (str[0] == "unionpay")
            {
                refund = "银联钱包";
            }
            else if (str[0] == "jdpay")
            {
                refund = "京东钱包";
            }
            else if (str[0] == "wkpay")
            {
                refund = "万科钱包";
            }



            buildPrint.Append("\r\n\r\n");
            buildPrint.Append("          银联签购单           \r\n");
            buildPrint.Append("------------------------------\r\n");
            buildPrint.Append("商户编号(TERMINAL NAME)：\r\n");
            // The merchant line is read from the sysid key of the same ini file.
            buildPrint.Append("　　" + BankIniFileHelper.GetLocalSysParam("info", "sysid", "", _inipath) + "\r\n");
            buildPrint.Append("操作员号(OPERATOR NO)：\r\n");
            buildPrint.Append("　　" + input.OperID + "\r\n");
            buildPrint.Append("交易类型(TRANS TYPE)：\r\n");
            // Cancel and Return print the same label on the receipt.
            if (input.TransType == TransType.Pay)
                buildPrint.Append("　　消费付款\r\n");
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
                buildPrint.Append("　　取消付款\r\n");
            else
                buildPrint.Append("　　其它交易\r\n");
            buildPrint.Append("交易流水号(VOUCHER NO)：\r\n");
            buildPrint.Append("　　" + str[1] + "\r\n");
            buildPrint.Append("日期时间(DATE/TIME)：\r\n");
            buildPrint.Append("　　" + input.OperDate + "\r\n");
            buildPrint.Append("金额(AMOUNT)：\r\n");
            // Always two decimals, e.g. 5 prints as 5.00.
            buildPrint.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            buildPrint.Append("备注(REFERENCE)：\r\n");
            buildPrint.Append("　　" + refund + "\r\n");
            buildPrint.Append("------------------------------\r\n");
            buildPrint.Append("\r\n");



            try
            {
                string fileName = "BankPrint.txt";
                // FileMode.Create replaces an existing receipt instead of appending to it.
                FileStream fs = File.Open(fileName, FileMode.Create);
                //以GB2312编码写入签购单
                byte[] info = System.Text.Encoding.GetEncoding("GB2312").GetBytes(buildPrint.ToString());
                fs.Write(info, 0, info.Length);
                fs.Flush(); //清除缓冲区
                fs.Close();
                fs.Dispose();
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

    }
}
