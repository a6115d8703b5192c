/*
 * Drives a native card and QR payment DLL through its bankall export. Requests are fixed-width
 * strings laid out to 243 characters, with field offsets that follow MIS_POS_STR. Request maps
 * each TransType to a letter code for CallMeth. CallMeth asks the cashier for a card or QR method
 * in a dialog when one is needed, builds the request, deletes the old receipt file, calls the DLL
 * and parses the reply by GB2312 byte offsets. A successful payment, cancel or return stores
 * "method/voucher/reference/order/cardtype" in Memo, and a later cancel or return splits that Memo
 * to rebuild the original transaction's fields.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using dotNetPOS;

namespace EVMETOR.UnionPay.BankInstance
{
	/// <summary>
	/// 中国银联(银联商务接口V3.5.11)
	/// </summary>
	public class Bank262 : BankBase
	{
		#region struct
		/// <summary>
		/// Holds the request fields at their fixed widths: 2, 8, 8, 2, 12, 8, 12, 6, 3, 50, 50, 50
		/// and 32, totalling 243. CallMeth fills some of these fields but builds the request string
		/// by hand, placing each value at the offset these widths give. For example, txn_type is at
		/// 18, tr_amount at 20, txn_date at 32, ref_no at 40, mis_trade_number at 52 and reference
		/// at 61.
		/// </summary>
		public struct MIS_POS_STR
		{
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
			public string cardtype;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
			public string pos_client_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
			public string txn_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
			public string tr_amount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;  //20130328的形式
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
			public string ref_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
			public string mis_trade_number;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
			public string lrcno;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
			public string reference;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
			public string reference1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
			public string reference2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string reference3;

		}
		#endregion

		#region 银联卡接口(dll导入的函数)
        /// <summary>
        /// Entry point that takes the request text and a builder into which the DLL writes its
        /// fixed-width reply. The DLL is loaded from a fixed absolute path.
        /// </summary>
        [DllImport("c:\\gmc\\posinf.dll", EntryPoint = "bankall")]
        static extern int bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);
		#endregion
       
		/// <summary>
		/// Holds the payment method label between the method choice, or the parsed Memo, and the
		/// Memo built on success. As an instance field, it keeps its last value across calls on the
		/// same object.
		/// </summary>
		string payWay = String.Empty;
		public Bank262()
		{
			this.BankCode = "262";
            this.BankName = "银联商务接口V3.5.0";
            NeedRefNo = false;
		}
		public override BankParm Request(BankParm input)
		{
            // Maps each transaction type to the letter code handled by CallMeth, and both print
            // types share "P". Unknown types return a BankParm that carries only an error message.
            switch (input.TransType)
            {

                case TransType.Pay://消费
                    return CallMeth(input, "C");
                case TransType.Cancel://撤消
                    return CallMeth(input, "D");
                case TransType.Return://退货
                    return CallMeth(input, "R");
                case TransType.Query://查询
                    return CallMeth(input, "I");
                case TransType.SignIn://签到
                    return CallMeth(input, "A");
                case TransType.PrintLast://打印最近一笔
                case TransType.PrintTheTrans://打印指定凭证
                    return CallMeth(input, "P");
                case TransType.Settle://银行卡结算
                    return CallMeth(input, "0");                   
                case TransType.QueryLast://查询最后一笔银行卡交易
                    return CallMeth(input, "Q");

                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
		}

		/// <summary>
		/// 新添加12以前金额补0修正之前5行和6行接口出现一笔写错如:123.45 写成了1230000等问题
		/// </summary>
		/// <param name="input"></param>
		/// <param name="ls_transType"></param>
		/// <returns></returns>
		public BankParm CallMeth(BankParm input, string ls_transType)
		{
            //打印凭证文件
			string printFile = @"c:\gmc\receipt.txt";
		
            //初始化POS参数
            BankParm parm = new BankParm();
            parm.Response = 0;
			MIS_POS_STR majiposnet = new MIS_POS_STR();
			majiposnet.pos_client_no = input.PosID.Trim() + Util.Space2(8 - input.PosID.Trim().Length);
            majiposnet.oper_no = input.OperID.Trim() + Util.Space2(8 - input.OperID.Trim().Length);
            string FStr_bufremit = "";
			// Reply buffer with a capacity of 1024 for the DLL to write into.
			StringBuilder bufremit = new StringBuilder(1024);

			try
			{
                //选择交易方式
                if (ls_transType != "D" && ls_transType != "R" && ls_transType != "C" && ls_transType != "Q")
                {
                    FrmBankchoose181 frm = new FrmBankchoose181();
                    frm.ShowDialog();

                    string ls_bankno = frm.bankNo;
                    frm.Dispose();
                    if (string.IsNullOrEmpty(ls_bankno))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return parm;
                    }
                    if (ls_bankno == "01")
                    {
                        majiposnet.cardtype = "00";
                    }
                    else if (ls_bankno == "02")
                    {
                        majiposnet.cardtype = "01";
                    }
                }
                else if (ls_transType != "D" && ls_transType != "R" && ls_transType != "Q")
                {
                    // For a payment, the dialog returns "银行卡01" for a bank card or "POS/<code>"
                    // for a scanned code. For a scanned code, the part after the '/' goes into
                    // reference, and Util.confirmPayType decides which label goes into payWay.
                    // Anything that matches neither named label is recorded as the fallback label.
                    dotNetPOS.FrmBankchoose064 frmbank = new dotNetPOS.FrmBankchoose064();
                    frmbank.ShowDialog();
                    string ls_type = frmbank.bankNo;
                    frmbank.Dispose();
                    if (string.IsNullOrEmpty(ls_type))
                    {
                        parm.MessageText = "未选择交易方式！";
                        return parm;
                    }
                    else if (ls_type == "银行卡01")
                    {
                        majiposnet.cardtype = "00";
                        payWay = String.Empty;
                    }
                    else if (ls_type.Substring(0, 3) == "POS")
                    {
                        string[] arr1 = ls_type.Split('/');
                        majiposnet.reference = arr1[1];
                        majiposnet.cardtype = "01";
                        string sBarrType = Util.confirmPayType(majiposnet.reference);
                        if (sBarrType == "支付宝")
                        {
                            payWay = "支付宝";
                        }
                        else if (sBarrType == "微信")
                        {
                            payWay = "微信";
                        }
                        else
                        {
                            payWay = "银联钱包";
                        }
                    }
                }

                //填写POS参数
                switch (ls_transType)
                {
                    // Convert.ToInt32 rounds the amount to whole cents, with ties going to even,
                    // and the result is padded to 12 digits, so 8.5 becomes "000000000850".
                    case "C":
                        parm.TransType = TransType.Pay;
                        majiposnet.txn_type = "00";
                        int i_amount = Convert.ToInt32(input.Amount * 100);
                        majiposnet.tr_amount = i_amount.ToString().PadLeft(12, '0');
                        // Card payments leave everything after the amount blank. QR payments skip
                        // 29 positions to reach offset 61 and place the scanned code there, padded
                        // to 50 characters. Both layouts total 243 characters.
                        if (majiposnet.cardtype == "00")  //pos
                        {
                            FStr_bufremit = majiposnet.cardtype + Util.Space2(16) + majiposnet.txn_type + majiposnet.tr_amount + Util.Space2(211);
                        }
                        else //二维码
                        {
                            FStr_bufremit = majiposnet.cardtype + Util.Space2(16) + majiposnet.txn_type + majiposnet.tr_amount + Util.Space2(29) + majiposnet.reference.PadRight(50, ' ') + Util.Space2(132);
                        }
                        break;
                    case "D"://撤消
                    case "R"://退货
                        // Cancel and return both start as Cancel; the date comparison below
                        // decides which request is sent and which type is reported.
                        parm.TransType = TransType.Cancel;
                        DateTime vdatetm = DateTime.Now;
                        DateTime dt1 = vdatetm.Date;//pos机时间
                        DateTime dt2 = input.OperDate.Date;//原交易日期
                        // The original date, as yyyyMMdd, and the original amount are read from
                        // the input's OperDate and Amount.
                        string oldDate = dt2.ToString("yyyyMMdd");  
                        int i_amount1 = Convert.ToInt32(input.Amount * 100);//原交易金额
                        string oldmoney = i_amount1.ToString().PadLeft(12, '0');// 转换为字符串
                        // Memo must hold at least five '/'-separated parts, in the order written
                        // on success: method, voucher, reference, order number and card type.
                        // Fewer parts raise an exception, which the catch below turns into the
                        // returned message.
                        string[] arr1 = input.Memo.Split('/');//memo中已包含支付方式/凭证号/参考号/银商订单号/应用类型
                        payWay = arr1[0];
                        majiposnet.mis_trade_number = arr1[1];
                        majiposnet.ref_no = arr1[2];
                        // arr1[3] is padded to the 50-character width of the order number field.
                        majiposnet.reference1=((arr1[3].Trim()) + Util.Space2(50 - (arr1[3].Trim()).Length));
                        majiposnet.cardtype = arr1[4];
                        LogWriter.WriteLog("凭证号：" + majiposnet.mis_trade_number + " |参考号：" + majiposnet.ref_no + " |银商订单号：" + majiposnet.reference1 + " |应用类型："+ majiposnet.cardtype , false);
                        // The card and QR branches build the same requests. Same-day originals
                        // (iday 0) are cancelled with code 01 by the voucher number at offset 52.
                        // Older originals, and those with a future date, are returned with code
                        // 02, using the original date at offset 32 and the reference at offset 40.
                        if (majiposnet.cardtype == "00")
                        {
                            TimeSpan subVal = dt1 - dt2;
                            int iday = subVal.Days;

                            if ((iday >= 0) && (iday < 1))
                            {
                                parm.TransType = TransType.Cancel;
                                majiposnet.txn_type = "01";
                                majiposnet.tr_amount = oldmoney;
                                FStr_bufremit = majiposnet.cardtype + Util.Space2(16) + majiposnet.txn_type + majiposnet.tr_amount + Util.Space2(20) + majiposnet.mis_trade_number + Util.Space2(185);//凭证号
                            }
                            else
                            {
                                parm.TransType = TransType.Return;
                                majiposnet.txn_type = "02";
                                majiposnet.tr_amount = oldmoney;
                                FStr_bufremit = majiposnet.cardtype + Util.Space2(16) + majiposnet.txn_type + majiposnet.tr_amount + oldDate + majiposnet.ref_no+ Util.Space2(191);//参考号
                            }
                            break;
                        }
                        else
                        {
                            TimeSpan subVal = dt1 - dt2;
                            int iday = subVal.Days;

                            if ((iday >= 0) && (iday < 1))
                            {
                                parm.TransType = TransType.Cancel;
                                majiposnet.txn_type = "01";
                                majiposnet.tr_amount = oldmoney;
                                FStr_bufremit = majiposnet.cardtype + Util.Space2(16) + majiposnet.txn_type + majiposnet.tr_amount + Util.Space2(20) + majiposnet.mis_trade_number + Util.Space2(185);
                            }
                            else
                            {
                                parm.TransType = TransType.Return;
                                majiposnet.txn_type = "02";
                                majiposnet.tr_amount = oldmoney;
                                FStr_bufremit = majiposnet.cardtype + Util.Space2(16) + majiposnet.txn_type + majiposnet.tr_amount +oldDate+ majiposnet.ref_no + Util.Space2(191);
                            }
                        }
                        break;
                    case "I":
                        parm.TransType = TransType.Query;
                        majiposnet.txn_type = "03";
                        // The balance query is sent only for card type "00"; a QR choice is
                        // refused before any call is made.
                        if (majiposnet.cardtype == "00")
                        {
                            FStr_bufremit = majiposnet.cardtype + Util.Space2(16) + majiposnet.txn_type + Util.Space2(223);
                        }
                        else
                        {
                            parm.MessageText = "查余接口仅供银行卡使用！";
                            return parm;
                        }
                        break;
                    case "A"://签到
                        parm.TransType = TransType.SignIn;
                        majiposnet.txn_type = "05";
                        FStr_bufremit = majiposnet.cardtype + Util.Space2(16) + majiposnet.txn_type + Util.Space2(223);
                        break;
                    case "0"://结算
                        parm.TransType = TransType.Settle;
                        majiposnet.txn_type = "06";
                        FStr_bufremit = majiposnet.cardtype + Util.Space2(16) + majiposnet.txn_type + Util.Space2(223);
                        break;
                    case "P"://打印
                        parm.TransType = TransType.PrintLast;
                        majiposnet.txn_type = "04";
                        // A non-empty ReferenceNo selects a specific receipt by its first six
                        // characters, placed at offset 52. It must have at least six characters,
                        // or Substring throws and the catch reports the exception. Without a
                        // ReferenceNo, the last receipt is printed.
                        if (input.ReferenceNo.Length > 0)
                        {
                            majiposnet.mis_trade_number = input.ReferenceNo.Substring(0, 6);   
                            FStr_bufremit = majiposnet.cardtype + Util.Space2(16) + majiposnet.txn_type + Util.Space2(32) + majiposnet.mis_trade_number + Util.Space2(185);
                        }
                        else
                        {
                            FStr_bufremit = majiposnet.cardtype + Util.Space2(16) + majiposnet.txn_type + Util.Space2(223);
                        }
                        break;
                    //查询最后一笔交易数据
                    case "Q":
                        // The last-transaction query always uses card type "01" with query code
                        // "03". It takes the same optional six-character receipt number as
                        // printing.
                        parm.TransType = TransType.QueryLast;

                        majiposnet.cardtype =  "01";
                        majiposnet.txn_type = "03";  //二维码查余

                        if (input.ReferenceNo.Length > 0)
                        {
                            majiposnet.mis_trade_number = input.ReferenceNo.Substring(0, 6);
                            FStr_bufremit = majiposnet.cardtype + Util.Space2(16) + majiposnet.txn_type + Util.Space2(32) + majiposnet.mis_trade_number + Util.Space2(185);
                        }
                        else
                        {
                            FStr_bufremit = majiposnet.cardtype + Util.Space2(16) + majiposnet.txn_type + Util.Space2(223);
                        }
                        break;
                    default:
                        parm.MessageText = "没有此交易类型";
                        return parm;
                }

                //删除打印文件
                if (File.Exists(printFile))
                {
                    // Removes any old receipt file before the DLL runs.
                    File.Delete(printFile);
                }
                LogWriter.WriteLog(FStr_bufremit, false);
               //待入参 POS参数
                StringBuilder str_input = new StringBuilder(FStr_bufremit);
                
                //出参
                bankall( str_input,bufremit );
                FStr_bufremit = bufremit.ToString();
                LogWriter.WriteLog("银联接口返回参数:" + FStr_bufremit, false);
                // An empty reply is reported without being parsed.
                if (FStr_bufremit.Length < 1)
                {
                    parm.MessageText = "银联接口返回信息为空！";
                    return parm;
                }

                //解析响应
                string RetStatue = FStr_bufremit.Substring(0, 2);
				string RetEErrMesg = string.Empty;
				string Retrefnumber = string.Empty;
				string Retcardnumber = string.Empty;
				string Retrefrefnum = string.Empty;
				string Retauthnum = string.Empty;
                //对返回结果进行解析 获取每一字段
                Encoding StrEncode = Encoding.GetEncoding("GB2312");
                // Fields are cut by byte offset from the GB2312 bytes, in which each Chinese
                // character takes two bytes, so the offsets do not match character positions in
                // the string. The message at bytes 44–83 is read for every reply, so a reply
                // shorter than 84 bytes throws into the catch.
                byte[] bytes_in = StrEncode.GetBytes(FStr_bufremit);
                RetEErrMesg = StrEncode.GetString(bytes_in, 44, 40);
                RetEErrMesg = RetEErrMesg.Trim();
                if (RetStatue == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Reply layout used on success: card number at bytes 6–25 (a blank becomes
                        // twenty 9s), voucher number at 26–31, reference at 123–134 and order
                        // number at 412–461.
                        Retcardnumber = StrEncode.GetString(bytes_in, 6, 20).Trim();
                        if (Retcardnumber.Length == 0)
                        {
                            Retcardnumber = "99999999999999999999";
                        }
                        Retrefnumber = StrEncode.GetString(bytes_in, 26, 6);
                        //参考号
                        Retrefrefnum = StrEncode.GetString(bytes_in, 123, 12);
                        //银商订单号
                        Retauthnum = StrEncode.GetString(bytes_in, 412, 50);
                        // The Memo order matches what the cancel/return path splits: method,
                        // voucher, reference, order number and card type.
                        string FStr_memo = payWay + "/" + Retrefnumber + "/" + Retrefrefnum + "/" + Retauthnum + "/" + majiposnet.cardtype; 
                        
                        parm.Response = 1;
                        parm.CardNo = Retcardnumber;//卡号
                        parm.Amount = input.Amount;
                        // ReferenceNo holds the six-byte voucher number, not the 12-byte
                        // reference.
                        parm.ReferenceNo = Retrefnumber;
                        parm.PrintFile = printFile;
                        parm.OperID = input.OperID;
                        parm.OperName = input.OperName;
                        parm.Memo = FStr_memo;
                        parm.MessageText = "";
                    }
                    else//打印最近交易和指定交易无任何输出
                    {
                        parm.Response = 1;
                        parm.CardNo = "";
                        parm.Amount = 0;
                        parm.ReferenceNo = "";
                        parm.PrintFile = printFile;
                        parm.OperID = input.OperID;
                        parm.OperName = input.OperName;
                        parm.Memo = "";
                        parm.MessageText = "";
                    }
                }
                else
                {
                    // Failures report the trimmed message from bytes 44–83.
                    parm.MessageText = "交易失败，响应信息："+RetEErrMesg;
                }
			}
			catch (Exception ex)
			{
				// Any exception inside the block, such as a missing DLL, a short Memo or a reply
				// that is too short, becomes the returned MessageText with Response 0.
				parm.MessageText = "银联接口异常:" + ex.Message;
				return parm;
			}

			return parm;
		}

		
	}
}
