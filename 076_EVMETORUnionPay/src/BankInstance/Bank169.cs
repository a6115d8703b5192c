/*
 * Sends a card transaction to a MIS POS device through a native DLL call and turns the device's
 * reply into a BankParm. Request maps the caller's transaction type to a one-letter code, and
 * CallMeth does the work. CallMeth fills a fixed-width field record, joins the fields into one
 * positional request string, calls BankTrans and reads the reply by GB2312 byte offsets. Before
 * each call it deletes the receipt file, and after it overwrites returnbank.txt with the raw
 * reply. On success the Memo it returns packs reply fields with '/' separators, and a later cancel
 * or return request splits Memo in that same order.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 联迪支付接口
    /// </summary>
    public class Bank169 : BankBase
    {
        /// <summary>
        /// Field record for one request, in the same order in which CallMeth joins the fields. Each
        /// field has to keep its exact width, because the device finds fields only by position.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;            //机具号
            public string operid;           //操作员ID 
            public string trans;            //交易类别
            public string amount;           //金额
            public string old_date;         //原交易日期
            public string old_reference;    //原检索参考号
            public string old_trace;        //原交易流水号
            public string old_batch;        //原交易批次号
            public string old_auth;         //原授权码
            public string old_terno;        //原终端号（撤销时一定要填写） 
            //分期付款 
            public string szFenqiNum;       //分期期数
            //服务费分期
            public string szServiceNum;     //服务费分期期数 
            //商品名称
            public string szGoodsNo;        //商品名称 上送时必须固定填12个空格 
            //可通过键盘输入2磁道数据（认证交易及离线交易）
            public string trk2;             //二磁道数据
            //可通过键盘输入3磁道数据（当磁道读取失败，可手工输入磁道数据使交易可以成功） 
            public string trk3;             //三磁道数据
            //扩展域/扩展服务码
            public string lrc;              //3位
            //系统跟踪号
            public string szOrderTrace;     //20位
            //电子优惠券
            public string szPrefer;         //50位
            //预留
            public string szRsv;            //300位
        }



        /// <summary>
        /// Takes the whole positional request and writes the reply into the caller's StringBuilder,
        /// so the buffer has to be big enough before the call.
        /// </summary>
        [DllImport(@"c:\gmc\MisPos.dll", EntryPoint = "BankTrans")]
        private static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// NeedRefNo is false, so a separate reference number is not needed from the caller before
        /// a transaction.
        /// </summary>
        public Bank169()
        {
            BankCode = "169";
            BankName = "联迪支付接口（V1.0.9）";
            NeedRefNo = false;
        }

        /// <summary>
        /// Maps each supported TransType to the letter code CallMeth switches on; both print kinds
        /// share "P". Any other type gets a message with no call to the device.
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
                    return new BankParm{ MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Builds the request, calls the DLL, then reads the reply. Response is 1 only when the
        /// reply code is "00"; every other path leaves it at 0.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm returnval = new BankParm();
            MIS_POS_STR mis_pos = new MIS_POS_STR();
            string ls_amount = string.Empty;
            returnval.Response = 0;
            string ls_CardNo = string.Empty;

            //机具号、操作员
            string ls_posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            // Each ID is padded to 8 characters. A trimmed ID longer than 8 gives Space a negative
            // count, and PadLeft throws on that.
            string ls_operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string ls_lrc = "";

            //----小票文件名称------
            string ls_Receipt = @"c:\gmc\P_TackSingle.txt";
            string ls_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            string ls_23confirm = ls_date + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            // Each optional field starts as spaces of its full width so the later fields stay in
            // place. With every width kept, the request is
            // 8+8+2+12+8+12+6+6+6+8+2+2+12+37+104+3+20+50+300 = 606 characters.
            mis_pos.amount = Space(12);
            mis_pos.old_date = Space(8);
            mis_pos.old_reference = Space(12);
            mis_pos.old_trace = Space(6);
            mis_pos.old_batch = Space(6);
            mis_pos.old_auth = Space(6);
            mis_pos.old_terno = Space(8);
            mis_pos.szFenqiNum = Space(2);
            mis_pos.szServiceNum = Space(2);
            mis_pos.szGoodsNo = Space(12);
            mis_pos.trk2 = Space(37);
            mis_pos.trk3 = Space(104);
            mis_pos.szOrderTrace = Space(20);
            mis_pos.szPrefer = Space(50);
            mis_pos.szRsv = Space(300);

            string returnMeault = Util.Space(1024);
            string lostr_out = "";
            // Builds a 3-digit field one random digit at a time. Next(9) yields 0 to 8, so a
            // result such as "507" never contains a 9.
            Random ran = new Random();
            while (ls_lrc.Length < 3)
            {
                ls_lrc += ran.Next(9);
            }
            mis_pos.lrc = ls_lrc.ToString();

            mis_pos.posid = ls_posid;
            mis_pos.operid = ls_operid;

            // The 1024-space StringBuilder gives the native call a buffer to fill; the reply is
            // read back from it after the call.
            StringBuilder str = new StringBuilder(Space(1024));
            switch (ls_transType)
            {
                case "C":       //消费
                    returnval.TransType = TransType.Pay;
                    mis_pos.trans = "00";
                    // Amount in cents, left-padded with zeros to 12 digits: 12.34 becomes 1234,
                    // then "000000001234".
                    string ls_payAmount = Convert.ToInt32(input.Amount * 100).ToString();
                    ls_amount = ls_payAmount.PadLeft(12, '0');
                    mis_pos.amount = ls_amount;
                    break;
                case "D":                //撤销
                case "R":           //退货
                    string ls_tmpDate;
                    DateTime dtNow, dtOld;
                    returnval.TransType = TransType.Cancel;

                    dtNow = System.DateTime.Now.Date;
                    dtOld = input.OperDate.Date;
                    ls_tmpDate = dtOld.Year.ToString() + dtOld.Month.ToString().PadLeft(2, '0') + dtOld.Day.ToString().PadLeft(2, '0');
                    ls_23confirm = ls_tmpDate + dtOld.Hour.ToString().PadLeft(2, '0') + dtOld.Minute.ToString().PadLeft(2, '0')
                                    + dtOld.Second.ToString().PadLeft(2, '0');
                    // Both dates are truncated to midnight, so Days is the number of calendar days
                    // since the original sale. The same day gives 0, yesterday gives 1 and a
                    // future OperDate gives a negative value.
                    TimeSpan ts2 = dtNow - dtOld;
                    int days2 = ts2.Days;

                    string payAmount = Convert.ToInt32(input.Amount * 100).ToString();
                    ls_amount = payAmount.PadLeft(12, '0');

                    // The branch depends only on that day count, not on whether the caller asked
                    // for Cancel or Return. A same-day sale is voided with code "01"; anything
                    // else, including a negative count, is refunded with code "02".
                    if (days2 >= 0 && days2 < 1)
                    {
                        GLog.WriteLog("调用撤销接口");
                        returnval.TransType = TransType.Cancel;
                        mis_pos.amount = ls_amount;
                        // Memo has to follow the slash-separated order the success branch writes,
                        // so part 0 is the trace number read at reply bytes 52–57.
                        string[] s = input.Memo.Split('/');

                        mis_pos.trans = "01";
                        // Part 0 is padded to 6 characters to keep the later fields in place.
                        mis_pos.old_trace = s[0].ToString().PadRight(6, ' ');
                    }
                    else
                    {
                        GLog.WriteLog("调用退货接口");
                        returnval.TransType = TransType.Return;
                        mis_pos.amount = ls_amount;
                        // Part 1 (the reply bytes 58–69 of the original sale) becomes the original
                        // reference, and the first 8 characters of part 2 become the original
                        // date. A Memo with fewer than three parts, or a part 2 shorter than 8
                        // characters, throws here.
                        string[] s = input.Memo.Split('/');

                        mis_pos.trans = "02";
                        mis_pos.old_reference = s[1].ToString();
                        mis_pos.old_date = s[2].ToString().Substring(0, 8);

                    }
                    break;
                case "I":           //查询
                    returnval.TransType = TransType.Query;
                    mis_pos.trans = "03";
                    break;
                case "0":           //结算
                    returnval.TransType = TransType.Settle;
                    mis_pos.trans = "06";
                    break;
                case "P":           //打印小票
                    returnval.TransType = TransType.PrintLast;
                    mis_pos.trans = "04";
                    // Keeps only the last 6 digits of the reference, zero-padded: "123" becomes
                    // "000123", and "12345678" becomes "345678". An empty reference sends
                    // "000000".
                    if (input.ReferenceNo.Length > 0)
                    {
                        mis_pos.old_trace = GetLastStr(input.ReferenceNo.PadLeft(6, '0'), 6);
                    }
                    else
                    {
                        mis_pos.old_trace = "000000";
                    }
                    break;
                case "A":           //签到
                    returnval.TransType = TransType.SignIn;
                    mis_pos.trans = "05";
                    break;
                default:
                    returnval.MessageText = "没有此交易类型";
                    return returnval;
            }


            //数据说明--------------
            //M_szPosId       [IN] 终端物理编号 
            //M_szOperOd      [IN] 操作员编号 
            //M_szTrans       [IN] 交易代码，消费，写“00”，撤销，写“01”，退货，写“02”，查询，写“03”，打印，写“4”，
            //                                签到写“05”，结算写“06”
            //M_Amount        [IN] 交易金额，以分为单位，金额不足左补零
            //M_Sys_Date      [IN] 原交易日期，消费和查询，可为空格 ，撤销和退货为原交易交易日期，YYYYMMDD
            //M_reference     [IN] 参考号，消费和查询，Ic卡撤销，退货，撤销及退货需要传入原交易参考号
            //M_Trace         [IN] 交易流水号，消费及查询，可以为空格，撤销和退货为原交易流水号
            //M_BatchNo       [IN] 批次号，原交易批次号
            //M_AuthNo        [IN] 授权号，原授权号
            //M_Terno         [IN] 终端号  消费，撤销，退货，请传入终端号
            //M_szFenqiNum    [IN] 分期期数  默认12个空格，分期期数2位左对齐右空格
            //M_szServiceNum  [IN] 服务费分期期数 默认12个空格，分期期数2位左对齐右空格
            //M_szGoodsNo     [IN] 商品名称  上送时必须固定填12个空格
            //M_track_2       [IN] 二磁道数据  保留默认无卡模式下空格，若读取正确二磁道可以上送，采用无卡交易模式
            //M_track_3       [IN] 三磁道数据
            //M_lrc           [IN] 扩展域/扩展服务码
            //M_ch_pord_no    [IN] 系统跟踪号  20位，  标识一笔交易的唯一性
            //M_ch_pord_attr  [IN] 电子优惠劵 50位
            //M_rsv           [IN] 预留 300位


            //数据说明--------------
            //M_szPosId       [IN] 终端物理编号 
            //M_szOperOd      [IN] 操作员编号 
            //M_szTrans       [IN] 交易代码，消费，写“00”，撤销，写“01”，退货，写“02”，查询，写“03”，打印，写“4”，
            //                                签到写“05”，结算写“06”
            //M_Amount        [IN] 交易金额，以分为单位，金额不足左补零
            //M_Sys_Date      [IN] 原交易日期，消费和查询，可为空格 ，撤销和退货为原交易交易日期，YYYYMMDD
            //M_reference     [IN] 参考号，消费和查询，Ic卡撤销，退货，撤销及退货需要传入原交易参考号
            //M_Trace         [IN] 交易流水号，消费及查询，可以为空格，撤销和退货为原交易流水号
            //M_BatchNo       [IN] 批次号，原交易批次号
            //M_AuthNo        [IN] 授权号，原授权号
            //M_Terno         [IN] 终端号  消费，撤销，退货，请传入终端号
            //M_szFenqiNum    [IN] 分期期数  默认12个空格，分期期数2位左对齐右空格
            //M_szServiceNum  [IN] 服务费分期期数 默认12个空格，分期期数2位左对齐右空格
            //M_szGoodsNo     [IN] 商品名称  上送时必须固定填12个空格
            //M_track_2       [IN] 二磁道数据  保留默认无卡模式下空格，若读取正确二磁道可以上送，采用无卡交易模式
            //M_track_3       [IN] 三磁道数据
            //M_lrc           [IN] 扩展域/扩展服务码
            //M_ch_pord_no    [IN] 系统跟踪号  20位，  标识一笔交易的唯一性
            //M_ch_pord_attr  [IN] 电子优惠劵 50位
            //M_rsv           [IN] 预留 300位



            lostr_out = mis_pos.posid + mis_pos.operid + mis_pos.trans +
                mis_pos.amount + mis_pos.old_date +
                mis_pos.old_reference + mis_pos.old_trace + mis_pos.old_batch +
                mis_pos.old_auth + mis_pos.old_terno + mis_pos.szFenqiNum +
                mis_pos.szServiceNum + mis_pos.szGoodsNo + mis_pos.trk2 +
                mis_pos.trk3 + mis_pos.lrc + mis_pos.szOrderTrace +
                mis_pos.szPrefer + mis_pos.szRsv;

            // The receipt file is deleted before the call, so any file found at that path
            // afterwards was written during this call.
            try
            {

                if (File.Exists(ls_Receipt))
                {
                    File.Delete(ls_Receipt);
                }
                GLog.WriteLog(lostr_out.ToString());

                // Any exception from the call goes to the caller; the returned status is not
                // examined, and success is judged only from the reply text.
                uint status = BankTrans(lostr_out, str);

                GLog.WriteLog(str.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            returnMeault = str.ToString();

            //打印
            string PrintFile = "c:\\gmc\\P_TackSingle.txt";
            string ls_rtn = returnMeault.Substring(0, 2);
            // Reply offsets count GB2312 bytes, not characters, because a Chinese character takes
            // two bytes there. The reply is therefore encoded first and each field is decoded from
            // a byte range.
            Encoding encoding = Encoding.GetEncoding("GB2312");

            byte[] resultBytes = encoding.GetBytes(returnMeault);
            ls_rtn = encoding.GetString(resultBytes, 0, 2).Trim();
            // Bytes 127–176 hold the text appended to the failure message. A reply shorter than
            // 177 bytes makes GetString throw.
            string ls_msg = encoding.GetString(resultBytes, 127, 50).Trim();

            // Both branches leave returnbank.txt holding only the latest raw reply plus a fixed
            // marker text.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", returnMeault + "MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", returnMeault + "MISPOS测试日志");
            }
            // Only the transactions that move money pull card and trace data from the reply; the
            // others just report success.
            if (ls_rtn == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Bytes 6–35 hold the card number. A blank field or thirty 'F's is replaced by
                    // a 19-digit placeholder of nines.
                    string ls_cardNo = encoding.GetString(resultBytes, 6, 30).Trim();
                    if (ls_cardNo.Length == 0 || ls_cardNo == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                    {
                        ls_cardNo = "9999999999999999999";
                    }
                    // A trimmed 30-byte field can be up to 30 characters, so it is cut to its
                    // first 20.
                    if (ls_cardNo.Length >= 20)
                    {
                        ls_cardNo = ls_cardNo.Substring(0, 20).Trim();
                    }

                    // Fixed reply offsets: 40–51, 52–57 (also returned as ReferenceNo), 58–69,
                    // 82–95 and 177–226. The reply must be at least 227 bytes long.
                    string ls_bac = encoding.GetString(resultBytes, 40, 12).Trim();
                    string ls_lsh = encoding.GetString(resultBytes, 52, 6).Trim();
                    string ls_lospsh = encoding.GetString(resultBytes, 58, 12).Trim();
                    string ls_cardTyp = encoding.GetString(resultBytes, 82, 14).Trim();
                    string ls_remark = encoding.GetString(resultBytes, 177, 50).Trim();

                    decimal dec_amount = Math.Round(Convert.ToDecimal(ls_amount) / 100, 2);
                    //交易通知交易完成
                    string ls_ret = ls_lsh + "/" + ls_lospsh + "/" + ls_cardTyp + "/" + ls_remark;

                    // Memo joins the four fields with '/'. A later Cancel or Return reads part 0
                    // as the original trace and parts 1 and 2 as the original reference and date.
                    returnval.Response = 1;
                    returnval.CardNo = ls_cardNo;
                    returnval.Amount = input.Amount;
                    returnval.ReferenceNo = ls_lsh;
                    returnval.PrintFile = PrintFile;
                    returnval.OperID = input.OperID;
                    returnval.OperName = input.OperName;
                    returnval.Memo = ls_ret;
                    returnval.MessageText = "";
                }
                else
                {
                    // Query, settle, print and sign-in succeed with no card, amount or reference,
                    // but still point PrintFile at the receipt path.
                    returnval.Response = 1;
                    returnval.CardNo = "";
                    returnval.Amount = 0;
                    returnval.ReferenceNo = "";
                    returnval.PrintFile = PrintFile;
                    returnval.OperID = input.OperID;
                    returnval.OperName = input.OperName;
                    returnval.Memo = "";
                    returnval.MessageText = "";
                }
            }
            else
            {
                // Response stays 0 here. The message carries the two-character reply code followed
                // directly by the reply text, with no separator.
                returnval.MessageText = "交易失败，响应码：" + ls_rtn + ls_msg;
            }
            return returnval;
        }

        /// <summary>
        /// Returns count spaces, so Space(3) is "   ". A negative count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
        /// <summary>
        /// Returns the last num characters, so ("12345678", 6) gives "345678". Strings of num
        /// characters or fewer come back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int index = 0;
            if (str.Length > num)
            {
                index = str.Length - num;
                str = str.Substring(index, num);
            }
            return str;
        }
    }
}
