/*
 * Talks to a native library by passing two 835-byte buffers to Mis_Pos_Trade, one holding the
 * request and one receiving the reply. The nested MIS_POS_STR class owns such a buffer and exposes
 * each protocol field as a property that reads or writes a fixed byte range, converting amounts,
 * dates and padding on the way. Request maps TransType to a code, and CallMeth fills a request
 * buffer for that code, validating the slash-separated Memo for voids and refunds. On a retcode of
 * "00" it copies card, amount, reference and receipt path out of the reply buffer, and the Memo it
 * writes has the same four parts the refund path later parses.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
    public class Bank007 : BankBase
    {
        #region SDK结构体及API

        /// <summary>
        /// 出入结构体，随成品机传入传出值
        /// 设计这个类与软件语言无关
        /// txn_type    交易类型 char 3
        /// track2      2磁迹 char 38
        /// track3      3磁迹 char 105
        /// tr_amount   交易金额 char 13
        /// pos_client_no POS编号 char 16
        /// oper_no     操作员编号 char 16
        /// mis_trade_number MIS厂订单流水号 char 16
        /// retcode     交易返回码 char 3
        /// pan         卡号 char 20
        /// txn_date    交易日期 char 9
        /// txn_time    交易时间 char 7
        /// card_bank_code 卡发卡行号码 char 20
        /// trade_bank_code 交易行号码 char 20
        /// bank_name   银行名称 char 60
        /// batch_no    批次号 char 7
        /// systrace    系统跟踪号 char 7
        /// ref_no      交易参考号 char 13
        /// auth_no     授权号 char 7
        /// pid         char 19
        /// reference   查询备注 char 60
        /// retInfo     交易返回信息 char 120
        /// PrintFilePath  打印文件路径 char 256 扩展
        /// ---------------------------------------
        /// 先判断是否是POS成功应答，如果成功则使用这里面返回的数据再加载其它数据
        /// </summary>
        private class MIS_POS_STR
        {
            /// <summary>
            /// 交易类型（从厂商收到的参数）
            /// </summary>
            public string txn_type
            {
                // Bytes 0–2. Every getter decodes its range, turns NUL bytes into spaces and
                // trims, so an unset field reads as an empty string.
                get
                {
                    return Encoding.ASCII.GetString(_baseData, 0, 3).Replace('\0', ' ').Trim();
                }
                // Setters copy at most the field's width and ignore null or empty values, leaving
                // the old bytes in place. A shorter value overwrites only its own length, so the
                // bytes after it keep what was there before, which is zeros in a new buffer.
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes(value);
                        Array.Copy(bytes, 0, _baseData, 0, bytes.Length > 3 ? 3 : bytes.Length);
                    }
                }
            }

            /// <summary>
            /// 交易金额（厂商输入）
            /// </summary>
            public decimal tr_amount
            {
                // Reads the 12 ASCII digits at bytes 146–157 as cents: "000000001234" gives 12.34.
                // Anything unparsable, including an all-NUL field that trims to an empty string,
                // gives 0.
                get
                {
                    decimal rtv = 0;
                    if (decimal.TryParse(Encoding.ASCII.GetString(_baseData, 146, 12).Replace('\0', ' ').Trim(), out rtv))
                    {
                        rtv = rtv / 100;
                    }
                    else
                    {
                        rtv = 0;
                    }
                    return rtv;
                }
                // Zero and negative amounts are written as twelve zeros, and 12.34 becomes
                // "000000001234". Convert.ToInt32 rounds to the nearest cent and throws
                // OverflowException above Int32.MaxValue cents. Byte 158, the 13th byte of the
                // field, is never written.
                set
                {
                    decimal val = 0;
                    if (value > 0)
                    {
                        val = value;
                    }
                    byte[] bytes = Encoding.ASCII.GetBytes(Convert.ToInt32(val * 100).ToString().PadLeft(12, '0'));
                    Array.Copy(bytes, 0, _baseData, 146, bytes.Length);
                }
            }

            /// <summary>
            /// 商户收款机号（厂商输入）
            /// </summary>
            public string pos_client_no
            {
                get
                {
                    // Bytes 159–174; a 16-character value fills the field completely, with no
                    // terminating zero left.
                    return Encoding.ASCII.GetString(_baseData, 159, 16).Replace('\0', ' ').Trim();
                }
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes(value);
                        Array.Copy(bytes, 0, _baseData, 159, bytes.Length > 16 ? 16 : bytes.Length);
                    }
                }
            }

            /// <summary>
            /// 操作员号（厂商输入）
            /// </summary>
            public string oper_no
            {
                get
                {
                    return Encoding.ASCII.GetString(_baseData, 175, 16).Replace('\0', ' ').Trim();
                }
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes(value);
                        Array.Copy(bytes, 0, _baseData, 175, bytes.Length > 16 ? 16 : bytes.Length);
                    }
                }
            }

            /// <summary>
            /// 厂商交易流水号（厂商输入）
            /// </summary>
            public string mis_trade_number
            {
                get
                {
                    return Encoding.ASCII.GetString(_baseData, 191, 16).Replace('\0', ' ').Trim();
                }
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes(value);
                        Array.Copy(bytes, 0, _baseData, 191, bytes.Length > 16 ? 16 : bytes.Length);
                    }
                }
            }

            /// <summary>
            /// 交易返回码
            /// </summary>
            public string retcode
            {
                get
                {
                    // Read-only: only the reply fills bytes 207–209, and CallMeth compares the
                    // trimmed value with "00".
                    return Encoding.ASCII.GetString(_baseData, 207, 3).Replace('\0', ' ').Trim();
                }
            }

            /// <summary>
            /// 卡号
            /// </summary>
            public string pan
            {
                get
                {
                    return Encoding.ASCII.GetString(_baseData, 210, 20).Replace('\0', ' ').Trim();
                }
            }

            /// <summary>
            /// 交易日期
            /// </summary>
            public DateTime txn_date
            {
                // Joins bytes 230–233, 234–235 and 236–237 of the date field with bytes 239–240,
                // 241–242 and 243–244 of the time field, skipping byte 238, so YYYYMMDD and hhmmss
                // become "YYYY-MM-DD hh:mm:ss".
                get
                {
                    DateTime dt = DateTime.Now;
                    StringBuilder sb = new StringBuilder();
                    sb.Append(Encoding.ASCII.GetString(_baseData, 230, 4));
                    sb.Append("-");
                    sb.Append(Encoding.ASCII.GetString(_baseData, 234, 2));
                    sb.Append("-");
                    sb.Append(Encoding.ASCII.GetString(_baseData, 236, 2));
                    sb.Append(" ");
                    sb.Append(Encoding.ASCII.GetString(_baseData, 239, 2));
                    sb.Append(":");
                    sb.Append(Encoding.ASCII.GetString(_baseData, 241, 2));
                    sb.Append(":");
                    sb.Append(Encoding.ASCII.GetString(_baseData, 243, 2));
                    // If the bytes do not form a valid date, as with an unfilled field, the
                    // current time is returned instead.
                    if (!DateTime.TryParse(sb.ToString(), out dt))
                    {
                        dt = DateTime.Now;
                    }
                    return dt;
                }
                // Writes only year, month and day and leaves the time bytes untouched; the year is
                // not padded, so it fills exactly four bytes only for years 1000–9999.
                set
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(value.Year.ToString());
                    Array.Copy(bytes, 0, _baseData, 230, bytes.Length);
                    bytes = Encoding.ASCII.GetBytes(value.Month.ToString().PadLeft(2, '0'));
                    Array.Copy(bytes, 0, _baseData, 234, bytes.Length);
                    bytes = Encoding.ASCII.GetBytes(value.Day.ToString().PadLeft(2, '0'));
                    Array.Copy(bytes, 0, _baseData, 236, bytes.Length);
                }
            }

            /// <summary>
            /// 交易时间
            /// </summary>
            public DateTime txn_time
            {
                // Returns the same combined value as txn_date, read from the same bytes.
                get
                {
                    DateTime dt = DateTime.Now;
                    StringBuilder sb = new StringBuilder();
                    sb.Append(Encoding.ASCII.GetString(_baseData, 230, 4));
                    sb.Append("-");
                    sb.Append(Encoding.ASCII.GetString(_baseData, 234, 2));
                    sb.Append("-");
                    sb.Append(Encoding.ASCII.GetString(_baseData, 236, 2));
                    sb.Append(" ");
                    sb.Append(Encoding.ASCII.GetString(_baseData, 239, 2));
                    sb.Append(":");
                    sb.Append(Encoding.ASCII.GetString(_baseData, 241, 2));
                    sb.Append(":");
                    sb.Append(Encoding.ASCII.GetString(_baseData, 243, 2));
                    if (!DateTime.TryParse(sb.ToString(), out dt))
                    {
                        dt = DateTime.Now;
                    }
                    return dt;
                }
            }
            /// <summary>
            /// 卡发卡行号码
            /// </summary>
            public string card_bank_code
            {
                get
                {
                    return Encoding.ASCII.GetString(_baseData, 246, 20).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 交易行号码
            /// </summary>
            public string trade_bank_code
            {
                get
                {
                    return Encoding.ASCII.GetString(_baseData, 266, 20).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 银行名称
            /// </summary>
            public string bank_name
            {
                get
                {
                    // Fields that can carry Chinese text (bank_name, reference, retInfo,
                    // PrintFilePath) are decoded as GB2312, and the rest as ASCII.
                    return Encoding.GetEncoding("GB2312").GetString(_baseData, 286, 60).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 批次号
            /// </summary>
            public string batch_no
            {
                get
                {
                    return Encoding.ASCII.GetString(_baseData, 346, 7).Replace('\0', ' ').Trim();
                }
            }

            /// <summary>
            /// POS流水号
            /// </summary>
            public string systrace
            {
                get
                {
                    return Encoding.ASCII.GetString(_baseData, 353, 7).Replace('\0', ' ').Trim();
                }
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes(value);
                        Array.Copy(bytes, 0, _baseData, 353, bytes.Length > 7 ? 7 : bytes.Length);
                    }
                }
            }

            /// <summary>
            /// 系统参考号
            /// </summary>
            public string ref_no
            {
                get
                {
                    return Encoding.ASCII.GetString(_baseData, 360, 13).Replace('\0', ' ').Trim();
                }
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes(value);
                        Array.Copy(bytes, 0, _baseData, 360, bytes.Length > 13 ? 13 : bytes.Length);
                    }
                }
            }

            /// <summary>
            /// 授权号
            /// </summary>
            public string auth_no
            {
                get
                {
                    return Encoding.ASCII.GetString(_baseData, 373, 7).Replace('\0', ' ').Trim();
                }
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes(value);
                        Array.Copy(bytes, 0, _baseData, 373, bytes.Length > 7 ? 7 : bytes.Length);
                    }
                }
            }
            public string pid
            {
                get
                {
                    return Encoding.ASCII.GetString(_baseData, 380, 19).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 查询备注
            /// </summary>
            public string reference
            {
                get
                {
                    return Encoding.GetEncoding("GB2312").GetString(_baseData, 399, 60).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 交易返回信息
            /// </summary>
            public string retInfo
            {
                get
                {
                    return Encoding.GetEncoding("GB2312").GetString(_baseData, 459, 120).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 打印文件路径 char 256 扩展
            /// </summary>
            public string PrintFilePath
            {
                get
                {
                    return Encoding.GetEncoding("GB2312").GetString(_baseData, 579, 256).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 基础数据
            /// </summary>
            public byte[] BaseData
            {
                get
                {
                    return _baseData;
                }
                set
                {
                    // Only arrays of at least 835 bytes replace the buffer, and null or shorter
                    // ones are ignored without error. The getter hands out the buffer itself,
                    // which is how the native call's writes become visible through outStr.
                    if (value != null && value.Length > 834)
                    {
                        _baseData = value;
                    }
                }
            }

            /// <summary>
            /// Property offsets: txn_type 0, tr_amount 146, pos_client_no 159, oper_no 175,
            /// mis_trade_number 191, retcode 207, pan 210, date 230, time 239, card_bank_code 246,
            /// trade_bank_code 266, bank_name 286, batch_no 346, systrace 353, ref_no 360, auth_no
            /// 373, pid 380, reference 399, retInfo 459, PrintFilePath 579 for 256 bytes, ending at
            /// 835. Bytes 3–145 have no property, and a new instance starts all zeros.
            /// </summary>
            private byte[] _baseData = new byte[835];
        }

        /// <summary>
        /// Mis接口
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="outData"></param>
        /// <returns></returns>
        [DllImport("TydMisPos", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int Mis_Pos_Trade(byte[] inData, byte[] outData);

        #endregion

        #region ibp.js接口文档

        /// <summary>
        /// 签到           txn_type = 1
        /// 消费           txn_type = 2
        /// 消费撤销       txn_type = 3
        /// 退货           txn_type = 4
        /// 余额查询       txn_type = 5
        /// 结算           txn_type = 6
        /// 补打小票       txn_type = 7
        /// </summary>
        public Bank007()
        {
            BankCode="007";
            BankName="闻喜农商银行接口";
        }
        #endregion

        #region 交易
        /// <summary>
        /// 银行接口：闻喜农商银行接口
        /// </summary>
        /// <param name="input">输入参数</param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Return and Cancel both become "3", and CallMeth then sends a void (3) or a refund
            // (4) depending on the original date. "8" is an internal code for reprinting a given
            // transaction and still goes out as txn_type 7.
            switch (input.TransType)
            {
                case TransType.Pay://卡消费
                    return CallMeth(input, "2");

                case TransType.SignIn://签到
                    return CallMeth(input, "1");

                case TransType.Settle://结算
                    return CallMeth(input, "6");

                case TransType.Query://余额查询
                    return CallMeth(input, "5");

                case TransType.PrintLast://补打小票---如果没有交易，是不能补打小票了
                    return CallMeth(input, "7");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "8");

                case TransType.Return://退货
                case TransType.Cancel://撤消
                    return CallMeth(input, "3");

                default:
                    return new BankParm() { Response = 0, MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            MIS_POS_STR mis_inPOSSTR = new MIS_POS_STR();
            BankParm output = new BankParm() { Response = 0 };
            switch (ls_transType)
            {
                // Only payment and the void/refund path send terminal, operator and flow number;
                // the other codes send just txn_type and a zero amount.
                case "2":
                    output.TransType = TransType.Pay;				//交易类型
                    mis_inPOSSTR.txn_type = "2";
                    mis_inPOSSTR.tr_amount = input.Amount;
                    mis_inPOSSTR.pos_client_no = input.PosID;
                    mis_inPOSSTR.oper_no = input.OperID;
                    mis_inPOSSTR.mis_trade_number = input.FlowNo;
                    break;
                case "7":
                    output.TransType = TransType.PrintLast;
                    // Case "7" leaves systrace unset, while "8" fills it from input.ReferenceNo;
                    // both send txn_type 7.
                    mis_inPOSSTR.txn_type = "7";
                    mis_inPOSSTR.tr_amount = 0;
                    break;
                case "8":
                    output.TransType = TransType.PrintTheTrans;
                    mis_inPOSSTR.txn_type = "7";
                    mis_inPOSSTR.systrace = input.ReferenceNo;
                    mis_inPOSSTR.tr_amount = 0;                   //如果不填写会出错误
                    break;
                case "5":
                    output.TransType = TransType.Query;
                    mis_inPOSSTR.txn_type = "5";
                    mis_inPOSSTR.tr_amount = 0;
                    break;
                case "6":
                    output.TransType = TransType.Settle;
                    mis_inPOSSTR.txn_type = "6";
                    mis_inPOSSTR.tr_amount = 0;
                    break;
                case "1":
                    output.TransType = TransType.SignIn;
                    mis_inPOSSTR.txn_type = "1";
                    mis_inPOSSTR.tr_amount = 0;
                    break;
                case "3"://退货或撤销
                    output.TransType = TransType.Cancel;
                    if (string.IsNullOrEmpty(input.Memo))
                    {
                        output.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return output;
                    }
                    // Memo must have exactly four parts, as written on success below: reference
                    // number, trace number, original amount, original date-time. A blank first or
                    // second part, or an amount or date that does not parse, refuses the call
                    // before the terminal is reached.
                    string[] refer = input.Memo.Split(new char[] { '/' });
                    decimal returnAmount;
                    DateTime queryDate;
                    if (refer.Length != 4
                        || string.IsNullOrEmpty(refer[0].Trim())
                        || string.IsNullOrEmpty(refer[1].Trim())
                        || !decimal.TryParse(refer[2].Trim(), out returnAmount)
                        || !DateTime.TryParse(refer[3].Trim(), out queryDate)
                        )
                    {
                        output.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return output;
                    }
                    // Whole calendar days since the original; a future date gives a negative value
                    // and so takes the refund branch.
                    int days = (DateTime.Now.Date - queryDate.Date).Days;
                    if (input.Amount > returnAmount)
                    {
                        StringBuilder rtv = new StringBuilder();
                        rtv.Append("当前退货金额[");
                        rtv.Append(input.Amount);
                        rtv.Append("]大于原付款金额[");
                        rtv.Append(returnAmount);
                        rtv.Append("]不能进行银联卡退款");
                        output.MessageText = rtv.ToString();
                        return output;
                    }
                    // On the same day only the full amount is allowed, a larger one having been
                    // rejected above and a smaller one rejected here, and a void goes out with the
                    // original trace number. On any other day a refund carries both reference and
                    // trace numbers and may be partial: 30.00 of 50.00 goes out as "000000003000".
                    if (days == 0)
                    {
                        if (returnAmount > input.Amount)
                        {
                            output.MessageText = "当天撤消银联卡付款，必须全退！";
                            return output;
                        }
                        mis_inPOSSTR.txn_type = "3";
                        mis_inPOSSTR.tr_amount = input.Amount;
                        mis_inPOSSTR.systrace = refer[1].Trim();
                    }
                    else
                    {
                        mis_inPOSSTR.txn_type = "4";
                        mis_inPOSSTR.tr_amount = input.Amount;
                        mis_inPOSSTR.ref_no = refer[0].Trim();
                        mis_inPOSSTR.systrace = refer[1].Trim();
                    }
                    mis_inPOSSTR.pos_client_no = input.PosID;
                    mis_inPOSSTR.oper_no = input.OperID;
                    mis_inPOSSTR.mis_trade_number = input.FlowNo;
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            //开始发动交易
            string inifile = Path.Combine(System.Windows.Forms.Application.StartupPath, "print.txt");
            if (File.Exists(inifile))
            {
                File.Delete(inifile);
            }
            // A fresh, zeroed buffer receives the reply, and reading retcode, pan and the rest
            // afterwards works because BaseData returns the very array the native side wrote into.
            MIS_POS_STR outStr = new MIS_POS_STR();
            // Success is decided from the reply's retcode, not from the int this returns.
            Mis_Pos_Trade(mis_inPOSSTR.BaseData, outStr.BaseData);
            if (outStr.retcode == "00")
            {
                output.CardNo = outStr.pan;			  //卡号
                // The amount comes from the reply buffer, not the request, and MessageText carries
                // the terminal's retInfo even on success.
                output.Amount = outStr.tr_amount;
                output.ReferenceNo = outStr.ref_no;
                output.MessageText = outStr.retInfo;
                output.OperID = input.OperID;
                output.OperName = input.OperName;
                output.PosID = input.PosID;
                // The caller's TransType replaces the Cancel set for code "3", so the result
                // reports what was requested.
                output.TransType = input.TransType;
                output.Response = 1;
                // The layout reference/trace/amount/date-time matches the refund parser above;
                // when the reply's date bytes do not parse, txn_date supplies the current time.
                StringBuilder mask = new StringBuilder();
                mask.Append(output.ReferenceNo);
                mask.Append('/');
                mask.Append(outStr.systrace);
                mask.Append('/');
                mask.Append(output.Amount);
                mask.Append('/');
                mask.Append(outStr.txn_date.ToString("yyyy-MM-dd HH:mm:ss"));
                output.Memo = mask.ToString();
                output.PrintFile = outStr.PrintFilePath;
            }
            else
            {
                // Response stays 0, and both code and message come from the reply buffer, so an
                // unfilled reply shows an empty code.
                output.MessageText = "交易失败 代码: " + outStr.retcode + " 原因："+outStr.retInfo;
            }
            return output;
        }
        #endregion
    }
}
