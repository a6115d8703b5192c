/*
 * Drives a MIS POS terminal through the native BankTrans function in c:\gmc\MisPos.dll, using one
 * fixed-width text request and a reply read at fixed offsets. Request maps each TransType to a
 * one-letter code for CallMeth. CallMeth pads every MIS_POS_STR field to its width and fills the
 * fields the chosen transaction needs: Pay asks the operator through selection forms, while Cancel
 * and Return read the stored Memo. It then joins the fields in declaration order and calls the
 * DLL. For selection code "60", a failed reply starts a loop of status queries that the operator
 * can repeat or abandon. The reply is then sliced by GB2312 byte offsets into the BankParm, and on
 * success its Memo keeps the values a later Cancel or Return reads back.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
	/// <summary>
	/// 建行MIS机具类.
	/// 加载C:\gmc\MisPos.dll
	/// </summary>
	class Bank153 : BankBase
	{
        /// <summary>
        /// 建行MIS数据包
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// These fields are joined in this order with no separators, so each must be exactly
            /// its padded width: posid 8, operid 8, trans 2, amount 12, old_date 8, old_reference
            /// 12, old_trace 6, old_batch 6, old_auth 6, old_terno 8, szFenqiNum 2, szServiceNum 2,
            /// szGoodsNo 12, trk2 37, trk3 104, lrc 3, szOrderTrace 20, szPrefer 50, szRsv 300.
            /// </summary>
            public string posid;                //终端号
            public string operid;               //操作员号
            public string trans;                //交易类型
            public string amount;               //金额
            public string old_date;             //原始交易日期
            public string old_reference;        //原参考号
            public string old_trace;            //原系统审计号
            public string old_batch;            //原批次号
            public string old_auth;             //原授权码
            public string old_terno;            //原终端号
            public string szFenqiNum;           //分期期数
            public string szServiceNum;         //分期手续费
            public string szGoodsNo;            //商品号码
            public string trk2;                 //trk2
            public string trk3;                 //trk3
            public string lrc;                  //随机数
            public string szOrderTrace;         //原始系统审计号
            public string szPrefer;             //优惠卷
            public string szRsv;                //交易后附加域
        }

        /// <summary>
        /// The native function takes the request text and writes its reply into the StringBuilder.
        /// CallMeth pre-fills the builder with 1024 spaces so the callee has room, and never reads
        /// the uint result.
        /// </summary>
        [DllImport("c:\\gmc\\MisPos.dll")]
        private static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);

        public Bank153()
        {
            this.BankCode = "153";
            this.BankName = "建行MIS(Ver:20181203)";
            this.NeedRefNo = false;
        }

		/// <summary>
		/// Pay maps to "C", Cancel to "D", Return to "R", Query to "I", SignIn to "A", both print
		/// types to "P", and Settle to "0". Any other type gets only "没有此接口".
		/// </summary>
		public override BankParm Request(BankParm input)
		{
			switch(input.TransType)
			{
				case TransType.Pay:
					return this.CallMeth(input, "C");
				case TransType.Cancel:
					return this.CallMeth(input, "D");
				case TransType.Return:
					return this.CallMeth(input, "R");
				case TransType.Query:
					return this.CallMeth(input, "I");
				case TransType.SignIn:
					return this.CallMeth(input, "A");
				case TransType.PrintLast:
				case TransType.PrintTheTrans:
					return this.CallMeth(input, "P");
				case TransType.Settle:
					return this.CallMeth(input, "0");
				default:		
					return new BankParm() { MessageText = "没有此接口" };
			}
		}

		/// <summary>
		/// Response stays 0 on every early return and is set to 1 only when the reply starts with
		/// "00". Exceptions from the DLL call are rethrown rather than turned into a reply.
		/// </summary>
		public BankParm CallMeth(BankParm input, string ls_transType)
		{
			BankParm ret = new BankParm();
			MIS_POS_STR nFrm = new MIS_POS_STR();

            string ls_desktop = "";
			ret.Response = 0;
			string strAmout = string.Empty;
			// Pads the trimmed PosID and OperID to 8 characters. A trimmed value longer than 8
			// gives Space a negative count, and PadLeft throws ArgumentOutOfRangeException.
			nFrm.posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
			nFrm.operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);

            ushort rand;
            Random rd = new Random();
            string sRand = "";
            // Builds three random digits, each from 0 to 8 because Next(9) excludes 9, which fill
            // the 3-character lrc field.
            while (sRand.Length < 3)
            {
                rand = (ushort)rd.Next(9);
                sRand = sRand + rand;
            }
            nFrm.lrc = sRand.ToString();

            // This path is returned as PrintFile and is deleted before each DLL call, so any file
            // found there afterwards was not left over from an earlier call.
            ls_desktop = "c:\\gmc\\P_TackSingle.txt";
            string ls_day = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_day = ls_day + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');

            string ls_orderno = "".PadRight(12, '0');
            string ls_str_out = "";

            string ls_szBuffOut = Util.Space(1024);

            StringBuilder ls_szBuffOut_B = new StringBuilder(Space(1024));
            // Every field starts as spaces of its fixed width; the branches below overwrite only
            // the fields the transaction uses.
            nFrm.amount = Space(12);
            nFrm.old_date = Space(8);
            nFrm.old_reference = Space(12);
            nFrm.old_trace = Space(6);
            nFrm.old_batch = Space(6);
            nFrm.old_auth = Space(6);
            nFrm.old_terno = Space(8);
            nFrm.szFenqiNum = Space(2);
            nFrm.szServiceNum = Space(2);
            nFrm.szGoodsNo = Space(12);
            nFrm.trk2 = Space(37);
            nFrm.trk3 = Space(104);
            nFrm.szOrderTrace = Space(20);
            nFrm.szPrefer = Space(50);
            nFrm.szRsv = Space(300);
            string transSelect = "00";
            string strfenqi = "";
            string str = "";
            if (ls_transType == "D" || ls_transType == "R")//当取消时判断订单刷卡还是扫码
            {
                // The last two characters of the stored Memo give back the selection code appended
                // to the pay memo, for example a memo ending in "/60" yields "60". A Memo of two
                // characters or fewer is used whole.
                transSelect = GetLastStr(input.Memo, 2);
            }
            else if (ls_transType == "C")//当支付时走香港二维码或者正常支付
            {
                // The choice string starts with a two-digit option. Option 01 selects card payment
                // ("00"). Option 02 selects code "60" and puts the text after '/' into szRsv.
                // Options 03 and 04 open a second form, where a choice starting with YL selects
                // "94" and one starting with ZF or WX selects "91". Options 05 and 06 select "90"
                // and "95", with the text after '/' in szPrefer.
                EVMETOR.UnionPay.FrmBankchoose153 fms = new EVMETOR.UnionPay.FrmBankchoose153();
                fms.ShowDialog();
                string bankNo = fms.bankNo;
                fms.Dispose();
                // An empty choice shows a message and returns with Response 0 and no MessageText.
                if (string.IsNullOrEmpty(bankNo)) { MessageBox.Show("未选择交易方式！"); return ret; }
                if (bankNo.Substring(0, 2) == "01")//刷卡
                {
                    transSelect = "00";
                    nFrm.trans = "00";
                }
                else if (bankNo.Substring(0, 2) == "02")//香港二维码
                {
                    transSelect = "60";
                    nFrm.trans = "60";
                    strfenqi = bankNo.Split('/')[1];
                    nFrm.szRsv = strfenqi.PadRight(300, ' ');
                }
                else if (bankNo.Substring(0, 2) == "03" || bankNo.Substring(0, 2) == "04")//支付宝和微信
                {
                    // The first form's value after '/' goes into szPrefer; the second form's value
                    // after '/' goes into szRsv.
                    string jiaofei = bankNo.Split('/')[1];
                    FrmBankchoose153new fnew = new EVMETOR.UnionPay.FrmBankchoose153new();
                    fnew.ShowDialog();
                    string bankNo2 = fnew.bankNo;
                    fnew.Dispose();
                    if (string.IsNullOrEmpty(bankNo2)) { MessageBox.Show("未选择交易方式！"); return ret; }
                    string[] ll2s = bankNo2.Split('/');
                    str = ll2s[1];
                    if (bankNo2.Substring(0, 2) == "YL")
                    {
                        transSelect = "94";
                        nFrm.trans = "94";
                        nFrm.szPrefer = jiaofei.PadRight(50, ' ');
                        nFrm.szRsv = str.PadRight(300, ' ');
                    }
                    if (bankNo2.Substring(0, 2) == "ZF")
                    {
                        transSelect = "91";
                        nFrm.trans = "91";
                        nFrm.szPrefer = jiaofei.PadRight(50, ' ');
                        nFrm.szRsv = str.PadRight(300, ' ');
                    }
                    if (bankNo2.Substring(0, 2) == "WX")
                    {
                        transSelect = "91";
                        nFrm.trans = "91";
                        nFrm.szPrefer = jiaofei.PadRight(50, ' ');
                        nFrm.szRsv = str.PadRight(300, ' ');
                    }
                }
                else if (bankNo.Substring(0, 2) == "05")//移动商圈
                {
                    transSelect = "90";
                    nFrm.trans = "90";
                    string jinne = bankNo.Split('/')[1];
                    nFrm.szPrefer = jinne.PadRight(50, ' ');
                }
                else if (bankNo.Substring(0, 2) == "06")
                {
                    transSelect = "95";
                    nFrm.trans = "95";
                    string jinne6 = bankNo.Split('/')[1];
                    nFrm.szPrefer = jinne6.PadRight(50, ' ');
                }
            }
            switch (ls_transType)
            {
                case "C":
                    ret.TransType = TransType.Pay;
                    // The amount in cents as rounded by Convert.ToInt32, zero-padded to 12, for
                    // example 25.80 becomes "000000002580".
                    Int32 lint_amount = Convert.ToInt32(input.Amount * 100);
                    strAmout = lint_amount.ToString().PadLeft(12, '0');
                    nFrm.amount = strAmout;
                    break;
                case "D":
                case "R":
                    // ts is today's date minus the date part of OperDate. A difference of 0 days
                    // (same day) sends a cancel. Any other value, including a negative one for a
                    // future OperDate, sends a return. Both branches report Cancel or Return in
                    // ret.TransType accordingly.
                    ret.TransType = TransType.Cancel;
                    System.DateTime currentTime = new System.DateTime();
                    currentTime = System.DateTime.Now;
                    System.DateTime currentTime2 = currentTime.Date;
                    DateTime times = input.OperDate.Date;
                    string ly = times.Year.ToString() + times.Month.ToString().PadLeft(2, '0') + times.Day.ToString().PadLeft(2, '0');
                    ly = ly + times.Hour.ToString().PadLeft(2, '0') + times.Minute.ToString().PadLeft(2, '0') + times.Second.ToString().PadLeft(2, '0');
                    TimeSpan ts = currentTime2 - times;
                    Int32 tts = ts.Days;
                    Int32 lint_amount8 = Convert.ToInt32(input.Amount * 100);
                    strAmout = lint_amount8.ToString().PadLeft(12, '0');
                    // Selection codes 90, 91, 94 and 95 are refused before any DLL call, with both
                    // a message box and MessageText.
                    if (transSelect == "90" || transSelect == "91" || transSelect == "94" || transSelect == "95")//惠兜圈不支持撤销和退款
                    {
                        MessageBox.Show("惠兜圈类交易不支持撤销或退货！");
                        ret.MessageText = "惠兜圈类交易不支持撤销或退货！";
                        return ret;
                    }
                    else if (tts >= 0 && tts < 1)
                    {
                        ret.TransType = TransType.Cancel;
                        nFrm.amount = strAmout;
                        string[] memoArray2 = input.Memo.Split('/');
                        // A same-day cancel of a card sale ("00") uses trans 01 with the first
                        // memo part, the 6-byte trace, padded as old_trace. Other codes use trans
                        // 62 and pass memo part 3, the 50-byte field saved from reply offset 177,
                        // in szRsv.
                        if (transSelect == "00")
                        {
                            nFrm.trans = "01";
                            nFrm.old_trace = memoArray2[0].ToString().PadRight(6, ' ');
                        }
                        else
                        {
                            nFrm.trans = "62";
                            nFrm.szRsv = memoArray2[3].ToString().PadRight(300, ' ');
                        }
                    }
                    else
                    {
                        ret.TransType = TransType.Return;
                        nFrm.amount = strAmout;
                        string[] memoArray = input.Memo.Split('/');
                        if (transSelect == "00")
                        {
                            // A return of a card sale uses memo part 1, saved from reply offset
                            // 58, as old_reference. It also uses the first 8 characters of memo
                            // part 2, the time field saved from reply offset 82, as old_date.
                            nFrm.trans = "02";
                            nFrm.old_reference = memoArray[1].ToString();
                            nFrm.old_date = memoArray[2].ToString().Substring(0, 8);
                        }
                        else
                        {
                            nFrm.trans = "62";
                            nFrm.szRsv = memoArray[3].ToString().PadRight(300, ' ');
                        }
                    }
                    break;
                case "I":
                    ret.TransType = TransType.Query;
                    nFrm.trans = "03";
                    break;
                case "0":
                    ret.TransType = TransType.Settle;
                    nFrm.trans = "06";
                    break;
                case "P":
                    ret.TransType = TransType.PrintLast;
                    nFrm.trans = "04";
                    if (input.ReferenceNo.Length > 0)//打印指定笔
                    {
                        // The given ReferenceNo goes through Util.fun with width 6 and fill '0' to
                        // choose the transaction to reprint.
                        nFrm.old_trace = Util.fun(input.ReferenceNo, 6, '0', true);
                    }
                    else//打印上一笔
                    {
                        nFrm.old_trace = "000000";
                    }
                    break;
                case "A":
                    ret.TransType = TransType.SignIn;
                    nFrm.trans = "05";
                    break;
                default:
                    ret.MessageText = "没有此交易类型";
                    return ret;
            }

            // The concatenation order is the wire layout; with every field at its padded width the
            // request is 606 characters.
            string ls_input = nFrm.posid + nFrm.operid + nFrm.trans + nFrm.amount + nFrm.old_date + nFrm.old_reference + nFrm.old_trace + nFrm.old_batch + nFrm.old_auth + nFrm.old_terno + nFrm.szFenqiNum + nFrm.szServiceNum + nFrm.szGoodsNo + nFrm.trk2 + nFrm.trk3 + nFrm.lrc + nFrm.szOrderTrace + nFrm.szPrefer + nFrm.szRsv;

            try
            {

                if (System.IO.File.Exists(ls_desktop) == true)
                {
                    System.IO.File.Delete(ls_desktop);
                }
                // The full request and the full reply are both written to the log.
                GLog.WriteLog(ls_input.ToString());
                BankTrans(ls_input, ls_szBuffOut_B);
                GLog.WriteLog(ls_szBuffOut_B.ToString());

            }
            catch (Exception npcEx)
            {
                // Rethrows, so a failure of the native call reaches the caller instead of becoming
                // a failure reply.
                throw npcEx;
            }

            ls_szBuffOut = ls_szBuffOut_B.ToString();
            bool flag = false;
            string stC = "";
            // A blank reply, or one whose first two characters are not "00", marks the call as
            // failed.
            if (ls_szBuffOut.Trim().Length < 1)
            {
                flag = true;
            }
            else
            {
                stC = ls_szBuffOut.Substring(0, 2);
                if (stC != "00")
                {
                    flag = true;
                }
            }
            if (transSelect == "60")
            {
                // This loop runs only for selection "60" and only while the call is failed. "否"
                // abandons with a message and returns Response 0. "是" resends the same fields with
                // trans 72 and re-checks the reply code. Any other answer asks again without a
                // call. A successful query reply replaces the original reply for the parsing
                // below.
                while (flag == true)
                {
                    dotNetPOS.FrmBankSelectquery0981 fms = new dotNetPOS.FrmBankSelectquery0981();
                    fms.ShowDialog();
                    string bankNo = fms.bankNo;
                    fms.Dispose();
                    if (bankNo == "否") { ret.MessageText = "操作员人工取消交易查询结果,实际交易结果以机器为准！"; GLog.WriteLog(ret.MessageText); MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！"); return ret; }
                    if (bankNo == "是")
                    {
                        nFrm.trans = "72";
                        ls_input = nFrm.posid + nFrm.operid + nFrm.trans + nFrm.amount + nFrm.old_date + nFrm.old_reference + nFrm.old_trace + nFrm.old_batch + nFrm.old_auth + nFrm.old_terno + nFrm.szFenqiNum + nFrm.szServiceNum + nFrm.szGoodsNo + nFrm.trk2 + nFrm.trk3 + nFrm.lrc + nFrm.szOrderTrace + nFrm.szPrefer + nFrm.szRsv;
                        ls_szBuffOut = Util.Space(1024);
                        StringBuilder ls_szBuffOut_BB = new StringBuilder();
                        ls_szBuffOut_BB.Append(ls_szBuffOut);
                        GLog.WriteLog("请求查询：" + ls_input.ToString());
                        BankTrans(ls_input, ls_szBuffOut_BB);
                        ls_szBuffOut = ls_szBuffOut_BB.ToString();
                        GLog.WriteLog("查询结果：" + ls_szBuffOut.ToString());
                        if (ls_szBuffOut.Length < 1)
                        {
                            flag = true;
                        }
                        else
                        {
                            stC = ls_szBuffOut.Substring(0, 2);
                            if (stC != "00")
                            {
                                flag = true;
                            }
                            else
                            {
                                flag = false;
                            }
                        }
                    }
                }
            }
            // The reply offsets are byte positions, so the text is re-encoded in GB2312 before
            // slicing. A reply shorter than the offsets used is padded with spaces first.
            Encoding gbk = Encoding.GetEncoding("GB2312");//定义一个Encoding编码对象，编码格式为GBK
            // 227 is offset 177 plus length 50, the end of the farthest field read from the reply.
            byte[] iChar = gbk.GetBytes(ls_szBuffOut.PadRight(227, ' '));//转字符数组
            stC = gbk.GetString(iChar, 0, 2).Trim();
            // Bytes 127 to 176 hold text that is appended to the failure message.
            string szTemp = gbk.GetString(iChar, 127, 50).Trim();
            // Each call leaves returnbank.txt in the start-up folder holding the raw reply
            // followed by a marker text.
            if (File.Exists(Application.StartupPath + @"\returnbank.txt"))
            { File.Delete(Application.StartupPath + @"\returnbank.txt"); File.WriteAllText(Application.StartupPath + @"\returnbank.txt", ls_szBuffOut + "MISPOS测试日志"); }//每次在程序执行后，储存一份txt文件          
            else
            { File.WriteAllText(Application.StartupPath + @"\returnbank.txt", ls_szBuffOut + "MISPOS测试日志"); }//如果不存在就生成文件名为returnbank.txt的文件
            if (stC == "00")
            {
                // Only C, D and R take card data from the reply; the other types succeed with an
                // empty card number, zero amount and empty memo.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The card number sits at bytes 6 to 35. A blank value or thirty F characters
                    // becomes nineteen 9s, and anything 20 characters or longer is cut to 20.
                    string cardNumber = gbk.GetString(iChar, 6, 30).Trim();
                    if (cardNumber.Length == 0 || cardNumber == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF") { cardNumber = "9999999999999999999"; }
                    if (cardNumber.Length >= 20)
                    {
                        cardNumber = cardNumber.Substring(0, 20).Trim();
                    }
                    string referNumber = gbk.GetString(iChar, 40, 12).Trim();
                    string flowNumber = gbk.GetString(iChar, 52, 6).Trim();
                    string flowNumber1 = gbk.GetString(iChar, 58, 12).Trim();
                    string time = gbk.GetString(iChar, 82, 14).Trim();
                    string yuanNo = gbk.GetString(iChar, 177, 50).Trim();
                    Decimal curAmount = Convert.ToDecimal(strAmout) / 100;


                    // The memo layout is trace/offset-58 field/time/offset-177 field/selection
                    // code. A later Cancel or Return reads parts 0 to 3 by index and the code from
                    // the last two characters.
                    string memo = flowNumber + "/" + flowNumber1 + "/" + time + "/" + yuanNo + "/"+ transSelect;
                    ret.Response = 1;
                    ret.CardNo = cardNumber;
                    ret.Amount = input.Amount;
                    // The reference number is the 6-byte trace from offset 52.
                    ret.ReferenceNo = flowNumber;
                    ret.PrintFile = ls_desktop;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = memo;
                    ret.MessageText = "";
                }
                else
                {
                    ret.Response = 1;
                    ret.CardNo = "";
                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = ls_desktop;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                }
            }
            else
            {
                // The failure text is the reply code plus the text from offset 127; both are empty
                // when the reply was blank.
                ret.MessageText = "交易失败，响应码：" + stC + szTemp;
            }
            return ret;
        }

        /// <summary>
        /// Returns count spaces; a negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string t = string.Empty.PadLeft(count, ' ');
            return t;
        }

        /// <summary>
        /// Returns the last num characters, or the whole string when it is not longer than num. For
        /// example, "abc/00" with 2 gives "00". A null str throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int n = 0;
            if (str.Length > num) { n = str.Length - num; str = str.Substring(n, num); }
            return str;

        }

    }
	
}
