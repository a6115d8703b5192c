/*
 * Drives a card and QR-code terminal through the native MisPosInterface call, marshaling
 * fixed-width ANSI structures in and out. Request maps each supported TransType to a one-letter
 * code. CallMeth fills MIS_IN in two stages: a first switch for the chooser dialog, Memo checks
 * and simple requests, then a second block that adds amounts and original-trace data. It then
 * calls the native function inside a try and turns MIS_OUT into a BankParm. A successful sale,
 * void or refund returns a Memo of "label/POS trace", which a later void or refund reads back to
 * pick the void code and the original trace.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
    public class Bank129 : BankBase
    {
        #region 数据结构
        /// <summary>
        /// Sequential layout keeps fields in declaration order to match the native structure. Each
        /// ByValTStr field is an inline char array of SizeConst bytes whose last byte holds the
        /// terminator, so at most SizeConst - 1 characters get through; TransType therefore carries
        /// a 2-character code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)] //结构体
        public struct MIS_IN
        {
            //交易类型（3字节）
            //01	消费
            //02	消费撤销
            //F0	线下扫码支付
            //F1	线下扫码支付撤销
            //51	签到
            //04	查询
            //61	重打印上一笔交易签购单
            //22	重打印指定交易流水签购单
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String TransType;
            //交易金额（13字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String TransAmount;
            //原POS流水（7字节，右对齐）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public String OldPostrace;
            //原主机流水（13字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String OldHostTrace;
            //原交易日期（5字节）MMDD
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public String OldTransDate;
            //原交易授权码（7字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public String OldAuthNo;
            //收银通交易流水号（31字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public String CashTraceNum;
            //收银通PC前台号（16字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String CashPcNum;
            //收银通收银员号（16字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String CashierNum;
            //扫码交易独有域(消费)
            //支付账户(1)	支付渠道(1-2)	占位(58)
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public String QRPay;
            //保留
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public String Reserve;
        }

        /// <summary>
        /// Output counterpart of MIS_IN; most SizeConst values are the commented byte count plus
        /// one for the terminator, e.g. RspCode is 2 bytes with SizeConst 3.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)] //结构体
        public struct MIS_OUT
        {
            //交易类型（3字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String TransType;
            //应答码（2字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String RspCode;
            //应答码说明（30字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public String RspMessage;
            //商户号（15字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String MerchantNum;
            //终端号（8字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public String TerminalNum;
            //卡号（30字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public String CardNum;
            //原交易类型（2字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String OldTranType;
            //有效期（4字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public String ExpDate;
            //批次号（6字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public String BatchNum;
            //Pos机流水号（6字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public String PosTraceNum;
            //交易日期时间
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public String TransDateTime;
            //授权码（6字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public String AuthorNum;
            //主机流水号（12字节）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String HostTrace;
            //交易金额12
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String TransAmount;
            //卡余额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String CardHoldAmount;
            //离线标志（1字节）	1联机交易0离线交易
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public String OfflineFlag;
            //扫码交易独有域(消费返回)
            //支付账户(1)	支付渠道(1-2)	占位(58)
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public String QrType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public String Reserve;
        }
        #endregion

        #region 用到的dll：KeeperClient.dll
        /// <summary>
        /// Both structures go by ref, so the native side reads MIS_IN and fills MIS_OUT in place;
        /// CallMeth decides the outcome from RspCode, not from the Int32 result.
        /// </summary>
        [DllImport(@"Talent\KeeperClient.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "MisPosInterface", CharSet = CharSet.Ansi)]
        extern static private Int32 MisPosInterface(ref MIS_IN str_in, ref MIS_OUT str_out);
        #endregion

        public Bank129()
        {
            this.BankCode = "129";
            this.BankName = "安徽农村商业银行MIS";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// PrintLast and PrintTheTrans share code "P"; CallMeth tells them apart by
        /// input.TransType.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: //消费
                    {
                        return CallMeth(input, "C");
                    }
                case TransType.Cancel: //取消
                    {
                        return CallMeth(input, "D");
                    }
                case TransType.Return: //退款
                    {
                        return CallMeth(input, "R");
                    }
                case TransType.Query: //查询
                    {
                        return CallMeth(input, "Q");
                    }
                case TransType.SignIn: //签到
                    {
                        return CallMeth(input, "I");
                    }

                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    {
                        return CallMeth(input, "P");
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
        /// Response becomes 1 only when RspCode is "00" or when the terminal reports failure and
        /// sets it to 0. Early returns for a cancelled chooser, a bad Memo or an unknown code carry
        /// only a message.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            string printFile = Application.StartupPath + @"\xyprint.txt";
            BankParm reData = new BankParm();
            MIS_IN inMisPos = new MIS_IN();
            string bankNo = "";
            // Created only for "C"; every later "C" path disposes it, and QRPay reads its QrCode
            // before disposal.
            FrmBankchoose129 ffrm = null;
            switch (ls_transType)
            {
                case "C":
                    {
                        ffrm = new FrmBankchoose129();
                        ffrm.ShowDialog();
                        bankNo = ffrm.bankNo;
                        // A null or empty bankNo means the chooser closed without a selection, so
                        // the terminal is never called.
                        if (string.IsNullOrEmpty(bankNo))
                        {
                            ffrm.Dispose();
                            reData.MessageText = "收银员取消交易";
                            return reData;
                        }


                        break;
                    }
                case "D":
                    {
                        // D and R only check here that Memo has at least two '/'-separated parts;
                        // their fields are built after this switch. E.g. "abc" is rejected and
                        // "x/000123" passes.
                        if (input.Memo.Length > 0)
                        {
                            string[] memoParts = input.Memo.Split('/');
                            if (memoParts.Length <= 1)
                            {

                                reData.Response = 0;
                                reData.MessageText = "Memo信息有误";
                                return reData;
                            }

                        }
                        else
                        {
                            reData.Response = 0;
                            reData.MessageText = "Memo信息有误";
                            return reData;
                        }
                        break;
                    }
                case "R":
                    {
                        if (input.Memo.Length > 0)
                        {
                            string[] memoParts = input.Memo.Split('/');
                            if (memoParts.Length <= 1)
                            {

                                reData.Response = 0;
                                reData.MessageText = "Memo信息有误";
                                return reData;
                            }

                        }
                        else
                        {
                            reData.Response = 0;
                            reData.MessageText = "Memo信息有误";
                            return reData;
                        }
                        break;
                    }
                case "Q":
                    {
                        // Query ("04") and sign-in ("51") send only the type code and the two IDs;
                        // no amount is set.
                        inMisPos.TransType = Util.fun(3, "04", ' ', true);
                        inMisPos.CashPcNum = Util.fun(16, input.PosID, ' ', false);
                        inMisPos.CashierNum = Util.fun(16, input.OperID, ' ', false);
                        reData.TransType = TransType.Query;
                        break;
                    }
                case "I":
                    {
                        inMisPos.TransType = Util.fun(3, "51", ' ', true);
                        inMisPos.CashPcNum = Util.fun(16, input.PosID, ' ', false);
                        inMisPos.CashierNum = Util.fun(16, input.OperID, ' ', false);
                        reData.TransType = TransType.SignIn;
                        break;
                    }

                case "P":
                    {
                        // Reprint sends "61" (reprint the last receipt), or "22" for a specific
                        // transaction. When a ReferenceNo is given it goes into OldPostrace,
                        // left-padded with zeros to 7.
                        inMisPos.TransType = Util.fun(3, "61", ' ', false);
                        inMisPos.CashPcNum = Util.fun(16, input.PosID, ' ', false);
                        inMisPos.CashierNum = Util.fun(16, input.OperID, ' ', false);
                        // PrintLast with a ReferenceNo still sends "61" but carries the trace in
                        // OldPostrace; only PrintTheTrans switches to "22".
                        if (input.ReferenceNo.Length > 0)
                        {
                            inMisPos.OldPostrace = Util.fun(7, input.ReferenceNo, '0', true);
                            if (input.TransType == TransType.PrintTheTrans)
                                inMisPos.TransType = Util.fun(3, "22", ' ', false);
                        }
                        else
                        {
                            inMisPos.OldPostrace = Util.fun(7, "", ' ', true);
                        }

                        reData.TransType = input.TransType;
                        break;
                    }
                default:
                    {
                        reData.MessageText = "没有此交易类型";
                        return reData;
                    }

            }
            // Second stage for C, D and R: adds the terminal code and amount, which the first
            // switch left unset for these codes.
            if (ls_transType == "C")
            {
                // bankNo "0" is a card sale ("01"), and "1" to "3" are QR sales ("F0") with the
                // scanned code in QRPay. Any other value aborts before the terminal is called.
                if (bankNo == "0") //银联
                {
                    inMisPos.TransType = Util.fun(3, "01", ' ', true);


                }
                else if (bankNo == "1" || bankNo == "2"|| bankNo == "3") //微信 支付宝 QQ
                {
                    inMisPos.TransType = Util.fun(3, "F0", ' ', true);
                    inMisPos.QRPay = Util.fun(61, ffrm.QrCode, ' ', false);
                }
                else
                {
                    ffrm.Dispose();
                    reData.MessageText = "未知交易方式";
                    return reData;
                }
                ffrm.Dispose();

                // Amount in cents, e.g. 12.34 becomes "1234", sized by Util.fun to the 13-byte
                // field with '0' as the fill.
                int money = Convert.ToInt32(input.Amount * 100);
                inMisPos.TransAmount = Util.fun(13, money.ToString(), '0', true);  //12
                inMisPos.CashPcNum = Util.fun(16, input.PosID, ' ', false);
                inMisPos.CashierNum = Util.fun(16, input.OperID, ' ', false);
                reData.TransType = TransType.Pay;
            }
            else if (ls_transType == "D")
            {
                // memoParts[0] is the label from a successful sale's Memo. The card label selects
                // the card void "02", and anything else selects the QR void "F1". memoParts[1],
                // the sale's POS trace, goes into OldPostrace. D and R build identical requests.
                string[] memoParts = input.Memo.Split('/');
                if (memoParts[0] == "银联")
                    inMisPos.TransType = Util.fun(3, "02", ' ', true);
                else
                    inMisPos.TransType = Util.fun(3, "F1", ' ', true);
                int money = Convert.ToInt32(input.Amount * 100);
                inMisPos.TransAmount = Util.fun(13, money.ToString(), '0', true);  //12
                inMisPos.OldPostrace = Util.fun(7, memoParts[1], ' ', true);
                inMisPos.CashPcNum = Util.fun(16, input.PosID, ' ', false);
                inMisPos.CashierNum = Util.fun(16, input.OperID, ' ', false);
                reData.TransType = TransType.Cancel;
            }
            else if (ls_transType == "R")
            {
                string[] memoParts = input.Memo.Split('/');
                if (memoParts[0] == "银联")
                    inMisPos.TransType = Util.fun(3, "02", ' ', true);
                else
                    inMisPos.TransType = Util.fun(3, "F1", ' ', true);
                int money = Convert.ToInt32(input.Amount * 100);
                inMisPos.TransAmount = Util.fun(13, money.ToString(), '0', true);  //12
                inMisPos.OldPostrace = Util.fun(7, memoParts[1], ' ', true);
                inMisPos.CashPcNum = Util.fun(16, input.PosID, ' ', false);
                inMisPos.CashierNum = Util.fun(16, input.OperID, ' ', false);
                reData.TransType = TransType.Cancel;
            }

            MIS_OUT outMisPos = new MIS_OUT();

            try
            {
                // Removes the previous xyprint.txt before the call; on success PrintFile returns
                // this path.
                if (File.Exists(printFile))
                {
                    File.Delete(printFile);
                }
                // Logs both structures around the native call. An exception from loading or
                // calling the DLL ends in the catch with a prefixed message and Response not set.
                GLog.GetTData<MIS_IN>(inMisPos, "传入数据:");

                MisPosInterface(ref inMisPos, ref outMisPos);

                GLog.GetTData<MIS_OUT>(outMisPos, "传出数据:");
            }
            catch (Exception ex)
            {
                GLog.WriteLog("银联接口异常，" + ex.Message);
                reData.MessageText = "银联接口异常，" + ex.Message;
                return reData;
            }

            // Native strings can carry trailing NUL characters, so every field is trimmed of
            // (char)0 before use; "00" means success.
            string ls_ResCode = outMisPos.RspCode.Trim((char)0);

            if (ls_ResCode.Trim() == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {

                    // An empty card number becomes a 19-nine placeholder, and one of 20 or more
                    // characters keeps its first 20, e.g. 25 digits become the first 20.
                    string ls_AcctNo = outMisPos.CardNum.Trim((char)0);
                    if (ls_AcctNo.Trim().Length == 0)
                    { ls_AcctNo = "9999999999999999999"; }
                    if (ls_AcctNo.Trim().Length >= 20)
                    {
                        ls_AcctNo = ls_AcctNo.Trim().Substring(0, 20);
                    }
                    string ls_Amount = outMisPos.TransAmount.Trim((char)0);
                    string ls_RefNum = outMisPos.HostTrace.Trim((char)0);
                    string ipostraceno = outMisPos.PosTraceNum.Trim((char)0);
                    string qrinfo = outMisPos.QrType.Trim((char)0);
                    // An empty QrType (bank card) sets qrinfo to "银联".
                    // A non-empty QrType outside "1" to "3" leaves qrinfo as the raw code, and payway and
                    // payname are left unset. The Memo then starts with that raw code. A later
                    // void treats it as a QR payment because it isn't "银联".
                    switch (qrinfo)
                    {
                        case "":
                            qrinfo = "银联";
                            break;
                        case "1":
                            qrinfo = "微信";
                            reData.payway = UnionPayType.YL3;
                            reData.payname = "银联|微信";
                            break;
                        case "2":
                            qrinfo = "支付宝";
                            reData.payway = UnionPayType.YL2;
                            reData.payname = "银联|支付宝";
                            break;
                        case "3":
                            {
                                qrinfo = "银联";
                                reData.payway = UnionPayType.YL1;
                                reData.payname = "银联|银联";
                                break;
                            }
                    }
                    // Memo is "label/POS trace", e.g. a card sale with trace 000123 stores the
                    // card label plus "/000123", which a later D or R splits back apart.
                    string memo = qrinfo + "/" + ipostraceno.Trim();
                    reData.Response = 1;
                    reData.CardNo = ls_AcctNo.Trim();
                    reData.TerminalNo = outMisPos.TerminalNum.Trim((char)0);
                    reData.MerchantNo = outMisPos.MerchantNum.Trim((char)0);
                    // TransAmount is in cents: "000000001234" becomes 12.34, rounded to two places
                    // away from zero.
                    reData.Amount = Math.Round(Convert.ToDecimal(ls_Amount.Trim()) / 100, 2, MidpointRounding.AwayFromZero);
                    reData.ReferenceNo = ls_RefNum.Trim();
                    reData.OperDate = input.OperDate;
                    reData.FlowNo = input.FlowNo;
                    reData.PrintFile = printFile;
                    reData.OperID = input.OperID;
                    reData.OperName = input.OperName;
                    reData.Memo = memo;
                    reData.MessageText = "";
                }
                else
                {

                    // Query, sign-in and reprint succeed with a placeholder card number and zero
                    // amount.
                    reData.Response = 1;
                    reData.CardNo = "9999999999999999999";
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
                reData.Response = 0;

                // The failure message is the terminal's RspMessage with NULs and surrounding
                // spaces removed.
                reData.MessageText = outMisPos.RspMessage.Trim((char)0).Trim();
            }

            return reData;

        }


    } //BankPos
}
