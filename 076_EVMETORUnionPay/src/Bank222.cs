/*
 * Turns a sales-terminal request into one fixed-width request string, passes it to the native
 * BankTrans function, and reads the fixed-offset reply back into a BankParm. Request maps each
 * TransType to a one-letter code for CallMeth. CallMeth fills every MIS_POS_STR field with spaces
 * of its width, overwrites the fields the chosen transaction needs, joins them in declaration
 * order and decodes the reply as GB2312 bytes. For sales, cancels and returns the reply fields are
 * joined with '/' into Memo. A later cancel or return splits that Memo to find the original
 * transaction.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Bank222 MisPos接口
    /// </summary>
    public class Bank222 : BankBase
    {
        /// <summary>
        /// The native function gets the whole request string and writes its reply into the
        /// StringBuilder, so the caller must size the buffer first (CallMeth uses 1024 spaces); the
        /// returned uint is not read anywhere in this class.
        /// </summary>
        [DllImport(@"c:\gmc\MisPos.dll", EntryPoint = "BankTrans")]
        static extern uint BankTrans(String ls_str_in, StringBuilder ls_str_out);//声明dll中的方法
        /// <summary>
        /// POS 结构体
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// 节点名
            /// </summary>
            public string posid;
            /// <summary>
            /// 操作员号
            /// </summary>
            public string operid;
            /// <summary>
            /// 交易类型
            /// </summary>
            public string trans;
            /// <summary>
            /// 交易金额
            /// </summary>
            public string amount;
            /// <summary>
            /// 原交易日期
            /// </summary>
            public string old_date;
            /// <summary>
            /// 原交易参考号
            /// </summary>
            public string old_reference;
            /// <summary>
            /// 系统打印票据号
            /// </summary>
            public string old_trace;
            /// <summary>
            /// 原交易批次号
            /// </summary>
            public string old_batch;
            /// <summary>
            /// 原交易授权号
            /// </summary>
            public string old_auth;
            /// <summary>
            /// 原交易终端编号
            /// </summary>
            public string old_terno;
            /// <summary>
            /// 分期付款期数
            /// </summary>
            public string szFenqiNum;
            /// <summary>
            /// 可付款类型
            /// </summary>
            public string szServiceNum;
            /// <summary>
            /// 最终商品代码
            /// </summary>
            public string szGoodsNo;
            /// <summary>
            /// 磁道2带出
            /// </summary>
            public string trk2;
            /// <summary>
            /// 磁道3带出
            /// </summary>
            public string trk3;
            /// <summary>
            /// 随机数
            /// </summary>
            public string lrc;
            /// <summary>
            /// 返回订单号
            /// </summary>
            public string szOrderTrace;
            /// <summary>
            /// 优选银行标志
            /// </summary>
            public string szPrefer;
            /// <summary>
            /// 备用
            /// </summary>
            public string szRsv;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Bank222()
        {
            this.BankCode = "222";
            this.BankName = "MISPOS(Ver1.0.9)";
            this.NeedRefNo = false;
        }


        /// <summary>
        /// PrintLast and PrintTheTrans share code "P"; any other TransType, SignOut included,
        /// returns a new BankParm that carries only a message, without calling the native function.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: //消费接口
                    //调用银行接口，传输入条数据
                    return CallMeth(input, "C");
                case TransType.Cancel: //消费撤销接口                    
                    return CallMeth(input, "D");
                case TransType.Return://退货接口
                    return CallMeth(input, "R");
                case TransType.Query: //余额查询接口
                    return CallMeth(input, "I");
                case TransType.SignIn://签到接口
                    return CallMeth(input, "A");
                case TransType.PrintLast: //最后一笔交易返回所有数据
                case TransType.PrintTheTrans://只返回参考号的金额，不杀终端
                    return CallMeth(input, "P");
                case TransType.Settle: //关班
                    // Settle goes out as letter "0", which CallMeth turns into request transaction
                    // "06".
                    return CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };

            }

        }
        /// <summary>
        /// 调用DLL接口方法
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input,string ls_transType)
        {
            BankParm output = new BankParm(); //返回数据
            MIS_POS_STR pos_str = new MIS_POS_STR();
            string Oplrc = string.Empty; //业务流水号：8位
            // Response starts at 0 so every early return (no payment choice, unknown code) reports
            // failure; it becomes 1 only when the reply code is "00".
            output.Response = 0;
            string amountText = string.Empty;
            //基本值
            string posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);//终端节点 不足8位后补空格
            string operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);//操作员号 不足8位后补空格 
            string lrc = "";//随机数  打印时需与返回信息中的相同才能调用此函数
            // Builds a three-digit string; Random.Next(9) returns 0 to 8, so each digit lies in
            // that range, e.g. "407".
            Random r = new Random();
            while (lrc.Length < 3)
                lrc += r.Next(9).ToString();
            pos_str.lrc = lrc.ToString();
            //附加信息
            pos_str.posid = posid;
            pos_str.operid = operid;
            //POS小票打印路径
            string PosPrint_File = "c:\\gmc\\P_TackSingle.txt";
            string BankStr = "";
            string t_out = Util.Space(1024);
            // The native call writes its reply into this pre-filled buffer; t_out is replaced by
            // the buffer's text after the call.
            StringBuilder t_result_pChar = new StringBuilder(Space(1024));

            // Every field starts as spaces of its fixed width so the request keeps its layout even
            // for fields a transaction leaves unused; when each field holds exactly its width the
            // joined request is 606 characters.
            pos_str.amount = Space(12).ToString();
            pos_str.old_date = Space(8).ToString();
            pos_str.old_reference = Space(12).ToString();
            pos_str.old_trace = Space(6).ToString();
            pos_str.old_batch = Space(6).ToString();
            pos_str.old_auth = Space(6).ToString();
            pos_str.old_terno = Space(8).ToString();
            pos_str.szFenqiNum = Space(2).ToString();
            pos_str.szServiceNum = Space(2).ToString();
            pos_str.szGoodsNo = Space(12).ToString();
            pos_str.trk2 = Space(37).ToString();
            pos_str.trk3 = Space(104).ToString();
            pos_str.szOrderTrace = Space(20).ToString();
            pos_str.szPrefer = Space(50).ToString();
            pos_str.szRsv = Space(300).ToString();
            // "00" means bank card and "01" means scan payment; cancels and returns take it from
            // Memo, others keep "00" unless the sale dialog picks a scan payment.
            string transType = "00";//扫一扫或则银行卡
            string scan = "";
            if(ls_transType == "D" ||
                ls_transType == "R")
            { 
                // A successful sale puts the payment type at the end of Memo, so its last two
                // characters are read here, e.g. "000123/.../00" gives "00".
                transType = GetLastStr(input.Memo, 2);
            }
            else if(ls_transType == "C")
            {
                // The dialog's bankNo picks the payment. "银行卡01" is a card sale, and a value
                // starting with "POS" is a scan sale. Any other non-empty value leaves transType
                // at "00".
                FrmBankchoose064 frmbankchoose = new FrmBankchoose064();
                frmbankchoose.ShowDialog();
                string payType = frmbankchoose.bankNo;
                if (string.IsNullOrEmpty(payType))
                {
                    MessageBox.Show("未选择交易方式！");
                    return output;
                }
                if (payType == "银行卡01")
                {
                    transType = "00";
                }
                else if (payType.Substring(0, 3) == "POS")
                {
                    // The part after the first '/' is the scanned code, e.g. "POS/123456" gives
                    // scan "123456".
                    string[] payTypeParts = payType.Split('/');
                    scan = payTypeParts[1];
                    transType = "01";
                }
            }
            switch (ls_transType)
            {
                case "C"://消费                 
                    output.TransType = TransType.Pay;
                    // Amount is sent in cents, zero-padded to 12 digits: 12.34 becomes 1234 and
                    // then "000000001234"; Convert.ToInt32 rounds a half-cent to the nearest even
                    // value.
                    int payAmountInCents = Convert.ToInt32(input.Amount * 100);
                    amountText = payAmountInCents.ToString().PadLeft(12, '0');
                    pos_str.amount = amountText;
                    pos_str.trans = transType;
                    // Card sales send transaction "00"; scan sales send "60" with the scanned code
                    // left-aligned in the 300-character reserved field.
                    if (transType == "00")
                    {
                        //消费
                        pos_str.trans = "00";
                        break;
                    }
                    else//扫码
                    {
                        //二维码消费
                        pos_str.trans = "60";
                        pos_str.szRsv = scan.PadRight(300, ' ');
                        break;
                    }
                case "D"://撤销
                case "R"://退货  
                    // Both "D" and "R" reach this branch, and the calendar-day distance to
                    // OperDate decides between them. Day 0 becomes a cancel. A sale from yesterday
                    // (1) or earlier, or a future OperDate (negative), becomes a return.
                    output.TransType = TransType.Cancel;
                    DateTime now = DateTime.Now.Date;
                    DateTime oldDeta = input.OperDate.Date;
                    int daysSinceSale = (now - oldDeta).Days;
                    int returnAmountInCents = Convert.ToInt32(input.Amount * 100);
                    amountText = returnAmountInCents.ToString().PadLeft(12, '0');
                    if (daysSinceSale >= 0 && daysSinceSale < 1)//消费撤消
                    {
                        output.TransType = TransType.Cancel;
                        ////消费撤消
                        pos_str.amount = amountText;
                        // Memo has the layout written by a successful sale: batch/reference/order
                        // number/merchant/type. A card cancel sends segment 0 as old_trace, and a
                        // scan cancel sends segment 3 in the reserved field.
                        string[] memo = input.Memo.Split(new char[] { '/' });
                        if(transType == "00")
                        {
                            pos_str.trans = "01"; //消费撤销                      
                            pos_str.old_trace = memo[0].ToString();
                        }
                        else//扫码撤销
                        {
                            // Scan cancels and scan returns both send transaction "62".
                            pos_str.trans = "62";
                            pos_str.szRsv = memo[3].ToString().PadRight(300, ' ');
                        }
                        
                        break;
                    }
                    else//退货
                    {
                        output.TransType = TransType.Return; 
                        //退货
                        pos_str.amount = amountText;
                        string[] memo = input.Memo.Split(new char[] { '/' });
                        if (transType == "00")
                        {
                            pos_str.trans = "02";
                            // A card return sends segment 1 as the original reference and the
                            // first 8 characters of segment 2 as the original date, so segment 2
                            // must have at least 8 characters.
                            pos_str.old_reference = memo[1].ToString(); //原交易参考号                        
                            pos_str.old_date = memo[2].ToString().Substring(0, 8);
                        }
                        else//扫码退货
                        {
                            pos_str.trans = "62";
                            pos_str.szRsv = memo[3].ToString().PadRight(300, ' ');
                        }
                        break;
                    }
                case "I": //余额
                    output.TransType = TransType.Query;
                    pos_str.trans = "03";//查询
                     
                    break;
                case "P": //重打印
                    output.TransType = TransType.PrintLast;
                     
                    pos_str.trans = "04";
                    // ReferenceNo must not be null; a successful sale sets it to the batch field,
                    // and an empty one is sent as "000000".
                    if (input.ReferenceNo.Length > 0)
                        pos_str.old_trace = input.ReferenceNo; //保存原交易调用所需参数：平台凭证号
                    else
                        pos_str.old_trace = "000000";
                    break;                
                case "A": //签到
                    output.TransType = TransType.SignIn;
                     
                    pos_str.trans = "05";                    
                    break;
                case "0": //关班
                    output.TransType = TransType.Settle;
                    
                    pos_str.trans = "06";
                    break;
                // Request never passes other letters, so this only serves direct callers, and it
                // returns with Response 0.
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            //把数据存入结构体
            BankStr = pos_str.posid + pos_str.operid + pos_str.trans + pos_str.amount + pos_str.old_date +
                pos_str.old_reference + pos_str.old_trace + pos_str.old_batch + pos_str.old_auth + pos_str.old_terno +
                pos_str.szFenqiNum + pos_str.szServiceNum + pos_str.szGoodsNo +
                pos_str.trk2 + pos_str.trk3 + pos_str.lrc + pos_str.szOrderTrace + pos_str.szPrefer +pos_str.szRsv;

            // Exceptions from the file deletion, the logging or the native call reach the caller
            // unchanged, so no BankParm is returned in that case.
            try
            {
                
                // Any receipt file left from an earlier call is removed before the native call;
                // the path is returned in PrintFile.
                if (File.Exists(PosPrint_File)) File.Delete(PosPrint_File); // P_TackSingle.txt文件存在则删除                
                GLog.WriteLog(BankStr.ToString());
                BankTrans(BankStr, t_result_pChar);//调用银行接口，传宝数据，接收返回数据                
                GLog.WriteLog(t_result_pChar.ToString());
            }catch(Exception ex)
            {
                throw(ex);
            }



            t_out = t_result_pChar.ToString();
            //获取报文体:返回码
            string ls_return = "";
            // Offsets below count GB2312 bytes, not characters, because a Chinese character takes
            // two bytes. Bytes 0–1 hold the reply code and bytes 127–176 the error text. The reply
            // must have at least 177 bytes for GetString to succeed.
            Encoding encoding = Encoding.GetEncoding("GB2312");
            byte[] byRsp_Msg = encoding.GetBytes(t_out);
            ls_return = encoding.GetString(byRsp_Msg, 0, 2).Trim();

            string ErrorMsg = encoding.GetString(byRsp_Msg, 127, 50).Trim();
            if (ls_return == "00") //返回码为：00
            {
                // Sales, cancels and returns read card bytes 6–35, batch 52–57, reference 58–69,
                // order number 82–95 and merchant 177–226.
                if (ls_transType == "C" ||
                    ls_transType == "D" ||
                    ls_transType == "R"
                    ) //交易成功
                {
                    //获取输出的结果
                    string ret_dat_cardnumber, //输出卡号
                           ret_dat_batch,//批次号
                           ret_dat_date,//参考号
                           ret_dat_merchid;//商户号

                    byte[] bytesPOS = encoding.GetBytes(t_out);
                    //卡号
                    ret_dat_cardnumber = encoding.GetString(bytesPOS, 6, 30).Trim();
                    // An empty card field or a field of thirty 'F's is replaced by nineteen '9's;
                    // a longer real card number is cut to its first 20 characters.
                    if (ret_dat_cardnumber.Trim() == "" || ret_dat_cardnumber == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                    {
                        ret_dat_cardnumber = "9999999999999999999";
                    }
                    else
                    {
                        if (ret_dat_cardnumber.Length >= 20)
                            ret_dat_cardnumber = ret_dat_cardnumber.Substring(0, 20).Trim();

                    }
                    
                    //批次号
                    ret_dat_batch = encoding.GetString(bytesPOS, 52, 6).Trim();
                    //参考号
                    ret_dat_date = encoding.GetString(bytesPOS, 58, 12).Trim();
                    //交易日期(订单号) rrn
                    string posRefNo = encoding.GetString(bytesPOS, 82, 14).Trim();
                    //商户号
                    ret_dat_merchid = encoding.GetString(bytesPOS, 177, 50).Trim();
                    // Cancels and returns read segments 0 to 3 and the last two characters of this
                    // string, so the segment order and the final type must stay as they are.
                    string memo = "";
                    memo = ret_dat_batch + "/" + ret_dat_date + "/" + posRefNo + "/" +
                            ret_dat_merchid + "/" + transType;

                    // A type other than "00" or "01" leaves payway and payname unset.
                    if(transType == "00")
                    {
                        output.payway = UnionPayType.YL1;
                        output.payname = "银联|银联卡";
                    }
                    else if(transType == "01")
                    {
                        output.payway = UnionPayType.YL2;
                        output.payname = "银联|扫码";
                    }

                    //备注：memo = batch + "/" + ref + "/" + rrn +  "/" + mch_id + "/" + 支付类型;//这个很重要，退货的时候会用到
                    output.Response = 1;//成功
                    output.CardNo = ret_dat_cardnumber;//卡号
                    output.Amount = input.Amount;//金额
                    // The batch field goes out as ReferenceNo, and a later reprint sends it as
                    // old_trace.
                    output.ReferenceNo = ret_dat_batch;//银行单号
                    output.PrintFile = PosPrint_File; //小票路径
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = memo;
                    //银行单号ret_bank_noteno会自动保存数据库tsales.banksale
                    output.MessageText = "";
                }
                else//无返回输出 签到
                {
                    // Query, reprint, sign-in and settle report success with zero amount and empty
                    // card number and memo.
                    output.Response = 1;//成功
                    output.CardNo = "";//卡号
                    output.Amount = new decimal(0);//金额
                    output.ReferenceNo = "";//银行单号
                    output.PrintFile = PosPrint_File; //小票路径
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }

            }
            else//交易失败
            {
                // The reply code and the trimmed error text are joined with no separator, e.g.
                // "交易失败，响应码：55" followed by the text.
                output.MessageText = "交易失败，响应码：" + ls_return + ErrorMsg;
            }
            return output;       

        }

        /// <summary>
        /// 获取重复字符
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // PadLeft on an empty string gives count spaces; 0 gives an empty string and a
            // negative count throws ArgumentOutOfRangeException.
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }
        /// <summary>
        /// 获取末尾字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        protected string GetLastStr(string str,int num)
        {
            // Returns the last num characters, or the whole string when it is not longer than num:
            // "abc/01" with 2 gives "01", "1" stays "1"; a null str throws NullReferenceException.
            int len = 0;
            if (str.Length > num)
            {
                len = str.Length - num;
                str = str.Substring(len, num);
            }
            return str;
        }
    }
}
