/*
 * Sends card and QR payment requests from the POS to a native payment DLL as one fixed-width text
 * string, and reads a fixed-offset text reply. Request maps each transaction type to a one-letter
 * code, and CallMeth builds the request from that code. For a sale, the cashier picks card or QR
 * in a dialog. For a void or refund, the payment method is read back from the tail of the original
 * sale's Memo. After the native call, the reply is copied to a file and its first two characters
 * decide success. For money transactions, fields sliced from the GB2312 bytes become a
 * slash-separated Memo that later reversals parse again.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using GalriNex;
using dotNetPOS;

namespace EVMETOR.UnionPay.BankInstance {
	public class Bank189 : BankBase {
	    /// <summary>
	    /// The native call writes its reply into the StringBuilder. CallMeth seeds that builder
	    /// with 1024 spaces, which sets its starting length and capacity before the call.
	    /// </summary>
	    [DllImport(@"c:\gmc\softpos.dll")]
		private static extern uint CreditTransABC(string ls_str_in, StringBuilder ls_str_out);

        public Bank189() {
            BankCode = "189";
			BankName = "SOFTPOS银石 Ver:1.07";
            NeedRefNo = false;		//无需检查原始参考号
        }	


		//磁卡消费类交易
		public override BankParm Request(BankParm input) {
            // Balance query, sign-in, both reprint types and settlement all map to code "0".
            // CallMeth therefore sends the same request for each of them and reports the result as
            // Settle.
            switch (input.TransType) {
                case TransType.Pay:			//消费
                    return CallMeth(input, "C");

                case TransType.Cancel:		//消费撤销
                    return CallMeth(input, "D");

                case TransType.Return:		//退货
                    return CallMeth(input, "R");

                case TransType.Query:		//余额查询
                    return CallMeth(input, "0");

                case TransType.SignIn:		//签到
                    return CallMeth(input, "0");

                case TransType.PrintLast:	//重打上一笔
                    return CallMeth(input, "0");

                case TransType.PrintTheTrans:	//补打印
                    return CallMeth(input, "0");

                case TransType.Settle:		//日结
                    return CallMeth(input, "0");
            }

            // Any other transaction type returns a fresh BankParm with a "no such interface"
            // message, and the DLL is not called.
            return new BankParm { MessageText = "没有此接口" };
		}

        /// <summary>
        /// The request is terminal (10 chars), operator (10), type (1), amount in cents (12
        /// digits), payment method (3), 12 spaces, a 64-char reference field and 6 spaces, for 118
        /// characters in total. rs.Response starts at 0 and becomes 1 only when the reply code is
        /// "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType) {
            //*	定义返回值
            BankParm rs = new BankParm();
		    MIS_POS_STR mis_pos_str = new MIS_POS_STR();
            rs.Response = 0;
		
		    //*	拷贝必须的字符串交易参数
            string ls_tr_amount = string.Empty;
		    // Trimmed IDs are right-padded to 10 characters. An ID longer than 10 gives Space a
		    // negative count, and PadLeft then throws ArgumentOutOfRangeException.
		    string ls_pos_client_no = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            string ls_oper_no = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);

		    mis_pos_str.pos_client_no  = ls_pos_client_no;	//终端号
		    mis_pos_str.oper_no        = ls_oper_no;		//操作员

            string hk_str_amt = "";

            //交易数据串
            string ls_str_in = "";

            string str = "c:\\gmc\\toprint.txt"; //银行单据

            string pp_str_in = Util.Space(1024);
            StringBuilder pp_str_out = new StringBuilder();
            pp_str_out.Append(pp_str_in);

		    string zffs = "00/"; string ip = "";

            // A successful sale writes a Memo that ends with the method code plus a slash, for
            // example "03/". GetLastStr reads those three characters back here. If the suffix
            // matches none of the four codes, mis_zffs stays null, and string concatenation treats
            // null as empty.
            if (ls_transType == "D" || ls_transType == "R") {
                zffs = GetLastStr(input.Memo,3);
                if (zffs == "01/") {
                    mis_pos_str.mis_zffs = "001";
                }
                else if (zffs == "02/") {
                    mis_pos_str.mis_zffs = "002";
                }
                else if (zffs == "03/") {
                    mis_pos_str.mis_zffs = "003";
                }
                else if (zffs == "04/") {
                    mis_pos_str.mis_zffs = "004";
                }
            }

		    // The dialog returns "银行卡01" for a bank card. Values starting with "POS" carry the
		    // scanned code after the first '/'. Any other value leaves zffs at "00/" and mis_zffs
		    // unset.
		    if (ls_transType == "C") {		//消费
			    FrmBankchoose064 fo = new FrmBankchoose064();
			    fo.ShowDialog();
			    string bankNo = fo.bankNo;
			    fo.Dispose();
			    if (string.IsNullOrEmpty(bankNo)) {
				    MessageBox.Show("未选择交易方式！");
				    // A closed dialog returns Response 0 with no MessageText; the cashier is told
				    // through the message box instead.
				    return rs;
			    }
			    if (bankNo == "银行卡01") {
				    mis_pos_str.ret_message	= Space(64);
				    zffs = "01/";
				    mis_pos_str.mis_zffs = "001";
			    }
			    else if (bankNo.Substring(0,3) == "POS")	{
				    string[] bankArray = bankNo.Split('/');
				    ip	= bankArray[1];
                    mis_pos_str.ret_message = ip.Trim() + Space(64 - ip.Trim().Length);

				    // Util.confirmPayType classifies the scanned code, and only three wallet
				    // labels set a method. An empty result stops the sale before the DLL is
				    // called.
				    string qrbank = Util.confirmPayType(ip);
				    if (string.IsNullOrEmpty(qrbank) || qrbank == "") {
					    rs.MessageText = "只支持微信支付宝银联二维码！";
					    return rs;
				    }
				    if(qrbank == "支付宝") {
					    zffs = "03/";
					    mis_pos_str.mis_zffs = "003";
				    }
				    if(qrbank == "微信") {
					    zffs = "04/";
					    mis_pos_str.mis_zffs = "004";
				    }
				    if(qrbank == "银联码") {
					    zffs = "02/";
					    mis_pos_str.mis_zffs = "002";
				    }
				
			    }
		    }

            switch (ls_transType) {
				case "C":
					rs.TransType	            = TransType.Pay;
					
					// The amount is converted to cents and zero-padded to 12 digits, for example
					// 12.34 → 1234 → "000000001234". Convert.ToInt32 rounds to the nearest
					// integer.
					hk_str_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12,'0');
					ls_tr_amount				= hk_str_amt;
					mis_pos_str.txn_type		= "C";
					mis_pos_str.tr_amount		= ls_tr_amount;
                    ls_str_in = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + mis_pos_str.tr_amount + mis_pos_str.mis_zffs +
                        Space(12) + Space(64) + Space(6);
					break;

				case "D":
				case "R":
					rs.TransType	            = TransType.Cancel;

					// Whole days between today and the original operation date choose the path. A
					// difference of 0 sends a same-day void "D"; any other value, including a
					// negative one, sends a refund "R".
					long spdm	= DateTime.Now.Date.Subtract(input.OperDate.Date).Days;

					hk_str_amt				= Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12,'0');
					ls_tr_amount			= hk_str_amt;

					// The Memo built at the end of a successful sale splits into [0] reference,
					// [1] quick id, [2] QR way, [3] 12-digit amount, [4] card type and [5] method
					// digits. A Memo with fewer than four parts throws IndexOutOfRangeException.
					string[] mynum			= input.Memo.Split('/');
					if (spdm >= 0 && spdm < 1) {
						//same day
						if ((mynum[3] != ls_tr_amount) && (zffs == "01/")) {
							rs.MessageText = "当天退货只支持按单全退";
							return rs;
						}
						rs.TransType = TransType.Cancel;

						mis_pos_str.txn_type		= "D";
						mis_pos_str.tr_amount		= ls_tr_amount;
                        // The original QR way from Memo part [2] fills the 64-char reference slot.
                        // It is right-padded, so the request stays 118 characters when that value
                        // is 64 or shorter.
                        ls_str_in = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + mis_pos_str.tr_amount +
                            mis_pos_str.mis_zffs + Space(12) + mynum[2].ToString().Trim() + Space(64 - mynum[2].Trim().Length) + Space(6);
					}
					else {
						//others day
						rs.TransType			  = TransType.Return;
						mis_pos_str.txn_type	  = "R";
						mis_pos_str.tr_amount	  = ls_tr_amount;
                        ls_str_in = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + mis_pos_str.tr_amount + mis_pos_str.mis_zffs +
                            Space(12) + mynum[2].ToString().Trim() + Space(64 - mynum[2].Trim().Length) + Space(6);
					}
					break;

				case "0":			//余额查询、重打印、签到、结算
					rs.TransType	          = TransType.Settle;

					mis_pos_str.txn_type	  = "0";
					mis_pos_str.tr_amount	  = "000000000000";
					mis_pos_str.mis_zffs	  = Space(3);
                    // The 82 spaces stand in for the 12 + 64 + 6 trailing fields, so housekeeping
                    // requests are also 118 characters long.
                    ls_str_in = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + mis_pos_str.tr_amount + mis_pos_str.mis_zffs + Space(82);
					break;

				default:
					rs.MessageText = "没有此交易类型";
					return rs;
			}


		    //*	根据不同的类型调用银行DLL接口
            try {
                // pp_str_in is cleared here; it takes the reply once the call returns.
                pp_str_in = "";
                // The receipt file is removed before the call so that any receipt found there
                // afterwards is not one left from an earlier transaction.
                if (File.Exists(str)) {
                    File.Delete(str);
                }
                GLog.WriteLog("传入参数：" + ls_str_in.ToString());
			    CreditTransABC(ls_str_in, pp_str_out);
            }
            catch (Exception ex) {
                string exinfo = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(exinfo);
			    rs.MessageText = exinfo;
			    return rs;
            }

            pp_str_in = pp_str_out.ToString();
            // The raw reply plus a fixed suffix is written to returnbank.txt next to the
            // executable, replacing any earlier copy.
            if (File.Exists(Application.StartupPath + @"\returnbank.txt")) {
                File.Delete(Application.StartupPath + @"\returnbank.txt");
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", pp_str_in + "SOFTPOS测试日志");
            }
            else {
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", pp_str_in + "SOFTPOS测试日志");
            }

            GLog.WriteLog("传出参数：" + pp_str_in.ToString());
            if (pp_str_in.Length < 1) {
                rs.MessageText = "返回的长度为0";
                return rs;
            }
            else {
                // Reply offsets are byte positions in GB2312. The string is therefore converted to
                // bytes before slicing, because each Chinese character takes two bytes and
                // character indices would drift.
                Encoding gb = System.Text.Encoding.GetEncoding("GB2312");
                byte[] gb2312Bytes = gb.GetBytes(pp_str_in);
                string pp_ret_code = pp_str_in.Substring(0, 2);
                if (pp_ret_code == "00") {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R") {
                        string sCardNo;
                        string sRtrRefNo;
                        string payquickid;
                        string payqrcodeway;
                        string sRtrFp;
                        // Reply layout: card number in bytes 2–20, reference in 34–39, type code
                        // in 40–43, quick id in 44–55, QR way in 228–291. An empty card number is
                        // replaced by twenty 9s.
                        sCardNo = gb.GetString(gb2312Bytes, 2, 19).Trim().Replace(" ", "");
						if (sCardNo.Length == 0) {
							sCardNo = "99999999999999999999";
						}
						sRtrRefNo = gb.GetString(gb2312Bytes, 34, 6);
                        GLog.WriteLog("1");
						payquickid = gb.GetString(gb2312Bytes, 44, 12);
                        GLog.WriteLog("2");
						payqrcodeway = gb.GetString(gb2312Bytes, 228, 64).Trim();
                        GLog.WriteLog("3");
						sRtrFp = gb.GetString(gb2312Bytes, 40, 4).Trim().TrimStart('0');
                        GLog.WriteLog("4");
						string cardType = string.Empty;
                        // sRtrFp is read from 4 bytes, trimmed and stripped of leading zeros, so
                        // "0906" and "906 " both match the 3-character codes. Anything else is
                        // treated as a bank card.
                        if (sRtrFp == "906") {
					        ip = "03/";
					        cardType = "支付宝";
                            rs.payway = UnionPayType.YL2;
                            rs.payname = "银联|支付宝";
			            }
			            else if (sRtrFp == "907") {
						    ip = "04/";
						    cardType = "微信";
                            rs.payway = UnionPayType.YL3;
                            rs.payname = "银联|微信";
			            }
			            else {
						    ip = "01/";
						    cardType = "银联卡";
                            rs.payway = UnionPayType.YL1;
                            rs.payname = "银联|银联卡";
			            }
						// An example result is "123456/…/…/000000001234/支付宝/03/". This Memo is
						// parsed again on reversal: the trailing "03/" gives the method, and part
						// [3] is the amount checked for same-day voids.
						string  memotemp = sRtrRefNo + "/" + payquickid + "/" +payqrcodeway + "/" + hk_str_amt + "/" + cardType + "/" + ip;
                        rs.Response = 1;            //银行交易成功
                        rs.CardNo = sCardNo;        //卡号
                        rs.Amount = input.Amount;  //金额
                        rs.ReferenceNo = sRtrRefNo; //参考号
                        rs.PrintFile = str;         //单据
                        rs.OperID = input.OperID;   //操作员
                        rs.OperName = input.OperName;   //操作员
                        rs.Memo = memotemp;    //备注
                        rs.MessageText = "";
					}
					else {
                        // Housekeeping replies succeed with an empty card number, zero amount and
                        // empty Memo; only the receipt path and operator are carried over.
                        rs.Response = 1;            //银行交易成功
                        rs.CardNo = "";   //卡号
                        rs.Amount = 0;                //金额
                        rs.ReferenceNo = "";        //参考号
                        rs.PrintFile = str;         //单据
                        rs.OperID = input.OperID;   //操作员
                        rs.OperName = input.OperName;   //操作员
                        rs.Memo = "";          //备注
                        rs.MessageText = "";
					}
                }
                else {
                    // Any reply code other than "00" is returned with Response 0 and the code
                    // shown in the message.
                    rs.MessageText = "交易失败，响应码：" + pp_ret_code;
			        return rs;
                }
            }

            return rs;
        }

        /// <summary>
        /// Builds a string of count spaces; a negative count throws ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count) {
            return string.Empty.PadLeft(count, ' ');
        }

        /// <summary>
        /// Returns the last num characters, or the whole string when it is not longer than num. For
        /// example, "a/b/03/" with num 3 gives "03/". A null str throws NullReferenceException.
        /// </summary>
        protected string GetLastStr(string str,int num) {
	        int i = 0;
            if (str.Length>num) {
                i = str.Length - num;
                str = str.Substring(i,num);
            }
	        return str;
        }

        /// <summary>
        /// The fields are only concatenated into a string and the struct is never marshalled, so
        /// the SizeConst widths do not pad anything. Padding is done by hand with Space and
        /// PadLeft.
        /// </summary>
        public struct MIS_POS_STR {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string pos_client_no;        // 10   
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string oper_no;              // 10   
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string txn_type;             // 1
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;            // 12
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string mis_zffs;             // 001-银行卡，002-银联码，003 支付宝，004 微信
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string zk_amount;            // 12
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string ret_message;          // 64 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_yl;
        }

	}
}
