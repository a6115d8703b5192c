/*
 * Models a printed ticket as a tree: a content object holds page unit, scale, size and margins
 * plus a list of lines; each line holds a list of blocks; each block holds its text or image with
 * its font, brush, alignment and width. The Print* and PrintTotal* types are two parallel trees of
 * the same shape. The total variants drop the block name, the image size rates and ByteSize.
 * DeepCopy walks from content to lines to blocks and gives every block its own StringFormat, while
 * Font, Brush and Image stay shared. MeasureFont must run before FontWidth or Fontheight hold a
 * value.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail
{
    using System;
    using System.Collections.Generic;
using System.Security;
using System.Drawing;
using System.Runtime;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket;

    /// <summary>
    /// One cell of a printed line. It is text when IsImage is false and an Image otherwise, and it
    /// carries the font, brush and StringFormat that go with it, plus whether a new line follows
    /// it.
    /// </summary>
    public class PrintBlockData
    {
        private string m_name;
        private string m_text;
        /// <summary>
        /// Defaults to the 宋体 family at size 9; the Font(string, float) constructor takes the size
        /// in points. Copy and DeepCopy hand this same Font instance to the copy, so disposing it
        /// through one block affects every copy made from it.
        /// </summary>
        private Font m_font = new Font("宋体",9);
        private bool m_fontbold;
        /// <summary>
        /// Starts at -1 and nothing in this class computes it. Callers set it, and Copy carries the
        /// value over unchanged.
        /// </summary>
        private float m_blockwidth = -1;
        /// <summary>
        /// Brushes.Black is a shared system brush, and every copy references that same object.
        /// </summary>
        private Brush m_brush = Brushes.Black;
        /// <summary>
        /// Each instance gets its own default StringFormat. Copy does not carry it over, so a plain
        /// Copy starts with default alignment; only DeepCopy clones this one into the copy.
        /// </summary>
        private StringFormat m_stringFormat = new StringFormat();
        private bool m_selected;
        /// <summary>
        /// Backing field for the WordWrap property. It starts true and Copy does not transfer it,
        /// so copies hold true as well.
        /// </summary>
        private bool m_wordwrap = true;
        /// <summary>
        /// Starts true, so a new block has a line break after it unless a caller clears the flag.
        /// </summary>
        private bool m_newLine = true;
        private bool m_isimaged = false;
        /// <summary>
        /// Both image rates default to 0 and Copy carries them over. Nothing in this class reads
        /// them when measuring.
        /// </summary>
        private int m_imageWidthRate;
        private int m_imageHeightRate;
        /// <summary>
        /// Written only by MeasureFont, so it reads 0 until that call. Copy does not carry it
        /// either, which means a copy has to be measured again before FontWidth or Fontheight are
        /// read.
        /// </summary>
        private float m_fontwidth;
        private float m_fontheight;

        public PrintBlockData()
        { }
        /// <summary>
        /// 按钮名称
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
        /// <summary>
        /// 打印内容
        /// </summary>
        public string Text
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
            }
        }
        /// <summary>
        /// 字体
        /// </summary>
        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }
        /// <summary>
        /// 是否加粗
        /// </summary>
        public bool FontBold
        {
            get { return m_fontbold; }
            set { m_fontbold = value; }
        }
        /// <summary>
        /// 所占长度
        /// </summary>
        public float BlockWidth
        {
            get { return m_blockwidth; }
            set { m_blockwidth = value; }
        }
        /// <summary>
        /// 字体颜色
        /// </summary>
        public Brush Brush
        {
            get { return m_brush; }
            set { m_brush = value; }
        }
        /// <summary>
        /// 文字对其
        /// </summary>
        public StringFormat StringFormat
        {
            get { return m_stringFormat; }
            set { m_stringFormat = value; }
        }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Selected
        {
            get { return m_selected; }
            set { m_selected = value; }
        }
        /// <summary>
        /// With the error flag set to true, any code that references WordWrap fails to compile, so
        /// in practice the field keeps its initial true. PrintLineData has its own WordWrap flag
        /// for rows.
        /// </summary>
        [Obsolete("弃用",true)]
        public bool WordWrap
        {
            get { return m_wordwrap; }
            set { m_wordwrap = value; }
        }
        /// <summary>
        /// 添加完后是否换行
        /// </summary>
        public bool NewLine
        {
            get { return m_newLine; }
            set { m_newLine = value; }
        }
        /// <summary>
        /// 是否是图片
        /// </summary>
        public bool IsImage 
        {
            get { return m_isimaged; }
            set { m_isimaged = value; }
        }
        /// <summary>
        /// 图片宽度播放几个字符长度
        /// </summary>
        public int ImageWidthRate 
        {
            get { return m_imageWidthRate; }
            set { m_imageWidthRate = value ; }
        }
        /// <summary>
        /// 图片高度播放几行
        /// </summary>
        public int ImageHeightRate 
        {
            get { return m_imageHeightRate; }
            set { m_imageHeightRate = value ; }
        }
        /// <summary>
        /// 打印字体宽度
        /// </summary>
        public float FontWidth 
        {
            // Read-only; its only source is MeasureFont, and it reads 0 until that call.
            get { return m_fontwidth; }
        }
        /// <summary>
        /// 打印字体高度
        /// </summary>
        public float Fontheight
        {
            get { return m_fontheight; }
        }
        /// <summary>
        /// 获取一个被复制的PrintBlockData类
        /// </summary>
        /// <returns></returns>
        public PrintBlockData Copy()
        {
            // Shallow copy. Font, Brush and Image are shared references, and StringFormat is left
            // at the new instance's fresh default. FontWidth, Fontheight and the WordWrap field
            // are not transferred.
            return new PrintBlockData()
            {
                Name = m_name,
                Text = m_text,
                Font = m_font,
                FontBold = m_fontbold,
                BlockWidth = m_blockwidth,
                Brush = m_brush,
                Selected = m_selected,
                NewLine = m_newLine,
                IsImage = m_isimaged,
                Image = Image,
                ImageWidthRate = m_imageWidthRate,
                ImageHeightRate = m_imageHeightRate
            };
        }

        /// <summary>
        /// 获取一个深度被复制的PrintBlockData类
        /// </summary>
        /// <returns></returns>
        public PrintBlockData DeepCopy()
        {
            // Starts from the shallow Copy, then replaces its default StringFormat with a clone of
            // this block's. Alignment settings survive, and the copy can change them without
            // touching the original; Font, Brush and Image remain shared.
            PrintBlockData printLineData = Copy();
            printLineData.StringFormat = new StringFormat(m_stringFormat);
            return printLineData;
        }
        /// <summary>
        /// 测量字符宽高
        /// </summary>
        /// <param name="graphics"></param>
        /// <returns></returns>
        public SizeF MeasureFont(Graphics graphics) 
        {
            // Measures one full-width CJK glyph in the block's font to get the size of a single
            // character cell. The result is in the Graphics object's current page unit.
            SizeF fontwidth = graphics.MeasureString("食", m_font);
            // A zero measurement is stored as 1, so FontWidth and Fontheight are never 0 after
            // this call. The returned SizeF is the raw measurement and can still contain 0.
            m_fontwidth = fontwidth.Width == 0 ? 1 : fontwidth.Width;
            m_fontheight = fontwidth.Height == 0 ? 1 : fontwidth.Height;
            return fontwidth;
        }
        /// <summary>
        /// 测量块长宽
        /// </summary>
        /// <param name="graphics"></param>
        /// <returns></returns>
        public SizeF MeasureBlock(Graphics graphics) 
        {
            // Swaps every GB2312 byte of Text for one '-' and measures that string, so a two-byte
            // character counts as two narrow cells. Example: "炒饭A" is 2 + 2 + 1 = 5 bytes, giving
            // "-----" to measure. A null Text makes the byte count throw.
            string str = GetStringByByteCount(m_text, "-");
            return graphics.MeasureString(str, m_font);
        }
        /// <summary>
        /// 获取包含字数的字符串
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="text">需要重复的字符</param>
        /// <returns></returns>
        public string GetStringByByteCount(string str, string text)
        {
            // Builds the result by repeated concatenation, so the work grows with the square of
            // the byte count. An empty text argument yields an empty string whatever the count.
            string s = string.Empty;
            // The count is in bytes, not characters: ASCII characters take 1 byte and GB2312
            // Chinese characters take 2. Encoding.GetByteCount throws ArgumentNullException when
            // str is null.
            int i = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(str);
            for (int j = 0; j < i; j++)
            {
                s += text;
            }
            return s;
        }
        /// <summary>
        /// Holds the picture for image blocks; Copy passes this same Image object to the copy
        /// rather than a clone.
        /// </summary>
        public Image Image { get; set; } 
    }


    /// <summary>
    /// Page-level container. It holds the unit, scale, paper size and margins, the rows in
    /// printLineDataList, and a separate flat block list in ListPrint.
    /// </summary>
    public class PrintContentData
    {
        /// <summary>
        /// Sizes and margins on this object are in this unit, millimetres unless a caller changes
        /// it.
        /// </summary>
        private GraphicsUnit m_pageUnit = GraphicsUnit.Millimeter;
        /// <summary>
        /// Defaults to 1; Copy carries it over and nothing in this class applies it.
        /// </summary>
        private float m_unitRate = 1;
        /// <summary>
        /// Height, Width, RealHeight and RealWidth all start at -1, and nothing here fills them.
        /// Readers see -1 until something assigns a real size.
        /// </summary>
        private float m_hight = -1;
        private float m_width = -1;
        private float m_leftMargin;
        private float m_topMargin;
        /// <summary>
        /// Each instance starts with an empty list. Copy leaves it empty; only DeepCopy fills it
        /// with cloned lines.
        /// </summary>
        private List<PrintLineData> m_printLineDataList = new List<PrintLineData>();
        private float m_realhight = -1;
        private float m_realwidth = -1;
        /// <summary>
        /// Copy carries this value over; this class never derives it from the content.
        /// </summary>
        private int m_byteSize;
        /// <summary>
        /// Flat block list kept apart from printLineDataList. Neither Copy nor DeepCopy carries its
        /// entries, so a copy starts with this list empty.
        /// </summary>
        private List<PrintBlockData> m_listPrint = new List<PrintBlockData>();

        public PrintContentData()
        {

        }

        public List<PrintLineData> printLineDataList
        {
            get { return m_printLineDataList; }
            set { m_printLineDataList = value; }
        }

        /// <summary>
        /// 页面的长度单位
        /// </summary>
        public GraphicsUnit PageUnit
        {
            get
            {
                return m_pageUnit;
            }
            set
            {
                m_pageUnit = value;
            }
        }

        /// <summary>
        /// 长度单位与像素的比率
        /// </summary>
        public float UnitRate
        {
            get
            {
                return m_unitRate;
            }
            set
            {
                m_unitRate = value;
            }
        }

        /// <summary>
        /// 预打印纸长，默认为-1
        /// </summary>
        public float Width
        {
            get
            {
                return m_width;
            }
            set
            {
                m_width = value;
            }
        }

        /// <summary>
        /// 打印纸宽，默认为-1
        /// </summary>
        public float Height
        {
            get
            {
                return m_hight;
            }
            set
            {
                m_hight = value;
            }
        }

        /// <summary>
        /// 左边距--单位长度
        /// </summary>
        public float LeftMargin
        {
            get
            {
                return m_leftMargin;
            }
            set
            {
                m_leftMargin = value;
            }
        }

        /// <summary>
        /// 上边距--单位长度
        /// </summary>
        public float TopMargin
        {
            get
            {
                return m_topMargin;
            }
            set
            {
                m_topMargin = value;
            }
        }

        /// <summary>
        /// 打印内容的实际长度
        /// </summary>
        public float RealWidth
        {
            get
            {
                return m_realwidth;
            }
            set
            {
                m_realwidth = value;
            }
        }
        /// <summary>
        /// 实际内容字节长度
        /// </summary>
        public int ByteSize 
        {
            get { return m_byteSize; }
            set { m_byteSize = value; }
        }

        /// <summary>
        /// 打印内容的实际宽度
        /// </summary>
        public float RealHeight
        {
            get
            {
                return m_realhight;
            }
            set
            {
                m_realhight = value;
            }
        }
        public List<PrintBlockData> ListPrint 
        {
            get { return m_listPrint; }
            set { m_listPrint = value; }
        }
        /// <summary>
        /// 获取一个被复制的PrintContentData类
        /// </summary>
        /// <returns></returns>
        public PrintContentData Copy()
        {
            // Copies only the scalar settings, including ByteSize. Both lists in the result are
            // the new empty lists from the field initialisers.
            return new PrintContentData()
            {
                PageUnit = m_pageUnit,
                UnitRate = m_unitRate,
                Height = m_hight,
                Width = m_width,
                TopMargin = m_topMargin,
                LeftMargin = m_leftMargin,
                RealHeight=m_realhight,
                RealWidth=m_realwidth,
                ByteSize = m_byteSize
            };
        }

        /// <summary>
        /// 获取一个深度被复制的PrintContentData类
        /// </summary>
        /// <returns></returns>
        public PrintContentData DeepCopy()
        {
            // Each line is cloned through PrintLineData.DeepCopy, which in turn deep-copies its
            // blocks. Editing the copy's lines or blocks leaves the original untouched, apart from
            // the shared Font, Brush and Image objects. A null printLineDataList makes the loop
            // throw.
            PrintContentData printContentData = Copy();
            foreach (PrintLineData printLineData in m_printLineDataList)
            {
                printContentData.printLineDataList.Add(printLineData.DeepCopy());
            }
            return printContentData;
        }
    }

    /// <summary>
    /// One row of blocks, plus the row's total width and whether wrapping is allowed in it.
    /// </summary>
    public class PrintLineData
    {
        private List<PrintBlockData> m_printBlockDataList = new List<PrintBlockData>();
        /// <summary>
        /// Starts at -1 until a caller sets it; Copy carries the value over.
        /// </summary>
        private float m_lineWidth = -1;
        private bool m_wordwrap = true;

        public PrintLineData()
        {

        }
        /// <summary>
        /// 添加模块级打印类
        /// </summary>
        public List<PrintBlockData> PrintBlockDataList
        {
            get { return m_printBlockDataList; }
            set { m_printBlockDataList = value; }
        }
        /// <summary>
        /// 打印行级的总长度
        /// </summary>
        public float LineWidth
        {
            get
            {
                return m_lineWidth;
            }
            set
            {
                m_lineWidth = value;
            }
        }
        /// <summary>
        /// 是否允许自动换行
        /// </summary>
        public bool WordWrap
        {
            get
            {
                return m_wordwrap;
            }
            set
            {
                m_wordwrap = value;
            }
        }
        /// <summary>
        /// 获取一个被复制的PrintLineData类
        /// </summary>
        /// <returns></returns>
        public PrintLineData Copy()
        {
            return new PrintLineData()
            {
                LineWidth = m_lineWidth,
                WordWrap = m_wordwrap
            };
        }

        /// <summary>
        /// 获取一个深度被复制的PrintLineData类
        /// </summary>
        /// <returns></returns>
        public PrintLineData DeepCopy()
        {
            // Copy gives only the width and the wrap flag. Each block is then deep-copied into the
            // new line's private list, so the copy's blocks have their own StringFormat. A null
            // PrintBlockDataList on the source makes the loop throw.
            PrintLineData printLineData = Copy();
            foreach (PrintBlockData printBlockData in m_printBlockDataList)
            {
                printLineData.m_printBlockDataList.Add(printBlockData.DeepCopy());
            }
            return printLineData;
        }
    }

    /// <summary>
    /// <para>Represents the information describing total dish number printing.</para>
    /// </summary>
    public class PrintTotalBlockData
    {
        /// <summary>
        /// PrintTotalBlockData mirrors PrintBlockData but has no Name, ImageWidthRate or
        /// ImageHeightRate. It has the same defaults: the 宋体 size 9 font, -1 width, the black brush
        /// and a fresh StringFormat.
        /// </summary>
        private string m_text;
        private Font m_font = new Font("宋体", 9);
        private bool m_fontbold;
        private float m_blockwidth = -1;
        private Brush m_brush = Brushes.Black;
        private StringFormat m_stringFormat = new StringFormat();
        private bool m_selected;
        private bool m_wordwrap = true;
        private bool m_newLine = true;
        private bool m_isimaged = false;
        private float m_fontwidth;
        private float m_fontheight;

        public PrintTotalBlockData()
        { }
        /// <summary>
        /// 打印内容
        /// </summary>
        public string Text
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
            }
        }
        /// <summary>
        /// 字体
        /// </summary>
        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }
        /// <summary>
        /// 是否加粗
        /// </summary>
        public bool FontBold
        {
            get { return m_fontbold; }
            set { m_fontbold = value; }
        }
        /// <summary>
        /// 所占长度
        /// </summary>
        public float BlockWidth
        {
            get { return m_blockwidth; }
            set { m_blockwidth = value; }
        }
        /// <summary>
        /// 字体颜色
        /// </summary>
        public Brush Brush
        {
            get { return m_brush; }
            set { m_brush = value; }
        }
        /// <summary>
        /// 文字对其
        /// </summary>
        public StringFormat StringFormat
        {
            get { return m_stringFormat; }
            set { m_stringFormat = value; }
        }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Selected
        {
            get { return m_selected; }
            set { m_selected = value; }
        }
        /// <summary>
        /// Same compile-time block as on PrintBlockData: referencing WordWrap is an error, so the
        /// field stays true.
        /// </summary>
        [Obsolete("弃用", true)]
        public bool WordWrap
        {
            get { return m_wordwrap; }
            set { m_wordwrap = value; }
        }
        /// <summary>
        /// 添加完后是否换行
        /// </summary>
        public bool NewLine
        {
            get { return m_newLine; }
            set { m_newLine = value; }
        }
        /// <summary>
        /// 是否是图片
        /// </summary>
        public bool IsImage
        {
            get { return m_isimaged; }
            set { m_isimaged = value; }
        }

        /// <summary>
        /// 打印字体宽度
        /// </summary>
        public float FontWidth
        {
            get { return m_fontwidth; }
        }
        /// <summary>
        /// 打印字体高度
        /// </summary>
        public float Fontheight
        {
            get { return m_fontheight; }
        }
        /// <summary>
        /// 获取一个被复制的PrintTotalBlockData类
        /// </summary>
        /// <returns></returns>
        public PrintTotalBlockData Copy()
        {
            // Follows the same shallow rules as PrintBlockData.Copy: Font, Brush and Image are
            // shared, StringFormat is a fresh default, and the measured sizes are not carried.
            return new PrintTotalBlockData()
            {
                Text = m_text,
                Font = m_font,
                FontBold = m_fontbold,
                BlockWidth = m_blockwidth,
                Brush = m_brush,
                Selected = m_selected,
                NewLine = m_newLine,
                IsImage = m_isimaged,
                Image = Image
            };
        }

        /// <summary>
        /// 获取一个深度被复制的PrintTotalBlockData类
        /// </summary>
        /// <returns></returns>
        public PrintTotalBlockData DeepCopy()
        {
            // Clones the StringFormat so the copy's alignment can change independently of the
            // original.
            PrintTotalBlockData printLineData = Copy();
            printLineData.StringFormat = new StringFormat(m_stringFormat);
            return printLineData;
        }
        /// <summary>
        /// 测量字符宽高
        /// </summary>
        /// <param name="graphics"></param>
        /// <returns></returns>
        public SizeF MeasureFont(Graphics graphics)
        {
            // Same single-glyph measurement as PrintBlockData.MeasureFont, with zero sizes stored
            // as 1.
            SizeF fontwidth = graphics.MeasureString("食", m_font);
            m_fontwidth = fontwidth.Width == 0 ? 1 : fontwidth.Width;
            m_fontheight = fontwidth.Height == 0 ? 1 : fontwidth.Height;
            return fontwidth;
        }
        /// <summary>
        /// 测量块长宽
        /// </summary>
        /// <param name="graphics"></param>
        /// <returns></returns>
        public SizeF MeasureBlock(Graphics graphics)
        {
            // Width is based on bytes. For example, "A1" gives "--" and a two-character Chinese
            // name gives "----"; a null Text throws.
            string str = GetStringByByteCount(m_text, "-");
            return graphics.MeasureString(str, m_font);
        }

        public Image Image { get; set; }
        /// <summary>
        /// 获取包含字数的字符串
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="text">需要重复的字符</param>
        /// <returns></returns>
        public string GetStringByByteCount(string str, string text)
        {
            string s = string.Empty;
            // Counts GB2312 bytes, so Chinese characters count twice. A null str throws
            // ArgumentNullException.
            int i = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(str);
            for (int j = 0; j < i; j++)
            {
                s += text;
            }
            return s;
        }
    }

    /// <summary>
    /// <para>Represents the information describing total dish number printing.</para>
    /// </summary>
    public class PrintTotalContentData
    {
        /// <summary>
        /// PrintTotalContentData mirrors PrintContentData without ByteSize, with the same
        /// millimetre unit, the same rate of 1 and the same -1 sizes.
        /// </summary>
        private GraphicsUnit m_pageUnit = GraphicsUnit.Millimeter;
        private float m_unitRate = 1;
        private float m_hight = -1;
        private float m_width = -1;
        private float m_leftMargin;
        private float m_topMargin;
        private List<PrintTotalLineData> m_printLineDataList = new List<PrintTotalLineData>();
        private float m_realhight = -1;
        private float m_realwidth = -1;
        /// <summary>
        /// Neither Copy nor DeepCopy carries these entries, so copies start with an empty
        /// ListPrint.
        /// </summary>
        private List<PrintTotalBlockData> m_listPrint = new List<PrintTotalBlockData>();

        public PrintTotalContentData()
        {

        }

        public List<PrintTotalLineData> printLineDataList
        {
            get { return m_printLineDataList; }
            set { m_printLineDataList = value; }
        }

        /// <summary>
        /// 页面的长度单位
        /// </summary>
        public GraphicsUnit PageUnit
        {
            get
            {
                return m_pageUnit;
            }
            set
            {
                m_pageUnit = value;
            }
        }

        /// <summary>
        /// 长度单位与像素的比率
        /// </summary>
        public float UnitRate
        {
            get
            {
                return m_unitRate;
            }
            set
            {
                m_unitRate = value;
            }
        }

        /// <summary>
        ///预打印纸长，默认为-1
        /// </summary>
        public float Width
        {
            get
            {
                return m_width;
            }
            set
            {
                m_width = value;
            }
        }

        /// <summary>
        /// 打印纸宽，默认为-1
        /// </summary>
        public float Height
        {
            get
            {
                return m_hight;
            }
            set
            {
                m_hight = value;
            }
        }

        /// <summary>
        /// 左边距--单位长度
        /// </summary>
        public float LeftMargin
        {
            get
            {
                return m_leftMargin;
            }
            set
            {
                m_leftMargin = value;
            }
        }

        /// <summary>
        /// 上边距--单位长度
        /// </summary>
        public float TopMargin
        {
            get
            {
                return m_topMargin;
            }
            set
            {
                m_topMargin = value;
            }
        }

        /// <summary>
        /// 打印内容的实际长度
        /// </summary>
        public float RealWidth
        {
            get
            {
                return m_realwidth;
            }
            set
            {
                m_realwidth = value;
            }
        }

        /// <summary>
        /// 打印内容的实际宽度
        /// </summary>
        public float RealHeight
        {
            get
            {
                return m_realhight;
            }
            set
            {
                m_realhight = value;
            }
        }
        public List<PrintTotalBlockData> ListPrint
        {
            get { return m_listPrint; }
            set { m_listPrint = value; }
        }
        /// <summary>
        /// 获取一个被复制的PrintTotalContentData类
        /// </summary>
        /// <returns></returns>
        public PrintTotalContentData Copy()
        {
            // Copies only the scalar settings; both lists in the result start empty.
            return new PrintTotalContentData()
            {
                PageUnit = m_pageUnit,
                UnitRate = m_unitRate,
                Height = m_hight,
                Width = m_width,
                TopMargin = m_topMargin,
                LeftMargin = m_leftMargin,
                RealHeight = m_realhight,
                RealWidth = m_realwidth
            };
        }

        /// <summary>
        /// 获取一个深度被复制的PrintTotalContentData类
        /// </summary>
        /// <returns></returns>
        public PrintTotalContentData DeepCopy()
        {
            // Clones each line through PrintTotalLineData.DeepCopy, which deep-copies its blocks.
            // A null printLineDataList makes the loop throw.
            PrintTotalContentData printContentData = Copy();
            foreach (PrintTotalLineData printLineData in m_printLineDataList)
            {
                printContentData.printLineDataList.Add(printLineData.DeepCopy());
            }
            return printContentData;
        }
    }

    /// <summary>
    /// <para>Represents the information describing total dish number printing.</para>
    /// </summary>
    public class PrintTotalLineData
    {
        /// <summary>
        /// Starts empty. DeepCopy adds to this field directly rather than through the property.
        /// </summary>
        private List<PrintTotalBlockData> m_PrintTotalBlockDataList = new List<PrintTotalBlockData>();
        private float m_lineWidth = -1;
        private bool m_wordwrap = true;

        public PrintTotalLineData()
        {

        }
        /// <summary>
        /// 添加模块级打印类
        /// </summary>
        public List<PrintTotalBlockData> PrintTotalBlockDataList
        {
            get { return m_PrintTotalBlockDataList; }
            set { m_PrintTotalBlockDataList = value; }
        }
        /// <summary>
        /// 打印行级的总长度
        /// </summary>
        public float LineWidth
        {
            get
            {
                return m_lineWidth;
            }
            set
            {
                m_lineWidth = value;
            }
        }
        /// <summary>
        /// 是否允许自动换行
        /// </summary>
        public bool WordWrap
        {
            get
            {
                return m_wordwrap;
            }
            set
            {
                m_wordwrap = value;
            }
        }
        /// <summary>
        /// 获取一个被复制的PrintTotalLineData类
        /// </summary>
        /// <returns></returns>
        public PrintTotalLineData Copy()
        {
            return new PrintTotalLineData()
            {
                LineWidth = m_lineWidth,
                WordWrap = m_wordwrap
            };
        }

        /// <summary>
        /// 获取一个深度被复制的PrintTotalLineData类
        /// </summary>
        /// <returns></returns>
        public PrintTotalLineData DeepCopy()
        {
            // Copies the width and wrap flag, then adds a deep copy of each block, so every block
            // in the new line has its own StringFormat.
            PrintTotalLineData printLineData = Copy();
            foreach (PrintTotalBlockData printBlockData in m_PrintTotalBlockDataList)
            {
                printLineData.m_PrintTotalBlockDataList.Add(printBlockData.DeepCopy());
            }
            return printLineData;
        }
    }
}
