/*
 * Sends card transactions through a MisPos terminal interface and maps the reply into a BankParm.
 * Request turns the caller's TransType into a one-letter code. CallMeth then asks the cashier to
 * pick a card channel, fills a RequestData with fixed-width terminal and operator IDs, the amount
 * and, for reversals, the original trace numbers, and calls TransProcess. The response fields are
 * written to returnbank.txt beside the executable. On response code "00" they are copied into the
 * returned BankParm; every other path leaves Response at 0. print.txt is deleted before each
 * terminal call, and its name is returned as PrintFile.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
    public class Bank033 : BankBase
    {
        /// <summary>
        /// Appends the UTF-8 bytes of log, with no newline added, to a fixed file on drive D,
        /// creating the file when absent; every exception is swallowed, so a logging failure never
        /// reaches the caller.
        /// </summary>
        public static void WriteLog(string log)
        {
            try
            {
                FileStream fs;

                if (File.Exists("D:\\outPUT.txt"))
                {
                    fs = File.Open("D:\\outPUT.txt", FileMode.Append);
                }
                else
                {
                    fs = File.Create("D:\\outPUT.txt");
                }

                byte[] bs = Encoding.UTF8.GetBytes(log);
                fs.Write(bs, 0, bs.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception) { }
        }

        public Bank033()
        {
            this.BankCode = "033";
            this.BankName = "中信MISPOS";
        }

        /// <summary>
        /// Maps each supported TransType to the code CallMeth switches on; PrintLast and
        /// PrintTheTrans share "P". Unsupported types return a BankParm whose MessageText reports
        /// no such interface, without touching the terminal.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");		//消费
                case TransType.Cancel:
                    return CallMeth(input, "D");	//撤销
                case TransType.Return:
                    return CallMeth(input, "R"); //退货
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

        /// <summary>
        /// ls_transType must be one of Request's codes; Response starts at 0 and is set to 1 only
        /// when the terminal answers "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankParm = new BankParm();
            bankParm.Response = 0;
            string lsCurrAmount = string.Empty;

            // Pads the trimmed terminal ID with trailing spaces to 8 characters, e.g. "1234"
            // becomes "1234" plus four spaces; an ID longer than 8 gives Space a negative count,
            // which makes PadLeft throw ArgumentOutOfRangeException.
            string ls_PosID = string.Concat(input.PosID.Trim(), this.Space(8 - input.PosID.Trim().Length));// 8位终端号 

            string ls_OperID = string.Concat(input.OperID.Trim(), this.Space(8 - input.OperID.Trim().Length));// 8位操作员号

            string ls_StoreNumber = "";

            string ls_Printfile = "print.txt";     // 打印文本

            long ll_Ret = 0;

            string datetime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            // The picker is modal, so bankNo is read only after it closes; an empty or null choice
            // shows a message and returns Response 0 before any request is built.
            dotNetPOS.FrmBankSelect frmBank = new dotNetPOS.FrmBankSelect();
            frmBank.ShowDialog();
            string CardType = frmBank.bankNo;
            if (string.IsNullOrEmpty(CardType))
            {
                MessageBox.Show("未选择银联接口！");
                return bankParm;
            }

            string CardType_new = "";
            // The two listed channel names map to "01" and "02"; any other non-empty choice is
            // sent as CardType "00".
            if (CardType == "收银宝01")
            {
                CardType_new = "01";
            }
            else if (CardType == "通联预付卡02")
            {
                CardType_new = "02";
            }
            else
            {
                CardType_new = "00";
            }

            ALLINPAY.RequestData objRequest = new ALLINPAY.RequestData();
            ALLINPAY.MisPos objInterface = new ALLINPAY.MisPos();
            ALLINPAY.ResponseData objResponse = new ALLINPAY.ResponseData();

            switch (ls_transType)
            {
                case "C"://消费
                    bankParm.TransType = TransType.Pay;
                    // Amount in cents, zero-padded to 12 digits: 12.34 becomes 1234 and then
                    // "000000001234"; Convert.ToInt32 rounds fractional cents and throws
                    // OverflowException above Int32.MaxValue cents.
                    lsCurrAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    objRequest.PutValue("PosNumber", ls_PosID);      //M 终端号
                    objRequest.PutValue("StoreNumber", ls_StoreNumber);   //M 门店号
                    objRequest.PutValue("Operator", ls_OperID);		    //M  操作员号
                    objRequest.PutValue("TransType", "2");        //交易类型
                    objRequest.PutValue("CardType", CardType_new);         //M卡种类型
                    objRequest.PutValue("Amount", lsCurrAmount);        //交易金额 
                    break;
                case "D":	//撤销
                case "R"://退货
                    // "D" and "R" share this path. The age of OperDate decides whether the request
                    // becomes a same-day void (TransType "3" with the original POS trace) or a
                    // refund (TransType "4" with the host serial and MMdd date), whichever letter
                    // came in.
                    bankParm.TransType = TransType.Cancel;
                    //获取上及交易日期
                    long diff;
                    DateTime currentDate = DateTime.Now.Date; //当前操作日期
                    DateTime transDate = input.OperDate.Date;
                    string monthDay = transDate.Month.ToString().PadLeft(2, '0') + transDate.Day.ToString().PadLeft(2, '0');
                    datetime = transDate.Year.ToString() + transDate.Month.ToString().PadLeft(2, '0') + transDate.Day.ToString().PadLeft(2, '0') + transDate.Hour.ToString().PadLeft(2, '0') + transDate.Minute.ToString().PadLeft(2, '0') + transDate.Second.ToString().PadLeft(2, '0');
                    // Whole days from the original transaction's date to today: an original from
                    // today gives 0 and takes the void branch, one from yesterday gives 1 and
                    // takes the refund branch; an OperDate in the future gives a negative value
                    // and also falls to the refund branch.
                    diff = (currentDate - transDate).Days;
                    lsCurrAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    // Memo must hold "posTrace/hostSerial", the same layout this method writes
                    // into bankParm.Memo after a successful sale, so a saved memo can be fed back
                    // for a reversal; without a slash the cashier is warned and Response stays 0.
                    string[] strArr = input.Memo.Split('/');
                    string ls_BankSerialNo = "";
                    string ls_BankSerialNo_new = "";
                    if (strArr.Length > 1)
                    {
                        ls_BankSerialNo = strArr[0];
                        ls_BankSerialNo_new = strArr[1];
                    }
                    else
                    {
                        MessageBox.Show("系统流水号有误！请重新输入！");
                        return bankParm;
                    }

                    // Left-pads with zeros: trace "123" becomes "000123", and the host serial is
                    // padded the same way to 12 digits.
                    string ls_OldPosTraceNo = ls_BankSerialNo.Trim().PadLeft(6, '0');
                    string ls_HostSeriaNumber = ls_BankSerialNo_new.Trim().PadLeft(12, '0');

                    if (diff >= 0 && diff < 1)
                    { //日期小于1为当日（消费或撤销）
                        //消费撤消
                        bankParm.TransType = TransType.Cancel;
                        objRequest.PutValue("PosNumber", ls_PosID);      //M 终端号
                        objRequest.PutValue("StoreNumber", ls_StoreNumber);   //M 门店号
                        objRequest.PutValue("Operator", ls_OperID);		    //M  操作员号
                        objRequest.PutValue("TransType", "3");        //交易类型
                        objRequest.PutValue("CardType", CardType_new);         //M卡种类型
                        objRequest.PutValue("Amount", lsCurrAmount);        //交易金额
                        objRequest.PutValue("OldTraceNumber", ls_OldPosTraceNo);    //流水号
                    }
                    else
                    {
                        //消费退货
                        bankParm.TransType = TransType.Return;
                        objRequest.PutValue("PosNumber", ls_PosID);      //M 终端号
                        objRequest.PutValue("StoreNumber", ls_StoreNumber);   //M 门店号
                        objRequest.PutValue("Operator", ls_OperID);		    //M  操作员号
                        objRequest.PutValue("TransType", "4");        //交易类型
                        objRequest.PutValue("CardType", CardType_new);         //M卡种类型
                        objRequest.PutValue("Amount", lsCurrAmount);        //交易金额
                        objRequest.PutValue("HostSerialNumber", ls_HostSeriaNumber);   //  原主机流水
                        objRequest.PutValue("TransDate", monthDay); // M 交易日期 4
                    }
                    break;
                // Print, query and sign-in send only TransType and CardType; settlement also sends
                // terminal, store and operator.
                case "P":
                    objRequest.PutValue("TransType", "16");        //交易类型
                    objRequest.PutValue("CardType", CardType_new);         //M卡种类型
                    break;
                case "I":
                    objRequest.PutValue("TransType", "7");        //交易类型
                    objRequest.PutValue("CardType", CardType_new);         //M卡种类型
                    break;
                case "0":
                    objRequest.PutValue("TransType", "14");        //交易类型
                    objRequest.PutValue("CardType", CardType_new);         //M卡种类型
                    objRequest.PutValue("PosNumber", ls_PosID);      //M 终端号
                    objRequest.PutValue("StoreNumber", ls_StoreNumber);   //M 门店号
                    objRequest.PutValue("Operator", ls_OperID);		    //M  操作员号
                    break;
                case "A":
                    objRequest.PutValue("TransType", "1");        //交易类型
                    objRequest.PutValue("CardType", CardType_new);         //M卡种类型
                    break;
                default:
                    bankParm.MessageText = "没有此交易类型";
                    return bankParm;
            }

            try
            {
                // Removes any print file left by an earlier call so PrintFile never points at
                // stale output; a missing file is not an error for File.Delete, while other IO
                // failures propagate to the caller.
                File.Delete(Application.StartupPath + "\\print.txt");              //000命令调用前删除打印文件
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (File.Exists(Application.StartupPath + "\\print.txt"))              //000命令调用前删除打印文件
            {
                File.Delete(Application.StartupPath + "\\print.txt");
            }

            // 调用平台
            object requestArg = objRequest;
            object responseArg = objResponse;
            // Request and response go in boxed as object by reference; the response object is
            // filled in place and read through objResponse afterwards. A nonzero return is shown
            // with RejCodeExplain and ends with Response 0.
            ll_Ret = objInterface.TransProcess(ref requestArg, ref responseArg);

            if (ll_Ret != 0)
            {
                string msgName = objResponse.GetValue("RejCodeExplain");
                MessageBox.Show("调用失败！错误代码：" + ll_Ret + msgName);
                return bankParm;
            }

            string lsCurrRejCode = "";                         // M 响应码
            string lsCurrCardNo = "";                          // M 银行卡号
            string lsCurrPosTraceNumber = "";                  // M pos流水号
            string lsCurrHostSerialNumber = "";                // M 主机流水号
            string lsCurrAmt = "";                             // M 交易金额
            string lsCurrCodeExplain = "";

            lsCurrRejCode = objResponse.GetValue("RejCode");       // 响应码

            lsCurrCardNo = objResponse.GetValue("CardNumber");       // 卡号

            lsCurrPosTraceNumber = objResponse.GetValue("PosTraceNumber");       // pos流水

            lsCurrHostSerialNumber = objResponse.GetValue("HostSerialNumber");    // 主机交易流水号

            lsCurrAmt = objResponse.GetValue("Amount");   // 交易金额

            lsCurrCodeExplain = objResponse.GetValue("RejCodeExplain");

            // Fields are joined with no separators; returnbank.txt ends up holding only this
            // latest response.
            string message = lsCurrRejCode + lsCurrCardNo + lsCurrPosTraceNumber + lsCurrHostSerialNumber + lsCurrAmt + lsCurrCodeExplain;

            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", message + "中信银行MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", message + "中信银行MISPOS测试日志");
            }


            // For sale, void and refund, Amount comes from the requested cents string, not from
            // the terminal's Amount field: "000000001234" divided by 100 gives 12.34. Memo is
            // rebuilt as trace/host serial for a later reversal.
            if (lsCurrRejCode == "00")
            { //交易成功
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    decimal amount = Math.Round((Convert.ToDecimal(lsCurrAmount) / 100), 2);
                    string memo = lsCurrPosTraceNumber + "/" + lsCurrHostSerialNumber;
                    bankParm.Response = 1;
                    bankParm.CardNo = lsCurrCardNo;
                    bankParm.Amount = amount;
                    bankParm.ReferenceNo = "";
                    bankParm.PrintFile = ls_Printfile;
                    bankParm.OperID = input.OperID;
                    bankParm.OperName = input.OperName;
                    bankParm.Memo = memo;
                    bankParm.MessageText = "";
                }
                else
                {
                    // Print, query, settlement and sign-in report success with an empty card
                    // number, zero amount and empty memo.
                    bankParm.Response = 1;
                    bankParm.CardNo = "";
                    bankParm.Amount = 0;
                    bankParm.ReferenceNo = "";
                    bankParm.PrintFile = ls_Printfile;
                    bankParm.OperID = input.OperID;
                    bankParm.OperName = input.OperName;
                    bankParm.Memo = "";
                    bankParm.MessageText = "";
                    return bankParm;
                }
            }
            else
            {
                // Any non-"00" code is logged through GLog and returned in MessageText, with
                // Response left at 0.
                GLog.WriteLog(message.ToString());
                bankParm.MessageText = "交易失败，响应码：" + lsCurrRejCode;
                return bankParm;
            }
            return bankParm;
        }

        /// <summary>
        /// Returns count spaces; 0 gives an empty string and a negative count throws.
        /// </summary>
        protected string Space(int count)
        {
            string result = string.Empty.PadLeft(count, ' ');
            return result;
        }
    }
}
