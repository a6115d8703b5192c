/*
 * Bank010 turns a BankParm request into one caret-separated string of fixed field positions,
 * passes it to the native Trans_Str function and maps the caret-separated reply back into a
 * BankParm. Request fills an INPUT_DATA from the input according to the transaction type. For
 * returns and cancellations it first checks the slash-separated Memo and asks the user through
 * FrmDR which of the two to perform. Before the native call it deletes the print file, and after a
 * successful reply it waits for that file to appear so its path can be returned. OUTPUT_DATA
 * splits the reply once, and its getters read fixed indexes, so a short reply yields empty, zero
 * or current-time values rather than exceptions.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace EVMETOR.UnionPay
{
    public class Bank010 : BankBase
    {
        /// <summary>
        /// 调用ALLINPAY提供的动态链接库。
        /// </summary>
        /// <param name="inData">传入参数，原样传入从ALLINPAY得到的字符串。</param>
        /// <returns>返回ALLINPAY能够识别的参数。
        /// </returns>
        [DllImport(@"C:\ALLINPAY\ALLINPAY_LIGHT\tlzf.dll")]
        public static extern string Trans_Str(string inData);
        
        //打印文件
        private string prtTxtFile = @"C:\ALLINPAY\ALLINPAY\print.txt";

        public Bank010()
        {
            // "010" is also the prefix of every log entry this class writes.
            BankCode = "010";
            BankName = "通联支付MIS接口v1.0.0";
        }

        /// <summary>
        /// 向010号POS发出交易请求
        /// </summary>
        /// <param name="input">交易参数</param>
        /// <returns>交易结果，
        /// 
        /// 退款的返回Memo格式说明：
        /// 1、POS交易凭证号ReferenceNo/通联主机流水号（12位）/原交易金额/日期（yyyy-MM-dd HH:mm:ss），各参数间用“/”隔开
        /// 
        /// </returns>
        public override BankParm Request(BankParm input)
        {
            // INPUT_DATA starts with field 0 already set to "01"; the switch below fills the other
            // positions for the chosen transaction.
            INPUT_DATA input_data=new INPUT_DATA();

            BankParm result = new BankParm();
            // Response stays 0 unless the library answers with code "00", so every early return
            // below reports failure, with only MessageText set.
            result.Response = 0;
            result.FlowNo = input.FlowNo;
            result.OperID = input.OperID;
            result.OperName = input.OperName;
            result.PosID = input.PosID;
            // OperDate is the local time of the request, not a time reported by the terminal.
            result.OperDate = DateTime.Now;

            // Each case sets result.TransType and the numeric code placed in field 4; only Pay,
            // Cancel and Return send an amount.
            switch (input.TransType)
            {
                case TransType.Pay:
                    result.TransType = TransType.Pay;
                    input_data.TransType = "2";
                    input_data.Amount = input.Amount;
                    input_data.PosNumber = input.PosID;
                    input_data.Operator = input.OperID;
                    break;
                case TransType.SignIn:
                    result.TransType = TransType.SignIn;
                    input_data.TransType = "1";
                    input_data.PosNumber = input.PosID;
                    input_data.Operator = input.OperID;
                    break;
                case TransType.Settle:
                    result.TransType = TransType.Settle;
                    input_data.TransType = "14";
                    input_data.PosNumber = input.PosID;
                    input_data.Operator = input.OperID;
                    break;
                case TransType.Query:
                    result.TransType = TransType.Query;
                    input_data.TransType = "18";
                    input_data.PosNumber = input.PosID;
                    input_data.Operator = input.OperID;
                    break;
                case TransType.PrintLast:
                    result.TransType = TransType.PrintLast;
                    input_data.TransType = "16";
                    input_data.PosNumber = input.PosID;
                    input_data.Operator = input.OperID;
                    break;
                case TransType.PrintTheTrans:
                    // PrintTheTrans is reported back as PrintLast and sends the same code "16"; it
                    // differs only in putting the stored reference number into field 6, padded to
                    // six digits.
                    result.TransType = TransType.PrintLast;
                    input_data.TransType = "16";
                    input_data.OldTraceNumber = input.ReferenceNo;
                    input_data.PosNumber = input.PosID;
                    input_data.Operator = input.OperID;
                    break;
                case TransType.Return:
                // Return and Cancel share one path: the Memo must hold the four values that a
                // successful earlier Request wrote, as trace/host serial/amount/date.
                case TransType.Cancel:
                    //必须查询原交易信息
                    if (String.IsNullOrEmpty(input.Memo))
                    {
                        result.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return result;
                    }

                    string[] memo=input.Memo.Split('/');
                    // Exactly four parts are required; e.g. "248812/008380/99/2013-01-31 11:53:53"
                    // passes, while a memo with three parts or an extra slash is refused.
                    if(memo.Length!=4)
                    {
                        result.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return result;
                    }

                    string traceNumber=memo[0].Trim();
                    string swallow=memo[1].Trim();
                    decimal old_amount=0;
                    DateTime old_datetime;
                    // Every part must be usable: the trace and host serial numbers must be
                    // non-empty, the amount a decimal, and the date readable by DateTime.TryParse
                    // under the current culture.
                    if (String.IsNullOrEmpty(traceNumber) || String.IsNullOrEmpty(swallow) || 
                        !decimal.TryParse(memo[2].Trim(), out old_amount) || 
                        !DateTime.TryParse(memo[3].Trim(),out old_datetime))
                    {
                        result.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return result;
                    }

                    FrmDR frmdr = new FrmDR(BankName);
                    frmdr.ShowDialog();
                    // Only a dialog result of TransType.Cancel selects cancellation; any other
                    // result, including closing the dialog, leads to the return path.
                    bool isCancel = frmdr.Result == TransType.Cancel;
                    frmdr.Dispose();
                    if (isCancel)
                    {
                        // A cancellation must be for the full original amount; e.g. an original 99
                        // with a current 50.00 is refused with a message pointing the user to the
                        // return flow.
                        if (input.Amount != old_amount)
                        {
                            StringBuilder msgInfo = new StringBuilder();
                            msgInfo.Append("当前退款金额[");
                            msgInfo.Append(input.Amount);
                            msgInfo.Append("]不等于原付款金额[");
                            msgInfo.Append(old_amount);
                            msgInfo.Append("]不能进行银联卡撤销,如需部份退商品，请结算机器走退货流程！");
                            result.MessageText = msgInfo.ToString();
                            return result;
                        }

                        // Cancellation sends code "3" and identifies the original by its trace
                        // number in field 6.
                        input_data.TransType = "3";
                        result.TransType = TransType.Cancel;
                        //撤销交易必须传传票号
                        input_data.OldTraceNumber = traceNumber;
                    }
                    else
                    {
                        // Return sends code "4" and identifies the original by its host serial
                        // number in field 9 and its month and day in field 10.
                        input_data.TransType = "4";
                        result.TransType = TransType.Return;
                        //退货必须传之前JOURNAL
                        input_data.HostSerialNumber = swallow;
                        input_data.TransDate = old_datetime;
                    }

                    input_data.Amount = input.Amount;
                    input_data.PosNumber = input.PosID;
                    input_data.Operator = input.OperID;   
                    break;
                default:
                    // Setting a message here also makes the check below skip the native call.
                    result.Response = 0;
                    result.MessageText = "没有此接口";
                    break;
            }

            // An empty MessageText means the switch prepared a request; any message set above is a
            // validation failure, and no call is made.
            if (String.IsNullOrEmpty(result.MessageText))
            {
                try
                {
                    // The old print file is removed so that the later existence check looks for a
                    // file written during this call; a failed deletion is only logged and the call
                    // still proceeds.
                    if (File.Exists(prtTxtFile))
                    {
                        File.Delete(prtTxtFile);
                    }
                }
                catch (Exception ex0)
                {
                    GLog.WriteLog(ex0.Message);
                }

                // Builds a yyyyMMddHHmmss stamp by zero-padding each part, e.g. 2013-01-31
                // 11:53:53 gives 20130131115353; it is appended directly after the data in the log
                // entry.
                string date_now = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') +
                    DateTime.Now.Day.ToString().PadLeft(2, '0');
                date_now = date_now + DateTime.Now.Hour.ToString().PadLeft(2, '0') +
                    DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

                StringBuilder ss0 = new StringBuilder();
                ss0.Append("010下发数据：\r\n");
                // BaseData is rebuilt from the field array on every read, so this value and the
                // one logged in the catch block are the same string.
                string baseData = input_data.BaseData;
                ss0.Append(baseData);
                ss0.Append(date_now);
                GLog.WriteLog(ss0.ToString());

                // Created outside the try so the catch block can log whatever reply was stored; if
                // Trans_Str throws, BaseData is still empty.
                OUTPUT_DATA output_data = new OUTPUT_DATA();
                try
                {
                    // date_end is taken before the native call, so the logged reply time is the
                    // moment the call started.
                    string date_end = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') +
                        DateTime.Now.Day.ToString().PadLeft(2, '0');
                    date_end = date_end + DateTime.Now.Hour.ToString().PadLeft(2, '0') +
                        DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

                    // A null or empty reply is ignored by the setter, leaving no fields, so
                    // RejCode is empty and the failure branch runs.
                    output_data.BaseData = Trans_Str(input_data.BaseData); 
                    
                    StringBuilder ss = new StringBuilder();
                    ss.Append("010返回数据：\r\n");
                    ss.Append(output_data.BaseData);
                    ss.Append(date_end);
                    GLog.WriteLog(ss.ToString());

                    // Only response code "00" in field 20 counts as success.
                    if (output_data.RejCode == "00")
                    {
                        result.CardNo = output_data.CardNumber;
                        result.Amount = output_data.Amount;
                        // This value from field 17 becomes the first Memo part, which the Return
                        // and Cancel path later sends back as the trace number.
                        result.ReferenceNo = output_data.PosTraceNumber;
                        result.MessageText = output_data.RejCodeExplain;
                        // The Memo is written in the same trace/host serial/amount/date layout
                        // that the Return and Cancel path parses, e.g. 248812/008380/99/2013-01-31
                        // 11:53:53.
                        StringBuilder sb0 = new StringBuilder();
                        sb0.Append(result.ReferenceNo);
                        sb0.Append('/');
                        sb0.Append(output_data.HostSerialNumber);
                        sb0.Append('/');
                        sb0.Append(result.Amount);
                        sb0.Append('/');
                        sb0.Append(output_data.TransDate.ToString("yyyy-MM-dd HH:mm:ss"));
                        result.Memo = sb0.ToString();
                        result.Response = 1;

                        Thread.Sleep(100);

                        // After the short pause the loop checks up to eleven times, sleeping one
                        // second after each miss, so it waits about eleven seconds at most; if the
                        // file never appears, PrintFile stays unset while Response remains 1.
                        for (int i = 0; i <= 10; i++)
                        {
                            if (File.Exists(prtTxtFile))
                            {
                                result.PrintFile = prtTxtFile;
                                break;
                            }
                            else
                            {
                                Thread.Sleep(1000);
                            }
                        }
                    }
                    else
                    {
                        // The failure message carries the code from field 20 and the text from
                        // field 21; Response stays 0.
                        result.MessageText = "交易失败 代码: " + output_data.RejCode + " 原因：" + output_data.RejCodeExplain;
                    }
                }
                catch (Exception er)
                {
                    // Logging has its own try so that an error while logging cannot replace the
                    // original exception message; such an error is swallowed.
                    try
                    {
                        StringBuilder sbDebug = new StringBuilder();
                        sbDebug.Append("\r\n---------------------------------\r\n调用010号银联接口发生异常！\r\n异常信息：");
                        sbDebug.Append(er.Message);
                        sbDebug.Append("\r\n010下发数据：\r\n");
                        sbDebug.Append(input_data.BaseData);
                        sbDebug.Append("\r\n\r\n010返回数据：\r\n");
                        sbDebug.Append(output_data.BaseData);
                        sbDebug.Append("\r\n---------------------------------\r\n");
                        GLog.WriteLog(sbDebug.ToString());
                    }
                    catch (Exception)
                    {
                    }

                    StringBuilder sb = new StringBuilder();
                    sb.Append("调用010号银联接口发生异常！\r\n异常信息：");
                    sb.Append(er.Message);
                    // The caller sees the exception text in MessageText, with Response still 0.
                    result.MessageText=sb.ToString();
                }
            }

            return result;
        }

        #region "运行各银行交易数据定义"
        /// <summary>
        /// 上送请求
        /// </summary>
        private class INPUT_DATA
        {
            /// <summary>
            /// 字段分开存于数组，传入该方法去取值
            /// {"01","41000001","01000001","80000","2","1000","","","","","",'','','','','','','','','',''};
            /// </summary>
            /// <returns>字符串</returns>
            public string BaseData
            {
                get
                {
                    // Joins all twenty slots with '^', writing null or empty slots as nothing so
                    // later fields keep their positions; e.g. slots "01", "T1", null and so on
                    // give "01^T1^^..." with 19 separators.
                    StringBuilder result = new StringBuilder();
                    foreach (string sValue in _baseData)
                    {
                        if (!String.IsNullOrEmpty(sValue))
                        {
                            result.Append(sValue);
                        }

                        result.Append("^");
                    }

                    if (result.Length > 0)
                    {
                        // Each slot appends a caret after itself, so this drops the one trailing
                        // caret after the last slot.
                        result.Remove(result.Length - 1, 1);
                    }

                    return result.ToString();
                }

            }

            /// <summary>
            /// Twenty positional fields; the setters write indexes 0 to 6, 9 and 10, and the rest
            /// stay null and are sent empty.
            /// </summary>
            private string [] _baseData = new string [20];

            //构造方法
            public INPUT_DATA()
            {
                _baseData[0] = "01";
            }

            /// <summary>
            /// This setter and the other string setters ignore null or empty values, so an earlier
            /// value is kept rather than cleared.
            /// </summary>
            public string CardType
            {
                set
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        _baseData[0] = value;
                    }
                }
            }

            /// <summary>
            /// 终端号(8位)
            /// </summary>
            public string PosNumber
            {
                set
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        _baseData[1] = value;
                    }
                }
            }

            /// <summary>
            /// 商户号(15)
            /// </summary>
            public string StoreNumber
            {
                set
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        _baseData[2] = value;
                    }
                }
            }
            /// <summary>
            /// 操作员号(6位)
            /// </summary>
            public string Operator
            {
                set
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        _baseData[3] = value;
                    }
                }
            }
            /// <summary>
            /// 交易类型(2)
            /// </summary>
            public string TransType
            {
                set
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        _baseData[4] = value;
                    }
                }
            }
            /// <summary>
            /// 交易金额(10)
            /// </summary>
            public decimal Amount
            {
                set
                {
                    // Zero or negative amounts are sent as 0; others are rounded to two places
                    // with banker's rounding and formatted with the current culture, e.g. 12.345
                    // gives "12.34" and 99.00 gives "99.00".
                    decimal money = 0;
                    if (value > 0)
                    {
                        money = value;
                    }
                    _baseData[5] = Math.Round(money,2).ToString();
                }
            }

            /// <summary>
            /// 交易凭证(6)
            /// </summary>
            public string OldTraceNumber
            {
                set
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Left-padded with zeros to six characters, e.g. "123" becomes "000123";
                        // longer values are kept whole.
                        _baseData[6] = value.PadLeft(6, '0');
                    }
                }
            }


            /// <summary>
            /// 01主机流水号(12)
            /// </summary>
            public string HostSerialNumber
            {
                set
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Left-padded with zeros to twelve characters, e.g. "8380" becomes
                        // "000000008380".
                        _baseData[9] = value.PadLeft(12,'0');
                    }
                }
            }

            /// <summary>
            /// 02原交易日期(4)
            /// </summary>
            public DateTime TransDate
            {
                set
                {
                    // Only month and day are sent, as MMdd, e.g. 2013-01-31 gives "0131"; the year
                    // and time are dropped.
                    StringBuilder sb = new StringBuilder();
                    sb.Append(value.Month.ToString().PadLeft(2, '0'));
                    sb.Append(value.Day.ToString().PadLeft(2, '0'));
                    _baseData[10] = sb.ToString();
                }
            }
        }

        /// <summary>
        /// 返回响应
        /// </summary>
        private class OUTPUT_DATA
        {
            /// <summary>
            /// Keeps the raw reply for logging, while _baseData holds its '^'-separated fields;
            /// both keep their defaults until a non-empty reply is assigned.
            /// </summary>
            private string _baseDataStr = String.Empty;

            private string[] _baseData;

            /// <summary>
            /// 响应数据
            /// 例如：000011^TPDU^00^64 00 64 00 WorkWaitting  待机中.	^这里是PAN^^^^01 0E 0X 00 STATUS RESPONSE FOR POS 从键盘得到的命令应答信息*  收到的命令是成功的。	^主机返回的热敏打印内容...^成功^配置文件已更新      
            /// </summary>
            public string BaseData
            {
                get
                {
                    return _baseDataStr;
                }
                set
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        _baseDataStr = value;
                        // Split keeps empty fields, so indexes match positions in the reply; e.g.
                        // "a^^b" gives three fields, the middle one empty.
                        _baseData = value.Split('^');
                    }
                }
            }


            /// <summary>
            /// PAN^8445********3939
            /// </summary>
            public string CardNumber
            {
                get
                {
                    string result = string.Empty;
                    // Each getter checks the array length before indexing, so a short reply yields
                    // an empty value instead of throwing; this field is returned untrimmed.
                    if (_baseData != null && _baseData.Length > 5)
                    {
                        result = _baseData[5];
                    }
                    return result;
                }
            }

            /// <summary>
            /// 主机流水号^008380,
            /// </summary>
            public string HostSerialNumber
            {
                get
                {
                    string result = string.Empty;
                    if (_baseData != null && _baseData.Length > 8)
                    {
                        result = _baseData[8] == null ?  string.Empty : _baseData[8];
                    }

                    return result;
                }
            }

            /// <summary>
            /// 交易凭证号^248812,
            /// </summary>
            public string PosTraceNumber
            {
                get
                {
                    string result = string.Empty;
                    if (_baseData != null && _baseData.Length > 17)
                    {
                        result = _baseData[17] == null ? string.Empty :  _baseData[17];
                    }

                    return result;
                }

            }


            /// <summary>
            /// 响应码^00^,
            /// </summary>
            public string RejCode
            {
                get
                {
                    string result = string.Empty;
                    if (_baseData != null && _baseData.Length > 20)
                    {
                        // The code is trimmed, so padding around "00" in the reply still counts as
                        // success.
                        result = _baseData[20] == null ? string.Empty : _baseData[20].Trim();
                    }

                    return result;
                }
            }
            /// <summary>
            /// 操作状态^销售成功^ 
            /// </summary>
            public string RejCodeExplain
            {
                get
                {
                    string result = string.Empty;
                    if (_baseData != null && _baseData.Length > 21)
                    {
                        result = _baseData[21] == null ?  string.Empty : _baseData[21].Trim();
                    }

                    return result;
                }

            }
            /// <summary>
            /// 交易金额^000000009900^,
            /// </summary>
            public decimal Amount
            {
                get
                {
                    // Field 26 is read as a count of cents: a leading "0" is prepended so an empty
                    // field parses as 0, and the result is divided by 100, e.g. "000000009900"
                    // gives 99; a non-numeric field gives 0.
                    string result = "0";
                    if (_baseData != null && _baseData.Length > 26)
                    {
                        result = _baseData[26] == null ?  "0" : _baseData[26].Trim();
                    }

                    StringBuilder sb = new StringBuilder();
                    sb.Append("0");
                    sb.Append(result);

                    decimal d = 0;
                    if (!decimal.TryParse(sb.ToString(), out d))
                    {
                        d = 0;
                    }

                    return d / 100;
                }

            }

            /// <summary>
            /// 交易日期^20130131^, 交易时间^115353^,
            /// </summary>
            public DateTime TransDate
            {
                get
                {
                    DateTime result;
                    // Builds yyyy-MM-dd HH:mm:ss from field 28 (eight characters) and field 29
                    // (six characters), e.g. "20130131" and "115353" give 2013-01-31 11:53:53; a
                    // missing, wrongly sized or unparseable value gives the current time.
                    if (_baseData != null && _baseData.Length > 29
                        && _baseData[28] != null && _baseData[28].Length == 8
                        && _baseData[29] != null && _baseData[29].Length == 6)
                    {
                        //20130131^115353
                        StringBuilder sb = new StringBuilder();
                        sb.Append(_baseData[28].Substring(0, 4));
                        sb.Append("-");
                        sb.Append(_baseData[28].Substring(4, 2));
                        sb.Append("-");
                        sb.Append(_baseData[28].Substring(6, 2));
                        sb.Append(" ");

                        sb.Append(_baseData[29].Substring(0, 2));
                        sb.Append(":");
                        sb.Append(_baseData[29].Substring(2, 2));
                        sb.Append(":");
                        sb.Append(_baseData[29].Substring(4, 2));

                        if (!DateTime.TryParse(sb.ToString(), out result))
                        {
                            result = DateTime.Now;
                        }
                    }
                    else
                    {
                        result = DateTime.Now;
                    }

                    return result;
                }
            }

            /// <summary>
            /// 交易类型^06^,
            /// 01表示消费
            ///02是消费撤销   
            ///03是退款
            ///05是预授权
            ///06是预授权撤销
            ///   07是预授权完成
            /// </summary>
            public string TransType
            {
                get
                {
                    string result = string.Empty;
                    if (_baseData != null && _baseData.Length > 30)
                    {
                        // Returns field 30 as it stands, without trimming or a null check on the
                        // element.
                        result = _baseData[30];
                    }

                    return result;
                }
            }
        }
        #endregion

    }

}
