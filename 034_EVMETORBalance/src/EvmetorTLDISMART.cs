/*
 * Drives a PC scale that has its own receipt printer and customer display, through stdcall
 * functions in a native DLL, and maps them onto the EvmetorBalanceBase operations. A weight read
 * fills a 32-byte buffer: the first byte holds status bits and the bytes after it hold net and
 * tare text. The zero and tare calls turn the native code 240 into 0 and any other code into 1.
 * Print runs one open/close printer session: an optional header bitmap, the text lines, a commit,
 * then an optional footer bitmap and cut. Init separately replaces the application's copy of the
 * DLL with the copy in a fixed folder when that copy has a higher file version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace EVMETOR.Balance
{
    /// <summary>
    /// Every operation forwards to static P/Invoke functions, so this class keeps no fields of its
    /// own and all instances share the one loaded DLL.
    /// </summary>
    class EvmetorTLDISMART : EvmetorBalanceBase
    {
        #region TLDISMARTDLL
        /// <summary>
        /// All imports use stdcall and ANSI marshaling, so each StringBuilder argument reaches the
        /// DLL as an ANSI character buffer, and its capacity limits how much the DLL can write
        /// back.
        /// </summary>
        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int OpenPrinter_stdcall();

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int ClosePrinterEx_stdcall();

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int PrintText_stdcall(StringBuilder str, int FontSize);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int PrintTextByPaperWidth_stdcall(StringBuilder str, int FontSize, int PaperWidth);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int BeginPrint_stdcall();

        /// <summary>
        /// This overload takes a type code: Print passes 0 to finish the queued receipt and 8 to
        /// cut when cutting is enabled, and PrintImage passes 7 after queuing a bitmap.
        /// </summary>
        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int BeginPrint_stdcall(int printType);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int PrintBitmapFile_stdcall(StringBuilder str, int LabelAngle);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int read_baseinfo_stdcall(StringBuilder a); //读取电子秤基本信息

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int send_zero_stdcall(); //清零

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int send_tare_stdcall(StringBuilder a); //清皮重，并另写一个皮重

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int send_pre_tare_stdcall(StringBuilder a); //清皮重，并用皮重表里的第一个皮重覆盖该皮重输出

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int set_tare_bykey_stdcall(StringBuilder str); //保存当前重量为皮重

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int clear_tare_stdcall(StringBuilder str); //清皮

        /// <summary>
        /// Takes a byte buffer that the caller allocates and the DLL fills; GetPCScaleWeight passes
        /// 32 bytes, reads status from byte 0 and reads weight text from the bytes after it.
        /// </summary>
        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int read_standard_stdcall(Byte[] str);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int OpenCashDrawerEx_stdcall();


        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int ShowOrHideForm_stdcall(int State);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int ShowProduct_stdcall(StringBuilder plu_name, int unit_price, int price_type, int count, StringBuilder unit, int roundtype);

        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int ShowDisplayText_stdcall(int x_pos, int y_pos, int font_size, StringBuilder text);

        /// <summary>
        /// Amounts are passed as whole integers; CustDisplayStr multiplies currency values by 100
        /// before it calls this.
        /// </summary>
        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int ShowBalance_stdcall(int total_price, int charge, int change);

        #endregion
        public EvmetorTLDISMART()
        {
            this.ArgumentVisible = false;
        }

        public override string GetName()
        {
            return "托利多ismartPC秤/FreshWay";
        }

        /// <summary>
        /// Reads the scale once and builds EVMETORWeightData from the buffer; status flags are
        /// decoded for codes 240, -1 and -2 alike, but weight values are parsed only for 240.
        /// </summary>
        public override EVMETORWeightData GetPCScaleWeight()
        {
            EVMETORWeightData weightData = new EVMETORWeightData();
            int res = 0;
            byte[] statuswtr = new byte[32];
            res = read_standard_stdcall(statuswtr);
            // 240 is a normal reading, -1 under load and -2 over load; any other code leaves
            // _isSuecess unset and puts a failure message in _msg.
            if (res == 240 || res == -1 || res == -2)
            {
                // Byte 0 is a bit field: bit 0 sets _isWD, bit 1 sets _isLW and bit 2 sets _isPZ,
                // so for example 0x05 sets _isWD and _isPZ and clears _isLW.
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

                // The 31 bytes after the status byte are decoded with the system ANSI code page;
                // for single-byte content this gives 31 characters, which is enough for the fixed
                // Substring calls at offsets 0 and 9, each 7 characters long.
                string str = Encoding.Default.GetString(statuswtr, 1, statuswtr.Length - 1);

                if (res == 240)
                {
                    Decimal tmp = 0;
                    // Net is characters 0–6 and tare is characters 9–15, and text that does not
                    // parse under the current culture becomes zero; for example "  1.250" gives
                    // 1.250, but a field of blanks gives 0.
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
                    // Under load and over load still count as a successful read: the matching flag
                    // is set and both weights are zero.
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
                // _trae is not assigned on this path, so _traeStr shows the value the object was
                // created with.
                weightData._msg = "读取数据失败！";
                weightData._net = 0M;
            }
            // The display strings are built from the decimals on every path, and decimal keeps its
            // scale, so a parsed 1.250 appears in _netStr as "1.250".
            weightData._netStr = weightData._net.ToString();
            weightData._traeStr = weightData._trae.ToString();
            return weightData;
        }

        public override int SetZero()
        {
            // 240 is the native success code; this override returns 0 for it and 1 for any other
            // return, and SetTare and ClearTare use the same mapping.
            int res = send_zero_stdcall();
            if (res != 240)
            {
                return 1;
            }
            return 0;
        }

        public override int SetTare()
        {
            // A buffer with capacity 20 is lent to the DLL for any text it writes back; its
            // contents are never read here.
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
        /// Builds one receipt in a single printer session: header image, text lines, a
        /// BeginPrint(0) commit, then an optional footer image with its own commit and an optional
        /// cut, and finally close.
        /// </summary>
        public override void Print(List<EVMETORPrintString> listPrt)
        {
            OpenPrinter_stdcall();
            // A header path that is missing or does not end in .bmp is skipped without printing,
            // because PrintImage is called with createBmp left false.
            if (!string.IsNullOrEmpty(EvmetorBalanceFatory.HeadBmpImgPath))
            {
                PrintImage(EvmetorBalanceFatory.HeadBmpImgPath);
            }
            StringBuilder prtLog = new StringBuilder();

            foreach (EVMETORPrintString item in listPrt)
            {
                // The log escapes CRLF as the literal text \r\n so each receipt line stays on one
                // log line; a bare \n is not escaped.
                prtLog.AppendLine(item.PrtSrt.Replace("\r\n", "\\r\\n"));
                // Branch order matters: the line-break checks run before IsBigSize, so a big-size
                // item that contains a break still prints at size 24. A lone "\r\n" or "\n"
                // becomes a space plus CRLF, and text with only bare \n has each \n widened to
                // \r\n, so "A\nB" is sent as "A\r\nB".
                if (item.PrtSrt == "\r\n" || item.PrtSrt == "\n")
                {
                    PrintText_stdcall(new StringBuilder(" \r\n"), 24);
                }
                else if (item.PrtSrt.Contains("\n") && !item.PrtSrt.Contains("\r\n"))
                {
                    PrintText_stdcall(new StringBuilder(item.PrtSrt.Replace("\n", "\r\n")), 24);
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

            Utils.GLog.WriteBalanceLog("print#:" + prtLog.ToString());

            // Commits the queued text lines; the footer image is queued after this, so it prints
            // below the text.
            BeginPrint_stdcall(0);

            if (!string.IsNullOrEmpty(EvmetorBalanceFatory.FootBmpImgPath))
            {
                PrintImage(EvmetorBalanceFatory.FootBmpImgPath);

                // Four single-space lines are queued after the footer image and committed with a
                // second BeginPrint(0), which adds blank lines below the footer before any cut.
                for (int i = 0; i < 4; i++)
                {
                    PrintText_stdcall(new StringBuilder(" "), 24);
                }
                BeginPrint_stdcall(0);
            }

            if (EvmetorBalanceFatory.IsCutPage)
            {
                // Type 8 is sent only after both commits, so the cut falls after all content.
                BeginPrint_stdcall(8);
            }
            ClosePrinterEx_stdcall();
        }

        public override void CutPage()
        {
        }

        /// <summary>
        /// Queues one bitmap inside the caller's open printer session. A path whose extension is
        /// non-empty and not .bmp (case-insensitive) is converted only when createBmp is true and
        /// skipped otherwise; a path with no extension goes through unchanged.
        /// </summary>
        private static void PrintImage(string path, bool createBmp = false)
        {
            try
            {
                string exp = Path.GetExtension(path);
                if (!string.IsNullOrEmpty(exp) && exp.ToLower() != ".bmp")
                {
                    if (createBmp)
                    {
                        using (Bitmap src = ReadImageFile(path))
                        using (Bitmap bmp = toBitmap(src))
                        {
                            // The converted image is written to a BalanceImage folder beside the
                            // executable, and that folder is created on first use.
                            string newFolder = Path.Combine(System.Windows.Forms.Application.StartupPath, "BalanceImage");
                            if (!Directory.Exists(newFolder))
                            {
                                Directory.CreateDirectory(newFolder);
                            }
                            // The file name is the current time to the millisecond plus a random
                            // number from 10 to 99, so two conversions in the same millisecond are
                            // unlikely to collide; from here on, path points at the new .bmp.
                            path = Path.Combine(newFolder, string.Format("{0}{1}.bmp", DateTime.Now.ToString("yyyyMMddHHmmssfff"), new Random().Next(10, 100)));
                            bmp.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                // A path that does not exist returns without touching the printer.
                if (!File.Exists(path))
                {
                    return;
                }

                // The image is queued and then committed with BeginPrint type 7. If an exception
                // occurs, the error is logged and the printer is closed and opened again, so Print
                // can go on printing the text.
                PrintBitmapFile_stdcall(new StringBuilder(path), 0);
                BeginPrint_stdcall(7);
            }
            catch (Exception ex)
            {
                Utils.GLog.WriteBalanceLog(string.Format("图片打印异常：\r\n{0}", ex.Message));
                ClosePrinterEx_stdcall();
                OpenPrinter_stdcall();
            }
        }

        /// <summary>
        /// The returned Bitmap belongs to the caller; PrintImage disposes it through a using block.
        /// </summary>
        private static Bitmap ReadImageFile(string path)
        {
            using (FileStream instream = System.IO.File.OpenRead(path))
            {
                int length = 0;
                length = (int)instream.Length;
                byte[] buf = new byte[length];
                instream.Read(buf, 0, length);
                instream.Position = 0;
                // The stream is rewound after Read and the image is decoded from it.
                // Copying it into a new Bitmap before Close keeps the result from depending on the
                // stream.
                using (Image img = Image.FromStream(instream))
                {
                    return new Bitmap(img);
                }
            }
        }

        /// <summary>
        /// Converts the image to 1 bit per pixel at the same size by thresholding. The source is
        /// locked as 24bpp, so each pixel is three bytes in B, G, R order; each output row starts
        /// at its stride offset and packs eight pixels per byte, most significant bit first.
        /// </summary>
        private static unsafe Bitmap toBitmap(Bitmap SrcImg)
        {
            Bitmap res = new Bitmap(SrcImg.Width, SrcImg.Height, PixelFormat.Format1bppIndexed);
            BitmapData image = new BitmapData();
            SrcImg.LockBits(new Rectangle(0, 0, SrcImg.Width, SrcImg.Height),
                ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb, image);
            BitmapData binary = new BitmapData();
            res.LockBits(new Rectangle(0, 0, SrcImg.Width, SrcImg.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format1bppIndexed, binary);

            int width = SrcImg.Width;
            int hegiht = SrcImg.Height;

            int imgoffset = image.Stride;
            int binoffset = binary.Stride;
            byte* imgPtr, binPtr, imgScan = (byte*)image.Scan0, binScan = (byte*)binary.Scan0;
            int bit;
            int pixel;
            for (int i = 0; i < hegiht; i++)
            {
                imgPtr = imgScan + i * imgoffset;
                binPtr = binScan + i * binoffset;
                bit = 7;
                pixel = 0;
                for (int j = 0; j < width; j++)
                {
                    // The weighted brightness B + 2·G + R ranges from 0 to 1020, and a pixel sets
                    // its bit when the sum reaches 512: R=200, G=100, B=50 gives 50+200+200 = 450
                    // and stays 0, while R=G=B=130 gives 520 and sets the bit.
                    if ((int)(*imgPtr) + ((int)imgPtr[1] << 1) + (int)imgPtr[2] >= 512)
                    {
                        pixel += 1 << bit;
                    }
                    // After the eighth pixel (bit 0) the byte is stored and packing starts again
                    // at bit 7 of the next byte.
                    if (bit == 0)
                    {
                        *binPtr = (byte)pixel;
                        pixel = 0;
                        bit = 7;
                        binPtr++;
                    }
                    else
                    {
                        bit--;
                    }
                    imgPtr += 3;
                }
                // Stores a partly filled last byte when the width is not a multiple of 8; for
                // example, width 10 gives one full byte, then a byte holding pixels 9 and 10 in
                // bits 7 and 6.
                if (bit != 7)
                {
                    *binPtr = (byte)pixel;
                }
            }
            // Both locks are released before the result is returned; the caller must dispose the
            // result.
            SrcImg.UnlockBits(image);
            res.UnlockBits(binary);
            return res;
        }

        public override void OpenCashBox()
        {
            OpenCashDrawerEx_stdcall();
        }

        /// <summary>
        /// Compares the file versions of the DLL in a fixed folder and of the copy beside the
        /// executable, and overwrites the local copy only when its version is lower: local 1.0.3
        /// and fixed 1.0.5 triggers a copy, while equal or newer versions leave the local file
        /// alone.
        /// </summary>
        public override void Init()
        {
            string defFile = @"C:\ismartsystem\pos_ad_dll.dll";
            if (File.Exists(defFile))
            {
                try
                {
                    FileVersionInfo defFileVer = FileVersionInfo.GetVersionInfo(defFile);
                    string curFile = Application.StartupPath + "\\pos_ad_dll.dll";
                    FileVersionInfo curFileVer = FileVersionInfo.GetVersionInfo(curFile);
                    Version defVer = new Version(defFileVer.FileVersion);
                    Version curVer = new Version(curFileVer.FileVersion);
                    if (curVer < defVer)
                    {
                        // Attributes are reset to Normal first so that a read-only local file does
                        // not block the overwrite.
                        File.SetAttributes(curFile, FileAttributes.Normal);
                        File.Copy(defFile, curFile, true);
                        Utils.GLog.WriteBalanceLog(string.Format("{0}版本的pos_ad_dll.dll已更新到{1}", curFileVer.FileVersion, defFileVer.FileVersion));
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, such as a missing local copy, a version string that Version
                    // cannot parse, or a file that is in use, is logged and leaves the local DLL
                    // as it was.
                    Utils.GLog.WriteBalanceLog(string.Format("pos_ad_dll.dll文件处理异常：\r\n{0}", ex.Message));
                }
            }
        }

        public override void InitCustDisplay()
        {
        }

        public override void ClearCustDisplay()
        {
            
        }

        /// <summary>
        /// Does nothing when custDisplayData is null; CalcAmount and unlisted display types also
        /// send nothing.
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
                        // The price is sent as an integer scaled by 100, and the cast truncates
                        // instead of rounding, so 12.345 becomes 1234; the last argument passes
                        // roundtype 0.
                        price = (int)(custDisplayData._itemPrice * 100);
                        StringBuilder unit = new StringBuilder(custDisplayData._itemUnit);
                        ShowProduct_stdcall(name, price, custDisplayData._itemType, custDisplayData._itemQty, unit, 0);
                        break;
                    case DisplayType.CalcAmount:

                        break;
                    // CalcChangeAmt and Display0 share the balance display: total, paid and change
                    // are each scaled by 100 with the same truncation.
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
