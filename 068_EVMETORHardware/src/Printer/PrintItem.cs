using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace EVMETOR.Hardware.Printer
{
    /// <summary>
    /// 打印项目，主要用于样品单或票据
    /// </summary>
    public class PrintItem
    {
        /// <summary>
        /// Rows is created here, so AddNewRow can add to it without a null check; a caller that
        /// assigns Rows replaces this list.
        /// </summary>
        public PrintItem()
        {
            this.Rows = new List<PrintRow>();
        }

        /// <summary>
        /// 文档名称
        /// </summary>
        public string DocumentName { get; set; }

        /// <summary>
        /// 行间距
        /// </summary>
        public int LineMargin { get; set; }

        /// <summary>
        /// 添加一行打印内容
        /// </summary>
        /// <returns></returns>
        public PrintRow AddNewRow()
        {
            // Set OwningItem before the row is used, because AppendCell reads OwningItem.Rows to
            // find its own index.
            PrintRow row = new PrintRow();
            row.OwningItem = this;
            this.Rows.Add(row);
            return row;
        }

        /// <summary>
        /// 打印行集合
        /// </summary>
        public IList<PrintRow> Rows { get; set; }
    }

    /// <summary>
    /// 打印行
    /// </summary>
    public class PrintRow
    {
        public PrintRow()
        {
            this.Cells = new List<PrintCell>();
        }

        /// <summary>
        /// 拼接打印内容
        /// </summary>
        /// <param name="content"></param>
        /// <param name="percentWidth"></param>
        /// <param name="horizontalAlignment"></param>
        /// <returns></returns>
        public PrintRow AppendCell(string content, int percentWidth, StringAlignment horizontalAlignment = StringAlignment.Near)
        {
            PrintCell cell = new PrintCell(percentWidth);
            cell.Content = content;
            cell.HorizontalAlignment = horizontalAlignment;
            cell.OwningRow = this;
            this.Cells.Add(cell);
            // This needs OwningItem to be set. A row built with new PrintRow() and no owner throws
            // here, and a row not in the owner's Rows gets RowIndex -1.
            int rowIndex = this.OwningItem.Rows.IndexOf(this);
            cell.RowIndex = rowIndex;
            return this;
        }

        /// <summary>
        /// 打印内容集合
        /// </summary>
        public IList<PrintCell> Cells { get; set; }

        /// <summary>
        /// 打印内容集合
        /// 返回的是每个打印内容的行高
        /// 中最大的行高，这里如果设计到多
        /// 个尺寸的内容则可能会不整齐
        /// </summary>
        public int MaxHeight
        {
            get
            {
                // Max over an empty Cells list throws InvalidOperationException, so call this only
                // on rows that have at least one cell.
                return this.Cells.Max(c => c.HeightPoint);
            }
        }

        /// <summary>
        /// 打印项
        /// </summary>
        public PrintItem OwningItem { get; set; }
    }

    /// <summary>
    /// 打印内容
    /// </summary>
    public class PrintCell
    {
        /// <summary>
        /// 默认的打印字体
        /// </summary>
        public static readonly Font DefaultPrintFont = new Font("宋体", 9);

        public PrintCell(int percentWidth)
        {
            // Every cell shares the one static DefaultPrintFont instance, so disposing or changing
            // it affects all cells.
            this.Font = PrintCell.DefaultPrintFont;
            this.WidthPercent = percentWidth;
            this.VerticalAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// 打印内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 水平对齐方式
        /// </summary>
        public StringAlignment HorizontalAlignment { get; set; }

        /// <summary>
        /// 垂直对齐方式
        /// </summary>
        public StringAlignment VerticalAlignment { get; set; }

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font { get; set; }

        /// <summary>
        /// 行索引
        /// </summary>
        public int RowIndex { get; set; }

        /// <summary>
        /// 当前内容行
        /// </summary>
        public PrintRow OwningRow { get; set; }

        /// <summary>
        /// 宽度百分比
        /// </summary>
        public int WidthPercent { get; private set; }

        /// <summary>
        /// 根据宽度百分比算出实际的偏移距离
        /// </summary>
        public int WidthPoint { get; set; }

        /// <summary>
        /// 垂直方向上使用的实际的偏移距离
        /// </summary>
        public int HeightPoint { get; set; }
    }
}
