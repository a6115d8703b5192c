/*
 * Passes the POS's payment requests to a native payment DLL: it builds a pipe-separated request
 * string, calls the DLL's Abmcs export and parses the pipe-separated reply. Request maps each
 * TransType to a one-letter code and hands it to CallMeth. For a payment, CallMeth first asks the
 * cashier to choose a payment method in a dialog. CallMeth deletes the old receipt file before the
 * call, logs the request and the reply, and returns a new BankParm whose Response is 1 only when
 * the reply has at least nine fields and the first is "00". For payments and refunds it stores
 * "method/reference" in Memo, and a later cancel or return reads the reference back from that
 * Memo.
 */
using System;
using System.Text;
using dotNetPOS;
using System.Windows.Forms;
using System.IO;
using TrustPayClient;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 中国工行银联(BMP一码付(1.00)V1.4.17)
    /// </summary>
    public class Bank261 : BankBase
	{
		#region 银联卡接口
		/// <summary>
		/// Native entry point that receives an ANSI request buffer and an output buffer into which
		/// the DLL writes its pipe-separated reply. The DLL is loaded from a fixed absolute path,
		/// so it must be present there when the call is made.
		/// </summary>
		[DllImport("c:\\abc\\chaseinterfaceqrhb.dll", EntryPoint = "Abmcs", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern uint Abmcs(StringBuilder str_input, StringBuilder str_output);
		#endregion

        /// <summary>
        /// 构造函数
        /// </summary>
		public Bank261()
		{
            this.BankCode = "261";
            this.BankName = "BMP一码付(1.00)";
            //无需输入交易参考号
            this.NeedRefNo = false;
            //用Memo保存原交易的参考号
		}
		#region 基本接口
		/// <summary>
		/// 基本接口
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public override BankParm Request(BankParm input)
		{
			// Each transaction type becomes a code that CallMeth switches on, and both print
			// requests share "P".
			switch (input.TransType)
			{
                case TransType.Pay://付款
                    return CallMeth(input, "C");//EFT交易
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
                case TransType.lookup://码查询结果返回
                    return CallMeth(input, "F");
                // Types without a case here return a fresh BankParm that carries only an error
                // message.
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
		/// 
       //0   交易成功 非0   交易失败  入参格式： 交易类型|交易金额| ||| || || || 出参格式：
        public BankParm CallMeth(BankParm input, string ls_transType)
		{
            // Response starts at 0, meaning failure, and is set to 1 only on the success paths
            // below. Every early return therefore reports failure through MessageText.
            BankParm parm = new BankParm();
            parm.Response = 0;

            //保存交易金额
            string ls_amt = string.Empty;
            // Amount is converted to cents and left-padded to 12 digits, so 123.45 becomes 12345
            // and then "000000012345". The int cast drops any fraction of a cent.
            int i_amount = (int)(input.Amount * 100);
            ls_amt = i_amount.ToString().PadLeft(12, '0');

            // PosID and OperID must not be null; they are trimmed and placed between pipes in
            // every request.
            string FStr_posid = input.PosID.Trim();  //pos号
            string FStr_userid = input.OperID.Trim();  //操作员号

            string ls_bankno = "";//查询类型
            string ls_Qrflag = "";//二维码标志
            //打印回执单参数
            string printFile = @"c:\abc\print.txt";
       
            string FStr_upsleep = "";
            // The output builder is pre-filled with 1024 spaces so that the native call receives a
            // 1024-character buffer to write into.
            string FStr_bufremit = Space(1024);

            StringBuilder FStr_errmsge_out = new StringBuilder(1024);
            FStr_errmsge_out.Append(FStr_bufremit);

            switch (ls_transType)
            {
                    /*
                     3－消费：
                     输入：3|金额|柜员号|联机凭证号|原交易系统参考号/凭证号/卡号/｜POS终端号|付款方式|二维码号||
                     当付款方式为二维码时才需要传入二维码号，其他情况只填写付款方式
                     输出：返回码|操作员号|银行卡号|日期时间|交易参考号|伙伴机构标识码|服务器清算日期|原确认号/外部卡单号/AID应用标识|支付方式/AID应用名称|输入方式|||交易金额|
                    */
                    //收银 交易类型 3

                case "C":
                    parm.TransType = TransType.Pay;
                   
                    // The dialog returns the chosen payment method label in bankNo and a scanned
                    // code in QrCode. An empty label means the cashier closed the dialog without
                    // choosing.
                    FrmBankchoose175 frm = new FrmBankchoose175();
                    frm.ShowDialog();
                    ls_bankno = frm.bankNo;
                    string ls_frmQr = frm.QrCode;
                    frm.Dispose();
                    if ((ls_bankno == null) || (ls_bankno == ""))
                    {
                        parm.MessageText = "收银员取消交易!";
                        return parm;
                    }
                    // Only the four listed labels are accepted. For any of them, the form's code
                    // is sent in the payment-method field of the request.
                    if ((ls_bankno == "银联码") || (ls_bankno == "微信") || (ls_bankno == "支付宝") || (ls_bankno == "其它"))
                    {
                        ls_Qrflag = ls_frmQr;
                    }
                    else
                    {
                        parm.MessageText = "未知支付方式";
                        return parm;
                    }
      
                    // Payment request layout: an amount of 12.50, operator "01", POS "P1" and code
                    // "ABC" give "3|000000001250|01|||P1|ABC|".
                    FStr_upsleep = "3|" + ls_amt + "|" + FStr_userid + "|||" + FStr_posid + "|"+ls_Qrflag+"|";
                    break;
                //消费撤销，退货
                case "D":
                case "R":

                    if (ls_transType == "D")
                    {
                        parm.TransType = TransType.Cancel;
                    }
                    if (ls_transType == "R")
                    {
                        parm.TransType = TransType.Return;
                    }

                    DateTime vdatetm = DateTime.Now;                 
                    DateTime dt1 = vdatetm.Date;//pos机时间
                    DateTime dt2 = input.OperDate.Date;//原交易日期

                    // Memo comes from an earlier successful payment, which stores
                    // "method/reference". Element 1 is the reference sent to the DLL, so
                    // "X/123456" yields "123456". A Memo without a '/' is rejected before any call
                    // is made.
                    string[] arr1 = input.Memo.Split('/');//memo中已包含原总单号/参照号/流水号/日期
                    string trade_no;
                    if (arr1.Length >= 2)
                    {
                        trade_no = arr1[1];
                    }
                    else
                    {
                        parm.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return parm;
                    }
                    

                    TimeSpan subVal = dt1 - dt2;
                    int iday = subVal.Days;

                    // iday is 0 only when the original transaction is dated today, and then the
                    // type set from the code is kept. Any other difference, including a future
                    // original date, reports the operation as a Return. Both branches send the
                    // same request with code 5.
                    if ((iday >= 0) && (iday < 1))
                    {
                        FStr_upsleep = "5|" + ls_amt + "|" + FStr_userid + "||" +trade_no + "|" + FStr_posid + "||" ;
                    }
                    else
                    {
                       
                        parm.TransType = TransType.Return;
                        FStr_upsleep = "5|" + ls_amt + "|" + FStr_userid + "||" + trade_no + "|" + FStr_posid + "||";
                    }
                    break;
                case "P":   //打印最近一比交易
                    parm.TransType = TransType.PrintLast;
                    // A non-empty ReferenceNo requests that specific receipt with code 9;
                    // otherwise code 8 requests the most recent receipt. ReferenceNo must not be
                    // null.
                    if (input.ReferenceNo.Length > 0)
                    {
                        FStr_upsleep = "9||" + FStr_userid + "||" + input.ReferenceNo + "|" + FStr_posid + "||";
                    }
                    else
                    {
                        FStr_upsleep = "8||" + FStr_userid + "|||" + FStr_posid + "||";
                    }
                    break;
                     //余额查询  交易类型 4
                case "I":
                     parm.TransType = TransType.Query;
                     FStr_upsleep = "4||"  + FStr_userid + "|||" +  FStr_posid + "||";
                    break;
                    //操作员签到
                case "A":
                     parm.TransType = TransType.SignIn;

                     FStr_upsleep = "A||" +  FStr_userid + "|||" +   FStr_posid + "||";
                    break;
                default:
                    parm.MessageText = "没有此交易类型";
                    return parm;
            }
           
            // Only the file deletion and the native call are guarded. A failure there, such as the
            // DLL not being found, is shown to the cashier in a message box and returned as
            // MessageText.
            try
			{

                // Removes any receipt left by an earlier call before the DLL runs, so a file
                // present afterwards was not left from a previous call.
                if (File.Exists(printFile))
                {
                    File.Delete(printFile);
                }
                GLog.WriteLog("入参：" + FStr_upsleep);
                //待入参 字符串
                StringBuilder str_input = new StringBuilder(FStr_upsleep);

                //出参
                Abmcs(str_input, FStr_errmsge_out);
                FStr_bufremit = FStr_errmsge_out.ToString();
                GLog.WriteLog("出参：" + FStr_bufremit.ToString());
			}
            catch (Exception ex)
            {
                string msgstr = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(msgstr);
                parm.MessageText = msgstr;
                return parm;
            }


            FStr_bufremit = FStr_errmsge_out.ToString();

           // An empty reply is reported as a failure before it is split.
           if (FStr_bufremit.Length < 1)
            {
                parm.MessageText = "返回的长度为0";
                return parm;
            }

            Encoding StrEncode = Encoding.GetEncoding("GB2312");
            StrEncode.GetBytes(FStr_bufremit);
            //00  交易成功 非00   交易失败
            //操作员号|银行卡号|日期时间|交易参考号|伙伴机构标识码|服务器清算日期|原确认号/外部卡单号/AID应用标识|支付方式/AID应用名称|输入方式|响应码  | |交易金额 | | 

            string[] Retarr = FStr_bufremit.Split('|');
            // Split always returns at least one element, so Retarr[0] exists here. A reply with
            // fewer than nine fields is treated as a failure, and its first field is reported as
            // the response code.
            if (Retarr.Length < 9)
            {
                parm.MessageText = "交易失败，响应码：" + Retarr[0];
                return parm;
            }

            string RetStatue = string.Empty;
            string Retrefrefnum = string.Empty;
            string Retcardnumber = string.Empty;
            string Retrefnumber = string.Empty;
            // Reply fields used: field 0 is the response code, field 2 the card number, field 4
            // the reference number, and field 8 is added to the failure message.
            RetStatue = Retarr[0];
            Retcardnumber = Retarr[2];
            Retrefnumber = Retarr[4];
            Retrefrefnum = Retarr[8];
            

            if (RetStatue == "00")
            {
                // Payment, cancel and return fill in the card number, amount, reference and Memo.
                // Other successful types return only the print file path, with empty details.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // A blank card number is replaced by twenty 9s, and a longer one is cut to its
                    // first 20 characters.
                    if (Retcardnumber.Trim().Length == 0)
                    {
                        Retcardnumber = "99999999999999999999";
                    }
                    if (Retcardnumber.Length >= 20)
                    {
                        Retcardnumber = Retcardnumber.Substring(0, 20).Trim();
                    }

                    //支付方式/参照号
                    string FStr_memo = ls_bankno + "/" + Retrefnumber;

                    parm.Response = 1;
                    parm.CardNo = Retcardnumber;
                    parm.Amount = input.Amount;
                    // When the reply carries no reference, "123456" is stored as ReferenceNo
                    // instead, while Memo still holds the empty reference.
                    if (string.IsNullOrEmpty(Retrefnumber))
                    {
                        parm.ReferenceNo = "123456";
                    }
                    else
                    {
                        parm.ReferenceNo = Retrefnumber;
                    }
                    parm.PrintFile=printFile;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = FStr_memo;
                    parm.MessageText = "";
                    parm.OperDate = DateTime.Now;             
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
                // On failure, reply field 8 is appended directly after the response code, with no
                // separator.
                parm.MessageText = "交易失败，响应码：" + RetStatue + Retrefrefnum;
            }
            return parm;
		}
		/// <summary>
		/// Returns a string of count spaces; a negative count makes PadLeft throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		protected string Space(int count)
		{
			string ret = string.Empty.PadLeft(count, ' ');
			return ret;
		}
		/// <summary>
		/// Returns the last num characters of str, so "1234567" with num 4 gives "4567". A string
		/// no longer than num comes back unchanged.
		/// </summary>
		protected string GetLastStr(string str, int num)
		{
			int begin = 0;
			if (str.Length > num)
			{
				begin = str.Length - num;
				str = str.Substring(begin, num);
			}
			return str;
		}
		#endregion
	}
}
