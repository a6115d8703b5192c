using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using EVMETOR.Hardware.Printer;
using System.Windows.Forms;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// Base class for each printer model. It holds the settings and the IsBreak flag, and declares
    /// the native calls of three driver libraries for the subclasses.
    /// </summary>
    public abstract class LabelPrinter
    {
        /// <summary>
        /// 标签打印机对象
        /// </summary>
        public LabelPrinterSetting PrinterSetting { get; protected set; }

        /// <summary>
        /// This public flag is set by a subclass when the printer cannot be opened, so the caller
        /// can stop further labels.
        /// </summary>
        public bool IsBreak = false;

        #region DLL entry
        /// <summary>
        /// 串口
        /// </summary>
        /// <param name="comname">串口名称</param>
        /// <param name="baudrate">波特率，标准波特率为值为9600，19200，38400，57600，115200，其他波特率值请勿使用</param>
        /// <param name="handshake">握手协议，值为1，选择标准，0，ORIGIN</param>
        /// <returns>
        /// 返回值为0，打开串口失败
        /// 其他，串口设备句柄，为非0
        /// </returns>
        [DllImport(@"Libraries\bpladll.dll")]
        protected static extern int BPLA_OpenCom(string comname, int baudrate, int handshake);

        /// <summary>
        /// 串口，可设置超时时间
        /// </summary>
        /// <param name="comname">串口名称</param>
        /// <param name="baudrate">波特率，标准波特率为值为9600，19200，38400，57600，115200，其他波特率值请勿使用</param>
        /// <param name="handshake">握手协议，值为1，选择标准，0，ORIGIN</param>
        /// <param name="timeout">发送数据超时时间，如果不是必须，可设置为0，使用系统默认值</param>
        /// <returns>
        /// 返回值为0，打开串口失败
        /// 其他，串口设备句柄，为非0
        /// </returns>
        [DllImport(@"Libraries\bpladll.dll")]
        protected static extern int BPLA_OpenComEx(string comname, int baudrate, int handshake, Int64 timeout);

        /// <summary>
        /// 关闭串口，与BPLA_OpenCom、BPLA_OpenComEx对应
        /// </summary>
        /// <returns>一直正确返回1</returns>
        [DllImport(@"Libraries\bpladll.dll")]
        protected static extern int BPLA_CloseCom();

        /// <summary>
        /// 打印TrueType字体，采用非横向打印机时，旋转由打印机内部处理，使用该命令时，请先使用BPLA_Set命令设置页面大小
        /// 使用该命令可以打印答应机打印不了的英文Ｔｒｕｅｔｙｐｅ字体，且所随打印机提供的字体，正常打印时，与页面文本的大小是一样的，且可以作成一维条码
        /// 此命令比较占资源，打印耗费的时间也较多
        /// </summary>
        /// <param name="text">要打印的TrueType文本内容</param>
        /// <param name="startx">起始横坐标位置，在自动检测打印纸后BPLA_SetEnd命令时有效，如果参数不是0，其他选择无效</param>
        /// <param name="starty">起始纵坐标位置，在自动检测打印纸后BPLA_SetEnd命令时有效，如果参数不是0，其他选择无效</param>
        /// <param name="fontname">要打印的字体名称，如：宋体</param>
        /// <param name="fontheight">要打印的字体高度，单位由页面设置决定，可由BPLA_Set命令设置</param>
        /// <param name="fontwidth">要打印的字体宽度，单位由页面设置决定，可由BPLA_Set命令设置</param>
        /// <returns>总正确返回1</returns>
        [DllImport(@"Libraries\bpladll.dll")]
        protected static extern int BPLA_PrintTruetype(string text, int startx, int starty, string fontname, int fontheight, int fontwidth);

        /// <summary>
        /// 设置页面方向与类型，且一定要在BPLA_StartArea命令后设置
        /// </summary>
        /// <param name="outmode">输出方向：0－备用，1－横向输出，2－纵向输出</param>
        /// <param name="papermode">打印纸类型：0－标签纸，1－整理票纸，2－连续打印纸，3－黑标纸</param>
        /// <param name="printmode">打印方向：0－前向打印，1－后向打印，2－自动打印</param>
        /// <returns>始终返回为1</returns>
        [DllImport(@"Libraries\bpladll.dll")]
        protected static extern int BPLA_Set(int outmode, int papermode, int printmode);

        /// <summary>
        /// 自动标签纸检测坐标系统，开始区域检测Area的纸类型参数与页面设置命令Set的纸类型参数必须设置一致，否则会出现找不到或者走出足够多的纸张才确定下一纸的首端
        /// 要在BPLA_Set命令前面设置
        /// </summary>
        /// <param name="position">
        /// 位置检测类型，0－由设置的ｓｔａｒｔｘ和ｓｔａｒｔｙ作为起始位置，无需走纸找到下一纸的起始位置
        /// 1－自动检测纸张，检测成功更新到ｓｔａｒｔｘ和ｓｔａｒｔｙ，其他均无边检测
        /// 2－自动检测纸张，检测成功更新到ｓｔａｒｔｘ和ｓｔａｒｔｙ,右边检测
        /// 3－自动检测纸张，检测成功更新到ｓｔａｒｔｘ和ｓｔａｒｔｙ,左边检测
        /// 4－自动检测纸张，检测成功更新到ｓｔａｒｔｘ和ｓｔａｒｔｙ,左右边检测
        /// </param>
        /// <returns>
        /// 状态返回值，以下各值为错误代码
        /// ０－无出错
        /// －１－发送命令失败
        /// －２－走纸超过ｆｏｒｗａｒｄｄｉｓｔａｎｃｅ的长度未找到，说明纸卷可能无纸或者放置的方向不对
        /// －３-最大走超过的纸张后黑标或者缺口还没有找到，说明错误的参数设置或者放置错误或者该类型不支持
        /// </returns>
        [DllImport(@"Libraries\bpladll.dll")]
        protected static extern int BPLA_SetEnd(int position);

        /// <summary>
        /// 开始区域设置，将已存位置坐标和页面设置坐标关联起来，页面设置信息若支持Ｇｂ２３１２命令，建议使用此命令统一进行打印设置
        /// </summary>
        /// <param name="unitmode">设置的单位：0－无单位直接是点作为单位，1－毫米，2－英寸，3－厘米</param>
        /// <param name="printwidth">设置的单位长宽：当成点是其意义为像素点，成毫米标识毫米，英寸是标识英寸</param>
        /// <param name="column">打印页面的原点坐标的列数</param>
        /// <param name="row">打印页面的原点坐标的行数</param>
        /// <param name="darkness">打印本页面的灰度值：0－为最轻，1－2，3为中，4－5，6为深，7至更深，与打印质量密切相关</param>
        /// <param name="speedprint">打印速度，０的值为正常速度</param>
        /// <param name="speedfor">装载时走纸速度，０的值为正常速度</param>
        /// <param name="speedbac">装载时走纸方向修正速度，具体情况需与打印纸及装载有关系，０的值为正常速度</param>
        /// <returns>一直为正确</returns>
        [DllImport(@"Libraries\bpladll.dll")]
        protected static extern int BPLA_StartArea(int unitmode, int printwidth, int column, int row, int darkness, int speedprint, int speedfor, int speedbac);

        /// <summary>
        /// 打印命令，与BPLA_Rectangle，Text，BPLA_PrintText，BPLA_PrintBarCode命令配套使用
        /// </summary>
        /// <param name="pieces">总打印张数</param>
        /// <param name="samepieces">当前打印一样张数</param>
        /// <param name="outunit">输出单位：０－无效，１－占一行，２－占一页，当设置１时每次打印都会走纸至一行的结尾，然后再回退到行首打印机空出该行的纸张，２时则会走纸一页一个字符标签</param>
        /// <returns>一直为正确</returns>
        [DllImport(@"Libraries\bpladll.dll")]
        protected static extern int BPLA_Print(int pieces, int samepieces, int outunit);

        /// <summary>
        /// 文本打印，（点）在具体打印时，打印机采用的单元都为点，当把点换算成要打印的实际大小时，页面文件都是由程序员或用户控制，
        /// 在此约定打印机换算后一个点的实际宽度和高度为每一像素宽度和高度，如打印机为２０３ｄｐｉ，则一点像素就是大概等于0.125mmm，
        /// 打印机是无法支持等某一小数点的，我们只能控制其横走纸进的行数和点数扑实现的，打印像素是点状扑实，没有办法实现离散的坐标控制方式
        /// </summary>
        /// <param name="text">要打印的文本内容</param>
        /// <param name="startx">原点打印的起始横向坐标</param>
        /// <param name="starty">原点打印的起始纵向坐标</param>
        /// <param name="rotate">打印的文本是否为旋转的，0－不旋转，这是正常水平的，1－顺时针旋转９０°，2－旋转１８０°，３－旋转２７０°</param>
        /// <param name="fonttype">打印机内建字体类型，０－西文３２点阵字符，１－西文４８字符，２－２４粗体字，３－汉字系列字体，与widthx*高度y对应为各种字型的标准高度宽度，当选值就为０与3时，对应的为宽度＊高度，须对应放大宽度＊高度</param>
        /// <param name="pointwidth">　字体的宽度放大倍数，可以为１，２，３，４，５，６，７，８，９及上述的倍数</param>
        /// <param name="pointheight">字体的高度和宽度一样，即一种打印字符字体，倍数一定要一致</param>
        /// <param name="addvalue">打印的字体为非西文时，如汉字，传送的字体汉字的内码地址，目前都是内定的可内建的字库</param>
        /// <param name="space">打印字体的距离，如是０，则是约定默认的，字符都是整齐挨在一起的，如果想让字符与字符之间有空隙，则反之</param>
        /// <param name="bitmode">打印方式，０－镜像左右翻转，１－镜像上下翻转，２－镜像左右上下翻转，３－原方式打印</param>
        /// <returns>
        /// 状态返回值，以下各值为错误代码
        /// ０－无出错
        /// －１－发送命令失败
        /// －２－未打开打印机串口设备
        /// －３－发送命令参数错误
        /// －４－缺少参数
        /// </returns>
        [DllImport(@"Libraries\bpladll.dll")]
        protected static extern int BPLA_PrintText(string text, int startx, int starty, int rotate, int fonttype, int pointwidth, int pointheight, string addvalue, int space, int bitmode);

        /// <summary>
        /// 一维条码打印
        /// </summary>
        /// <param name="codedata">要打印的一维条码的编号</param>
        /// <param name="startx">原点打印的起始横向坐标</param>
        /// <param name="starty">原点打印的起始纵向坐标</param>
        /// <param name="rotate">打印的文本是否为旋转的，0－不旋转，这是正常水平的，1－顺时针旋转９０°，2－旋转１８０°，３－旋转２７０°</param>
        /// <param name="bartype">一维条码的类型：0-128自动识别,1-CODE128 A,2-CODE128 B ,3-CODE128 C,4-CODE39普通,5-CODE39基本,6-CODE39全方位,7-93码，8-交叉25码，9-13位EAN码,10-8位EAN码,11-UPC_A码，12-UPC_E码，13- Postnet码</param>
        /// <param name="height">条码高度</param>
        /// <param name="number">数字A:一维条码旁边的文本显示方式，1居左，2居中，3居右，建议用２</param>
        /// <param name="numberbase">数字B:一维条码旁边的文本显示的数后的</param>
        /// <param name="addvalue">附加值</param>
        [DllImport(@"Libraries\bpladll.dll")]
        protected static extern int BPLA_PrintBarcode(string codedata, int startx, int starty, int rotate, int bartype, int height, int number, int numberbase, string addvalue);

        /// <summary>
        /// 打开打印机平台设备驱动程序所对应的设备，并返回该设备的句柄
        /// </summary>
        /// <param name="DriverName">平台打印设备的名称</param>
        /// <returns>
        /// 函数返回值为使用打印设备的句柄。非0－使用设备的句柄；０－表示打开驱动程序失败
        /// 状态返回值，以下各值为错误代码
        ///  ０－无出错
        ///　－１－发送命令失败
        ///　 －２－未打开打印机串口设备
        /// －３－发送命令参数错误
        /// －４－缺少参数
        /// －５－Windows系统无该名称的打印机设备
        ///　－６－已经打开了打印机句柄，但未关闭
        /// －７－没有打开打印机设备驱动程序
        /// －８－处于调试状态时执行了关闭函数
        /// －９－处于非调试状态时执行打印设备关闭
        /// </returns>
        [DllImport(@"Libraries\bpladll.dll")]
        protected static extern int BPLA_OpenPrinterDriver(string DriverName);

        /// <summary>
        /// 关闭设备驱动程序
        /// </summary>
        /// <returns>
        /// 状态返回值，以下各值为错误代码
        /// ０－无出错
        /// －１－发送命令失败
        /// －２－未打开打印机串口设备
        /// －３－发送命令参数错误
        /// －４－缺少参数
        /// －５－Windows系统无该名称的打印机设备
        /// －６－已经打开了打印机句柄，但未关闭
        /// －７－没有打开打印机设备驱动程序
        /// －８－处于调试状态是执行了关闭函数
        /// －９－处于调试状态，执行打印设备关闭，要结束调试状态，须执行一次通讯命令
        /// </returns>
        [DllImport(@"Libraries\bpladll.dll")]
        protected static extern int BPLA_ClosePrinterDriver();

        /// <summary>
        /// 开始打印，每次打印前都一定需要调用该函数
        /// </summary>
        /// <returns>一直正确</returns>
        [DllImport(@"Libraries\bpladll.dll")]
        protected static extern int BPLA_StartDoc();

        /// <summary>
        /// 结束打印，每次打印完成后都一定需要调用该函数
        /// </summary>
        /// <returns>一直正确</returns>
        [DllImport(@"Libraries\bpladll.dll")]
        protected static extern int BPLA_EndDoc();

        /// <summary>
        /// 走纸前走或后走动作
        /// </summary>
        /// <param name="distance">走纸距离，每间隔为一英寸，最长走动推荐值为８</param>
        /// <param name="delaytime">出现来回震荡的动作，故每间隔一定的时间复位一次，如果值为-1则为无震荡值</param>
        /// <returns>一直正确</returns>
        [DllImport(@"Libraries\bpladll.dll")]
        protected static extern int BPLA_ForBack(int distance, int delaytime);

        /// <summary>
        /// 设置打印机纸的规格
        /// </summary>
        /// <param name="continuelength">打印机使用150mm打印纸长</param>
        /// <param name="labellength">打印机使用标签纸长</param>
        /// <returns>一直正确</returns>
        [DllImport(@"Libraries\BPLADLL.dll")]
        protected static extern int BPLA_SetPaperLength(int continuelength, int labellength);

        /// <summary>
        /// 打开并获取打印机并口端口地址
        /// </summary>
        [DllImport(@"Libraries\BPLADLL.dll")]
        protected static extern int BPLA_OpenLpt(int address, int busySleep);

        /// <summary>
        /// 并口打印时关闭并口打印
        /// </summary>
        [DllImport(@"Libraries\BPLADLL.dll")]
        protected static extern int BPLA_CloseLpt();


        /// <summary>
        /// The WINPPLA.dll imports declare the return as Int64, while the other libraries return
        /// int.
        /// </summary>
        [DllImport("WINPPLA.dll")]
        protected static extern Int64 A_CreatePrn(Int64 selection,string filename);

        [DllImport("WINPPLA.dll")]
        protected static extern Int64 A_ClosePrn();

        [DllImport("WINPPLA.dll")]
        protected static extern Int64 A_Prn_Text(int startx, int starty, int ori, int font, int ztype, int hor_factor, int ver_factor, int mode, int numeric, string sdata);

        [DllImport("WINPPLA.dll")]
        protected static extern Int64 A_Prn_Text_Chinese(int startx, int starty, int fonttype, string id_name, string data, Int64 mem_mode);
        
        [DllImport("WINPPLA.dll")]
        protected static extern Int64 A_Set_Darkness(int heat);
      
        [DllImport("WINPPLA.dll")]
        protected static extern Int64 A_Print_Out(int outwidth, int outheight, int copies, int amount);
        
        [DllImport("WINPPLA.dll")]
        protected static extern Int64 A_Prn_Text_TrueType(int startx, int starty, int FSize, string FType, int Fspin, int FWeight, int FItalic, int FUnline, int FStrikeOut, string id_name,string data,int mem_mode);

        [DllImport("WINPPLA.dll")]
        protected static extern Int64 A_Set_ProcessDlg(int nShow);

        [DllImport("WINPPLA.dll")]
        protected static extern Int64 A_Set_Cutting(int cutting);
        
        [DllImport("WINPPLA.dll")]
        protected static extern Int64 A_Set_Syssetting(int transfer,int  cut_peel,int  length,int  zero,int pause);
        
        [DllImport("WINPPLA.dll")]
        protected static extern Int64 A_Set_Backfeed(int back);
        [DllImport("WINPPLA.dll")]
        protected static extern int A_CreateUSBPort(int nPort);
        [DllImport("WINPPLA.dll")]
        protected static extern int A_GetUSBBufferLen();
        [DllImport("WINPPLA.dll")]
        protected static extern Int32 A_EnumUSB(System.Text.StringBuilder buf);
        [DllImport("WINPPLA.dll")]
        protected static extern Int32 A_Set_Sensor_Mode(char chrType, Int32 continuous);


        /// <summary>
        /// The TSCLIB.dll calls are public and static, so they can be called without an instance;
        /// they act on a single port that openport opens and closeport closes.
        /// </summary>
        [DllImport(@"TSCLIB.dll")]
        public static extern int openport(String printername);

         [DllImport("TSCLIB.dll")]
         public static extern int closeport();

         [DllImport("TSCLIB.dll")]
         public static extern int sendcommand(String printercommand);

         /// <summary>
         /// All setup arguments are passed as strings and formatted by the caller.
         /// </summary>
         [DllImport("TSCLIB.dll")]
         public static extern int setup(String labelWidth, String labelHeight, String speed, String density, String sensor, String vertical, String offset);

         [DllImport("TSCLIB.dll")]
         public static extern int downloadpcx(String filename, String image_name);

         /// <summary>
         /// Coordinates, code type and sizes are all passed as text.
         /// </summary>
         [DllImport("TSCLIB.dll")]
         public static extern int barcode(String x, String y, String codeType, String height, String readable, String rotation, String narrow, String wide, String code);

         [DllImport("TSCLIB.dll")]
         public static extern int printerfont(String x, String y, String fontName, String rotation, String xmul, String ymul, String text);

         [DllImport("TSCLIB.dll")]
         public static extern int clearbuffer();

         [DllImport("TSCLIB.dll")]
         public static extern int printlabel(String numerOfSet, String numberOfCopy);

         [DllImport("TSCLIB.dll")]
         public static extern int formfeed();

         [DllImport("TSCLIB.dll")]
         public static extern int nobackfeed();

         /// <summary>
         /// This draws text in an installed Windows font at the given dot position; fontstyle 0, 1
         /// and 2 are used for regular, italic and bold.
         /// </summary>
         [DllImport("TSCLIB.dll")]
         public static extern int windowsfont(int x, int y, int fontheight, int rotation, int fontstyle, int fontunderline, String szFaceName, String content);

         [DllImport("TSCLIB.dll")]
         public static extern int about();

         /// <summary>
         /// 混植方打印：文字+二维条码，文字+条码，文字、二维条码+二维条码
         /// </summary>
         /// <param name="text">要打印的文本内容</param>
         /// <param name="startx">原点打印的起始横向坐标</param>
         /// <param name="en_starty">原点打印的起始纵向坐标（英文字体）</param>
         /// <param name="cn_starty">原点打印的起始纵向坐标（中文字体）</param>
         /// <param name="rotate">打印的文本是否为旋转的，0－不旋转，这是正常水平的，1－顺时针旋转９０°，2－旋转１８０°，３－旋转２７０°</param>
         /// <param name="en_fonttype">
         /// 打印机内建字体类型:
         /// 0－西文３２点阵字符，
         /// １－西文４８字符，
         /// ２－２４粗体字，
         /// ３－汉字系列字体，与widthxly 高度 对应为各种字型的标准高度宽度，当选值就为０与３时，对应的为宽度＊ 高度，须对应放大宽度＊高度
         /// </param>
         /// <param name="cn_fonttype">打印的字体为非西文时，如汉字，传送的字体汉字的内码地址，目前都是内定的可内建的字库</param>
         /// <param name="en_width">字体的宽度放大倍数，可以为１，２，３，４，５，６，７，８，９及上述的倍数</param>
         /// <param name="cn_width">字体的宽度放大倍数，可以为１，２，３，４，５，６，７，８，９及上述的倍数</param>
         /// <param name="pointwidth">　字体的宽度放大倍数，可以为１，２，３，４，５，６，７，８，９及上述的倍数</param>
         /// <param name="pointheight">字体的高度和宽度一样，即一种打印字符字体，倍数一定要一致</param>
         /// <param name="addvalue">额外加值</param>
         /// <param name="space">打印字体的距离，如是０，则是约定默认的，字符都是整齐挨在一起的，如果想让字符与字符之间有空隙，则反之</param>
         /// <param name="bitmode">打印方式，０－镜像左右翻转，１－镜像上下翻转，２－镜像左右上下翻转，３－原方式打印</param>
         [DllImport(@"BPLADLL.dll")]
         public static extern int BPLA_PrintMixText(string text, int startx, int en_starty, int cn_starty, int rotate, int en_fonttype, string cn_fonttype, int en_width, int cn_width, int pointwidth, int pointheight, string addvalue, int space, int bitmode);
 
         /// <summary>
         /// 设置打 印机系统
         /// </summary>
         /// <param name="labelmode">0 sensor 1left 2right 3left Right 4 mass</param>
         [DllImport(@"Libraries\BPLADLL.dll")]
         public static extern int BPLA_SetSensor(int labelmode);


        #endregion

        /// <summary>
        /// Only subclasses construct this; the setting is stored as given, with no null check.
        /// </summary>
        protected LabelPrinter(LabelPrinterSetting setting)
        {
            this.PrinterSetting = setting;
        }

        /// <summary>
        /// 输出小票标签
        /// </summary>
        public abstract void PrintLabel(LabelData label, List<PrintString> listPrint, bool isLast = false);

        /// <summary>
        /// 输出价签
        /// </summary>
        public abstract void PrintPriceTagLabel(PriceTagData priceTagData, bool isLast = false);
    }
}
