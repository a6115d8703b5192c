/*
 * Runs card transactions through a native CardTrans function, which takes one fixed-width request
 * string and fills a StringBuilder with a fixed-width reply. Request maps each TransType to a
 * one-letter code. CallMeth builds the request for that code, calls the native function, writes
 * the reply to trace files and a daily log, then reads result fields out of the reply's GB2312
 * bytes into a BankParm. A successful pay, cancel or return puts batch/date/method into Memo. A
 * later cancel or return reads that same slash-separated shape from its input Memo. Payments also
 * open a modal FrmBankchoose180 dialog, and its bankNo picks the request layout.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;


namespace EVMETOR.UnionPay
{
    public  class Bank180 : BankBase
    {
        /// <summary>
        /// Every transaction type goes through this one entry point. The request string selects the
        /// operation, and the reply is written into the StringBuilder passed in, which must already
        /// have room for it.
        /// </summary>
        [DllImport("sldll.dll")]
        private static extern int CardTrans(string str_input,StringBuilder str_output); 
        
         /// <summary>
         /// Sets the identity fields that callers read through BankBase, and sets NeedRefNo to
         /// false.
         /// </summary>
         public Bank180()
        {
            this.BankCode = "180";
            this.BankName = "新利RUNPOS-MISPOS刷卡接口(V2.40)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Both Cancel and Return arrive in CallMeth as reversals, and CallMeth then chooses
        /// between cancel and return by date. PrintLast and PrintTheTrans share the same reprint
        /// code. Any other TransType gets a fresh BankParm whose only content is a message, so its
        /// Response stays at its default.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return this.CallMeth(input, "C");
                case TransType.Cancel: return this.CallMeth(input, "D");
                case TransType.Return: return this.CallMeth(input, "R");
                case TransType.Query: return this.CallMeth(input, "I");

                case TransType.SignIn: return this.CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans: return this.CallMeth(input, "P");

                case TransType.Settle: return this.CallMeth(input, "0");
            }

            var result = new BankParm();
            result.MessageText = "没有此接口";

            return result;
        }

        /// <summary>
        /// Keeps the last num characters of str. For example, "ABCDEFG" with num 3 becomes "EFG",
        /// starting at index 7 - 3 = 4. A string no longer than num comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str,int num)
        {
            int startIndex=0;
            if (str.Length>num)
            {
                startIndex = str.Length - num;
                str=str.Substring(startIndex , num);
            }
            return str;
        }

        /// <summary>
        /// Builds the request, makes the native call and parses the reply. Every request layout
        /// adds up to the same width: a 2-character code, 12 amount characters, 6 batch characters,
        /// 10 cashier characters, 10 operator characters, 29 further characters, "H", a
        /// 76-character flow number and 256 trailing characters. That totals 402 when both ID
        /// fields are exactly 10 characters.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {

            BankParm result = new BankParm();
            string UPOSBatch = string.Empty;
            // Response starts at 0, and only a reply code of "000000" raises it to 1. Every early
            // return and every failure therefore reports 0.
            result.Response = 0;
            // Each ID is trimmed and then space-padded to 10 characters. For example, PosID "01"
            // becomes "01" followed by 8 spaces. A trimmed ID longer than 10 gives Space a
            // negative count, and PadLeft throws.
            string UPOSAmount = string.Empty,
                  UPOSCashier = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length),//记账员(柜台号)
                  UPOSPassword = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length),//柜员号

            LS_PrintFile = @"bank\Receipt.txt";

            string ls_datetime = DateTime.Now.Year.ToString()
                           + DateTime.Now.Month.ToString().PadLeft(2, '0')
                           + DateTime.Now.Day.ToString().PadLeft(2, '0');
                   ls_datetime += DateTime.Now.Hour.ToString().PadLeft(2, '0')
                             + DateTime.Now.Minute.ToString().PadLeft(2, '0')
                             + DateTime.Now.Second.ToString().PadLeft(2, '0');

            string ls_referenceno = "".PadRight(12, '0');
         
            string ls_input = "";
           
            string ls_output =Util.Space(1024);
            string ls_parm;
           
            // The 1024 spaces give the StringBuilder enough length to act as the native call's
            // output buffer.
            StringBuilder ls_str_output = new StringBuilder(Space(1024));

            string ls_rr = "9999999999999999999";
            // ls_way records which payment method was used and ends up as the third Memo part on
            // success. It stays "00" for transactions other than pay.
            string ls_way = "00";
            //业务和逻辑对应分类
            string str_bank_code = "00";
          


            switch (ls_transType)
            {
                case "C":

                    result.TransType = TransType.Pay;
                    // Amount is converted to whole cents and padded to 12 digits. For example,
                    // 12.34 gives 1234, which becomes "000000001234". Convert.ToInt32 rounds
                    // halves to even, so 12.345 gives 1234.
                    UPOSAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    // The dialog blocks until closed. Its bankNo is read before Dispose, and an
                    // empty value aborts the payment with Response 0.
                    FrmBankchoose180 frm =new FrmBankchoose180();
                    frm.ShowDialog();                    
                    str_bank_code = frm.bankNo;
                    frm.Dispose();

                    if (string.IsNullOrEmpty(str_bank_code))
                    {
                        System.Windows.Forms.MessageBox.Show("未选择交易方式！");
                        return result;
                    }
                    // Choice "01" sends transaction code "01" with method "01". Any other choice
                    // sends code "72" with method "02" and a different tail: 37 spaces plus an
                    // empty ls_rr padded to 219, which still makes 256 characters.
                    if (str_bank_code.Equals("01"))
                    {
                        ls_rr = "9999999999999999999";
                        ls_way = "01";
                        string ls_transcode = "01";
                        ls_input = ls_transcode 
                            + UPOSAmount.Trim() + Space(6)
                            //记账员
                            + UPOSCashier + UPOSPassword + Space(29)
                              + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    }
                    else
                    {
                        ls_rr = string.Empty;
                        ls_way = "02";
                        string ls_transcode = "72";
                        ls_input = ls_transcode
                            + UPOSAmount.Trim() + Space(6)
                            //记账员
                            + UPOSCashier + UPOSPassword + Space(29)
                              + "H" + input.FlowNo.PadRight(76, ' ') + Space(37) + ls_rr.PadRight(219, ' ');
                    }
                    break;
                case "D":
                case "R":
                    result.TransType = TransType.Cancel;
                    //退货-》撤销否则退货

                    DateTime inputDateTime = DateTime.Now.Date;
                    // Only the date part of OperDate is kept, so the day difference below counts
                    // calendar days.
                    DateTime inputTime = input.OperDate.Date;
                    //批次号/参考号/方式
                    string[] values = input.Memo.Split('/');
                    string ls_returnway = string.Empty;
                    string LS_StoreCardNo = string.Empty;
                    string str_datetime = string.Empty;
                    // Memo must contain at least one '/'. When it has only two parts, values[2]
                    // throws, and the catch sets the method to "02".
                    if (values.Length > 1)
                    {
                        UPOSBatch = values[0].Trim(); 
                        str_datetime = values[1].Trim();
                        try{
                            ls_returnway =string.IsNullOrEmpty(values[2].Trim())? "02": values[2];

                        }catch(Exception ex){
                            GLog.WriteLog("方式获取异常:");
                            ls_returnway ="02";
                        }
           
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("退货失败,请确认单号!");
                        return result;
                    }
                    // Both fields are right-padded with '0'. For example, batch "123" becomes
                    // "123000". Values already at or past the target width are kept as they are.
                    UPOSBatch = UPOSBatch.Trim().PadRight(6, '0');
                    str_datetime = str_datetime.Trim().PadRight(15, '0');

                    string oldtime = inputTime.Year.ToString() + inputTime.Month.ToString().PadLeft(2, '0') + inputTime.Day.ToString().PadLeft(2, '0');
               
                    // A difference of 0 means the original sale happened today, so a cancel is
                    // sent. Any other value, including a negative one for a future OperDate, sends
                    // a return.
                    int days = (int)(inputDateTime - inputTime).Days;
                    UPOSAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    if (days >= 0 && days < 1)
                    {
                        result.TransType = TransType.Cancel;
                        if (ls_returnway == "01")
                        {
                            // Method "01" cancels with code "02" and places the 6-character batch
                            // where a payment leaves spaces.
                            str_bank_code = "02";
                            ls_input = str_bank_code
                            + UPOSAmount.Trim() + UPOSBatch
                            //记账员
                            + UPOSCashier + UPOSPassword + Space(29)
                            + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);

                        }
                        else
                        {
                            // Code "73" replaces the amount-to-password fields with 55 spaces,
                            // which is the same 6 + 10 + 10 + 29 width. The built request is also
                            // saved to returnbank_ex.txt with a trailing marker text.
                            str_bank_code = "73";
                            //退货撤销；
                            ls_input = str_bank_code + UPOSAmount + Space(55) + "H" + input.FlowNo.PadRight(76, ' ') + LS_StoreCardNo.PadRight(256, ' ');
                            if (System.IO.File.Exists(Application.StartupPath + "\\returnbank_ex.txt"))
                            {
                                System.IO.File.Delete(Application.StartupPath + "\\returnbank_ex.txt");
                                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", ls_input + "新利测试日志");
                            }
                            else
                            {
                                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", ls_input + "新利测试日志");
                            
                            }
                        }
                    }
                    else
                    {
                        result.TransType = TransType.Return;
                        if (ls_returnway == "01")
                        {
                            // Code "09" fills the 29-character gap with the original 15-character
                            // date-time, 6 spaces and the 8-character yyyyMMdd of OperDate.
                            str_bank_code = "09";
                            ls_input = str_bank_code
                            + UPOSAmount.Trim() + Space(6)
                             //记账员
                            + UPOSCashier + UPOSPassword + str_datetime + Space(6) + oldtime
                            + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);

                        }
                        else {
                            str_bank_code = "73";
                            //退货撤销；
                            ls_input = str_bank_code + UPOSAmount + Space(55) + "H" + input.FlowNo.PadRight(76, ' ') +  LS_StoreCardNo.PadRight(256, ' ');
                            if (System.IO.File.Exists(Application.StartupPath + "\\returnbank_ex.txt"))
                            {
                                System.IO.File.Delete(Application.StartupPath + "\\returnbank_ex.txt");
                                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", ls_input + "新利测试日志");
                            }
                            else
                            {
                                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", ls_input + "新利测试日志");

                            }
                        }
                    }
                    break;


                case "I":

                    result.TransType = TransType.Query;
                    str_bank_code = "03";   //查询
                    // Query, settle, reprint and sign-in have no flow number, so a
                    // yyyyMMddHHmmssffff timestamp of 18 characters takes its place, padded to 76.
                    ls_input = str_bank_code + Space(12) + Space(6) + UPOSCashier +
                           UPOSPassword + Space(29) + "H" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    break;

                case "0":

                    result.TransType = TransType.Settle;
                    str_bank_code = "14";   //结算
                    ls_input = str_bank_code + Space(12) + Space(6) + UPOSCashier +
                            UPOSPassword + Space(29) + "H" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    break;
                case "P":

                    result.TransType = TransType.PrintLast;
                    str_bank_code = "12";   //重打印
                    // A ReferenceNo shorter than 6 characters is padded with '0' before
                    // Substring(0,6) takes the first 6; a null value throws.
                    if(input.ReferenceNo.Length>0)
                    { 
                    
                    }
                    else
                    {
                        input.ReferenceNo = "000000";
                    }
                    // The reprint puts the 6-character reference in the batch position.
                    ls_input = str_bank_code + Space(12) + input.ReferenceNo.PadLeft(6,'0').Substring(0,6)  + UPOSCashier +
                               UPOSPassword + Space(29) + "H" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    break;

                case "A":
             
                    str_bank_code = "35";   //签到
                    // Space(18) covers the amount and batch fields together, so this layout stays
                    // the same width as the others.
                    ls_input = str_bank_code + Space(18) + UPOSCashier +
                        UPOSPassword + Space(29) + "H" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    break;
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }

            #region 刷卡阶段
            try
            {

                ls_output = "";
                // Removes any receipt file from an earlier run before the native call. The same
                // relative path is returned as PrintFile on success.
                if(File.Exists(Path.Combine(Application.StartupPath, LS_PrintFile)))
                {
                    File.Delete(Path.Combine(Application.StartupPath, LS_PrintFile));
                }
                GLog.WriteLog("输入参数:" + ls_input.ToString());
                CardTrans(ls_input, ls_str_output);
                GLog.WriteLog("输出参数:" + ls_str_output.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }   /*这个方法是新利SLDLL接口里面的核心方法，所有的交易都是通过传不同参来调用*/
            #endregion

            #region 结果处理
            ls_parm = ls_str_output.ToString();
            // The first 6 characters are the reply code, and "000000" means success.
            string ls_resultflag = ls_parm.Substring(0, 6);
            byte[] textArray1;

            Encoding utf8;
            utf8 = System.Text.Encoding.GetEncoding("GB2312");
            // The later offsets are byte positions in the GB2312 encoding of the reply.
            // Double-byte characters shift them compared with character indexes, so the fields are
            // taken from this byte array rather than from the string.
            textArray1 = utf8.GetBytes(ls_parm);

            string ls_rets_message = utf8.GetString(textArray1, 6, 40).Trim();
            // Each call overwrites returnbank.txt with the raw reply plus a trailing marker text.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_parm + "新利测试日志\r\n");
            }
              else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_parm + "新利测试日志");
                
            }
            //短数据 记录日志
            FileStream fs = null;
            StreamWriter sw = null;
            if (!Directory.Exists(Application.StartupPath + "\\banklog"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\banklog");
            }
            // Appends the raw reply between START and END lines to banklog\yyyy-MM-dd.txt, one
            // file per day. The folder is created first if needed.
            fs = new FileStream(Application.StartupPath + "\\banklog\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", FileMode.Append, FileAccess.Write);
            sw = new StreamWriter(fs);
            sw.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " START --------------------------");
            sw.WriteLine(ls_parm);
            sw.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " END --------------------------\r\n");
            sw.Close();
            fs.Close();
            if (ls_resultflag == "000000")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_cardNo = "";
                    string ls_resultNo = "";
                    string ls_returnDate = "";
                    string ls_batch = "";
                    decimal ldc_result_amount = 0;
                    try
                    {
                        // Fixed reply fields: card number from byte 64 (19 bytes), batch from byte
                        // 46 (6 bytes), date from byte 89 (12 bytes) and amount in cents from byte
                        // 131 (12 bytes). A blank card number is replaced with nineteen 9s.
                        ls_cardNo = utf8.GetString(textArray1, 64, 19).Trim();
                        ls_resultNo = utf8.GetString(textArray1, 131, 12);
                        ls_batch = utf8.GetString(textArray1, 46, 6);
                        ls_returnDate = utf8.GetString(textArray1, 89, 12);
                        if (ls_cardNo.Trim() == "")
                        {
                            ls_cardNo = "9999999999999999999";
                        }
                        // A non-numeric amount field throws here. The catch then returns a
                        // message, and Response stays 0. For example, "000000001234" parses to
                        // 12.34.
                        ldc_result_amount = Math.Round(Convert.ToDecimal(ls_resultNo) / 100, 2);

                    }
                    catch (Exception ex)
                    {
                        result.MessageText = "转换截取失败：" + ex.Message;
                        return result;
                    }
                    // Memo gets the form batch/date/method, which is the same shape that a later
                    // cancel or return splits from its input Memo.
                    string str_memo = ls_batch + "/" + ls_returnDate + "/" + ls_way;
                    //正常交易
                    result.Response = 1;
                    result.CardNo = ls_cardNo;
                    result.Amount = input.Amount;
                    result.ReferenceNo = ls_batch;
                    result.PrintFile = LS_PrintFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = str_memo;
        
                    result.MessageText ="";
                }
                else{
                    // Query, settle, reprint and sign-in succeed with empty card and reference
                    // fields, and the whole raw reply goes into MessageText.
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = 0;
                    result.ReferenceNo ="";
                    result.PrintFile = LS_PrintFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";

                    result.MessageText = ls_parm;

                }
            }
            else
            {

                // On failure, the reply code and the trimmed 40-byte message that follows it are
                // reported together.
                result.MessageText = "交易失败，响应码：" + ls_resultflag + ls_rets_message;


            }

            #endregion

            return result;
        }

        /// <summary>
        /// Returns count spaces. A count of 0 gives an empty string, and a negative count throws.
        /// </summary>
        protected string Space(int count)
        {
            var result = string.Empty.PadLeft(count, ' ');

            return result;
        }
    }
}
