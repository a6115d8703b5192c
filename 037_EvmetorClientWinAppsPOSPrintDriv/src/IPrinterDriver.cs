using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.PrintDriver
{
    /// <summary>
    /// 打印机驱动接口
    /// </summary>
    public interface IPrinterDriver
    {
        /// <summary>
        /// 打开打印机
        /// </summary>
        void OpenPrinter();

        /// <summary>
        /// 关闭打印机
        /// </summary>
        void ClosePrinter();

        /// <summary>
        /// 得到打印列表
        /// </summary>
        List<PrintOutContentLable> GetPrintList();

        /// <summary>
        /// 蜂鸣打印
        /// </summary>
        void PrintBeep();

        /// <summary>
        /// 切单打印
        /// </summary>
        void CutPaper();

        /// <summary>
        /// 打开钱柜
        /// </summary>
        void OpenCashBox();

        /// <summary>
        /// 检查打印机是否可用
        /// </summary>
        bool CheckIsPrint();

        /// <summary>
        /// 检查打印机状态
        /// </summary>
        string CheckPrinterState();

        /// <summary>
        /// 打印文字(不换行)
        /// </summary>
        void Print(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false);
        /// <summary>
        /// Same as Print, but the text is rendered with the named custom font given in diyFont.
        /// Width and height factors default to 1, meaning normal size. The text stays on the
        /// current line unless newLine is true.
        /// </summary>
        void PrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false);

        /// <summary>
        /// 打印2列
        /// </summary>
        /// <param name="layout">-1：表示前2个后居中，1：平分宽度，10：平均间隔，2：左右排版</param>
        void PrintTwoColumn(string text1, string text2, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1);

        /// <summary>
        /// 打印2列
        /// </summary>
        /// <param name="layout">-1：表示前2个后居中，1：平分宽度，10：平均间隔，2：左右排版</param>
        void PrintTwoColumnForDiyFont(string text1, string text2, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1);

        /// <summary>
        /// 打印文字(换行并右补齐)
        /// </summary>
        /// <param name="layout">-1：表示前2个后居中，1：平分宽度，10：平均间隔，2：左右排版</param>
        void PrintLine(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1);

        /// <summary>
        /// 打印文字(换行并右补齐)
        /// </summary>
        /// <param name="layout">-1：表示前2个后居中，1：平分宽度，10：平均间隔，2：左右排版</param>
        void PrintLineForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1);

        /// <summary>
        /// 按块打印
        /// </summary>
        void BlockPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false, string diyFont = "");

        /// <summary>
        /// 按列打印
        /// </summary>
        void ColumnPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ');

        /// <summary>
        /// 按列打印
        /// </summary>
        void ColumnPrint(string text, string fontFamily, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ');
        /// <summary>
        /// Counterpart of ColumnPrint that takes a custom font name. When columnWidth is 0 and
        /// layout is 0, the call falls back to the defaults of the other overloads. fitChar is the
        /// character used to pad the text out to the column width. IsItem and fontMark are passed
        /// through unchanged, so callers should give the same values they would give ColumnPrint.
        /// Keep the parameter order identical across all three column methods, because callers rely
        /// on positional arguments after text. Adding a parameter in the middle would silently
        /// shift every value that follows it, and the build would still succeed wherever the types
        /// happen to line up, such as int for int or bool for bool. That is why any new parameter
        /// belongs at the end, with a default value.
        /// </summary>
        void ColumnPrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ');

        /// <summary>
        /// 打印分割线
        /// </summary>
        void PrintDivisionString();

        /// <summary>
        /// 分割线字符串
        /// </summary>
        string ToDivisionString();

        /// <summary>
        /// 打印空白行
        /// </summary>
        void PrintBlankLine();

        /// <summary>
        /// 打印空格
        /// </summary>
        void PrintBlankSpace(int num = 1);

        /// <summary>
        /// 打印图片1
        /// </summary>
        void PrintImage(string imgPath, PrintImageParam imageParam);

        /// <summary>
        /// 打印图片2
        /// </summary>
        void PrintImage(System.Drawing.Image image, PrintImageParam imageParam);

        /// <summary>
        /// 一体机非静音打印(图文打印)
        /// </summary>
        void DocumentPrint(List<PrintOutContentLable> listPrint, string size = "40X30");

        /// <summary>
        /// 文本打印排版
        /// </summary>
        string TextLayout(string sendData, int fontWith, int columnWidth, int layout, char fitChar = ' ');

        /// <summary>
        /// 按块的模式输出文字
        /// </summary>
        List<string> BlockByte(string _oriString, int _byteLength);

        /// <summary>
        /// 自定义打印文本格式
        /// </summary>
        /// <param name="name">二维码/客显名称，Basic仅支持二维码的打印</param>
        /// <param name="text">文本内容/二维码内容</param>
        void CusColumnPrint(string name, string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ');

        /// <summary>
        /// 自定义打印默认分割线
        /// </summary>
        /// <param name="name">二维码/客显名称，Basic仅支持二维码的打印</param>
        void CusPrintDivisionString(string name);

        /// <summary>
        /// 自定义打印文本行格式
        /// </summary>
        /// <param name="name">二维码/客显名称，Basic仅支持二维码的打印</param>
        void CusPrint(string name, string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false);

        /// <summary>
        /// 自定义打印图片
        /// </summary>
        /// <param name="name">二维码/客显名称，Basic仅支持二维码的打印</param>
        void CusPrintImage(string name, string imgPath, PrintImageParam imageParam, System.Drawing.Image image = null);
    }
}
