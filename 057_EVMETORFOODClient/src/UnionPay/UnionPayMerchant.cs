/*
 * Runs bank card transactions through the bankall function of posinf.dll and prints the receipt
 * text left on disk. Invoke builds one fixed-width request string from the Bank fields, calls the
 * native function with a 1024-character reply buffer and hands the reply to SetMessage, which sets
 * the Message text and IsSuccess that callers read afterwards. Print is a separate step: it reads
 * the receipt file, splits it into print lines, then opens, writes and closes whichever printer
 * the configured scale type selects, repeating the writing step once per requested copy.
 */
using EVMETOR.FOOD.Base.Model;
using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
using ZKYT = EVMETOR.Hardware.Balance.ZKYT;
using ZKYT_ACS_S313 = EVMETOR.Hardware.Balance.ZKYT_ACS_S313;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.UnionPay
{
    /// <summary>
    /// 银联接口类-商户版本
    /// </summary>
    public class UnionPayMerchant : UnionPayBase
    {
        /// <summary>
        /// Invoke passes the request and a buffer pre-filled with 1024 spaces for the reply; the
        /// int result is not read.
        /// </summary>
        [DllImport("posinf.dll", EntryPoint = "bankall")]
        protected static extern int bankall(StringBuilder request, StringBuilder response);
      
        public UnionPayMerchant()
        {
        }

        public UnionPayMerchant(Bank bank)
            : base(bank)
        {
        }

        public override string Invoke()
        {
            // Fields are padded to fixed widths, but PadRight only pads, so an ID longer than 8
            // characters stays longer and shifts every later field.
            string pos_id = _bank.PosId.PadRight(8);
            string op_id = _bank.OperId.PadRight(8);
            string trans_type = _bank.TransType;
            string amount = string.Empty;
            // Reference fields default to spaces of their full width so the request layout is the
            // same for types that do not use them.
            string refer_date = string.Empty.PadLeft(8);
            string refer_num = string.Empty.PadLeft(12);
            string refer_voucher_no = string.Empty.PadLeft(6);
            switch (_bank.TransType)
            {
                case "00"://消费
                    // The amount is sent in hundredths as digits only, for example 12.5 becomes
                    // 1250 and, after the padding below, 000000001250; types other than 00 leave
                    // it empty, so it becomes twelve zeros.
                    int saleAmount = (_bank.Amount*100).TryInt();
                    amount = saleAmount.ToString();
                    break;
                case "02"://退款
                    // The original date is sent as eight digits; a reference number longer than 12
                    // characters fails the check below and the field keeps its 12 spaces.
                    refer_date = _bank.RefTransDate.ToString("yyyyMMdd");
                    //如果原交易流水号小于12位，右空格补全
                    if (_bank.RefTransNo.Length <= 12)
                    {
                        refer_num = _bank.RefTransNo.PadRight(12);
                    }
                    refer_voucher_no = _bank.RefVoucherNo.PadRight(6);
                    break;
                case "04"://撤消
                    //如果原交易流水号为空，全部补"0"
                    if (_bank.RefVoucherNo.Length == 0)
                    {
                        refer_voucher_no = "000000";
                    }
                    else
                    {
                        refer_voucher_no = _bank.RefVoucherNo.PadRight(6);
                    }
                    break;
                case "01"://预授权
                    refer_voucher_no = _bank.RefVoucherNo.PadRight(6);
                    break;
                default:
                    break;
            }
            amount = amount.PadLeft(12, '0');
            string others = string.Empty;
            // Three random decimal digits end the request, for example 407.
            Random rd = new Random();

            for (int i = 0; i < 3; i++)
            {
                others += rd.Next(0, 10);
            }
            // With two-character type codes and IDs of at most 8 characters the request is
            // 8+8+2+12+8+12+6+3 = 59 characters.
            StringBuilder sbRequest = new StringBuilder(pos_id + op_id + trans_type + amount + refer_date + refer_num + refer_voucher_no + others);
            StringBuilder sbResponse = new StringBuilder(string.Empty.PadLeft(1024)); //返回字符串的长度必须大于等于1024个字节
            try
            {
                bankall(sbRequest, sbResponse);
            }
            catch (Exception ex)
            {
                // Any exception from the native call goes to the caller; SetMessage is then
                // skipped and Message and IsSuccess keep their earlier values.
                throw ex;
            }
            // SetMessage reads the first two characters as the result code and, on failure,
            // characters 44 to 83 as the error text; Substring throws if the reply is shorter than
            // 84 characters.
            SetMessage(sbResponse.ToString(), _bank.TransType);
            return sbResponse.ToString();
        }


        /// <summary>
        /// 获取银行返回信息
        /// </summary>
        /// <param name="response">银行返回字符串</param>
        private void SetMessage(string response, string transType)
        {
            //00：成功 01：通讯超时 02：响应超时
            string rsp_code = response.Substring(0, 2);
            // Any code other than 00 is a failure, reported with the code and the 40-character
            // text starting at offset 44.
            if (rsp_code != "00")
            {
                _msg = string.Format("请求失败！\n返回码：[{0}]\n错误说明：[{1}]", rsp_code, response.Substring(44, 40));
                IsSuccess = false;
            }
            else
            {
                // Type 05 gets the sign-in wording; every other successful type gets the generic
                // wording.
                if (transType == "05")
                {
                    _msg = "签到成功！";
                }
                else
                {
                    _msg = "操作成功！";
                }
                IsSuccess = true;
            }
        }

        /// <summary>
        /// 银联打印模板文件路径
        /// </summary>
      private  static string fileName = "c:\\fenmetro\\receipt.txt";
        /// <summary>
        /// 打印凭条
        /// </summary>
        public override void Print()
        {
            // Returns only when neither IsEnable nor PrintVoucher is 1, so either flag set to 1
            // lets printing go on.
            if (_bank.IsEnable != 1 && _bank.PrintVoucher != 1)
            {
                return;
            }

            // Without the receipt file nothing is printed and no printer is opened.
            if (!File.Exists(fileName))
            {
                return;
            }
            string[] content = File.ReadAllLines(fileName, Encoding.Default);


            List<PrintString> printStrList = new List<PrintString>();
            string tempStr1 = string.Empty;
            string tempStr2 = string.Empty;
            for (int i = 0; i < content.Length; i++)
            {
                // Lines longer than 30 characters are split once into the first 30 characters and
                // all the rest, so a 70-character line becomes 30 and 40; each entry gets a
                // trailing \n.
                if (content[i].Length > 30)
                {
                    tempStr1 = content[i].Substring(0, 30);
                    tempStr2 = content[i].Substring(30);
                    printStrList.Add(new PrintString { PrtSrt = tempStr1 + "\n", IsBigSize = false });
                    printStrList.Add(new PrintString { PrtSrt = tempStr2 + "\n", IsBigSize = false });
                    continue;
                }
                printStrList.Add(new PrintString { PrtSrt = content[i] + "\n", IsBigSize = false });
            }

            // This check returns for every scale type, including branches that never use
            // PosPrinter.
            if (GDevice.PosPrinter == null) return;



            // Opens the printer for the configured scale type; types with no case here are not
            // opened by this method.
            switch (GParam.DefaultScalesType)
            {
                case PCScalesTypeEnum.计通P806_正品:
                case PCScalesTypeEnum.怡信PRP220_顺琪:
                case PCScalesTypeEnum.立象Capaq_Q80:
                case PCScalesTypeEnum.自助机RPC3T2:
                    GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                    break;
                case PCScalesTypeEnum.托利多HSPOS:
                    TLDISMART.OpenPrinter_stdcall();
                    break;
                case PCScalesTypeEnum.大华DUP800:
                    DIGI5800.OpenPrinter();
                    break;
                case PCScalesTypeEnum.顶尖DIBALCS11000N:
                    string Results = "";
                    DIBALCS1100N.SendMessage(DIBALCS1100N.OpenDevices, ref Results);
                    break;
                case PCScalesTypeEnum.中科EL5800:
                    break;
                case PCScalesTypeEnum.中科英泰ACS_S313_条码秤1_5:
                    ZKYT_ACS_S313.OpenSComm(5, "38400");
                    break;
            }
            // A copy count of 0 is treated as 1 and stored back on _bank, so at least one copy is
            // printed.
            if (_bank.PrintNum == 0)
            {
                _bank.PrintNum = 1;
            }
            for (int i = 0; i < _bank.PrintNum; i++)
            {
                // Each pass writes the whole list once; branches that queue every line and then
                // call a begin-print function start each copy as its own job.
                switch (GParam.DefaultScalesType)
                {

                    case PCScalesTypeEnum.计通P806_正品:
                    case PCScalesTypeEnum.怡信PRP220_顺琪:
                    case PCScalesTypeEnum.立象Capaq_Q80:
                    case PCScalesTypeEnum.自助机RPC3T2:
                        GDevice.PosPrinter.PrintOut(printStrList);
                        break;

                    case PCScalesTypeEnum.托利多HSPOS:
                        
                        foreach (PrintString item in printStrList)
                        {
                            TLDISMART.PrintText_stdcall(new StringBuilder(item.PrtSrt), 24);
                        }
                        TLDISMART.BeginPrint_stdcall();
                        break;
                    case PCScalesTypeEnum.大华DUP800:
                        foreach (PrintString item in printStrList)
                        {
                            DIGI5800.PrintText(item.PrtSrt, 12);
                        }
                        break;
                    case PCScalesTypeEnum.顶尖DIBALCS11000N:
                        string strPath = "";
                        string Results = "";
                        // GLog writes the lines to a file and returns its path in strPath, which
                        // replaces FILE in the command template; if writing fails this copy is
                        // skipped.
                        if (!GLog.WritePrintBillInfo(printStrList,ref strPath))
                            break;
                        string BmpPrintCmd = DIBALCS1100N.PrintBmpLabeler.Replace("FILE", strPath);
                        DIBALCS1100N.SendMessage(BmpPrintCmd, ref Results);
                        break;
                    case PCScalesTypeEnum.立象XC100:
                        // Skipped when the printer is not initialised; the pre-print buffer is
                        // cleared first so earlier text is not printed with this copy.
                        if (!BizerXC100Printer.IsInit)
                            break;
                        BizerXC100Printer.ClearPrePrintBuffer();
                        foreach (PrintString item in printStrList)
                        {
                            BizerXC100Printer.PrePrintText(item.PrtSrt, 41);
                        }
                        BizerXC100Printer.BeginPrint(0);
                        break;
                    case PCScalesTypeEnum.中科英泰:
                        foreach (PrintString item in printStrList)
                        {
                            ZKYT.PrintText(new StringBuilder(item.PrtSrt), 24);
                        }
                        ZKYT.BeginPrint();
                        break;
                    case PCScalesTypeEnum.中科EL5800:
                        break;
                    case PCScalesTypeEnum.中科英泰ACS_S313_条码秤1_5:
                        foreach (PrintString item in printStrList)
                        {
                            // Each line is padded to 32 bytes under Encoding.Default: the width is
                            // 32 minus the original byte count plus its character count, and the
                            // line break becomes a space before padding. For "AB\n" (3 bytes, 3
                            // chars) the width is 32; for one two-byte character, "A" and "\n" (4
                            // bytes, 3 chars) it is 31 characters, which is 32 bytes.
                            if (item.PrtSrt.EndsWith("\r\n"))
                            {
                                item.PrtSrt = item.PrtSrt.Replace("\r\n", " ").PadRight(32 - System.Text.Encoding.Default.GetByteCount(item.PrtSrt) + item.PrtSrt.Length, ' ') + '\n';
                            }
                            else if (item.PrtSrt.EndsWith("\n"))
                            {
                                item.PrtSrt = item.PrtSrt.Replace("\n", " ").PadRight(32 - System.Text.Encoding.Default.GetByteCount(item.PrtSrt) + item.PrtSrt.Length, ' ') + '\n';
                            }
                            else
                            { 
                                item.PrtSrt = item.PrtSrt.PadRight(32 - System.Text.Encoding.Default.GetByteCount(item.PrtSrt) + item.PrtSrt.Length, ' ');
                            }
                            // The assignments above change the shared list items, so with more
                            // than one copy later passes pad the already padded text.
                            ZKYT_ACS_S313.PrnCnEn(item.PrtSrt, 32);
                        }
                        break;
                }
            }

            // Closes what the first switch opened; two branches cut the paper before closing.
            switch (GParam.DefaultScalesType)
            {
                case PCScalesTypeEnum.计通P806_正品:
                case PCScalesTypeEnum.怡信PRP220_顺琪:
                case PCScalesTypeEnum.立象Capaq_Q80:
                case PCScalesTypeEnum.自助机RPC3T2:
                    GDevice.PosPrinter.PrintCut();
                    GDevice.PosPrinter.ClosePrinter();
                    break;
                case PCScalesTypeEnum.托利多HSPOS:
                    TLDISMART.ClosePrinterEx_stdcall();
                    break;
                case PCScalesTypeEnum.大华DUP800:
                    DIGI5800.CutPaper();
                    DIGI5800.ClosePrinterEx();
                    break;
                case PCScalesTypeEnum.中科EL5800:
                    break;
                case PCScalesTypeEnum.中科英泰ACS_S313_条码秤1_5:
                    ZKYT_ACS_S313.CloseSComm();
                    break;
            }
        }
    }
}
