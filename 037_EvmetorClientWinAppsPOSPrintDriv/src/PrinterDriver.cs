/*
 * Wraps one concrete driver, chosen in the constructor from ChannelInitParam.PrinterType, and
 * forwards the print, margin, status and cash-box calls to it. TCP, COM and LPT get
 * PrinterDriverCommand. WIN gets PrinterDriverDocument only in DOCUMENT mode with no cash-box
 * command, and PrinterDriverCommand otherwise. YTJ gets PrinterDriverYTJ, and IMAGE gets the
 * document driver. BLUETOOTH and unlisted types leave the inner driver null: the methods that
 * forward with ?. then do nothing, while the rest dereference it and throw. The Cus* methods take
 * a name they ignore and route through the plain methods.
 */
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.PrintDriver.Driver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace Evmetor.Client.WinApps.POS.PrintDriver
{

    /// <summary>
    ///  打印驱动
    /// </summary>
    public class PrinterDriver : IPrinterDriver
    {


        /// <summary>
        /// Assigned only in the constructor and never replaced; null when PrinterType is BLUETOOTH
        /// or has no case below.
        /// </summary>
        private PrinterDriverBase m_printerDriverBase;

        #region 构造函数-初始化
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="initParam">初始化参数</param>
        /// <param name="encoding">编码格式对象,xp下 有些汉字由于按照gb2312转换会出现乱码,需要定义成GBK,因为gbk兼容gb2312范围,如果为空则取当前windows按照指定的编码格式对输出内容进行编码</param>
        /// <param name="bytesOfLine">每行显示的最大字节数,如果为0则自动获取一行最大返回并赋值</param>
        /// <param name="printCmdParam">系列命令参数</param>
        public PrinterDriver(ChannelInitParam initParam, int bytesOfLine,  Encoding encoding = null, PrintCmdParam printCmdParam = null)
        {
            // The choice depends on PrinterType, and for WIN also on WinPrintType and
            // printCmdParam. Every driver that is built receives bytesOfLine, encoding and
            // printCmdParam unchanged.
            switch (initParam.PrinterType)
            {
                // The three raw channels share one case body, so all of them get the command
                // driver.
                case Enum.PrinterTypeEnum.TCP:
                case Enum.PrinterTypeEnum.COM:
                case Enum.PrinterTypeEnum.LPT:
                    {
                        this.m_printerDriverBase = new PrinterDriverCommand(initParam, bytesOfLine, encoding, printCmdParam);
                        break;
                    }
                case Enum.PrinterTypeEnum.WIN:
                    {
                        // DOCUMENT mode alone is not enough: passing new PrintCmdParam() keeps the
                        // default five-byte OpenCashBoxCmd and so selects PrinterDriverCommand.
                        // Passing null, or an object whose OpenCashBoxCmd was set to an empty
                        // array, selects PrinterDriverDocument.
                        if (initParam.WinPrintType == Enum.WinPrintModel.DOCUMENT && (printCmdParam == null || printCmdParam.OpenCashBoxCmd.Length <= 0))
                        {
                            this.m_printerDriverBase = new PrinterDriverDocument(initParam, bytesOfLine, encoding, printCmdParam);
                        }
                        else
                        {
                            this.m_printerDriverBase = new PrinterDriverCommand(initParam, bytesOfLine, encoding, printCmdParam);
                        }
                        break;
                    }
                case Enum.PrinterTypeEnum.YTJ:
                    {
                        this.m_printerDriverBase = new PrinterDriverYTJ(initParam, bytesOfLine, encoding, printCmdParam);
                        break;
                    }
                // IMAGE always uses the document driver, whatever printCmdParam holds.
                case Enum.PrinterTypeEnum.IMAGE:
                    {
                        this.m_printerDriverBase = new PrinterDriverDocument(initParam, bytesOfLine, encoding, printCmdParam);
                        break;
                    }
                // No driver is created here, so the wrapper keeps a null inner driver.
                case Enum.PrinterTypeEnum.BLUETOOTH:
                    break;
                default:
                    break;
            }

        }
        #endregion




        #region  打印设置
        /// <summary>
        /// 上边距
        /// </summary>
        public int TopMargin
        {
            // Both margin properties use the inner driver without a null check, so reading or
            // setting them throws NullReferenceException when no driver was built.
            get
            {
                return this.m_printerDriverBase.TopMargin;
            }
            set
            {
                this.m_printerDriverBase.TopMargin = value;
            }
        }


        /// <summary>
        /// 左边距
        /// </summary>
        public int LeftMargin
        {
            get
            {
                return this.m_printerDriverBase.LeftMargin;
            }
            set
            {
                this.m_printerDriverBase.LeftMargin = value;
            }
        }
        #endregion

        /// <summary>
        /// 打开指定打印机
        /// </summary> 
        public void OpenPrinter()
        {
            // Forwards with ?., so with no inner driver this does nothing; Print, PrintBeep,
            // CutPaper, OpenCashBox and ClosePrinter behave the same way.
            this.m_printerDriverBase?.OpenPrinter();
        }



        /// <summary>
        /// 关闭打印口(在整个打印完成后关闭)
        /// 注意:该方法只有在正式打印完成后才能调用
        /// </summary> 
        public void ClosePrinter()
        {
            this.m_printerDriverBase?.ClosePrinter();
        }

        /// <summary>
        /// Only PrinterDriverDocument exposes a print list. The command and YTJ drivers, and a
        /// missing driver, all give null, so callers must check the result.
        /// </summary>
        public List<PrintOutContentLable> GetPrintList()
        {
            if (this.m_printerDriverBase is PrinterDriverDocument)
                return ((PrinterDriverDocument)this.m_printerDriverBase).GetPrintList();
            else
                return null;
        }





        /// <summary>
        /// 响铃(蜂鸣)
        /// </summary> 
        public void PrintBeep()
        {
            this.m_printerDriverBase?.PrintBeep();
        }


        /// <summary>
        /// 走纸并切割
        /// </summary>  
        public void CutPaper()
        {
            this.m_printerDriverBase?.CutPaper();
        }

        /// <summary>
        /// 打开钱柜 
        /// </summary>
        public void OpenCashBox()
        {
            this.m_printerDriverBase?.OpenCashBox();
        }

        /// <summary>
        /// 检测是否打印完成
        /// </summary> 
        public bool CheckIsPrint()
        {
            // The ?. turns the call into a nullable bool, and .Value then throws
            // InvalidOperationException when there is no inner driver, instead of returning false.
            return (this.m_printerDriverBase?.CheckIsPrint()).Value;

        }

        /// <summary>
        /// 通过打印机状态指令校验打印机状态是否正常 
        /// 不同打印机可能返回值不同，具体请参照打印机参照文档
        /// </summary>
        /// <returns></returns>
        public string CheckPrinterState()
        {
            // Gives null when there is no inner driver; otherwise it returns the inner driver's
            // CheckPrinter text unchanged.
            return this.m_printerDriverBase?.CheckPrinter();
        }


        /// <summary>
        /// 打印字符串,不带布局和边距,自动转换编码,段落打印,自动换行
        /// </summary> 
        /// <param name="text">打印内容</param>
        /// <param name="fontWith">放大宽倍数</param>
        /// <param name="fontHeigh">放大高倍数</param>
        /// <param name="isBold">是否加粗</param> 
        /// <param name="newLine">是否换行</param>
        public void Print(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {
            this.m_printerDriverBase?.Print(text, fontWith, fontHeigh, isBold, newLine);
        }



        /// <summary>
        /// Same as Print, but diyFont goes to the inner driver unchanged.
        /// </summary>
        public void PrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {
            this.m_printerDriverBase?.PrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, newLine);
        }


        /// <summary>
        /// 打印两列文本
        /// </summary> 
        /// <param name="text1">列1</param>
        /// <param name="text2">列2</param> 
        /// <param name="fontWith">放大宽倍数</param>
        /// <param name="fontHeigh">放大高倍数</param>
        /// <param name="isBold">是否加粗</param>
        /// <param name="layout">布局类型 -1:左布局 0:中间布局 1:右布局 </param> 
        public void PrintTwoColumn(string text1, string text2, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            this.m_printerDriverBase?.PrintTwoColumn(text1, text2, fontWith, fontHeigh, isBold, layout);
        }


        /// <summary>
        /// Same as PrintTwoColumn, with diyFont passed through; both forward with ?. and so do
        /// nothing when there is no inner driver.
        /// </summary>
        public void PrintTwoColumnForDiyFont(string text1, string text2, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            this.m_printerDriverBase?.PrintTwoColumnForDiyFont(text1, text2, diyFont, fontWith, fontHeigh, isBold, layout);
        }


        /// <summary>
        /// 打印文本 
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="fontWith">放大宽倍数</param>
        /// <param name="fontHeigh">放大高倍数</param>
        /// <param name="isBold">是否加粗</param>
        /// <param name="layout">布局类型 -1:左布局 0:中间布局 1:右布局 </param> 
        public void PrintLine(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            // From here on, the forwards use no ?., so each of them throws NullReferenceException
            // when the constructor built no driver.
            this.m_printerDriverBase.PrintLine(text, fontWith, fontHeigh, isBold, layout);
        }




        /// <summary>
        ///  打印文本 
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="diyFont">字体</param>
        /// <param name="fontWith">放大宽倍数</param>
        /// <param name="fontHeigh">放大高倍数</param>
        /// <param name="isBold">是否加粗</param>
        /// <param name="layout">布局类型 -1:左布局 0:中间布局 1:右布局 </param> 
        public void PrintLineForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            this.m_printerDriverBase.PrintLineForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, layout);
        }

        /// <summary>
        /// 段落打印
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="fontWith">放大宽倍数</param>
        /// <param name="fontHeigh">放大高倍数</param>
        /// <param name="isBold">是否加粗</param>
        /// <param name="newLine">是否换行</param>
        /// <param name="diyFont">1字符打印40个,2字符打印20个</param> 
        public void BlockPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false, string diyFont = "")
        {
            this.m_printerDriverBase.BlockPrint(text, fontWith, fontHeigh, isBold, newLine, diyFont);
        }

        /// <summary>
        /// 打印多列文本
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="fontWith">放大宽倍数</param>
        /// <param name="fontHeigh">放大高倍数</param>
        /// <param name="isBold">是否加粗</param> 
        /// <param name="columnWidth">列宽</param>
        /// <param name="layout">布局类型 -1:左布局 0:中间布局 1:右布局 </param>
        /// <param name="newLine">是否新起一行打印</param> 
        public void ColumnPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            // Null, empty or whitespace-only text is dropped before it reaches the driver, so
            // nothing is printed and newLine is not applied. The isNull overload forwards such
            // text anyway.
            if (string.IsNullOrWhiteSpace(text))
                return;
            this.m_printerDriverBase.ColumnPrint(text, fontWith, fontHeigh, isBold, columnWidth, layout, newLine, IsItem, fontMark, fitChar);
        }

     




        public void ColumnPrint(string text, bool isNull, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            // When isNull is true, blank text still goes through, for example to print an empty
            // column that fills its width. isNull itself is not passed on; the call reaches the
            // same driver overload as the first ColumnPrint.
            if (string.IsNullOrWhiteSpace(text) && !isNull)
                return; 
            this.m_printerDriverBase.ColumnPrint(text, fontWith, fontHeigh, isBold, columnWidth, layout, newLine, IsItem, fontMark, fitChar);
        }
        /// <summary>
        /// 标签打印多列文本
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="fontWith">放大宽倍数</param>
        /// <param name="fontHeigh">放大高倍数</param>
        /// <param name="isBold">是否加粗</param> 
        /// <param name="columnWidth">列宽</param>
        /// <param name="layout">布局类型 -1:左布局 0:中间布局 1:右布局 </param>
        /// <param name="newLine">是否新起一行打印</param> 
        public void ColumnPrint(string text, string fontFamily, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            if (string.IsNullOrWhiteSpace(text))
                return;
            // Uses the inner driver's overload that takes fontFamily, after the same blank-text
            // check.
            this.m_printerDriverBase.ColumnPrint(text, fontFamily, fontWith, fontHeigh, isBold, columnWidth, layout, newLine, IsItem, fontMark, fitChar);
        }


        /// <summary>
        /// 打印多列文本
        /// </summary>
        /// <param name="text">文本</param> 
        /// <param name="diyFont">1字符打印40个,2字符打印20个</param> 
        /// <param name="fontWith">放大宽倍数</param>
        /// <param name="fontHeigh">放大高倍数</param>
        /// <param name="isBold">是否加粗</param> 
        /// <param name="columnWidth">列宽</param>
        /// <param name="layout">布局类型 -1:左布局 0:中间布局 1:右布局 </param>
        /// <param name="newLine">是否新起一行打印</param> 
        public void ColumnPrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            if (string.IsNullOrWhiteSpace(text))
                return;
            // Applies the same blank-text check as ColumnPrint before passing diyFont to the
            // driver.
            this.m_printerDriverBase.ColumnPrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, columnWidth, layout, newLine, IsItem, fontMark, fitChar);
        }




        /// <summary>
        /// 打印分隔线 
        /// </summary> 
        public void PrintDivisionString()
        {
            this.m_printerDriverBase.PrintDivisionString();
        }

        /// <summary>
        /// 打印分隔线(无换行)
        /// </summary> 
        /// <param name="byteOfLeft">分割线距离左侧的距离,防止被切割线切掉</param>
        public void ToDivisionNoLineString(int byteOfLeft)
        {
            // byteOfLeft goes to the driver unchanged; this method prints and returns nothing,
            // unlike ToDivisionString.
            this.m_printerDriverBase.ToDivisionNoLineString(byteOfLeft);
        }

        /// <summary>
        /// 打印分割线 多了空格
        /// </summary>
        /// <returns></returns>
        public string ToDivisionString()
        {
            // Returns the separator text instead of printing it, so the caller can embed it or
            // print it later.
            return this.m_printerDriverBase.ToDivisionString();
        }



        /// <summary>
        /// 输出空行 <p/>
        /// ※在每组命令的顶部输出空行可以防止打印出现乱码<p/>
        /// ※以前是输出/r/n但是很多打印机这样处理会出错,建议使用单纯的/n换行
        /// </summary> 
        public void PrintBlankLine()
        {
            // Unlike the ?. forwards above, this throws when there is no inner driver.
            this.m_printerDriverBase.PrintBlankLine();
        }


        /// <summary>
        /// 打印空格
        /// </summary>
        /// <param name="num"></param>
        public void PrintBlankSpace(int num = 1)
        {
            this.m_printerDriverBase.PrintBlankSpace(num);
        }

        /// <summary>
        /// 打印图片信息
        /// </summary> 
        /// <param name="imgPath">图片路径</param>
        /// <param name="imageParam">打印图片参数</param>
        public void PrintImage(string imgPath, PrintImageParam imageParam)
        {
            // Takes a file path, whereas the overload further down takes an Image already in
            // memory; both pass imageParam unchanged.
            this.m_printerDriverBase.PrintImage(imgPath, imageParam);
        }
        public void DocumentPrint(List<PrintOutContentLable> listPrint, string size = "40X30")
        {
            // The size string goes to the driver unchanged, and "40X30" applies when the caller
            // gives none.
            this.m_printerDriverBase.DocumentPrint(listPrint, size);
        }


        /// <summary>
        /// 文本处理转为相应布局 前面有空格或后面有空格
        /// </summary>
        /// <param name="sendData">文本</param>
        /// <param name="fontWith">放大宽倍数</param>
        /// <param name="columnWidth">列宽</param>
        /// <param name="layout">布局类型 -1:左布局 0:中间布局 1:右布局 </param>
        /// <returns></returns>
        public string TextLayout(string sendData, int fontWith, int columnWidth, int layout, char fitChar = ' ')
        {
            // fitChar defaults to a space, matching the ColumnPrint defaults, so both produce the
            // same padding unless a caller overrides it.
            return this.m_printerDriverBase.TextLayout(sendData, fontWith, columnWidth, layout, fitChar);
        }

        /// <summary>
        /// 按字节长度对字符串进行分段
        /// </summary>
        /// <param name="_oriString">需要截取的字符串</param>
        /// <param name="_byteLength">按字节截取的指定长度</param>
        /// <returns></returns>
        public List<string> BlockByte(string _oriString, int _byteLength)
        {
            // Returns the driver's list directly; no pieces are added here and no null check is
            // made on the driver.
            return this.m_printerDriverBase.BlockByte(_oriString, _byteLength);
        }


        /// <summary>
        /// 打印图片(字节流)
        /// </summary>
        /// <param name="image">图片(文件)信息</param>
        /// <param name="imageParam">图片相关参数</param>
        public void PrintImage(Image image, PrintImageParam imageParam)
        {
            this.m_printerDriverBase.PrintImage(image, imageParam);
        }


        public void CusColumnPrint(string name, string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            // name is ignored. The call goes through the first ColumnPrint overload, so blank text
            // is dropped here as well.
            this.ColumnPrint(text, fontWith, fontHeigh, isBold, columnWidth, layout, newLine, IsItem, fontMark, fitChar);
        }

        public void CusPrintDivisionString(string name)
        {
            // name is ignored; the result is the same as calling PrintDivisionString.
            this.PrintDivisionString();//分割行
        }

        public void CusPrint(string name, string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false)
        {
            // name is ignored and newLine is always true, so each CusPrint call ends with a line
            // break.
            this.Print(text, fontWith, fontHeigh, isBold, true);
        }

        public void CusPrintImage(string name, string imgPath, PrintImageParam imageParam, Image image = null)
        {
            // An Image that is supplied takes priority; imgPath is used only when image is null.
            // name is ignored.
            if (image != null)
                this.PrintImage(image, imageParam);
            else
                this.PrintImage(imgPath, imageParam);
        }




    }
}
