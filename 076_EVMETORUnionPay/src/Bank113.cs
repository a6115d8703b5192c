/*
 * Sends bank-card and QR-code transactions to a native terminal library through one fixed-width
 * request string and parses the fixed-offset reply. CallMeth first decides the mode prefix, "00"
 * for card or "02" for QR. For cancel and return, the mode comes from the tail of the stored Memo;
 * every other operation asks the operator in a selection dialog. For QR sales, the dialog choice
 * is checked against a server-side pay-type lookup. The code then assembles the request for the
 * operation and calls bankall. It reads card number, reference and message fields from the reply's
 * GB2312 bytes. In QR mode, a "Y8" reply starts a dialog-driven loop that sends follow-up queries
 * until one settles the outcome or the operator gives up.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using COM.CCB.EnDecryptAlgorithm;
using dotNetPOS;
using TrustPay;

namespace EVMETOR.UnionPay
{
    public class Bank113 : BankBase
    {
        /// <summary>
        /// The SizeConst values take effect only if the struct is marshaled. CallMeth only reads
        /// these fields into a concatenated string, so every width in the request comes from
        /// explicit Space and PadRight calls.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MIS_POS_STR
        {   //MarshalAs 要转换成什么类型数据   
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string cardtype;            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;              
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference2;
        }
        
        /// <summary>
        /// Both the request and the reply pass through StringBuilders. The reply builder is filled
        /// with 1024 spaces beforehand so the native side has that much buffer to write into.
        /// </summary>
        [DllImport("c:\\gmc\\posinf.dll", EntryPoint = "bankall")]
        static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        public Bank113()
        {
            BankCode = "113";
            BankName = "银联商务MISPOS(ver:18.03.03)";
            NeedRefNo = false;
        }

        /// <summary>
        /// PrintLast and PrintTheTrans share "P", and every mapped code is handled by CallMeth's
        /// switch. Any unmapped TransType returns a BankParm with only a message set.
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
                    return CallMeth(input, "P");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Response stays 0 unless a reply (or a follow-up query) reports success. Returning early
        /// after the dialog is cancelled leaves MessageText empty as well.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR MIS_POS_STR_Value = new MIS_POS_STR();
            string ls_IsCheck = string.Empty;
            output.Response = 0;
            string le_TradeAmount = string.Empty;
            // IDs are trimmed and right-padded to 8 characters here, for example "P01" plus five
            // spaces. Anything longer than 8 characters makes Space throw.
            string ls_PosID = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string ls_OperID = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            MIS_POS_STR_Value.pos_client_no = ls_PosID;
            MIS_POS_STR_Value.oper_no = ls_OperID;
            string ls_PrintFile = "c:\\gmc\\bank\\receipt.txt";
            //数据格式化
            string ls_SystemDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            string ls_SystemTime = DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string ls_SystemDateTime = ls_SystemDate + ls_SystemTime;
            string ls_OperDate = "".PadRight(12, '0');
            
            string ls_Pack = "";            
            string le_ConsumeSum = Util.Space(1024);
            StringBuilder le_ConsumeSumSBuilder = new StringBuilder();
            le_ConsumeSumSBuilder.Append(le_ConsumeSum);
            //流水号
            string ls_liuActiveNum = "";

            
            Random random = new Random();//用着做客户机随机数冗余数据

            // Builds a 3-digit random number that fills the 3-character slot after the 6-character
            // reference field in every request. Each pass appends one digit from Next(9).
            while (ls_liuActiveNum.Length < 3)
            {
                ls_liuActiveNum += random.Next(9);
            }
            
            
            string ls_liuMID = "";
            Random random1 = new Random();
            
            // reference2 is the 14-character timestamp (yyyyMMddHHmmss) plus seven random digits,
            // 21 characters in all. The Y8 follow-up query resends the same value, so it refers to
            // the same sale.
            while (ls_liuMID.Length < 7)
            {
                ls_liuMID += random1.Next(9);
            }            
            
            MIS_POS_STR_Value.reference2 = ls_SystemDateTime + ls_liuMID;
            //微信二维码处理
            string ls_QRCodeStr = "000/";
            string ls_QRCodes = "00";
            string ls_QRCodeType = "";
            // For cancel and return, the mode is recovered from the last 4 characters of the
            // original Memo. For example, "123456/ABC/002/" ends in "002/", which selects QR mode
            // "02", while a card Memo ending in "000/" keeps "00".
            if ((ls_transType == "D") || (ls_transType == "R"))
            {
               ls_QRCodeStr = GetLastStr(input.Memo,4);
               if (ls_QRCodeStr != "000/")
               {
                    ls_QRCodes = "02";
               }
            }
            else
            {
                // Every operation other than cancel and return, including query, settle, sign-in
                // and print, shows this selection dialog. An empty selection returns without
                // calling the terminal.
                FrmBankchoose064 checkchoo = new FrmBankchoose064();
                checkchoo.ShowDialog();
                string ls_Selets = checkchoo.bankNo;
                if (string.IsNullOrEmpty(ls_Selets))
                {
                    MessageBox.Show("未选择交易方式！");
                    return output;
                }
                if (ls_Selets == "银行卡01")
                {
                    ls_QRCodes = "00";
                    ls_QRCodeStr = "000/";
                }
                else if (ls_Selets.Substring(0, 3) == "POS")
                {
                    ls_QRCodes = "02";
                    ls_PrintFile = "c:\\gmc\\nopos\\receipt.txt";
                    string [] sttemps = ls_Selets.Split('/');
                    ls_QRCodeType = sttemps[1];
                
                    //从server查询支付类型
                    string payy = Util.confirmPayType(ls_QRCodeType);
                    // The server must map the type to one of three known kinds. Any other
                    // value, empty or not, is rejected before the sale is sent.
                    if(payy != "支付宝" && payy != "微信" && payy != "银联码"){
                        output.MessageText = "只支持微信支付宝银联二维码！";
                        return output;
                    }
                    // Each of the three accepted pay types gets its own tag, which is stored in
                    // Memo so that a later cancel or return can find the mode through GetLastStr.
                    if (payy == "支付宝") ls_QRCodeStr = "001/";
                    if (payy == "微信") ls_QRCodeStr = "002/";
                    if (payy == "银联码") ls_QRCodeStr = "003/";
                }                
            }
            // Every request starts with 8 + 8 + 2 + 12 = 30 characters: terminal, operator, type
            // and amount. The sale request then adds 8 and 12 blank characters, a 6-character
            // blank slot, the 3 random digits, 100 spaces and the 21-character reference2, for 180
            // characters before the mode prefix.
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    int ll_IntAmount = Convert.ToInt32(input.Amount * 100);
                    le_TradeAmount = ll_IntAmount.ToString().PadLeft(12, '0');           
                    MIS_POS_STR_Value.txn_type = "00";
                    MIS_POS_STR_Value.tr_amount = le_TradeAmount;
                    MIS_POS_STR_Value.pos_client_no = ls_PosID;
                    MIS_POS_STR_Value.oper_no = ls_OperID;
                    ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + MIS_POS_STR_Value.tr_amount + Space(8) + Space(12) + Space(6) + ls_liuActiveNum + Space(100) + MIS_POS_STR_Value.reference2;
                    if (ls_QRCodes == "02")
                    {
                        //系统的POS终端号 ;系统的操作员号;交易类型;交易金额+ 日期 + 时间 + 流水号+ 50个空格 + 单品打折信息
                        ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + MIS_POS_STR_Value.tr_amount + Space(8) + Space(12) + Space(6) + ls_liuActiveNum +  ls_QRCodeType.PadRight(50, ' ') + Space(50) + MIS_POS_STR_Value.reference2;
                    }
                    break;
                case "D":
                case "R":
                    output.TransType = ls_transType == "D" ? TransType.Cancel : TransType.Return;
                    DateTime today = System.DateTime.Now.Date;
                    DateTime operDate = input.OperDate.Date;
                    string ls_TxnDate = operDate.Year + operDate.Month.ToString().PadLeft(2, '0') + operDate.Day.ToString().PadLeft(2, '0');
                    ls_OperDate = operDate.Year + operDate.Month.ToString().PadLeft(2, '0') + operDate.Day.ToString().PadLeft(2, '0');
                    ls_OperDate = ls_OperDate + operDate.Hour.ToString().PadLeft(2, '0') + operDate.Minute.ToString().PadLeft(2, '0') + operDate.Second.ToString().PadLeft(2, '0');
                    // The day difference between today and the original operation chooses cancel
                    // ("01") for a difference of 0, and return ("02") for any other value,
                    // including a future date.
                    int ll_Temp = (today - operDate).Days;
                    le_TradeAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    if (ls_QRCodes == "00")
                    {
                        if ((ll_Temp >= 0) && (ll_Temp < 1))
                        {
                            output.TransType = TransType.Cancel;
                            MIS_POS_STR_Value.txn_type = "01";
                            // In card mode, Memo must contain at least two slash-separated parts.
                            // Part 0 is the 6-character reference from the sale reply and fills
                            // the 6-character slot. Part 1 is read into ref_no, which only the
                            // return request uses.
                            string[] szzs = input.Memo.Split('/');
                            MIS_POS_STR_Value.mis_trade_number = szzs[0].ToString();
                            MIS_POS_STR_Value.ref_no = szzs[1].ToString();
                            MIS_POS_STR_Value.tr_amount = le_TradeAmount;
                            ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + MIS_POS_STR_Value.tr_amount + Space(8) + Space(12) + MIS_POS_STR_Value.mis_trade_number + ls_liuActiveNum + Space(150);
                            break;
                        }
                        output.TransType = TransType.Return;
                        MIS_POS_STR_Value.txn_type = "02";
                        string[] szztj = input.Memo.Split('/');
                        MIS_POS_STR_Value.mis_trade_number = szztj[0].ToString();
                        MIS_POS_STR_Value.ref_no = szztj[1].ToString();
                        MIS_POS_STR_Value.tr_amount = le_TradeAmount;
                        // A card return puts the 8-character original date (yyyyMMdd) and the
                        // ref_no from Memo into the slots the cancel request leaves blank, and
                        // leaves the 6-character slot blank instead.
                        ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + MIS_POS_STR_Value.tr_amount + ls_TxnDate + MIS_POS_STR_Value.ref_no + Space(6) + ls_liuActiveNum + Space(150);

                        break;

                    }
                    else
                    {
                        if ((ll_Temp >= 0) && (ll_Temp < 1) )
                        {
                            output.TransType = TransType.Cancel;
                            MIS_POS_STR_Value.txn_type = "01";
                            string[] szz = input.Memo.Split('/');
                            MIS_POS_STR_Value.reference1 = szz[1].ToString();
                            
                            MIS_POS_STR_Value.tr_amount = le_TradeAmount;
                            // QR cancel and return build the same layout and differ only in the
                            // type code. Memo part 1 is trimmed, padded to 50 characters and
                            // placed after 50 spaces. If it is longer than 50 characters, Space
                            // throws.
                            ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + MIS_POS_STR_Value.tr_amount + Space(8) + Space(12) + Space(6) + ls_liuActiveNum + Space(50) + MIS_POS_STR_Value.reference1.Trim() + Space(50 - MIS_POS_STR_Value.reference1.Trim().Length) + Space(50);
                            break;
                        }
                        output.TransType = TransType.Return;
                        MIS_POS_STR_Value.txn_type = "02";
                        string[] szz1 = input.Memo.Split('/');
                        MIS_POS_STR_Value.reference1 = szz1[1].ToString();
                        MIS_POS_STR_Value.tr_amount = le_TradeAmount;
                        ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + MIS_POS_STR_Value.tr_amount + Space(8) + Space(12) + Space(6) + ls_liuActiveNum + Space(50) + MIS_POS_STR_Value.reference1.Trim() + Space(50 - MIS_POS_STR_Value.reference1.Trim().Length) + Space(50);
                        break;
                    }                    
                case "I":
                    output.TransType = TransType.Query;
                    MIS_POS_STR_Value.txn_type = "03";
                    // Query, settle and sign-in send no amount, date or reference, only blanks
                    // around the random digits, and differ only in the type code.
                    ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + ls_liuActiveNum + Space(150);
                    break;
                case "0":
                    output.TransType = TransType.Settle;
                    MIS_POS_STR_Value.txn_type = "06";
                    ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + ls_liuActiveNum + Space(150);
                    break;
                case "P":
                    output.TransType = TransType.PrintLast;
                    MIS_POS_STR_Value.txn_type = "04";
                    // When a reference is supplied, its first 6 characters fill the reference
                    // slot, so a non-empty ReferenceNo shorter than 6 characters makes Substring
                    // throw. An empty one sends blanks.
                    if (input.ReferenceNo.Length > 0)
                    {
                        MIS_POS_STR_Value.ref_no = input.ReferenceNo.Substring(0, 6);
                        ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + Space(12) + Space(8) + Space(12) + MIS_POS_STR_Value.ref_no + ls_liuActiveNum + Space(150);
                    }
                    else
                    {
                        ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + ls_liuActiveNum + Space(150);
                    }
                    break;
                case "A":                    
                    output.TransType = TransType.SignIn;
                    MIS_POS_STR_Value.txn_type = "05";
                    ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + ls_liuActiveNum + Space(150);
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            try
            {
                le_ConsumeSum = "";
                if (ls_QRCodes == "02")
                {
                    // QR transactions use a separate receipt path, and the file is deleted first
                    // so that a file present after the call comes from this transaction.
                    ls_PrintFile = "c:\\gmc\\nopos\\receipt.txt";
                }
                if (System.IO.File.Exists(ls_PrintFile)) System.IO.File.Delete(ls_PrintFile);

                // The 2-character mode prefix goes in front of the whole request, so the native
                // side sees "00" or "02" first.
                ls_Pack = ls_QRCodes + ls_Pack;
                GLog.WriteLog("入参:" + ls_Pack.ToString());
                StringBuilder le_ConsumeSumSBuilder1 = new StringBuilder(ls_Pack);
                
                bankall(le_ConsumeSumSBuilder1, le_ConsumeSumSBuilder);
            }
            catch (Exception e)
            {
                string ls_Errmsg1 = "连接银联pos失败:" + e.Message;
                output.MessageText = ls_Errmsg1;
                return output;
            }

            le_ConsumeSum = le_ConsumeSumSBuilder.ToString();
            
            GLog.WriteLog("返回:" + le_ConsumeSum.ToString());
            
            if (le_ConsumeSum.Length < 1)
            {
                output.MessageText = "返回的长度为0";
                return output;
            }
            // The first two characters of the reply are the response code, and both the card and
            // QR branches test them.
            string ls_Response = le_ConsumeSum.Substring(0, 2);

            string ls_ReferenceNo = "";
            string ls_CardNo = "";
            string ls_RefNo = "";
            string ls_Memo = "";
            string ls_QR = "";
            
            if (ls_QRCodes == "00")
            {
                System.Text.Encoding GB2312 = System.Text.Encoding.GetEncoding("GB2312");
                byte[] by = GB2312.GetBytes(le_ConsumeSum);
                // In card mode, this message field (bytes 44 to 83) is read before the response
                // code is checked. The reply must therefore be at least 84 GB2312 bytes even on
                // failure, or GetString throws.
                string MsgS = GB2312.GetString(by, 44, 40).Trim();
                
                if (ls_Response == "00")//交易成功的判断
                {
                    if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R"))
                    {
                        // Card number is bytes 6 to 25 (blank becomes twenty 9s) and the reference
                        // is bytes 26 to 31. In card mode, the 12 bytes at 123 to 134 go in the
                        // middle of Memo. That Memo is what a later cancel or return splits on
                        // '/'.
                        ls_CardNo = GB2312.GetString(by, 6, 20).Trim();
                        if (ls_CardNo.Length == 0) ls_CardNo = "99999999999999999999";
                        ls_ReferenceNo = GB2312.GetString(by, 26, 6);
                        ls_RefNo = GB2312.GetString(by, 123, 12);
                        ls_QR = ls_ReferenceNo + "/" + ls_RefNo +  "/" + ls_QRCodeStr;
                        output.Response = 1;
                        output.CardNo = ls_CardNo;
                        output.Amount = input.Amount;
                        output.ReferenceNo = ls_ReferenceNo;
                        output.PrintFile = ls_PrintFile;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = ls_QR;
                        output.MessageText = "";
                    }
                    else
                    {
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = 0;
                        output.ReferenceNo = "";
                        output.PrintFile = ls_PrintFile;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }
                }
                else
                {
                    output.MessageText = "交易失败，响应信息：" + ls_Response + MsgS;
                }
                return output;
                
            }

            if (ls_QRCodes == "02")
            {
                bool again = false;
                // In QR mode, "Y8" starts a loop around a yes/no dialog. "否" gives up and returns
                // failure. "是" sends one follow-up query. Any other dialog result simply shows the
                // dialog again.
                if (ls_Response == "Y8")
                {
                    again = true;
                    string MsgS = "";
                    while (again)
                    {
                        FrmBankSelectquery0981 sdssw = new FrmBankSelectquery0981();
                        sdssw.ShowDialog();
                        string bankNo = sdssw.bankNo;
                        if (bankNo == "否")
                        {
                            output.MessageText = "银行卡类取消交易";
                            MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                            return output;
                        }
                        
                        if (bankNo == "是")
                        {
                            MIS_POS_STR_Value.txn_type = "04";
                            // The follow-up query uses type "04", 3 spaces in place of the random
                            // digits, and the reference2 from the original request, again with the
                            // "02" prefix.
                            ls_Pack = "02" + MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + Space(3) + Space(100) + MIS_POS_STR_Value.reference2;
                            StringBuilder le_ConsumeSumSBuilder11 = new StringBuilder(ls_Pack);
                            string le_ConsumeSum1 = Util.Space(1024);

                            StringBuilder le_ConsumeSumSBuilder112 = new StringBuilder();
                            le_ConsumeSumSBuilder112.Append(le_ConsumeSum1);
                            bankall(le_ConsumeSumSBuilder11, le_ConsumeSumSBuilder112);

                            le_ConsumeSum = le_ConsumeSumSBuilder112.ToString();
                            GLog.WriteLog("请求查询：" + ls_Pack.ToString() + "/查询结果：" + le_ConsumeSum.ToString());

                            if (le_ConsumeSum.Length < 1)
                            {
                                output.MessageText = "返回的长度为0";
                                return output;
                            }
                            ls_Response = le_ConsumeSum.Substring(0, 2);
                            System.Text.Encoding GB2312 = System.Text.Encoding.GetEncoding("GB2312");
                            byte[] by = GB2312.GetBytes(le_ConsumeSum);
                            // The follow-up reply carries a one-byte status at byte 513 and a
                            // 50-byte message at bytes 514 to 563. Only "00" together with status
                            // "0" is a success, and in that case the reference is the trimmed 50
                            // bytes at 412.
                            string retData = GB2312.GetString(by, 513, 1);
                            MsgS = GB2312.GetString(by, 514, 50).Trim();
                            
                            if (ls_Response == "00" && retData == "0")
                            {
                                again = false;
                                ls_CardNo = GB2312.GetString(by, 6, 20).Trim();
                                if (ls_CardNo.Length == 0) ls_CardNo = "99999999999999999999";
                                ls_ReferenceNo = GB2312.GetString(by, 26, 6);
                                ls_RefNo = GB2312.GetString(by, 412, 50).Trim();
                                ls_QR = ls_ReferenceNo + "/" + ls_RefNo + "/" + ls_QRCodeStr;

                                output.Response = 1;
                                output.CardNo = ls_CardNo;
                                output.Amount = input.Amount;
                                output.ReferenceNo = ls_ReferenceNo;
                                output.PrintFile = ls_PrintFile;
                                output.OperID = input.OperID;
                                output.OperName = input.OperName;
                                output.Memo = ls_QR;
                                output.MessageText = "";

                                return output;
                            }

                            // "00" with any other status ends the loop and reports MsgS as the
                            // failure. A response code other than "00" leaves again set, so the
                            // dialog is shown again.
                            if (ls_Response == "00" && retData != "0")
                            {
                                break;
                            }
                        }
                    }
                    output.MessageText = "交易失败，查询响应信息：" + MsgS;
                    return output;
                }
                else
                {
                    // A QR reply other than "Y8" is parsed like a card reply, except that the
                    // middle Memo part comes from the trimmed 50 bytes at 412 instead of the 12
                    // bytes at 123.
                    System.Text.Encoding GB2312 = System.Text.Encoding.GetEncoding("GB2312");
                    byte[] by = GB2312.GetBytes(le_ConsumeSum);
                    string MsgR = GB2312.GetString(by, 44, 40).Trim();

                    if (ls_Response == "00")
                    {
                        if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R"))
                        {
                            ls_CardNo = GB2312.GetString(by, 6, 20).Trim();
                            if (ls_CardNo.Length == 0) ls_CardNo = "99999999999999999999";
                            ls_ReferenceNo = GB2312.GetString(by, 26, 6);
                            ls_RefNo = GB2312.GetString(by, 412, 50).Trim();
                            ls_QR = ls_ReferenceNo + "/" + ls_RefNo + "/" + ls_QRCodeStr;

                            output.Response = 1;
                            output.CardNo = ls_CardNo;
                            output.Amount = input.Amount;
                            output.ReferenceNo = ls_ReferenceNo;
                            output.PrintFile = ls_PrintFile;
                            output.OperID = input.OperID;
                            output.OperName = input.OperName;
                            output.Memo = ls_QR;
                            output.MessageText = "";
                        }
                        else
                        {
                            output.Response = 1;
                            output.CardNo = "";
                            output.Amount = 0;
                            output.ReferenceNo = "";
                            output.PrintFile = ls_PrintFile;
                            output.OperID = input.OperID;
                            output.OperName = input.OperName;
                            output.Memo = "";
                            output.MessageText = "";
                        }
                    }
                    else
                    {
                        output.MessageText = "交易失败，响应信息：" + ls_Response + MsgR;
                    }
                    return output;

                }
            }
            
            return output;
        }

        /// <summary>
        /// Returns count spaces. A count of 0 gives an empty string, and a negative count throws.
        /// </summary>
        protected string Space(int count)
        {
            string value = string.Empty.PadLeft(count, ' ');
            return value;
        }

        /// <summary>
        /// Returns the last num characters of str, or str unchanged when it is no longer than num.
        /// For example, ("ab/001/", 4) gives "001/" and ("ab", 4) gives "ab". A null str throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int length = 0;
            if (str.Length > num)
            {
                length = str.Length - num;
                str = str.Substring(length, num);
            }
            return str;
        }
    }           
    
}
