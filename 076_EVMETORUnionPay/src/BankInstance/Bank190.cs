/*
 * Sends POS card and QR transactions to a native payment DLL, in the same way as Bank189 but with
 * a different request layout. Request maps each transaction type to a code. CallMeth fills a
 * struct of fixed-width fields, joins them into one string, calls bankall and reads the reply by
 * GB2312 byte offset. For a sale, the cashier chooses card or QR. A reversal takes its application
 * type from the end of the original Memo, and its trade number, reference, date and order id from
 * the slash-separated Memo parts. A reply succeeds only when its first two characters are "00".
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using GalriNex;
using dotNetPOS;
using Newtonsoft.Json;

namespace EVMETOR.UnionPay.BankInstance {
	public class Bank190 : BankBase {

        /// <summary>
        /// The reply buffer passed here is a StringBuilder seeded with 1024 spaces before the call.
        /// </summary>
        [DllImport(@"C:\gmc\posinf.dll")]
        private static extern uint bankall(string ls_str_in, System.Text.StringBuilder ls_str_out);

        public Bank190() {
            BankCode = "190";
		    BankName = "银联商务银行卡刷卡系统";
            NeedRefNo = false;//不需要检查参考号码
        }		

		//磁卡消费类交易
		public override BankParm Request(BankParm input) {
			switch (input.TransType) {
                case TransType.Pay:			//消费
				    return CallMeth(input, "C");

                case TransType.Cancel:		//消费撤销
				    return CallMeth(input, "D");

                case TransType.Return:		//退货
				    return CallMeth(input, "R");

                case TransType.SignIn:		//签到
				    return CallMeth(input, "A");

                case TransType.PrintLast:	//重打上一笔
                case TransType.PrintTheTrans:	//补打印
				    return CallMeth(input, "P");

                case TransType.Settle:		//日结
				    return CallMeth(input, "0");
			    case TransType.Query:		
					return CallMeth(input, "Q");	   //余额查询
                default:
                    return new BankParm { MessageText = "没有此接口" };
			}		
		}
		
		/// <summary>
		/// With every field at full width, the request is 2+8+8+2+12+8+12+6+3+50+40 = 151
		/// characters. Response stays 0 unless the reply code is "00".
		/// </summary>
		public BankParm CallMeth(BankParm input, string ls_transType) {
			//定义返回值
			BankParm rs = new BankParm();
            rs.Response = 0;
				
			string ls_banklct = "C:\\gmc\\receipt.txt";
			string ls_out = "";

            MIS_POS_STR mis_pos_str = new MIS_POS_STR();
		    mis_pos_str.app_type	= "00";	// 应用类型
            // The amount is converted to cents, for example 25.50 → 2550. Util.fun is then given
            // each field's width and fill character.
            int tmp = Convert.ToInt32(input.Amount * 100);
            mis_pos_str.tr_amount = Util.fun(tmp.ToString(), 12, '0', true);
            mis_pos_str.pos_client_no = Util.fun(input.PosID, 8, ' ', false);
            mis_pos_str.oper_no = Util.fun(input.OperID, 8, ' ', false);
            mis_pos_str.ref_no = Util.fun("", 12, ' ', true);
            mis_pos_str.txn_date = Util.fun("", 8, ' ', true);
            mis_pos_str.mis_trade_number = Util.fun("", 6, ' ', true);
            // The check field is three random digits, each 0–8 because Random.Next(9) excludes 9.
            // It is not computed from the request data.
            string lrc = "";
            Random rad = new Random();
            while (lrc.Length < 3) {
                lrc += rad.Next(9).ToString(); ;
            }
            mis_pos_str.lrc = lrc;
            mis_pos_str.qrcode = Util.fun("", 50, ' ', true);
            mis_pos_str.orderid = Util.fun("", 40, ' ', true);

            string ls_qrcode = string.Empty;
			string bankType = string.Empty;
			string zffs = "11"; 

		    if (ls_transType == "D" || ls_transType == "R") {
			    // The last two characters of the original Memo pick the application type in the
			    // reversal case: "00" for card, "01" for QR. Any other value leaves app_type at
			    // "00".
			    zffs = GetLastStr(input.Memo,2);
		    }
		    else if(ls_transType == "C") {
			    FrmBankchoose064 fo = new FrmBankchoose064();
			    fo.ShowDialog();
			    string bankNo = fo.bankNo;
			    fo.Dispose();
			    if (string.IsNullOrEmpty(bankNo)) {
				    MessageBox.Show("未选择交易方式！");
				    return rs;
			    }
			    if (bankNo == "银行卡01") {
				    zffs = "00";
			    }
			    else if (bankNo.Substring(0,3) == "POS") {
				    zffs = "01";
				    ls_banklct = "c:\\gmc\\receipt.txt";
				    string[] bankArray = bankNo.Split('/');
				    ls_qrcode	= bankArray[1];
			    }
			    else {
				    zffs = "11";
			    }
			}

			switch (ls_transType) {
                case "C":
					rs.TransType = TransType.Pay;
					mis_pos_str.txn_type = "00";
					if (zffs == "00") {
						mis_pos_str.app_type = "00";
					}
					else if (zffs == "01") {
						mis_pos_str.app_type = "01";
						mis_pos_str.qrcode = Util.fun(ls_qrcode,50,' ',false);
					}
				    break;

                case "D":
                case "R":
					rs.TransType = TransType.Cancel;

					DateTime date_temp = DateTime.Now.Date;
					DateTime date = input.OperDate.Date;
					// A difference of 0 days sends a void "01"; any other value, including a
					// negative one, sends a refund "02".
					int spdm	= date_temp.Subtract(date).Days;
					if (zffs == "00") {
						mis_pos_str.app_type = "00";
					}
					else if (zffs == "01") {
						mis_pos_str.app_type = "01";
					}

					// Memo parts are read as [0] trade number, [1] reference, [2] date and [3]
					// order id. A void sends [0] and [3]; a refund sends [1], [2] and [3]. These
					// values are not padded, so the request length follows their lengths. A Memo
					// with fewer than four parts throws IndexOutOfRangeException.
					string[] mynum = input.Memo.Split('/');
					if (spdm >= 0 && spdm < 1) {
						//same day
						rs.TransType = TransType.Cancel;
						mis_pos_str.txn_type = "01";
						mis_pos_str.mis_trade_number = mynum[0].ToString();
                        mis_pos_str.ref_no = Space(12);
						mis_pos_str.orderid = mynum[3].ToString();
					}
					else {
						//others day
						rs.TransType = TransType.Return;
						mis_pos_str.txn_type      = "02";
						mis_pos_str.mis_trade_number = Space(6);
						mis_pos_str.ref_no        = mynum[1].ToString();
						mis_pos_str.txn_date      = mynum[2].ToString();
						mis_pos_str.orderid       = mynum[3].ToString();
					}
				    break;

                // Settlement, sign-in and query keep the default empty fields and send the amount
                // already set from input.
                case "0":			//结算
                    rs.TransType = TransType.Settle;
				    mis_pos_str.txn_type        = "06";
				    break;

                case "A":			//签到
                    rs.TransType = TransType.SignIn;
				    mis_pos_str.txn_type        = "05";
				    break;
                case "Q":			//签余额查询
                    rs.TransType = TransType.Query;
                    mis_pos_str.txn_type        = "03";
                    break;
                default:
                    rs.MessageText = "没有此交易类型";
			        return rs;
		    }
			//把结构体拼成字符串
            string pp_str_in = mis_pos_str.app_type + mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + mis_pos_str.tr_amount +
            mis_pos_str.txn_date + mis_pos_str.ref_no + mis_pos_str.mis_trade_number + mis_pos_str.lrc + mis_pos_str.qrcode + mis_pos_str.orderid;
			
			StringBuilder pp_str_out = new StringBuilder(Util.Space(1024));

            try {
				// The receipt file is removed first so that a file found afterwards is not one
				// left from an earlier transaction.
				if (File.Exists(ls_banklct)) {
                    File.Delete(ls_banklct);
                }
				GLog.WriteLog("传入参数："+pp_str_in);
				bankall(pp_str_in, pp_str_out);
                GLog.WriteLog("传出参数：" + pp_str_out.ToString().Trim());
			}
			catch (Exception ex) {
				rs.Response= 0;
                rs.MessageText = "银联接口异常" + ex.Message;
                GLog.WriteLog("银联接口异常:" +ex.Message);
                return rs;
			}

			ls_out = pp_str_out.ToString();
            // Trim makes a reply that is still all spaces count as empty.
            if (ls_out.Trim().Length < 1) {
                rs.MessageText = "银行返回的长度为0";
                return rs;
            }
            else {
                Encoding gb = System.Text.Encoding.GetEncoding("GB2312");
                // Offsets are GB2312 byte positions: return code 0–1, card number 6–25, reference
                // 26–31, and failure text 44–83.
                byte[] gb2312Bytes = gb.GetBytes(pp_str_out.ToString());
                string sRcode = gb.GetString(gb2312Bytes, 0, 2).Trim();
                if (sRcode == "00") {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        
                        string sCardNo = gb.GetString(gb2312Bytes, 6, 20).Trim();
                        if (sCardNo.Length == 0)
                        {
							// An empty card number is replaced by twenty 9s.
							sCardNo = "99999999999999999999";
						}
						string sRtrRefNo = gb.GetString(gb2312Bytes, 26, 6).Trim();
						string payquickid = gb.GetString(gb2312Bytes, 123, 6).Trim();
						string payqrcodeway = gb.GetString(gb2312Bytes, 113, 4).Trim() + gb.GetString(gb2312Bytes, 117, 4).Trim();
						string sRtrFp = gb.GetString(gb2312Bytes, 162, 40).Trim();
                        
                        rs.Response = 1;            //银行交易成功
                        rs.CardNo = sCardNo;        //卡号
                        rs.Amount = input.Amount;   //金额
                        rs.ReferenceNo = sRtrRefNo; //参考号
                        rs.PrintFile = ls_banklct;  //单据
                        rs.OperID = input.OperID;   //操作员
                        rs.OperName = input.OperName;   //操作员
                        // bankType is never assigned, so this Memo is "/" followed by the
                        // reference number.
                        rs.Memo = bankType + "/" + sRtrRefNo;    //备注
                        rs.MessageText = "";
					}
					else {
                        rs.Response = 1;            //银行交易成功
                        // Housekeeping replies succeed with a placeholder card number of nineteen
                        // 9s and zero amount.
                        rs.CardNo = "9999999999999999999";
                        rs.Amount = 0;                //金额
                        rs.ReferenceNo = "";        //参考号
                        rs.PrintFile = ls_banklct;  //单据
                        rs.OperID = input.OperID;   //操作员
                        rs.OperName = input.OperName;   //操作员
                        rs.Memo = "";          //备注
                        rs.MessageText = "";
					}
                }
                else {
                    rs.Response = 0;
                    // On failure, the reply code and 40 bytes of detail text from offset 44 are
                    // returned with Response 0.
                    rs.MessageText = "交易失败，返回码:" + sRcode + ",详细信息如下:\r\n" + gb.GetString(gb2312Bytes, 44, 40).Trim();
			        return rs;
                }
			}

            return rs;
        }
		
        protected string Space(int count) {
            return string.Empty.PadLeft(count, ' ');
        }

        /// <summary>
        /// Returns the last num characters, or the whole string when it is not longer than num; a
        /// null str throws NullReferenceException.
        /// </summary>
        protected string GetLastStr(string str, int num) {
            int i = 0;
            if (str.Length > num) {
                i = str.Length - num;
                str = str.Substring(i, num);
            }
            return str;
        }
		/// <summary>
		/// Plain strings joined in declaration order with no separators; the widths in the comments
		/// hold only through the Util.fun and Space calls.
		/// </summary>
		public struct MIS_POS_STR {
			public string app_type;		      // char(2)	应用类型
            public string pos_client_no;	  // char(8)	终端号 	原：10
            public string oper_no;            // char(8) 操作员   原：10
			public string txn_type;           // char(2)   交易类型
            public string tr_amount;		  // char(12)	交易金额 	原：12
            public string txn_date;           // char(8)   交易日期
            public string ref_no;             // char(12)  参考号
			public string mis_trade_number;   // char(6)	 MIS POS交易流水号
            public string lrc;	              // char(3)	 校验码
            public string qrcode;	          // char(50)  二维码
            public string orderid;	          // char(40)  业务订单号
		}
	}
}
