/*
 * Adapts BankParm requests to the IntelligentPosLib itlgposClass control. Request maps the
 * TransType to a letter, and CallMeth creates a fresh itlgposClass for each call and invokes the
 * matching Do method. The first two characters of the returned string decide success. A sale asks
 * the operator for a payment type and stores it in Memo as "000000/type". Cancels and returns read
 * that type back and choose between cancel and return by the original document's date. Each
 * response is written to returnbank_ex.txt under the startup path, replacing the previous one.
 */
using System;
using System.Windows.Forms;
using IntelligentPosLib;
using System.IO;


namespace EVMETOR.UnionPay
{
    public class Bank102 : BankBase
    {
        public Bank102()
        {
            this.BankCode = "102";
            this.BankName = "浙江农信/建行银联接口(ver 2017.05)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Five types are handled. Printing, settlement and any other type get the "no such
        /// interface" message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");        //消费
                case TransType.Cancel: return CallMeth(input, "D");        //撤销
                case TransType.Return: return CallMeth(input, "R");        //退货
                case TransType.Query: return CallMeth(input, "Q");        //查询余额
                case TransType.SignIn: return CallMeth(input, "A");        //设备参数下载（签到）
                default: return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// sh_ret starts with Response 0 and becomes 1 only when the response code is "00", so
        /// every early return reports failure. ls_printFile is never assigned, so PrintFile is
        /// empty on success.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm sh_ret = new BankParm();
            sh_ret.Response = 0;                //默认设置为失败
            string ls_Response = string.Empty;    //返回值
            string ls_payType = string.Empty;   //类型
            string ls_printFile = string.Empty;        //打印文件
            string ls_tradeDate;                //交易日期  yyyymmdd
            string ls_date = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            switch (ls_transType)
            {
                case "C":
                    {
                        //消费交易要素设置
                        sh_ret.TransType = TransType.Pay;
                        // bankNo is passed straight to DoConsume as the payment type. The amount
                        // goes as an unpadded count of cents, e.g. 12.34 becomes "1234".
                        FrmBankchoose102 fbc_bank = new FrmBankchoose102();
                        fbc_bank.ShowDialog();
                        ls_payType = fbc_bank.bankNo;
                        if (string.IsNullOrEmpty(ls_payType))
                        {
                            MessageBox.Show("未选择交易方式！", "提示");
                            return sh_ret;
                        }
                        try
                        {
                            IntelligentPosLib.itlgposClass lop_con = new IntelligentPosLib.itlgposClass();
                            ls_Response = lop_con.DoConsume(ls_payType, Convert.ToInt32((input.Amount * 100)).ToString());
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        break;
                    }

                // Cancel and return share this path. Only the second part of Memo is read, into
                // ls_payType, and it is echoed back in the result Memo. DoRefund and DoReturnGoods
                // take no arguments, so nothing from the original transaction is passed to the
                // control.
                case "D":
                case "R":
                    {
                        sh_ret.TransType = TransType.Cancel;
                        DateTime ldt_new = System.DateTime.Now.Date;       //当前账套日期
                        DateTime ldt_old = input.OperDate.Date;            //原单据日期
                        ls_tradeDate = ldt_old.Year.ToString() + ldt_old.Month.ToString().PadLeft(2, '0') + ldt_old.Day.ToString().PadLeft(2, '0');
                        ls_date = ls_tradeDate + ldt_old.Hour.ToString().PadLeft(2, '0') + ldt_old.Minute.ToString().PadLeft(2, '0') + ldt_old.Second.ToString().PadLeft(2, '0');
                        // Both dates are at midnight, so 0 means the same calendar day and selects
                        // DoRefund. Any other value, including a negative one, selects
                        // DoReturnGoods.
                        TimeSpan ts = ldt_new - ldt_old;
                        int diffDays = ts.Days;
                        string[] vSoureTraceNo = input.Memo.Split('/');
                        if (vSoureTraceNo.Length > 1)
                        {
                            ls_payType = vSoureTraceNo[1];
                        }
                        else
                        {
                            MessageBox.Show("退货失败,请确认单号!");
                            return sh_ret;
                        }
                        if (diffDays >= 0 && diffDays < 1)
                        {
                            sh_ret.TransType = TransType.Cancel;
                            //---------------------当日撤销
                            try
                            {
                                IntelligentPosLib.itlgposClass lod_cancel = new IntelligentPosLib.itlgposClass();
                                ls_Response = lod_cancel.DoRefund();
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                            break;
                        }
                        else
                        {
                            sh_ret.TransType = TransType.Return;
                            //---------------------隔日退货
                            try
                            {
                                IntelligentPosLib.itlgposClass lod_return = new IntelligentPosLib.itlgposClass();
                                ls_Response = lod_return.DoReturnGoods();
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                            break;
                        }

                    }
                case "Q":
                    {
                        sh_ret.TransType = TransType.Query;
                        try
                        {
                            IntelligentPosLib.itlgposClass lod_query = new IntelligentPosLib.itlgposClass();
                            ls_Response = lod_query.DoGetBalance();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        break;
                    }
                case "A":
                    {
                        sh_ret.TransType = TransType.SignIn;
                        try
                        {
                            IntelligentPosLib.itlgposClass lod_sign = new IntelligentPosLib.itlgposClass();
                            ls_Response = lod_sign.DoSignIn();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        break;
                    }
                default:
                    return new BankParm() { MessageText = "没有此接口" };

            }
            string reRet = string.Empty;

            // The first two characters are the response code. A response shorter than two
            // characters throws ArgumentOutOfRangeException, and a null response throws
            // NullReferenceException.
            string ls_flag = ls_Response.Substring(0, 2); //交易响应
            if (ls_flag != "00")
            {
                #region 交易失败...
                // Translates the code into a message. Codes not listed give 未知错误. The full raw
                // response is included in MessageText ahead of the explanation.
                switch (ls_flag)
                {
                    case "01": reRet = "系统异常"; break;
                    case "02": reRet = "暂不支持的交易类型"; break;
                    case "03": reRet = "参数错误"; break;
                    case "04": reRet = "解析终端响应报文失败"; break;
                    case "05": reRet = "交易失败"; break;
                    case "06": reRet = "通讯异常"; break;
                    case "11": reRet = "交易失败，自助开通失败"; break;
                    case "12": reRet = "签到失败"; break;
                    case "13": reRet = "MAC校验错误"; break;
                    case "14": reRet = "检卡超时"; break;
                    case "15": reRet = "输密超时"; break;
                    case "16": reRet = "操作超时"; break;
                    case "17": reRet = "交易未知，网络超时"; break;
                    case "18": reRet = "交易失败"; break;
                    case "19": reRet = "交易失败，取消交易"; break;
                    case "20": reRet = "设备繁忙"; break;
                    case "21": reRet = "金额非法"; break;
                    case "23": reRet = "数据包校验错误"; break;
                    case "24": reRet = "数据包解析失败"; break;
                    case "25": reRet = "交易金额超限（小额免密）"; break;
                    case "90": reRet = "交易失败，其它原因"; break;
                    default: reRet = "未知错误"; break;
                }
                sh_ret.MessageText = "交易失败，响应码：" + ls_Response.ToString() + ": " + reRet;
                //*********运行日志
                if (File.Exists(@System.Windows.Forms.Application.StartupPath + @"\returnbank_ex.txt"))   //是否存在文件，有这个文件就删除（确保这个文件只有本交易的数据）
                {
                    File.Delete(@System.Windows.Forms.Application.StartupPath + @"\returnbank_ex.txt");
                    // Entry layout: the type letter in brackets, then the full response, "//", and
                    // the two-character code.
                    File.WriteAllText(@System.Windows.Forms.Application.StartupPath + @"\returnbank_ex.txt", "交易类型：【" + ls_transType + "】" + ls_Response + "//" + ls_flag + "----浙江农信ocx测试日志");
                }
                else
                {
                    File.WriteAllText(@System.Windows.Forms.Application.StartupPath + @"\returnbank_ex.txt", "交易类型：【" + ls_transType + "】" + ls_Response + "//" + ls_flag + "----浙江农信ocx测试日志");
                }
                #endregion
                return sh_ret;
            }
            else
            {
                #region 交易成功...
                // The same log entry is written on success, so the file always reflects the latest
                // call.
                if (File.Exists(@System.Windows.Forms.Application.StartupPath + @"\returnbank_ex.txt"))   //是否存在文件，有这个文件就删除（确保这个文件只有本交易的数据）
                {
                    File.Delete(@System.Windows.Forms.Application.StartupPath + @"\returnbank_ex.txt");
                    File.WriteAllText(@System.Windows.Forms.Application.StartupPath + @"\returnbank_ex.txt", "交易类型：【" + ls_transType + "】" + ls_Response + "//" + ls_flag + "----浙江农信ocx测试日志");
                }
                else
                {
                    File.WriteAllText(@System.Windows.Forms.Application.StartupPath + @"\returnbank_ex.txt", "交易类型：【" + ls_transType + "】" + ls_Response + "//" + ls_flag + "----浙江农信ocx测试日志");
                }


                //*********下面为通讯成功，返回值有效情况

                if (ls_flag == "00")//-----交易成功!
                {
                    //接收交易数据

                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Nothing beyond the code is read from the response. CardNo is twenty 9s,
                        // ReferenceNo is "000000" and Amount echoes the input. Memo becomes
                        // "000000/" plus the payment type, whose second part a later cancel reads
                        // back.
                        sh_ret.Response = 1;
                        sh_ret.CardNo = "99999999999999999999";
                        sh_ret.Amount = input.Amount;
                        sh_ret.ReferenceNo = "000000";
                        sh_ret.PrintFile = ls_printFile;
                        sh_ret.OperID = input.OperID;
                        sh_ret.OperName = input.OperName;

                        sh_ret.Memo = "000000" + "/" + ls_payType;
                        sh_ret.MessageText = "";
                    }
                    else
                    {
                        // Successful query and sign-in return Response 1 with empty card,
                        // reference and memo fields.
                        sh_ret.Response = 1;
                        sh_ret.CardNo = "";
                        sh_ret.Amount = 0;
                        sh_ret.ReferenceNo = "";
                        sh_ret.PrintFile = ls_printFile;
                        sh_ret.OperID = input.OperID;
                        sh_ret.OperName = input.OperName;
                        sh_ret.Memo = "";
                        sh_ret.MessageText = "";
                    }


                }
                #endregion

            }

            return sh_ret;

        }
    }
}
