/*
 * Drives a card and scanned-code terminal through a native BankTrans call that exchanges two
 * fixed-layout records of character arrays. Request maps each TransType to a one-letter code.
 * CallMeth first decides whether a sale goes by card ("01") or by scanned code ("02"), using a
 * selection dialog, the given PayCode or a lookup in a daily history file. It then fills the send
 * record with space-padded fields through fun and calls the native function. Reply fields are
 * turned back into trimmed strings. A successful payment, cancel or return stores a '/'-separated
 * Memo, which a later cancel or return splits to recover the original reference, terminal,
 * code-trade number, amount and payment suffix.
 */
namespace EVMETOR.UnionPay
{
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using GalriNex;
    using System.IO;
    using System.Reflection;

    public class Bank124 : BankBase
    {
        /// <summary>
        /// Identifies this terminal type and sets NeedRefNo to false.
        /// </summary>
        public Bank124()
        {
            BankCode = "124";
            BankName = "工行MISPOS支付接口V1.0.1";
            NeedRefNo = false;
        }

        //银联综合支付
        public struct MIS_POS_STR
        {
            /// <summary>
            /// Each char array is marshaled inline as SizeConst characters in declaration order, so
            /// the native side sees one fixed-layout record. Fields that CallMeth never sets keep
            /// their default null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] posid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] operid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] trans;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] amount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipsAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] old_date;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] old_reference;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] PreAuthNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] PayNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] QRCode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] QRTradeNo;
        }

        /// <summary>
        /// Reply record filled by the native call. CallMeth reads resp_code, resp_chin, reference,
        /// szDateTime, TerNo, QRTradeNo and card_no from it.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] resp_code;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] bank_code;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] card_no;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] expr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] reference;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] trace;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] amount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] resp_chin;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] QRTradeNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] UserNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] szAuthNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
            public char[] szDateTime;

        }

        /// <summary>
        /// Both records are passed by reference, and the native code writes its reply into
        /// str_output.
        /// </summary>
        [DllImport("c:\\gmc\\ICBCMIS.dll", EntryPoint = "BankTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern UInt32 BankTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        /// <summary>
        /// Maps TransType to CallMeth's one-letter code, with both print types sharing "P".
        /// Unsupported types return a result carrying only a message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {

                case TransType.Pay:
                    return this.CallMeth(input, "C");//写死支付
                case TransType.Cancel:
                    return this.CallMeth(input, "D"); //写死撤销
                case TransType.Return:
                    return this.CallMeth(input, "R"); //写死退货
                case TransType.Query:
                    return this.CallMeth(input, "I"); //写死查询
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
        /// Pads str with spaces to len and returns its characters. A longer str is not shortened,
        /// so the array is then longer than len.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, ' ').ToCharArray();
        }
        /// <summary>
        /// Response stays 0 on every early return, on an exception around the native call and on a
        /// non-"00" reply.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bpresult = new BankParm();
            MIS_POS_STR MIS_POS_Send = new MIS_POS_STR();
            MIS_POS_RESTR MIS_POS_Back = new MIS_POS_RESTR();
            string ls_Out_Info = string.Empty;
            
            bpresult.Response = 0;

            string amount = string.Empty;//金额
            string strcointype = "";//类型
            string strfenqi = "";//参数不同
            string codetype = string.Empty;
            FrmBankchoose146 frmbankchoose;
            string banknote = string.Empty;
            ///消费处理框
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                //弹出选择银联或者微信的界面 备用
                frmbankchoose = new FrmBankchoose146(ls_transType == "C");
                // With AutoFlag "2", the cashier picks card or code. No choice cancels the call.
                // Card clears PayCode, and any other choice takes the dialog's scanned code as
                // PayCode.
                frmbankchoose.ShowDialog();
                banknote = frmbankchoose.bankNo;
                string qrCode = frmbankchoose.QrCode;
                frmbankchoose.Dispose();
                if (string.IsNullOrEmpty(banknote))
                {
                    bpresult.MessageText = "收银员取消交易!";
                    return bpresult;
                }
                else if (banknote == "银行卡")
                {
                    input.PayCode = "";
                    strfenqi = "01";
                }
                else
                {
                    input.PayCode = qrCode;
                    strfenqi = "02";
                }
            }
            ///消费撤销冲正服务
            if (ls_transType == "C" || ls_transType == "M")
            {
                // An empty PayCode means card (strfenqi "01"). Otherwise the code must be one that
                // confirmPayType gives a label for, or the call stops with a message.
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    strcointype = "银联卡";
                    strfenqi = "01";
                }
                else
                {
                    strfenqi = "02";
                    strcointype = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(strcointype) || strcointype == "")
                    {
                        bpresult.MessageText = "只支持微信支付宝银联二维码！";
                        return bpresult;
                    }
                }
            }
            ///退货撤销服务
            if (ls_transType == "D" || ls_transType == "R")
            {
                // For a cancel or return, strfenqi is "01" only when the first Memo segment equals
                // the card label.
                string[] strarray = input.Memo.Split(new char[] { '/' });
                strcointype = strarray[0];

                if (strcointype == "银联卡")
                {
                    strfenqi = "01";
                }
                else
                {
                    strfenqi = "02";
                }
            }
            ///查询小票类上送卡方式
            if (ls_transType == "I" || ls_transType == "0" || ls_transType == "P" || ls_transType == "A")
            {
                // Query, settle, print and sign-in always go as card transactions.
                strfenqi = "01";
            }


            //消费&异常订单核销业务
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The history file name uses the UTC date shifted by 8 hours, so it does not
                // depend on the machine's time zone; at 17:00 UTC it already carries the next
                // day's date.
                DateTime nTime = System.DateTime.UtcNow;
                DateTime nUser = nTime.AddHours(8);
                string ls_filename = "UnionPayHistoryOrder_" + nUser.ToString("yyyy-MM-dd") + ".txt";
                string strpath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string ls_fullfilename = strpath + "\\log\\UnionPayHistoryOrder\\" + ls_filename;

                // If today's history file does not exist, the code "11" is reported as a wrong
                // barcode.
                if (File.Exists(ls_fullfilename))
                {
                    //证明存在
                    FormVerification form = new FormVerification();
                    form.ShowDialog();
                    string strstep = form.retinfo;
                    form.Dispose();
                    GLog.WriteLog("银联接口查询结果,选中:" + strstep);
                    if (string.IsNullOrEmpty(strstep))
                    {
                        bpresult.MessageText = "没有选择订单进行相应查询！";
                        return bpresult;
                    }
                    else
                    {
                        // The chosen record is '|'-separated. Segment 1 must equal the sale amount
                        // with two decimals (12.3 formats as "12.30"), segment 0 becomes Memo and
                        // segment 3 is the code type. An empty type means a card sale, and the
                        // call then stops with a refusal.
                        string[] strArray = strstep.Split('|');
                        if (input.Amount.ToString("F2") == strArray[1])
                        {
                            ls_transType = "M";
                            input.Memo = strArray[0];
                            input.PayCode = strArray[3];///微信类型
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                            if (string.IsNullOrEmpty(strArray[3]))
                            {
                                strfenqi = "01";
                                bpresult.MessageText = "刷卡不支持核销！";
                                return bpresult;
                            }
                            strfenqi = "02";
                        }
                        else
                        {
                            bpresult.MessageText = "金额不一样，无需异常订单查询！";
                            return bpresult;
                        }
                    }
                        
                }
                else
                {
                    bpresult.MessageText = "输入条码错误！";
                    return bpresult;
                }


            }

            ///*********************字符赋值********************
            string ls_posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            // Ids are trimmed and right-padded to 8 characters. One longer than 8 gives Space a
            // negative count, which throws.
            string ls_operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            MIS_POS_Send.posid = new char[8];
            MIS_POS_Send.posid = this.fun(8, ls_posid);
            MIS_POS_Send.operid = new char[8];
            MIS_POS_Send.operid = this.fun(8, ls_operid);

            string PrintFile = "c:\\gmc\\P_TackSingle.txt";

            // The suffix becomes the last Memo segment, and each value set below ends in '/' so
            // that GetLastStr(Memo, 3) can read it back, for example "01/".
            string ls_fenqi = "00";//00 普通消费   01分期消费   02 礼品卡

            string fnqdetail = "";

            switch (ls_transType)
            {
                case "C": //消费
                    bpresult.TransType = TransType.Pay;
                    // Amount goes in whole cents, padded to 12 digits: 12.34 gives "000000001234".
                    amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    MIS_POS_Send.amount = this.fun(12, amount);
                    // A card sale sends trans "05" with suffix "00/". A code sale sends "20", puts
                    // PayCode in the 100-character QRCode field and takes suffix "01/", "02/" or
                    // "03/" from the label confirmPayType returns. An unrecognised code stops the
                    // call.
                    if (strfenqi == "01")
                    {
                        ls_fenqi = "00/";
                        MIS_POS_Send.trans = this.fun(2, "05"); //刷卡消费05
                    }
                    else
                    {
                        MIS_POS_Send.trans = this.fun(2, "20");//支持行业码20
                        fnqdetail = input.PayCode;
                        MIS_POS_Send.QRCode = this.fun(100, fnqdetail.Trim() + Space(100 - fnqdetail.Trim().Length));
                        string bkltype = Util.confirmPayType(fnqdetail);
                        if (string.IsNullOrEmpty(bkltype) || bkltype == "")
                        {
                            bpresult.MessageText = "只支持微信支付宝银联二维码！";
                            return bpresult;
                        }
                        if (bkltype == "支付宝")
                        {
                            ls_fenqi = "02/";
                        }
                        if (bkltype == "微信")
                        {
                            ls_fenqi = "01/";
                        }
                        if (bkltype == "银联码")
                        {
                            ls_fenqi = "03/";
                        }//如果是扫码
                    }
                    break;
                case "D": //消费取消
                case "R": //退货
                    bpresult.TransType = TransType.Cancel;

                    DateTime dateBegin = DateTime.Now.Date;
                    DateTime dateEnd = input.OperDate.Date;
                    string date1 = dateEnd.Year.ToString() + dateEnd.Month.ToString().PadLeft(2, '0') + dateEnd.Day.ToString().PadLeft(2, '0');

                    // Counts whole days from the original operation date to today; 0 means the
                    // original sale was today.
                    int days = (dateBegin - dateEnd).Days;

                    amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    MIS_POS_Send.amount = this.fun(12, amount);

                    // Memo segments are reference, terminal, code-trade number, amount and label,
                    // followed by the suffix. For example, a Memo ending in "/01/" yields the
                    // suffix "01/".
                    string[] strArray = input.Memo.Split(new char[] { '/' });
                    ls_fenqi = GetLastStr(input.Memo, 3);
                    // Any code-payment suffix sends trans "21" with the stored code-trade number,
                    // whatever the date.
                    if (ls_fenqi == "01/" || ls_fenqi == "02/" || ls_fenqi == "03/")
                    {
                        MIS_POS_Send.trans = this.fun(2, "21");//20扫码撤销退货21
                        MIS_POS_Send.QRTradeNo = this.fun(100, strArray[2]);
                        break;

                    }
                    MIS_POS_Send.trans = this.fun(2, "04"); //日期退货，退货04。影响数据上送报文
                    // A same-day card refund must match the stored 12-digit amount, otherwise the
                    // call stops before reaching the terminal; it sends only the original
                    // reference. A refund on any other day is reported as a return and also sends
                    // the original date as yyyyMMdd plus the stored terminal number.
                    if (days >= 0 && days < 1)//POSP响应报文没有返回当前交易日期
                    {
                        if (amount != strArray[3])
                        {
                            MessageBox.Show("当天发起退货,只支持全退,请按单全退！");
                            return bpresult;
                        }
                        bpresult.TransType = TransType.Cancel;
                        MIS_POS_Send.old_reference = this.fun(8, (strArray[0]).ToString());
                        break;
                    }
                    else
                    {
                        bpresult.TransType = TransType.Return;
                        MIS_POS_Send.old_reference = this.fun(8, (strArray[0]).ToString());
                        MIS_POS_Send.old_date = this.fun(8, date1);//原始日期
                        MIS_POS_Send.TerNo = this.fun(15, (strArray[1]).ToString());
                        break;
                    }
                case "I":
                    bpresult.TransType = TransType.Query;
                    MIS_POS_Send.trans = this.fun(2, "10"); //交易查询
                    break;
                case "0":
                    bpresult.TransType = TransType.Settle;
                    MIS_POS_Send.trans = this.fun(2, "51"); //结算

                    break;
                case "P":
                    bpresult.TransType = TransType.PrintLast;
                    MIS_POS_Send.trans = this.fun(2, "13"); //重打上笔
                    // A given ReferenceNo needs at least 8 characters, since its first 8 are
                    // taken; otherwise eight zeros are sent.
                    if (input.ReferenceNo.Length > 0)
                    {
                        MIS_POS_Send.old_reference = this.fun(8, input.ReferenceNo.Substring(0, 8)); //交易参考号
                    }
                    else
                    {
                        MIS_POS_Send.old_reference = this.fun(8, "00000000"); //交易参考号
                    }
                    break;
                case "A"://签到
                    bpresult.TransType = TransType.SignIn;
                    MIS_POS_Send.trans = this.fun(2, "09");
                    break;
                default:
                    bpresult.MessageText = "没有此交易类型";
                    return bpresult;
            }

            try
            {
                // Deletes the previous receipt file before the call, so the returned PrintFile is
                // not a leftover from an earlier transaction.
                if (System.IO.File.Exists(PrintFile))//先删除
                {
                    System.IO.File.Delete(PrintFile);
                }

                uint Ret = BankTrans(ref MIS_POS_Send, ref MIS_POS_Back);
            }
            catch (Exception ex)
            {
                // An exception from the delete or the native call becomes a failed result carrying
                // the exception message.
                bpresult.MessageText = "银联接口异常:" + ex.Message;
                return bpresult;
            }

            // Each reply array becomes a string with trailing NULs and surrounding spaces removed.
            // The reference is then right-padded with '0' to 8 characters, so "1234" becomes
            // "12340000".
            string ls_info = new string(MIS_POS_Back.resp_chin).TrimEnd('\0').Trim();
            string ls_respcode = new string(MIS_POS_Back.resp_code).TrimEnd('\0').Trim();
            string reference = new string(MIS_POS_Back.reference).TrimEnd('\0').Trim().PadRight(8, '0');
            string szDateTime = new string(MIS_POS_Back.szDateTime).TrimEnd('\0').Trim();
            string strterno = new string(MIS_POS_Back.TerNo).TrimEnd('\0').Trim();
            string QRTradeNo = new string(MIS_POS_Back.QRTradeNo).TrimEnd('\0').Trim();

            GLog.WriteLog("返回信息:参数resp_code：" + ls_respcode + " 参数resp_chin：" + ls_info + " 参数reference：" + reference + " 参数szDateTime：" + szDateTime + " 参数TerNo：" + strterno + " 参数QRTradeNo：" + QRTradeNo);
            if (ls_respcode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_cardno = new string(MIS_POS_Back.card_no).TrimEnd('\0').Trim();
                    if (ls_cardno.Trim() == "")
                    {
                        // A blank card number is replaced with nineteen 9s.
                        ls_cardno = "9999999999999999999";
                    }
                    reference = new string(MIS_POS_Back.reference).TrimEnd('\0').Trim().PadRight(8, '0');
                    string strterno1 = new string(MIS_POS_Back.TerNo).TrimEnd('\0').Trim();
                    string strQRTradeNo = new string(MIS_POS_Back.QRTradeNo).TrimEnd('\0').Trim();
                    // coinType is the label matching the suffix and is stored in Memo just before
                    // it.
                    string coinType = "";
                    //获取交易类型是银联还是微信
                    if (ls_fenqi == "00/")
                    {
                        coinType = "银联卡";
                    }
                    else if (ls_fenqi == "03/")
                    {
                        coinType = "银联码";
                    }
                    else if (ls_fenqi == "02/")
                    {
                        coinType = "支付宝";
                    }
                    else if (ls_fenqi == "01/")
                    {
                        coinType = "微信";
                    }
                    // This is the Memo layout that cancel and return split again:
                    // reference/terminal/code-trade number/amount/label/suffix. It ends in '/'
                    // because the suffix does.
                    string strback = reference + "/" + strterno1 + "/" + strQRTradeNo + "/" + amount + "/" + coinType + "/" + ls_fenqi;


                    bpresult.Response = 1;
                    bpresult.CardNo = ls_cardno;
                    // The reported amount is the requested one, not a value read from the reply.
                    bpresult.Amount = input.Amount;
                    bpresult.ReferenceNo = reference;
                    bpresult.PrintFile = PrintFile;
                    bpresult.OperID = input.OperID;
                    bpresult.OperName = input.OperName;
                    bpresult.Memo = strback;
                    bpresult.MessageText = "";
                }
                else
                {
                    // Query, settle, print and sign-in report success with an empty card number,
                    // reference and memo.
                    bpresult.Response = 1;
                    bpresult.CardNo = "";
                    bpresult.Amount = 0;
                    bpresult.ReferenceNo = "";
                    bpresult.PrintFile = PrintFile;
                    bpresult.OperID = input.OperID;
                    bpresult.OperName = input.OperName;
                    bpresult.Memo = "";
                    bpresult.MessageText = "";
                }
            }
            else
            {
                // A failure keeps Response 0 and shows the response code followed by the reply
                // text.
                bpresult.MessageText = "交易失败，响应码：" + ls_respcode + ls_info;
            }
            return bpresult;
        }

        /// <summary>
        /// Returns count spaces; a negative count throws.
        /// </summary>
        protected string Space(int count)
        {
            string retStr = string.Empty.PadLeft(count, ' ');
            return retStr;
        }
        /// <summary>
        /// Returns the last num characters, or the whole string when it is not longer than num; for
        /// example ("x/01/", 3) gives "01/".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int j = 0;
            if (str.Length > num)
            {
                j = str.Length - num;
                str = str.Substring(j, num);
            }
            return str;
        }
    }
}
