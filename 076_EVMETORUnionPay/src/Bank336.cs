/*
 * Turns POS requests into one of two exchanges. Bank-card work goes through the native bankall
 * routine in posinf.dll, and code-based wallets go through a FrmManager_in dialog. The choice
 * depends on the bank name, which comes from the pay code or from the stored memo. Request maps
 * seven TransTypes to one-character modes, and CallMeth may first show choice and verification
 * forms that change the mode to "M". On the card path, the request is a string of fixed-width
 * padded fields, the reply is re-encoded as GB2312 and read at byte offsets, and successful sales
 * and refunds store a '/'-separated Memo that later refunds split apart.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EVMETOR.Web;
using System.Runtime.InteropServices;
using System.Text;
using System.Reflection;
using EVMETOR.UnionPay.YLCared;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银联接口转换
    /// </summary>
    public class Bank336 : BankBase
    {
        public Bank336()
            : base()
        {
            this.BankCode = "336";
            this.BankName = "银联商务20180423V1.5&&POS通营销";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// The uint return value is not read. Success is judged only from the text bankall writes
        /// into the output builder.
        /// </summary>
        [DllImport("c:\\fenmetro\\posinf.dll")]
        private static extern uint bankall(System.Text.StringBuilder ls_str_in, System.Text.StringBuilder ls_str_out);

        #region   银联商务接口返回结构
        /// <summary>
        /// The struct is never marshalled. Only its string fields are joined into the request, so
        /// the SizeConst widths do not pad anything, and the padding comes from Space, PadLeft and
        /// PadRight.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String pos_client_no;       // 银联POS机终端号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String oper_no;			 // 操作员编号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String txn_type;			 // 银联交易类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public String tr_amount;			 // 金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String txn_date;			 // 原交易日期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public String ref_no;				 // 原系统参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public String mis_trade_number;		// MIS小票号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public String lrcno;				 // LRC 校验位
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public String reference;			 // 保留字段
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
            public String ylzd;				 // 银联预留字段
        };
        #endregion

        /// <summary>
        /// PrintLast and PrintTheTrans share mode "P", and Settle uses the digit "0".
        /// </summary>
        public override BankParm Request(BankParm input)
        {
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
        /// The bank-card branch returns from inside its own block. The code-payment branch falls
        /// through to the final return.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            MIS_POS_STR MIS = new MIS_POS_STR();

            result.Response = 0;
            string ls_amt = string.Empty;
            string bankName = "银联卡";
            // The method-choice dialog appears only for a sale whose AutoFlag is "2". Otherwise
            // the incoming PayCode is used as given.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C" ? true : false);
                frm.ShowDialog();
                bankName = frm.bankNo;
                if (string.IsNullOrEmpty(bankName))
                {
                    result.MessageText = "收银员取消交易!";
                    return result;
                }
                if (bankName == "银行卡")
                {
                    bankName = "银联卡";
                    // Clearing PayCode keeps the bank name as 银联卡 below, which routes the sale to
                    // the native library.
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = frm.QrCode;
                }
            }
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The file name uses the date at UTC plus eight hours, formatted yyyy-MM-dd, so
                // each day reads its own order list.
                DateTime curdata=DateTime.UtcNow.AddHours(8);
                String filename = "UnionPayHistoryOrder_" + curdata.ToString("yyyy-MM-dd") + ".txt";
                String dir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                String fullDir = dir + "\\log\\UnionPayHistoryOrder\\" + filename;
                if (System.IO.File.Exists(fullDir))
                {
                    FormVerification verifyForm = new FormVerification();
                    verifyForm.ShowDialog();
                    // retinfo is one '|'-separated record: [0] order number, [1] amount, [3] pay
                    // code. It needs at least four fields, or the indexing throws.
                    var info = verifyForm.retinfo;

                    GLog.WriteLog("银联接口查询结果,选中:" + info);
                    if (string.IsNullOrEmpty(info))
                    {
                        result.MessageText = "没有选择订单进行相应查询！";
                        return result;
                    }
                    else
                    {
                        var infoArr = info.Split('|');
                        // The amount must match as two-decimal text, for example 12.5 against
                        // "12.50", before the sale becomes a query.
                        if (input.Amount.ToString("F2") == infoArr[1])
                        {
                            ls_transType = "M";
                            input.Memo = infoArr[0];
                            input.PayCode = infoArr[3];

                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        }
                        else {
                            result.MessageText = "金额不一样，无需异常订单查询！";
                            return result;
                        }
                    }
                }
                else {
                    result.MessageText = "输入条码错误！";
                    return result;
                }
            }

            // This reset discards the name chosen in the dialog. The name is then rebuilt only
            // from PayCode or, for refunds, from the memo.
            bankName = "银联卡";
            #region 获取银行卡名称
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    bankName = "银联卡";
                }
                else
                {
                    bankName = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(bankName) || bankName == "")
                    {
                        bankName = "其它";
                    }
                }
            }
            if (ls_transType == "D" || ls_transType == "R")
            {
                // A memo with no '/' yields one segment, so the whole memo becomes the bank name.
                var memoArr = input.Memo.Split('/');
                bankName = memoArr[0];
            } 
            #endregion

            // Only the bank-card name uses the native library, and every other name, including
            // "其它", goes to the dialog path.
            if (bankName == "银联卡")
            {
                string ls_path = "c:\\fenmetro\\bank\\receipt.txt";
                String ls_memo = "";
                String data_out = "";
                // The 1024 spaces match the maximum reply length noted in the layout comment
                // below.
                String ls_nulls = Util.Space(1024);       // 用来填充 ls_str_out 字段

                StringBuilder ls_str_outs = new StringBuilder();    //  用来存储接口返回的数据

                ls_str_outs.Append(ls_nulls);       //  用空格填满 linux 返回的 StringBuilder 开始的内存。
                String nLocalSerialNo = "";
                // Next(9) gives digits 0 to 8, and each append adds exactly one digit. The loop
                // therefore runs three times, producing something like "507".
                Random ro = new Random();
                while (nLocalSerialNo.Length < 3)
                {
                    nLocalSerialNo = nLocalSerialNo + ro.Next(9);
                }
                // Pads the IDs to 8 characters. An ID longer than 8 passes a negative count to
                // Space, and PadLeft throws.
                string PosID = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
                string OperID = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);

                switch (ls_transType)
                {
                    case "C":
                        result.TransType = TransType.Pay;
                        // Converts to whole cents, left-padded to 12 digits: 12.34 becomes 1234,
                        // then "000000001234".
                        int amt = Convert.ToInt32(input.Amount * 100);
                        ls_amt = amt.ToString().PadLeft(12, '0');
                        MIS.txn_type = "000";
                        MIS.tr_amount = ls_amt;
                        MIS.pos_client_no = PosID;
                        MIS.oper_no = OperID;
                        // The sale request is 8+8+3+12+8+15+6+3+50+60 = 173 characters: header,
                        // amount, blank date, reference and ticket fields, the three serial digits
                        // and blank tails.
                        ls_memo = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + MIS.tr_amount + Space(8) + Space(15) + Space(6) + nLocalSerialNo + Space(50) + Space(60);
                        break;
                    case "D":
                    case "R":
                        result.TransType = TransType.Cancel;
                        DateTime nowTime = DateTime.Now.Date;
                        DateTime optTime = input.OperDate.Date;
                        // Builds YYYYMMDD from OperDate, zero-padding month and day, so month 5,
                        // day 7 gives "05" and "07".
                        String origdata_out = optTime.Year + optTime.Month.ToString().PadLeft(2, '0') + optTime.Day.ToString().PadLeft(2, '0');
                        //交易时间差
                        int timDiff = (nowTime - optTime).Days;
                        ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        // The memo needs at least four '/' segments, or indexing throws: [0] bank
                        // name, [1] ticket number, [2] original reference number, [3] amount with
                        // two decimals.
                        var memoArr = input.Memo.Split('/');
                        MIS.mis_trade_number = memoArr[1].ToString();
                        MIS.ref_no = memoArr[2].ToString();
                        //增加应收金额判断（抵扣）
                        string oldTotalAmout = memoArr[3].ToString();

                        // A full refund on the same day, for example 50.00 against a memo amount
                        // of "50.00", is sent as type 001. A partial or later refund, for example
                        // 20.00, goes to the 002 branch.
                        if (timDiff >= 0 && timDiff<1 && input.Amount == Convert.ToDecimal(oldTotalAmout))
                        {
                            GLog.WriteLog("当天整单退款调用撤销接口");
                            result.TransType = TransType.Cancel;
                            MIS.txn_type = "001";
                            // These assignments replace the ones just above: the ticket field
                            // carries segment [1], and ref_no is not sent in the void layout.
                            MIS.mis_trade_number = memoArr[1].ToString();
                            MIS.ref_no = memoArr[1].ToString();
                            MIS.tr_amount = ls_amt;
                            ls_memo = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + MIS.tr_amount + Space(8) + Space(15) + MIS.mis_trade_number + nLocalSerialNo + Space(110);
                            break;
                        }
                        else
                        {
                            GLog.WriteLog("调用退货接口");
                            result.TransType = TransType.Return;
                            MIS.txn_type = "002";
                            MIS.mis_trade_number = memoArr[0].ToString();
                            // Pads the reference to the 15-character slot. A longer value is not
                            // cut.
                            MIS.ref_no = memoArr[2].ToString().PadRight(15);
                            MIS.tr_amount = ls_amt;
                            // The return layout fills the date and reference slots with the
                            // original sale's values and leaves the ticket slot blank.
                            ls_memo = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + MIS.tr_amount + origdata_out + MIS.ref_no + Space(6) + nLocalSerialNo + Space(110);
                            break;
                        }
                    case "I":
                        result.TransType = TransType.Query;
                        MIS.txn_type = "003";
                        // Query, settle and sign-in send only the header, the serial and blanks.
                        ls_memo = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + Space(12) + Space(8) + Space(15) + Space(6) + nLocalSerialNo + Space(110);
                        break;
                    case "0":
                        result.TransType = TransType.Settle;
                        MIS.txn_type = "006";
                        ls_memo = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + Space(12) + Space(8) + Space(15) + Space(6) + nLocalSerialNo + Space(110);
                        break;
                    case "P":
                        result.TransType = TransType.PrintLast;
                        MIS.txn_type = "004";
                        // A non-empty ReferenceNo is zero-padded into the 6-character ticket slot,
                        // so "123" becomes "000123". An empty one sends blanks instead.
                        if (input.ReferenceNo.Length > 0)
                        {
                            MIS.ref_no = input.ReferenceNo.PadLeft(6, '0');
                            ls_memo = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + Space(12) + Space(8) + Space(15) + MIS.ref_no + nLocalSerialNo + Space(110);
                        }
                        else
                        {
                            ls_memo = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + Space(12) + Space(8) + Space(15) + Space(6) + nLocalSerialNo + Space(110);
                        }
                        break;
                    case "A":
                        result.TransType = TransType.SignIn;
                        MIS.txn_type = "005";
                        ls_memo = MIS.pos_client_no + MIS.oper_no + MIS.txn_type + Space(12) + Space(8) + Space(15) + Space(6) + nLocalSerialNo + Space(110);
                        break;
                    default:
                        result.MessageText = "没有此交易类型";
                        return result;
                }
                try
                {
                    data_out = "";
                    // Removing receipt.txt first means no earlier file remains at the path that
                    // PrintFile later returns.
                    if (System.IO.File.Exists(ls_path))
                    {
                        System.IO.File.Delete(ls_path);
                    }
                    GLog.WriteLog("动态库请求信息" + ls_memo.ToString());
                    System.Text.StringBuilder ls_str_in = new System.Text.StringBuilder(ls_memo);
                    bankall(ls_str_in, ls_str_outs);
                }
                catch (Exception ex)
                {
                    string errMsg = "连接银联pos失败:" + ex.Message;
                    result.MessageText = errMsg;
                    return result;
                }
                data_out = ls_str_outs.ToString();
                GLog.WriteLog("动态库返回信息" + data_out.ToString());
                if (data_out.Length < 1)
                {
                    result.MessageText = "返回的长度为0";
                    return result;
                }
                //返回数据编码转换
                Encoding gb = System.Text.Encoding.GetEncoding("GB2312");
                byte[] databs = gb.GetBytes(data_out);
                #region  返回信息解析
                /*
                 请求 LINUX 服务报文:
                 0 ~ 7		8 银联 POS 机终端号
                 8 ~ 15 		8 操作员号
                 16 ~ 18		3 银联交易类型
                 19 ~ 30		12 金额		900 代表分
                 31 ~ 38		8 原系统参考号 原交易日期，格式：YYYYMMDD
                 39 ~ 53		15原系统参考号
                 54 ~ 59 		6 原交易小票号
                 60 ~ 77		18 LRC
                 78 ~ 127		50 保留字段

                 返回信息
                 0 ~ 1		2 返回码 “00” 表示成功 "99"表示请求内容错误
                 2 ~ 5		4 交易返回码 交易成功返回“0000” 其他无效
                 6 ~ 25		20 卡号
                 26 ~ 31	6  交易参考号
                 32 ~ 37	6  批次号
                 38 ~ 43	6  小票号 MIS 系统用系统跟踪
                 44 ~ 83	40 银联返回信息
                 84 ~ 103	20 原交易日期，时间
                 104 ~ 107	4 交易优惠金额
                 108 ~ 111	4 原交易优惠金额
                 112 ~ 114	3 电子签购单行数
                 115 ~ 122	8 银联终端编号
                 123 ~ 177	15 原交易参考号
                 128 ~ 131   4  有效期                     
                 132 ~ 135   4  授权码
                 139 ~ 146	8 银联授权日期
                 1024 最大信息长度*/
                #endregion
                string ls_ret_code = gb.GetString(databs, 0, 2);

                #region 返回结果赋值
                if (ls_ret_code == "00")
                {
                    // Money operations fill in the card fields. Query, settle, sign-in and print
                    // report success with no amount or memo.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Bytes 6 to 25 hold the card number. A blank value is replaced by twenty
                        // 9s.
                        string cardNum = gb.GetString(databs, 6, 20).Trim();
                        if (cardNum.Length == 0)
                        {
                            cardNum = "99999999999999999999";
                        }
                        string referenceNo = gb.GetString(databs, 26, 6);
                        // Reads 15 bytes from offset 123. This value becomes the memo's third
                        // segment, which a later return sends as ref_no.
                        string cardAuthcode = gb.GetString(databs, 123, 15);
                        //为了与银联标准export打印接口匹配，金额域追加两位小数位
                        string amtAdd2DecimalPoint = SISString.TryStr(Math.Round(SISString.TryDec( input.Amount), 2));

                        //银联金额根据此字段计算，添加微信、支付宝判断
                        string memo = bankName + "/" + referenceNo + "/" + cardAuthcode + "/" + amtAdd2DecimalPoint;

                        result.Response = 1;
                        result.CardNo = cardNum;
                        result.Amount = input.Amount;
                        result.ReferenceNo = referenceNo;
                        result.PrintFile = ls_path;
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = memo;
                        result.MessageText = "";
                    }
                    else {
                        result.Response = 1;
                        result.CardNo = "";
                        result.Amount = 0;
                        result.ReferenceNo = "";
                        result.PrintFile = ls_path;
                        result.OperID = input.OperID;
                        result.OperName =input.OperName;
                        result.Memo ="";
                        result.MessageText = "";
                    }
                }
                else
                {
                    // On failure, the 40-byte message at offset 44 is appended after the
                    // two-character return code.
                    string retmsg = gb.GetString(databs, 44, 40).Trim();
                    result.MessageText = "交易失败，响应信息：" + ls_ret_code + retmsg;
                } 
                #endregion
                return result;

            }
            else
            {
                commonRetParam tmpRet = new commonRetParam();
                result.Response = 0;
                // Pads to 10 characters without clamping, so an ID longer than 10 makes Space
                // throw.
                string PosID = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
                string OperID = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);
                string payMsg = string.Empty;
                switch (ls_transType)
                {
                    case "C":
                        result.TransType = TransType.Pay;
                        FrmManager_in dlg_SHQrPay = new FrmManager_in(input);
                        dlg_SHQrPay.ShowDialog();
                        tmpRet = dlg_SHQrPay.Ret;
                        payMsg = tmpRet.Msg;
                        break;
                    case "M":
                        result.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in dlg_SHQrQuery = new FrmManager_in(input);
                        dlg_SHQrQuery.ShowDialog();
                        tmpRet = dlg_SHQrQuery.Ret;
                        payMsg = tmpRet.Msg;
                        break;
                    // Cancel and Return both reach the dialog as a Return.
                    case "D":
                    case "R":
                        result.TransType = TransType.Return;
                        input.TransType = TransType.Return;
                        FrmManager_in dlg_SHQrReturn = new FrmManager_in(input);
                        dlg_SHQrReturn.ShowDialog();
                        tmpRet = dlg_SHQrReturn.Ret;
                        payMsg = tmpRet.Msg;
                        break;
                    default:
                        result.MessageText = "没有此交易类型";
                        return result;
                }

                if (tmpRet.status == "02")
                {
                    string amtAdd2DecimalPoint = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    result.Response = 1;
                    result.CardNo = "99999999999999999999";
                    result.Amount = input.Amount;
                    // The dialog path gives a fixed reference of "123456".
                    result.ReferenceNo = "123456";
                    result.OperID = input.OperID;
                    result.PrintFile = "";
                    result.OperName = input.OperName;
                    // The middle memo segment is the dialog's Msg. A later refund uses only the
                    // first segment, to pick this path again.
                    result.Memo = bankName + "/" + payMsg + "/" + amtAdd2DecimalPoint;
                    result.MessageText = "成功！";
                }
                else
                {
                    // A status other than "02" reports the dialog message and leaves Response at
                    // 0.
                    result.MessageText = tmpRet.Msg;
                }

            }
            return result;
        }

        #region 通用功能
        /// <summary>
        /// 空格字符串
        /// </summary>
        /// <param name="count">长度</param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // PadLeft throws for a negative count.
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }
        /// <summary>
        /// 获取字符串右边指定长度字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters, and shorter strings are unchanged.
            int str_index = 0;
            if (str.Length > num)
            {
                str_index = str.Length - num;
                str = str.Substring(str_index, num);
            }
            return str;
        }
        /// <summary>
        /// 拼装小票格式
        /// </summary>
        /// <param name="input"></param>
        /// <param name="strPrint"></param>
        /// <returns></returns>
        public Boolean WritePrintFiles(BankParm input, string strPrint)
        {
            // BankPrint.txt is a relative path, so it resolves against the current working
            // directory.
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }
            string strFile = "\r\n";
            // strPrint needs at least two '/' segments: [1] is printed as the voucher number and
            // [0] as the remark.
            var memoArr = strPrint.Split('/');
            strFile += "          银联签购单           \r\n";
            strFile += "------------------------------\r\n";
            strFile += "商户编号(TERMINAL NAME)：\r\n";
            // The merchant code comes from key merchantCode in section info of bankinfos327.ini in
            // the startup folder, and is empty when absent.
            strFile += "　　" + BankIniFileHelper.GetLocalSysParam("info", "merchantCode", "", Application.StartupPath + "\\bankinfos327.ini") + "\r\n";
            strFile += "操作员号(OPERATOR NO)：\r\n";
            strFile += "　　" + input.OperID + "\r\n";
            strFile += "交易类型(TRANS TYPE)：\r\n";
            // Pay and Query print as a payment, Cancel and Return as a refund, and anything else
            // as another transaction.
            if (input.TransType == TransType.Pay || input.TransType == TransType.Query)
            {
                strFile += "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                strFile += "　　退款\r\n";
            }
            else
            {
                strFile += "　　其它交易\r\n";
            }
            strFile += "交易流水号(VOUCHER NO)：\r\n";
            strFile += "　　" + memoArr[1] + "\r\n";
            strFile += "日期时间(DATE/TIME)：\r\n";
            strFile += "　　" + input.OperDate + "\r\n";
            strFile += "金额(AMOUNT)：\r\n";
            strFile += "　　" + input.Amount.ToString("0.00") + "\r\n";
            strFile += "备注(REFERENCE)：\r\n";
            strFile += "　　" + memoArr[0] + "\r\n";
            strFile += "\r\n";
            strFile += "------------------------------\r\n";

            try
            {
                FileStream fs = File.Open("BankPrint.txt", FileMode.Create);
                // The slip is written as GB2312 bytes. Any failure while opening or writing
                // returns false.
                Byte[] bytArray = System.Text.Encoding.GetEncoding("GB2312").GetBytes(strFile);
                fs.Write(bytArray, 0, bytArray.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
