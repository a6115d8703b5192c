namespace EVMETOR.Renbenor.Device.Printer.LabelPrinter
{
    using System.Runtime.InteropServices;
    using System.Text;
    /// <summary>
    /// Base for label printer drivers: P/Invoke declarations for three vendor libraries plus the
    /// current setting. Each library keeps its own port state, so open and close calls must be
    /// paired per library.
    /// </summary>
    public abstract class LabelPrinter
    {
        #region 路络贸易
        /// <summary>
        /// 初始化串口
        /// </summary>
        /// <param name="comname">COMx(x: COM口的号)</param>
        /// <param name="baudrate">波特率</param>

        [DllImport("bpladll.dll", EntryPoint = "BPLA_OpenCom")]
        protected static extern int BPLA_OpenCom(string comname, int baudrate, int handshake);

        /// <summary>
        /// 初始化串口
        /// </summary>
        /// <param name="comname">COMx(x: COM口的号)</param>
        /// <param name="baudrate">波特率</param>
        /// <param name="timeout">超时设置</param> 
        [DllImport("bpladll.dll", EntryPoint = "BPLA_OpenComEx")]
        protected static extern int BPLA_OpenComEx(string comname, int baudrate, int handshake, int timeout);

        /// <summary>
        /// 停止串口通信，关闭串口
        /// </summary>
        [DllImport("bpladll.dll", EntryPoint = "BPLA_CloseCom")]
        protected static extern int BPLA_CloseCom();

        /// <summary>
        /// 打印输出Windows字库中TrueType字符串
        /// </summary>
        /// <param name="text">字符串</param>
        /// <param name="startx">命令参考点所在点阵坐标系的横坐标</param>
        /// <param name="starty">命令参考点所在点阵坐标系的纵坐标</param>
        /// <param name="fontname">字体名</param>
        /// <param name="fontheight">字体点大小</param>
        [DllImport("bpladll.dll", EntryPoint = "BPLA_PrintTruetype")]
        protected static extern int BPLA_PrintTruetype(string text, int startx, int starty, string fontname, int fontheight, int fontwidth);

        /// <summary>
        /// 设置打印初始参数
        /// </summary>
        /// <param name="outmode">输出模式</param>
        /// <param name="papermode">排纸模式</param>
        /// <param name="printmode">打印模式</param>
        [DllImport("bpladll.dll", EntryPoint = "BPLA_Set")]
        protected static extern int BPLA_Set(int outmode, int papermode, int printmode);

        /// <summary>
        /// 设置切纸模式
        /// </summary>
        /// <param name="position">切纸位置</param>
        [DllImport("bpladll.dll", EntryPoint = "BPLA_SetEnd")]
        protected static extern int BPLA_SetEnd(int position);

        /// <summary>
        /// 建立打印区域
        /// </summary>
        /// <param name="unitmode">指定参数单位，可以是毫米模式或英寸模式</param>
        /// <param name="printwidth">指定纸带打印宽度</param>
        /// <param name="column">打印列数</param>
        /// <param name="row">打印行数</param>
        /// <param name="darkness">指定打印浓度</param>
        /// <param name="speedprint">指定快速打印时的进纸速度</param>
        /// <param name="speedfor">指定前进进纸速度</param>
        /// <param name="speedbac">指定后退进纸速度</param>
        [DllImport("bpladll.dll", EntryPoint = "BPLA_StartArea")]
        protected static extern int BPLA_StartArea(int unitmode, int printwidth, int column, int row, int darkness, int speedprint, int speedfor, int speedbac);

        /// <summary>
        /// 发送打印命令
        /// </summary>
        /// <param name="pieces">创建打印标签的数量</param>
        /// <param name="samepieces">打印重复标签的数量</param>
        /// <param name="outunit">切纸命令</param>
        [DllImport("bpladll.dll", EntryPoint = "BPLA_Print")]
        protected static extern int BPLA_Print(int pieces, int samepieces, int outunit);

        /// <summary>
        /// 打印输出字符串
        /// </summary>
        /// <param name="text">打印的字符串</param>
        [DllImport("bpladll.dll", EntryPoint = "BPLA_PrintText")]
        protected static extern int BPLA_PrintText(
            [MarshalAs(UnmanagedType.LPStr)]string text,
            int startx,
            int starty,
            int rotate,
            int fonttype,
            int pointwidth,
            int pointheight,
            [MarshalAs(UnmanagedType.LPStr)]string addvalue,
            int space,
            int bitmode);

        /// <summary>
        /// 打印输出条形码
        /// </summary>
        /// <param name="codedata">打印的条形码内容</param>
        [DllImport("bpladll.dll", EntryPoint = "BPLA_PrintBarcode")]
        protected static extern int BPLA_PrintBarcode(
            [MarshalAs(UnmanagedType.LPStr)]string codedata,
            int startx,
            int starty,
            int rotate,
            int bartype,
            int height,
            int number,
            int numberbase,
            [MarshalAs(UnmanagedType.LPStr)]string addvalue);

        /// <summary>
        /// 使用打印机驱动后端
        /// </summary>
        [DllImport("bpladll.dll", EntryPoint = "BPLA_OpenPrinterDriver")]
        protected static extern int BPLA_OpenPrinterDriver([MarshalAs(UnmanagedType.LPStr)]string DriverName);

        /// <summary>
        /// Releases the driver backend opened by BPLA_OpenPrinterDriver.
        /// </summary>
        [DllImport("bpladll.dll", EntryPoint = "BPLA_ClosePrinterDriver")]
        protected static extern int BPLA_ClosePrinterDriver();

        /// <summary>
        /// 打印输出创建
        /// </summary>

        [DllImport("bpladll.dll", EntryPoint = "BPLA_StartDoc")]
        protected static extern int BPLA_StartDoc();

        /// <summary>
        /// 退出打印状态
        /// </summary>
        [DllImport("bpladll.dll", EntryPoint = "BPLA_EndDoc")]
        protected static extern int BPLA_EndDoc();

        /// <summary>
        /// 前进和退出纸张
        /// </summary>
        /// <param name="distance">要前进或退出的距离，单位为点</param>
        /// <param name="delaytime">暂停时间，暂以延时10ms为单位</param>
        [DllImport("bpladll.dll", EntryPoint = "BPLA_ForBack")]
        protected static extern int BPLA_ForBack(int distance, int delaytime);

        /// <summary>
        /// 设定打印纸张长度
        /// </summary>
        /// <param name="continuelength">连续纸长度，单位为点</param>.
        /// <param name="labellength">标签纸长度，单位为点</param>
        [DllImport("BPLADLL.dll", EntryPoint = "BPLA_SetPaperLength")]
        protected static extern int BPLA_SetPaperLength(int continuelength, int labellength);

        /// <summary>
        /// 初始化并行端口设备
        /// </summary>
        /// <param name="address">LPT1:378h LPT2:278h LPT3:3BCh</param>
        /// <param name="busySleep">等待时间，-1常量</param>
        [DllImport("BPLADLL.dll", EntryPoint = "BPLA_OpenLpt")]
        protected static extern int BPLA_OpenLpt(int address, int busySleep);

        /// <summary>
        /// 关闭并行端口，释放资源
        /// </summary>
        [DllImport("BPLADLL.dll", EntryPoint = "BPLA_CloseLpt")]
        protected static extern int BPLA_CloseLpt();
        #endregion

        #region 恒美标签
        /// <summary>
        /// 创建恒美标签打印API
        /// </summary>
        [DllImport("WINPPLA.dll", EntryPoint = "A_CreatePrn")]
        protected static extern long A_CreatePrn(int selection, string filename);

        /// <summary>
        /// 关闭恒美标签打印API
        /// </summary>
        [DllImport("WINPPLA.dll", EntryPoint = "A_ClosePrn")]
        protected static extern long A_ClosePrn();

        /// <summary>
        /// 输出文本
        /// </summary>
        [DllImport("WINPPLA.dll", EntryPoint = "A_Prn_Text")]
        protected static extern long A_Prn_Text(
                                           int startx,
                                           int starty,
                                           int ori,
                                           int font,
                                           int ztype,
                                           int hor_factor,
                                           int ver_factor,
                                           int mode,
                                           int numeric,
                                           string sdata);

        /// <summary>
        /// 输出汉字文本
        /// </summary>
        [DllImport("WINPPLA.dll", EntryPoint = "A_Prn_Text_Chinese")]
        protected static extern long A_Prn_Text_Chinese(
           int startx,
           int starty,
           int fonttype,
           string id_name,
           string data,
           long mem_mode);

        /// <summary>
        /// 设置打印深度
        /// </summary>
        [DllImport("WINPPLA.dll", EntryPoint = "A_Set_Darkness")]
        protected static extern long A_Set_Darkness(int heat);


        /// <summary>
        /// 输出到打印机
        /// </summary>
        /// <param name="copies">标签份数</param>
        /// <param name="amount">打印份数</param>
        [DllImport("WINPPLA.dll", EntryPoint = "A_Print_Out")]
        protected static extern long A_Print_Out(int outwidth, int outheight, int copies, int amount);

        /// <summary>
        /// 输出True Type字体
        /// </summary>
        [DllImport("WINPPLA.dll", EntryPoint = "A_Prn_Text_TrueType")]
        protected static extern long A_Prn_Text_TrueType(int startx,
                                                         int starty,
                                                         int FSize,
                                                         string FType,
                                                         int Fspin,
                                                         int FWeight,
                                                         int FItalic,
                                                         int FUnline,
                                                         int FStrikeOut,
                                                         string id_name,
                                                         string data,
                                                         int mem_mode);

        /// <summary>
        /// 设置输出打印缓冲区的图片雾化闪烁相关参数
        /// </summary>
        [DllImport("WINPPLA.dll", EntryPoint = "A_Set_ProcessDlg")]
        protected static extern long A_Set_ProcessDlg(int nShow);

        /// <summary>
        /// 设置切纸位置
        /// </summary>
        [DllImport("WINPPLA.dll", EntryPoint = "A_Set_Cutting")]
        protected static extern long A_Set_Cutting(int cutting);

        /// <summary>
        /// 系统设置
        /// </summary>
        [DllImport("WINPPLA.dll", EntryPoint = "A_Set_Syssetting")]
        protected static extern long A_Set_Syssetting(int transfer, int cut_peel, int length, int zero, int pause);


        /// <summary>
        /// 设置输出打印后的标纸回位
        /// </summary>
        [DllImport("WINPPLA.dll", EntryPoint = "A_Set_Backfeed")]
        protected static extern long A_Set_Backfeed(int back);

        /// <summary>
        /// 创建USB口
        /// </summary>
        [DllImport("WINPPLA.dll", EntryPoint = "A_CreateUSBPort")]
        protected static extern int A_CreateUSBPort(int nPort);

        /// <summary>
        /// 获取USB返回缓冲区大小
        /// </summary>
        [DllImport("WINPPLA.dll", EntryPoint = "A_GetUSBBufferLen")]
        protected static extern int A_GetUSBBufferLen();

        /// <summary>
        /// 枚举USB口
        /// </summary>
        [DllImport("WINPPLA.dll", EntryPoint = "A_EnumUSB")]
        protected static extern int A_EnumUSB(StringBuilder buf);

        /// <summary>
        /// 设置感应器模式
        /// </summary>
        [DllImport("WINPPLA.dll", EntryPoint = "A_Set_Sensor_Mode")]
        protected static extern int A_Set_Sensor_Mode(char chrType, int continuous);
        #endregion

        #region 济南得实
        #region Port Function

        /// <summary>
        ///  The openport method opens the port for printing. The parameter of openport method setting up an appropriate driver's name according to real situations.
        /// </summary>
        /// <param name="printername">Where Windows installs the printer’s driver. Such as \\\\term1\\TSC 244.</param>
        /// <remarks>http://www.piframe.no/images/stories/tsc_library.pdf</remarks>
        [DllImport("TSCLIB.dll", EntryPoint = "openport")]
        public static extern int openport(string printername);

        /// <summary>
        ///  The closeport method closes the port opened by openport function. If the port has been closed, the closeport method will be ignored and exit.
        /// </summary>
        /// <remarks>http://www.piframe.no/images/stories/tsc_library.pdf</remarks>
        [DllImport("TSCLIB.dll", EntryPoint = "closeport")]
        public static extern int closeport();

        /// <summary>
        ///  The sendcommand method is used to send the printer commands during printing process. 
        /// </summary>
        /// <param name="printercommand">Printer commands</param>
        /// <remarks>http://www.piframe.no/images/stories/tsc_library.pdf</remarks>
        [DllImport("TSCLIB.dll", EntryPoint = "sendcommand")]
        public static extern int sendcommand(string printercommand);

        /// <summary>
        /// The setup method sets up the attributes related to print label. But these attributes will not work if they are set up in the printer commands by sendcommand function. 
        /// </summary>
        /// <param name="labelWidth">The width of the label paper.</param>
        /// <param name="labelHeight">The height of the label paper.</param>
        /// <param name="speed">Print speed.</param>
        /// <param name="density">The darkness level of the print. It is determined by the print head.</param>
        /// <param name="sensor">The sensor type. 0 indicates a continuous label and 1 implies a non-continuous label.</param>
        /// <param name="vertical">Vertical gap of the paper. It is only working when sensor = 1 with non-continuous label paper.</param>
        /// <param name="offset">Vertical offset.</param>
        /// <remarks>http://www.piframe.no/images/stories/tsc_library.pdf</remarks> 
        [DllImport("TSCLIB.dll", EntryPoint = "setup")]
        public static extern int setup(
            string labelWidth,
            string labelHeight,
            string speed,
            string density,
            string sensor,
            string vertical,
            string offset);

        /// <summary>
        /// The downloadpcx method is used to download .pcx format picture to this printer’s FLASH or DRAM.
        /// </summary>
        /// <param name="filename">FileName which the user wants to download.</param>
        /// <param name="image_name">Specifies the name of this downloaded picture.</param>
        /// <remarks>http://www.piframe.no/images/stories/tsc_library.pdf</remarks>
        [DllImport("TSCLIB.dll", EntryPoint = "downloadpcx")]
        public static extern int downloadpcx(
        string filename,
        string image_name);

        /// <summary>
        /// The barcode method is used to print 1D barcode with the lowest functionality. 
        /// </summary>
        /// <param name="x">The X-coordinate of the barcode.</param>
        /// <param name="y">The Y-coordinate of the barcode.</param>
        /// <param name="codeType">Barcode type.</param>
        /// <param name="height">Height of the barcode in dots.</param>
        /// <param name="readable">The parameter 'readable' specifies whether the barcode will be shown with text or not. 0 indicates the barcode will not be shown with text, while 1 indicates the barcode will be shown with text.	</param>
        /// <param name="rotation">Rotation.</param>
        /// <param name="narrow">Specifies narrow bar width.</param>
        /// <param name="wide">Specifies wide bar width.</param>
        /// <param name="code">Barcode content.</param>
        /// <remarks>http://www.piframe.no/images/stories/tsc_library.pdf</remarks>
        [DllImport("TSCLIB.dll", EntryPoint = "barcode")]
        public static extern int barcode(
        string x,
        string y,
        string codeType,
        string height,
        string readable,
        string rotation,
        string narrow,
        string wide,
        string code);

        /// <summary>
        ///This printer internal BITMAP font is basically a monospace font. Users may specify the FONT specification, axis definition, and text scaling to fit their application,
        /// </summary>
        /// <param name="x">Specifies the x-coordinate of the text</param>
        /// <param name="y">Specifies the y-coordinate of the text</param>
        /// <param name="fontName">Name of the font.</param>
        /// <param name="rotation">Specifies the text rotation.</param>
        /// <param name="xmul">Specifies the x-multiplication.</param>
        /// <param name="ymul">Specifies the y-multiplication.</param>
        /// <param name="text">Specifies text string in the internal bitmap font to be printed.</param>
        /// <remarks>http://www.piframe.no/images/stories/tsc_library.pdf</remarks>
        [DllImport("TSCLIB.dll", EntryPoint = "printerfont")]
        public static extern int printerfont(
        string x,
        string y,
        string fontName,
        string rotation,
        string xmul,
        string ymul,
        string text);

        /// <summary>
        /// The clearbuffer method clears the image buffer. It is recommended that clearing the printer buffer before printing a label.
        /// </summary>
        /// <remarks>http://www.piframe.no/images/stories/tsc_library.pdf</remarks>
        [DllImport("TSCLIB.dll", EntryPoint = "clearbuffer")]
        public static extern int clearbuffer();

        /// <summary>
        /// The printlabel method prints the label. The numerOfSet specifies the quantity of label to be printed. The numberOfCopy specifies the print copies.
        /// </summary>
        /// <param name="numerOfSet">The quantity of label to be printed</param>
        /// <param name="numberOfCopy">The print copies.</param>
        /// <remarks>http://www.piframe.no/images/stories/tsc_library.pdf</remarks> 
        [DllImport("TSCLIB.dll", EntryPoint = "printlabel")]
        public static extern int printlabel(string numerOfSet, string numberOfCopy);

        /// <summary>
        ///The formfeed method moves the paper from the current position to the beginning of the next label.
        /// </summary>
        /// <remarks>http://www.piframe.no/images/stories/tsc_library.pdf</remarks> 
        [DllImport("TSCLIB.dll", EntryPoint = "formfeed")]
        public static extern int formfeed();

        /// <summary>
        ///The nobackfeed method enables the backward feed function.
        /// </summary>
        /// <remarks>http://www.piframe.no/images/stories/tsc_library.pdf</remarks> 
        [DllImport("TSCLIB.dll", EntryPoint = "nobackfeed")]
        public static extern int nobackfeed();

        /// <summary>
        /// Designed to print TrueType font in Windows.
        /// </summary>
        /// <param name="x">x-coordinate of the text.</param>
        /// <param name="y">y-coordinate of the text.</param>
        /// <param name="fontheight">Specifies the height of the TrueType font.</param>
        /// <param name="rotation">Specifies the text rotation.</param>
        /// <param name="szFaceName">Specifies the face name of the TrueType font.</param>
        /// <param name="content">Specifies the characters that will be printed.</param>
        [DllImport("TSCLIB.dll", EntryPoint = "windowsfont")]
        public static extern int windowsfont(
        int x,
        int y,
        int fontheight,
        int rotation,
        int fontstyle,
        int fontunderline,
        string szFaceName,
        string content);

        /// <summary>
        ///Shows Dynamic Link Library information.
        /// </summary>
        [DllImport("TSCLIB.dll", EntryPoint = "about")]
        public static extern int about();
        #endregion
        #endregion

        /// <summary>
        /// 当前连接的打印机设置
        /// </summary>
        public LabelPrinterSetting PrinterSetting { get; protected set; }

        //批量打印标签时，是否中断
        public bool IsBreak = false;

        /// <summary>
        /// The setting is kept as given; derived printers read it when printing.
        /// </summary>
        protected LabelPrinter(LabelPrinterSetting setting)
        {
            PrinterSetting = setting;
        }

        /// <summary>
        /// 打印一张标签
        /// </summary>
        /// <param name="label"></param>
        public abstract void PrintLabel(LabelData label);
    }
}
