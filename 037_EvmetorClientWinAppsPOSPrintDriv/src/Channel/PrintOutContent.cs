/*
 * Carries the data for the Windows printing code. PrintOutContent names the printer, holds the
 * list of labels and has a flag that picks the newer page handler in WinPrinter.
 * PrintOutContentLable describes one printed item, either text with its font or a picture; image
 * labels take their picture from Image or, when that is null, load it from the file path held in
 * Text.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Channel
{
    /// <summary>
    /// 打印输出类
    /// </summary>
    public class PrintOutContent
    {
        public PrintOutContent()
        {
        }

        /// <summary>
        /// 打印机名
        /// </summary>
        string m_printerName;
        public string PrinterName
        {
            set { this.m_printerName = value; }
            get { return this.m_printerName; }
        }

        /// <summary>
        /// 项集
        /// </summary>
        List<PrintOutContentLable> m_listPrint ;
        /// <summary>
        /// 打印结果类
        /// </summary>
        public List<PrintOutContentLable> ListPrint
        {
            set { this.m_listPrint = value; }
            get { return this.m_listPrint; }
        }

        /// <summary>
        /// When true, WinPrinter draws with PrintPageEventHandlerNew in hundredth-of-an-inch
        /// display units; when false, with the older pixel-based handler.
        /// </summary>
        bool m_printNew = false;

        /// <summary>
        /// 是否使用新打印模式
        /// </summary>
        public bool PrinterNew
        {
            get
            {
                return m_printNew;
            }
            set
            {
                m_printNew = value;
            }
        }
    }

    /// <summary>
    /// 项类
    /// </summary>
    public class PrintOutContentLable
    {
        /// <summary>
        /// When above zero, WinPrinter replaces Text with a run of this many spaces in 9 pt 宋体 as
        /// the input from which the horizontal advance is measured.
        /// </summary>
        private int m_textWidth = 0;
        string m_name = "";          //项标题
        string m_text = "";          //项内容

        /// <summary>
        /// Each label gets its own 9 pt 宋体 Font unless another one is assigned.
        /// </summary>
        Font m_contentfont=new Font("宋体",9);  //内容字体（默认）

        /// <summary>
        /// 内容长度 单位是字节长度
        /// </summary>
        public int TextWidth {
            get { return m_textWidth; }
            set { m_textWidth = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            set { this.m_name = value; }
            get { return this.m_name; }
        }

        /// <summary>
        /// 显示文本（可以以'\r\n'区分行）
        /// </summary>
        public string Text
        {
            set { this.m_text = value; }
            get { return this.m_text; }
        }

        /// <summary>
        /// 显示文本的字体
        /// </summary>
        public Font ContentFont
        {
            set { this.m_contentfont = value; }
            get { return this.m_contentfont; }
        }

        /// <summary>
        /// Percentages: the width rate is taken of the page or printable width, and the height rate
        /// scales the height kept in the picture's aspect ratio; 50 means half.
        /// </summary>
        int m_imageWidthRate = 50;    //图片宽度比例
        int m_imageHeightRate = 50; //图片高度比例

        /// <summary>
        /// 图片宽度占比值
        /// </summary>
        public int ImageWidthRate
        {
            set { m_imageWidthRate = value; }
            get { return m_imageWidthRate; }
        }

        /// <summary>
        /// 图片高度占比值
        /// </summary>
        public int ImageHeightRate
        {
            set { m_imageHeightRate = value; }
            get { return m_imageHeightRate; }
        }

        bool m_isimaged = false; //添加 是否是图像
        /// <summary>
        /// 是否是图像
        /// </summary>
        public bool IsImage
        {
            set { this.m_isimaged = value; }
            get { return this.m_isimaged; }
        }

        /// <summary>
        /// 是否是单行（显示完成后换行）
        /// </summary>
        bool isOneLine = true;
        /// <summary>
        /// In WinPrinter, true moves down a line and back to the left margin after drawing; false
        /// keeps the next label on the same line, shifted right.
        /// </summary>
        public bool IsOneLine
        {
            set { this.isOneLine = value; }
            get { return this.isOneLine; }
        }

        /// <summary>
        /// 图像
        /// </summary>
        public Image Image { get; set; }
    }
}
