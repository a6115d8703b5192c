/*
 * Drives a scan-code payment terminal through one native entry point, bankall, which takes a
 * single fixed-layout request string and fills a reply buffer. CallMeth fills MIS_POS_STR with
 * padded defaults, lets its switch set the transaction code plus any QR code or original order id,
 * then joins the fields in declaration order. The reply is re-encoded to GB2312 bytes and read at
 * fixed byte offsets for the result code, card number, platform order id, query status and error
 * text. Cancels and returns depend on the method/order-id Memo that a successful payment stores.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace EVMETOR.UnionPay
{
    public class Bank175 : BankBase
    {
        public Bank175()
        {
            BankCode = "175";
            BankName = "银联商务银行卡刷卡系统V3.3.0";
            NeedRefNo = false;
        }

        /// <summary>
        /// Request fields kept as strings. The request is their values joined without separators in
        /// this declaration order, so each must already have the width the terminal expects, and
        /// reordering fields changes the request.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string app_type;//接入程序类型 01：传统接入方式 02：点菜宝程序类型
            public string pos_client_no;//POS终端号 每种程序使用的POS终端号可能不同
            public string oper_no;//操作员号 收银员工号
            public string txn_type;//交易类型 参考包含文件中交易类型选择定义
            public string tr_amount;//交易金额 交易金额 前10位为交易位整数位，后2位为小数位不足补0处理
            public string txn_date;//交易日期 交易日期，MMDDhhmmss 格式
            public string ref_no;//退货之原参考号 退货之原参考号(交易参考号) 退货时必须
            public string mis_trade_number;//原流水号 暂时只有生活圈扫码退货时有用
            public string lrc;//余数 随机数
            public string qrcode;//二维码内容 二维码编码
            public string orderid;//订单标记 订单标记，银联商务码为交易流水号
            public string ERPid;//外部订单号 ERP单据号+军师码
            public string C2Bid;//二维码成功资源 二维码URL，交易成功后返还
        }

        [DllImport(@"C:\gmc\posinf.dll",   EntryPoint = "bankall")]
        private static extern uint bankall(string ls_str_in, StringBuilder ls_str_out);//输入体，输出体

        /// <summary>
        /// Maps TransType to the code CallMeth switches on. Types not listed here get a BankParm
        /// carrying only the "没有此接口" message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay://消费
                    return CallMeth(input, "C");
                case TransType.Cancel://撤销
                    return CallMeth(input, "D");
                case TransType.Return://退货
                    return CallMeth(input, "R");
                case TransType.SignIn://签到
                    return CallMeth(input, "A");
                case TransType.PrintLast://打印上笔
                    return CallMeth(input, "P");
                case TransType.Settle://结算
                    return CallMeth(input, "0");
                case TransType.PrintTheTrans://打印指定交易
                    return CallMeth(input, "P");
                case TransType.QueryLast://扫码交易查询
                    return CallMeth(input, "Q");
                case TransType.Query:
                    return CallMeth(input, "L");//交易查询
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Builds the request, calls bankall and parses the reply. Response starts at 0 and is set
        /// to 1 only when the reply's first two bytes are "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            result.Response = 0;
            string tmpFileName = @"C:\gmc\receipt.txt";//打印文件名

            MIS_POS_STR misPosStr = new MIS_POS_STR();
            misPosStr.app_type = "02";//扫码接入方式为：02
            // Cents: 12.34 gives "1234" before Util.fun is applied with width 12 and fill '0'.
            // Convert.ToInt32 rounds any fraction of a cent to the nearest integer, ties to even.
            decimal shortAmount = input.Amount * 100;
            misPosStr.tr_amount = Util.fun(Convert.ToInt32(shortAmount).ToString(), 12, '0', true);
            // Terminal and operator numbers and the blank defaults below are fitted by Util.fun to
            // the widths passed (8, 8, 12, 8, 6 and so on). With no separators in the request,
            // each field is located only by its position.
            misPosStr.pos_client_no = Util.fun(input.PosID, 8, ' ', false);//post中三个域一共占32位，用于存放终端编码
            misPosStr.oper_no = Util.fun(input.OperID, 8, ' ', false);
            misPosStr.ref_no = Util.fun("", 12, ' ', true);
            misPosStr.txn_date = Util.fun("", 8, ' ', true);
            misPosStr.mis_trade_number = Util.fun("", 6, ' ', true);//退货接口用，平台暂无原流水模糊匹配查询，暂传空
            string a = "";
            // lrc is three random digits, each from 0 to 8 because Random.Next(9) excludes 9. The
            // same digits are appended to ERPid.
            Random indiNum = new Random();
            while (a.Length < 3)
            {
                a = a + indiNum.Next(9);
            }
            misPosStr.lrc = a;
            misPosStr.qrcode = Util.fun("", 50, ' ', true);
            misPosStr.orderid = Util.fun("", 50, ' ', true);
            // External order number: an 18-digit timestamp down to ten-thousandths of a second,
            // plus the three lrc digits, fitted to width 50.
            misPosStr.ERPid = Util.fun(DateTime.Now.ToString("yyyyMMddHHmmssffff") + a, 50, ' ', false);
            misPosStr.C2Bid = Util.fun("", 32, ' ', true);
            string ce_transType = string.Empty;//记录选择的扫码种类

            #region 交易

            switch (ls_transType)
            {
                case "C"://扫码消费
                    result.TransType = TransType.Pay;
                    FrmBankchoose175 frmBank = new FrmBankchoose175();
                    frmBank.ShowDialog();
                    ce_transType = frmBank.bankNo;
                    string qrCode = frmBank.QrCode;
                    frmBank.Dispose();
                    if (string.IsNullOrEmpty(ce_transType))
                    {
                        result.MessageText = "收银员取消交易!";
                        return result;
                    }
                    // The four accepted QR methods all send txn_type "00" and differ only in the
                    // name kept in Memo. The scanned code replaces the blank qrcode field.
                    if (ce_transType == "银联码" || ce_transType == "微信" || ce_transType == "支付宝" || ce_transType == "其它")
                    {
                        misPosStr.txn_type = "00";
                        misPosStr.qrcode = Util.fun(qrCode, 50, ' ', false);
                    }
                    else
                    {
                        result.MessageText = "未知支付方式";
                        return result;
                    }
                    break;
                case "D"://扫码撤销
                case "R"://扫码退货
                    // Memo must be the method/orderid string stored by a successful payment.
                    // tt[1], the platform order id, is sent in orderid for both cancel and return.
                    if (input.Memo.Length > 4)
                    {
                        string[] tt = input.Memo.Split('/');
                        ce_transType = tt[0];
                        if (ce_transType == "银联码" || ce_transType == "微信" || ce_transType == "支付宝" || ce_transType == "其它")
                        {
                            DateTime now = DateTime.Now.Date;//当前时间
                            DateTime xshdate = input.OperDate.Date;//小票上的时间
                            // Same-day rule: 0 days since the receipt date sends "01" (cancel).
                            // Any other value, including a negative one from a future date, sends
                            // "02" (return).
                            int sub = (now - xshdate).Days;
                            if (sub >= 0 && sub < 1)  //同一天的为撤销
                            {
                                result.TransType = TransType.Cancel;
                                misPosStr.txn_type = "01";//撤销
                                misPosStr.orderid = Util.fun(tt[1], 50, ' ', false);
                            }
                            else//时间不一致为退货
                            {
                                result.TransType = TransType.Return;
                                misPosStr.txn_type = "02";//退货
                                misPosStr.orderid = Util.fun(tt[1], 50, ' ', false);
                            }
                        }
                        else
                        {
                            result.MessageText = string.Format("[{0}]不支持退货！", ce_transType);
                            return result;
                        }
                    }
                    else
                    {
                        result.MessageText = "退货信息异常";
                        return result;
                    }
                    break;
                // Settlement, sign-in and query send only the defaults plus their txn_type.
                case "0"://扫码结算
                    result.TransType = TransType.Settle;
                    misPosStr.txn_type = "06";
                    break;
                case "A"://扫码签到
                    result.TransType = TransType.SignIn;
                    misPosStr.txn_type = "05";
                    break;
                case "Q"://扫码交易查询
                    result.TransType = TransType.QueryLast;
                    misPosStr.txn_type = "04";
                    break;
                default:
                    result.MessageText = "扫码不支持此交易类型";
                    return result;
            }
            #endregion
            string in_paraStr = misPosStr.app_type + misPosStr.pos_client_no + misPosStr.oper_no
              + misPosStr.txn_type + misPosStr.tr_amount + misPosStr.txn_date + misPosStr.ref_no
              + misPosStr.mis_trade_number + misPosStr.lrc + misPosStr.qrcode + misPosStr.orderid
              + misPosStr.ERPid + misPosStr.C2Bid;

            StringBuilder out_paraStr = new StringBuilder(Util.Space(1024));

            try
            {
                // Removes any receipt left by an earlier call before bankall runs. PrintFile later
                // names this path for every successful reply.
                if (File.Exists(tmpFileName))
                {
                    File.Delete(tmpFileName);
                }
                GLog.WriteLog("传入参数：" + in_paraStr);
                bankall(in_paraStr, out_paraStr);
                GLog.WriteLog("传出参数：" + out_paraStr.ToString().Trim());
            }

            catch (Exception excp)
            {
                result.Response = 0;
                result.MessageText = "银联接口异常" + excp.Message;
                GLog.WriteLog("银联接口异常:" + excp.Message);
                return result;
            }

            #region 解析返回数据

            string responseParm = out_paraStr.ToString();//返回结果字符

            // Checked on the trimmed text, so a reply of only whitespace counts as empty.
            if (responseParm.Trim().Length < 1)
            {
                result.MessageText = "银行返回的长度为0";
                return result;
            }

            // The offsets below count GB2312 bytes, not characters, so the reply is re-encoded
            // first. A Chinese character takes two bytes and would otherwise shift every later
            // position.
            Encoding enc = Encoding.GetEncoding("GB2312");
            byte[] responseParmByte = enc.GetBytes(out_paraStr.ToString());
            string responseCode = enc.GetString(responseParmByte, 0, 2).Trim();//应答码

            if (responseCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Bytes 6 to 25 hold the card number. Blank means no card, so nineteen nines
                    // are used instead.
                    string cardNo = enc.GetString(responseParmByte, 6, 20).Trim();//卡号为空
                    if (cardNo.Length <= 0)
                    {
                        cardNo = "9999999999999999999";
                    }
                    // Bytes 397 to 446 hold the platform order id. It becomes ReferenceNo and the
                    // second Memo field, which a later cancel or return sends back.
                    string orderid = enc.GetString(responseParmByte, 397, 50).Trim();//交易平台参考号（订单号）

                    result.Response = 1;//成功返回1
                    result.CardNo = cardNo;
                    // Amount is echoed from the request, not read from the reply.
                    result.Amount = input.Amount;
                    result.ReferenceNo = orderid;
                    result.PrintFile = tmpFileName;//打印文件名
                    result.OperID = input.OperID;//操作员（收银员）工号                 
                    result.OperName = input.OperName;//操作员姓名
                    result.Memo = ce_transType + "/" + orderid;//支付方式/交易订单号（平台订单号）
                    result.MessageText = "";
                }
                else if (ls_transType == "Q")
                {
                    // Byte 513 is the status digit of the queried transaction. It changes only the
                    // message text; Response is 1 whatever the status.
                    string transStatus = enc.GetString(responseParmByte, 513, 1).Trim();
                    switch (transStatus)
                    {
                        case "0":
                            transStatus = "支付成功";
                            break;
                        case "1":
                            transStatus = "支付超时";
                            break;
                        case "2":
                            transStatus = "已撤销";
                            break;
                        case "3":
                            transStatus = "已退货";
                            break;
                        case "4":
                            transStatus = "已冲正";
                            break;
                        case "5":
                            transStatus = "支付失败";
                            break;
                        default:
                            transStatus = "未知";
                            break;
                    }
                    result.Response = 1;//成功返回1不修改原流水状态
                    result.CardNo = "9999999999999999999";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = tmpFileName;//打印文件名
                    result.OperID = input.OperID;//操作员（收银员）工号                 
                    result.OperName = input.OperName;//操作员姓名
                    result.Memo = "";
                    result.MessageText = string.Format("扫码支付,银商订单号{0}{1}", input.ReferenceNo, transStatus);
                }
                else
                {
                    // Settlement and sign-in successes carry no transaction data: placeholder card
                    // number, zero amount and empty Memo.
                    result.Response = 1;
                    result.CardNo = "9999999999999999999";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = tmpFileName;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                }
            }
            else
            {
                result.Response = 0;
                // On failure, bytes 44 to 83 carry the terminal's error text, which is appended
                // after the code.
                result.MessageText = "交易失败，返回码:" + responseCode + ",详细信息如下:\r\n" + enc.GetString(responseParmByte, 44, 40).Trim();
            }

            #endregion


            return result;
        }

    }
}
