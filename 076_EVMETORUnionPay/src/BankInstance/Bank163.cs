/*
 * Drives a terminal through the native BankTrans export. Request maps each TransType to a
 * one-letter code. CallMeth fills a MIS_POS_STR with space-filled fixed-width fields and
 * overwrites those the transaction needs. It then joins them in a fixed order into one request and
 * reads the reply by GB2312 byte offsets. Success rests only on the reply's first two bytes. Void
 * or refund is chosen by the age of the original operation, using slots from the '/'-separated
 * Memo layout the success path writes. Each reply is also saved to returnbank.txt in the startup
 * folder.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;


namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank163 : BankBase
    {
        /// <summary>
        /// The DLL is loaded from this fixed absolute path on first use. The reply is read from the
        /// StringBuilder passed second.
        /// </summary>
        [DllImport("c:\\gmc\\MisPos.dll", EntryPoint = "BankTrans")] //拉起windows32底层的DLL
        static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);

        public Bank163()
        {
            this.BankCode = "163";
            this.BankName = "建行MIS接口";
            this.NeedRefNo = false;
        }

        public override BankParm Request(BankParm input)
        {
            // Query is sent as "I". SignOut has no case here and gets the default message.
            switch (input.TransType)
            {
                case TransType.Pay: //消费
                    return CallMeth(input, "C");
                case TransType.Cancel: //消费撤销
                    return CallMeth(input, "D");
                case TransType.Return: //退货
                    return CallMeth(input, "R");
                case TransType.Query: //查询
                    return CallMeth(input, "I");
                case TransType.SignIn: //签到
                    return CallMeth(input, "A");
                case TransType.PrintLast: //打印上一笔
                case TransType.PrintTheTrans: //打印指定笔
                    return CallMeth(input, "P");
                case TransType.Settle: //结算
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        #region 银行交易

        /// <summary>
        /// 调用相应方法
        /// </summary>
        /// <param name="ls_transType">交易类型:C为消费,D为消费撤销,R为退货,A为签到,Q为查询,P为打印</param>
        /// <returns>1为成功,0为失败</returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            MIS_POS_STR mis_pos = new MIS_POS_STR();
            string ls_amount = string.Empty;
            result.Response = 0;

            // Trimmed IDs are space-padded to 8 characters. An ID longer than 8 gives Space a
            // negative count, which throws.
            string ls_posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string ls_operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            //3位随机数
            string ls_lrc = "";
            // Builds three random digits, each 0–8 because Next(9) excludes 9, e.g. "507". Each
            // Next adds exactly one character, so the loop runs three times.
            Random rd = new Random();
            while (ls_lrc.Length < 3)
            {
                ls_lrc += rd.Next(9);
            }
            mis_pos.lrc = ls_lrc.ToString();
            mis_pos.posid = ls_posid;
            mis_pos.operid = ls_operid;

            //打印凭证文件
            string ls_printFile = "c:\\gmc\\P_TackSingle.txt";

            string response;
            string yearYMD = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0')
                + DateTime.Now.Day.ToString().PadLeft(2, '0');
            response = yearYMD
                + DateTime.Now.Hour.ToString().PadLeft(2, '0')
                + DateTime.Now.Minute.ToString().PadLeft(2, '0')
                + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string byRequest = Util.Space(1024);//返回结果
            // Pre-filled with 1024 spaces so BankTrans has that much room to write its reply.
            StringBuilder byResult = new StringBuilder(Space(1024)); //此处必须引入
            // This value always ends up as the fifth Memo slot.
            string log_text = "00";


            // Every field starts as spaces of its own width so unused fields keep their positions.
            // The widths add up to 606 characters once trans holds its two characters. Every case
            // that reaches the DLL sets trans.
            mis_pos.amount = Space(12).ToString();
            mis_pos.old_date = Space(8).ToString();
            mis_pos.old_reference = Space(12).ToString();
            mis_pos.old_trace = Space(6).ToString();
            mis_pos.old_batch = Space(6).ToString();
            mis_pos.old_auth = Space(6).ToString();
            mis_pos.old_terno = Space(8).ToString();
            mis_pos.szFenqiNum = Space(2).ToString();
            mis_pos.szServiceNum = Space(2).ToString();
            mis_pos.szGoodsNo = Space(12).ToString();
            mis_pos.trk2 = Space(37).ToString();
            mis_pos.trk3 = Space(104).ToString();
            mis_pos.szOrderTrace = Space(20).ToString();
            mis_pos.szPrefer = Space(50).ToString();
            mis_pos.szRsv = Space(300).ToString();
            //消费
            switch (ls_transType)
            {
                //消费
                case "C":
                    result.TransType = TransType.Pay;
                    // The amount is sent in cents, left-padded to 12 digits: 12.34 becomes
                    // "000000001234".
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    mis_pos.amount = ls_amount;
                    mis_pos.trans = "00";
                    break;

                //消费撤销//退货
                case "D":
                case "R":
                    result.TransType = TransType.Cancel;
                    DateTime currentDate = DateTime.Now.Date;
                    DateTime fDate = input.OperDate.Date;
                    response = fDate.Year.ToString() + fDate.Month.ToString().PadLeft(2, '0') + fDate.Day.ToString().PadLeft(2, '0')
                        + fDate.Hour.ToString().PadLeft(2, '0') + fDate.Minute.ToString().PadLeft(2, '0') + fDate.Second.ToString().PadLeft(2, '0');

                    // Counts whole days since the original date. Only 0 sends a void with code 01.
                    // Any other count, including a negative one, sends a refund with code 02.
                    int ll_days = (currentDate - fDate).Days;
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    //消费撤销
                    if (ll_days >= 0 && ll_days < 1)
                    {
                        result.TransType = TransType.Cancel;
                        mis_pos.amount = ls_amount;
                        // Split always returns at least one element, so memo[0] exists even for an
                        // empty Memo.
                        string[] memo = input.Memo.Split('/');
                        mis_pos.trans = "01";
                        // The void sends memo[0], the first part stored by the success path, which
                        // is ref1 (reply offset 52). Its length is padded to 6.
                        mis_pos.old_trace = memo[0].ToString().Trim().PadRight(6, ' ');
                    }
                    else //退货
                    {
                        result.TransType = TransType.Return;
                        mis_pos.amount = ls_amount;
                        string[] memo = input.Memo.Split('/');
                        mis_pos.trans = "02";
                        // The refund needs at least three slots. memo[1], the batch number in the
                        // success layout, goes in unpadded. memo[2] must hold at least 8
                        // characters, or Substring throws, and its first 8 become old_date.
                        mis_pos.old_reference = memo[1].ToString();
                        mis_pos.old_date = memo[2].ToString().Substring(0, 8);
                    }
                    break;

                //查询余额
                case "I":
                    result.TransType = TransType.Query;
                    mis_pos.trans = "03";
                    break;

                //结算
                case "0":
                    result.TransType = TransType.Settle;
                    mis_pos.trans = "06";
                    break;

                //打印
                case "P":
                    result.TransType = TransType.PrintLast;
                    mis_pos.trans = "04";
                    if (input.ReferenceNo.Length > 0)
                    {
                        // Keeps the last six characters, e.g. "ABC1234567" gives "234567". A
                        // shorter reference is space-padded to 6, and an empty one leaves
                        // old_trace as spaces.
                        mis_pos.old_trace = GetLastStr(input.ReferenceNo.Trim(), 6).PadRight(6, ' ');
                    }
                    break;

                //签到
                case "A":
                    result.TransType = TransType.SignIn;
                    mis_pos.trans = "05";
                    break;
                // An unknown code returns before any file or DLL work.
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }
            // The request order is set by this concatenation, not by the struct's field
            // declaration order.
            byRequest = mis_pos.posid + mis_pos.operid + mis_pos.trans + mis_pos.amount + mis_pos.old_date + mis_pos.old_reference + mis_pos.old_trace + mis_pos.old_batch + mis_pos.old_auth + mis_pos.old_terno
                       + mis_pos.szFenqiNum + mis_pos.szServiceNum + mis_pos.szGoodsNo + mis_pos.trk2 + mis_pos.trk3 + mis_pos.lrc + mis_pos.szOrderTrace + mis_pos.szPrefer + mis_pos.szRsv;
      

            try
            {
                // Removes any earlier voucher file before the call. The same path is returned as
                // PrintFile.
                if (System.IO.File.Exists(ls_printFile))
                {
                    System.IO.File.Delete(ls_printFile);
                }
                GLog.WriteLog(byRequest.ToString());
                // The uint returned by BankTrans is not kept, so the outcome rests on the reply
                // alone.
                BankTrans(byRequest, byResult);
                GLog.WriteLog(byResult.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            byRequest = byResult.ToString();
            string isSuccess = "";
            Encoding utf8 = Encoding.GetEncoding("GB2312");
            byte[] encBytes = utf8.GetBytes(byRequest);
            // The code is bytes 0–1 and the message is bytes 127–176. A reply under 177 bytes
            // throws ArgumentOutOfRangeException before the code is checked.
            isSuccess = utf8.GetString(encBytes, 0, 2).Trim();//获取返回码
            string respMsg = utf8.GetString(encBytes, 127, 50).Trim();
            // Both branches leave the file holding only this reply plus the fixed marker text.
            if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", byRequest + "MISPOS测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", byRequest + "MISPOS测试日志");
            }
            if (isSuccess == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    #region 上传银行成功
                    // The card number is bytes 6–35, trimmed. A blank value or thirty 'F's becomes
                    // 19 nines. Anything of 20 characters or more is cut to its first 20.
                    string cardno = utf8.GetString(encBytes, 6, 30).Trim();
                    if (cardno.Length == 0 || cardno == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                    {
                        cardno = "9999999999999999999";
                    }
                    if (cardno.Length >= 20)
                    {
                        cardno = cardno.Substring(0, 20).Trim();
                    }
                    string accno = utf8.GetString(encBytes, 40, 12).Trim();
                    // ref1 is bytes 52–57, batch 58–69, bank time 82–95 and refno 177–226. Reading
                    // refno means this path needs a reply of at least 227 bytes.
                    string ref1 = utf8.GetString(encBytes, 52, 6).Trim();

                    string batchno = utf8.GetString(encBytes, 58, 12).Trim();
                    string banktime = utf8.GetString(encBytes, 82, 14).Trim();
                    string refno = utf8.GetString(encBytes, 177, 50).Trim();

                    decimal ll_amount = Math.Round(Convert.ToDecimal(ls_amount) / 100, 2);
                    // Five slots: ref1, batch, bank time, refno and "00". The void reads slot one
                    // and the refund reads slots two and three.
                    string ls_bankDate = ref1 + "/" + batchno + "/" + banktime + "/" + refno + "/" + log_text;

                    result.Response = 1;
                    result.CardNo = cardno;
                    result.Amount = input.Amount; ;
                    // ReferenceNo is ref1, the same value as the first Memo slot.
                    result.ReferenceNo = ref1;
                    result.PrintFile = ls_printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = ls_bankDate;
                    result.MessageText = "";

                    #endregion 上传银行成功
                }
                else
                {
                    // Non-money transactions report success with an empty MessageText.
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = ls_printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                }
            }
            else
            {
                // The failure text joins the trimmed code and the 50-byte message field.
                result.MessageText = "交易失败，响应码：" + isSuccess + respMsg;
            }
            return result;
        }


        /// <summary>
        /// 空格
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }

        /// <summary>
        /// 读取尾部字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // If the string is longer than num, it keeps the last num characters: "12345678" with
            // num 6 gives first 2 and returns "345678". Otherwise it returns the input unchanged.
            int first = 0;
            if (str.Length > num)
            {
                first = str.Length - num;
                str = str.Substring(first, num);
            }
            return str;
        }
        /// <summary>
        /// Only a holder for the string fields. CallMeth lists them in this same order when it
        /// builds the request.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;
            public string operid;
            public string trans;
            public string amount;
            public string old_date;
            public string old_reference;
            public string old_trace;
            public string old_batch;
            public string old_auth;
            public string old_terno;
            public string szFenqiNum;
            public string szServiceNum;
            public string szGoodsNo;
            public string trk2;
            public string trk3;
            public string lrc;
            public string szOrderTrace;
            public string szPrefer;
            public string szRsv;
        }
        #endregion
    }

}
