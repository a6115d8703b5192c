/*
 * Builds a fixed-width text request for card and QR-code payments, sends it over TCP to a payment
 * service and turns the reply into a BankParm. Request maps each transaction kind to a one-letter
 * code and passes it to CallMeth. CallMeth reads connection settings from bankinfos349.ini beside
 * the executable, fills an MIS_POS_STR with space-padded fields, picks the service's two-digit
 * transaction type and joins the fields in declaration order. The request goes out as GB2312
 * bytes, one reply is read, and the reply's first two characters decide success. On a successful
 * sale the Memo is written as slash-separated parts, which a later cancel or return splits again
 * to find the original transaction.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 建行MIS收银接口（银行卡及扫码支付），通过Socket与银联服务通信
    /// </summary>
    public class Bank349 : BankBase
    {
        /// <summary>
        /// 信息变量
        /// </summary>
        //信息变量
		public struct MIS_POS_STR
		{
            /// <summary>
            /// 设备编号,//pos机号,可不检查
            /// </summary>
			public string pos_no; //15 位
			/// <summary>
			/// 收银员编号，可不检查，
			/// </summary>
			public string cashier; //15 位
			/// <summary>
			/// 交易类型：
			/// 01 银行卡消费
			/// 02 银行卡撤销
			/// 03 银行卡退货
			/// 04 银行卡查询
			/// 51 银行卡签到
			/// 52 银行卡结算
			/// 61 打印最后一笔或指定笔清单记录
			/// 92 扫码消费
			/// 94 扫码撤销
			/// </summary>
			public string tran_type; //2 位
			/// <summary>
			/// 全部交易流水号
			/// </summary>
			public string pos_trade_id; //20 位
			/// <summary>
			/// 发送交易金额（单位：分）
            /// 消费、退货的时候传入，12位右对齐左补0，
            /// 以分为单位
			/// </summary>
			public string amount;  // 12 位
			/// <summary>
			/// 对于退货交易时，退货的原交易日期，
			/// 为 MMDD 格式
			/// </summary>
			public string old_date; // 4 位
			/// <summary>
			/// 对于撤销交易，对应原交易的凭证号
			/// </summary>
			public string old_voucher; // 6 位
			/// <summary>
			/// 对于退货和撤销交易，对应原交易的交易参考号
			/// 用于交易主键
			/// </summary>
			public string old_reference;	// 12 位
			/// <summary>
			/// 刷卡时填刷卡信息为 C： 预留字段，一般情况不传入
			/// </summary>
			public string track2;     // 37 位
			/// <summary>
			/// 刷卡时填刷卡信息为 B：   预留字段，一般情况不传入
			/// </summary>
			public string track3;	    // 104 位
			/// <summary>
			/// 华东区扫码关联交易查询标识
			/// 预留字段，一般情况不传入
			/// </summary>
			public string hdq_code;
			/// <summary>
			/// 扫码交易传入交易条形码数据
			/// </summary>
			public string qr_code;
            /// <summary>
            /// 订单编号，扫码撤销时传入
            /// </summary>
            public string order_no;
			/// <summary>
			/// 批号
			/// </summary>
			public string batch_number;	//36 位
		}
        /// <summary>
        /// 方法入口：通过虚拟调用POS类的方法
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Cancel and Return share code R, and CallMeth later decides from date and amount
            // whether a card refund is a void or a return. Both print kinds share P, so their
            // result always reports PrintLast.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "I");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintTheTrans:
                case TransType.PrintLast:
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                default:
                    // Unmapped kinds return at once with only MessageText set, without reading
                    // settings or contacting the service.
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        public  Bank349()
        {
            this.BankCode = "349";
            this.BankName = "建设银行MISVer1.3.2";
            NeedRefNo = false;
        }
        /// <summary>
        /// 调用银行接口
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
		{
            // Every exit path returns this object, and early exits set only MessageText, leaving
            // the other fields at BankParm's defaults.
            BankParm result = new BankParm();
			string payType = "";//微信/支付宝/银联卡
			string bankNo = "银联卡";

			string prtTxtFile = "";//打印写入的文件
			int port=8888;//端口号
			int timeout = 120; //接口调用超时时间
			string ipaddr = "";//IP

            //read local para
            //初始化参数
            prtTxtFile = BankIniFileHelper.GetLocalSysParam("info", "prtTxtFile", "", Application.StartupPath + "\\bankinfos349.ini");
            // Port and timeout are parsed with Convert.ToInt32. A non-numeric value throws here,
            // before the try block, so the exception reaches the caller. The timeout is in
            // seconds.
            port = System.Convert.ToInt32(BankIniFileHelper.GetLocalSysParam("info", "port", "8888", Application.StartupPath + "\\bankinfos349.ini"));
            timeout = System.Convert.ToInt32(BankIniFileHelper.GetLocalSysParam("info", "timeout", "120", Application.StartupPath + "\\bankinfos349.ini"));
            ipaddr = BankIniFileHelper.GetLocalSysParam("info", "ipadress", "127.0.0.1", Application.StartupPath + "\\bankinfos349.ini");

            string amt = string.Empty;
			MIS_POS_STR misPosStr = new MIS_POS_STR();
			// Each field is padded to its fixed width so the joined record lines up by position.
			// PadRight never truncates, so a longer PosID or OperID shifts every later field. With
			// every field at its width the record is 374 characters.
			misPosStr.pos_no = input.PosID.Trim().PadRight(15, ' ');
			misPosStr.cashier = input.OperID.Trim().PadRight(15, ' ');
			misPosStr.tran_type = Space(2).ToString(); 
			misPosStr.pos_trade_id = Space(20).ToString();
            // A generated id is a 17-digit timestamp plus Random.Next(999), which gives 0 to 998,
            // so it is 18 to 20 characters long and is padded to 20.
            if (string.IsNullOrEmpty(input.FlowNo)) 
            {
                Random tmpRandom = new Random(); 
                misPosStr.pos_trade_id = string.Format("{0}{1}", DateTime.Now.ToString("yyyyMMddHHmmssfff"), tmpRandom.Next(999)).PadRight(20, ' ');
            }
            else if (input.FlowNo.Length >= 20)
            {
                // A flow number of 20 characters or more keeps only its first 20.
                misPosStr.pos_trade_id = input.FlowNo.Substring(0, 20);
            }
            else
            {
                misPosStr.pos_trade_id = input.FlowNo.PadRight(20, ' '); ;
            }
			//20
			misPosStr.amount = Space(12).ToString();
			misPosStr.old_date = Space(4).ToString();
			misPosStr.old_voucher = Space(6).ToString();
			misPosStr.old_reference = Space(12).ToString();
			misPosStr.track2 = Space(37).ToString();
			misPosStr.track3 = Space(104).ToString();
			misPosStr.hdq_code = Space(37).ToString();
            misPosStr.qr_code = Space(37).ToString();
            misPosStr.order_no = Space(37).ToString();
            misPosStr.batch_number = Space(36).ToString();
            // The batch number is a 17-digit timestamp plus Random.Next(9999999), which gives 0 to
            // 9999998, so it is 18 to 24 characters long before padding to 36.
            Random BatchRandom = new Random(); 
            misPosStr.batch_number = string.Format("{0}{1}", DateTime.Now.ToString("yyyyMMddHHmmssfff"), BatchRandom.Next(9999999)).PadRight(36, ' '); 

			// For a sale keyed by hand (AutoFlag "2") the cashier picks a payment method in a
			// dialog. An empty choice cancels. The card choice clears PayCode so the card path is
			// taken below, and any other choice puts the dialog's QR code into PayCode.
			if (ls_transType == "C" && input.AutoFlag == "2" )   //人工录入12
            {
                FrmBankchoose146 choose = new FrmBankchoose146(ls_transType=="C");
                choose.ShowDialog();
                bankNo = choose.bankNo;
                string chosenQrCode = choose.QrCode;
                choose.Dispose();
                //没有选择任何银行则退出
                if (string.IsNullOrEmpty(bankNo))
                {
                    result.MessageText = "收银员取消交易!";
                    return result;
                }
                else
                {
                    if (bankNo == "银行卡")
                    {
                        bankNo = "银联卡";
                        input.PayCode = "";
                    }
                    else
                    {
                        input.PayCode = chosenQrCode;
                    }
                }
            }

			if (ls_transType == "C")
			{
                // An empty PayCode means a card sale, type 01; otherwise it is a QR sale, type 92.
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    payType = "银联卡";
                    misPosStr.tran_type = "01"; //+2=16
                }
                else
                {
                    //crm项目需求，必须要扫码过后才能刷卡，否则返回错误提示
                    if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                    {
                        result.MessageText = "请扫码交易!";
                        return result;
                    }
                    payType = Util.confirmPayType(input.PayCode);

                    if (string.IsNullOrEmpty(payType) || payType == "")
                    {
                        result.MessageText = "只支持微信支付宝银联二维码！";
                        return result;
                    }

                    misPosStr.tran_type = "92";
                    misPosStr.qr_code = input.PayCode.PadRight(37, ' ');
                }
			}

			switch (ls_transType)
			{
                case "C":
					result.TransType = TransType.Pay;
					// Amount is converted to fen and left-padded with zeros: 12.34 becomes 1234
					// and then 000000001234. Convert.ToInt32 rounds a half fen to the nearest even
					// integer.
					amt = Convert.ToInt32(input.Amount * 100m).ToString();
					amt = amt.PadLeft(12, '0');
					misPosStr.amount = amt;
					break;
				// Request never produces D. Both D and R are refunds built from the Memo of the
				// original sale.
				case "D":
				case "R":
					result.TransType = TransType.Cancel;
					DateTime dtNow = DateTime.Now;//当前机器时间
					DateTime dtDate1 = dtNow.Date;//当前机器时间
					DateTime dtDate2 = input.OperDate.Date;//要求是包括了时分秒的时间，而不是格式化为yyyyMMdd的最终结果
					// old_date is the original date as MMDD, so 5 March gives 0305. dateDiff is
					// the number of whole days from that date to today.
					string strDate1 = dtDate2.Month.ToString().PadLeft(2, '0') + dtDate2.Day.ToString().PadLeft(2, '0');
                    TimeSpan ts = dtDate1.Subtract(dtDate2);
					int dateDiff = ts.Days;
                    amt = Convert.ToInt32(input.Amount * 100m).ToString();
				    amt = amt.PadLeft(12, '0');
				    // Memo is split on '/', matching the format written on success:
				    // payType/voucher/reference/amount for a card and payType/order/amount for a
				    // QR payment. Too few parts, or a null Memo, throws before the try block and
				    // reaches the caller.
				    string[] oldStr = input.Memo.Split('/');
				    payType = oldStr[0];
				    string loldVocNo = "";
				    //如果是银联卡
				    if (payType == "银联卡")
				    {
					    loldVocNo = oldStr[3].ToString();
					    // Only a same-day refund (dateDiff 0) for the full original amount is sent
					    // as a void, type 02 with the original voucher. Anything else is a return,
					    // type 03 with the original reference and date. For example, a 50.00 sale
					    // refunded for 20.00 on the same day becomes a return.
					    if ((dateDiff >= 0 && dateDiff < 1) && ((input.Amount == Convert.ToDecimal(loldVocNo))))
					    {
						    GLog.WriteLog("调用撤销接口");
                            result.TransType = TransType.Cancel;
						    amt = Convert.ToInt32(input.Amount * 100m).ToString(); //原逻辑漏了，以前没这个发版是没问题的，现在要撤销所有金额相同的交易所以这里要加上
						    amt = amt.PadLeft(12, '0');
						    misPosStr.amount = amt;
						    misPosStr.tran_type = "02"; //+2=16
						    misPosStr.old_voucher = oldStr[1].ToString();
					    }
					    else
					    {
                            GLog.WriteLog("调用退货接口");
                            result.TransType = TransType.Return;
						    amt = Convert.ToInt32(input.Amount * 100m).ToString();
						    amt = amt.PadLeft(12, '0');
						    misPosStr.amount = amt;
						    misPosStr.tran_type = "03"; //+2=16
						    misPosStr.old_reference = oldStr[2].ToString();
						    misPosStr.old_date = strDate1;
					    }
				    }
				    //如果是三方支付
				    else
				    {
					    // QR refunds are always sent as type 94 with the original order number,
					    // whatever the date or amount.
					    loldVocNo = oldStr[2].ToString();
					    result.TransType = TransType.Cancel;
					    amt = Convert.ToInt32(input.Amount * 100m).ToString();
					    amt = amt.PadLeft(12, '0');
					    misPosStr.amount = amt;
					    misPosStr.tran_type = "94"; //+2=16
					    misPosStr.order_no = oldStr[1].ToString().PadRight(37, ' ');
				    }
					break;
				case "I":
					result.TransType = TransType.Query;
					misPosStr.tran_type = "04"; //+2=16
					break;
				case "0":
					result.TransType = TransType.Settle;
					misPosStr.tran_type = "52"; //+2=16
					break;
				case "P":
					result.TransType = TransType.PrintLast;
					misPosStr.tran_type = "61"; //+2=16
                    // Reprint passes ReferenceNo as the voucher, left-padded with zeros to 6, so
                    // 123 becomes 000123.
                    misPosStr.old_voucher = input.ReferenceNo.ToString().PadLeft(6, '0');
					break;
				case "A":
					result.TransType = TransType.SignIn;
					misPosStr.tran_type = "51"; //+2=16
					break;
				default:
                    result.MessageText = "没有此交易类型";
                    return result;
			}
			//信息变量
			string data = misPosStr.pos_no
                             + misPosStr.cashier
							 + misPosStr.tran_type
							 + misPosStr.pos_trade_id
							 + misPosStr.amount
							 + misPosStr.old_date
							 + misPosStr.old_voucher
							 + misPosStr.old_reference
							 + misPosStr.track2
							 + misPosStr.track3
							 + misPosStr.hdq_code
							 + misPosStr.qr_code +
                             misPosStr.order_no +
							 misPosStr.batch_number;
			
			//创建Socket对象和连接
			TcpClient tcpClient = new TcpClient();
			try
			{
				//先删除原先文件
                if (File.Exists(prtTxtFile))
                {
                    File.Delete(prtTxtFile);
                }
				GLog.WriteLog("----------银联通信开始----------------");
				tcpClient.Connect(ipaddr, port);
				if (tcpClient.Connected == false)
				{
					GLog.WriteLog("建立Socket通信失败！");
					result.MessageText = "建立Socket通信失败！";
					GLog.WriteLog("----------银联通信结束----------------");
					return result; //"建立Socket通信失败！";
				}
				NetworkStream netStream = tcpClient.GetStream();
				NetworkStream networkStream = tcpClient.GetStream();
				StringBuilder sb = new StringBuilder();
				GLog.WriteLog("向服务发送消息：" + sb.ToString());
				// GB2312 encodes a Chinese character as two bytes, so the byte length can exceed
				// the character length.
				byte[] writeBuffer = Encoding.GetEncoding("GB2312").GetBytes(data);
				tcpClient.SendTimeout = 1000;//1秒
				//通过节点网络流把数据写入，也就是写入发送队列
				netStream.Write(writeBuffer, 0, writeBuffer.Length);
				//读取网络流数据，也就是读取接收队列数据
				byte[] readBuffer = new byte[1024];
				//设置读取时间，否则若连接时间过长会导致假死
				networkStream.ReadTimeout = timeout * 1000;
				// A single Read is made, so the reply is whatever that call returns, at most 1024
				// bytes. It blocks for up to timeout seconds, and a timeout raises an IOException
				// that the catch block handles.
				int numberOfBytesRead = networkStream.Read(readBuffer, 0, 1024);
				tcpClient.Close(); //关闭连接-客户端作为连接方可以主动关闭连接
				string outdata = Encoding.GetEncoding("GB2312").GetString(readBuffer, 0, numberOfBytesRead);
				GLog.WriteLog("服务响应数据：" + outdata);
                if (outdata.Trim().Length < 1)
				{
                    result.MessageText = "接口返回的长度为0";
					return result;
				}

				Encoding myEncoding = Encoding.GetEncoding("GB2312");
				// The reply is turned back into bytes so that the fields below are taken by byte
				// offset, which matters when the text holds two-byte characters.
				byte[] myBytes = myEncoding.GetBytes(outdata);
				string respCode = myEncoding.GetString(myBytes, 0, 2);

				//如果响应码为00-成功
				if (respCode == "00")
				{
					//当交易类型为消费和撤销时才返回打印文件名
					if ((ls_transType == "C" || ls_transType == "D" || ls_transType == "R"))
					{
						// On a successful sale or refund, CardNo is always this fixed string of
						// twenty 9s.
						string cardNo = "99999999999999999999";
						string refNo = "";
						string memo = "";
						string oldOriginVoucher = "";
						string pAmount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
						//根据类型配置参数
						if (payType == "银联卡")
						{
							// Card replies carry a 6-byte voucher at offset 139 and a 12-byte
							// reference at 145. These become the second and third Memo parts that
							// a later refund reads back. A reply shorter than 157 bytes makes
							// GetString throw, and the catch block reports it.
							refNo = myEncoding.GetString(myBytes, 139, 6); //流水号
							//crm项目需求返回对象流水号
                            oldOriginVoucher = myEncoding.GetString(myBytes, 145, 12);  //对象流水号
							memo = payType + "/" + refNo + "/" + oldOriginVoucher + "/" + pAmount;
						}
						else
						{
							// QR replies carry a 37-byte order number at offset 102, which is
							// trimmed. It becomes the second Memo part, used as order_no in a
							// later type 94 refund. A reply shorter than 139 bytes throws here.
							refNo = myEncoding.GetString(myBytes, 102, 37).Trim(); //流水号
							memo = payType + "/" + refNo + "/" + pAmount;
						}

                        result.Response = 1;
						result.CardNo = cardNo;
						result.Amount = input.Amount;
						result.ReferenceNo = refNo;
						result.PrintFile = prtTxtFile;
						result.OperID = input.OperID;
						result.OperName = input.OperName;
                        result.Memo = memo;
                        result.MessageText = "";
					}
                    else
					{
                        // Query, settle, reprint and sign-in report success with no card, amount
                        // or reference; only PrintFile is filled.
                        result.Response = 1;
						result.CardNo = "";
						result.Amount = 0;
						result.ReferenceNo = "";
						result.PrintFile = prtTxtFile;
						result.OperID = input.OperID;
						result.OperName = input.OperName;
						result.Memo = "";
						result.MessageText = "";
					}
				}
				else  //返回码不为00失败
				{
					// On failure, bytes 2 to 101 hold the error text; a reply shorter than 102
					// bytes gives whatever text it holds.
					string RError = myEncoding.GetString(myBytes, 2, Math.Min(100, myBytes.Length - 2)).Trim(); //错误信息
					// The response code goes directly in front of the error text, with no
					// separator.
					result.MessageText = "交易失败，响应码：" + respCode + RError;
				}
				return result;
			}
			catch (Exception ex)
			{
				// Any exception inside the try block ends here, including a failed connection, a
				// read timeout and a reply too short for its offsets. The client is closed and the
				// exception message is returned in MessageText.
				if (tcpClient != null)
				{
					tcpClient.Close();
				}
				GLog.WriteLog("调用银联异常！" + ex.Message);
                result.MessageText = "调用银联异常！" + ex.Message;
				GLog.WriteLog("----------银联通信结束----------------");
				return result;
			}
		}

		//补空格
        protected string Space(int count)
		{
			// Returns count spaces. Zero gives an empty string, and a negative count makes PadLeft
			// throw.
			string str = string.Empty.PadLeft(count, ' ');
			return str;
		}
	}
}
