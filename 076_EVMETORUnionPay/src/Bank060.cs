/*
 * Adapts a BankParm request to the ALLINPAY MisPos COM interface. Request maps each TransType to a
 * one-letter code, and CallMeth turns that code into RequestData fields, runs TransProcess and
 * copies the ResponseData fields into a new BankParm. Before every call the operator picks a
 * channel in a dialog. For cancels and returns, the card type and original trace numbers are
 * recovered from the Memo that an earlier successful sale stored as trace/host serial/card type.
 * Each response is also written to returnbank.txt under the startup path, replacing the previous
 * one, and failures are passed to GLog.
 */
using System;
using System.IO;
using System.Text;
using ALLINPAY;


namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Registered as bank code "060". For cancels and returns, CallMeth reads the original
    /// transaction from Memo.
    /// </summary>
    public class Bank060 : BankBase
    {
        /// <summary>
        /// Appends the UTF-8 bytes of log to the fixed file D:\outPUT.txt and creates the file on
        /// first use. No newline is added, so successive entries run together. Any exception, such
        /// as a missing drive or a locked file, is caught and discarded, so a logging problem does
        /// not reach the caller.
        /// </summary>
        public static void WriteLog(string log)
        {
            try
            {
                FileStream fswrite;
                if (File.Exists(@"D:\outPUT.txt") == false)
                {
                    fswrite = File.Create(@"D:\outPUT.txt");
                }
                else
                {
                    fswrite = File.Open(@"D:\outPUT.txt", FileMode.Append);
                }
                byte[] log1 = Encoding.UTF8.GetBytes(log);

                fswrite.Write(log1, 0, log1.Length);
                fswrite.Flush();
                fswrite.Close();
                fswrite.Dispose();
            }
            catch (Exception ex)
            {
            }
        }
        public Bank060()
        {
            this.BankCode = "060";
            this.BankName = "ALLINPAY_MIS(v1.0.3)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Pay, Cancel and Return map to C, D and R. Both print kinds share "P", so CallMeth sends
        /// the same request for printing the last transaction and printing a chosen one. Any other
        /// TransType returns a "no such interface" message without calling CallMeth.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");        //消费
                case TransType.Cancel: return CallMeth(input, "D");        //撤销
                case TransType.Return: return CallMeth(input, "R");        //退货
                case TransType.Query: return CallMeth(input, "I");        //小额免密查询
                case TransType.SignIn: return CallMeth(input, "A");        //设备参数下载
                case TransType.PrintLast: return CallMeth(input, "P");       //打印上一笔
                case TransType.PrintTheTrans: return CallMeth(input, "P");       //打印指定交易               
                case TransType.Settle: return CallMeth(input, "0");         //签到结算
                default: return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Runs one transaction end to end: ask for the channel, choose CardType, fill reqData for
        /// the type code, delete the old print file, call TransProcess, optionally poll a scan-code
        /// payment, then read the response. ls_ret starts with Response 0 and becomes 1 only when
        /// RejCode is "00", so every early return reports failure.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ls_ret = new BankParm();
            ls_ret.Response = 0;                //默认设置为失败
            string ls_Amount = string.Empty;    //金额
            // Pads the POS and operator IDs with trailing spaces to 8 characters, e.g. "12"
            // becomes "12" plus six spaces. An ID longer than 8 gives Space a negative count, and
            // PadLeft then throws ArgumentOutOfRangeException.
            string ls_PosID = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);        //
            string ls_OperID = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);     //
            // StoreNumber is sent as this empty string in every branch that sets it.
            string ls_shopID = "";
            // Reported back as PrintFile on success. print.txt in the startup folder is deleted
            // before each call, so any print.txt present afterwards is not left over from an
            // earlier call.
            string ls_printFile = "print.txt";        //打印文件
            long ret = 0;
            //下面几个为交易时返回的参数
            string ls_cardNumber = "";          //卡号(19位)
            string ls_posTraceNo = "";          //POS流水号(6位)
            string ls_hostSerialNo = "";        //宿主流水号(12位)
            string ls_cus_Amount = "";          //金额(12位)
            string ls_tradeResult = "";         //交易结果说明(无要求)
            // A 14-digit yyyyMMddHHmmss stamp of the current time. The cancel/return branch
            // rebuilds it from the original document's time.
            string ls_date = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            // The dialog blocks until it is closed. Its bankNo text is required for every type
            // code, even for cancels and returns, which take CardType from Memo instead. An empty
            // choice returns the failure result before anything is sent.
            dotNetPOS.FrmBankSelect060 fbs_Bank = new dotNetPOS.FrmBankSelect060();
            fbs_Bank.ShowDialog();
            string payType = fbs_Bank.bankNo;
            if (string.IsNullOrEmpty(payType))
            {
                System.Windows.Forms.MessageBox.Show("未选择银联接口！");
                return ls_ret;
            }
            /*银行代码   CardType 
             * 00	主扫
             * 01	银行卡
             * 100	扫码支付
             */
            string ls_CardType;
            // Sales and the other types map the dialog text: 银行卡 gives "01", 扫码支付 gives "100", and
            // anything else gives "00".
            if (ls_transType == "D" || ls_transType == "R")
            {
                // The last three characters of a Memo such as "123456/000000000001/01" are "/01",
                // which maps back to "01". "…/100" yields "100". A Memo ending "/00" yields "00"
                // once the separator is trimmed.
                string localreturnTraceNo = GetLastStr(input.Memo, 3);
                if (localreturnTraceNo == "/01")
                {
                    ls_CardType = "01";
                }
                else
                {
                    ls_CardType = localreturnTraceNo.TrimStart('/');
                }
            }
            else if (payType == "银行卡")
            {
                ls_CardType = "01";
            }
            else if (payType == "扫码支付")
            {
                ls_CardType = "100";
            }
            else
            {
                ls_CardType = "00";
            }
            // reqData carries the main request. reqData1 is used only for the scan-code status
            // query and holds just TransType 50 and CardType. resData is shared by both calls, so
            // after polling it holds the query's response.
            RequestData reqData = new RequestDataClass();
            RequestData reqData1 = new RequestDataClass();
            MisPos mispos = new MisPosClass();
            ResponseData resData = new ResponseDataClass();
            switch (ls_transType)
            {
                case "C":
                    {
                        //消费交易要素设置
                        ls_ret.TransType = TransType.Pay;
                        // Converts the amount to cents and zero-pads it to 12 digits, e.g. 5.00
                        // becomes 500 and then "000000000500". Convert.ToInt32 rounds half a cent
                        // to the nearest even value and overflows above 21,474,836.47.
                        ls_Amount = System.Convert.ToInt32((input.Amount * 100)).ToString().PadLeft(12, '0');
                        reqData.PutValue("PosNumber", ls_PosID);
                        reqData.PutValue("StoreNumber", ls_shopID);
                        reqData.PutValue("Operator", ls_OperID);
                        reqData.PutValue("TransType", "2"); // "2"------------消费
                        reqData.PutValue("CardType", ls_CardType);
                        reqData.PutValue("Amount", ls_Amount);
                        break;
                    }
                // D and R share one path. Whether a cancel (3) or a return (4) is sent depends
                // only on the original document's date, not on which TransType was requested.
                case "D":
                case "R":
                    {
                        ls_ret.TransType = TransType.Cancel;
                        //退货交易要素设置
                        DateTime ldt_new = System.DateTime.Now.Date;       //当前账套日期
                        DateTime ldt_old = input.OperDate.Date;            //原单据日期
                        //----原交易要素
                        string ls_oldTradeNo;              //原交易的终端流水号（只限退货）
                        string ls_oldHostNo;               //原交易的后台系统流水号用于变换命令（只限退货） 
                        string ls_oldDate;           //原交易的日期用于变换命令（只限退货）
                        // The original date as MMDD, e.g. month 3, day 5 gives "0305". It is sent
                        // as TransDate for returns.
                        ls_oldDate = ldt_old.Month.ToString().PadLeft(2, '0') + ldt_old.Day.ToString().PadLeft(2, '0');
                        ls_date = ldt_old.Year + ldt_old.Month.ToString().PadLeft(2, '0') + ldt_old.Day.ToString().PadLeft(2, '0');
                        ls_date += ldt_old.Hour.ToString().PadLeft(2, '0') + ldt_old.Minute.ToString().PadLeft(2, '0') + ldt_old.Second.ToString().PadLeft(2, '0');
                        TimeSpan ts = ldt_new - ldt_old;
                        int diffDays = ts.Days;
                        ls_Amount = System.Convert.ToInt32((input.Amount * 100)).ToString().PadLeft(12, '0');
                        // The first part of Memo is the original POS trace number and the second
                        // is the host serial number, matching the Memo this method writes after a
                        // successful sale. Fewer than two parts aborts with a message before any
                        // request is sent.
                        string[] vSoureTraceNo = input.Memo.Split('/');
                        if (vSoureTraceNo.Length > 1)
                        {
                            ls_oldTradeNo = vSoureTraceNo[0];
                            ls_oldHostNo = vSoureTraceNo[1];
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("系统流水号有误！请重新输入！");
                            return ls_ret;
                        }
                        // Padded to the 6- and 12-digit widths of the interface fields, e.g. "123"
                        // becomes "000123".
                        string cheOldTrade = ls_oldTradeNo.Trim().PadLeft(6, '0');
                        string cheOldHost = ls_oldHostNo.Trim().PadLeft(12, '0');
                        // Both dates are truncated to midnight, so diffDays counts calendar days
                        // since the original document. A value of 0 (the same day) sends a cancel
                        // with the trace number. Any other value, including a negative one from a
                        // future-dated original, sends a return with the host serial and the MMDD
                        // date.
                        if (diffDays >= 0 && diffDays < 1)
                        {
                            ls_ret.TransType = TransType.Cancel;
                            //---------------------当日撤销
                            reqData.PutValue("PosNumber", ls_PosID);                          // 必要
                            reqData.PutValue("StoreNumber", ls_shopID);                       // 必要
                            reqData.PutValue("Operator", ls_OperID);                          // 必要
                            reqData.PutValue("TransType", "3");                       // 必要，3---------  撤销交易
                            reqData.PutValue("CardType", ls_CardType);                       //银行编号
                            reqData.PutValue("Amount", ls_Amount);                            // 必要，退货金额 12位  数字，不含小数点，如 RMB5.00，则为：000000000500
                            reqData.PutValue("OldTraceNumber", cheOldTrade);                  //原交易的终端流水号（只限银联闪电退货，必要）
                            break;
                        }
                        else
                        {
                            ls_ret.TransType = TransType.Return;
                            //---------------------隔日退货
                            reqData.PutValue("PosNumber", ls_PosID);                          // 必要
                            reqData.PutValue("StoreNumber", ls_shopID);                       // 必要
                            reqData.PutValue("Operator", ls_OperID);                          // 必要
                            reqData.PutValue("TransType", "4");   // 必要，4---------负向交易	
                            reqData.PutValue("CardType", ls_CardType);                           //银行编号
                            reqData.PutValue("Amount", ls_Amount);//退货金额
                            reqData.PutValue("HostSerialNumber", cheOldHost);                //原交易的后台系统流水号(只限银联退货,必要)(退货必输，其他情况可以不输入)
                            reqData.PutValue("TransDate", ls_oldDate);                       //原交易的日期MMDD(只限银联闪电退货，必要)
                            break;
                        }

                    }
                // Print, query, settle and download send no amount. Only settlement (14) also
                // sends the POS, store and operator IDs. These branches do not set
                // ls_ret.TransType.
                case "P":
                    reqData.PutValue("TransType", "16");
                    reqData.PutValue("CardType", ls_CardType);
                    break;
                case "I":
                    reqData.PutValue("TransType", "18");
                    reqData.PutValue("CardType", ls_CardType);
                    break;
                case "0":
                    reqData.PutValue("TransType", "14");
                    reqData.PutValue("CardType", ls_CardType);
                    reqData.PutValue("PosNumber", ls_PosID);
                    reqData.PutValue("StoreNumber", ls_shopID);
                    reqData.PutValue("Operator", ls_OperID);
                    break;
                case "A":
                    reqData.PutValue("TransType", "1");
                    reqData.PutValue("CardType", ls_CardType);
                    break;
                default:
                    ls_ret.MessageText = "没有此交易类型";
                    return ls_ret;
            }
            //删除旧的打印文件
            try
            {
                // The delete happens before TransProcess. If it fails, the exception is rethrown
                // and the transaction is never sent.
                if (File.Exists(@System.Windows.Forms.Application.StartupPath + @"\print.txt"))
                {
                    System.IO.File.Delete(@System.Windows.Forms.Application.StartupPath + @"\print.txt");
                }
            }
            catch (Exception e1)
            {
                throw e1;
            }
            object reqObj = reqData;
            object resObj = resData;
            // TransProcess takes the request and response by ref object. The code below treats a
            // nonzero ret as a failed call, while the business outcome is read separately from
            // RejCode.
            ret = mispos.TransProcess(ref reqObj, ref resObj);
            string Response = "";
            // Only sales, cancels and returns inspect ret. For bank cards ("01"), a nonzero ret
            // shows the reject explanation and returns failure. For scan-code ("100"), a nonzero
            // ret other than -104 enters the polling loop. Other card types, and -104, fall
            // through to the RejCode check.
            if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
            {
                if (ret != 0 && ls_CardType == "01" && ret != 0)
                {
                    Response = resData.GetValue("RejCodeExplain");
                    System.Windows.Forms.MessageBox.Show("调用失败！错误代码：" + ret.ToString() + Response);
                    return ls_ret;
                }
                //微信支付宝扫码查询
                if (ret != 0 && ls_CardType == "100" && ret != -104)
                {
                    string ySsm = "";
                    // Each pass shows the error and asks whether to query the result. 否 ends the
                    // loop. 是 sends TransType 50 with reqData1 and repeats, and the loop stops
                    // once ret becomes 0. Any other answer, such as closing the dialog, shows the
                    // error and asks again without querying. DoEvents lets the window process
                    // messages between passes.
                    while (true)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        if (ret == 0)
                            break;
                        Response = resData.GetValue("RejCodeExplain");
                        System.Windows.Forms.MessageBox.Show("调用失败！错误代码：" + ret.ToString() + Response);
                        dotNetPOS.FrmBankSelectquery060 fbq_Bank = new dotNetPOS.FrmBankSelectquery060();
                        fbq_Bank.ShowDialog();
                        ySsm = fbq_Bank.bankNo;
                        if (ySsm == "否")
                        {
                            break;
                        }
                        else if (ySsm == "是")
                        {
                            reqData1.PutValue("TransType", "50");
                            reqData1.PutValue("CardType", ls_CardType);
                            object reqObj1 = reqData1;
                            object resObj1 = resData;
                            ret = mispos.TransProcess(ref reqObj1, ref resObj1);
                        }
                    }

                }
            }
            #region 交易返回值...
            // These fields are read from resData whatever ret was, so a failed call is still
            // judged by its RejCode.
            string ls_Response = "";   //******RejCode**** 返回码
            ls_cardNumber = "";              //CardNumber       返回卡号
            ls_posTraceNo = "";              //PosTraceNumber   返回凭证号
            ls_hostSerialNo = "";            //HostSerialNumber 返回批次号
            ls_cus_Amount = "";              //Amount           返回我们调用时传过去的金额
            ls_tradeResult = "";             //RejCodeExplain   返回交易结果说明
            ls_Response = resData.GetValue("RejCode");   //交易响应码
            ls_cardNumber = resData.GetValue("CardNumber");
            // An empty card number, as in a scan-code payment, is replaced by twenty 9s.
            if (ls_cardNumber.Length == 0)
            {
                ls_cardNumber = "99999999999999999999";
            }
            ls_posTraceNo = resData.GetValue("PosTraceNumber");
            ls_hostSerialNo = resData.GetValue("HostSerialNumber");
            ls_cus_Amount = resData.GetValue("Amount");
            ls_tradeResult = resData.GetValue("RejCodeExplain");
            // cc joins the raw fields without separators. returnbank.txt is rewritten on every
            // call, so it holds only the latest response.
            string cc = ls_Response + ls_cardNumber + ls_posTraceNo + ls_hostSerialNo + ls_cus_Amount + ls_tradeResult;
            if (File.Exists(@System.Windows.Forms.Application.StartupPath + @"\returnbank.txt"))
            {
                File.Delete(@System.Windows.Forms.Application.StartupPath + @"\returnbank.txt");
                File.WriteAllText(@System.Windows.Forms.Application.StartupPath + @"\returnbank.txt", cc + "ALLINPAY_MIS测试日志");
            }
            else
            {
                File.WriteAllText(@System.Windows.Forms.Application.StartupPath + @"\returnbank.txt", cc + "ALLINPAY_MIS测试日志");
            }

            // Success depends only on RejCode being "00".
            if (ls_Response == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Reports the requested amount, not the response Amount: "000000000500"
                    // divided by 100 gives 5.00. ls_Amount is set only for C, D and R, which is
                    // the only branch that reads it.
                    decimal ls_amount = Math.Round(Convert.ToDecimal(ls_Amount) / 100, 2);
                    // Stored as trace/host serial/card type, e.g. "000123/000000456789/01". A
                    // later cancel or return splits this on '/' for the first two parts and takes
                    // its last three characters for the card type.
                    string ls_memo = ls_posTraceNo + "/" + ls_hostSerialNo + "/" + ls_CardType;
                    ls_ret.Response = 1;
                    ls_ret.CardNo = ls_cardNumber;
                    ls_ret.Amount = ls_amount;
                    ls_ret.ReferenceNo = ls_posTraceNo;
                    ls_ret.PrintFile = ls_printFile;
                    ls_ret.OperID = input.OperID;
                    ls_ret.OperName = input.OperName;
                    ls_ret.Memo = ls_memo;
                    ls_ret.MessageText = "";
                }
                else
                {
                    // Successful non-payment types return Response 1 with an empty card number,
                    // reference and memo.
                    ls_ret.Response = 1;
                    ls_ret.CardNo = "";
                    ls_ret.Amount = 0;
                    ls_ret.ReferenceNo = "";
                    ls_ret.PrintFile = ls_printFile;
                    ls_ret.OperID = input.OperID;
                    ls_ret.OperName = input.OperName;
                    ls_ret.Memo = "";
                    ls_ret.MessageText = "";
                }
            }
            else
            {
                // Failed responses log the joined fields and report the RejCode in MessageText.
                // Response stays 0.
                GLog.WriteLog(cc.ToString());
                ls_ret.MessageText = "交易失败，响应码：" + ls_Response;
            }
            #endregion
            return ls_ret;
        }

        /// <summary>
        /// Returns count spaces. A count of 0 gives an empty string, and a negative count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string ls_ret = string.Empty.PadLeft(count, ' ');
            return ls_ret;
        }

        /// <summary>
        /// 获取右边字符串
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="num">右边长度</param>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters, or str itself when it is no longer than num, e.g.
            // "ab" with 3 gives "ab". A null str throws NullReferenceException.
            int strl = 0;
            if (str.Length > num)
            {
                strl = str.Length - num;
                str = str.Substring(strl, num);
            }
            return str;
        }


    }
}
