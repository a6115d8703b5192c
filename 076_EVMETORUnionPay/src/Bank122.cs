/*
 * Sends one transaction to a native terminal library through Bank_Pos_Exch, passing two
 * fixed-layout structures of null-padded ANSI strings by reference. Request turns the caller's
 * TransType into a letter code. CallMeth fills TRAN_STRIN for that code, and for a payment also
 * for the method the cashier picks in a dialog. It then deletes the previous receipt file, makes
 * the call and reads TRAN_STROUT. A successful payment returns a Memo that starts with the payment
 * method, and a later cancel or return must pass that Memo back so the original reference, trace
 * or order number can be sent again.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
namespace EVMETOR.UnionPay
{
	///<summary>
	/// 中信银行引接
	/// </summary>
	public class Bank122:BankBase
	{
		#region "DLL接口"
		/// <summary>
		/// 上传数据结构定义
		/// </summary>
		public struct TRAN_STRIN
		{
			/// <summary>
			/// Each SizeConst includes the terminating null that ByValTStr marshalling writes, so a
			/// field carries at most SizeConst - 1 characters; szTradeType, for example, sends one
			/// character.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
			public string szTradeType; 
			//交易类型标识 具体交易类型参考附表二  M
			//标识平台交易类型   “2” 银联平台交易
			//							“P”第三方支付消费交易
			//																					
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
			public string szTradeAmt;  
			//交易金额为
			//银联消费金额不超过8位数.2
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
			public string szClientNo;  
			//终端编号 银信POS终端号 (银联pos终端) M
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
			public string szOperNo;     
			//操作员代码 !=NULL C
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string szMisTradeNo; 
			//POS流水号 ，数据库中用银行的流水号做主键，必须唯一性 M
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
			public string szTradeDate;  
			//交易日期:[格式为月日 例如0901:是9月1日，ASCII] M
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
			public string szTraceNo;    
			//原交易流水号， 撤销退货时需输入原交易POS返回的流水号，SZTRACENO C
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
			public string szRefNo;      
			//退款交易参考号，退款是需要输入原交易POS返回的参考号，SZREFNO C
			//	撤销时与查询不了金额  
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
			public string szPayType; 
			//              是 
			//内		"00"银联交易
			//                        "01"
			//						"05"大额支付
			//容		"07"中信微信支付
			//                        "08"
			//                        "09"
			//						"10"中信支付宝正扫
			//                        "11"第三方支付宝正扫
			//						"12"第三方微信正扫
			//                        "13"第三方支付宝反扫
			//						"14"第三方微信反扫
			//						"15"充值卡支付
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
			public string szOrderID;    
			//第三方返回的交易ID EszPayTyepEnum=11,12,13,14 C
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
			public string szTxnComments; 
			//备注，<样例：“Union-WX QrCode ”(WX代表微信，ZFB代表支付宝)>
			//                     打印POS当做Comments 小票上显示

		}
		/// <summary>
		/// 输出数据结构定义
		/// </summary>
		public struct TRAN_STROUT
		{
			/// <summary>
			/// Filled by the library. CallMeth strips '\0' from both ends of every field it reads,
			/// then trims spaces.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
			public string szTradeType;  //交易类型 返回类型 2
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
			public string szTradeAmt;   //交易金额	
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
			public string szRetCode;    //响应码 返回码
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 120)]
			public string szRetInfo;    //响应说明 返回信息
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string szPan;        //主账号
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
			public string szTradeDate;  //交易日期
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
			public string szTradeTime;  //交易时间
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
			public string szClearDate;  //清算日期
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
			public string szTermNo;     //终端号
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string szCardBankCode;  //卡行银行号
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string szTradeBankCode; //交易银行号
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
			public string szBankName;      //交易银行名称
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
			public string szBatchNo;       //批次号
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
			public string szTraceNo;       //交易流水号
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
			public string szRefNo;         //交易参考号
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
			public string szOrderId;       //交易订单编号
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
			public string szPrintInfoLen;  //打印信息指针实际长度，这个长度是指不包含打印头的信息长度。
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
			public string szPrintInfo;     //打印信息
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			public string szPrintFilePath; //打印文件的路径

		}
		/// <summary>
		/// Both structures go by reference so the library can read the input and fill the output in
		/// place; CallMeth judges success from szRetCode in the output.
		/// </summary>
		[DllImport("c:\\YXBR\\MisPosClient.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern uint Bank_Pos_Exch(ref TRAN_STRIN str_in, ref TRAN_STROUT str_out);
		#endregion

		public Bank122()
		{
			BankCode="122";
			BankName="银信博荣MISPOS(V1.4.2.1)";
			this.NeedRefNo=false;
		}
		/// <summary>
		/// 交易
		/// </summary>
		public override BankParm Request(BankParm input)
		{
			// PrintTheTrans and PrintLast both map to "P", and CallMeth chooses between them by
			// whether ReferenceNo is blank. Types with no mapping return a BankParm that carries
			// only a message.
			switch(input.TransType)
			{
				case TransType.Pay:
					return this.CallMeth(input,"C");
				case TransType.Cancel:
					return this.CallMeth(input,"D");
				case TransType.Return:
					return this.CallMeth(input,"R");
				case TransType.Query:
					return this.CallMeth(input,"Q");
				case TransType.SignIn:
					return this.CallMeth(input,"I");	
				case TransType.SignOut:
					return this.CallMeth(input,"O");
				case TransType.PrintTheTrans:
					return this.CallMeth(input,"P");
				case TransType.SettlePrint:
					return this.CallMeth(input,"S");
				case TransType.PrintLast:
					return this.CallMeth(input,"P");
				default:
					break;
			}
			BankParm output= new BankParm();
			output.MessageText= "没有此接口";
			return output;

		}

		#region "调用每个接口"
			/// <summary>
			/// 根据TransType分类调用接口
			/// </summary>
			/// <param name="input">上层程序传入的参数</param>
			/// <param name="ls_transType">接口参数</param>
			/// <returns></returns>
			public BankParm CallMeth(BankParm input,string ls_transType)
			{
				// Output starts as a failure and becomes Response 1 only when szRetCode is "00".
				BankParm  output = new BankParm();
				output.Response=0;
				//设置输入参数
				TRAN_STRIN in_str =  new TRAN_STRIN();
				//设置交易成功小票打印路径
				string filePath = "c:\\YXBR\\YXBR_CONFIG\\print\\print.txt";

				//记录交易发生接口/或ms.exe传入的交易类型
				string payType=string.Empty;
				//界面中枚举多种交易类型
				switch(ls_transType)
				{
					//POS消费
					case "C":
						//判断投币方式 （银联 支付宝 微信）
                        dotNetPOS.FrmBankchoose122 frm=new dotNetPOS.FrmBankchoose122();
                        // The dialog's bankNo names the payment method. On success it also becomes
                        // Memo part 0, which a later cancel or return reads back.
                        frm.ShowDialog();
                        payType=frm.bankNo;
                        if(string.IsNullOrEmpty(payType))
                        {
                            output.MessageText="收银员取消交易";
                            return output;
                        }
                        // "银联" sends trade type "2" with pay type "00". The two scan choices send
                        // the third-party type "P" with pay types "11" or "12", plus a comment.
                        // Any other label is rejected before a request is sent.
                        if (payType=="银联")
                        {
                        //交易类型
                        in_str.szTradeType = fun(2,"2");
						in_str.szPayType   =  fun(3,"00");
                        }
                        else if (payType=="支付宝")
                        {
                            in_str.szTradeType = fun(2,"P");
							in_str.szPayType   =  fun(3,"11");

							in_str.szTxnComments=fun(41,"Union-ZFB QrCode");
                        }
                        else if (payType=="微信")
                        {
                            in_str.szTradeType = fun(2,"P");
							in_str.szPayType   =  fun(3,"12");
							in_str.szTxnComments=fun(41,"Union-WX QrCode");
                        }
                        else
                        {
                            output.MessageText="未知交易方式";
                            return output;
                        }
                    //交易金额
						int intAmount = Convert.ToInt32(input.Amount*100);
						// Amount in cents, zero-padded to 12 digits, then null-padded to the
						// 13-byte field: 12.34 becomes "000000001234".
						in_str.szTradeAmt  = fun(13,intAmount.ToString().PadLeft(12,'0'));
						//pos设备号 最多10位字符
						in_str.szClientNo  = fun(11,input.PosID.Length<=10?input.PosID:input.PosID.Substring(0,10));
						//操作员号
						in_str.szOperNo    = fun(11,input.OperID.Length<=10?input.OperID:input.OperID.Substring(0,10));
						//pos流水号
						in_str.szMisTradeNo= fun(16,input.FlowNo.Length<=15?input.FlowNo:input.FlowNo.Substring(0,15));
						// PosID and OperID are cut to 10 characters and FlowNo to 15 above, so
						// each fits its field with room for the terminating null.
						output.TransType=TransType.Pay;						
						break;
					//撤销/退货
					case "D":   
					case "R":   
                        //获取点击退货按钮时传入银行的检索字段
                        if(input.Memo.Length >0)
                        {
                            // Reads the layout written on success below. For "银联", part 1 is the
                            // reference number and part 2 the trace number; for the scan methods,
                            // part 1 is the order ID.
                            string[] memo_string=input.Memo.Split('/');
                            if(memo_string[0]=="银联")
                            {
                                payType="银联";
					            DateTime nowD=DateTime.Now;
					            DateTime today=nowD.Date;
					            DateTime oper_date=input.OperDate.Date;
					            TimeSpan day=today-oper_date;
					            // days is 0 only when OperDate is today, which gives a cancel
					            // (trade type "3") keyed by the original trace number. Any other
					            // value, including a future date, gives a return (type "4") keyed
					            // by the reference number and the MMdd date.
					            int days=day.Days;
					            if (days >= 0 && days <1)  //消费撤销
					            {
                            		//交易类型
						                in_str.szTradeType = fun(2,"3");
                                        in_str.szPayType   =  fun(3,"00");
						            //交易金额
						                int intAmount1 = Convert.ToInt32(input.Amount*100);
						                in_str.szTradeAmt  = fun(13,intAmount1.ToString().PadLeft(12,'0'));
						                //原交易流水号
						                in_str.szTraceNo   = fun(7,memo_string[2]);
						                output.TransType=TransType.Cancel;
					            		// This break leaves the outer switch from inside the
					            		// nested if, so the empty-Memo branch is never reached.
					            		break;
                                }
                                else  //退货
                                {
                            		//交易类型
						                in_str.szTradeType = fun(2,"4");
                                        in_str.szPayType   =  fun(3,"00");
						            //交易金额
						                int intAmount2 = Convert.ToInt32(input.Amount*100);
						                in_str.szTradeAmt  = fun(13,intAmount2.ToString().PadLeft(12,'0'));
						                //退款交易参考号
						                in_str.szRefNo     = fun(13,memo_string[1]);
						                //交易日期
						                in_str.szTradeDate = input.OperDate.ToString("MMdd");
						                output.TransType=TransType.Return;
						                break;
                                }
                            }
                            else  //非银联支付
					        {
                                // Scan payments have no same-day cancel here: each is sent as a
                                // refund (trade type "R") whatever the date, with the original
                                // order ID.
                                output.TransType=TransType.Return;
                                if(memo_string[0]=="支付宝")
                                {
                                    payType="支付宝";
                                    in_str.szTradeType = fun(2,"R");
                                    in_str.szPayType   =  fun(3,"11");

                                    in_str.szTxnComments=fun(41,"Union-ZFB Return");
                                }
                                else if (memo_string[0]=="微信")
                                {
                                    payType="微信";
                                    in_str.szTradeType = fun(2,"R");
                                    in_str.szPayType   =  fun(3,"12");

                                    in_str.szTxnComments=fun(41,"Union-WX Return");
                                }
                                else
                                {
                                    output.MessageText="未知交易方式";
                                    return output;
                                }
								//退款交易金额
						        int intRefundAmount = Convert.ToInt32(input.Amount*100);
						        in_str.szTradeAmt   = fun(13,intRefundAmount.ToString().PadLeft(12,'0'));
        						//原交易订单ID
	        					in_str.szOrderID  = fun(41,memo_string[1]);				        		
				        		//交易日期
				        		in_str.szTradeDate = input.OperDate.ToString("MMdd");
                                break;
                            }                          

                        }
                        else
                        {
                            // With an empty Memo there is no original transaction to refer to, so
                            // nothing is sent.
                            output.Response=0;
                            output.MessageText="Memo信息有误";
                            return output;
                        }
					//余额查询
					case "Q":   
						//交易类型
						in_str.szTradeType = fun(2,"5");
						in_str.szPayType   =  fun(3,"00");
						output.TransType=TransType.Query;
						break;
					//签到
					case "I":   
						//交易类型
						in_str.szTradeType = fun(2,"1");
						in_str.szPayType   =  fun(3,"00");
						output.TransType=TransType.SignIn;
						break;
					//签退
					case "O":   
						//交易类型
						in_str.szTradeType = fun(2,"6");
						in_str.szPayType   =  fun(3,"00");
						output.TransType=TransType.SignOut;
						break;
					// 打印
					case "P":   
						//交易类型
						in_str.szTradeType = fun(2,"7");
						in_str.szPayType   =  fun(3,"00");
						//input.ReferenceNo是快边传入现在都是空格或null
						if (input.ReferenceNo != null && !string.IsNullOrEmpty(input.ReferenceNo.Trim()))
						{
							output.TransType = TransType.PrintTheTrans;
							in_str.szTraceNo = fun(7,input.ReferenceNo.Trim().Length<=6?input.ReferenceNo.Trim():input.ReferenceNo.Trim().Substring(0,6));
						}
						else
						{
							output.TransType = TransType.PrintLast;
							in_str.szTraceNo = fun(7,"000000");
						}
						break;
					case "S":   //结算凭条打印
						//交易类型
						in_str.szTradeType = fun(2,"8");
						in_str.szPayType   =  fun(3,"00");
						output.TransType=TransType.SettlePrint;
						break;
					default:
						output.MessageText="没有此交易类型";
						return output;
				}

				//定义传入银行接口参数
				TRAN_STROUT out_str= new TRAN_STROUT();
				// The file deletion, the logging and the native call sit inside this try, so an
				// exception from them becomes a failure result.
				try
				{
					//删除小票
					if(File.Exists(filePath))
						File.Delete(filePath);
					
					//日志管理工具 记录发送数据
					GLog.GetTData<TRAN_STRIN>(in_str,"传入数据:"); 

					//调用接口传入数据给银行
					Bank_Pos_Exch (ref in_str,ref out_str);	
					GLog.GetTData<TRAN_STROUT>(out_str,"传出数据:"); 
									
				}
				catch(Exception ex)
				{
					GLog.WriteLog("银联接口异常,"+ex.Message);
					output.MessageText="银联接口异常，"+ex.Message;
					return output;
				}
				//解析银行返回的结果
				string status = out_str.szRetCode.Trim(new char[1]{'\0'});
				if (status.Trim()=="00")
				{
					if (ls_transType=="C"||ls_transType=="D"||ls_transType=="R")
					{
						// An empty PAN is replaced with nineteen 9s so CardNo is never blank.
						string  retOutPan = out_str.szPan.Trim(new char[1]{'\0'});
						if (retOutPan.Trim().Length==0)
						{
							retOutPan = "9999999999999999999";
						}
						string  retOutTradeAmt         = out_str.szTradeAmt.Trim(new char[1]{'\0'}) ;
						string  retOutTradeReference   = out_str.szRefNo.Trim(new char[1]{'\0'}) ;
						string retOutTraceNo  = out_str.szTraceNo.Trim(new char[1]{'\0'});
						string memoString=string.Empty;
						//银联交易记录POS传回的检索字段
						if(payType=="银联")
						{
							// For "银联" the Memo is method/reference/trace, matching the indexes
							// the cancel and return case reads. Other methods store
							// method/orderId.
							memoString=payType+"/"+retOutTradeReference.Trim()+"/"+retOutTraceNo.Trim();

						}
						else
						{
							memoString=payType+"/"+out_str.szOrderId.Trim(new char[1]{'\0'}).Trim();
						}
						
						// The library reports the receipt path, which replaces the default path
						// deleted before the call.
						filePath = out_str.szPrintFilePath.Trim(new char[1]{'\0'});
						output.Response=1;
						output.CardNo          = retOutPan.Trim();
						output.TerminalNo      = out_str.szTermNo.Trim(new char[1]{'\0'}).Trim();
						output.MerchantNo      = out_str.szCardBankCode.Trim(new char[1]{'\0'}).Trim();
						// The amount comes from the reply, cents divided by 100 and rounded to two
						// places: "000000001234" gives 12.34.
						output.Amount          = Math.Round(Convert.ToDecimal(retOutTradeAmt.Trim())/100,2,MidpointRounding.AwayFromZero);
						output.ReferenceNo     = retOutTradeReference.Trim();
						output.PrintFile       = filePath.Trim();
						output.OperID          = input.OperID;
						output.OperName        = input.OperName;
						output.Memo            = memoString.Trim();                                    		
						output.MessageText     = "";
					}
					else
					{
						filePath = out_str.szPrintFilePath.Trim(new char[1]{'\0'});
						output.Response=1;
						// A non-payment success also returns the placeholder card number, with
						// zero amount and an empty Memo.
						output.CardNo          = "9999999999999999999";
						output.Amount          = 0;
						output.ReferenceNo     = "";
						output.PrintFile       = filePath.Trim(); 
						output.OperID          = input.OperID; 
						output.OperName        = input.OperName; 
						output.Memo            = ""; 
						output.MessageText     = "";
					}
				}
				else
				{
					// On failure the library's response text becomes the message, and Response
					// stays 0.
					output.MessageText=out_str.szRetInfo.Trim(new char[1]{'\0'}).Trim();
				}
			
				return output;
			
		}

		/// <summary>
		/// Pads with '\0' up to len. A longer string comes back unchanged, and ByValTStr
		/// marshalling then sends only its first len - 1 characters.
		/// </summary>
		private string fun(int len,string str)
		{
			string ret = str.PadRight(len,'\0');
			return ret;
		}
		
		#endregion

	}


}
