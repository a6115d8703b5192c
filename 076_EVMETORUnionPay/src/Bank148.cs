/*
 * Maps the application's transaction kinds onto one native call, misposTrans, which takes a
 * fixed-width request record and fills a fixed-width reply record. Request turns TransType into a
 * one-letter code and hands it to CallMeth. CallMeth fills MIS_POS_STR, deletes the previous
 * receipt file, makes the call and reads MIS_POS_RESTR back into a BankParm. Cancels and returns
 * depend on the Memo that a successful payment writes as pay type, reference number and terminal
 * id joined by '/', so a payment's output is the input for its later reversal. A reply counts as
 * success only when RspCode trims to "00".
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    /// <summary>
    ///  捷文科技工行MIS刷卡接口KeeperClient.dll
    /// </summary>
    public class Bank148 : BankBase
    {

        /// <summary>
        /// Request record passed by reference to misposTrans. Each field is an inline char array of
        /// exactly SizeConst elements, so the order and sizes here fix the native layout and must
        /// not change. The marshaler rejects a non-null array whose length differs from SizeConst,
        /// which is why every width passed to Util.funChar matches its field's SizeConst. CallMeth
        /// sets only the fields a transaction needs, but it sets platId and operId for every
        /// transaction type.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] funcid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] transAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Multild;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;  //微信/支付宝返回的支付标识整串交易序列号流水号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;  //微信/支付宝返回的支付标识整串交易序列号流水号

            //新增
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]  //平台ID
            public char[] platId;  //平台ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]  //操作ID
            public char[] operId;  //操作ID
        };


        /// <summary>
        /// Reply record filled in place by misposTrans. CallMeth reads RspCode and RspMessage after
        /// every call. After a successful pay, cancel or return it also reads CardNo, ReferNo,
        /// TerminalId and MerchantId.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TransAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] transTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MerchantId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] YLMerchantId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] TCData;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] MerchantNameEng;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantNameChs;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalTraceNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalBatchNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] IcCardId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] BankName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TransName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
            public char[] TotalInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] Remark;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]  //53 域透传数据
            public char[] WTrace;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]  // IC数据
            public char[] AIDDAT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]  //标签
            public char[] APPLBL;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]  //应用名称
            public char[] APPNAM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]  //电子现金余额
            public char[] ElecTotal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SettleAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]  //微信/支付宝返回的支付标识整串交易序列号流水号
            public char[] QROrderNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;

            //新增
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]  //平台ID
            public char[] platId;  //平台ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]  //操作ID
            public char[] operId;  //操作ID

        };

        /// <summary>
        /// Native entry point loaded from a fixed absolute path. Both records go by ref, so the
        /// library reads the request and writes the reply in the same call. CallMeth does not read
        /// the uint result and relies on RspCode instead.
        /// </summary>
        [DllImport ( "c:\\jiewen\\KeeperClient.dll", EntryPoint = "misposTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall )]
        private static extern uint misposTrans ( ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output );

        /// <summary>
        /// Sets the interface code and display name in the BankBase fields, and clears NeedRefNo.
        /// </summary>
        public Bank148()
        {
            BankCode = "148";  //接口编码
            BankName = "捷文科技工行MIS刷卡接口(Ver3.10)"; //接口名称
            NeedRefNo = false;  //不需要参考号
        }

        /// <summary>
        /// 刷卡请求操作
        /// </summary>
        /// <param name="input">输入参数</param>
        /// <returns>输出参数</returns>
        public override BankParm Request ( BankParm input )
        {
            // Each supported TransType becomes the one-letter code that CallMeth switches on. Both
            // print kinds share "P", and CallMeth tells them apart by ReferenceNo. Any other
            // TransType gets a fresh BankParm with only MessageText set.
            switch ( input.TransType )
            {
                case TransType.Pay: //消费
                    return CallMeth ( input, "C" );
                case TransType.Cancel: //撤销
                    return CallMeth ( input, "D" );
                case TransType.Return: //退货
                    return CallMeth ( input, "R" );
                case TransType.Query: //查询
                    return CallMeth ( input, "I" );
                case TransType.SignIn: //签到
                    return CallMeth ( input, "A" );
                case TransType.PrintLast: //打印
                case TransType.PrintTheTrans: //打印指定交易
                    return CallMeth ( input, "P" );
                case TransType.Settle: //结算
                    return CallMeth ( input, "0" );
                default:
                    return new BankParm ()
                    {
                        MessageText = "没有此接口"
                    };
            }

        }


        /// <summary>
        /// 调用刷卡接口
        /// </summary>
        /// <param name="input">输入参数</param>
        /// <param name="ls_transType">接口交易类型</param>
        /// <returns>输出参数</returns>
        public BankParm CallMeth ( BankParm input, string ls_transType )
        {
            // Response starts at 0 and becomes 1 only on the "00" success branch, so every early
            // return reports failure.
            BankParm output = new BankParm ();

            output.Response = 0;

            // Receipt file written by the native side. It is deleted before each call and returned
            // in PrintFile on success, so a receipt left from an earlier transaction is not handed
            // back.
            string s_printFileName = @"c:\jiewen\ICBCPRTTKT.txt";
            MIS_POS_STR struIn = new MIS_POS_STR ();
            struIn.platId = Util.funChar ( input.PosID.Trim (), 20, ' ', false );
            struIn.operId = Util.funChar ( input.OperID.Trim (), 20, ' ', false );

            string payTypeName = string.Empty;
            // Amounts go over in minor units: 12.34 becomes 1234. Convert.ToInt32 on a decimal
            // rounds half to even, so 12.345 gives 1234 and 12.355 gives 1236. Amounts from about
            // 21474836.48 up throw OverflowException here, before the try block.
            string money = Convert.ToInt32 ( input.Amount * 100 ).ToString ();
            switch ( ls_transType )
            {
                //消费
                case "C":
                    output.TransType = TransType.Pay;
                    payTypeName = "银联";
                    // A payment sets only transType and the 12-char amount.
                    struIn.transType = "05".ToCharArray ();
                    struIn.transAmount = Util.funChar ( money, 12, '0', true );
                    break;
                //撤销或退货。根据时间差判断。
                case "D"://撤销
                case "R"://退货
                    // Cancel and return share one path. The request is built the same way for
                    // both, and whether the result is labelled Cancel or Return depends on the
                    // original date, not on whether "D" or "R" was asked for.
                    if ( input.Memo.Length > 0 )
                    {
                        // Memo is expected as pay type, reference number and terminal id, the form
                        // written after a successful payment. If the pay type matches and there
                        // are fewer than three parts, IndexOutOfRangeException is thrown outside
                        // the try block.
                        string[] strAry = input.Memo.Split ( new char[] { '/' } );
                        payTypeName = strAry[0];
                        // Only memos whose pay type is 银联, the name this method gives its own
                        // payments, can be reversed. Any other pay type returns a message naming
                        // it.
                        if ( payTypeName == "银联" )
                        {
                            DateTime nowDate = DateTime.Now.Date;
                            DateTime operDate = (input.OperDate).Date;
                            // Span counts calendar days from the original date to today. An
                            // original dated today gives 0 and is labelled Cancel. One from
                            // yesterday gives 1 and a future date gives a negative value, and both
                            // are labelled Return.
                            int Span = ( nowDate - operDate ).Days;
                            if ( Span >= 0 && Span < 1 )
                            {
                                output.TransType = TransType.Cancel;
                                struIn.transType = "04".ToCharArray ();
                                struIn.transAmount = Util.funChar ( money, 12, '0', true );
                                // The original date goes as yyyyMMdd, exactly the 8 chars
                                // TransDate holds. The memo's third part becomes TerminalId (15)
                                // and its second part becomes ReferNo (8).
                                struIn.TransDate = input.OperDate.ToString ( "yyyyMMdd" ).ToCharArray ();
                                struIn.TerminalId = Util.funChar ( strAry[2], 15, '0', true );
                                struIn.ReferNo = Util.funChar ( strAry[1], 8, '0', true );
                            }
                            else
                            {
                                // Fills the same request fields as the same-day branch, including
                                // transType "04"; only the reported TransType differs.
                                output.TransType = TransType.Return;
                                struIn.transType = "04".ToCharArray ();
                                struIn.transAmount = Util.funChar ( money, 12, '0', true );
                                struIn.TransDate = input.OperDate.ToString ( "yyyyMMdd" ).ToCharArray ();
                                struIn.TerminalId = Util.funChar ( strAry[2], 15, '0', true );
                                struIn.ReferNo = Util.funChar ( strAry[1], 8, '0', true );
                            }

                        }
                        else
                        {
                            output.MessageText = string.Format ( "[{0}]不支持退货！", payTypeName );
                            return output;
                        }

                    }
                    else
                    {
                        // An empty Memo leaves no original transaction to reverse.
                        output.MessageText = "退货信息有误，请确认!";
                        return output;
                    }
                    break;
                //查询
                case "I":
                    output.TransType = TransType.Query;
                    struIn.transType = "10".ToCharArray ();
                    break;
                //结算
                case "0":
                    output.TransType = TransType.Settle;
                    struIn.transType = "15".ToCharArray ();
                    break;
                //分两种打印，一种打印上一笔，一种打印指定交易
                case "P":
                    struIn.transType = "13".ToCharArray ();
                    // A non-empty ReferenceNo reprints that transaction, sent as an 8-char
                    // ReferNo. An empty one reprints the last transaction and leaves ReferNo
                    // unset.
                    if ( input.ReferenceNo.Length > 0 )
                    {
                        output.TransType = TransType.PrintTheTrans;
                        struIn.ReferNo = Util.funChar ( input.ReferenceNo, 8, '0', true ); ;
                    }
                    else
                    {
                        output.TransType = TransType.PrintLast;
                    }
                    break;
                //签到
                case "A":
                    // Sign-in is reported back as SignIn.
                    output.TransType = TransType.SignIn;
                    struIn.transType = "09".ToCharArray ();
                    break;
                // Request only passes codes handled above, so this branch matters only when
                // CallMeth is called directly.
                default:
                    output.MessageText = "不支持此交易类型";
                    return output;
            }


            // Starts empty; misposTrans fills it in place.
            MIS_POS_RESTR struOut = new MIS_POS_RESTR ();


            // Any exception from deleting the old receipt or from the native call, such as the
            // library being absent, ends in a failure result carrying the exception message.
            try
            {
                if ( File.Exists ( s_printFileName ) )
                {
                    File.Delete ( s_printFileName );
                }

                GLog.GetTData ( struIn, BankCode + "输入参数:" );
                misposTrans ( ref struIn, ref struOut );
                GLog.GetTData ( struOut, BankCode + "输出参数:" );
            }
            catch ( Exception ee )
            {
                GLog.WriteLog ( "银联接口异常，" + ee.Message );
                output.MessageText = "银联接口异常，" + ee.Message;
                return output;
            }
            // RspCode is two chars. Any value other than "00" is shown to the user together with
            // the trimmed RspMessage.
            string l_rspCode = new string ( struOut.RspCode ).Trim ();
            if ( l_rspCode == "00" )
            {
                // Money-moving transactions return card and reference details; the other kinds
                // only confirm success.
                if ( ls_transType == "C" || ls_transType == "D" || ls_transType == "R" )
                {
                    string card_no = new string ( struOut.CardNo ).Trim ();
                    if ( card_no.Length == 0 )
                    {
                        // With no card number in the reply, a 19-digit placeholder of nines keeps
                        // CardNo non-empty.
                        card_no = "9999999999999999999";
                    }
                    string referenceNo = new string ( struOut.ReferNo ).Trim ();
                    string eleno = new string ( struOut.TerminalId ).Trim ();
                    string ls_amount = new string ( struIn.transAmount ).Trim ();
                    output.Response = 1;
                    output.CardNo = card_no;
                    output.Amount = input.Amount;//这个用原值
                    output.ReferenceNo = new string ( struOut.ReferNo ).Trim ();
                    output.MerchantNo = new string ( struOut.MerchantId ).Trim ();
                    output.TerminalNo = eleno;
                    output.PrintFile = s_printFileName;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    // A later cancel or return splits this string at '/' and reads part 1 as
                    // ReferNo and part 2 as TerminalId, so this order must match that parsing.
                    output.Memo = payTypeName + "/" + referenceNo + "/" + eleno;  //银行卡类型/参考号/终端号
                    output.MessageText = "";
                }
                else
                {
                    // Query, settle, print and sign-in report success with the placeholder card
                    // number and a zero amount.
                    output.Response = 1;
                    output.CardNo = "9999999999999999999";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = s_printFileName;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }


            }
            else
            {
                output.Response = 0;
                output.MessageText = "返回码:" + l_rspCode + ",详细信息如下:\r\n" + new string ( struOut.RspMessage ).Trim ();
            }

            return output;
        }


    }
}
