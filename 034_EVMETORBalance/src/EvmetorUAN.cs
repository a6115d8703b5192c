/*
 * Adapts a second PC scale to EvmetorBalanceBase through the same set of stdcall functions, loaded
 * from a separate native DLL. Weight reading, zero and tare handling and the customer display use
 * the same return codes and scaling as the other scale class: 240 means success, the 32-byte read
 * buffer carries status bits in byte 0 and net and tare text after it, and amounts are sent
 * multiplied by 100. Print queues text lines only, commits with BeginPrint(0), cuts with type 8 if
 * enabled, and closes; Init and the display setup methods do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 有安afw秤
    /// </summary>
    public class EvmetorUAN : EvmetorBalanceBase
    {

        #region UANDLL
        /// <summary>
        /// These imports have the same signatures as the other scale's but are bound to a different
        /// DLL name, so each class loads its own library.
        /// </summary>
        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int OpenPrinter_stdcall(); //打开连接的打印机名称为"打印机"

        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int ClosePrinterEx_stdcall(); //关闭打印机

        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int PrintText_stdcall(StringBuilder str, int FontSize); //打印文字 //设置字体功能必须在PrintText_stdcall之前

        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int PrintTextByPaperWidth_stdcall(StringBuilder str, int FontSize, int PaperWidth);//打印文字 //设置字体功能必须在PrintText_stdcall之前

        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int BeginPrint_stdcall();//打印完成  将上述可打印一张完整的小票

        /// <summary>
        /// Print passes 0 to finish the queued receipt and 8 to cut when cutting is enabled.
        /// </summary>
        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int BeginPrint_stdcall(int printType);//小票结束和切纸命令_0_1_2_3 切纸

        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int read_baseinfo_stdcall(StringBuilder a); //读取电子秤基本信息

        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int send_zero_stdcall(); //清零

        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int send_tare_stdcall(StringBuilder a); //清皮重，并另写一个皮重

        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int send_pre_tare_stdcall(StringBuilder a); //清皮重，并用皮重表里的第一个皮重覆盖该皮重输出

        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int set_tare_bykey_stdcall(StringBuilder str); //保存当前重量为皮重

        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int clear_tare_stdcall(StringBuilder str); //清皮

        /// <summary>
        /// The caller supplies a byte buffer that the DLL fills; GetPCScaleWeight uses 32 bytes.
        /// </summary>
        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int read_standard_stdcall(Byte[] str);

        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int OpenCashDrawerEx_stdcall(); //打开钱箱

        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int ShowOrHideForm_stdcall(int State); //客显显示或隐藏

        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int ShowProduct_stdcall(StringBuilder plu_name, int unit_price, int price_type, int count, StringBuilder unit, int roundtype); //小票动画

        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int ShowDisplayText_stdcall(int x_pos, int y_pos, int font_size, StringBuilder text); //显示自定义内容

        [DllImport("pos_ad_dll_UAN.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int ShowBalance_stdcall(int total_price, int charge, int change); //结算动画 -- 参数X100

        #endregion
        public EvmetorUAN()
        {
            this.ArgumentVisible = false;
        }

        public override string GetName()
        {
            return "有安PC秤";
        }

        /// <summary>
        /// Reads the scale once: codes 240, -1 and -2 decode status bits from byte 0, but only 240
        /// parses weights; any other code puts a failure message in _msg and leaves _isSuecess
        /// unset.
        /// </summary>
        public override EVMETORWeightData GetPCScaleWeight()
        {
            EVMETORWeightData weightData = new EVMETORWeightData();
            int res = 0;
            byte[] statuswtr = new byte[32];
            res = read_standard_stdcall(statuswtr);
            if (res == 240 || res == -1 || res == -2)
            {
                // Bit 0 sets _isWD, bit 1 sets _isLW and bit 2 sets _isPZ, so a status byte of
                // 0x03 sets the first two and clears _isPZ.
                byte b = statuswtr[0];
                if ((b & 0x1) == 0x1)
                {
                    weightData._isWD = true;
                }
                else
                {
                    weightData._isWD = false;
                }

                if ((b & 0x2) == 0x2)
                {
                    weightData._isLW = true;
                }
                else
                {
                    weightData._isLW = false;
                }

                if ((b & 0x4) == 0x4)
                {
                    weightData._isPZ = true;
                }
                else
                {
                    weightData._isPZ = false;
                }

                // Decoded with the system ANSI code page. Net comes from characters 0–6 and tare
                // from characters 9–15, and each becomes zero when it does not parse; a tare field
                // of "  0.100" gives 0.100.
                string str = Encoding.Default.GetString(statuswtr, 1, statuswtr.Length - 1);

                if (res == 240)
                {
                    Decimal tmp = 0;
                    if (Decimal.TryParse(str.Substring(0, 7), out tmp))
                    {
                        weightData._net = tmp;
                    }
                    else
                    {
                        weightData._net = 0.000M;
                    }

                    if (Decimal.TryParse(str.Substring(9, 7), out tmp))
                    {
                        weightData._trae = tmp;
                    }
                    else
                    {
                        weightData._trae = 0.000M;
                    }
                }
                else
                {
                    // -1 flags under load and -2 over load; both zero the weights and still count
                    // as a successful read.
                    if (res == -1)
                    {
                        weightData._isUnderLoad = true;
                    }
                    else
                    {
                        weightData._isOverLoad = true;
                    }

                    weightData._net = 0.000M;
                    weightData._trae = 0.000M;
                }

                weightData._isSuecess = true;
            }
            else
            {
                weightData._msg = "读取数据失败！";
                weightData._net = 0M;
            }
            // _trae is not set on the failure path, so _traeStr shows the value the object was
            // created with.
            weightData._netStr = weightData._net.ToString();
            weightData._traeStr = weightData._trae.ToString();
            return weightData;
        }

        public override int SetZero()
        {
            // Returns 0 when the DLL reports 240 and 1 otherwise; SetTare and ClearTare below use
            // the same mapping.
            int res = send_zero_stdcall();
            if (res != 240)
            {
                return 1;
            }
            return 0;
        }

        public override int SetTare()
        {
            // A buffer with capacity 20 is lent to the DLL, and whatever it writes back is not
            // read.
            StringBuilder str = new StringBuilder(20);

            int res = set_tare_bykey_stdcall(str);
            if (res != 240)
            {
                return 1;
            }
            return 0;
        }

        public override int ClearTare()
        {
            StringBuilder str = new StringBuilder(20);
            int res = clear_tare_stdcall(str);
            if (res != 240)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Opens the printer, queues text, commits with BeginPrint(0), cuts with type 8 if enabled,
        /// and closes; this class prints no header or footer images and writes no print log.
        /// </summary>
        public override void Print(System.Collections.Generic.List<EVMETORPrintString> listPrt)
        {
            OpenPrinter_stdcall();

            foreach (EVMETORPrintString item in listPrt)
            {
                // Any item that contains a line break is replaced by three spaces and \n, so the
                // rest of that item's text is not sent. This check runs before IsBigSize, so a
                // big-size item with a break also becomes that blank line at size 24.
                if (item.PrtSrt.Contains("\r\n")||item.PrtSrt.Contains("\n"))
                {
                    PrintText_stdcall(new StringBuilder("   \n"), 24);
                }
                else if (item.IsBigSize)
                {
                    PrintText_stdcall(new StringBuilder(item.PrtSrt), 36);
                }
                else
                {
                    PrintText_stdcall(new StringBuilder(item.PrtSrt), 24);
                }
            }

            // Commits all queued lines; the cut request is sent only after this.
            BeginPrint_stdcall(0);

            if (EvmetorBalanceFatory.IsCutPage)
            {
                BeginPrint_stdcall(8);
            }
            ClosePrinterEx_stdcall();
        }

        public override void CutPage()
        {
        }

        public override void OpenCashBox()
        {
            OpenCashDrawerEx_stdcall();
        }

        public override void Init()
        {
        }

        public override void InitCustDisplay()
        {
            
        }

        public override void ClearCustDisplay()
        {
        }

        /// <summary>
        /// Does nothing when custDisplayData is null; CalcAmount and unlisted display types send
        /// nothing.
        /// </summary>
        public override void CustDisplayStr(DisplayType displayType, EVMETORCustDisplyData custDisplayData)
        {
            if (custDisplayData != null)
            {
                switch (displayType)
                {
                    case DisplayType.ShowOnePrd:
                        StringBuilder name = new StringBuilder(custDisplayData._itemName);
                        int price = 0;
                        // The price is scaled by 100 and the cast truncates it, so a price of
                        // 3.999 is sent as 399.
                        price = (int)(custDisplayData._itemPrice * 100);
                        StringBuilder unit = new StringBuilder(custDisplayData._itemUnit);
                        ShowProduct_stdcall(name, price, custDisplayData._itemType, custDisplayData._itemQty, unit, 0);
                        break;
                    case DisplayType.CalcAmount:

                        break;
                    // CalcChangeAmt and Display0 both show total, paid and change, each scaled by
                    // 100 with the same truncation, so 20.00 paid becomes 2000.
                    case DisplayType.CalcChangeAmt:
                    case DisplayType.Display0:
                        int totalPrice = 0;
                        int charge = 0;
                        int change = 0;
                        totalPrice = (int)(custDisplayData._totAmt * 100);
                        charge = (int)(custDisplayData._payAmt * 100);
                        change = (int)(custDisplayData._chgAmt * 100);
                        ShowBalance_stdcall(totalPrice, charge, change);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns an empty string for any password.
        /// </summary>
        public override string GetCardID(string passWord)
        {
            return "";
        }
    }
}
