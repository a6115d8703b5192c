/*
 * Talks to a terminal through the native mispos call using one fixed-width request string and a
 * 1024-character reply buffer. Request maps each TransType to a letter code. CallMeth fills
 * MIS_POS_STR, concatenates its fields in order, calls mispos and parses the reply at fixed GB2312
 * byte offsets. A three-digit random check value goes out with the request and must come back at
 * offset 169, or the reply is rejected. D and R choose between a same-day void and a later return
 * by comparing OperDate with today.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank131 : BankBase
    {
        //dll  bankpos.dll
        [DllImport(@"c:\gmc\bankpos.dll", EntryPoint = "mispos")]
        private static extern uint mispos(string ls_str_in, StringBuilder ls_str_out);

        public Bank131()
        {
            this.BankCode = "131";
            this.BankName = "收银一体化MISPOS(建行版)V1.4";
            this.NeedRefNo = false;
        }
        /// <summary>
        /// Holds request fields only for concatenation, not for marshaling; with trans at 2 and lrc
        /// at 3, the widths add up to a 63-character request.
        /// </summary>
        public struct MIS_POS_STR
        {
            public String posid; //<8>
            public String operid; //<8>
            public String shopid; // <4>
            public String trans;
            public String amount;  //<12>
            public String old_date; //<8>
            public String old_reference; //<12>
            public String old_trace; //<6>
            public String lrc;   //随机数

        }

        /// <summary>
        /// Query maps to "I" and SignIn to "A". PrintLast and PrintTheTrans both map to "P", and
        /// CallMeth then chooses between them from ReferenceNo.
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
                        return CallMeth(input, "I");
                    }
                case TransType.SignIn: //签到
                    {
                        return CallMeth(input, "A");
                    }
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    {
                        return CallMeth(input, "P");
                    }
                case TransType.Settle: //结算
                    {
                        return CallMeth(input, "S");
                    }

                case TransType.lookup:
                    {
                        return CallMeth(input, "L");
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
        /// 
        /// </summary>
        /// <param name="input">银行卡接口公共传入参数</param>
        /// <param name="ls_transType">传入code（C 消费,D 退货,R 撤销,P 重打印,S 结算,I 查询信息,A 签到...）</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm reData = new BankParm();
            MIS_POS_STR str_pos = new MIS_POS_STR();
            string printFile = "";

            try
            {
                reData.Response = 0;
                // PadLeft right-aligns the IDs to 8 but never truncates, so an ID longer than 8
                // would shift every later field of the request.
                string ls_PosId = input.PosID.Trim().PadLeft(8, ' ');
                string ls_OperId = input.OperID.Trim().PadLeft(8, ' ');
                int money = Convert.ToInt32(input.Amount * 100);
                string amount = money.ToString().PadLeft(12, '0');
                string ls_lrc = "";
                // Builds the check value from three digits; Next(9) yields 0 to 8, so each digit
                // falls in that range, e.g. "305".
                Random ran = new Random();
                while (ls_lrc.Length < 3)
                {
                    ls_lrc += ran.Next(9).ToString();
                }
                str_pos.posid = ls_PosId;  //<8>
                str_pos.operid = ls_OperId; //<8>
                str_pos.shopid = Space(4);// <4>
                //交易类型  <2> 
                //消费：01
                //撤消：02
                //退货：09
                //预授权：11
                //预授权完成：13
                //预授权撤消：10
                //重打印:12
                //查询:03
                //结算:14  
                str_pos.amount = amount;  //<12>
                // The original-transaction fields default to spaces and are filled only by D, R or
                // P.
                str_pos.old_date = Space(8);
                str_pos.old_reference = Space(12);
                str_pos.old_trace = Space(6);
                str_pos.lrc = ls_lrc;
                switch (ls_transType)
                {
                    case "C": //消费
                        {
                            str_pos.trans = "01";   //消费 <2> 交易类型
                            reData.TransType = TransType.Pay;
                            break;
                        }
                    case "D": //退款
                    case "R":
                        {
                            // A same-day sale (days 0) is voided with "02", using the Memo's
                            // second part as the 6-digit original trace, e.g. "123" becomes
                            // "000123". Any other day, including a future OperDate, is returned
                            // with "09", OperDate as yyyyMMdd and the Memo's third part
                            // right-aligned to 12. A Memo with too few parts throws, and the outer
                            // catch reports it.
                            if (input.Memo.Length > 0)
                            {
                                string[] s1 = input.Memo.Split('/');
                                DateTime ndatetime = DateTime.Now.Date;
                                DateTime OperDate = input.OperDate.Date;
                                //退货日期小于等于当天日期
                                int days = (ndatetime - OperDate).Days;
                                if (days >= 0 && days < 1)
                                {
                                    str_pos.trans = "02"; //撤消：02
                                    str_pos.old_trace = s1[1].PadLeft(6, '0');//原POS流水 <6>
                                    reData.TransType = TransType.Cancel;
                                }
                                else
                                {
                                    str_pos.trans = "09";//退货：09
                                    str_pos.old_date = OperDate.ToString("yyyyMMdd");//原交易日期<8>
                                    str_pos.old_reference = s1[2].PadLeft(12, ' ');//原交易参考号<12>
                                    reData.TransType = TransType.Return;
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
                    case "I": //查询
                        {
                            str_pos.trans = "03"; //<2>
                            reData.TransType = TransType.Query;
                            break;
                        }

                    case "S": //结算
                        {
                            reData.TransType = TransType.Settle;
                            str_pos.trans = "14";
                            break;
                        }
                    case "P":
                        {
                            str_pos.trans = "12"; //重打印
                            // A blank or whitespace ReferenceNo reprints the last receipt with old
                            // trace "000000".
                            if (!string.IsNullOrEmpty(input.ReferenceNo.Trim()))
                            {
                                reData.TransType = TransType.PrintTheTrans;
                                str_pos.old_trace = Util.fun(input.ReferenceNo.Trim(), 6, '0', true);// 原POS流水 <6>
                            }
                            else
                            {
                                reData.TransType = TransType.PrintLast;
                                str_pos.old_trace = "000000";
                            }
                            break;
                        }
                    case "A":  //签到
                        {
                            reData.TransType = TransType.SignIn;
                            str_pos.trans = "90"; //<2>
                            break;
                        }
                    case "L":
                        {
                            reData.TransType = TransType.lookup;
                            str_pos.trans = "15"; //<2>
                            break;
                        }

                    default:
                        {
                            reData.MessageText = "没有此交易类型";
                            return reData;
                        }


                }

                // The concatenation order is the request layout: posid, operid, shopid, trans,
                // amount, old_date, old_reference, old_trace, lrc.
                string ls_dataflag = str_pos.posid + str_pos.operid + str_pos.shopid
                   + str_pos.trans + str_pos.amount + str_pos.old_date + str_pos.old_reference
                   + str_pos.old_trace + str_pos.lrc;

                //传出数据为1024字节
                StringBuilder ls_result = new StringBuilder(Space(1024));

                try
                {
                    GLog.WriteLog("银联接口入参:" + ls_dataflag);
                    mispos(ls_dataflag, ls_result);
                    GLog.WriteLog("银联接口出参:" + ls_result.ToString());
                }
                catch (Exception ex)
                {
                    reData.MessageText = "银联接口异常，" + ex.Message;
                    GLog.WriteLog("银联接口异常，" + ex.Message);
                    return reData;
                }

                // Reply fields are byte positions in the GB2312 encoding of the reply: code at 0
                // (2 bytes), card at 6 (30), memo part at 36 (6), message at 66 (40), merchant at
                // 106 (15), terminal at 121 (8), reference at 149 (12) and check value at 169 (3).
                System.Text.Encoding utf8 = System.Text.Encoding.GetEncoding("GB2312");
                byte[] tmpData = utf8.GetBytes(ls_result.ToString());
                string ls_ResCode = utf8.GetString(tmpData, 0, 2);

                string ret_lrc = utf8.GetString(tmpData, 169, 3);
                // Success needs both the "00" code and the echoed check value; a matching code
                // with a different check value is still a failure.
                if (ls_ResCode == "00")
                {
                    //卡号+批次号+POS流水+主机流水+检索参考号
                    if (ret_lrc == ls_lrc)
                    {
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            string ls_AcctNo = utf8.GetString(tmpData, 6, 30).Trim();
                            // A blank or all-F card field becomes a 19-nine placeholder, and
                            // longer numbers are cut to 20 characters.
                            if (ls_AcctNo.Trim().Length == 0 || ls_AcctNo.Trim() == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                            { ls_AcctNo = "9999999999999999999"; }
                            if (ls_AcctNo.Trim().Length >= 20)
                            {
                                ls_AcctNo = ls_AcctNo.Trim().Substring(0, 20).Trim();
                            }

                            string ls_Amount = utf8.GetString(tmpData, 36, 6);
                            string ls_RefNum = utf8.GetString(tmpData, 149, 12);

                            // Memo is "card label/six bytes at offset 36/reference"; a later D or
                            // R reads parts 1 and 2 back as the original trace and reference.
                            string boss = "银联/" + ls_Amount + "/" + ls_RefNum;

                            reData.Response = 1;
                            reData.CardNo = ls_AcctNo;
                            // The amount is echoed from the input, not parsed from the reply.
                            reData.Amount = input.Amount;
                            reData.ReferenceNo = ls_RefNum;
                            //商户号<15>
                            reData.MerchantNo = utf8.GetString(tmpData, 106, 15);
                            //终端号<8>
                            reData.TerminalNo = utf8.GetString(tmpData, 121, 8);

                            // PrintFile stays the empty string set at the start.
                            reData.PrintFile = printFile;

                            reData.OperID = input.OperID;
                            reData.OperName = input.OperName;
                            reData.Memo = boss;
                            reData.MessageText = "";
                        }
                        else
                        {

                            // Query, settlement, reprint, sign-in and lookup succeed with no card,
                            // a zero amount and reference "000000".
                            reData.Response = 1;
                            reData.CardNo = "";
                            reData.Amount = 0;
                            reData.ReferenceNo = "000000";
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

                        reData.MessageText = "传入数据和传出数据的校验码不一致";
                    }
                }
                else
                {
                    reData.Response = 0;

                    // The error text is the 40 bytes at offset 66, returned untrimmed.
                    reData.MessageText = utf8.GetString(tmpData, 66, 40);
                }

            }
            catch (Exception ex)
            {
                // Also catches parse and range errors, such as a reply whose GB2312 form is
                // shorter than 172 bytes, with Response still 0.
                reData.MessageText = "银联接口异常，" + ex.Message;
                return reData;
            }

            return reData;

        }

        /// <summary>
        /// Returns count spaces; Space(0) returns an empty string.
        /// </summary>
        protected string Space(int count)
        {
            string temp=string.Empty;

            temp = string.Empty.PadLeft(count, ' ');

            return temp;
        }


    } //BankPos
}
