/*
 * Builds a fixed-width text request for a native payment library, sends it through bankall and
 * reads the positional reply into a BankParm. Request turns the caller's TransType into a
 * one-letter code. CallMeth then asks the cashier to choose bank card or barcode payment, except
 * for cancel and return. It lays out the request fields at fixed offsets, deletes the old receipt
 * file and calls the library. A successful payment, cancel or return writes a slash-separated
 * Memo. A later cancel or return must pass that Memo back, because CallMeth splits it in the same
 * order to rebuild the original transaction's fields, and the payWay field carries state between
 * these steps.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace EVMETOR.UnionPay
{
	/// <summary>
	/// 长沙银联商务。
	/// </summary>
	public class Bank121:BankBase
	{
		#region "DLL接口"
	/// <summary>
	/// Holds field values only: bankall takes plain strings, so CallMeth stores values here while
	/// it joins them into the request text, and the SizeConst widths are not applied to that text.
	/// </summary>
	public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string cardtype;                 //卡片类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;             //终端号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;                   //柜员号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;                  //交易类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;                 //交易金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;                  //交易日期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;                    //系统参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;          //系统凭证号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;                     //备用
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;                 //备用2（条码）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference1;                //备用3
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference2;                //备用4
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string reference3;                //备用5
        }
        /// <summary>
        /// The library reads the request from the first buffer and writes its reply into the
        /// second; CallMeth creates the reply buffer with a capacity of 1024.
        /// </summary>
        [DllImport("c:\\gmc\\posinf.dll", CharSet = CharSet.Ansi)]
        private static extern int bankall(StringBuilder ls_str_in,StringBuilder ls_str_out);

        #endregion
        /// <summary>
        /// Lives on the instance, so it keeps its value between calls. A payment sets it from the
        /// chosen barcode type, or clears it for a bank card. A cancel or return restores it from
        /// Memo part 0. A successful payment, cancel or return writes it back as Memo part 0.
        /// </summary>
        string payWay = String.Empty;
		public Bank121()
		{
			BankCode="121";
			BankName="银联商务接口V3.2.0";

			this.NeedRefNo=false;
		}
		/// <summary>
		/// 交易
		/// </summary>
		public override BankParm Request(BankParm input)
		{
			// Each supported TransType maps to a single-letter code that CallMeth switches on.
			// Both print types share "P", and CallMeth chooses between a given voucher number and
			// the last transaction. Types with no mapping return a BankParm that carries only a
			// message.
			switch(input.TransType)
			{
				case TransType.Pay:
					return this.CallMeth(input,"C");
				case TransType.Cancel:
					return this.CallMeth(input,"D");
				case TransType.Return:
					return this.CallMeth(input,"R");
				case TransType.Query:
					return this.CallMeth(input,"I");
				case TransType.SignIn:
					return this.CallMeth(input,"A");	
				case TransType.PrintLast:
				case TransType.PrintTheTrans:
					return this.CallMeth(input,"P");
				case TransType.Settle:
					return this.CallMeth(input,"0");
				default:
					break;
			}
			BankParm output= new BankParm();
			output.MessageText= "没有此接口";
			return output;

		}

        /// <summary>
        /// Returns Response 0 with a MessageText on every failure path, and sets 1 only when the
        /// reply status is "00". Each request string is 243 characters when the values from Memo
        /// have their usual widths. It is the card type (2), 16 spaces and the transaction type
        /// (2), then a 223-character tail laid out per case. For a card payment the tail is the
        /// amount (12) plus 211 spaces.
        /// </summary>
        public BankParm CallMeth(BankParm input,string ls_transType)
        {

            MIS_POS_STR in_str=new MIS_POS_STR();
            BankParm output = new BankParm();
            output.Response=0;

			// Default receipt path for bank card transactions. Barcode payments switch to a
			// separate folder, and whichever path is chosen is deleted before the call and
			// returned as PrintFile.
			string filePath="c:\\gmc\\bank\\receipt.txt";

            //字段赋值
            in_str.pos_client_no=input.PosID.Trim()+Util.Space2(8-input.PosID.Trim().Length); //终端号
	        in_str.oper_no=input.OperID.Trim()+Util.Space2(8-input.OperID.Trim().Length); //柜员号

            string add="";
            StringBuilder buffer=new StringBuilder(1024);            
            string status;
            // The try covers the dialog, the Memo parsing, the native call and the reply slicing.
            // Any exception, such as a Memo with fewer than five slash parts, becomes a failure
            // message instead of propagating.
            try
            {
            //用银联
            if(ls_transType!="D" && ls_transType!="R")
            {
                // Cancel and return take the card type from the stored Memo, so only the other
                // codes show this dialog; bankNo is read before the form is disposed.
                dotNetPOS.FrmBankchoose064 frm=new dotNetPOS.FrmBankchoose064();
                frm.ShowDialog();
                string bank=frm.bankNo;
                frm.Dispose();
                // No selection ends the call before any request is built or sent.
                if(string.IsNullOrEmpty(bank))
                    {
                        output.MessageText="未选择交易方式！";
                        return output;
                    }
                else if(bank=="银行卡01")
                    {
                        // Card type "00" selects the bank-card layouts below; query and print
                        // accept only this type.
                        in_str.cardtype="00";
                        payWay=String.Empty;
                    }
                else if(bank.Substring(0,3)=="POS")
                {
                    // A barcode choice is text starting with "POS" that holds the scanned code
                    // after a slash; the part after the first slash becomes reference and is sent
                    // in the request.
                    filePath="c:\\gmc\\nopos\\receipt.txt";
                    var arr=bank.Split('/');
                    in_str.reference=arr[1];
                    in_str.cardtype="02";
                    // Util.confirmPayType classifies the code, and an empty result rejects it.
                    // Otherwise the result becomes payWay, with one label renamed before it is
                    // stored.
                    var payType=Util.confirmPayType(in_str.reference);

                    if(string.IsNullOrEmpty(payType)||payType=="")
                    {
                        output.MessageText="只支持微信支付宝银联二维码！";
                        return output;
                    }
                        payWay=payType;
                        if(payType=="银联码") payWay="银联钱包";

                }
            }
                //把TransType to the type which the third part can recognize
                switch(ls_transType)
                {
                 //  交易
                    case "C":
                        output.TransType=TransType.Pay;
                        in_str.txn_type="00";
                        //交易金额
                        int ipAltAmount=Convert.ToInt32(input.Amount*100);
                        in_str.tr_amount=ipAltAmount.ToString().PadLeft(12,'0');
                        if(in_str.cardtype=="00")
                        {
                    add = in_str.cardtype+Util.Space2(16)+in_str.txn_type+in_str.tr_amount+Util.Space2(211);
                            break;
                        }
                        //条码支付
                        else
                        {
                            // Barcode tail: the amount, 29 spaces, the scanned code padded to 50,
                            // then 132 spaces, which puts the code at offset 61 of the request
                            // (2+16+2+12+29).
                            add = in_str.cardtype+Util.Space2(16)+in_str.txn_type+in_str.tr_amount
                        +Util.Space2(29)+in_str.reference.PadRight(50,' ')+Util.Space2(132);                      
                            break;
                        }
                    case "D":   //消费撤销
                    case "R":   //退货
                        output.TransType=TransType.Cancel;
                        DateTime nowD=DateTime.Now;
                        System.DateTime today=nowD.Date;
                        // Only calendar dates are compared, so the time of day of the original
                        // transaction does not matter.
                        System.DateTime oper_date=input.OperDate.Date;
                        String currentDate=oper_date.ToString("yyyyMMdd");
                        //交易金额
                        int ipAmount=Convert.ToInt32(input.Amount*100);
                        String strAmount=ipAmount.ToString().PadLeft(12,'0');
                        // The Memo follows the layout written on success at the end of this
                        // method. Part 0 is payWay, part 1 the 6 bytes at reply offset 26, part 2
                        // the 12 bytes at offset 123, part 3 the 50 bytes at offset 412 and part 4
                        // the card type.
                        string[] memo_string=input.Memo.Split('/');
						payWay=memo_string[0].ToString();
						in_str.mis_trade_number=memo_string[1].ToString();
						in_str.ref_no=memo_string[2].ToString();
						// Padded with spaces to 50 so the barcode layouts keep their 243-character
						// length.
						in_str.reference1=memo_string[3].ToString().Trim()+Util.Space2(50-memo_string[3].ToString().Trim().Length);
                        in_str.cardtype=memo_string[4].ToString();
                        LogWriter.WriteLog("凭证号："+in_str.mis_trade_number+" |参考号："+in_str.ref_no+" |银商订单号："+in_str.reference1+" |应用类型："+in_str.cardtype,false);
                        // Card type "00" takes the card branch using voucher or reference numbers.
                        // Any other type uses the merchant order number stored in memo part 3.
                        if(in_str.cardtype=="00")
                        {
                            // days is 0 only when the original transaction is from today, which
                            // sends a cancel (type "01"). Any other value sends a return (type
                            // "02"): for example 1 for yesterday, or a negative number for a
                            // future date.
                            TimeSpan day=today-oper_date;
							int days=day.Days;
							if (days >= 0 && days <1)  //消费撤销
							{
                                output.TransType=TransType.Cancel;
                                in_str.txn_type="01";
                                in_str.tr_amount=strAmount;
                                // Cancel tail: the amount, 20 spaces, the 6-character voucher
                                // number at offset 52, then 185 spaces.
                                add = in_str.cardtype+Util.Space2(16)+in_str.txn_type+in_str.tr_amount
                                    +Util.Space2(20)+in_str.mis_trade_number+Util.Space2(185);
                            }
							else   //退货
							{
                                output.TransType=TransType.Return;
                                in_str.txn_type="02";
                                in_str.tr_amount=strAmount;
                                // Return tail: the amount, the original date as yyyyMMdd at offset
                                // 32, the 12-character reference number at offset 40, then 191
                                // spaces.
                                add = in_str.cardtype+Util.Space2(16)+in_str.txn_type+in_str.tr_amount
                                    +currentDate+in_str.ref_no+Util.Space2(191);
							}

                        }
					//条码支付下的撤销与退货
					else
					{
                        // Same-day test as the card branch. Here cancel and return send the same
                        // layout and differ only in the transaction type.
                        TimeSpan day=today-oper_date;
						int days=day.Days;
						if (days >= 0 && days <1)  //消费撤销
						{
                            output.TransType=TransType.Cancel;
                            in_str.txn_type="01";
                            in_str.tr_amount=strAmount;
                            // Barcode tail: the amount, 79 spaces, the 50-character order value
                            // from Memo part 3 at offset 111, then 82 spaces.
                            add = in_str.cardtype+Util.Space2(16)+in_str.txn_type+in_str.tr_amount
                                +Util.Space2(79)+in_str.reference1+Util.Space2(82);
                            LogWriter.WriteLog(add,false);
                        }
						else   //退货
						{
                            output.TransType=TransType.Return;
                            in_str.txn_type="02";
                            in_str.tr_amount=strAmount;
                            add = in_str.cardtype+Util.Space2(16)+in_str.txn_type+in_str.tr_amount
                                +Util.Space2(79)+in_str.reference1+Util.Space2(82);
                            LogWriter.WriteLog(add,false);
                        }

                        break;
                	}

                        break;
                    case "I":   //查余
                        output.TransType=TransType.Query;
                        in_str.txn_type="03";
                        // cardtype is "00" here only if the cashier chose bank card in the dialog,
                        // so a barcode choice refuses the balance query.
                        if(in_str.cardtype!="00")
                        {
                            output.MessageText="查余接口仅供银行卡使用！";
                            return output;
                        }
                        add = in_str.cardtype+Util.Space2(16)+in_str.txn_type+Util.Space2(223);
                        break;
                    case "A":   //签到
                        output.TransType=TransType.SignIn;
                        in_str.txn_type="05";
                        // Sign-in and settlement send only the card type, the header spaces and
                        // the transaction type, followed by a 223-space tail.
                        add = in_str.cardtype+Util.Space2(16)+in_str.txn_type+Util.Space2(223);
                        break;

                    case "0":   //结算
                        output.TransType=TransType.Settle;
                        in_str.txn_type="06";
                        add = in_str.cardtype+Util.Space2(16)+in_str.txn_type+Util.Space2(223);
                        break;
                    case "P":   //打印
                        output.TransType=TransType.PrintLast;
                        in_str.txn_type="04";
                        //条码支付不可补打小票
                        if(in_str.cardtype!="00")
                        {
                            output.MessageText="重打印接口仅供银行卡使用！";
                            return output;
                        }
                        //指定参考号打印
                        if(input.ReferenceNo.Length >0)
                        {
                            in_str.mis_trade_number=input.ReferenceNo.Substring(0,6);
                            add = in_str.cardtype+Util.Space2(16)+in_str.txn_type+Util.Space2(32)+in_str.mis_trade_number+Util.Space2(185);
                        }
                        //打印最后一笔
                        else
                        {
                           add = in_str.cardtype+Util.Space2(16)+in_str.txn_type+Util.Space2(223);
                        }
                        break;                        
                    default:
                        output.MessageText="没有此交易类型";
                        return output;

                }

			// Removing the old receipt first means a file left by an earlier transaction is not
			// handed back as this one's PrintFile.
			if(File.Exists(filePath))
				File.Delete(filePath);	

			StringBuilder str_in=new StringBuilder(add);
            bankall(str_in,buffer);				
            string out_str = buffer.ToString();
            LogWriter.WriteLog("银联接口返回参数:"+out_str,false);
                 // An empty reply is reported here, before Substring(0, 2) would throw on it.
                 if (out_str.Length <1)
			{
				output.MessageText="银联接口返回信息为空！";
				return output;
			}

            // The first two characters hold the status code; "00" is the only value treated as
            // success.
            status = out_str.Substring(0, 2);
            //首先选择特定编码
            string ret_cardno=string.Empty;
            string ret_oper_no=string.Empty;
            string ret_mis_trade_number=string.Empty;
            // The reply offsets below count GB2312 bytes, not characters, so the reply is encoded
            // back to bytes before slicing. A double-byte character early in the reply would shift
            // character positions but not byte positions.
            System.Text.Encoding a_ba=System.Text.Encoding.GetEncoding("GB2312");
            byte[] ba=a_ba.GetBytes(out_str);
            string ret_reference=string.Empty;
            string ret_back="";


            // Bytes 44 to 83 hold the text used in the failure message; it is read before the
            // status check so the else branch can use it.
            ret_back = a_ba.GetString(ba, 44, 40).Trim();
            if (status == "00")
            {
                if (ls_transType == "C" || ls_transType == "D"||ls_transType=="R")
                {
                    // Bytes 6 to 25 hold the card number; a blank value becomes twenty 9s so
                    // CardNo is never empty.
                    ret_cardno = a_ba.GetString(ba, 6, 20).Trim();
                    if(ret_cardno.Length==0)
                    {
                        ret_cardno="99999999999999999999";
                    }
                    ret_oper_no=a_ba.GetString(ba,26,6);
                    ret_mis_trade_number=a_ba.GetString(ba,123,12);
                    ret_reference=a_ba.GetString(ba,412,50);
                    output.Response=1;
                    output.CardNo=ret_cardno;
                    output.Amount=input.Amount;
                    // ReferenceNo gets the 6 bytes from offset 26, the same value stored as Memo
                    // part 1. A reprint sends the first six characters of it back.
                    output.ReferenceNo = ret_oper_no;
                    output.PrintFile = filePath;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    // A later cancel or return splits this string on '/', so the part order here
                    // must match the indexes read in the cancel and return case.
                    output.Memo=payWay+"/"+ret_oper_no+"/"+ret_mis_trade_number+"/"+ret_reference+"/"+in_str.cardtype;
                    output.MessageText="";
                }
                else
                {
                    // Query, sign-in, settlement and print succeed with no card number, amount or
                    // memo.
                    output.Response=1;
                    output.CardNo="";
                    output.Amount=0;
                    output.ReferenceNo="";
                    output.PrintFile = filePath;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo ="";
                    output.MessageText="";
                }


            }
            else
            {
                output.MessageText="交易失败，响应信息："+ret_back;
            }
            }
            catch(Exception ex)
            {
                output.MessageText="银联接口异常:"+ex.Message;
                return output;
            }
          

            return output;
        }        
	}
}
