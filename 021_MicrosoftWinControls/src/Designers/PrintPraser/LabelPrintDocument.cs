/*
 * Turns a list of data records into pages of labels laid out in a grid of RowCount by ColCount
 * cells. When printing begins, each record is repeated by its PrintCount value and, for reversed
 * printing, the order is flipped inside each page-sized block. Before each page, the page settings
 * get the configured margins and a horizontal offset taken from the printer's hard margin. Each
 * page event then fills cells from the print list, resuming where the previous page stopped
 * through the shared page and row indices. Every cell gets a white fill, an optional background in
 * preview and the configured text, time, picture, barcode or QR code elements, with designer
 * values converted to hundredths of an inch.
 */
using Microsoft.Common;
using Microsoft.Common.Tool;//引用
using Microsoft.Common.Tool.String;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.CacheDao.Print;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ZXing;
using ZXing.Client.Rendering;
using ZXing.Common;
using ZXing.QrCode;

namespace Microsoft.WinControls.Designers.PrintPraser
{
    /// <summary>
    /// 用于标签打印的打印文档类
    /// </summary>
    public class LabelPrintDocument : PrintDocument
    {
        #region 成员
        private Container components; 
        /// <summary>
        /// 显示模式
        /// </summary>
        DocumentDisplayMode m_mode;

        /// <summary>
        /// 数据源
        /// </summary>
        object m_data;

        /// <summary>
        /// 配置
        /// </summary>
        PrintSetupData m_config = new PrintSetupData();

        /// <summary>
        /// 打印集合
        /// </summary>
        List<object> m_printList = new List<object>();

        /// <summary>
        /// 当前页索引
        /// </summary>
        int m_currentPageIndex;

        /// <summary>
        /// 当前行索引
        /// </summary>
        int m_currentRowIndex;

        /// <summary>
        /// print time
        /// </summary>
        DateTime m_currentTime = DateTime.Now;

        /// <summary>
        /// 背景图
        /// </summary>
        Image m_backgroundImage;

        /// <summary>
        /// 偏移X, 就是偏移的宽度mm
        /// </summary>
        int m_offsetX;
        #endregion

        #region 构造函数
        /// <summary>
        /// PrintDocument构造函数
        /// </summary>
        public LabelPrintDocument(IContainer container)
        {
            ///Required for Winfor Designer support
            container.Add(this);
            // Adding the document to the container makes the container dispose it along with its
            // other components; the print handlers are then wired as in the parameterless
            // constructor.
            InitializeComponent();
        }

        /// <summary>
        /// PrintDocument构造函数
        /// </summary>
        public LabelPrintDocument()  
        {  
            // Wires the BeginPrint, QueryPageSettings and PrintPage handlers; without this call
            // the document would print blank pages.
            InitializeComponent();
        }
        #endregion

        #region 字段
        /// <summary>
        /// 获得或设置显示模式
        /// </summary>
        public DocumentDisplayMode Mode
        {
            // In the 预览 mode QueryPageSettings uses half the hard margin as offset and DrawLabel
            // draws the background image; any other mode uses the full hard margin less one and
            // skips the background.
            get
            {
                return m_mode;
            }
            set
            {
                m_mode = value;
            }
        }

        /// <summary>
        /// 获得或设置配置
        /// </summary>
        public PrintSetupData Config
        {
            get
            {
                return m_config;
            }
            set
            {
                // Replacing the configuration does not rebuild the background image, which
                // BeginPrint creates only while m_backgroundImage is still null.
                m_config = value;
            }
        }
        /// <summary>
        /// 获得或设置打印的数据
        /// </summary>
        public object Data
        {
            get
            {
                return m_data;
            }
            set
            {
                // ValidateData rejects a null value or one whose count is zero, and
                // ConvertToPrintList_Default reads a PrintCount value from each of its records.
                m_data = value;
            }
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// At print time BeginPrint runs once, then QueryPageSettings and PrintPage run for each
        /// page; the per-page handlers depend on the list and indices that BeginPrint sets up.
        /// </summary>
        private void InitializeComponent()
        {
            this.BeginPrint += new PrintEventHandler(this.PrintDocumentList_BeginPrint);
            this.QueryPageSettings += PrintDocumentList_QueryPageSettings;
            this.PrintPage += new PrintPageEventHandler(this.PrintDocumentList_PrintPage);
        }
        /// <summary>
        /// Disposes the components container when managed resources are being released, then lets
        /// PrintDocument release its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The background is built on the first print of this instance and kept for later prints.
        /// An invalid setup leaves an empty print list, and PrintPage then draws the validation
        /// message instead of labels.
        /// </summary>
        private void PrintDocumentList_BeginPrint(object sender, PrintEventArgs e)
        {
            //首次打印，创建背景图
            if (this.m_backgroundImage == null)
                this.m_backgroundImage = CreateBackground();
            //创建打印列表
            m_printList = string.IsNullOrEmpty(ValidateData()) ? ConvertToPrintList() : new List<object>();
            // Resetting both indices lets the same document be printed or previewed again starting
            // from the first label.
            this.m_currentPageIndex = 0;
            this.m_currentRowIndex = 0;
        }

        /// <summary>
        /// Runs before every page. Margins are converted from millimetres to hundredths of an inch,
        /// e.g. a 10 mm top margin gives 1000 / 25.4 = 39.37, truncated to 39.
        /// </summary>
        private void PrintDocumentList_QueryPageSettings(Object sender, QueryPageSettingsEventArgs e)
        {
            PrintSetupData cfg = this.Config;
            e.PageSettings.Margins.Top = ConvertCoordValue_mm((int)cfg.PaperSetupData.Margin.Top);
            e.PageSettings.Margins.Bottom = ConvertCoordValue_mm((int)cfg.PaperSetupData.Margin.Bottom);
            e.PageSettings.Margins.Left = ConvertCoordValue_mm((int)cfg.PaperSetupData.Margin.Left);
            e.PageSettings.Margins.Right = ConvertCoordValue_mm((int)cfg.PaperSetupData.Margin.Right);

            // m_offsetX is later subtracted from the X of text, picture and QR code elements. In
            // 预览 mode a HardMarginX of 12 gives 6; when printing the same value gives 11.
            if (m_mode == DocumentDisplayMode.预览)
                m_offsetX = (int)e.PageSettings.HardMarginX/2;
            else
                m_offsetX = (int)e.PageSettings.HardMarginX -1;
        }

        /// <summary>
        /// Draws one page. It places labels left to right, then top to bottom, starting from the
        /// saved row index. It stops after the last entry, or asks for another page once the page's
        /// rows are full.
        /// </summary>
        private void PrintDocumentList_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighSpeed;      // 设置平滑处理方式以提高速度
            g.CompositingQuality = CompositingQuality.HighSpeed; // 设置高速的呈现质量


            #region 校验
            // Validation is repeated for every page; on failure the message is drawn in red and
            // setting e.Cancel stops the print job, so no further pages are requested.
            string validateMsg = ValidateData();
            if (!string.IsNullOrEmpty(validateMsg))
            {
                this.DrawError(g, validateMsg);
                e.Cancel = true;
                return;
            }
            #endregion

            var cfg = Config;   
            //获取工作区域Margin,已经换算成pixel
            Padding margin = this.GetWorkPageMargin();

            PrintLabelSetupData labelSetup = Config.LabelSetupData;
            LabelData labelData = Config.LabelSetupData.LabelData;

            // The first cell sits at the top-left of the work area. Label sizes go through the
            // designer PixelScale, while margins and the row and column gaps are treated directly
            // as millimetres.
            int x = margin.Left;
            int y = margin.Top;
            // E.g. a label width of 400 with PixelScale 2 gives 200, then 200 * 100 / 25.4 =
            // 787.4, truncated to 787.
            int labelWidth = ConvertCoordValue_Pixel(labelData.PaperData.Width);
            int labelHeight = ConvertCoordValue_Pixel(labelData.PaperData.Height);
            int rowSpace = ConvertCoordValue_mm(labelSetup.RowSpace);
            int colSpace = ConvertCoordValue_mm(labelSetup.ColSpace);

            //获取打印对象集合
            List<object> objList = this.m_printList;
            //计算打印开始的索引
            int startIndex = this.m_currentPageIndex * (labelSetup.RowCount * labelSetup.ColCount);
            // The start index above is the page number times the cells per page, e.g. page 1 of a
            // 2 by 3 grid starts at 6. When ReverseAngle is positive the whole page is turned 180
            // degrees before any label is drawn.
            int rIndex = 0; //行索引
            int cIndex = 0; //列索引

            //设置打印反转，如果反转则在TranslateTransform到右下角
            if (labelSetup.ReverseAngle > 0)
                this.SetReserve(g);

            //循环获取需要打印的对象
            for (int i = startIndex; i < objList.Count; i++)
            {
                // The entry is read at m_currentRowIndex, which persists across pages and advances
                // once per drawn cell along with i. Null entries, the padding added for reversed
                // printing, leave their cell empty but still occupy it.
                object obj = objList[m_currentRowIndex];
                Rectangle rect = new Rectangle(x, y, labelWidth, labelHeight);
                if (obj != null)
                    this.DrawLabel(g, obj, rect);

                //最后一个，终止行打印
                if (this.m_currentRowIndex == objList.Count - 1)
                    break;
                else
                    this.m_currentRowIndex = this.m_currentRowIndex + 1;

                //列号变化，坐标更新
                bool isNewRow = false;
                // Once the last entry is drawn the loop above has already ended. Otherwise the
                // position steps right by one label plus the column gap while columns remain, e.g.
                // with ColCount 3, cells 0 and 1 step right and cell 2 wraps.
                if (cIndex < labelSetup.ColCount - 1)
                {
                    x = x + labelWidth + ConvertCoordValue_mm(labelSetup.ColSpace);
                    cIndex++;
                }
                else
                {
                    //如果列满，则到达新的一行，
                    x = margin.Left;
                    // Wrapping returns to the left margin and moves down by the label height plus
                    // the row gap.
                    cIndex = 0;

                    rIndex++;
                    y = y + labelHeight + rowSpace;
                    isNewRow = true;
                }

                //如果满页，且刚刚结束一行
                if (isNewRow && rIndex == labelSetup.RowCount)
                {
                    // The page is full once RowCount rows have wrapped. HasMorePages makes the
                    // print system raise PrintPage again for the next page, which begins at the
                    // top. A page that ends on the last entry exits earlier with HasMorePages
                    // false, which ends the job.
                    rIndex = 0;
                    y = margin.Top;
                    //新开一页
                    this.m_currentPageIndex++;
                    e.HasMorePages = true;
                    break;
                }
            }
        }
        #endregion

        #region 验证
        /// <summary>
        /// Returns a message for the first check that fails, or null when printing can go ahead.
        /// Data is tested before the configuration, so empty data is reported even when the
        /// configuration is missing too. Passing a configuration checks it instead of Config.
        /// </summary>
        public string ValidateData(PrintSetupData _cfg = null)
        {
            _cfg = _cfg == null ? Config : _cfg;
            if (this.Data == null || Microsoft.Common.Extensoin.ObjectExtension.GetCount(this.Data) == 0)
                return "还没有数据哦！";

            if (_cfg == null)
                return "配置未设置！";

            if (_cfg.LabelSetupData == null || _cfg.LabelSetupData.LabelData == null)
                return "标签未设置！";
            if (_cfg.LabelSetupData.LabelData.PaperData == null)
                return "标签配置有错,缺少Paper设置，请重做标签！";

            return null;
        }

        /// <summary>
        /// 绘制错误问题
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_errMsg"></param>
        private void DrawError(Graphics _g, string _errMsg)
        {
            // Draws in a 25 point bold font at page point (20, 20). PrintPage calls this before
            // any 180 degree rotation, so the message is never upside down.
            Font f = new System.Drawing.Font("宋体", 25, FontStyle.Bold);
            _g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            using (SolidBrush brush = new SolidBrush(Color.Red))
                _g.DrawString(_errMsg, f, brush, new PointF(20, 20));
        }
        #endregion

        #region 获取预览集合
        /// <summary>
        /// 转换成打印集合
        /// </summary>
        /// <returns></returns>
        private List<object> ConvertToPrintList()
        {
            // Any non-zero ReverseAngle selects the reordered list, while PrintPage rotates the
            // page only when ReverseAngle is positive.
            List<object> resList = null;
            //不反转打印
            if (this.Config.LabelSetupData.ReverseAngle == 0)
                resList = this.ConvertToPrintList_Default();
            //反转打印
            else
                resList = this.ConvertToPrintList_Reserve();
            return resList;
        }

        /// <summary>
        /// 不反转打印
        /// </summary>
        /// <returns></returns>
        private List<object> ConvertToPrintList_Default()
        {
            // Each record appears PrintCount times in a row, e.g. PrintCount 3 gives three
            // consecutive entries. A count of 0 is treated as 1, and a negative count adds no
            // entry for that record.
            var list = this.Data.ConvertObjectToList<object>();
            List<object> resList = new List<object>();
            foreach (object l in list)
            {
                int printCount = l.GetValue<int>("PrintCount");
                printCount = 0 == printCount ? 1 : printCount;
                for (int i = 0; i < printCount; i++)
                    resList.Add(l);
            }
            return resList;
        }

        /// <summary>
        /// 反转打印
        /// </summary>
        /// <returns></returns>
        private List<object> ConvertToPrintList_Reserve()
        {
            // Starts from the default list and reverses the order inside each page-sized block;
            // PrintPage pairs this with its 180 degree page rotation.
            PrintLabelSetupData labelSetup = Config.LabelSetupData;
            List<object> printList = this.ConvertToPrintList_Default();
            int itemCount = labelSetup.ColCount * labelSetup.RowCount;

            //先，补足数据源把总数弄成rowCount的倍数;
            int replenish = (itemCount - printList.Count % itemCount) % itemCount;
            // The nulls fill up the last page, e.g. 8 entries with 6 cells per page give (6 - 8 %
            // 6) % 6 = 4 nulls, 12 in total, while an exact multiple gives (6 - 0) % 6 = 0. Zero
            // cells per page makes the modulo throw DivideByZeroException.
            for (int i = 0; i < replenish; i++)
                printList.Add(null);

            //然后排成行列
            List<List<object>> tempPrintList = new List<List<object>>();
            List<object> itemList = null;
            // Splits the list into blocks of itemCount entries; because of the padding every block
            // is full, so the swap indexes below stay in range.
            for (int i = 0; i < printList.Count; i++)
            {
                if (i % itemCount == 0)
                {
                    itemList = new List<object>();
                    tempPrintList.Add(itemList);
                }
                itemList.Add(printList[i]);
            }

            //左右换位
            int mid = itemCount / 2;
            // Each block is reversed in place by swapping index i with itemCount - 1 - i over the
            // first half; with an odd count such as 5, the middle entry at index 2 stays where it
            // is.
            foreach (List<object> item in tempPrintList)
            {
                for (int i = 0; i < mid; i++)
                {
                    object obj = item[i];
                    item[i] = item[(itemCount - i - 1)];
                    item[(itemCount - i - 1)] = obj;
                }
            }

            //把list恢复成树枝
            List<object> resList = new List<object>();
            // Flattening keeps the blocks in order, so pages still come out first to last.
            foreach (List<object> item in tempPrintList)
            {
                foreach (object obj in item)
                    resList.Add(obj);
            }
            return resList;
        }

        /// <summary>
        /// 获得打印总数量
        /// </summary>
        /// <param name="_list"></param>
        /// <returns></returns>
        private int GetPrintCount(List<object> _list)
        {
            // The result is the number of entries in the list.
            int count = 0;
            foreach (object obj in _list)
            {
                var printCount = obj.GetValue<int>("PrintCount");
                count++;
            }
            return count;
        }
        #endregion

        #region 绘制
        /// <summary>
        /// 画标签
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_data"></param>
        /// <param name="_rect"></param>
        private void DrawLabel(Graphics _g, object _data, Rectangle _rect)
        {
            // The white fill covers the whole cell first, so the background and the elements drawn
            // afterwards sit on top of it.
            var cfg = Config;
            LabelData labelData = Config.LabelSetupData.LabelData;

            //画白底
            using (SolidBrush brush = new SolidBrush(Color.White))
                _g.FillRectangle(brush, _rect);

            //画背景，仅预览
            if (m_mode == DocumentDisplayMode.预览 && this.m_backgroundImage != null)
            {
                // The image was already scaled in CreateBackground; here it is placed inside the
                // cell, inset by the background margins.
                Rectangle bgBounds = GetBackgroundBounds(_rect);
                _g.DrawImage(this.m_backgroundImage, bgBounds);
            }

            //画标签内容 
            List<DesignerElementConfig> list = Config.LabelSetupData.LabelData.PaperData.ElementList;
            // A paper with no element list leaves the cell white, showing only the background in
            // preview.
            if (list == null)
                return;
            // Elements are drawn in list order, so later ones paint over earlier ones where they
            // overlap.
            foreach (DesignerElementConfig element in list)
                this.DrawElement(_g, _data, _rect, element);

        }

        /// <summary>
        /// Moves the origin to the paper's bottom-right corner, with the paper size converted from
        /// millimetres, and turns by 180 degrees. Everything drawn afterwards is mirrored through
        /// the page centre, e.g. a point 39 units from the left edge of a 100 mm (393 unit) page
        /// lands 39 units from its right edge.
        /// </summary>
        private void SetReserve(Graphics _g)
        {
            PrintPaperSetupData paperSetup = Config.PaperSetupData;
            int workPaperWidth = this.ConvertCoordValue_mm((int)paperSetup.Width);
            int workPaperHeight = this.ConvertCoordValue_mm((int)paperSetup.Height);
            float x = (float)workPaperWidth;
            float y = (float)workPaperHeight;

            _g.TranslateTransform(x, y);
            _g.RotateTransform(180.0f);
        }

        /// <summary>
        /// 画某个元素
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_data"></param>
        /// <param name="_element"></param>
        private void DrawElement(Graphics _g, object _data, Rectangle _bounds, DesignerElementConfig _e)
        {
            // Dispatches on the element type and, for Label and Field, on the presentation: plain
            // text, barcode or QR code. CurrentTime is always drawn as text; any other type or
            // presentation draws nothing.
            switch (_e.ElementType)
            {
                case DesignerElementType.CurrentTime:
                    DrawElement_Label(_g, _data, _bounds, _e);
                    break;
                case DesignerElementType.Picture:
                    DrawElement_Picture(_g, _data, _bounds, _e);
                    break;
                case DesignerElementType.Label:
                    if (_e.PresentType == DesignerElementPresentType.标签格式)
                        DrawElement_Label(_g, _data, _bounds, _e);
                    else if (_e.PresentType == DesignerElementPresentType.条码)
                        DrawElement_FieldBarCode(_g, _data, _bounds, _e);
                    else if (_e.PresentType == DesignerElementPresentType.二维码)
                        DrawElement_FieldQRCode(_g, _data, _bounds, _e);
                    break;
                case DesignerElementType.Field:                   
                    if (_e.PresentType == DesignerElementPresentType.标签格式)
                        DrawElement_FieldLabel(_g,_data, _bounds, _e);
                    else if (_e.PresentType == DesignerElementPresentType.条码)
                        DrawElement_FieldBarCode(_g, _data, _bounds, _e);
                    else if (_e.PresentType == DesignerElementPresentType.二维码)
                        DrawElement_FieldQRCode(_g, _data, _bounds, _e);
                    break;
                default: 
                    break;
            }
        }

        /// <summary>
        /// 画标签
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_data"></param>
        /// <param name="_bounds"></param>
        /// <param name="_e"></param>
        private void DrawElement_Label(Graphics _g, object _data, Rectangle _bounds, DesignerElementConfig _e)
        {
            // The time comes from m_currentTime, which is set when this document is created and
            // never changed, so every label and every later print of this instance shows the same
            // moment.
            string text = "";
            if (_e.ElementType == DesignerElementType.CurrentTime)
                text = this.m_currentTime.ToString(_e.TimeFormat);
            else
                text = _e.Text;

            if (string.IsNullOrEmpty(text))
                return;

            // Positions are relative to the cell, and X is shifted left by the m_offsetX worked
            // out in QueryPageSettings.
            int elementX = _bounds.X + ConvertCoordValue_Pixel(_e.Left) - m_offsetX;
            int elementY = _bounds.Y + ConvertCoordValue_Pixel(_e.Top);
            using (SolidBrush fontBrush = new SolidBrush(Color.Black))
            {
                //在label内做元素画图
                if (_e.AutoSize)
                {
                    // AutoSize draws the text unwrapped, starting from the point.
                    Point point = new Point(elementX, elementY);
                    _g.DrawString(text, _e.Font, fontBrush, point);
                }
                else
                {
                    // Otherwise the text wraps within the element width, and the height is the
                    // measured height of the wrapped text plus 2.
                    int elementWidth = ConvertCoordValue_Pixel(_e.Width);
                    int elementHeight = (int)_g.MeasureString(text, _e.Font, elementWidth).Height + 2;
                    Rectangle rect = new Rectangle(elementX, elementY,
                        elementWidth, elementHeight);
                    _g.DrawString(text, _e.Font, fontBrush, rect);
                }
            }
        }

        /// <summary>
        /// draw picture
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_data"></param>
        /// <param name="_bounds"></param>
        /// <param name="_element"></param>
        private void DrawElement_Picture(Graphics _g, object _data, Rectangle _bounds, DesignerElementConfig _e)
        {
            // A picture element without an image draws nothing; otherwise the image is stretched
            // to the element's width and height, whatever its own aspect ratio.
            if (_e.Image == null)
                return;

            int elementX = _bounds.X + ConvertCoordValue_Pixel(_e.Left) - m_offsetX;
            int elementY = _bounds.Y + ConvertCoordValue_Pixel(_e.Top);
            int elementWidth = ConvertCoordValue_Pixel(_e.Width);
            int elementHeight = ConvertCoordValue_Pixel(_e.Height);
            _g.DrawImage(_e.Image, elementX, elementY, elementWidth, elementHeight);
        }

        /// <summary>
        /// 绘制field 通用标签
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_data"></param>
        /// <param name="_bounds"></param>
        /// <param name="_element"></param>
        private void DrawElement_FieldLabel(Graphics _g, object _data, Rectangle _bounds, DesignerElementConfig _e)
        {
            //text
            string text = _data.GetValue<string>(_e.FieldName);
            // The text is the record's value for FieldName, and an empty value draws nothing.
            if (string.IsNullOrEmpty(text))
                return;

            string suffix = "";
            //attempt to drawdecial Number
            if (!string.IsNullOrEmpty(text) &&
                text.IsNumeric(true) &&
                _e.DecimalPlace > 0)
            {
                // Numeric values are reformatted when DecimalPlace is above 0. If the decimal font
                // size differs from the main font size, the digits after the point become a
                // separately drawn suffix, e.g. "12.50" gives "50".
                text = decimal.Parse(text).Format(_e.DecimalPlace);
                if (_e.DecimalFontSize != _e.Font.Size)
                    suffix = text.ToString().Substring(text.IndexOf(".") + 1);
            }

            int elementX = _bounds.X + ConvertCoordValue_Pixel(_e.Left) - m_offsetX;
            int elementY = _bounds.Y + ConvertCoordValue_Pixel(_e.Top);
            using (SolidBrush brush = new SolidBrush(Color.Black))
            {
                // Without a suffix the text is drawn the same way as a fixed label, honouring
                // AutoSize.
                if (string.IsNullOrEmpty(suffix))
                {
                    if (_e.AutoSize)
                    {
                        Point point = new Point(elementX, elementY);
                        _g.DrawString(text, _e.Font, brush, point);
                    }
                    else
                    {
                        int elementWidth = ConvertCoordValue_Pixel(_e.Width);
                        var size = _g.MeasureString(text, _e.Font, elementWidth);
                        int elementHeight = (int)size.Height + 2;
                        Rectangle rect = new Rectangle(elementX, elementY,
                            elementWidth, elementHeight);
                        _g.DrawString(text, _e.Font, brush, rect);
                    }
                }
                else
                {
                    // The split path always draws from a point and ignores AutoSize and Width; the
                    // prefix keeps the decimal point, e.g. "12.".
                    Point point = new Point(elementX, elementY);
                    string prefix = text.ToString().Substring(0, text.ToString().IndexOf(".") + 1);
                    SizeF size = _g.MeasureString(prefix, _e.Font);
                    _g.DrawString(prefix,
                        _e.Font,
                           brush,
                           point);
                    SizeF m_size = _g.MeasureString(".", _e.Font);

                    //DecimalFont
                    Font deciFont = new Font(_e.Font.FontFamily, _e.DecimalFontSize, _e.Font.Style);
                    SizeF dSize = _g.MeasureString(suffix, deciFont);
                    // The suffix is lowered by the height difference and raised 4 units for every
                    // whole 10 points of font size, but never placed above elementY. E.g. size 12
                    // with heights 20 and 12 gives elementY + 8 - 4 = elementY + 4.
                    int dx = (int)elementY + (int)(size.Height - dSize.Height) - (int)(_e.Font.Size / 10f) * 4;
                    dx = dx < elementY ? elementY : dx;
                    // The suffix starts where the prefix ends, pulled back by half the measured
                    // width of a ".".
                    point = new Point(elementX + (int)size .Width - (int)m_size.Width / 2, dx);
                    _g.DrawString(suffix,
                        deciFont,
                           brush, point);
                    deciFont.Dispose();
                }
            }


        }
        /// <summary>
        /// 绘制Field 条码标签，条形码只有一种格式
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_data"></param>
        /// <param name="_bounds"></param>
        /// <param name="_element"></param>
        private void DrawElement_FieldBarCode(Graphics _g, object _data, Rectangle _bounds, DesignerElementConfig _e)
        {
            // Field elements take the barcode value from the record and Label elements from their
            // fixed text; an empty value draws nothing.
            string barCode = "";
            if (_e.ElementType == DesignerElementType.Field)
                barCode = _data.GetValue<string>(_e.FieldName);
            else
                barCode = _e.Text;

            if (string.IsNullOrEmpty(barCode))
                return;

            // barCodeBounds keeps the element's raw designer values for CreateBarCode, while rect
            // below holds the converted position and size.
            Rectangle barCodeBounds = new Rectangle(_e.Left, _e.Top, _e.Width, _e.Height);
            int width = ConvertCoordValue_Pixel(_e.Width);
            int height = ConvertCoordValue_Pixel(_e.Height);
            // A barcode taller than it is wide is drawn vertically. The encoder then gets the long
            // side plus 100 as its width and the short side plus 5 as its height; horizontally it
            // gets width plus 100 and the plain height.
            bool isVertical = width < height;
            Font font = new System.Drawing.Font("Arial", _e.Font.Size, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            int x = _bounds.X + ConvertCoordValue_Pixel(_e.Left);
            int y = _bounds.Y + ConvertCoordValue_Pixel(_e.Top);
            Rectangle rect = new Rectangle(x, y, width, height);
            EncodingOptions eo = new EncodingOptions();
            eo.Width = (isVertical ? height : width) + 100;
            eo.Height = isVertical ? width + 5 : height;
            eo.Margin = 0;
            // An ApplyBarCodeFormat of 0 selects CODE_128; any other value is cast directly to a
            // ZXing BarcodeFormat.
            BarcodeFormat fomat = _e.ApplyBarCodeFormat == 0 ? BarcodeFormat.CODE_128 : (BarcodeFormat)_e.ApplyBarCodeFormat;
            // Graphics.Transform returns a copy, so savedTransform keeps the matrix as it was,
            // including any page rotation, for the error path.
            Matrix savedTransform = _g.Transform;

            try
            {
                if (isVertical)
                {
                    // The vertical case draws into a rectangle with width and height swapped,
                    // lying just left of the element, and turns it 270 degrees about the element's
                    // top-left corner. E.g. r's bottom-left corner, at offset (-Height, Width)
                    // from that pivot, maps to (Width, Height), so the drawing fills the element's
                    // own area.
                    int sx = rect.X - rect.Height;
                    int sy = rect.Y;
                    int sheight = rect.Height;
                    int swidth = rect.Width;
                    Rectangle r = new Rectangle
                        (
                        sx,
                        sy,
                        sheight,
                        swidth
                        );
                    int rx = sx + sheight;
                    int ry = sy;
                    Matrix m = _g.Transform;
                    m.RotateAt(270, new PointF(rx, ry));
                    _g.Transform = m;
                    Microsoft.WinControls.Common.BarCodeTool.CreateBarCode(_g, r, barCode, font, eo, fomat, barCodeBounds);
                    // A further 90 degrees about the same point completes a full turn, restoring
                    // the earlier orientation for the next element.
                    m.RotateAt(90f, new PointF(rx, ry));
                    _g.Transform = m;
                }
                else
                {
                    Microsoft.WinControls.Common.BarCodeTool.CreateBarCode(_g, rect, barCode, font, eo, fomat, barCodeBounds);
                }
            }
            catch (Exception ex)
            {
                // On failure the transform is restored and a red note is drawn at point (0, 0).
                // Which message appears depends on whether the exception text contains "less than
                // 1 pixel".
                _g.Transform = savedTransform;
                Font nfont = new Font("宋体", 8);
                if (ex.Message.IndexOf("less than 1 pixel") >= 0)
                {
                    using (SolidBrush nbrush = new SolidBrush(Color.Red))
                        _g.DrawString("条码尺寸太小，请修改标签!", nfont, nbrush, new PointF(0, 0));
                }
                else
                {
                    using (SolidBrush nbrush = new SolidBrush(Color.Red))
                        _g.DrawString("条码编码有错，请纠正格式!", nfont, nbrush, new PointF(0, 0));

                }
            }
            finally
            {
                // The Arial font, sized in pixels from the element's font size, is released
                // whether or not the drawing succeeded.
                font.Dispose();
            }
        }
        /// <summary>
        /// 绘制Field_QRCode标签 要有最小边距
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_data"></param>
        /// <param name="_bounds"></param>
        /// <param name="_element"></param>
        private void DrawElement_FieldQRCode(Graphics _g, object _data, Rectangle _bounds, DesignerElementConfig _e)
        {
            // The value comes from the same places as for barcodes: the record field for Field
            // elements, the fixed text otherwise.
            string barCode = "";
            if (_e.ElementType == DesignerElementType.Field)
                barCode = _data.GetValue<string>(_e.FieldName);
            else
                barCode = _e.Text;

            if (string.IsNullOrEmpty(barCode))
                return;

            // The encoder receives the raw designer width and height, not the converted values
            // used for drawing.
            QrCodeEncodingOptions eo = new QrCodeEncodingOptions();
            eo.Width = _e.Width;
            eo.Height = _e.Height;
            eo.Margin = 0;
            Font font = new System.Drawing.Font("Arial", _e.Font.Size);

            Image rawImg = Microsoft.WinControls.Common.BarCodeTool.CreateQRCode(eo, BarcodeFormat.EAN_13, barCode);
            // The trimmed image is stretched into the converted element rectangle, so the code
            // fills the element without the surrounding whitespace that TrimSpace removed.
            Image img = Microsoft.WinControls.Common.GraphicsTool.TrimSpace(rawImg as Bitmap);
            //做了trim处理，去掉首尾空白，要用最小宽度与最小高度来画
            int width = ConvertCoordValue_Pixel(_e.Width);
            int height = ConvertCoordValue_Pixel(_e.Height);
            int x = _bounds.X + ConvertCoordValue_Pixel(_e.Left) - m_offsetX;
            int y = _bounds.Y + ConvertCoordValue_Pixel(_e.Top);
            Rectangle rect = new Rectangle(x, y, width, height);
            _g.DrawImage(img, rect);
            img.Dispose();
            rawImg.Dispose();
        }
        #endregion

        #region 页面位置

        /// <summary>
        /// 获取工作区域边距（已换算成打印坐标）
        /// </summary>
        /// <returns></returns>
        private Padding GetWorkPageMargin()
        {
            // Returns the same values that QueryPageSettings puts in the page margins, truncated
            // to whole hundredths of an inch; PrintPage uses Left and Top as the first cell's
            // position.
            PrintSetupData cfg = Config;
            MarginData margin = cfg.PaperSetupData.Margin;
            int marginTop = ConvertCoordValue_mm((int)margin.Top);
            int marginBottom = ConvertCoordValue_mm((int)margin.Bottom);
            int marginLeft = ConvertCoordValue_mm((int)margin.Left);
            int marginRight = ConvertCoordValue_mm((int)margin.Right);
            return new Padding(marginLeft, marginTop, marginRight, marginBottom);
        }

        /// <summary>
        /// 换成pixel,转换成打印需要的像素数
        /// </summary>
        /// <param name="_val"></param>
        /// <returns></returns>
        private int ConvertCoordValue_Pixel(int _val)
        {
            // Divides the designer value by PixelScale and then converts the result like
            // millimetres into hundredths of an inch, truncated. E.g. 200 with scale 2 gives 100,
            // then 393.7, then 393. A PixelScale of 0 makes the decimal division throw
            // DivideByZeroException.
            PrintSetupData cfg = Config;
            int scale = cfg.LabelSetupData.LabelData.PaperData.PixelScale;
            Decimal corrValue = ((Decimal)_val + 0.00m) / scale;
            return (int)(100 * corrValue / 25.4m);
        }
        /// <summary>
        /// ，mm转成为px后再转成mm（实际打印像素数是对应mm，但不是PrintDocument的坐标系，它自身有个转换PageUnit默认100分之一英寸）
        /// </summary>
        /// <param name="_val"></param>
        /// <returns></returns>
        private int ConvertCoordValue_mm(int _val)
        {
            // Multiplies by 100 / 25.4 and truncates toward zero, e.g. 3 mm gives 11.81 and so 11;
            // negative values are also truncated toward zero.
            return (int)(100 * (decimal)_val / 25.4m);
        }
        #endregion

        #region 背景图
        /// <summary>
        ///创建背景图
        /// </summary>
        /// <returns></returns>
        private Image CreateBackground()
        {
            // Returns null when any part of the configuration chain, the background or its image
            // is absent; DrawLabel then draws no background.
            PrintSetupData cfg = Config;
            if (cfg == null ||
                   cfg.LabelSetupData == null ||
                   cfg.LabelSetupData.LabelData == null ||
                   cfg.LabelSetupData.LabelData.PaperData == null)
                return null;

            //创建矩形标签打印的背景图
            PaperData paperData = Config.LabelSetupData.LabelData.PaperData;
            BackgroundData bg = paperData.Background;
            if (bg == null || bg.Image == null)
                return null;

            // The size passed to Zoom is the paper size less the background margins, in designer
            // units, e.g. a width of 400 with margins 20 and 30 gives 350.
            int width = paperData.Width - bg.Margin.Left - bg.Margin.Right;
            int height = paperData.Height - bg.Margin.Top - bg.Margin.Bottom;
            return bg.Image.Zoom(width, height);
        }

        /// <summary>
        /// 获得背景画图范围
        /// </summary>
        /// <returns></returns>
        private Rectangle GetBackgroundBounds(Rectangle _rect)
        {
            // Insets the cell by the converted background margins. The size shrinks by the
            // converted sum of the two margins, not by the sum of the converted margins. E.g. with
            // scale 1, margins of 10 and 10 convert together to 78, while each alone gives 39 and
            // shifts the position by 39.
            PrintSetupData cfg = Config;
            BackgroundData bg = cfg.LabelSetupData.LabelData.PaperData.Background;
            int x = ConvertCoordValue_Pixel(bg.Margin.Left);
            int y = ConvertCoordValue_Pixel(bg.Margin.Top);
            int width = ConvertCoordValue_Pixel(bg.Margin.Left + bg.Margin.Right);
            int height = ConvertCoordValue_Pixel(bg.Margin.Top + bg.Margin.Bottom);
            return new Rectangle(_rect.X + x, _rect.Y + y,
                _rect.Width - width, _rect.Height - height);
        }
        #endregion
    }
}
