/*
 * Connects to a card terminal through the single native call bankall, turning a BankParm into a
 * fixed-width request string and parsing the reply. Request maps TransType to a two-digit code
 * that CallMeth writes into the record. Cancel and refund share one branch, which sends a void or
 * a refund depending on whether the original operation date is today. The reply is read as GB2312
 * bytes: the first two are the response code, and on "00" a payment-type reply yields card number,
 * reference and another field from fixed offsets. Response becomes 1 only on that success path.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 085:银联商务POS设备
    /// </summary>
    public class Bank085 : BankBase
    {
        public Bank085()
        {
            BankCode = "085";
            BankName = "Pos银联商务接口(V2.0.0)";
        }
        #region POSPOS调用底层接口
        //银联

        [DllImport("C:\\ums\\posinf.dll", EntryPoint = "bankall")]
        protected static extern int bankall(StringBuilder request, StringBuilder response);
        #endregion

        #region 调用POS核心方法
        /// <summary>
        /// 按交易类型发起交易请求
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            BankParm output = new BankParm();
            // The two-digit codes are written into the request as the transaction type; PrintLast
            // and PrintTheTrans both send "04".
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "00");
                case TransType.Cancel:
                    return CallMeth(input, "01");
                case TransType.Return:
                    return CallMeth(input, "02");
                case TransType.Query:
                    return CallMeth(input, "03");
                case TransType.SignIn:
                    return CallMeth(input, "05");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "04");
                case TransType.Settle:
                    return CallMeth(input, "06");
                default:
                    output.MessageText = "没有此接口";
                    break;
            }
            return output;
        }
        /// <summary>
        /// 向posinf.dll发起交易请求
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            // Response 0 means failure until a "00" reply is parsed, so every early return reports
            // failure.
            output.Response = 0;
            string ret = String.Empty;
            string ls_amount = String.Empty;
            // PadRight only pads. An ID longer than 8 characters passes through unchanged and
            // shifts every later field of the record.
            string ls_posid = input.PosID.PadRight(8, ' ');
            string ls_operid = input.OperID.PadRight(8, ' ');
            // This print-file name stays empty. File.Exists("") is false, so the delete step does
            // nothing, and PrintFile is returned empty.
            string ls_prn_filename = "";
            string request_str = "";
            // Prefills the reply buffer with 2048 spaces before it is handed to bankall.
            string response_str = Util.Space(2048);
            StringBuilder sb_out = new StringBuilder();
            sb_out.Append(response_str);
            // Blank defaults keep the 6-wide field, the 8-wide date and the 12-wide reference at
            // their widths for transaction types that leave them unset.
            string ls_mer_id = "".PadRight(6, ' ');
            string ls_trans_datetime = "".PadRight(8, ' ');//原交易日期
            string RefreceNo = "".PadRight(12, ' ');
            string lrc = "";
            Random ran = new Random();
            // Builds three random digits, each from 0 to 8, for the request's trailer field.
            while (lrc.Length < 3)
            {
                lrc += ran.Next(9);
            }
            // A 100-space trailer closes every request.
            string ls_reqts = "".PadRight(100, ' ');//cups检测数据
            switch (ls_transType)
            {
                case "00"://下单
                    {
                        output.TransType = TransType.Pay;
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString();
                        ret = ls_amount.PadLeft(12, '0');
                        // Request layout: 8+8+2+12+8+12+6+3+100 = 159 characters when the IDs are
                        // at most 8 wide.
                        request_str = ls_posid + ls_operid + ls_transType + ret + ls_trans_datetime + RefreceNo + ls_mer_id + lrc + ls_reqts;
                    }
                    break;
                case "01"://撤单
                case "02"://退货
                    {
                        output.TransType = TransType.Cancel;
                        DateTime systime = DateTime.Now.Date;
                        DateTime next = systime;
                        DateTime last = input.OperDate.Date;
                        ls_trans_datetime = last.Year.ToString() + last.Month.ToString().PadLeft(2, '0') + last.Day.ToString().PadLeft(2, '0');
                        // A successful payment stores Memo as "reference/field", so segment 0
                        // holds the 6-byte reference and segment 1 the 12-byte field. Here segment
                        // 0 goes into the 6-wide ls_mer_id slot and segment 1 into the 12-wide
                        // RefreceNo slot. A Memo with fewer than two segments stops with an error
                        // message.
                        string[] sztemp = input.Memo.Split('/');
                        if (sztemp.Length >= 2)
                        {
                            ls_mer_id = sztemp[0];
                            RefreceNo = sztemp[1];
                        }
                        else
                        {
                            output.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return output;
                        }
                        TimeSpan ts = next - last;
                        int istimespan = ts.Days;//检测相差时间多少
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString();
                        ret = ls_amount.PadLeft(12, '0');
                        // A gap of 0 days sends "01", a same-day void, with TransType Cancel. Any
                        // other gap, including a negative one, sends "02", a refund, and reports
                        // TransType Return.
                        if (istimespan >= 0 && istimespan < 1)
                        {//当天
                            request_str = ls_posid + ls_operid + "01" + ret + ls_trans_datetime + RefreceNo + ls_mer_id + lrc + ls_reqts;
                        }
                        else
                        {
                            output.TransType = TransType.Return;
                            request_str = ls_posid + ls_operid + "02" + ret + ls_trans_datetime + RefreceNo + ls_mer_id + lrc + ls_reqts;
                        }
                    }
                    break;
                case "03"://查询
                    {
                        output.TransType = TransType.Query;
                        // Non-money operations send twelve zeros as the amount.
                        ret = "000000000000";
                        request_str = ls_posid + ls_operid + ls_transType + ret + ls_trans_datetime + RefreceNo + ls_mer_id + lrc + ls_reqts;
                    }
                    break;
                case "04"://打印交易
                    {
                        output.TransType = TransType.PrintTheTrans;
                        ret = "000000000000";
                        request_str = ls_posid + ls_operid + ls_transType + ret + ls_trans_datetime + RefreceNo + ls_mer_id + lrc + ls_reqts;
                    }
                    break;
                case "05"://签到	
                    {
                        output.TransType = TransType.SignIn;
                        ret = "000000000000";
                        request_str = ls_posid + ls_operid + ls_transType + ret + ls_trans_datetime + RefreceNo + ls_mer_id + lrc + ls_reqts;
                    }
                    break;
                case "06"://结算
                    {
                        output.TransType = TransType.Settle;
                        ret = "000000000000";
                        request_str = ls_posid + ls_operid + ls_transType + ret + ls_trans_datetime + RefreceNo + ls_mer_id + lrc + ls_reqts;
                    }
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            //请求核心系统
            try
            {
                if (File.Exists(ls_prn_filename))
                    File.Delete(ls_prn_filename);
                // The request goes in a fresh StringBuilder and the reply is read back from
                // sb_out; the int result is not checked.
                bankall(new StringBuilder(request_str), sb_out);
                response_str = sb_out.ToString();
                GLog.WriteLog(response_str.ToString());
            }
            catch (Exception ex)
            {
                string ret2 = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(ret2);
                output.MessageText = ret2;
                return output;
            }
            // A reply of only whitespace, such as the untouched buffer, fails with "返回的长度为0".
            if (response_str.Trim().Length < 1)
            {
                output.MessageText = "返回的长度为0";
                return output;
            }
            Encoding ENC = System.Text.Encoding.GetEncoding("GB2312");
            byte[] bytes = ENC.GetBytes(response_str);
            // The response code is the first two bytes of the GB2312 encoding; "00" is success.
            string iregno = ENC.GetString(bytes, 0, 2);
            if (iregno == "00")//返回成功
            {
                if (ls_transType == "00" || ls_transType == "01" || ls_transType == "02")
                {
                    string ls_value_str1 = "";
                    string ls_valueAmount = "";
                    string ls_value_str3 = "";
                    string fkhh = "";
                    try
                    {
                        // Byte offsets: card number 6–25, reference 26–31, amount 32–43 and the
                        // 12-byte field 123–134. A blank card number becomes twenty 9s. A reply
                        // too short for these offsets, or a non-numeric amount, fails the call
                        // with "转换截取失败"; the returned amount is echoed from the input.
                        ls_value_str1 = ENC.GetString(bytes, 6, 20);//卡号
                        ls_valueAmount = ENC.GetString(bytes, 32, 12);//金额
                        ls_value_str3 = ENC.GetString(bytes, 26, 6);//参考号
                        fkhh = ENC.GetString(bytes, 123, 12);//付款户行
                        if (ls_value_str1.Trim().Length == 0)
                        {
                            ls_value_str1 = "99999999999999999999";
                        }
                        decimal ValueAmount = Math.Round(Convert.ToDecimal(ls_valueAmount) / 100, 2);//转换为两位小数
                    }
                    catch (Exception exe)
                    {
                        output.MessageText = "转换截取失败：" + exe.Message;
                        return output;
                    }
                    // Stores "reference/field" in Memo, the layout that the cancel branch above
                    // splits on '/'.
                    string ls_value_str4 = ls_value_str3 + "/" + fkhh;

                    //Response 为0则失败，为1则成功
                    output.Response = 1;

                    output.CardNo = ls_value_str1;
                    output.Amount = input.Amount;
                    output.ReferenceNo = ls_value_str3;
                    output.PrintFile = ls_prn_filename;
                    output.OperID = input.OperID;//pos操作员号
                    output.OperName = input.OperName;//操作员名称ORRelNumber
                    output.Memo = ls_value_str4;
                    output.MessageText = "";//交易信息
                    // Stamps OperDate with the current time, which a later cancel compares with
                    // today to choose void or refund.
                    output.OperDate = System.DateTime.Now;
                }
                else
                {
                    // Non-money operations that succeed report empty card data, a zero amount and
                    // an empty Memo.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = new decimal(0);
                    output.ReferenceNo = "";
                    output.PrintFile = ls_prn_filename;
                    output.OperID = input.OperID;//pos操作员号
                    output.OperName = input.OperName;//操作员名称ORRelNumber
                    output.Memo = "";
                    output.MessageText = "";//交易信息

                }
            }
            else
            {
                // The failure message carries only the two-character response code.
                output.MessageText = "交易失败，响应码：" + iregno;
            }
            return output;
        }
        #endregion
    }
}
