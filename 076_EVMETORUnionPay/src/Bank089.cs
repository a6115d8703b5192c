/*
 * Drives a bank card terminal through the native BankTrans entry point of MisPos.dll. Request
 * turns the caller's TransType into a one-letter code and hands it to CallMeth. CallMeth fills the
 * fixed-width MIS_POS_STR fields, joins them into one request string, calls the DLL and reads the
 * reply by byte offsets under GB2312. A successful pay, cancel or return packs the reply's trace,
 * reference and print numbers into Memo as slash-separated text, and a later cancel or return
 * splits that same Memo to find the original transaction. Each call that reaches the DLL first
 * removes the receipt file and then overwrites returnbank.txt with the raw reply.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;//文件处理

namespace EVMETOR.UnionPay
{
    public class Bank089 : BankBase
    {
        /// <summary>
        /// Holds the request fields as strings. CallMeth concatenates them in declaration order, so
        /// each field must already be exactly its documented width, or every later field lands at
        /// the wrong position in the request.
        /// </summary>
        public struct MIS_POS_STR
        {
            /**< POS SN 8 BYTE,终端序列号,左对齐，后面填空格 */
            public string posid;
            /**< 操作员 8 BYTE ,左对齐，后面填空格*/
            public string operid;
            /**< 2 BYTE 交易类型 */
            public string trans;
            /**<12 BYTE 金额，以分为单位，左补0*/
            public string amount;
            /**< 8 BYTE 原交易日期，　如20050624 ( 消费撤销、手工消费撤销时此项必填 )  左对齐，后面填空格*/
            public string old_date;
            /**< 12 BYTE 原交易的交易参考号,左对齐，后面填空格( 消费撤销、查询原交易时,此项必填 ,分期付款查询原交易时也必填) */
            public string old_reference;
            /**< 6 BYTE 原始交易流水, 左对齐，后面填空格( 消费撤销时, 此项必填 ) */
            public string old_trace;
            /**< 6 BYTE 批次号,左对齐，后面填空格( 消费撤销时, 此项必填 ) */
            public string old_batch;
            /**< 6 BYTE 授权码, 左对齐，后面填空格( 消费撤销、手工消费撤销、手工消费连续撤销时,此字段必填 ) */
            public string old_auth;
            /**< 8 BYTE 原交易终端号,左对齐，后面填空格( 消费撤销、手工消费撤销、手工消费连续撤销时,此字段必填 ) */
            public string old_terno;
            /**< 2 BYTE 分期数．如01表示1期分期付款；03表示3期分期付款，以此类推;左对齐，后面填空格 */
            public string szFenqiNum;
            /**< 2 BYTE 中间返回的服务器的返回信息,进行手工冲正时必须用此参数。
                  发起交易时必须为空格，交易成功后用此值填空传入*/
            public string szServiceNum;
            /**< 12 BYTE 商品编号用于分期付款申请.不填前后均可。但进行冲正或查询时，如果大于0不等于空格，必须与原交易一致。* */
            public string szGoodsNo;
            /**< 37BYTE 刷卡交易时的二磁道数据。左对齐，后面填空格 *
                 *手工输入卡号时左对齐以'='分隔卡号和有效期,后面填空格 */
            public string trk2;
            /**< 104 BYTE 刷卡交易时的三磁道数据。左对齐，后面填空格* */
            public string trk3;
            /**< 3 BYTE 交易序号，不固定，只是用来区别pos交易的*/
            public string lrc;
            /**20BYTE 和前端系统标识的唯一订单号。在参考手册4.5说明*/
            public string szOrderTrace;
            /**< 50 BYTE 优惠类型 */
            public string szPrefer;
            /** 300 BYTE 预约推送交易扩展项及优惠类型 */
            public string szRsv;
        }
        
        /// <summary>
        /// The DLL is loaded from a fixed absolute path and strings are marshalled as ANSI. The
        /// StringBuilder is the output buffer that the native side fills with the reply.
        /// </summary>
        [DllImport("c:\\gmc\\MisPos.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);

        public Bank089()
        {
            this.BankCode = "089";
            this.BankName = "LANDICCBMISPOS(Ver1.5.4)II";
        }

        /// <summary>
        /// Maps each supported TransType to the single-letter code that CallMeth switches on.
        /// PrintLast and PrintTheTrans share "P", and any other type returns a BankParm carrying
        /// only an error message, without touching the terminal.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:      //消费
                    return CallMeth(input, "C");
                case TransType.Cancel:      //消费撤消
                    return CallMeth(input, "D");
                case TransType.Return:      //退货
                    return CallMeth(input, "R");
                case TransType.Query:      //查询
                    return CallMeth(input, "I");
                case TransType.SignIn:      //签到
                    return CallMeth(input, "A");
                case TransType.PrintLast://补打印上一笔,
                case TransType.PrintTheTrans://打印某笔
                    return CallMeth(input, "P");
                case TransType.Settle:      //签退结算
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// Builds, sends and parses one terminal transaction. return_result starts with Response 0
        /// and only reaches 1 when the reply code is "00", so every early return reports failure
        /// through MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm return_result = new BankParm();
            MIS_POS_STR MIS_POS_STR = new MIS_POS_STR();
            return_result.Response = 0;
            string ls_amt = string.Empty;
            // PosID and OperID are trimmed and right-padded with spaces to 8 characters. A value
            // longer than 8 after trimming gives Space a negative count, and PadLeft throws.
            string ls_PosID = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string ls_OperID = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            
            string lrc = "";            //交易序号
            Random rMod = new Random();
            // lrc is three random digits, each from Random.Next(9) and so 0 to 8, for example
            // "407". The loop runs exactly three times.
            while (lrc.Length < 3)
            {
                lrc += rMod.Next(9).ToString();
            }

            MIS_POS_STR.lrc = lrc.ToString();

            MIS_POS_STR.posid = ls_PosID;
            MIS_POS_STR.operid = ls_OperID;
            string ls_file = "c:\\gmc\\P_TackSingle.txt";
            string ls_str_in = "";
            // 刷卡数据信息，最后一个双引号之前不能有空格
            string ls_str_out;
            ls_str_out = Util.Space(1024);
            //指针定义
            StringBuilder szTemp = new StringBuilder(Space(1024));
            // Every optional field starts as spaces of its full width so the joined request keeps
            // fixed offsets. The switch below overwrites only the fields its transaction needs.
            MIS_POS_STR.amount = Space(12).ToString();
            MIS_POS_STR.old_date = Space(8).ToString();
            MIS_POS_STR.old_reference = Space(12).ToString();
            MIS_POS_STR.old_trace = Space(6).ToString();
            MIS_POS_STR.old_batch = Space(6).ToString();
            MIS_POS_STR.old_auth = Space(6).ToString();
            MIS_POS_STR.old_terno = Space(8).ToString();
            MIS_POS_STR.szFenqiNum = Space(2).ToString();
            MIS_POS_STR.szServiceNum = Space(2).ToString();
            MIS_POS_STR.szGoodsNo = Space(12).ToString();
            MIS_POS_STR.trk2 = Space(37).ToString();
            MIS_POS_STR.trk3 = Space(104).ToString();
            MIS_POS_STR.szOrderTrace = Space(20).ToString();
            MIS_POS_STR.szPrefer = Space(50).ToString();
            MIS_POS_STR.szRsv = Space(300).ToString();
            switch (ls_transType)
            {
                case "C":
                    return_result.TransType = TransType.Pay;
                    // The amount is sent in fen, left-padded with zeros to 12 digits: 12.34
                    // becomes 1234 and then "000000001234".
                    ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    MIS_POS_STR.amount = ls_amt;
                    MIS_POS_STR.trans = "00";
                    break;
                // Cancel and return share one path. Which one is sent depends on the original
                // operation date, not on the requested letter.
                case "D":
                case "R":// 退货
                    return_result.TransType = TransType.Cancel;
                    DateTime mm = DateTime.Now;
                    DateTime inputdate = input.OperDate.Date;
                    //相差时间
                    TimeSpan nn = mm.Date - inputdate;
                    // aa counts whole calendar days from OperDate to today: 0 for a transaction
                    // made today, 1 for yesterday, negative for a future date.
                    int aa = nn.Days;//相差天数

                    ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    // Only a same-day original (aa == 0) goes out as a cancel, trans "01", keyed
                    // by the original trace number. Yesterday's or a future-dated one falls to the
                    // return branch.
                    if (aa >= 0 && aa < 1)//签退后一天以内可以撤消
                    {
                        return_result.TransType = TransType.Cancel;
                        ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        MIS_POS_STR.amount = ls_amt;
                        MIS_POS_STR.trans = "01";
                        // Memo is the "trace/reference/print" text this method stores after a
                        // successful pay, so segment 0 is the original 6-character trace.
                        string[] s = input.Memo.Split('/');
                        MIS_POS_STR.old_trace = s[0].ToString();//原票号
                        break;
                    }
                    else
                    {
                        // Returns send trans "02" with the original reference from segment 1 and
                        // the first 8 characters of segment 2 as the original date. A Memo with
                        // fewer than three segments, or a segment 2 shorter than 8 characters,
                        // throws here.
                        return_result.TransType = TransType.Return;
                        ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        MIS_POS_STR.amount = ls_amt;
                        MIS_POS_STR.trans = "02";
                        string[] s = input.Memo.Split('/');
                        MIS_POS_STR.old_reference = s[1].ToString();//原参考号
                        MIS_POS_STR.old_date = s[2].ToString().Substring(0, 8);//原交易日期
                       break;
                    }
                case "I":// 查询
                    return_result.TransType = TransType.Query;
                    MIS_POS_STR.trans = "03";
                    break;
                case "0":// 结算
                    return_result.TransType = TransType.Settle;
                    MIS_POS_STR.trans = "06";
                    break;
                // Both print requests send trans "04". With an empty ReferenceNo, old_trace stays
                // blank.
                case "P":// 打印上一笔
                    return_result.TransType = TransType.PrintLast;
                    MIS_POS_STR.trans = "04";

                    if (input.ReferenceNo.Length > 0)
                    {
                        // A non-empty ReferenceNo is fitted to the 6-character old_trace.
                        MIS_POS_STR.old_trace = Util.fun(input.ReferenceNo, 6, '0', true);
                    }
                    break;
                case "A"://签到
                    return_result.TransType = TransType.SignIn;
                    MIS_POS_STR.trans = "05";
                    break;
                // Unknown letters return before the terminal is touched, with Response still 0.
                default:
                    return_result.MessageText = "没有此交易类型";
                    return return_result;
            }
            // The request is the straight concatenation of all nineteen fields in struct order,
            // with no separators.
            ls_str_in = MIS_POS_STR.posid + MIS_POS_STR.operid + MIS_POS_STR.trans + MIS_POS_STR.amount + MIS_POS_STR.old_date +
               MIS_POS_STR.old_reference + MIS_POS_STR.old_trace + MIS_POS_STR.old_batch + MIS_POS_STR.old_auth + MIS_POS_STR.old_terno +
               MIS_POS_STR.szFenqiNum + MIS_POS_STR.szServiceNum + MIS_POS_STR.szGoodsNo + MIS_POS_STR.trk2 + MIS_POS_STR.trk3 + MIS_POS_STR.lrc
               + MIS_POS_STR.szOrderTrace + MIS_POS_STR.szPrefer + MIS_POS_STR.szRsv;
            try
            {
                ls_str_out = "";
                // Any receipt file left from a previous call is removed before the DLL runs. The
                // same path is later returned as PrintFile.
                if (File.Exists(ls_file))
                {
                    File.Delete(ls_file);
                }
                GLog.WriteLog("请求:" + ls_str_in.ToString());
                // szTemp was created holding 1024 spaces, so its capacity gives the native side
                // room for the reply. Exceptions from the delete, the log write or the native call
                // become a failure MessageText instead of propagating.
                BankTrans(ls_str_in, szTemp);
            }
            catch (Exception exp)
            {
                string msg1 = "连接银联pos失败:" + exp.Message;

                return_result.MessageText = msg1;

                return return_result;
            }
            ls_str_out = szTemp.ToString();
            GLog.WriteLog("返回:" + ls_str_out.ToString());
            // A reply that is empty or all whitespace is treated as a failure.
            if (ls_str_out.Trim().Length < 1)
            {
                return_result.MessageText = "返回的长度为0";
                return return_result;
            }
            // Despite the variable name, the encoding is GB2312. The reply is re-encoded to bytes
            // so fields are cut at byte offsets: bytes 0-1 hold the response code and bytes
            // 127-176 the message. A reply shorter than 177 bytes makes GetString throw.
            System.Text.Encoding utf8 = System.Text.Encoding.GetEncoding("GB2312");
            byte[] bytes = utf8.GetBytes(ls_str_out);
            string ls_retu = utf8.GetString(bytes, 0, 2).Trim();
            string ls_msg = utf8.GetString(bytes, 127, 50).Trim();
            // Both branches leave returnbank.txt in the startup folder holding only the latest raw
            // reply followed by a fixed marker text.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_str_out + "LANDICCBMISPOS测试日志");//写入TXT文件
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_str_out + "LANDICCBMISPOS测试日志");
            }
            // "00" is the only success code; anything else leaves Response at 0.
            if (ls_retu == "00")
            {
                // 冲正 退货 取消 要做实体保存
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The card number is bytes 6-35. A blank one is replaced by a placeholder of
                    // nineteen 9s, so CardNo is never empty on success.
                    string ls_cardno = utf8.GetString(bytes, 6, 30).Trim();
                    if (ls_cardno.Length == 0)
                    {
                        ls_cardno = "9999999999999999999";
                    }
                    // Trace (bytes 52-57), reference (58-69) and print number (82-95) are kept
                    // untrimmed, so Memo gets fixed-width segments that the cancel and return
                    // branches above split on '/'.
                    string ls_traceno = utf8.GetString(bytes, 52, 6);
                    string ls_ReferenceNo = utf8.GetString(bytes, 58, 12);
                    string ls_PrintNo = utf8.GetString(bytes, 82, 14);
                    //C:消费交易返回卡号金额参考号票据号
                    string ret_memo = ls_traceno + "/" + ls_ReferenceNo + "/" + ls_PrintNo;
                    return_result.Response = 1;
                    return_result.CardNo = ls_cardno;
                    // The amount is echoed from the request, not read from the reply. ReferenceNo
                    // receives the trace number rather than the reference segment.
                    return_result.Amount = input.Amount;
                    return_result.ReferenceNo = ls_traceno;//参考号
                    return_result.PrintFile = ls_file;
                    return_result.OperID = input.OperID;
                    return_result.OperName = input.OperName;
                    return_result.Memo = ret_memo;
                    return_result.MessageText = "";
                }
                else
                {
                    // Query, sign-in, settlement and print succeed with Response 1 but no card,
                    // amount or memo data.
                    return_result.Response = 1;
                    return_result.CardNo = "";
                    return_result.Amount = 0;
                    return_result.ReferenceNo = "";
                    return_result.PrintFile = ls_file;
                    return_result.OperID = input.OperID;
                    return_result.OperName = input.OperName;
                    return_result.Memo = "";
                    return_result.MessageText = "";
                }
            }
            else
            {
                // The trimmed message is appended straight after the code, with no separator.
                return_result.MessageText = "交易失败，响应码：" + ls_retu + ls_msg;
            }
            return return_result;
        }
        /// <summary>
        /// 添加空格
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Padding an empty string yields exactly count spaces. A count of 0 gives an empty
            // string, and a negative count throws ArgumentOutOfRangeException.
            string tmp = string.Empty;
            tmp = tmp.PadLeft(count, ' ');
            return tmp;
        }
    }
}
