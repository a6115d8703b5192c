/*
 * Sends card-terminal transactions such as payment, void, refund, balance query, detail print,
 * sign-in and settlement through the native `bankall` call, then parses its fixed-layout reply.
 * `Request` maps the caller's `TransType` to a three-character code. `CallMeth` builds one request
 * string from space-padded fields, calls the DLL and reads the reply. It fills a new `BankParm`,
 * whose `Response` stays 0 unless the reply code is "00". A successful pay, void or refund stores
 * the voucher number and reference number as "voucher/reference" in `Memo`, and a later void or
 * refund splits that same value to point at the original transaction.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银行接口101：Pos银联商务接口(V1.0)
    /// </summary>
    public class Bank101 : BankBase
    {
        /// <summary>
        /// Native entry point: the request goes in as text and the reply is written into the
        /// caller's `StringBuilder` buffer; `CallMeth` does not read the int return value.
        /// </summary>
        [DllImport(@"C:\ums\posinf.dll", EntryPoint = "bankall")]
        protected static extern int bankall(StringBuilder request, StringBuilder response);

        /// <summary>
        /// Fixes the identifiers this interface reports through `BankBase`.
        /// </summary>
        public Bank101()
        {
            BankCode = "101";
            BankName = "Pos银联商务接口(V1.0)";
        }

        /// <summary>
        /// Each supported `TransType` becomes a terminal code; an unsupported type returns a
        /// `BankParm` carrying only a message and never reaches the DLL.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    //付款
                    return this.CallMeth(input, "000");
                case TransType.Cancel:
                    //撤销
                    return this.CallMeth(input, "001");
                case TransType.Return:
                    //退货
                    return this.CallMeth(input, "002");
                case TransType.Query:
                    //余额查询
                    return this.CallMeth(input, "003");
                case TransType.SignIn:
                    //签到
                    return this.CallMeth(input, "005");
                //交易明细查询
                case TransType.PrintLast:
                // Both print requests send the same detail-query code "004", so the result reports
                // `PrintTheTrans` even when `PrintLast` was asked for.
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "004");
                case TransType.Settle:
                    //结算
                    return this.CallMeth(input, "006");
                // Any other `TransType` falls through to here.
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Returns a new `BankParm` and leaves `input` unchanged; every early exit keeps `Response`
        /// at 0 with the reason in `MessageText`.
        /// </summary>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            BankParm bp = new BankParm();
            bp.Response = 0;

            String amt = string.Empty;
            // `PadRight` only widens: an ID longer than 8 characters is sent whole and shifts
            // every later field.
            String cpos_id = input.PosID.PadRight(8, ' ');
            String coper_id = input.OperID.PadRight(8, ' ');
            String ls_cent = "";
            String ls_path = "";
            String ls_out = Util.Space(2048);
            StringBuilder ls_value = new StringBuilder();
            ls_value.Append(ls_out);
            // Blank placeholders of width 6, 8 and 12 keep the field layout fixed for requests
            // that carry no original transaction; only void or refund overwrites them.
            string vRefNo = "".PadRight(6, ' ');
            string vPosTime = "".PadRight(8, ' ');
            string vIssueRef = "".PadRight(12, ' ');
            string vDateTime = "";
            // Builds a three-digit random field; `rnd.Next(9)` yields 0 to 8, so each digit lies
            // in that range.
            Random rnd = new Random();
            while (vDateTime.Length < 3)
            {
                vDateTime += Convert.ToString(rnd.Next(9));
            }
            string vStuffRenbenor = "".PadRight(50, ' ');

            //组合发送报文
            switch (ls_transType)
            {
                case "000"://付款
                    bp.TransType = TransType.Pay;
                    // Amount in cents, zero-padded to 12: 12.34 becomes 1234 and then
                    // "000000001234". `Convert.ToInt32` rounds rather than truncates, and a value
                    // beyond Int32 range throws `OverflowException` out of this method, because
                    // this line sits outside the try block.
                    amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // Field widths are 8+8+3+12+8+12+6+3+50, so the request is 110 characters when
                    // the IDs fit.
                    ls_cent = (cpos_id + coper_id + ls_transType + amt + vPosTime + vIssueRef + vRefNo + vDateTime + vStuffRenbenor);
                    break;
                case "001"://撤销
                case "002"://退货
                    // Void and refund share this branch; the type starts as `Cancel` and becomes
                    // `Return` below when the original is not from today.
                    bp.TransType = TransType.Cancel;
                    DateTime nowDate = System.DateTime.Now.Date;
                    DateTime inputDate = input.OperDate.Date;
                    TimeSpan spanDate = nowDate - inputDate;
                    int Days = spanDate.Days;
                    // The original transaction date as eight digits: the year, then the month and
                    // day, each padded to two digits.
                    vPosTime = inputDate.Year.ToString() + inputDate.Month.ToString().PadLeft(2, '0') + inputDate.Day.ToString().PadLeft(2, '0');
                    // With fewer than two "/" parts, `ls_cent` stays empty and the check after the
                    // switch rejects the request.
                    String[] ls_memos = input.Memo.Split('/');
                    if (ls_memos.Length >= 2)
                    {
                        // A successful reply stores `Memo` as a 6-character voucher number, then
                        // "/", then a 12-character reference number, so these parts refill the 6-
                        // and 12-wide fields exactly.
                        vRefNo = ls_memos[0];
                        vIssueRef = ls_memos[1];//交易参考号
                        amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        // The code is chosen by date, whichever of "001" or "002" was requested:
                        // an original from today gives Days 0 and sends "001"; one from yesterday
                        // gives 1 and sends "002" as a refund. A future date gives a negative
                        // value and also takes the refund path.
                        if (Days >= 0 && Days < 1) // 表示当日的退款
                        {
                            ls_cent = (cpos_id + coper_id + "001" + amt + vPosTime + vIssueRef + vRefNo + vDateTime + vStuffRenbenor); ;
                        }
                        else
                        {
                            bp.TransType = TransType.Return;
                            ls_cent = (cpos_id + coper_id + "002" + amt + vPosTime + vIssueRef + vRefNo + vDateTime + vStuffRenbenor); ;
                        }
                    }
                    break;
                case "003"://余额查询
                    bp.TransType = TransType.Query;
                    amt = "000000000000";
                    ls_cent = (cpos_id + coper_id + ls_transType + amt + vPosTime + vIssueRef + vRefNo + vDateTime + vStuffRenbenor); ;
                    break;
                case "004":
                    //交易明细查询
                    bp.TransType = TransType.PrintTheTrans;
                    amt = "000000000000";
                    ls_cent = (cpos_id + coper_id + ls_transType + amt + vPosTime + vIssueRef + vRefNo + vDateTime + vStuffRenbenor); ;
                    break;
                case "005":
                    //签到
                    bp.TransType = TransType.SignIn;
                    amt = "000000000000";
                    ls_cent = (cpos_id + coper_id + ls_transType + amt + vPosTime + vIssueRef + vRefNo + vDateTime + vStuffRenbenor); ;
                    break;
                case "006":
                    //结算
                    bp.TransType = TransType.Settle;
                    amt = "000000000000";
                    ls_cent = (cpos_id + coper_id + ls_transType + amt + vPosTime + vIssueRef + vRefNo + vDateTime + vStuffRenbenor); ;
                    break;
                default:
                    bp.MessageText = "没有此交易类型";
                    return bp;
            }


            // Empty only when a void or refund had an unusable `Memo`.
            if ("" == ls_cent)
            {
                bp.MessageText = "系统调用参数有误，请联系软件供应商！";
                return bp;
            }
            try
            {
                // `ls_path` is empty here, so `File.Exists` returns false and nothing is deleted.
                if (File.Exists(ls_path)) File.Delete(ls_path);
                // A failure to load or call the DLL throws and is caught below; the reply lands in
                // `ls_value`.
                bankall(new StringBuilder(ls_cent), ls_value);
                ls_out = ls_value.ToString();
                GLog.WriteLog(ls_out.ToString());
            }
            catch (Exception ex)
            {
                String msg = ("连接银联pos失败:" + ex.Message);
                bp.MessageText = msg;
                return bp;
            }
            // A reply that is blank after trimming is treated as no answer.
            if (ls_out.Trim().Length < 1)
            {
                bp.MessageText = "返回的长度为0";
                return bp;
            }
            String ls_result_code;
            //bResponseCode:"00" （批准交易）
            //报文内容接受到的返回结果进行比较判断交易情况

            #region splitout

            Encoding GBK = Encoding.GetEncoding("GB2312");
            //将字符串写入Byte[]
            Byte[] bytes_out = GBK.GetBytes(ls_out);
            // Reply offsets count GB2312 bytes, not characters, so text holding Chinese characters
            // (two bytes each) is converted to bytes first. The first two bytes are the result
            // code.
            ls_result_code = GBK.GetString(bytes_out, 0, 2);
            #endregion

            if (ls_result_code == "00")
            {
                #region ls_transType
                // Only the money-moving types carry card and voucher fields in the reply.
                if (ls_transType == "000" || ls_transType == "001" || ls_transType == "002")
                {
                    String cardno = "", refno = "", posflush = "", idno = "";
                    try
                    {
                        // Byte layout: card number 6–25, voucher number 26–31, reference 32–43,
                        // second reference 123–134.
                        cardno = GBK.GetString(bytes_out, (6), 20);
                        if (cardno.Trim().Length == 0)
                        {
                            // A blank card number is replaced by twenty nines so that `CardNo` is
                            // never empty on success.
                            cardno = "99999999999999999999";
                        }
                        refno = GBK.GetString(bytes_out, 32, 12);
                        posflush = GBK.GetString(bytes_out, (26), 6);
                        idno = GBK.GetString(bytes_out, 123, 12);
                    }
                    catch (Exception ex)
                    {
                        // A reply shorter than 135 bytes makes `GetString` throw
                        // `ArgumentOutOfRangeException`, and the method reports it as a failure.
                        bp.MessageText = ("转换截取失败：" + ex.Message);
                        return bp;
                    }
                    // This is the format that void and refund split on "/" to find the original
                    // transaction.
                    String memo = posflush + "/" + idno;
                    //Response 0:失败；1:成功；2:补证特殊交易
                    bp.Response = 1;
                    bp.CardNo = cardno;
                    bp.Amount = input.Amount;
                    bp.ReferenceNo = posflush;
                    bp.PrintFile = ls_path;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    //银联Memo=凭证号+"/"+交易参考号
                    bp.Memo = memo;
                    bp.MessageText = "";
                    // Later compared against today's date by a void or refund to choose between
                    // code "001" and "002".
                    bp.OperDate = DateTime.Now;
                }
                #endregion
                else
                {
                    // Query, print, sign-in and settle succeed with no card data, and `Amount` is
                    // set to 0.
                    bp.Response = 1;
                    bp.CardNo = "";
                    bp.Amount = 0;
                    bp.ReferenceNo = "";
                    bp.PrintFile = ls_path;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    bp.Memo = "";
                    bp.MessageText = "";
                }
            }
            else
            {
                // `Response` stays 0; the caller sees only the two-byte code.
                bp.MessageText = ("交易失败，响应码：" + ls_result_code);
            }
            return bp;
        }
    }
}
