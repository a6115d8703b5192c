/*
 * Drives a card terminal through the native bankall export of posinf.dll. Request maps each
 * TransType to a one-letter code. CallMeth turns that code into a fixed-width request string
 * holding the card type, the transaction type and the amount, plus fields taken from the stored
 * memo when the call is a cancel or return. CallMeth then deletes the old receipt file, calls
 * bankall with a 1024-capacity output buffer and decodes the reply as GB2312 bytes at fixed
 * offsets. It returns a BankParm whose Response is 1 only on reply code 00, and the memo written
 * on a successful payment is the one a later cancel or return splits back into its fields.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;
using System;
using System.Text;

namespace EVMETOR.UnionPay
{
    public class Bank157 : BankBase
    {
        /// <summary>
        /// Native entry point: the request goes in as a StringBuilder and the terminal's reply is
        /// written into the second StringBuilder, whose capacity bounds how much reply the
        /// marshaler carries back.
        /// </summary>
        [DllImportAttribute(@"c:\gmc\posinf.dll", EntryPoint = "bankall")]
        private static extern int bankall(System.Text.StringBuilder ls_str_in, System.Text.StringBuilder ls_str_out);
        /// <summary>
        /// Payment label written as the first memo field; a cancel or return overwrites it from the
        /// stored memo, and the new value then stays for later calls on the same instance.
        /// </summary>
        string payWay = "银联卡";
        public Bank157()
        {            
            BankCode = "157";
            BankName = "银联商务接口V3.2.0(标准银联无扫码)"; 
            NeedRefNo = false;    
        }
        //bank pay interface----------------------------------------------------------
        public override BankParm Request(BankParm input)
        {
            // Translates the caller's TransType into the single-letter code CallMeth branches on;
            // both print types share P, and any other type returns a fresh BankParm carrying only
            // a message, without calling the terminal.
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
                case TransType.PrintTheTrans:
                case TransType.PrintLast:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    BankParm output = new BankParm();
                    output.MessageText = "没有此接口";
                    return output;
            }
        }
        //call bank method------------------------------------------------------------
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            #region 
            // Builds the request for one code, calls the terminal and maps the reply; every
            // failure path returns with Response still 0, and exceptions from parsing or the
            // native call become a message instead of propagating.
            MIS_POS_STR parameters = new MIS_POS_STR();
            BankParm output = new BankParm();            
            // Response is set to 1 only after a 00 reply has been parsed, so each early return
            // reports failure.
            output.Response = 0;
            // Receipt path handed back in PrintFile; any existing file there is deleted before
            // each terminal call.
            string PrintFile = @"c:\gmc\bank\receipt.txt";
            parameters.pos_client_no = input.PosID.Trim() + Util.Space2(8 - input.PosID.Trim().Length);
            parameters.oper_no = input.OperID.Trim() + Util.Space2(8 - input.OperID.Trim().Length);
            
            string ls_str_in = "";
            // Reply buffer of 1024 capacity, passed to bankall as the output argument.
            System.Text.StringBuilder ls_str_out = new StringBuilder(1024);
	            try	
	            {
                    //appType: 00-借记卡,01-信用卡,03-情侣支付,04-预授权,05-二代社保,99-二维码
                    parameters.cardtype = "00";
                    if (ls_transType == "C")
                    {                        
                        output.TransType = TransType.Pay;
                        parameters.txn_type = "00";                        
                        // Amount is sent in cents as 12 zero-padded digits: 12.34 becomes 1234 and
                        // then 000000001234.
                        int enterAmount = Convert.ToInt32(input.Amount * 100);
                        parameters.tr_amount = enterAmount.ToString().PadLeft(12, '0');                       
                        if (parameters.cardtype == "00")
                        {
                            // Payment layout is card type, 16 blanks, type 00, amount, then 211
                            // blanks; in every branch of this method the field widths and Space2
                            // counts sum to 243.
                            ls_str_in = parameters.cardtype + Util.Space2(16) + parameters.txn_type + parameters.tr_amount + Util.Space2(211);                         
                        } 
                        else
                            ls_str_in = parameters.cardtype + Util.Space2(16) + parameters.txn_type + parameters.tr_amount + Util.Space2(29) + parameters.reference.PadRight(50, ' ') + Util.Space2(132);
                    }       
                    else if (ls_transType == "D" || ls_transType == "R")
                    {						
                        // Cancel and return share one branch, and the requested letter does not
                        // decide between them: the age of the original transaction does.
                        output.TransType = TransType.Cancel;
						DateTime currdate = DateTime.Now;
                        DateTime cancelDate = currdate.Date;
                        DateTime originDate = input.OperDate.Date;
                        string strDate = originDate.ToString("yyyyMMdd");
                        int enterAmount = Convert.ToInt32(input.Amount * 100);
                        string ls_tr_amount = enterAmount.ToString().PadLeft(12, '0');
                        // The memo is the one a successful payment writes, split on '/' into
                        // payment label, voucher number, reference number, order number and card
                        // type; a memo with fewer than five parts throws and the catch reports it.
                        string[] arrInput = input.Memo.Split('/');
                        payWay = arrInput[0].ToString();
                        parameters.mis_trade_number = arrInput[1].ToString();
                        parameters.ref_no = arrInput[2].ToString();
                        // Order number is trimmed and padded to the 50-character field width.
                        parameters.reference1 = arrInput[3].ToString().Trim().PadRight(50, ' ');
                        parameters.cardtype = arrInput[4].ToString();
                        LogWriter.WriteLog("凭证号：" + parameters.mis_trade_number + " |参考号：" + parameters.ref_no + " |银商订单号：" + parameters.reference1 + " |应用类型：" + parameters.cardtype,false);
                        if (parameters.cardtype == "00")
                        {
                            // Both dates are truncated to midnight, so Days counts calendar days:
                            // an original from today gives 0 and a cancel, one from yesterday
                            // gives 1 and a return, and a future date gives a negative count,
                            // which also leads to a return.
                            TimeSpan ts = cancelDate - originDate;
                            int differenceInDays = ts.Days;

                            if (differenceInDays >= 0 && differenceInDays < 1)//撤销
                            {
                                output.TransType = TransType.Cancel;
                                parameters.txn_type = "01";
                                parameters.tr_amount = ls_tr_amount;                                
                                // Same-day cancel sends type 01 with the 6-character voucher
                                // number after 20 blanks.
                                ls_str_in = parameters.cardtype + Util.Space2(16) + parameters.txn_type + parameters.tr_amount + Util.Space2(20) + parameters.mis_trade_number + Util.Space2(185);
                            }
                            else//退货
                            {
                                output.TransType = TransType.Return;
                                parameters.txn_type = "02";
                                parameters.tr_amount = ls_tr_amount;
                                // Return sends type 02 with the original date as yyyyMMdd followed
                                // by the 12-character reference number.
                                ls_str_in = parameters.cardtype + Util.Space2(16) + parameters.txn_type + parameters.tr_amount + strDate + parameters.ref_no + Util.Space2(191);
                            }                           
                        }
                        else
                        {
                            TimeSpan ts = cancelDate - originDate;
                            int differenceInDays = ts.Days;

                            if (differenceInDays >= 0 && differenceInDays < 1)//撤销
                            {
                                output.TransType = TransType.Cancel;
                                parameters.txn_type = "01";
                                parameters.tr_amount = ls_tr_amount;
                                // For other card types, cancel and return both carry the padded
                                // order number after 79 blanks and differ only in the type code.
                                ls_str_in = parameters.cardtype + Util.Space2(16) + parameters.txn_type + parameters.tr_amount + Util.Space2(79) + parameters.reference1 + Util.Space2(82);
                                LogWriter.WriteLog(ls_str_in,false);
                            }
                            else//退货
                            {
                                output.TransType = TransType.Return;
                                parameters.txn_type = "02";
                                parameters.tr_amount = ls_tr_amount;
                                ls_str_in = parameters.cardtype + Util.Space2(16) + parameters.txn_type + parameters.tr_amount + Util.Space2(79) + parameters.reference1 + Util.Space2(82);
                                LogWriter.WriteLog(ls_str_in,false);
                            }
                        }                       
					}
                    else if (ls_transType == "I")
                    {
                        output.TransType = TransType.Query;
                        // Query, sign-in and settle send only the card type, blanks and their type
                        // code (03, 05, 06).
                        parameters.txn_type = "03";
                        if (parameters.cardtype != "00")                        
                        {
                            output.MessageText = "查余接口仅供银行卡使用！";
                            return output; 
                        }
                        else
                            ls_str_in = parameters.cardtype + Util.Space2(16) + parameters.txn_type + Util.Space2(223);
                    }
                    else if(ls_transType == "A")
                    {
                        output.TransType = TransType.SignIn;
                        parameters.txn_type = "05";
                        ls_str_in = parameters.cardtype + Util.Space2(16) + parameters.txn_type + Util.Space2(223);
                    }
                    else if (ls_transType=="0")
                    {
                        output.TransType = TransType.Settle;
                        parameters.txn_type = "06";
                        ls_str_in = parameters.cardtype + Util.Space2(16) + parameters.txn_type + Util.Space2(223);
                    }
                    else if (ls_transType == "P")
                    {
                        output.TransType = TransType.PrintLast;
                        parameters.txn_type = "04";                        
                        if (parameters.cardtype != "00")
                        {
                            output.MessageText = "重打印接口仅供银行卡使用！";
                            return output;
                        }
                        else if(input.ReferenceNo.Length>0)
                        {
                            // Reprint of a given transaction uses the first six characters of
                            // ReferenceNo, the width of the voucher a payment returns there; a
                            // shorter value throws and the catch reports it, and an empty
                            // ReferenceNo reprints without a voucher.
                            parameters.mis_trade_number = input.ReferenceNo.Substring(0,6);
                            ls_str_in = parameters.cardtype + Util.Space2(16) + parameters.txn_type + Util.Space2(32)+parameters.mis_trade_number + Util.Space2(185); 
                        }
                        else
                            ls_str_in = parameters.cardtype + Util.Space2(16) + parameters.txn_type + Util.Space2(223); 
                    }                    
                    else
                    {
                        output.MessageText = "没有此交易类型";
                        return output;
                    }
                    // Removes any receipt left from an earlier call before the terminal runs.
                    if (System.IO.File.Exists(PrintFile))
                    {
                        System.IO.File.Delete(PrintFile);
                    }
                    System.Text.StringBuilder request = new System.Text.StringBuilder(ls_str_in);
                    bankall(request, ls_str_out);
                    // The reply is whatever the native call left in the output buffer.
                    string result_str = ls_str_out.ToString();
                    LogWriter.WriteLog("银联接口返回参数:" + result_str, false);
                    // An empty reply stops here; a one-character reply reaches Substring(0, 2) and
                    // ends in the catch.
                    if (result_str.Length<1) 
                    {
                        output.MessageText = "银联接口返回信息为空！";
                        return output;
                    }
                    string responseCode = result_str.Substring(0, 2);
                    string reply = string.Empty;
                    string bankFlow = string.Empty;
                    string bankReferNo = string.Empty;
                    string tmpTime = string.Empty;
                    string tmpDate = string.Empty;
                    string swipeType = string.Empty;
                    // Reply offsets count GB2312 bytes, not characters, so the text is re-encoded
                    // before slicing and a double-byte character takes two positions. Reading the
                    // message at bytes 44 to 83 needs a reply of at least 84 bytes, otherwise the
                    // catch reports the exception.
                    System.Text.Encoding encoding2 = System.Text.Encoding.GetEncoding("GB2312");
                    byte[] bytes = encoding2.GetBytes(result_str);
                    string respmsg = encoding2.GetString(bytes, 44, 40).Trim();
                    if (responseCode == "00")
                    {                                
                        // Money transactions take the card number from bytes 6 to 25, the voucher
                        // from 26 to 31 and the reference from 123 to 134. The read at 412 needs a
                        // reply of at least 462 bytes; a shorter one throws before Response is
                        // set.
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            reply = encoding2.GetString(bytes, 6, 20).Trim();
                            // A blank card number is replaced by twenty 9s.
                            if (reply.Length == 0) reply = "99999999999999999999";
                            bankFlow = encoding2.GetString(bytes, 26, 6);
                            bankReferNo = encoding2.GetString(bytes, 123, 12);
                            string bankOrderNo = encoding2.GetString(bytes, 412, 50);
                            output.Response = 1;
                            output.CardNo = reply;
                            output.Amount = input.Amount;
                            output.ReferenceNo = bankFlow;
                            output.PrintFile = PrintFile;
                            output.OperID = input.OperID;
                            output.OperName = input.OperName;
                            // Memo layout is label/voucher/reference/order number/card type, the
                            // five parts a cancel or return splits it into; the order-number part
                            // is written empty here.
                            output.Memo = payWay + "/"+bankFlow+"/"+bankReferNo+"/"+""+"/"+parameters.cardtype;
                            output.MessageText = "";
                        }
                        else
                        {
                            // Non-money transactions report success with blank card data and a
                            // zero amount.
                            output.Response = 1;
                            output.CardNo = "";
                            output.Amount = 0;
                            output.ReferenceNo = "";
                            output.PrintFile = PrintFile;
                            output.OperID = input.OperID;
                            output.OperName = input.OperName;
                            output.Memo = "";
                            output.MessageText = "";
                        }                                                              
                    }
                    else
                    {
                        // Any code other than 00 fails with the 40-byte message taken from the
                        // reply.
                        output.MessageText = "交易失败，响应信息：" + respmsg;
                        return output;
                    }
	            }
	            catch (System.Exception ex)
	            {
	                // Exceptions from memo parsing, substring reads or the native call end here as
	                // a message, with Response still 0.
	                output.MessageText = "银联接口异常:" + ex.Message;
                    return output;  
	            }
            return output;
            #endregion
        }
        #region define structure and function call method
        /// <summary>
        /// Named request fields that CallMeth fills and concatenates into the request string; the
        /// SizeConst values match the widths those layouts use, such as 2 for cardtype, 12 for
        /// tr_amount and 50 for reference1.
        /// </summary>
        public struct MIS_POS_STR
        {
            //卡类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string cardtype;
            //pos client no.                             
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;
            //pos operator no.                           
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;
            //交易类型：                                 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;
            //交易金额                                   
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;
            //交易日期                                  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;
            //原交易参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;
            //凭证号(撤销时传原交易凭证号,不要与mis_table中的exp字节混淆)
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]            
            public string mis_trade_number;
            //lrc校验码(保持与原始数据一致,为数据项1的LRC校验码)
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;
            //转账账户 从账户--此处用于情侣支付从储蓄卡账户                                     
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;
            //转账账户 到账户-此处用于存储联动金额           
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference1;
            //保留字段
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference2;
            //保留字段
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string reference3;


        }
        #endregion region define structure and function call method  
    }
}
