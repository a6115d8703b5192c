/*
 * Runs bank code 429 transactions on one of two paths. Request maps the TransType to a one-letter
 * code, and CallMeth then picks the path. Sales with a scanned code, queries of a picked history
 * order, and cancels or refunds not marked as card reversals go through the FrmManager_in dialog.
 * Card sales and reversals, plus query, settlement, reprint and sign-in, build a fixed-width
 * MIS_POS_STR request and call BankTrans in GsbMisPos.dll. Either path writes '/'-separated fields
 * into Memo, and a later cancel or refund of that sale splits them again.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 甘肃银行MISPOS接口
    /// </summary>
    public class Bank429 : BankBase
    {
        public Bank429()
        {
            BankCode = "429";
            BankName = "甘肃银行MISPOS(Ver1.0.5)";
            NeedRefNo = false;//不需要参考号 
        }

        /// <summary>
        /// This is a native entry point at a fixed path, called with ANSI strings and the stdcall
        /// convention. The request is one fixed-width string, and the reply is written into a
        /// StringBuilder sized by the caller.
        /// </summary>
        [DllImport(@"c:\gmc\GsbMisPos.dll", EntryPoint = "BankTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Each TransType maps to CallMeth's one-letter code. Both print types share "P", and
        /// settlement uses "0".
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
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Chooses between the dialog path and the native DLL path, then fills result. The input
        /// object may be changed in place (PayCode, Memo, TransType) before the method returns.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();

            result.Response = 0;
            // ls_tran is the pay-type label that becomes the first Memo field. It starts as bank
            // card and can be changed by the memo check, confirmPayType or the DLL reply.
            string ls_tran = "银联卡";
            // This stays empty on the dialog path, so PrintFile is empty there; only the DLL path
            // sets the receipt file name.
            string fileName = "";
            string bankNo = "银联卡";

            // An empty choice cancels, and the bank-card choice clears PayCode so the sale later
            // reaches the DLL path. Any other choice takes the scanned QrCode. Both values are
            // read before Dispose.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 BankChoose = new FrmBankchoose146(ls_transType == "C");
                BankChoose.ShowDialog();
                bankNo = BankChoose.bankNo;
                string qrCode = BankChoose.QrCode;
                BankChoose.Dispose();
                if (string.IsNullOrEmpty(bankNo))
                {
                    result.MessageText = "收银员取消交易!";
                    return result;
                }

                else if (bankNo == "银行卡")
                {
                    bankNo = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = qrCode;
                }

            }

            // A card sale from the DLL path stores a Memo starting with 银联卡支付. A cancel or refund
            // of such a sale is tagged 银联卡退货 here, which keeps it off the dialog path below.
            if (input.Memo.Contains("银联卡"))
            {
                if (ls_transType == "D" || ls_transType == "R")
                {
                    ls_tran = "银联卡退货";
                }
            }

            if (input.PayCode == "11" && ls_transType == "C")//11条码暂时主要用于银联核销或者查询，这儿就不抽象
            {
                // The history file is named by the date at UTC plus eight hours, in the executing
                // assembly's log\UnionPayHistoryOrder folder.
                DateTime nowDate = DateTime.UtcNow.AddHours(8);

                #region 默认推荐逻辑
                string historyFileName = $"UnionPayHistoryOrder_{nowDate.ToString("yyyy-MM-dd")}.txt";
                //文件路径
                string Folder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string log = Folder + "\\log\\UnionPayHistoryOrder\\" + historyFileName;

                //如果文件存在，读取内容
                if (File.Exists(log))
                {
                    FormVerification formVerification = new FormVerification();
                    formVerification.ShowDialog();
                    string retinfo = formVerification.retinfo;
                    formVerification.Dispose();

                    GLog.WriteLog($"银联接口查询结果,选中:{retinfo}");
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        result.MessageText = "没有选择订单进行相应查询！";
                        return result;
                    }

                    // The fields are pipe-separated: 0 is the order number, 1 the amount, 3 the
                    // pay code. For an amount of 25.5, field 1 must be "25.50". Fewer than two
                    // fields throws on the comparison, and fewer than four throws once the amounts
                    // match.
                    string[] retinfoTemp = retinfo.Split('|');
                    if (input.Amount.ToString("F2") == retinfoTemp[1])//金额对应的话，查询接口订单
                    {

                        ls_transType = "M";
                        input.Memo = retinfoTemp[0];
                        input.PayCode = retinfoTemp[3];
                        GLog.WriteLog($"银联接口查询结果,接口订单号{input.Memo}");
                    }
                    else
                    {
                        result.MessageText = "金额不一样，无需异常订单查询！";
                        return result;

                    }
                }
                else
                {
                    // Without today's history file, the "11" code is rejected as a wrong barcode.
                    result.MessageText = "输入条码错误！";
                    return result;
                }
                #endregion
            }

            if ((ls_transType == "C" || ls_transType == "M") )
            {
                // An empty code means a card sale, which keeps ls_tran as bank card and goes on to
                // the DLL. Any other code must be recognised by confirmPayType.
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ls_tran = "银联卡";
                }
                else
                {
                    ls_tran = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(ls_tran) || ls_tran == "")
                    {
                        result.MessageText = "只支持微信支付宝银联数币二维码！";
                        return result;
                    }
                }
            }


            // Takes the dialog path for a sale with a code, and for cancel, refund or query unless
            // the memo check tagged it as a card reversal. Everything else falls through to the
            // DLL. Query "I", settlement, reprint and sign-in never match here.
            if ((!string.IsNullOrEmpty(input.PayCode) && ls_transType == "C") || (ls_tran != "银联卡退货" && (ls_transType == "D" || ls_transType == "R" || ls_transType == "M")))
            {
                commonRetParam res = new commonRetParam();

                result.Response = 0;

                switch (ls_transType)
                {
                    case "C":
                        {
                            result.TransType = TransType.Pay;
                            FrmManager_in manager_in = new FrmManager_in(input);
                            manager_in.ShowDialog();
                            res = manager_in.Ret;
                            manager_in.Dispose();
                            break;
                        }
                    case "D":
                    case "R":
                        {
                            result.TransType = TransType.Return;
                            // A QR reversal needs at least three '/' parts, as the success branch
                            // below writes them: pay type, order number and amount times 100. The
                            // order number is put into orderNo_SX after the dialog, so it flows
                            // into ReferenceNo and Memo.
                            string[] memoArr = input.Memo.Split('/');
                            string OrderNo = string.Empty;
                            if (memoArr.Length >= 3)
                            {
                                ls_tran = memoArr[0];
                                OrderNo = memoArr[1];

                                input.TransType = TransType.Return;

                                FrmManager_in manager_in = new FrmManager_in(input);
                                manager_in.ShowDialog();
                                res = manager_in.Ret;
                                manager_in.Dispose();
                                res.orderNo_SX = OrderNo;
                            }
                            else
                            {
                                result.MessageText = "退款信息有误!";
                                return result;
                            }

                            break;
                        }
                    case "M":
                        {
                            result.TransType = TransType.Query;
                            input.TransType = TransType.Query;

                            FrmManager_in manager_in = new FrmManager_in(input);
                            manager_in.ShowDialog();
                            res = manager_in.Ret;
                            manager_in.Dispose();

                            break;
                        }

                    default:
                        {
                            result.MessageText = "没有此交易类型";
                            return result;
                        }
                }
                // On status "02", Memo becomes type/order/amount times 100, so 12.34 ends in
                // "/1234", the layout a QR refund splits above. Pay and query report payment
                // success; reversals report refund success.
                if (res.status == "02")
                {
                    string s_money = SISString.TryStr(SISString.TryInt(input.Amount * 100));
                    result.Response = 1;
                    result.CardNo = "99999999999999999999";
                    result.Amount = input.Amount;
                    result.ReferenceNo = string.IsNullOrEmpty(res.orderNo_SX) ? string.Empty : res.orderNo_SX;
                    result.OperID = input.OperID;
                    result.PrintFile = fileName;
                    result.OperName = input.OperName;
                    result.Memo = ls_tran + "/" + res.orderNo_SX + "/" + s_money;
                    result.MessageText = (result.TransType == TransType.Pay || result.TransType == TransType.Query) ? "付款成功！" : "退款成功！";
                }
                else
                {
                    result.MessageText = res.Msg;
                }

                return result;
            }

            MIS_POS_STR posItem = new MIS_POS_STR();
            string billMoney1 = string.Empty;
            result.Response = 0;
            // Pads each ID with spaces to exactly eight characters. An ID longer than eight makes
            // the count negative, and PadLeft throws ArgumentOutOfRangeException.
            string posID1 = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string operID1 = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string temStr = "";
            // The lrc field gets three random digits. Next(9) yields 0 to 8, so the digit 9 never
            // appears.
            Random random = new Random();
            while (temStr.Length < 3)
            {
                temStr += random.Next(9).ToString();
            }

            posItem.lrc = temStr.ToString();
            posItem.posid = posID1;
            posItem.operid = operID1;
            // The receipt file has a fixed path and is returned as PrintFile for every DLL-path
            // result.
            fileName = @"c:\gmc\P_TackSingle.txt";
            string str = Util.Space(1024);
            // The reply buffer is sized with 1024 spaces, giving the native call that much room to
            // write into.
            StringBuilder ls_str_out = new StringBuilder(Space(1024));
            // Every field starts as blanks of its documented width, so the joined request keeps
            // fixed offsets even for fields a transaction leaves unset. payCode and extend stay
            // blank on this path.
            posItem.amount = Space(12);
            posItem.old_date = Space(8);
            posItem.old_reference = Space(12);
            posItem.old_trace = Space(6);
            posItem.payCode = Space(50);
            posItem.extend = Space(100);
            switch (ls_transType)
            {
                case "C":                    
                    {
                        result.TransType = TransType.Pay;
                        // The amount is sent in fen, zero-padded to 12 digits: 12.34 becomes
                        // 000000001234.
                        int fen = Convert.ToInt32(input.Amount * 100);
                        billMoney1 = fen.ToString().PadLeft(12, '0');
                        posItem.amount = billMoney1;
                        posItem.trans = "00";
                        break;
                    }
                case "D":
                case "R":
                    {
                        result.TransType = TransType.Cancel;
                        DateTime nowTime = DateTime.Now;
                        DateTime nowDate = nowTime.Date;
                        DateTime oldDate = input.OperDate.Date;
                        string ymdDate = oldDate.Year.ToString() + oldDate.Month.ToString().PadLeft(2, '0') + oldDate.Day.ToString().PadLeft(2, '0');
                        // The number of whole days from the original sale date to today picks the
                        // reversal type. Same day (0) sends trans 01 with Memo part 1 as
                        // old_trace. Any other difference, including a negative one, sends trans
                        // 02 with part 2 as old_reference and the date as yyyyMMdd. A sale from
                        // yesterday gives 1 and is sent as a refund.
                        TimeSpan sp = nowDate - oldDate;
                        int dd = sp.Days;
                        string[] memoArr = input.Memo.Split('/');
                        if (dd >= 0 && dd < 1)
                        {
                            result.TransType = TransType.Cancel;//不能搞错类型呀 202207修改
                            int fen = Convert.ToInt32(input.Amount * 100);
                            billMoney1 = fen.ToString().PadLeft(12, '0');
                            posItem.amount = billMoney1;
                            posItem.trans = "01";
                            posItem.old_trace = memoArr[1].ToString();
                            break;
                        }

                        result.TransType = TransType.Return;
                        int fen11 = Convert.ToInt32(input.Amount * 100);
                        billMoney1 = fen11.ToString().PadLeft(12, '0');
                        posItem.amount = billMoney1;
                        posItem.trans = "02";
                        posItem.old_reference = memoArr[2].ToString();
                        posItem.old_date = ymdDate;
                        break;
                    }
                case "I":
                    {
                        result.TransType = TransType.Query;
                        posItem.trans = "03";
                        break;
                    }
                case "0":
                    {
                        result.TransType = TransType.Settle;
                        posItem.trans = "06";
                        break;
                    }
                case "P":
                    {
                        result.TransType = TransType.PrintLast;
                        posItem.trans = "04";
                        // Reprint sends ReferenceNo zero-padded to six digits, so "123" becomes
                        // "000123".
                        posItem.old_trace = input.ReferenceNo.ToString().PadLeft(6, '0');
                        break;
                    }
                case "A":
                    {
                        result.TransType = TransType.SignIn;
                        posItem.trans = "05";
                        break;
                    }
                default:
                    {
                        result.MessageText = "没有此交易类型";
                        return result;
                    }
            }


            // The fields are joined in the struct's order: 8+8+2+12+8+12+6+50+100+3 = 209
            // characters when every field holds its width.
            string IN_PARM =
                                posItem.posid +
                                posItem.operid +
                                posItem.trans +
                                posItem.amount +
                                posItem.old_date +
                                posItem.old_reference +
                                posItem.old_trace +
                                posItem.payCode +
                                posItem.extend +
                                posItem.lrc;

            try
            {
                str = "";
                // Any receipt file from an earlier call is removed before BankTrans runs, so a
                // file left afterwards belongs to this transaction.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                GLog.WriteLog("429传入参数：" + IN_PARM);
                BankTrans(IN_PARM, ls_str_out);
                GLog.WriteLog("429传出参数：" + ls_str_out.ToString().Trim());
                
            }
            catch (Exception ex)
            {
                throw ex;
            }

            str = ls_str_out.ToString();
            GLog.WriteLog(str.ToString());
            // A reply of only blanks counts as failure. Otherwise the first two characters are the
            // return code, and "00" means success.
            if (str.Trim().Length < 1)
            {
                result.MessageText = "返回的长度为0";
                return result;
            }
            string ret_code = str.Substring(0, 2);
            Encoding encoding = Encoding.GetEncoding("GB2312");
            // Fields are cut by byte offset from the GB2312 bytes, where Chinese characters take
            // two bytes: card 2–21, reference 30–35, batch 112–123 and error text 124–163.
            byte[] GetByte = encoding.GetBytes(str);
            if (ret_code == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string card_no = "";
                    string refNo = "";
                    string batchNo = "";

                    // A blank card field falls back to a fixed 19-digit card number.
                    card_no = encoding.GetString(GetByte, 2, 20).Trim().Replace(" ", "");
                    if (card_no.Length == 0)
                    {
                        card_no = "9999999999999999999";
                    }
                    refNo = encoding.GetString(GetByte, 30, 6).Trim().Replace(" ", "");
                    batchNo = encoding.GetString(GetByte, 112, 12).Trim().Replace(" ", "");
                    if (ls_transType == "C")
                    {
                        ls_tran = "银联卡支付";
                    }
                    else
                    {
                        ls_tran = "银联卡退货";
                    }
                    // Card results store label/reference/batch in Memo. A later same-day cancel
                    // reads part 1 as old_trace, and a refund reads part 2 as old_reference.
                    string Memo = ls_tran + "/" + refNo + "/" + batchNo;
                    result.Response = 1;
                    result.CardNo = card_no;
                    result.Amount = input.Amount;
                    result.ReferenceNo = refNo;
                    result.PrintFile = fileName;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = Memo;
                    result.MessageText = "";
                }
                else
                {
                    // Query, settlement, reprint and sign-in report success with empty card data
                    // and a zero amount; only PrintFile points at the receipt file.
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = fileName;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                }
            }
            else
            {
                result.Response = 0;
                // The failure text comes from bytes 124 to 163 with spaces removed, and is joined
                // to the return code.
                string retmsg = encoding.GetString(GetByte, 124, 40).Trim().Replace(" ", "");
                result.MessageText = "交易失败，返回码:" + ret_code + retmsg;
            }
            return result;
        }

        /// <summary>
        /// Returns the last num characters, or str unchanged when it is not longer. For example,
        /// ("1234567", 3) gives "567".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int pos = 0;
            if (str.Length > num)
            {
                pos = str.Length - num;
                str = str.Substring(pos, num);
            }
            return str;
        }

        /// <summary>
        /// Returns a string of count spaces. A negative count throws ArgumentOutOfRangeException
        /// from PadLeft.
        /// </summary>
        protected string Space(int count)
        {
            string temp = string.Empty.PadLeft(count, ' ');
            return temp;
        }

        /// <summary>
        /// 长连接接口参数 C#结构体形式
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// 终端号 -- 长度8
            /// </summary>
            public String posid;

            /// <summary>
            /// 操作员号(收银员号)-- 长度8
            /// </summary>
            public String operid;
            /// <summary>
            /// 交易类型 -- 长度2
            /// </summary>
            public String trans;
            /// <summary>
            /// 交易金额 -- 长度12
            /// </summary>
            public String amount;
            /// <summary>
            /// 原交易日期 -- 长度8
            /// </summary>
            public String old_date;
            /// <summary>
            /// 原交易系统参考号(退货时上送) -- 长度12
            /// </summary>
            public String old_reference;
            /// <summary>
            /// 原交易流水号(退货银行卡上送) -- 长度6
            /// </summary>
            public String old_trace;
            /// <summary>
            /// 二维码条码 -- 长度50
            /// </summary>
            public string payCode;

            /// <summary>
            /// 预留字段 -- 长度100
            /// </summary>
            public String extend;

            /// <summary>                                                
            /// lrc校验值 -- 长度3                                       
            /// </summary> 
            public String lrc;
        }
    }

}
