/*
 * Drives two payment routes behind one BankParm interface. Card requests are fixed-width
 * 243-character strings sent to bankall in posinf.dll, and the reply is read at GB2312 byte
 * offsets. QR-code payments, and refunds of them, go through the FrmPayFlb252 dialog instead, and
 * its str_outputret supplies the result. Request maps transaction types to letter codes for
 * CallMeth. The Memo written on success records which route was used: a trailing "POSPAY" marks
 * the dialog route, and other entries hold card voucher, reference, coupon and amount fields that
 * a later cancel or return splits on '/'. Refund parameters are passed through bankinfos.ini.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay.BankInstance
{
    using System.Windows.Forms;
    using System.Text;
    using TrustPay.Client;
    using TrustPay.Common;

    public class Bank252 : BankBase
    {
        public Bank252()
        {
            this.BankCode = "252";
            this.BankName = "银联商务接口V3.3.0&&POS通营销";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Win32 profile functions for reading and writing INI-file keys.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: //消费付款
                    return CallMeth(input, "C");

                case TransType.Cancel: //消费撤销
                    return CallMeth(input, "D");

                case TransType.Return: //退货
                    return CallMeth(input, "R");

                case TransType.Query: //查询余额
                    return CallMeth(input, "I");

                case TransType.SignIn:  //签到
                    return CallMeth(input, "A");

                case TransType.PrintLast:  //打印最近一笔
                case TransType.PrintTheTrans:  //打印最近的交易
                    return CallMeth(input, "P");

                case TransType.Settle:  //银行结算
                    return CallMeth(input, "0");

                case TransType.QueryLast: //重印上一笔
                    return CallMeth(input, "Q");

                default:
                    BankParm output = new BankParm();
                    output.MessageText = "没有此接口";
                    return output;
            }
        }

        /// <summary>
        /// Here this struct is only a holder for field values that CallMeth concatenates into
        /// ls_in. The SizeConst values give the intended width of each field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string cardtype;                            //卡类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;                       //终端编号(POS端)
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;                             //操作员号      
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;                     //交易代码接口标识
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;                     //金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;                      //交易日期  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;                            //交易参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;                  //凭证号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;                             //检验和
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;                         //18位交易参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference1;                         //订单号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference2;                         //银商订单号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string reference3;                         //查询密钥                      
        }

        /// <summary>
        /// 银联商务接口
        /// </summary>
        [DllImport("C:\\gmc\\posinf.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Reads up to 255 characters from the given INI file; a missing key yields the empty
        /// default.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();

        }
        /// <summary>
        /// Writes always go to bankinfos.ini in the application's startup folder, whatever file
        /// IniReadValue was given.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\bankinfos.ini");
        }

        /// <summary>
        /// An instance field, so the method name set by one CallMeth survives on this object into
        /// the next call. It is written by the card sale and by the card cancel/return branch, and
        /// read when the card Memo is built.
        /// </summary>
        string payWay = string.Empty;

        /// <summary>
        /// 交易方式
        /// 银行卡、扫码支付
        /// </summary>
        /// <param name="ls_transType">交易方式：A-签到,C-消费,D-消费撤销,R-退货,I-查询余额,P-打印最近一笔,0-结算</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            MIS_POS_STR pstr;
            pstr = new MIS_POS_STR();

            //-------------------

            BankParm output = new BankParm();
            // Response stays 0 unless a success branch sets it to 1.
            output.Response = 0;

            // Default receipt path for the DLL route; the QR dialog route switches to
            // D:\BankPrint.txt.
            string BankPrintFiles = @"c:\gmc\receipt.txt";

            //-------------------

            //终端编号 char(8)
            pstr.pos_client_no = input.PosID.Trim() + Util.Space2(8 - input.PosID.Trim().Length);

            //操作员号 char(8)
            pstr.oper_no = input.OperID.Trim() + Util.Space2(8 - input.OperID.Trim().Length);

            string ls_in = "";
            StringBuilder out_str = new StringBuilder(1024);
            string bank_type = string.Empty;
            //-------------------

            pstr.cardtype = "00";

            string bankreturn = "";               //返回码
            string outputorderno = "";            //商户订单号,生成二维码订单号
            string outputtype = "";               //交易类型
            string outputret = "";                //接口返回信息

            //-------------

            try
            {
                string ss;
                ss = ls_transType;
                switch (ss)
                {
                    case "C": //银行刷卡
                        {
                            output.TransType = TransType.Pay;
                            pstr.txn_type = "00";
                            // Amount in cents, left-padded to 12 digits, e.g. 12.34 gives
                            // "000000001234".
                            int i = Convert.ToInt32(input.Amount * 100);
                            pstr.tr_amount = i.ToString().PadLeft(12, '0');

                            //聚合支付收款二维码

                            FrmBankchoose141 frm = new FrmBankchoose141();
                            // The dialog only sets bank_type here. The request itself is built
                            // after the switch, depending on whether a card or a scanned code was
                            // chosen.
                            frm.ShowDialog();
                            bank_type = frm.bankNo;

                            if (string.IsNullOrEmpty(bank_type))
                            {
                                output.MessageText = "收银员取消交易!";
                                return output;
                            }

                            break;
                        }
                    case "D": //消费撤销
                    case "R": //退货退款
                        // A Memo ending in "POSPAY" was written by the QR dialog route, so its
                        // refund goes back through FrmPayFlb252 instead of the DLL.
                        if (this.GetLastStr(input.Memo.Trim(), 6) == "POSPAY")
                        {
                            //调用行方接口
                            DateTime currentDate = DateTime.Now;
                            DateTime currentyyDate = currentDate.Date;
                            DateTime inytymd = Convert.ToDateTime(input.OperDate.Date);
                            TimeSpan ts2 = currentyyDate.Subtract(inytymd);
                            int sj = ts2.Days;
                            output.TransType = TransType.Return;
                            // The Memo is "type/order number/amount/POSPAY". arry[2] must equal
                            // the requested amount exactly, e.g. "12.34" against 12.34 passes,
                            // while refunding 5.00 of it stops with a message box and an empty
                            // MessageText.
                            string[] arry = input.Memo.Split('/');
                            string refundamt = string.Empty;
                            if (arry.Length >= 3)
                            {
                                refundamt = arry[2];
                                if (input.Amount != Convert.ToDecimal(refundamt))
                                {
                                    MessageBox.Show("当天发起退货,只支持全退,请按单全退！");
                                    return output;
                                }
                            }
                            else
                            {
                                output.MessageText = "系统调用参数有误，请联系软件供应商！";
                                return output;
                            }
                            // The dialog is given the original order number and refund kind
                            // through bankinfos.ini: "1" for a same-day refund, "2" for an earlier
                            // sale.
                            IniWriteValue("info", "refundno", arry[1]);
                            if (sj >= 0 && sj < 1)
                            {
                                IniWriteValue("info", "refundtype", "1");
                            }
                            else
                            {
                                IniWriteValue("info", "refundtype", "2");
                            }
                            // The amount is passed negated, e.g. 12.34 becomes -12.34, with an
                            // empty goods list.
                            FrmPayFlb252 frm1 = new FrmPayFlb252(0 - input.Amount, "");
                            frm1.ShowDialog();
                            string type = arry[0];
                            string orderno = arry[1];
                            GLog.WriteLog("返回结果" + frm1.str_outputret.rescode);
                            bankreturn = frm1.str_outputret.rescode;
                            outputorderno = frm1.str_outputret.orderno;
                            outputret = frm1.str_outputret.returnmsg;                          
                            //不管是走卡支付还是聚合支付，都对小票进行信息检测
                            BankPrintFiles = @"D:\BankPrint.txt";
                            if (System.IO.File.Exists(BankPrintFiles))//（是否存在打印文件）
                            {
                                System.IO.File.Delete(BankPrintFiles);
                            }
                            // A result code of at least two characters starting "00" is success. A
                            // new POSPAY Memo is built from the order number the dialog returned.
                            if (bankreturn.Length >= 2)
                            {
                                if (bankreturn.Substring(0, 2) == "00")
                                {
                                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                                    {
                                        output.Response = 1;
                                        output.CardNo = "99999999999999999999";
                                        output.Amount = input.Amount;
                                        output.ReferenceNo = outputorderno;
                                        output.PrintFile = BankPrintFiles;
                                        output.OperID = input.OperID;
                                        output.OperName = input.OperName;
                                        string money = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                                        output.Memo = type + "/" + outputorderno + "/" + money + "/" + "POSPAY";
                                        output.MessageText = "";
                                    }
                                    else
                                    {
                                        output.Response = 1;
                                        output.CardNo = "";
                                        output.Amount = 0;
                                        output.ReferenceNo = "";
                                        output.PrintFile = BankPrintFiles;
                                        output.OperID = input.OperID;
                                        output.OperName = input.OperName;
                                        output.Memo = "";
                                        output.MessageText = "";
                                    }
                                }
                                else
                                {
                                    output.MessageText = "交易失败，响应码：" + outputret;
                                }
                            }
                            else
                            {
                                // A result code shorter than two characters is treated as failure,
                                // and the dialog's message is shown as is.
                                output.MessageText = outputret;
                            }
                            return output;
                        }
                        else
                        {
                            // The card Memo is "payWay/voucher/reference/coupon/amount", as built
                            // after a successful DLL sale. Fewer than four parts makes the
                            // indexing throw, which the catch below turns into a message.
                            output.TransType = TransType.Cancel;
                            DateTime currentDate = DateTime.Now;
                            DateTime currentyyDate = currentDate.Date;
                            DateTime inytymd = Convert.ToDateTime(input.OperDate.Date);
                            string dpsDateTime = inytymd.ToString("yyyyMMdd");
                            Int32 amt = Convert.ToInt32(input.Amount * 100);
                            string stramt = amt.ToString().PadLeft(12, '0');

                            string[] arry = input.Memo.Split('/');

                            payWay = arry[0].ToString();                         //大类
                            pstr.mis_trade_number = arry[1].ToString();      //系统跟踪号(凭证号)
                            pstr.ref_no = arry[2].ToString();                //参考号
                            pstr.reference1 = arry[3].ToString().Trim() + Util.Space2(50 - arry[3].ToString().Trim().Length);           //订单号
                            pstr.cardtype = "00";

                            LogWriter.WriteLog("凭证号：" + pstr.mis_trade_number + " |参考号：" + pstr.ref_no + " |银商订单号：" + pstr.reference1 + " |应用类型：" + pstr.cardtype, false);

                            //调用行方接口
                            string arry4 = string.Empty;
                            TimeSpan ts2 = currentyyDate.Subtract(inytymd);
                            int sj = ts2.Days;
                            //当天撤销
                            if (sj >= 0 && sj < 1)
                            {
                                arry4 = arry[4];
                                if (input.Amount != Convert.ToDecimal(arry4))
                                {
                                    MessageBox.Show("当天发起退货,只支持全退,请按单全退！");
                                    return output;
                                }
                                output.TransType = TransType.Cancel;
                                pstr.txn_type = "01";
                                pstr.tr_amount = stramt;
                                ls_in = pstr.cardtype + Util.Space2(16) + pstr.txn_type + pstr.tr_amount + Util.Space2(20) + pstr.mis_trade_number + Util.Space2(185);
                            }
                            else
                            {
                                // Return of an earlier sale sends the original date and the
                                // 12-character reference from arry[2] in place of the voucher.
                                output.TransType = TransType.Return;
                                pstr.txn_type = "02";
                                pstr.tr_amount = stramt;
                                ls_in = pstr.cardtype + Util.Space2(16) + pstr.txn_type + pstr.tr_amount + dpsDateTime + pstr.ref_no + Util.Space2(191);
                            }
                        }
                        break;
                    case "I": //查询余额
                        output.TransType = TransType.Query;
                        pstr.txn_type = "03";
                        // Query, sign-in and settlement differ only in the two-character code;
                        // 2+16+2+223 = 243.
                        ls_in = pstr.cardtype + Util.Space2(16) + pstr.txn_type + Util.Space2(223);
                        break;
                    case "A": //签到
                        output.TransType = TransType.SignIn;
                        pstr.txn_type = "05";
                        ls_in = pstr.cardtype + Util.Space2(16) + pstr.txn_type + Util.Space2(223);
                        break;
                    case "0": //结算
                        output.TransType = TransType.Settle;
                        pstr.txn_type = "06";
                        ls_in = pstr.cardtype + Util.Space2(16) + pstr.txn_type + Util.Space2(223);
                        break;
                    case "P": //打印最近的一笔
                        {
                            output.TransType = TransType.PrintLast;
                            pstr.txn_type = "04";
                            // Reprints the voucher given by the first 6 characters of ReferenceNo.
                            // A shorter, non-empty value makes Substring throw, which is caught
                            // below.
                            if (input.ReferenceNo.Length > 0)
                            {
                                pstr.mis_trade_number = input.ReferenceNo.Substring(0, 6);//凭证号
                                ls_in = pstr.cardtype + Util.Space2(16) + pstr.txn_type + Util.Space2(32) + pstr.mis_trade_number + Util.Space2(185);
                            }
                            else
                            {
                                ls_in = pstr.cardtype + Util.Space2(16) + pstr.txn_type + Util.Space2(223);
                            }
                        }
                        break;

                    default:
                        output.MessageText = "没有此交易类型";
                        return output;
                }

                // A card sale rebuilds ls_in with the amount in place of the 211-space tail
                // (2+16+2+12+211 = 243).
                if (bank_type == "银行卡")
                {
                    payWay = "银联卡";
                    pstr.cardtype = "00";
                    ls_in = pstr.cardtype + Util.Space2(16) + pstr.txn_type + pstr.tr_amount + Util.Space2(211);
                }
                else if (bank_type == "扫码支付")
                {
                    Control.CheckForIllegalCrossThreadCalls = false;
                    Int32 amt = Convert.ToInt32(input.Amount * 100); //POS送过来的交易金额
                    string strAmt = amt.ToString().PadLeft(12, '0');

                    FrmPayFlb252 frm = new FrmPayFlb252(input.Amount, input.goodlist);
                    frm.ShowDialog();
                    
                    GLog.WriteLog("返回结果" + frm.str_outputret.rescode);
                    bankreturn = frm.str_outputret.rescode;
                    outputorderno = frm.str_outputret.orderno;
                    outputtype = frm.str_outputret.type;
                    outputret = frm.str_outputret.returnmsg;
                    BankPrintFiles = @"D:\BankPrint.txt";
                    if (System.IO.File.Exists(BankPrintFiles))//（是否存在打印文件）
                    {
                        System.IO.File.Delete(BankPrintFiles);
                    }
                    if (bankreturn.Length >= 2)
                    {
                        if (bankreturn.Substring(0, 2) == "00")
                        {
                            if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                            {
                                output.Response = 1;
                                output.CardNo = "99999999999999999999";
                                output.Amount = input.Amount;
                                output.ReferenceNo = outputorderno;
                                output.PrintFile = BankPrintFiles;
                                output.OperID = input.OperID;
                                output.OperName = input.OperName;
                                string money = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                                output.Memo = outputtype + "/" + outputorderno + "/" + money + "/" + "POSPAY";
                                output.MessageText = "";
                            }
                            else
                            {
                                output.Response = 1;
                                output.CardNo = "";
                                output.Amount = 0;
                                output.ReferenceNo = "";
                                output.PrintFile = BankPrintFiles;
                                output.OperID = input.OperID;
                                output.OperName = input.OperName;
                                output.Memo = "";
                                output.MessageText = "";
                            }
                        }
                        else
                        {
                            output.MessageText = "交易失败，响应码：" + outputret;
                        }
                    }
                    else
                    {
                        output.MessageText = outputret;
                    }
                    return output;
                }


                //如果文件存在,则删除打印文件
                if (System.IO.File.Exists(BankPrintFiles))
                {
                    System.IO.File.Delete(BankPrintFiles);

                }

                LogWriter.WriteLog(ls_in, false);
                StringBuilder inarr = new StringBuilder(ls_in);
                bankall(inarr, out_str);
                string retstr = out_str.ToString();

                LogWriter.WriteLog("银联接口返回参数:" + retstr, false);
                // An empty reply stops here, before Substring(0, 2) could throw.
                if (retstr.Length < 1)
                {
                    output.MessageText = "银联接口返回信息为空！";
                    return output;
                }

                // The first two characters are the return code; "00" means success.
                string fanhuima = retstr.Substring(0, 2);

                string outcardno = string.Empty;
                string outpotrack = string.Empty;
                string rsptime = string.Empty;
                string outytrecode = string.Empty;
                string outytordno = string.Empty;
                string outremark = string.Empty;
                // Offsets below count GB2312 bytes. A reply shorter than 84 bytes makes GetString
                // throw, and the catch turns that into a message.
                System.Text.Encoding encode = System.Text.Encoding.GetEncoding("GB2312");
                byte[] encodebyte = encode.GetBytes(retstr);

                // The message text is bytes 44–83, read before the code check so failures can
                // report it.
                outputret = encode.GetString(encodebyte, 44, 40).Trim();                //返回信息
                if (fanhuima == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Card number bytes 6–25; a blank one becomes nineteen 9s.
                        outcardno = encode.GetString(encodebyte, 6, 20).Trim();
                        if (outcardno.Length == 0)
                        {
                            outcardno = "9999999999999999999";
                        }
                        // Voucher bytes 26–31 are kept untrimmed. Bytes 123–134 are the serial
                        // number that a later return sends as ref_no, and bytes 412–461 are the
                        // coupon number.
                        outpotrack = encode.GetString(encodebyte, 26, 6);                 //凭证号
                        rsptime = encode.GetString(encodebyte, 123, 12);                //流水号
                        outytrecode = encode.GetString(encodebyte, 412, 50).Trim();              //券号
                        output.Response = 1;
                        output.CardNo = outcardno;
                        output.Amount = input.Amount;
                        output.ReferenceNo = outpotrack;
                        output.PrintFile = BankPrintFiles;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        string money = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        // The field order here is the one the card cancel/return branch reads:
                        // arry[1] voucher, arry[2] serial number, arry[3] coupon, arry[4] amount.
                        output.Memo = payWay + "/" + outpotrack + "/" + rsptime + "/" + outytrecode + "/" + money;
                        output.MessageText = "";
                    }
                    else
                    {
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = 0;
                        output.ReferenceNo = "";
                        output.PrintFile = BankPrintFiles;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }
                }
                else
                {
                    output.MessageText = "交易失败，响应信息：" + outputret;
                }
            }
            catch (Exception e1)
            {
                output.MessageText = "银联接口异常:" + e1.Message;
                return output;
            }

            return output;
        }

        /// <summary>
        /// Builds a plain receipt from strPrint, read as "remark/voucher", and saves it as GB2312
        /// to BankPrint.txt in the current working directory. strPrint without a '/' throws at
        /// arry[1], which is outside the try. Only file write errors return false.
        /// </summary>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            //如果文件存在,则删除打印文件
            if (System.IO.File.Exists("BankPrint.txt"))
            {
                System.IO.File.Delete("BankPrint.txt");
            }
            string cont = "\r\n\r\n";

            string[] arry = strPrint.Split('/');

            cont = cont + "          银联签购单           \r\n";
            cont = cont + "------------------------------\r\n";
            cont = cont + "商户编号(TERMINAL NAME)：\r\n";
            // The merchant code comes from the info/merchantCode key in bankinfos.ini in the
            // startup folder, with an empty default.
            cont = cont + "　　" + BankIniFileHelper.GetLocalSysParam("info", "merchantCode", "", Application.StartupPath + "\\bankinfos.ini") + "\r\n";
            cont = cont + "操作员号(OPERATOR NO)：\r\n";
            cont = cont + "　　" + input.OperID + "\r\n";

            cont = cont + "交易类型(TRANS TYPE)：\r\n";
            // Cancel and Return both print as a refund; every type other than Pay, Cancel and
            // Return prints as "other".
            if (input.TransType == TransType.Pay)
            {
                cont = cont + "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                cont = cont + "　　退款\r\n";
            }
            else
            {
                cont = cont + "　　其它交易\r\n";
            }

            cont = cont + "交易流水号(VOUCHER NO)：\r\n";
            cont = cont + "　　" + arry[1] + "\r\n";

            cont = cont + "日期时间(DATE/TIME)：\r\n";
            cont = cont + "　　" + input.OperDate + "\r\n";

            cont = cont + "金额(AMOUNT)：\r\n";
            cont = cont + "　　" + input.Amount.ToString("0.00") + "\r\n";

            cont = cont + "备注(REFERENCE)：\r\n";
            cont = cont + "　　" + arry[0] + "\r\n";

            cont = cont + "\r\n";
            cont = cont + "------------------------------\r\n";
            try
            {
                // FileMode.Create overwrites any existing file, so the Delete above is only a
                // first step.
                using (System.IO.FileStream fs = System.IO.File.Open("BankPrint.txt", System.IO.FileMode.Create))
                {
                    byte[] data = System.Text.Encoding.GetEncoding("GB2312").GetBytes(cont);
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        //从右到左取出指定字符数
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters, e.g. "微信/123/12.34/POSPAY" with 6 gives "POSPAY". A
            // string of num characters or fewer is returned unchanged.
            int m = 0;
            if (str.Length > num)
            {
                m = (str.Length - num);
                str = str.Substring(m, num);
            }
            return str;
        }

    }
}
