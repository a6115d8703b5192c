using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Util.Barcode;
using SIPinYinHelper = EVMETOR.Client.Common.ChinesePinYinHelper;

namespace EVMETOR.FOOD.Device.Printer.LabelPrinter
{
    /// <summary>
    /// Base class for the label printers. CreateInstance finds a subclass by name in this
    /// namespace, so each subclass must be named "&lt;model&gt;Printer" and have a constructor
    /// taking (LabelPrinterSetting, LabelData).
    /// </summary>
    public abstract class LabelPrinter
    {
        /// <summary>
        /// Each native function is bound to its DLL on first call. A missing DLL raises
        /// DllNotFoundException at that call, not at startup.
        /// </summary>
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_OpenCom(
            String comname,
            int baudrate,
            int handshake);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_OpenComEx(
            String comname,
            int baudrate,
            int handshake,
            long timeout);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_CloseCom();
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_PrintTruetype(
            String text,
            int startx,
            int starty,
            String fontname,
            int fontheight,
            int fontwidth);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_Set(
            int outmode,
            int papermode,
            int printmode);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_SetEnd(
            int position);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_StartArea(
            int unitmode,
            int printwidth,
            int column,
            int row,
            int darkness,
            int speedprint,
            int speedfor,
            int speedbac);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_Print(
            int pieces,
            int samepieces,
            int outunit);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_PrintText(
            String text,
            int startx,
            int starty,
            int rotate,
            int fonttype,
            int pointwidth,
            int pointheight,
            String addvalue,
            int space,
            int bitmode);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_PrintBarcode(
            String codedata,
            int startx,
            int starty,
            int rotate,
            int bartype,
            int height,
            int number,
            int numberbase,
            String addvalue);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_OpenPrinterDriver(String DriverName);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_ClosePrinterDriver();
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_StartDoc();
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_EndDoc();

        [DllImport("bpladll.dll")]
        protected static extern int BPLA_ForBack(int distance, int delaytime);

        /// <summary>
        /// Windows file names ignore case, so "BPLADLL.dll" loads the same library as
        /// "bpladll.dll".
        /// </summary>
        [DllImport("BPLADLL.dll", EntryPoint = "BPLA_SetPaperLength")]
        protected static extern int BPLA_SetPaperLength(int continuelength, int labellength);


        [DllImport("BPLADLL.dll", EntryPoint = "BPLA_OpenLpt")]
        protected static extern int BPLA_OpenLpt(int address, int busySleep);
        [DllImport("BPLADLL.dll", EntryPoint = "BPLA_CloseLpt")]
        protected static extern int BPLA_CloseLpt();

        [DllImport("WINPPLA.dll")]
        protected extern static long A_CreatePrn(Int64 selection, string filename);
        [DllImport("WINPPLA.dll")]
        protected extern static long A_ClosePrn();
        [DllImport("WINPPLA.dll")]
        protected extern static long A_Prn_Text(int startx, int starty, int ori, int font, int ztype, int hor_factor, int ver_factor, int mode, int numeric, string sdata);
        [DllImport("WINPPLA.dll")]
        protected extern static long A_Prn_Text_Chinese(Int32 startx, Int32 starty, Int32 fonttype, string id_name, string data, Int64 mem_mode);
        [DllImport("WINPPLA.dll")]
        protected extern static long A_Set_Darkness(Int32 heat);
        [DllImport("WINPPLA.dll")]
        protected extern static long A_Print_Out(Int32 outwidth, Int32 outheight, Int32 copies, Int32 amount);
        [DllImport("WINPPLA.dll")]
        protected extern static long A_Prn_Text_TrueType(Int32 startx, Int32 starty, Int32 FSize, string FType, Int32 Fspin, Int32 FWeight, Int32 FItalic, Int32 FUnline, Int32 FStrikeOut,
            string id_name, string data, Int32 mem_mode);
        [DllImport("WINPPLA.dll")]
        protected extern static long A_Set_ProcessDlg(Int32 nShow);
        [DllImport("WINPPLA.dll")]
        protected extern static long A_Set_Cutting(Int32 cutting);
        [DllImport("WINPPLA.dll")]
        protected extern static long A_Set_Syssetting(Int32 transfer, Int32 cut_peel, Int32 length, Int32 zero, Int32 pause);
        [DllImport("WINPPLA.dll")]
        protected extern static long A_Set_Backfeed(Int32 back);
        [DllImport("WINPPLA.dll")]
        protected extern static int A_CreateUSBPort(Int32 nPort);
        [DllImport("WINPPLA.dll")]
        protected extern static int A_GetUSBBufferLen();
        [DllImport("WINPPLA.dll")]
        protected extern static int A_EnumUSB(System.Text.StringBuilder buf);
        [DllImport("WINPPLA.dll")]
        protected extern static int A_Set_Sensor_Mode(Char chrType, Int32 continuous);
        /// <summary>
        /// CreateInstance uses this TSCLIB call to probe the configured printer name, whatever the
        /// model.
        /// </summary>
        [DllImport("TSCLIB.dll", EntryPoint = "openport", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern int openport(string printername);


        [DllImport("TSCLIB.dll", EntryPoint = "closeport", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern int closeport();

        [DllImport("TSCLIB.dll", EntryPoint = "sendcommand", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern int sendcommand(string printercommand);

        //"60", "30", "4", "6", "0", "2", "0" 

        [DllImport("TSCLIB.dll", EntryPoint = "setup", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern int setup(string labelWidth, string labelHeight, string speed, string density,
            string sensor, string vertical, string offset);


        [DllImport("TSCLIB.dll", EntryPoint = "downloadpcx", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern int downloadpcx(string filename, string image_name);


        //x
        //y
        //codeType "128"
        //height "100"
        //readable "1"
        //rotation "0"
        //narrow "2"
        //wide "2"
        //code "sddsdfsdfsdfsdfss"
        [DllImport("TSCLIB.dll", EntryPoint = "barcode", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern int barcode(string x, string y, string codeType, string height, string readable, string rotation, string narrow, string wide, string code);

        //x "360"
        //y "350"
        //fontName "3"
        //rotation "270"
        //xmul "1"
        //ymul "2"
        //text "Printer Font"
        [DllImport("TSCLIB.dll", EntryPoint = "printerfont", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern int printerfont(string x, string y, string fontName, string rotation, string xmul, string ymul, string text);

        [DllImport("TSCLIB.dll", EntryPoint = "clearbuffer", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern int clearbuffer();

        [DllImport("TSCLIB.dll", EntryPoint = "printlabel", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern int printlabel(string numerOfSet, string numberOfCopy);


        [DllImport("TSCLIB.dll", EntryPoint = "formfeed", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern int formfeed();

        [DllImport("TSCLIB.dll", EntryPoint = "nobackfeed", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern int nobackfeed();

        [DllImport("TSCLIB.dll", EntryPoint = "windowsfont", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern int windowsfont(
            int x, int y,
            int fontheight, int rotation,
            int fontstyle, int fontunderline,
            string szFaceName, string content);


        [DllImport("TSCLIB.dll", EntryPoint = "about", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern int about();


        public abstract void PrintLabel();

        /// <summary>
        /// Shows a message and returns null on every handled failure, so callers must check for
        /// null. A settings value that is not a number throws instead.
        /// </summary>
        public static LabelPrinter CreateInstance()
        {
            // The settings file is read from the folder the executable started from.
            String iniFilePath = System.Windows.Forms.Application.StartupPath + "\\zmbal3.ini";

            // The name defaults to empty and is not checked here. The openport probe below decides
            // whether it is usable.
            String printerName = SIIniFile.GetLocalSysParam("device", "label_printer_name", "", iniFilePath);
            String model = SIIniFile.GetLocalSysParam("device", "label_printer_model", "NONE", iniFilePath);
            String port = SIIniFile.GetLocalSysParam("device", "label_printer_port", "NONE", iniFilePath);

            // The comparison is case-sensitive, so only the exact default "NONE" counts as unset.
            if (model.Equals("NONE") || port.Equals("NONE"))
            {
                MsgBox.Show("请先设置标签打印机参数！");
                return null;
            } // end if


            // Convert.ToInt32 throws FormatException on a non-numeric entry, and nothing here
            // catches it. The defaults are width 60, height 37, row 20, code height 96, x 40.
            int labelWidth = Convert.ToInt32(SIIniFile.GetLocalSysParam("device", "label_print_width", "60", iniFilePath));
            int labelHeight = Convert.ToInt32(SIIniFile.GetLocalSysParam("device", "label_print_height", "37", iniFilePath));
            int rowHeight = Convert.ToInt32(SIIniFile.GetLocalSysParam("device", "label_print_rowheight", "20", iniFilePath));
            int codeHeight = Convert.ToInt32(SIIniFile.GetLocalSysParam("device", "label_print_codeheight", "96", iniFilePath));
            int posSetX = Convert.ToInt32(SIIniFile.GetLocalSysParam("device", "label_print_xPosition", "40", iniFilePath));
            String upperCaseModel = SIPinYinHelper.ChineseCap(model);
            // Insert throws ArgumentOutOfRangeException if the ChineseCap result is shorter than 2
            // characters. For example, "LX203DT" becomes "LX_203DT".
            upperCaseModel = upperCaseModel.Insert(2, "_");

            // Hyphens become underscores so the model forms a valid class name. For example,
            // "LX_203DT" gives "EVMETOR.FOOD.Device.Printer.LabelPrinter.LX_203DTPrinter".
            String className = typeof(LabelPrinter).Namespace + "." + upperCaseModel.Replace("-", "_") + "Printer";
            // The lookup ignores case, searches only this assembly and returns null rather than
            // throwing.
            Type type = typeof(LabelPrinter).Assembly.GetType(className, false, true);
            if (type == null)
            {
                MsgBox.Show("标签打印机参数不正确！");
                return null;
            } // end if

            LabelPrinterSetting setting = new LabelPrinterSetting
            {
                PrinterName = printerName,
                CommunicationPort = port,
                LabelHeight = labelHeight,
                LabelWidth = labelWidth,
                Model = model,
                RowHeight = rowHeight,
                CodeHeight = codeHeight,
                PositionX = posSetX
            };

            LabelData data = new LabelData();
            // Throws MissingMethodException if the found type lacks a (setting, data) constructor.
            // "as" gives null if the type does not derive from LabelPrinter.
            LabelPrinter printer = Activator.CreateInstance(type, new object[] { setting, data }) as LabelPrinter;
            if (printer == null)
            {
                MsgBox.Show("不支持的标签打印机型号:" + model);
                return null;
            } // end if
            // A return of 1 means the port opened. On failure the port is not closed here.
            int ls_return = openport(printerName);
            if (1 != ls_return)
            {
                MsgBox.Show("打印机驱动名称不存在！");
                return null;
            } // end  if
            // Closed at once so the returned printer does not hold the port open.
            closeport();

            return printer;
        } // end Instance


        /// <summary>
        /// Only the constructor or a subclass can replace the settings object. Its properties stay
        /// writable.
        /// </summary>
        public LabelPrinterSetting PrinterSetting { get; protected set; }
        public LabelData Data { get; set; }

        protected LabelPrinter(LabelPrinterSetting setting, LabelData data)
        {
            PrinterSetting = setting;
            Data = data;
        }

        /// <summary>
        /// 生成条码image
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        protected Image GenerateBarcodeImage(String code)
        {
            // Always Code 128, whatever the printer model.
            Image img = Barcode.DoEncode(BarcodeFormat.CODE_128, code);

            return img;
        }

        /// <summary>
        /// Does nothing by default. Subclasses that support this print override it.
        /// </summary>
        public virtual void PrepackegePrint()
        {
            
        }

        /// <summary>
        /// Does nothing by default, like PrepackegePrint.
        /// </summary>
        public virtual void FreshItemPrint()
        {

        }

        public Print PrintDelegate { get; set; }
    }

    /// <summary>
    /// The class name matches what CreateInstance builds for model "LX203DT". PrintLabel prints
    /// nothing.
    /// </summary>
    public class LX_203DTPrinter : LabelPrinter
    {
        private long ll_back_paper = 280L;		//后退进纸的纸张长度

        public LX_203DTPrinter(LabelPrinterSetting setting, LabelData data) : base(setting, data)
        {
        }

        public override void PrintLabel()
        {
        }
    }

}
