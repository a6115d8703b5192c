/*
 * Runs card payments and cancellations through a native card-terminal library and turns its
 * fixed-width reply text into a BankParm. Request loads keys through the library when paydata.dat
 * is missing from the working directory, then sends Pay and Cancel to CallMeth; any other type
 * gets a result holding only a message. For a payment, CallMeth waits for a card and then calls
 * TransPurchase twice, first to read the card and then to process online. For a cancellation it
 * builds one padded command string for Pay_Cancellation. A reply whose code at characters 1–2 is
 * "00" fills the result from fixed offsets, and WritePrintFiles turns the same reply into a text
 * slip in BankPrint.txt.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank069 : BankBase
    {
        /// <summary>
        /// CallMeth calls this with flag 1 and then with flag 2, each time with a fresh
        /// 512-capacity buffer, and treats any nonzero return as failure.
        /// </summary>
        [DllImport("DLL_WCQPBOC_INTERFACE.dll")]
        public static extern int TransPurchase(int flag, string ucAmount, StringBuilder szOut);

        /// <summary>
        /// Takes the padded command string built in CallMeth and writes its reply into szOut; a
        /// nonzero return leaves the result empty.
        /// </summary>
        [DllImport("DLL_WCQPBOC_INTERFACE.dll")]
        public static extern int Pay_Cancellation(string szCmd, StringBuilder szOut);

        [DllImport("DLL_WCQPBOC_INTERFACE.dll")]
        public static extern int QPBOC_LoadKey();

        /// <summary>
        /// CallMeth passes a time-out of 60; any nonzero return stops the payment before any
        /// purchase call is made.
        /// </summary>
        [DllImport("DLL_WCQPBOC_INTERFACE.dll")]
        public static extern int CheckInsert(int TimeOut, ref string PayType);

        public Bank069()
        {
            BankCode = "069";
            BankName = "上海杉德支付交易接口(ver:1.0)";
            NeedRefNo = false;
        }

        public override BankParm Request(BankParm input)
        {
            // The key load runs only when paydata.dat is absent from the working directory, and
            // its return value is not checked, so Pay and Cancel go ahead either way.
            if (!File.Exists("paydata.dat"))
            QPBOC_LoadKey();

            switch (input.TransType)
            {
                case TransType.Pay://支付请求
                    return CallMeth(input, "P");
                case TransType.Cancel://取消支付请求
                    return CallMeth(input, "C");
                case TransType.Return:
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        

        /// <summary>
        /// Branching inside goes by input.TransType, not by ls_transType. On any failure the result
        /// is returned as newly constructed, with no card number, reference or memo; only a reply
        /// code of "00" fills it.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();

            string strOpenRalvibexType, strCurrencyCode;

            //金额，字符串型，右对准，不足补‘0’.精确到分
            string Amount = Convert.ToInt32((input.Amount * 100)).ToString().PadLeft(12, '0');

            // The Amount string above holds cents padded to 12 digits: 12.34 becomes 1234 and then
            // "000000001234". Convert.ToInt32 rounds half to even and throws OverflowException
            // above 21,474,836.47.
            int response = 0;
            

            // Starts as 512 NUL characters and is replaced by each reply; it is parsed only when
            // the last call returned 0.
            string strRec = new string(new char[512]);//返回的信息

            if (input.TransType == TransType.Pay)
            {
                strCurrencyCode = "";
                response = CheckInsert(60, ref strCurrencyCode);
                if (response != 0) return result;

                StringBuilder szOut = new StringBuilder(512);
                response = TransPurchase(1, Amount, szOut);//读卡，计算过程; IC卡先读IC卡中的交易记录，非接卡直接读卡
                strRec = szOut.ToString();
                if (response != 0) return result;
                // Flag 1 must succeed before flag 2 is sent, and the second call gets an empty
                // buffer so no text from the first reply remains.
                szOut = new StringBuilder(512);

                // Only this second reply is parsed below.
                response = TransPurchase(2, Amount, szOut);//联机处理交易
                strRec = szOut.ToString();
            }

            if (input.TransType == TransType.Cancel)
            {
                // Terminal number right-aligned in 8 spaces, e.g. "1234" becomes "    1234", then
                // merchant number in 15, amount in 12 digits and the reference number as given.
                // PadLeft never shortens, so a longer value shifts every later field.
                strOpenRalvibexType = input.TerminalNo.PadLeft(8, ' ');
                strOpenRalvibexType += input.MerchantNo.PadLeft(15, ' ');//商户号（15）

                strOpenRalvibexType += Amount;//交易金额（12）
                strOpenRalvibexType += input.ReferenceNo;//交易参照号（12）

                StringBuilder szOut = new StringBuilder(512);
                response = Pay_Cancellation(strOpenRalvibexType, szOut);//退货或取消
                strRec = szOut.ToString();
            }

            string Res = "";

            // The reply code sits at characters 1 and 2, after one leading character; a failed
            // call leaves Res empty so no field is read.
            if (response == 0) Res = strRec.Substring(1, 2);
            if (Res == "00")
            {
                if (input.TransType == TransType.Pay)
                {
                    // Reply offsets used here: voucher 38–43, batch 44–49, reference 50–61, date
                    // and time 62–75, card 76–94, and amount in cents 26–37, so "000000001234"
                    // gives 12.34. The memo spans voucher, batch and reference. The reply needs at
                    // least 95 characters or Substring throws.
                    string Memo = strRec.Substring(38, 24);
                    decimal Amt = Math.Round((Convert.ToDecimal(strRec.Substring(26, 12)) / 100), 2);

                    result.Response = 1; //0 成功，1 成功且自动冲正，－1 失败但明确，－2 产生IC卡脚本通知报文, －9 系统出错。
                    result.CardNo = strRec.Substring(76, 19);		//银行卡号
                    result.Amount = Amt;			//交易金额
                    result.ReferenceNo = strRec.Substring(50, 12);		//系统参照号,
                    result.PrintFile = "";
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = Memo;				//备注
                    result.MessageText = "";
                }
                else
                {
                    result.Response = 1; //0 成功，1 成功且自动冲正，－1 失败但明确，－2 产生IC卡脚本通知报文, －9 系统出错。
                    result.CardNo = "";		//银行卡号
                    result.Amount = 0;			//交易金额
                    result.ReferenceNo = "";		//系统参照号,
                    result.PrintFile = "";
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";				//备注
                    result.MessageText = "";
                }

                // The slip is written for payments and cancellations alike, from the same reply;
                // if writing fails, PrintFile stays empty.
                if (WritePrintFiles(input, strRec) == true)
                {
                    result.PrintFile = "BankPrint.txt";
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the slip from fixed reply offsets, with the merchant at 11–25 and the terminal at
        /// 3–10 plus the fields CallMeth reads, and overwrites BankPrint.txt in the working
        /// directory as UTF-8. The Substring calls run before the try, so a short reply throws to
        /// the caller; only file errors return false.
        /// </summary>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            string strSlipStyle;

            strSlipStyle = "\r\n\r\n";
            strSlipStyle = strSlipStyle + "          银联签购单           \r\n";
            strSlipStyle = strSlipStyle + "------------------------------\r\n";
            strSlipStyle = strSlipStyle + "商户编号(MERCHANT NO)：\r\n";
            strSlipStyle = strSlipStyle + "　　" + strPrint.Substring(11, 15) + "\r\n";
            strSlipStyle = strSlipStyle + "终端编号(TERMINAL NAME)：\r\n";
            strSlipStyle = strSlipStyle + "　　" + strPrint.Substring(3, 8) + "\r\n";
            strSlipStyle = strSlipStyle + "操作员号(OPERATOR NO)：\r\n";
            strSlipStyle = strSlipStyle + "　　" + input.OperID + "\r\n";
            strSlipStyle = strSlipStyle + "卡号(CARD NO):\r\n";
            strSlipStyle = strSlipStyle + "　　" + strPrint.Substring(76, 19) + "\r\n";
            strSlipStyle = strSlipStyle + "交易类型(TRANS TYPE):\r\n";
            if (input.TransType == TransType.Pay)
            {
                strSlipStyle = strSlipStyle + "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel)
            {
                strSlipStyle = strSlipStyle + "　　取消付款\r\n";
            }
            else
            {
                strSlipStyle = strSlipStyle + "　　其它交易\r\n";
            }
            strSlipStyle = strSlipStyle + "批次号(BATCH NO):\r\n";
            strSlipStyle = strSlipStyle + "　　" + strPrint.Substring(44, 6) + "\r\n";
            strSlipStyle = strSlipStyle + "参考号(REFER NO):\r\n";
            strSlipStyle = strSlipStyle + "　　" + strPrint.Substring(50, 12) + "\r\n";
            strSlipStyle = strSlipStyle + "交易流水号(VOUCHER NO):\r\n";
            strSlipStyle = strSlipStyle + "　　" + strPrint.Substring(38, 6) + "\r\n";
            strSlipStyle = strSlipStyle + "日期时间(DATE/TIME):\r\n";
            strSlipStyle = strSlipStyle + "　　" + strPrint.Substring(62, 14) + "\r\n";
            strSlipStyle = strSlipStyle + "金额(AMOUNT)：\r\n";
            // Cents to a currency figure with thousands separators: "000000123456" gives 1,234.56.
            strSlipStyle = strSlipStyle + "　　" + (Convert.ToInt64(strPrint.Substring(26, 12)) / 100m).ToString("#,0.00") + "\r\n";
            strSlipStyle = strSlipStyle + "备注(REFERENCE)\r\n";
            strSlipStyle = strSlipStyle + "\r\n";
            strSlipStyle = strSlipStyle + "------------------------------\r\n";
            strSlipStyle = strSlipStyle + "本人确认以上交易，同意记入本账户\r\n";
            strSlipStyle = strSlipStyle + "\r\n";
            strSlipStyle = strSlipStyle + "\r\n";
            strSlipStyle = strSlipStyle + "\r\n";
            strSlipStyle = strSlipStyle + "\r\n";
            strSlipStyle = strSlipStyle + "\r\n";
            strSlipStyle = strSlipStyle + "\r\n";

            try
            {
                // FileMode.Create replaces any earlier slip.
                FileStream fs = File.Open("BankPrint.txt", FileMode.Create);
                Encoding encCon = Encoding.UTF8;
                Byte[] temp = encCon.GetBytes(strSlipStyle);
                fs.Write(temp, 0, temp.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
                
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
