/*
 * Paints DataGridViewEx cells by hand from CellPainting event arguments: column headers, including
 * layered spanning headers built from trees of DataGridViewCrossColumn, row headers with an
 * optional state icon, and data cells. DrawColumnHeaderCell, DrawRowHeaderCell and DrawDataCell
 * are the entry points. Data cells take either the rich-label path or the default path; the
 * default path computes one ContentParameters layout and then draws background, spinner, tree
 * icon, mark, icon, text and footer over each other in that order. Some values produced while
 * painting are stored on columns, cells and rows through the extension classes: a leaf header's X,
 * which later header paints read back to place the spanning bands, the hot areas of spinners and
 * rich items, and a row's height. Disabled cells get a translucent mask, which rich cells draw
 * through an off-screen bitmap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls.Common;
using Microsoft.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Properties;
namespace Microsoft.WinControls
{
    /// <summary>
    /// 单元格绘制工具
    /// </summary>
    public class CellDrawTool
    {
        #region 表头绘制

        /// <summary>
        /// 绘制表头行头
        /// </summary>
        public static void DrawColumnHeaderCell(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            // Applies the grid's chosen text quality before any header text is measured; the
            // cross-header helpers later switch the same Graphics to AntiAliasGridFit.
            e.Graphics.TextRenderingHint = _dg.TextQuality;
            // Column index -1 is the top-left corner cell above the row headers. It, and every
            // header of a grid without cross columns, takes the plain path, which also keeps
            // GetParentColumn from being called with -1, since that method indexes Columns by the
            // index it is given.
            if (e.ColumnIndex == -1 || _dg.CrossColumns.Count == 0)
            {
                DrawColumnHeader_DefaultCell(_dg, e);
            }
            else if (GetParentColumn(_dg, e.ColumnIndex) is DataGridViewCrossColumn)
            {
                // GetParentColumn returns one of three things: the top-level CrossColumns entry
                // whose tree contains this column, the column itself when it is listed directly,
                // or null. Only a cross column starts the layered drawing at layer 0; the other
                // two cases fall through to the plain header.
                DrawColumnHeader_CrossCell(_dg, GetParentColumn(_dg, e.ColumnIndex) as DataGridViewCrossColumn, 0, e);
            }
            else
            {
                DrawColumnHeader_DefaultCell(_dg, e);
            }
        }

        /// <summary>
        /// Walks one cross column's children depth-first while the single header cell e is painted.
        /// A nested cross column recurses one layer deeper and then paints its own spanning band. A
        /// leaf is drawn only when it is the column being painted, and its left X is stored so the
        /// bands above it can be placed from it. After the loop, the band for this cross column is
        /// painted at its own layer.
        /// </summary>
        private static void DrawColumnHeader_CrossCell(DataGridViewEx _dg, DataGridViewCrossColumn _crossColumn, int _layerIndex, DataGridViewCellPaintingEventArgs e)
        {
            foreach (DataGridViewColumn c in _crossColumn.Columns)
            {
                if (c is DataGridViewCrossColumn)
                {
                    DataGridViewCrossColumn col = c as DataGridViewCrossColumn;
                    DrawColumnHeader_CrossCell(_dg, col, _layerIndex + 1, e);
                    DrawColumnHeader_CrossSpanCell(_dg, col, _layerIndex + 1, e);
                }
                else
                {
                    if (c == _dg.Columns[e.ColumnIndex])
                    {
                        // The leaf fills every header row below the cross-column layers above it.
                        // With 3 header rows and a leaf directly under a top-level cross column
                        // (layer 0), it gets 3 - 0 - 1 = 2 rows, counted up from the bottom of the
                        // header.
                        DrawColumnHeader_CrossLeafCell(_dg, e, _dg.ColumnHeaderRowCount - _layerIndex - 1);
                        // The X is recorded after the leaf is drawn and before the bands are
                        // painted. A band whose first leaf is this column therefore uses the X of
                        // the current paint, while bands painted during another leaf's paint use
                        // the X recorded the last time their first leaf was painted.
                        DataGridViewColumnExtension.SetCorssCellInitX(c, e.CellBounds.X);
                    }
                }
            }
            DrawColumnHeader_CrossSpanCell(_dg, _crossColumn, _layerIndex, e);
        }
        /// <summary>
        /// 绘制跨列的表头
        /// </summary>
        private static void DrawColumnHeader_CrossSpanCell(DataGridViewEx _dg, DataGridViewCrossColumn _crossColumn, int _layerIndex, DataGridViewCellPaintingEventArgs e)
        {
            // Leaves are collected depth-first, so columns[0] is the leftmost leaf in tree order;
            // both the band's left edge and the Tag check come from it. A cross column with no
            // leaf at all would make columns[0] throw.
            List<DataGridViewColumn> columns = GetChildColumns(_dg, _crossColumn, null);
            // Nothing is painted for a band whose first leaf has no header-cell Style.Tag.
            if (columns[0].HeaderCell.Style.Tag == null) return;
            Graphics g = e.Graphics;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // Every header row has the same integer-divided height. A 60-pixel header with 3 rows
            // gives rw = 20, so layer 1 starts at y = 20; any remainder pixels are left below the
            // last row.
            int rw = _dg.ColumnHeadersHeight / _dg.ColumnHeaderRowCount;
            int x = DataGridViewColumnExtension.GetCorssCellInitX(columns[0]);
            int y = _layerIndex * rw;
            // The band width is the sum of the header widths of all its leaf columns; three leaves
            // of 80, 60 and 60 give 200.
            int w = GetCrossCellWidth(_dg, columns);
            int h = rw;

            //背景
            SolidBrush sliBackGround = new SolidBrush(_dg.ColumnHeadersDefaultCellStyle.BackColor);
            Rectangle rect = new Rectangle(x, y, w, h);
            if (_dg.HeaderBackgroundImage == null)
            {
                g.FillRectangle(sliBackGround, rect);
            }
            else
            {
                g.DrawImage(_dg.HeaderBackgroundImage, rect);
            }

            //单元格边框
            int left = x;
            // Borders are drawn one pixel above the band's top, the same offset the leaf and plain
            // headers use, so horizontal lines of neighbouring header cells meet.
            int top = y - 1;
            int right = left + w - 1;
            int bottom = top + h;
            Pen pen = new Pen(_dg.GridColor);
            Pen pen1 = new Pen(_dg.GridColor);
            // Color.Empty on a header border color means it is not set, and the grid color is kept
            // for that direction.
            if (_dg.HeaderHorizontalBorderColor != Color.Empty) pen.Color = _dg.HeaderHorizontalBorderColor;
            if (_dg.HeaderVerticalBorderColor != Color.Empty) pen1.Color = _dg.HeaderVerticalBorderColor;

            if (_dg.ColumnHeadersBorderStyle != DataGridViewHeaderBorderStyle.None)
            {
                g.DrawLine(pen, left, top, right, top);
                g.DrawLine(pen1, right, top, right, bottom);
                g.DrawLine(pen, left, bottom, right, bottom);

                // The extra left line and the second top line are added only when the control has
                // no border of its own but asks for outer cell borders, so the outside of the
                // header is still framed.
                if (_dg.BorderStyle == BorderStyle.None && _dg.IsDrawCellOutBorder)
                {
                    // GetFirstVisibleColumn returns e.ColumnIndex only when the cell is in the
                    // leftmost drawn position, otherwise -99, so this comparison is true only for
                    // that cell.
                    if (GetFirstVisibleColumn(_dg, e) == e.ColumnIndex)
                    {
                        g.DrawLine(pen1, left, top, left, bottom);
                    }

                    g.DrawLine(pen, left, top + 1, right, top + 1);
                }
            }
            //文字
            string text = _crossColumn.HeaderText;
            Font font = _dg.ColumnHeadersDefaultCellStyle.Font;
            //标头文字宽度取文字宽度，超过跨列宽度时取跨列宽度
            int max = (int)g.MeasureString(text, font).Width + 5;
            max = max > w ? w : max;
            SizeF sizeF = g.MeasureString(text, font, max);
            int ht = (int)sizeF.Height;

            //左上角坐标
            int xt = x + (w - max) / 2;
            // The text is centered vertically in the band and moved 2 pixels down; the result is
            // relative to top, which already lies one pixel above y.
            int yt = top + (h - ht) / 2 + 2;
            //画文字
            SolidBrush sliTxt = new SolidBrush(_dg.ColumnHeadersDefaultCellStyle.ForeColor);
            Rectangle txtRect = new Rectangle(xt, yt, max, ht);

            StringFormat gf = new StringFormat();
            gf.Alignment = StringAlignment.Center;
            g.DrawString(text, font, sliTxt, txtRect, gf);
            // The brushes, pens and format are created on each call and released here, once the
            // band is drawn.
            sliBackGround.Dispose();
            pen.Dispose();
            pen1.Dispose();
            sliTxt.Dispose();
            gf.Dispose();
        }
        /// <summary>
        /// 绘制跨列的表头的叶子点的列
        /// </summary>
        private static void DrawColumnHeader_CrossLeafCell(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, int _hcount)
        {
            // The text is the header cell's e.Value, drawn over only the bottom _hcount rows of
            // the header so the rows above stay free for the spanning bands. Example:
            // CellBounds.Bottom = 60, rw = 20 and _hcount = 2 give y = 19 and h = 41.
            DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
            Graphics g = e.Graphics;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit ;
            string text = e.Value != null ? e.Value.ToString() : "";
            int rw = _dg.ColumnHeadersHeight / _dg.ColumnHeaderRowCount;
            int x = e.CellBounds.X;
            int y = (e.CellBounds.Bottom) - _hcount * rw - 1;
            int w = e.CellBounds.Width;
            int h = _hcount * rw + 1;

            Rectangle rect;

            //背景
            SolidBrush sliHeader = new SolidBrush(_dg.ColumnHeadersDefaultCellStyle.BackColor);
            if (_dg.HeaderBackgroundImage == null)
            {
                rect = new Rectangle(x, y, w, h);
                g.FillRectangle(sliHeader, rect);
            }
            else
            {
                // With a background image, the rectangle is widened by 20 pixels, so the image is
                // stretched beyond the cell's right edge.
                rect = new Rectangle(x, y, w + 20, h);
                g.DrawImage(_dg.HeaderBackgroundImage, rect);
            }

            //单元格边框
            int left = x;
            int top = y - 1;
            int right = left + w - 1;
            int bottom = top + h;
            Pen pen = new Pen(_dg.GridColor);
            Pen pen1 = new Pen(_dg.GridColor);
            if (_dg.HeaderHorizontalBorderColor != Color.Empty) pen.Color = _dg.HeaderHorizontalBorderColor;
            if (_dg.HeaderVerticalBorderColor != Color.Empty) pen1.Color = _dg.HeaderVerticalBorderColor;
            if (_dg.ColumnHeadersBorderStyle != DataGridViewHeaderBorderStyle.None)
            {
                g.DrawLine(pen, left, top, right, top);
                g.DrawLine(pen1, right, top, right, bottom);
                g.DrawLine(pen, left, bottom, right, bottom);
            }
            //文字 
            DataGridViewContentAlignment contentAlign = (int)column.HeaderCell.Style.Alignment == 0 ? column.DefaultCellStyle.Alignment : column.HeaderCell.Style.Alignment;
            StringFormat sf = GetAlignmentFormat(contentAlign);

            int mWidth = w;

            // The height is measured with the text wrapped to the cell width. The text rectangle
            // gets that height and is centered vertically in the leaf area, plus 2 pixels.
            int tHeight = (int)g.MeasureString(text, _dg.ColumnHeadersDefaultCellStyle.Font, mWidth).Height;

            //左上角坐标
            int xt = left;
            int yt = top + (h - tHeight) / 2 + 2;
            //画文字
            SolidBrush sliTxt = new SolidBrush(_dg.ColumnHeadersDefaultCellStyle.ForeColor);
            Rectangle txtRect = new Rectangle(xt, yt, mWidth, tHeight);

            g.DrawString(text, _dg.ColumnHeadersDefaultCellStyle.Font, sliTxt, txtRect, sf);
            sliHeader.Dispose();
            pen.Dispose();
            pen1.Dispose();
            sliTxt.Dispose();
        }
        /// <summary>
        /// 绘制普通的表头
        /// </summary>
        private static void DrawColumnHeader_DefaultCell(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            //边框画笔
            Pen penHor = new Pen(_dg.CellBorderColor);
            // Both border pens start from the grid's CellBorderColor and are replaced by the
            // header-specific colors when those are set, that is, not Color.Empty.
            Pen penVer = new Pen(_dg.CellBorderColor);
            if (_dg.HeaderHorizontalBorderColor != Color.Empty) penHor = new Pen(_dg.HeaderHorizontalBorderColor);
            if (_dg.HeaderVerticalBorderColor != Color.Empty) penVer = new Pen(_dg.HeaderVerticalBorderColor);
            Graphics g = e.Graphics;
            // For the corner cell the clip bounds serve as the drawing area, and its bottom and
            // right lines are placed at the clip height and width measured from the control
            // origin.
            Rectangle rect = e.ClipBounds;
            //行头左上角
            if (e.ColumnIndex == -1)
            {
                SolidBrush sliHeader = new SolidBrush(_dg.RowHeadersDefaultCellStyle.BackColor);
                g.FillRectangle(sliHeader, e.ClipBounds);
                g.DrawLine(penHor, 0, rect.Height, rect.Width, rect.Height);
                g.DrawLine(penVer, rect.Width, 0, rect.Width, rect.Height - 1);

                // As with the column headers, the top and left edges of the corner are drawn only
                // when the control has no border but outer cell borders are requested.
                if (_dg.BorderStyle == BorderStyle.None && _dg.IsDrawCellOutBorder)
                {
                    g.DrawLine(penHor, 0, 0, rect.Width, 0);
                    g.DrawLine(penVer, 0, 0, 0, rect.Height - 1);
                }
            }
            //表头
            else
            {
                DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
                int x = e.CellBounds.X;
                int y = e.CellBounds.Y;
                int width = e.CellBounds.Width;
                int height = e.CellBounds.Height;

                string text = e.Value == null ? "" : e.Value.ToString();

                //背景
                Color background = column.HeaderCell.Style.BackColor != Color.Empty ? column.HeaderCell.Style.BackColor : _dg.ColumnHeadersDefaultCellStyle.BackColor;
                SolidBrush sliHeader = new SolidBrush(background);
                if (_dg.HeaderBackgroundImage == null)
                {
                    rect = new Rectangle(x, y, width, height);
                    g.FillRectangle(sliHeader, rect);
                }
                else
                {
                    // The image path widens the rectangle by 5 pixels and tiles the image across
                    // it through DrawBackgroundImage.
                    rect = new Rectangle(x, y, width + 5, height);
                    DrawBackgroundImage(g, rect, _dg.HeaderBackgroundImage);
                }
                //单元格边框
                int left = x;
                int top = y - 1;
                int right = left + width - 1;
                int bottom = top + height;
                if (_dg.ColumnHeadersBorderStyle != DataGridViewHeaderBorderStyle.None)
                {
                    g.DrawLine(penHor, left, top, right, top);

                    // IsDrawRightLine can refuse the right line only on the last visible column.
                    // Even there the line is drawn when outer borders are requested without a
                    // control border, or when the control has a border and the cell ends more than
                    // 2 pixels before the control's width.
                    if (IsDrawRightLine(_dg, e, rect, left, top, right, bottom))
                    {
                        g.DrawLine(penVer, right, top, right, bottom);
                    }
                    g.DrawLine(penHor, left, bottom, right, bottom);

                    if (_dg.BorderStyle == BorderStyle.None && _dg.IsDrawCellOutBorder)
                    {
                        if (GetFirstVisibleColumn(_dg, e) == e.ColumnIndex)
                        {
                            g.DrawLine(penVer, left, top, left, bottom);
                        }
                        g.DrawLine(penHor, left, top + 1, right, top + 1);

                        // In the outer-border case, the last visible column also gets its right
                        // line here, whatever IsDrawRightLine decided.
                        if (GetLastVisibleColumnIndex(_dg) == e.ColumnIndex)
                        {
                            g.DrawLine(penVer, right, top, right, bottom);
                        }
                    }
                }

                //文字
                Color foreColor = column.HeaderCell.Style.ForeColor != Color.Empty ? column.HeaderCell.Style.ForeColor : _dg.ColumnHeadersDefaultCellStyle.ForeColor;
                SolidBrush sliTxt = new SolidBrush(foreColor);

                StringFormat gf;
                if (e.ColumnIndex >= 0)
                {
                    DataGridViewContentAlignment contentAlign = (int)column.HeaderCell.Style.Alignment == 0 ? column.DefaultCellStyle.Alignment : column.HeaderCell.Style.Alignment;
                    gf = GetAlignmentFormat(contentAlign);
                }
                else
                {
                    gf = new StringFormat();
                    gf.Alignment = StringAlignment.Center;
                }


                int tWidth = width;
                int tHeight = (int)g.MeasureString(text, _dg.ColumnHeadersDefaultCellStyle.Font, tWidth).Height;
                //左上角坐标
                int xt = left;
                int yt = top + (height - tHeight) / 2 + 1;

                // For right alignment with a filter set on the column, the text rectangle moves
                // left by the selected-filter icon's width, so the icon drawn at the right edge
                // does not cover the text. Other alignments keep the full width.
                int iconWidth = gf.Alignment == StringAlignment.Far && DataGridViewColumnExtension.GetFilter(column) != null
                                                   ? Resources.arrow_filterSelected.Size.Width
                                                   : 0;
                //画文字
                Rectangle txtRect = new Rectangle(xt - iconWidth, yt, tWidth, tHeight);

                g.DrawString(text, _dg.ColumnHeadersDefaultCellStyle.Font, sliTxt, txtRect, gf);
                // The filter icon follows the text. For near alignment it sits 2 pixels after the
                // measured text, for center alignment directly after the centered text, and for
                // far alignment against the right of the text rectangle. Example: a 100-pixel
                // rectangle at xt = 10 holding 40-pixel centered text gives iconX = 10 + 30 + 40 =
                // 80.
                if (DataGridViewColumnExtension.GetFilter(column) != null)
                {
                    Form filter = column.HeaderCell.Tag != null ? column.HeaderCell.Tag as Form : null;
                    Bitmap icon = Resources.arrow_filter;
                    icon = GraphicsTool.GetTransparentBackgroundImage(icon);
                    SizeF size = g.MeasureString(text, _dg.ColumnHeadersDefaultCellStyle.Font);
                    int iconX = xt + (int)size.Width + 2;
                    if (gf.Alignment == StringAlignment.Center) //居中
                    {
                        iconX = xt + (txtRect.Width - (int)size.Width) / 2 + (int)size.Width;
                    }
                    if (gf.Alignment == StringAlignment.Far) //居右
                    {
                        iconX = xt + txtRect.Width - icon.Width;
                    }
                    // The icon is centered vertically on the unwrapped text height and then raised
                    // 2 pixels.
                    float offsetY = (size.Height - icon.Height) / 2;
                    g.DrawImage(icon, iconX, yt + offsetY - 2);
                }
            }
        }
        /// <summary>
        /// 获取父
        /// </summary>
        private static DataGridViewColumn GetParentColumn(DataGridViewEx _dg, int _columnIndex)
        {
            // Only the top-level entries of CrossColumns are scanned, and the first whose tree
            // contains the column, compared by reference, is returned. The caller must pass an
            // index of 0 or more.
            foreach (DataGridViewColumn c in _dg.CrossColumns)
            {
                if (c is DataGridViewCrossColumn)
                {
                    if (IsInCrossHeader(_dg, c as DataGridViewCrossColumn, _columnIndex))
                    {
                        return c;
                    }
                }
                else
                {
                    if (c == _dg.Columns[_columnIndex]) return _dg.Columns[_columnIndex];
                }
            }
            return null;
        }
        /// <summary>
        /// 指定列是否在指定的跨列表头中
        /// </summary>
        private static bool IsInCrossHeader(DataGridViewEx _dg, DataGridViewCrossColumn _corssColumn, int _columnIndex)
        {
            bool isIn;
            // Searches the cross column's tree depth-first and returns at the first leaf that is
            // the same object as Columns[_columnIndex]; an empty tree gives false.
            foreach (DataGridViewColumn c in _corssColumn.Columns)
            {
                if (c is DataGridViewCrossColumn)
                {
                    isIn = IsInCrossHeader(_dg, c as DataGridViewCrossColumn, _columnIndex);
                    if (isIn) return true;
                }
                else
                {
                    if (c == _dg.Columns[_columnIndex]) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取指定的跨列表头下的所有非跨列表头的 子字段列表
        /// </summary>
        private static List<DataGridViewColumn> GetChildColumns(DataGridViewEx _dg, DataGridViewCrossColumn _crossColumn, List<DataGridViewColumn> _columns)
        {
            // The list is created on the outermost call and passed down the recursion, so the
            // leaves of all nested cross columns end up in one list, in left-to-right tree order.
            if (_columns == null)
            {
                _columns = new List<DataGridViewColumn>();
            }
            foreach (DataGridViewColumn c in _crossColumn.Columns)
            {
                if (c is DataGridViewCrossColumn)
                {
                    GetChildColumns(_dg, c as DataGridViewCrossColumn, _columns);
                }
                else
                {
                    _columns.Add(c);
                }
            }
            return _columns;
        }
        /// <summary>
        /// 获取交叉框的宽度
        /// </summary>
        private static int GetCrossCellWidth(DataGridViewEx _dg, List<DataGridViewColumn> _columns)
        {
            // An empty list gives a width of 0.
            int w = 0;
            foreach (DataGridViewColumn c in _columns)
            {
                w += c.HeaderCell.Size.Width;
            }
            return w;
        }
        #endregion

        // ------------------------------ //

        #region 行头绘制

        /// <summary>
        /// 绘制行头
        /// </summary>
        public static void DrawRowHeaderCell(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            // Only row-header cells of data rows are painted; the corner cell (row -1) and data
            // cells return untouched.
            if (e.RowIndex < 0 || e.ColumnIndex != -1) return;
            Graphics g = e.Graphics;
            // The text rendering hint is saved and restored so the AntiAliasGridFit setting does
            // not carry over to cells painted later on the same Graphics.
            System.Drawing.Text.TextRenderingHint old = g.TextRenderingHint;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit ;
            // The row header gets the same background and border treatment as a data cell; with
            // column -1 there is no cell object, so the current-cell border logic sees null.
            DrawDataCellBorder(_dg, e, 1);
            DrawRowHeaderIcon(_dg, e);

            g.TextRenderingHint = old;
        }

        private static void DrawRowHeaderIcon(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            Graphics g = e.Graphics;

            // An icon needs three things: a field name, an image list and a data source. Without
            // any one of them, the row header gets no icon.
            bool isCanGetIcon = !string.IsNullOrEmpty(_dg.RowStateIconFieldName) && _dg.RowStateIconList != null && _dg.DataSource != null;
            if (!isCanGetIcon) return;

            object data = _dg.Rows[e.RowIndex].DataBoundItem;
            string iconKey = "";
            // The switch compares the exact runtime type name, so a class derived from DataTable
            // or DataView is read through the default branch as a plain object property.
            switch (_dg.DataSource.GetType().Name)
            {
                case "DataTable":
                    DataTable dataTable = _dg.DataSource as DataTable;
                    if (dataTable.Columns.Contains(_dg.RowStateIconFieldName))
                    {
                        // DataTable rows are read by the grid's row index, so the key comes from
                        // the table row at the same position as the grid row; a missing column
                        // leaves the key empty.
                        iconKey = dataTable.Rows[e.RowIndex][_dg.RowStateIconFieldName].ToString();
                    }
                    break;
                case "DataView":
                    DataView dataView = _dg.DataSource as DataView;
                    if (dataView.Table.Columns.Contains(_dg.RowStateIconFieldName))
                    {
                        iconKey = dataView[e.RowIndex][_dg.RowStateIconFieldName].ToString();
                    }
                    break;
                default:
                    // For any other source, the key is read by property name from the row's bound
                    // item.
                    iconKey = Entity.GetValue<string>(data, _dg.RowStateIconFieldName);
                    break;
            }




            // The icon is drawn only when the key names an image in the list; an empty key draws
            // nothing.
            if (!string.IsNullOrEmpty(iconKey) && _dg.RowStateIconList.Images.ContainsKey(iconKey))
            {
                int y = e.CellBounds.Top;
                // The X offset is used as an absolute position, while the Y offset is added to the
                // top of the row's cell.
                Point offset = new Point(_dg.RowStateIconOffsetX, y + _dg.RowStateIconOffsetY);
                Image image = _dg.RowStateIconList.Images[iconKey];
                // A disabled grid draws the grey version of the icon produced by GraphicsTool.
                if(!_dg.Enabled) image = GraphicsTool.GetDisableImage(image as Bitmap);
                g.DrawImage(image, offset);
            }
        }
        #endregion

        // ------------------------------ //

        #region 值绘制(统一绘制方式,旧的已废弃)

        public static bool DrawDataCell(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Cells reported hidden by IsHide are not painted; like every other path, this one
                // returns true.
                if (_dg.IsHide(e))
                {
                    return true;
                }
                DataGridViewColumn col = _dg.Columns[e.ColumnIndex];
                // The type name is matched exactly, so only DataGridViewRichLabelColumnEx itself
                // takes the rich path, not a subclass. Every other column type, checkbox columns
                // included, takes the default path followed by the disabled mask.
                switch (col.GetType().Name)
                {
                    case "DataGridViewRichLabelColumnEx":
                        DrawDataCell_Rich(_dg, e);
                        // The bottom-line repair needs both a color and a non-zero offset. The
                        // border repair runs after the rich content, so its rounded border lies on
                        // top.
                        if (_dg.RepairBottomLineColor != Color.Empty && _dg.RepairBottomLineOffsetY != 0)
                        {
                            RepairDataCellBottomLine(_dg, e);
                        }
                        if (_dg.IsRepairBorder)
                        {
                            RepairDataCellBorder(_dg, e);
                        }
                        break;
                    default:
                        DrawDataCell_Default(_dg, e);
                        DrawDataCell_DisableMask(_dg, e);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while painting is shown to the user in a message box with
                // its stack trace, and true is still returned.
                MessageBox.Show("组件出错：" + ex.Message + "\r\n：详细信息:" + ex.StackTrace, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return true;
        }
        private static bool DrawDataCell_Default(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            Graphics g = e.Graphics;
            g.TextRenderingHint = _dg.TextQuality;

            // The content layout is computed once, before drawing; the spinner, icons and text all
            // take their positions from this shared ContentParameters.
            ContentParameters para = GetContentPosition(_dg, e);

            // The background and border go first so that everything else is drawn over them.
            DrawDataCellBorder(_dg, e);

            DrawDataCellNumericSpinner(_dg, e, para);
            // The EC icon must come before the mark sign: it stores its size in para, and
            // DrawMarkSign uses that size to place the mark to its right.
            DrawDataCellEcIcon(_dg, e, para);


            //绘制标记图标
            DrawMarkSign(_dg, e, para);


            DrawDataCellIcon(_dg, e, para);

            DrawDataCellText(_dg, e, para);
            // The footer computes its own layout from the footer text and is drawn last, over the
            // cell text.
            DrawDataCellFooter(_dg, e);

            return true;
        }

        /// <summary>
        /// 绘制自定义边框
        /// </summary>
        internal static void DrawDataCellBorder(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, int _ox = 0, Graphics g = null, bool _isEnable = true, bool _isDrawBackground = true)
        {
            // With _isEnable false, the cell is drawn into an off-screen bitmap: the rectangle
            // moves to the origin and the Graphics passed as g replaces e.Graphics, so the caller
            // must supply g.
            Rectangle rect = GetCellBounds(e, _isEnable);
            g = _isEnable ? e.Graphics : g;
            int left = rect.X;
            int top = rect.Y;
            int right = left + rect.Width - _ox - 1;
            int bottom = top + rect.Height - 1;
            int width = rect.Width;
            int height = rect.Height;
            // The background color already includes the selection and disabled states, worked out
            // by GetCellBackColor.
            Color bgColor = GetCellBackColor(_dg, e.RowIndex, e.ColumnIndex, e.CellStyle);
            //判断是否最后一行
            int lastVisibleRowIndex = GetLastVisibleRowIndex(_dg);
            int spaceOffset = _dg.ListViewItemParameters.Space;
            // Row headers (column -1) have no cell, so the current-cell border and the color
            // handler below receive null.
            DataGridViewCell cell = e.ColumnIndex >= 0 ? _dg.Rows[e.RowIndex].Cells[e.ColumnIndex] : null;

            //背景
            Rectangle layout = new Rectangle(left, top, width, height);
            // The whole cell is first cleared to the grid's background color, which shows as the
            // gap between list-view items.
            if (_isDrawBackground)
            {
                using (SolidBrush bgBrush = new SolidBrush(_dg.BackgroundColor))
                {
                    g.FillRectangle(bgBrush, layout);
                }
            }

            // In list-view mode, a cell whose value is null is an empty slot, and only the cleared
            // background is left.
            if (_dg.ViewMode == GridViewMode.ListView && e.RowIndex >= 0 && e.ColumnIndex >= 0 && _dg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
            {
                return;
            }
            // The item area is inset by Space on every side: a 100 by 40 cell at (0,0) with Space
            // 4 gives (4,4,92,32).
            layout = new Rectangle(left + spaceOffset, top + spaceOffset, width - 2 * spaceOffset, height - 2 * spaceOffset);

            // Rounded items are drawn only in list-view mode with a non-zero radius; every other
            // case draws a plain rectangle through DrawBoder_ListMode_CustomBorder.
            if (_dg.ViewMode == GridViewMode.ListView && _dg.ListViewItemParameters.Radius != 0)
            {
                int radius = _dg.ListViewItemParameters.Radius;
                // The border rectangle is one pixel smaller, so the fill stays inside the outline
                // drawn on layout.
                Rectangle borderRect = new Rectangle(layout.Left, layout.Top, layout.Width - 1, layout.Height - 1);
                //填充圆角矩形区域
                if (_isDrawBackground)
                {
                    BorderTool.FillArcArea(g, borderRect, bgColor, _dg.BackgroundColor, radius);
                }

                // The current cell gets the selected border width and color.
                int borderWidth = cell == _dg.CurrentCell ? _dg.SelectedCellBorderWidth : _dg.CellBorderWidth;
                Color borderColor = cell == _dg.CurrentCell ? _dg.SelectedCellBorderColor : _dg.CellBorderColor;
                // The color handler is skipped while IsRepairBorder is set; in that case
                // RepairDataCellBorder applies it in a second pass, after the rich content.
                if (_dg.GetCellBorderColorHandler != null && !_dg.IsRepairBorder)
                {
                    borderColor = _dg.GetCellBorderColorHandler(cell, cell != null ? cell.Value : null, borderColor);
                }
                //绘制圆角矩形边框
                BorderTool.DrawArcBorder(g, layout, borderColor, radius, borderWidth);
                return;
            }
            else
            {
                DrawBoder_ListMode_CustomBorder(g, _dg, e, layout, bgColor);
            }
        }

        /// <summary>
        /// Fills the given rectangle with the cell color, then draws the grid lines that
        /// CellBorderStyle allows: SingleHorizontal gives only bottom lines, SingleVertical only
        /// right lines, and any other style both.
        /// </summary>
        private static void DrawBoder_ListMode_CustomBorder(Graphics g, DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, Rectangle _rect, Color _bgColor)
        {
            using (SolidBrush bgBrush = new SolidBrush(_bgColor))
            {
                g.FillRectangle(bgBrush, _rect);
            }
            // When custom borders are hidden, only the fill is drawn.
            if (!_dg.CustomCellBorderVisible) return;
            int left = _rect.X;
            int top = _rect.Y;
            int right = left + _rect.Width - 1;
            int bottom = top + _rect.Height - 1;
            int beginOffset = 0;
            int endOffset = 0;
            // Columns 0 and ColumnCount - 1 are tested by index, not by visibility. At the grid's
            // first and last columns, the indent shortens the bottom line by CellBorderIndent
            // pixels and moves the right line left by the same amount.
            if (e.ColumnIndex == 0)
            {
                beginOffset = _dg.CellBorderIndent;
            }
            if (e.ColumnIndex == _dg.ColumnCount - 1)
            {
                endOffset = _dg.CellBorderIndent;
            }

            Pen debugPen = new Pen(_dg.CellBorderColor);
            // A dash pattern array set on the grid replaces the solid line.
            if (_dg.CellBorderPattern != null)
            {
                debugPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                debugPen.DashPattern = _dg.CellBorderPattern;
            }

            if (_dg.CellBorderStyle == DataGridViewCellBorderStyle.SingleHorizontal)
            {
                // IsDrawBottomLine lets tree rows leave out the line between a parent and its
                // children, so that a group reads as one block.
                if (IsDrawBottomLine(_dg, e))
                {
                    g.DrawLine(debugPen, left + beginOffset, bottom, right - endOffset, bottom);
                }
            }
            else if (_dg.CellBorderStyle == DataGridViewCellBorderStyle.SingleVertical)
            {
                if (IsDrawRightLine(_dg, e, _rect, right - endOffset, top, right - endOffset, bottom))
                {
                    g.DrawLine(debugPen, right - endOffset, top, right - endOffset, bottom);//右边
                }
            }
            else
            {
                if (IsDrawBottomLine(_dg, e))
                {
                    g.DrawLine(debugPen, left + beginOffset, bottom, right - endOffset, bottom);
                }
                if (IsDrawRightLine(_dg, e, _rect, left + beginOffset, top, right - endOffset, bottom))
                {
                    g.DrawLine(debugPen, right - endOffset, top, right - endOffset, bottom);//右边
                }
            }

            // These are the outer edges: a left line on the leftmost drawn column, a top line on
            // row 0 when there is no column header to supply it, and a bottom line on the last
            // visible row.
            if (_dg.BorderStyle == BorderStyle.None && _dg.IsDrawCellOutBorder)
            {
                if (e.ColumnIndex == GetFirstVisibleColumn(_dg, e))
                {
                    g.DrawLine(debugPen, left, top, left, bottom); //最左列左边
                }

                if (!_dg.ColumnHeadersVisible && e.RowIndex == 0)
                {
                    g.DrawLine(debugPen, left, top, right, top);//无表头则第一行转顶部上边,有表头则第一行会处理到顶部边
                }

                if (GetLastVisibleRowIndex(_dg) == e.RowIndex)
                {
                    g.DrawLine(debugPen, left, bottom, right, bottom);//最后一行下边
                }
            }
            debugPen.Dispose();
        }

        /// <summary>
        /// 获取单元格区域
        /// </summary>
        private static Rectangle GetCellBounds(DataGridViewCellPaintingEventArgs e, bool _isEnable = true)
        {
            // Off-screen drawing uses a rectangle of the cell's size at (0,0), matching a bitmap
            // of that size.
            Rectangle rect;
            if (_isEnable)
            {
                rect = e.CellBounds;
            }
            else
            {
                rect = new Rectangle(0, 0, e.CellBounds.Width, e.CellBounds.Height);
            }
            return rect;
        }
        /// <summary>
        /// 补数据行颜色及边框，当行高不一致时出现
        /// </summary>
        private static void RepairDataCellBorder(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, int _ox = 0)
        {
            // Only the rounded list-view border is redrawn, without a background, so it sits on
            // top of rich content. Empty slots are skipped by the same rule DrawDataCellBorder
            // uses, and other view modes draw nothing.
            Graphics g = e.Graphics;
            int left = e.CellBounds.X;
            int top = e.CellBounds.Y;
            int right = left + e.CellBounds.Width - _ox - 1;
            int bottom = top + e.CellBounds.Height - 1;
            int width = e.CellBounds.Width;
            int height = e.CellBounds.Height;
            int spaceOffset = _dg.ListViewItemParameters.Space;
            DataGridViewCell cell = e.ColumnIndex >= 0 ? _dg.Rows[e.RowIndex].Cells[e.ColumnIndex] : null;
            //列表视图
            if (_dg.ViewMode == GridViewMode.ListView && e.RowIndex >= 0 && e.ColumnIndex >= 0 && _dg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
            {
                return;
            }

            Rectangle layout = new Rectangle(left + spaceOffset, top + spaceOffset, width - 2 * spaceOffset, height - 2 * spaceOffset);
            if (_dg.ViewMode == GridViewMode.ListView && _dg.ListViewItemParameters.Radius != 0)
            {
                int radius = _dg.ListViewItemParameters.Radius;

                int borderWidth = cell == _dg.CurrentCell ? _dg.SelectedCellBorderWidth : _dg.CellBorderWidth;
                Color borderColor = cell == _dg.CurrentCell ? _dg.SelectedCellBorderColor : _dg.CellBorderColor;
                // Unlike the first pass in DrawDataCellBorder, this pass applies the border color
                // handler whatever IsRepairBorder is.
                if (_dg.GetCellBorderColorHandler != null)
                {
                    borderColor = _dg.GetCellBorderColorHandler(cell, cell.Value, borderColor);
                }
                //绘制圆角矩形边框
                BorderTool.DrawArcBorder(g, layout, borderColor, radius, borderWidth);
                return;
            }
        }

        /// <summary>
        /// 补数据行底部线条及颜色，当行高不一致时出现
        /// </summary>
        private static void RepairDataCellBottomLine(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, int _ox = 0)
        {
            Graphics g = e.Graphics;
            int left = e.CellBounds.X;
            int top = e.CellBounds.Y;
            int right = left + e.CellBounds.Width - _ox - 1;
            // The line lies RepairBottomLineOffsetY pixels below the cell's last pixel row: a cell
            // at top 0 with height 40 and offset 2 gives y = 41. It is drawn only for rounded
            // list-view items and is inset by Space at both ends.
            int bottom = top + e.CellBounds.Height + _dg.RepairBottomLineOffsetY - 1;
            int width = e.CellBounds.Width;
            int height = e.CellBounds.Height;
            int spaceOffset = _dg.ListViewItemParameters.Space;
            //列表视图
            if (_dg.ViewMode == GridViewMode.ListView && e.RowIndex >= 0 && e.ColumnIndex >= 0 && _dg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
            {
                return;
            }

            if (_dg.ViewMode == GridViewMode.ListView && _dg.ListViewItemParameters.Radius != 0)
            {

                Pen debugPen = new Pen(_dg.RepairBottomLineColor, 1);
                g.DrawLine(debugPen, left + spaceOffset, bottom, right - spaceOffset, bottom);
            }
        }

        /// <summary>
        /// 绘制树状展开线条图像，当存在结构且子结构存在时费控绘制
        /// </summary>
        private static void DrawDataCellEcIcon(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, ContentParameters _para)
        {
            // The expand/collapse icon appears only under these conditions: the column is the one
            // named by EcIconPropertyName, a status property is configured, and the row's
            // ChildListName property holds a non-empty list.
            DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
            ListTreeViewConfig config = _dg.TreeConfig;


            if (config != null
                && !string.IsNullOrEmpty(config.EcIconPropertyName)
                && !string.IsNullOrEmpty(config.StatusPropertyName)
                && column.Name == config.EcIconPropertyName)
            {
                object child = Entity.GetProperty(_dg.Rows[e.RowIndex].DataBoundItem, config.ChildListName);
                if (child == null || child.GetCount() == 0) return;


                Graphics g = e.Graphics;
                //绘制状态图标 有层次结构则在Ec列绘制开合按钮
                Image ecImage = GetEcIcon(_dg, e);
                _para.EcIonSize = ecImage.Size;
                if (ecImage != null) g.DrawImage(ecImage, _para.EcIconPostion);
            }
        }
        /// <summary>
        /// 绘制标记
        /// </summary>
        private static void DrawMarkSign(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, ContentParameters _para)
        {
            Graphics g = e.Graphics;
            DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
            ListTreeViewConfig config = _dg.TreeConfig;
            // This is gated by ValidateTreeConfig. In the EC column, the mark is drawn only for
            // rows whose parent property is set, that is, child rows.
            if (_dg.ValidateTreeConfig() && column.Name == config.EcIconPropertyName && config.MarkSign.Type != MarkSignType.none)
            {
                object data = _dg.Rows[e.RowIndex].DataBoundItem;

                object parent = Entity.GetProperty(data, config.ParentPropertyName);

                if (parent != null)
                {
                    Image icon = IconProvider.GetMarkIcon(config.MarkSign);
                    // The mark sits right of the EC icon, moved by the icon's width plus the mark
                    // offsets. For a row without children, DrawDataCellEcIcon returned before
                    // storing a size, so the width is whatever the new ContentParameters holds.
                    Point location = new Point(_para.EcIconPostion.X + (int)_para.EcIonSize.Width + config.MarkSign.OffstX, _para.EcIconPostion.Y + config.MarkSign.OffstY);
                    if (icon != null) g.DrawImage(icon, location);
                }
            }
        }
        /// <summary>
        /// 绘制数据单元格图标
        /// </summary>
        private static void DrawDataCellIcon(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, ContentParameters _para)
        {
            // The cell's own icon comes from the cell extension and is drawn at the icon position,
            // which is already shifted by the tree indent.
            Graphics g = e.Graphics;
            Image img = GetIcon(_dg, e);
            if (img != null) g.DrawImage(img, _para.IconPosition);
        }
        /// <summary>
        /// 绘制调节框
        /// </summary>
        private static void DrawDataCellNumericSpinner(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, ContentParameters _para)
        {
            Graphics g = e.Graphics;
            DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
            NumericSpinnerData data = DataGridViewColumnExtension.GetNumericSpinner(column);
            if (data == null) return;
            DataGridViewCell cell = _dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Both the column's spinner settings and the cell's visibility flag are required.
            if (!DataGridViewCellExtension.GetNumericSpinnerVisible(cell)) return;

            int r1 = data.ClickRadius;//触发半径
            int r2 = data.Radius; //图标半径
            int offsetHotArea = r1 - r2;//热区偏移量
            // Example: ClickRadius 10 and Radius 6 give offsetHotArea 4, so each 12-pixel button
            // gets a 20-pixel clickable square. A click radius no larger than the icon radius
            // still gets a 1-pixel margin.
            if (offsetHotArea < 1) offsetHotArea = 1;
            List<HotArea> hotAreas = new List<HotArea>();
            bool isShow = true;

            // The handler may hide both buttons for this row. The hot-area list is still stored,
            // empty, which replaces any areas stored by an earlier paint.
            if (_dg.BeforeDrawDefaultNumericSpinner != null)
            {
                isShow = _dg.BeforeDrawDefaultNumericSpinner(cell, cell.OwningRow.DataBoundItem);
            }

            int left = e.CellBounds.X + data.OffsetX;
            // The buttons are centered vertically and then moved by OffsetY. "-" sits OffsetX from
            // the left edge and "+" mirrors it from the right edge, with the extra 1 keeping it
            // inside the cell's last pixel column.
            int top = e.CellBounds.Y + data.OffsetY + (e.CellBounds.Height - 2 * data.Radius) / 2;
            Rectangle sublayout = new Rectangle(left, top, 2 * data.Radius, 2 * data.Radius);

            Color foreColor = data.ForeColor;
            Rectangle subHotArea;

            if (isShow)
            {
                IconProvider.DrawSpinnerChar(g, sublayout, data, "-", foreColor);
                // Hot areas are stored relative to the cell's top-left corner, not to the control,
                // and each grows by offsetHotArea on every side of the drawn button.
                subHotArea = new Rectangle(sublayout.X - e.CellBounds.X - offsetHotArea, sublayout.Y - e.CellBounds.Y - offsetHotArea, sublayout.Width + 2 * offsetHotArea, sublayout.Height + 2 * offsetHotArea);
                hotAreas.Add(new HotArea()
                {
                    Action = "sub",
                    Bounds = subHotArea
                });
            }

            int right = e.CellBounds.Right - 2 * data.Radius - data.OffsetX - 1;
            Rectangle addLayout = new Rectangle(right, top, 2 * data.Radius, 2 * data.Radius);
            Rectangle addHotArea;
            if (isShow)
            {
                IconProvider.DrawSpinnerChar(g, addLayout, data, "+", foreColor);
                addHotArea = new Rectangle(addLayout.X - e.CellBounds.X - offsetHotArea, addLayout.Y - e.CellBounds.Y - offsetHotArea, addLayout.Width + 2 * offsetHotArea, addLayout.Height + 2 * offsetHotArea);
                hotAreas.Add(new HotArea()
                {
                    Action = "add",
                    Bounds = addHotArea
                });
            }

            // Replaces the cell's hot areas with the "sub" and "add" areas just built.
            DataGridViewCellExtension.SetHotAreas(cell, hotAreas);
        }
        /// <summary>
        /// 绘制文本
        /// </summary>
        private static void DrawDataCellText(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, ContentParameters _para)
        {
            Graphics g = e.Graphics;
            DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
            string text = e.FormattedValue == null ? "" : e.FormattedValue.ToString();
            // A column named RecNo with an int value type shows the 1-based row number instead of
            // its value, so row index 4 shows "5".
            if (column.Name == "RecNo" && column.ValueType.Name == typeof(int).Name)
            {
                text = (e.RowIndex + 1).ToString();
            }

            // The content handler receives the bound item, the paint arguments and the current
            // text, and its result replaces the text, with null becoming empty. GetContentPosition
            // calls the same handler, so the measured size fits the drawn text when the handler
            // returns the same value both times.
            if (_dg.GetDefaultCellContentHandler != null)
            {
                object data = _dg.GetDefaultCellContentHandler(_dg.Rows[e.RowIndex].DataBoundItem, e, text);
                text = data == null ? "" : data.ToString();
            }

            Color foreColor = GetCellForeColor(_dg, e.RowIndex, e.ColumnIndex, e.CellStyle);
            // When the event's cell style is present, its font overrides the column and grid
            // fonts.
            Font font = column.DefaultCellStyle.Font == null ? _dg.DefaultCellStyle.Font : column.DefaultCellStyle.Font;
            if (e.CellStyle != null)
                font = e.CellStyle.Font;
            // Alignment follows the event style and falls back to the column default when NotSet.
            // Only Far changes the rectangle below, because the horizontal placement itself comes
            // from the text position computed in GetContentPosition.
            StringFormat sf = GetAlignmentFormat((int)e.CellStyle.Alignment != 0 ? e.CellStyle.Alignment : column.DefaultCellStyle.Alignment);


            Rectangle layout = e.CellBounds;
            if (sf.Alignment == StringAlignment.Far)
            {
                // For right alignment, the width is reduced by the icon width.
                layout = new Rectangle(_para.TextPosition.X, _para.TextPosition.Y, layout.Width - (int)_para.IconSize.Width, (int)_para.TextSize.Height);
            }
            else
            {
                layout = new Rectangle(_para.TextPosition.X, _para.TextPosition.Y, layout.Width, (int)_para.TextSize.Height);
            }
       
            // A checkbox column draws the system check image, centered vertically, at the text X
            // that GetContentPosition computed for a "√" glyph, and then stops.
            if (_dg.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                DataGridViewCheckBoxColumn checkColumn = column as DataGridViewCheckBoxColumn;
                Image icon = GetCheckCellIcon(_dg, e);
                if (icon != null)
                {
                    int y = e.CellBounds.Y + (e.CellBounds.Height - icon.Size.Height) / 2;

                    g.DrawImage(icon, layout.X, y);
                    return;
                }
                else
                {
                    // Without an icon the check is shown as a mark when the value equals
                    // TrueValue.
                    text = object.Equals(e.Value, checkColumn.TrueValue) ? "√" : "";
                }
            }
            using (SolidBrush fontBrush = new SolidBrush(foreColor))
            {
                g.DrawString(text, font, fontBrush, layout);
            }
        }

        /// <summary>
        /// 绘制脚注
        /// </summary>
        private static void DrawDataCellFooter(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            Graphics g = e.Graphics;
            DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
            CellFooterData data = DataGridViewColumnExtension.GetFooter(column);
            if (data == null) return;
            // The footer text is read from the bound item's DisplayMember property. It is
            // formatted to DecimalPlaces when that is greater than 0, then passed through the
            // footer's own content handler; empty text draws nothing.
            string text = Entity.GetValue<string>(_dg.Rows[e.RowIndex].DataBoundItem, data.DisplayMember);
            if (data.DecimalPlaces > 0)
            {
                text = NumericTool.Format(text, data.DecimalPlaces, false, false);
            }
            if (data.GetContentHandler != null)
            {
                text = data.GetContentHandler(_dg.Rows[e.RowIndex].DataBoundItem, text, data,e);
            }
            if (string.IsNullOrEmpty(text)) return;
            // The positions come from the footer branch of GetContentPosition, which uses the
            // footer's font, alignment and offsets.
            ContentParameters para = GetContentPosition(_dg, e, "footer", text);
            SolidBrush fontBrush = new SolidBrush(data.ForeColor);
            // The font is chosen in order: the footer's own font, else the column's default font,
            // else the grid's default font.
            Font font = data.Font == null ? column.DefaultCellStyle.Font == null ? _dg.DefaultCellStyle.Font : column.DefaultCellStyle.Font : data.Font;
            Rectangle layout = e.CellBounds;
            layout = new Rectangle(para.TextPosition.X, para.TextPosition.Y, layout.Width, (int)para.TextSize.Height);
            g.DrawString(text, font, fontBrush, layout);
            fontBrush.Dispose();
        }

        private static ContentParameters GetContentPosition(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, string _type = "content", string _srcText = null)
        {
            // Works out where the EC icon, the cell icon and the text go inside the cell, either
            // for the normal content or, when _type is "footer", for the footer line.
            Graphics g = e.Graphics;
            DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
            CellFooterData footerData = DataGridViewColumnExtension.GetFooter(column);

            string text = "";
            Font font;
            DataGridViewContentAlignment align;
            if (_type == "footer")
            {
                text = _srcText == null ? Entity.GetValue<string>(_dg.Rows[e.RowIndex].DataBoundItem, footerData.DisplayMember) : _srcText;

                if (footerData.DecimalPlaces > 0)
                    text = NumericTool.Format(text, footerData.DecimalPlaces, false, false);
                if (footerData.GetContentHandler != null)
                {
                    text = footerData.GetContentHandler(_dg.Rows[e.RowIndex].DataBoundItem, text, footerData,e);
                }
                font = footerData.Font == null ? e.CellStyle.Font : footerData.Font;
                align = footerData.Align;
            }
            else
            {
                text = e.FormattedValue == null ? "" : e.FormattedValue.ToString();
                // A checkbox column is measured as a "√" glyph, whatever its value.
                if (column is DataGridViewCheckBoxColumn) text = "√";
                font = e.CellStyle.Font;
                align = (int)e.CellStyle.Alignment != 0 ? e.CellStyle.Alignment : column.DefaultCellStyle.Alignment;
                if (_dg.GetDefaultCellContentHandler != null)
                {
                    object data = _dg.GetDefaultCellContentHandler(_dg.Rows[e.RowIndex].DataBoundItem, e, text);
                    if (data != null) text = data.ToString();
                }
            }

            // Header cells have no icon, so size1 is zero for them.
            SizeF size1 = GetIconSize(_dg, e);
            SizeF size2 = g.MeasureString(text, font);

            int ix = 0;
            int tx = 0;
            int ex = 0;
            //图标初始X基点
            switch (align)
            {
                // These are the horizontal bases: ix for the icon, tx for the text, ex for the EC
                // icon. Left alignment starts all at the cell's X, with the text after the icon,
                // and center alignment centers icon and text as one block. Right alignment ends
                // the text 2 pixels before the right edge and puts the icon 2 pixels before the
                // text, while the EC icon stays left. Example: X 100, width 200, icon 16 and text
                // 50 give center ix 167, tx 183, and right tx 248, ix 230.
                case DataGridViewContentAlignment.NotSet:
                case DataGridViewContentAlignment.TopLeft:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.BottomLeft:
                    ex = ix = e.CellBounds.X;
                    tx = ix + (int)size1.Width;
                    break;
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    ex = ix = e.CellBounds.X + (e.CellBounds.Width - (int)size1.Width - (int)size2.Width) / 2;
                    tx = ix + (int)size1.Width;
                    break;
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    ex = e.CellBounds.X;
                    tx = e.CellBounds.X + e.CellBounds.Width - (int)size2.Width - 2;
                    ix = tx - (int)size1.Width - 2;
                    break;
            }

            // Content wider than the cell would start left of it, so both bases are clamped to the
            // cell's left edge and the content is cut on the right instead.
            if (tx < e.CellBounds.X) tx = e.CellBounds.X;
            if (ix < e.CellBounds.X) ix = e.CellBounds.X;

            //图标及文本基点Y
            int iy = 0;
            int ty = 0;
            int cy = 0;
            switch (align)
            {
                // These are the vertical bases. Top and bottom alignments put icon, text and EC
                // icon on one line. Middle alignment, and NotSet, center the text and the icon
                // separately, with the icon one pixel higher. Example: top 20, height 30, text
                // height 14 and icon 16 give ty 28 and iy 26.
                case DataGridViewContentAlignment.TopLeft:
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.TopRight:
                    iy = ty = cy = e.CellBounds.Top;
                    break;
                case DataGridViewContentAlignment.BottomLeft:
                case DataGridViewContentAlignment.BottomCenter:
                case DataGridViewContentAlignment.BottomRight:
                    iy = ty = cy = e.CellBounds.Top + e.CellBounds.Height - (int)size2.Height;
                    break;
                case DataGridViewContentAlignment.NotSet:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.MiddleRight:
                    cy = ty = e.CellBounds.Top + (e.CellBounds.Height - (int)size2.Height) / 2;
                    iy = e.CellBounds.Top + (e.CellBounds.Height - (int)size1.Height) / 2 - 1;
                    break;
            }
            // Content taller than the cell is clamped to the cell's top edge.
            if (cy < e.CellBounds.Y) cy = e.CellBounds.Y;
            if (ty < e.CellBounds.Y) ty = e.CellBounds.Y;
            if (iy < e.CellBounds.Y) iy = e.CellBounds.Y;
            ContentParameters para = new ContentParameters();
            //树形解构状态图标
            int ecIconOffsetX = DataGridViewColumnExtension.GetEcIconOffsetX(column);
            int ecIconOffsetY = DataGridViewColumnExtension.GetEcIconOffsetY(column);
            // The EC icon is placed at ex plus the column's EC offsets and one pixel inward; the
            // tree indent is not added to it, while the icon and text below are indented.
            para.EcIconPostion = new Point(ex + ecIconOffsetX + 1, cy + ecIconOffsetY + 1);
            //设置缩进
            int indent = GetIndent(_dg, e);
            //图标及文本偏移量
            int iconOffsetX = DataGridViewColumnExtension.GetIconOffsetX(column);
            int iconOffsetY = DataGridViewColumnExtension.GetIconOffsetY(column);

            // The icon moves right by the tree indent and the column's icon offsets, plus one
            // pixel.
            para.IconPosition = new Point(indent + ix + iconOffsetX + 1, iy + iconOffsetY + 1);
            para.IconSize = size1;

            // The text gets the icon offsets plus either the footer offsets or the column's own
            // text offsets, so moving the icon by an offset also moves the text.
            if (_type == "footer")
            {
                iconOffsetX += footerData.OffsetX;
                iconOffsetY += footerData.OffsetY;
            }
            else
            {
                iconOffsetX += DataGridViewColumnExtension.GetOffsetX(column);
                iconOffsetY += DataGridViewColumnExtension.GetOffsetY(column);
            }

            para.TextPosition = new Point(indent + tx + iconOffsetX, ty + iconOffsetY);
            para.TextSize = size2;

            return para;
        }
        /// <summary>
        /// 获取缩进
        /// </summary>
        private static int GetIndent(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            //树状列
            if (!_dg.ValidateTreeConfig() || _dg.Columns[e.ColumnIndex].Name != _dg.TreeConfig.EcIconPropertyName) return 0;
            // The indent is config.Indent pixels per ancestor, counted by following the parent
            // property until it is null. A row whose parent has a parent gets 2 * Indent, which is
            // 32 for Indent 16. Columns other than the EC column get 0.
            ListTreeViewConfig config = _dg.TreeConfig;
            object data = _dg.Rows[e.RowIndex].DataBoundItem;
            int beginOffset = 0;//绘制起点偏移
            object parent = Entity.GetProperty(data, config.ParentPropertyName);
            while (parent != null)
            {
                beginOffset++;//父级存在则偏移一级
                parent = Entity.GetProperty(parent, config.ParentPropertyName);
            }
            return beginOffset * config.Indent;
        }
        /// <summary>
        /// 获取图标大小
        /// </summary>
        private static SizeF GetIconSize(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells (row or column -1) have no cell icon and measure as zero.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return new SizeF(0, 0);
            }
            Image icon = DataGridViewCellExtension.GetIcon(_dg.Rows[e.RowIndex].Cells[e.ColumnIndex]);

            return icon == null ? new SizeF(0, 0) : new SizeF(icon.Width, icon.Height);
        }
        /// <summary>
        /// 获取树形结构状态图标
        /// </summary>
        private static Image GetEcIcon(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
            object data = _dg.Rows[e.RowIndex].DataBoundItem;
            ListTreeViewConfig config = _dg.TreeConfig;
            // A null status counts as empty text, and so does a null CollapsedValue, so with both
            // unset the row counts as collapsed; the two values are compared as ToString text.
            object value = Entity.GetProperty(data, config.StatusPropertyName);
            if (value == null)
                value = "";

            string collapsedText = config.CollapsedValue == null ? "" : config.CollapsedValue.ToString();
            bool collapsed = value.ToString() == collapsedText;

            Bitmap ecImage = IconProvider.GetEcIcon(collapsed);
            return ecImage;
        }
        /// <summary>
        /// 获取数据单元格图标
        /// </summary>
        private static Image GetIcon(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            return DataGridViewCellExtension.GetIcon(_dg.Rows[e.RowIndex].Cells[e.ColumnIndex]);
        }

        /// <summary>
        /// Maps a content alignment to a horizontal StringAlignment by its enum name. Any name
        /// containing "center" gives Center and "right" gives Far; the rest, the left names and
        /// NotSet, give Near. The vertical part is dropped, and each call returns a new
        /// StringFormat.
        /// </summary>
        private static StringFormat GetAlignmentFormat(DataGridViewContentAlignment _align)
        {
            StringFormat sf = new StringFormat();
            StringAlignment sa;
            string name = _align.ToString().ToLower();
            if (name.IndexOf("center") >= 0)
            {
                sa = StringAlignment.Center;
            }
            else if (name.IndexOf("right") >= 0)
            {
                sa = StringAlignment.Far;
            }
            else
            {
                sa = StringAlignment.Near;
            }
            sf.Alignment = sa;
            return sf;
        }

        private static bool IsDrawBottomLine(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            // Returns true, meaning draw the line, unless a valid tree config names
            // RowSpanPropertyName and this cell is in that column, or is a row header when the
            // name is "RowHeader".
            ListTreeViewConfig config = _dg.TreeConfig;
            if (!_dg.ValidateTreeConfig() || string.IsNullOrEmpty(config.RowSpanPropertyName)
               || (e.ColumnIndex != -1 && _dg.Columns[e.ColumnIndex].Name != config.RowSpanPropertyName)
               || (e.ColumnIndex == -1 && config.RowSpanPropertyName != "RowHeader"))
            {
                return true;
            }
            else
            {
                object data = _dg.Rows[e.RowIndex].DataBoundItem;
                bool isCollapsed = _dg.GetRowEcStatus(e.RowIndex);
                //是叶子点或者是同一父节点的 最后一个子节点
                bool isLeaf = Entity.GetProperty(data, config.ParentPropertyName) != null; //叶子节点存在父节点
                object child = Entity.GetProperty(data, config.ChildListName);
                bool hasChild = child == null || child.GetCount() == 0;
                bool isGroupNodeBottom = false;

                // A row with a parent gets a line only when it is the last item of its parent's
                // child list, compared by reference. A row without a parent gets one when it is
                // collapsed, or when hasChild is true, which the code sets for a null or empty
                // child list.
                if (isLeaf)
                {
                    object parent = Entity.GetProperty(data, config.ParentPropertyName);
                    object lastChild = Entity.GetLastItem(parent, config.ChildListName);
                    if (lastChild == data)
                    {
                        isGroupNodeBottom = true;
                    }
                }
                else
                {
                    isGroupNodeBottom = isCollapsed ? true : hasChild;
                }


                return isGroupNodeBottom;
            }
        }

        /// <summary>
        /// Example for canDraw2: a cell whose right edge is 398 in a 400-pixel-wide bordered grid
        /// gives 400 &lt; 400, which is false, so the last column gets no right line there.
        /// </summary>
        private static bool IsDrawRightLine(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, Rectangle _rect, int _x1, int _y1, int _x2, int _y2)
        {
            bool canDraw1 = (_dg.BorderStyle == BorderStyle.None && _dg.IsDrawCellOutBorder);
            bool canDraw2 = _dg.BorderStyle != BorderStyle.None && _rect.Right + 2 < _dg.Width;

            return e.ColumnIndex != GetLastVisibleColumnIndex(_dg) || (e.ColumnIndex == GetLastVisibleColumnIndex(_dg) && (canDraw1 || canDraw2));
        }

        public static int GetFirstVisibleRowIndex(DataGridView _dg)
        {
            // Scans from the top and returns -1 when no row is visible or there are no rows.
            for (int i = 0; i < _dg.Rows.Count; i++)
            {
                if (_dg.Rows[i].Visible)
                {
                    return i;
                }
            }
            return -1;
        }

        public static int GetLastVisibleRowIndex(DataGridView _dg)
        {
            // Scans from the bottom, so i = 0 checks the last row; returns -1 when no row is
            // visible.
            for (int i = 0; i < _dg.Rows.Count; i++)
            {
                if (_dg.Rows[_dg.Rows.Count - i - 1].Visible)
                {
                    return _dg.Rows.Count - i - 1;
                }
            }
            return -1;
        }

        private static int GetFirstVisibleColumn(DataGridView _dg, DataGridViewCellPaintingEventArgs e)
        {
            // Returns e.ColumnIndex when the cell is in the leftmost drawn position, otherwise
            // -99, which no column index equals. That position is the row-header column when row
            // headers show and column 0 when they do not; column 0 counts even if hidden, since
            // visibility is not checked.
            return (_dg.RowHeadersVisible && e.ColumnIndex == -1) || (!_dg.RowHeadersVisible && e.ColumnIndex == 0) ? e.ColumnIndex : -99;
        }

        private static int GetLastVisibleColumnIndex(DataGridView _dg)
        {
            // "Last" follows index order, not DisplayIndex: the result is the highest-index
            // visible column, or -1.
            for (int i = 0; i < _dg.Columns.Count; i++)
            {
                if (_dg.Columns[_dg.Columns.Count - i - 1].Visible)
                {
                    return _dg.Columns.Count - i - 1;
                }
            }
            return -1;
        }

        private static bool DrawDataCell_Rich(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            // For a disabled cell, everything is drawn into an off-screen bitmap the size of the
            // cell, which gets the disabled mask and is then copied to the cell's position;
            // enabled cells draw straight onto e.Graphics. Any exception is swallowed.
            try
            {
                DataGridViewRichLabelColumnEx column = _dg.Columns[e.ColumnIndex] as DataGridViewRichLabelColumnEx;
                DataGridViewRow row = _dg.Rows[e.RowIndex];
                DataGridViewCell cell = row.Cells[e.ColumnIndex];
                Padding cellPadding = column.CellPadding;
                GridListViewItemParameters viewParas = _dg.ListViewItemParameters;
                bool enbale = DataGridViewCellExtension.GetEnable(cell);
                //是否禁用
                Rectangle rect = e.CellBounds;
                Bitmap img = null;
                Graphics g = e.Graphics;
                if (!enbale)
                {
                    rect = new Rectangle(0, 0, e.CellBounds.Width, e.CellBounds.Height);
                    img = new Bitmap(rect.Width, rect.Height);
                    g = Graphics.FromImage(img);
                }

                System.Drawing.Text.TextRenderingHint oldTextRenderingHint = g.TextRenderingHint;
                System.Drawing.Drawing2D.SmoothingMode smooth = g.SmoothingMode;
                int width = rect.Width;
                int height = rect.Height;
                //绘制单元格背景
                DrawDataCellBorder(_dg, e, 0, g, enbale);
                //列表视图时：空白行直接退出,计划退出
                if (_dg.ViewMode == GridViewMode.ListView && e.Value == null)
                {
                    // The off-screen Graphics and bitmap exist only for disabled cells, and they
                    // are released here before the early return.
                    if (!enbale) { g.Dispose(); img.Dispose(); }
                    return true;
                }
                //表格列表计算布局区句柄
                Rectangle layout;
                // The layout is inset by Space in list-view mode, or whenever Space > 0, minus one
                // pixel at the right and bottom, and then reduced by the column's CellPadding. A
                // 100 by 40 cell with Space 4 and padding 2 on each side gives (6,6,87,27).
                if (_dg.ViewMode == GridViewMode.ListView || viewParas.Space > 0)
                {
                    layout = new Rectangle(rect.Left + viewParas.Space, rect.Top + viewParas.Space, width - 2 * viewParas.Space - 1, height - 2 * viewParas.Space - 1);
                }
                else
                {
                    layout = new Rectangle(rect.Left, rect.Top, width - 1, height - 1);
                }
                //根据单元格的Padding调整布局区句柄
                layout = new Rectangle(layout.Left + cellPadding.Left, layout.Top + cellPadding.Top, layout.Width - cellPadding.Left - cellPadding.Right, layout.Height - cellPadding.Top - cellPadding.Bottom);
                bool isCurrentCell = _dg.Rows[e.RowIndex].Cells[e.ColumnIndex] == _dg.CurrentCell;
                // In full-row selection, every cell of the current row is drawn as current.
                if (_dg.SelectionMode == DataGridViewSelectionMode.FullRowSelect && _dg.CurrentRow != null && e.RowIndex == _dg.CurrentRow.Index) isCurrentCell = true;

                // The items are shared by every cell in the column, so their ParentColor is reset
                // to this cell's background right before each draw.
                foreach (RichLabelItem item in column.Items)
                {
                    item.ParentColor = GetCellBackColor(_dg, e.RowIndex, e.ColumnIndex, e.CellStyle);
                }

                // A list-view row binds no object: its items are read as C0..Cn of one row data.
                object rowData = row.DataBoundItem ?? (_dg.ViewMode == GridViewMode.ListView ? GetListViewRowData(row) : null);
                RichItemGetContentHandlerConfig config = new RichItemGetContentHandlerConfig();
                config.Caller = _dg;
                config.Data = rowData;
                config.Value = cell.Value;
                config.Parameters = new object[] { column, cell };
                // The hot-area offsets equal the layout's inset from the cell edge: the spacing
                // plus the left and top padding.
                config.HotAreaOffsetX = viewParas.Space + cellPadding.Left;
                config.HotAreaOffsetY = viewParas.Space + cellPadding.Top;
                // DrawRichLabel returns the content height it used (OffsetY) and the hot areas,
                // which replace the areas stored on the cell.
                RichItemsDrawResult result = RichItemTool.DrawRichLabel(g, layout, column.Items, rowData, config, isCurrentCell);
                int offsetY = result.OffsetY;
                DataGridViewCellExtension.SetHotAreas(cell, result.HotAreas);


                // The current row can be drawn taller by CurrentRowOffsetHeight when that option
                // is visible, and each cell can add its own offset height.
                int offsetHeightFromRow = _dg.CurrentRow != null && e.RowIndex == _dg.CurrentRow.Index && _dg.CurrentRowOffsetHeightVisible ? _dg.CurrentRowOffsetHeight : 0;//当前行差异偏移

                int offsetHeightFromCell = offsetHeightFromRow + DataGridViewCellExtension.GetOffsetHeight(cell);//单元格偏移

                if (_dg.ViewMode == GridViewMode.Default)
                {
                    // In default mode the row height follows the content. OffsetY 50 with padding
                    // 4 at top and bottom gives 58, which is above a MinRowHeight of 30, so the
                    // row becomes 58 plus the offsets; smaller content keeps MinRowHeight.
                    // List-view rows instead take the fixed item height plus the offsets.
                    int minCellHeight = offsetY + cellPadding.Top + cellPadding.Bottom;
                    if (minCellHeight > _dg.MinRowHeight)
                    {
                        row.Height = minCellHeight + offsetHeightFromCell;
                    }
                    else
                    {
                        row.Height = _dg.MinRowHeight + offsetHeightFromCell;
                    }

                }
                else
                {
                    row.Height = viewParas.Height + offsetHeightFromCell;
                }

                // The height stored on the row leaves out the current-row offset, and it is
                // written only when it differs from the new height minus that offset.
                int rowHeight = DataGridViewRowExtension.GetHeight(row);

                if (rowHeight != row.Height - offsetHeightFromRow)
                {
                    DataGridViewRowExtension.SetHeight(row, row.Height - offsetHeightFromRow);
                }

                // The mask is drawn onto the bitmap before the bitmap is copied, so the disabled
                // overlay is part of the copied image.
                if (!enbale)
                {
                    DrawDataCell_DisableMask(_dg, e, g);
                    e.Graphics.DrawImage(img, e.CellBounds.Location);
                    g.Dispose();
                    img.Dispose();
                }

            }
            catch
            {
            }



            return true;
        }

        /// <summary>
        /// 绘制数据单元格禁用蒙板
        /// </summary>
        private static void DrawDataCell_DisableMask(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, Graphics _g = null)
        {
            // Row-header cells are skipped, and enabled cells draw nothing.
            if (e.ColumnIndex < 0) return;
            DataGridViewCell cell = _dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            bool enbale = DataGridViewCellExtension.GetEnable(cell);
            if (enbale) return;

            Rectangle rect = e.CellBounds;
            // A passed Graphics means an off-screen bitmap, so the rectangle is moved to (0,0).
            if (_g == null)
            {
                _g = e.Graphics;
            }
            else
            {
                rect = new Rectangle(0, 0, rect.Width, rect.Height);
            }

            System.Drawing.Drawing2D.SmoothingMode smooth = _g.SmoothingMode;
            _g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            //禁用文本
            string disableToolTip = cell.ToolTipText;
            //全局背景色
            Color disableBg = _dg.DisableBackColor;
            // A fully opaque disable color is made translucent with alpha 200 so the cell content
            // shows through; a color that already has transparency is used as it is.
            if (disableBg != Color.Empty && disableBg.A == 255)
            {
                disableBg = Color.FromArgb(200, disableBg.R, disableBg.G, disableBg.B);
            }
            SolidBrush disableBrush = new SolidBrush(disableBg);

            Rectangle maskRect = rect;
            // List-view items with spacing get a rounded mask, inset by Space and one pixel taller
            // than the inset, to match the rounded item.
            if (_dg.ViewMode == GridViewMode.ListView && _dg.ListViewItemParameters.Space > 0)
            {
                int sp = _dg.ListViewItemParameters.Space;
                maskRect = new Rectangle(maskRect.Left + sp, maskRect.Top + sp, maskRect.Width - 2 * sp, maskRect.Height - 2 * sp + 1);
                BorderTool.FillArcArea(_g, maskRect, disableBg, Color.Transparent, _dg.ListViewItemParameters.Radius);
                //绘制圆角矩形边框
                BorderTool.DrawArcBorder(_g, maskRect, disableBg, _dg.ListViewItemParameters.Radius, 1);
            }
            else
            {
                _g.FillRectangle(disableBrush, maskRect);
            }

            //禁用文本
            Font disableFont = _dg.DisableFont;
            // A circle is drawn only when the cell has tooltip text.
            if (!string.IsNullOrEmpty(disableToolTip))
            {

                Pen pen = new Pen(_dg.DisableForeColor, _dg.DisableBorderWidth);
                // The circle's diameter is the shorter side times (scale - 2) / scale, and a scale
                // outside 1..8 is treated as 8. A 40 by 30 cell with scale 8 gives 30 * 6 / 8 =
                // 22, centered at (9, 4) from the cell corner.
                int scale = _dg.DisableCircleScale >= 1 && _dg.DisableCircleScale <= 8 ? _dg.DisableCircleScale : 8;
                int min = rect.Width > rect.Height ? rect.Height : rect.Width;
                min = min * (scale - 2) / scale;

                int x = rect.Left + (rect.Width - min) / 2;
                int y = rect.Top + (rect.Height - min) / 2;
                int r = min / 2;

                Rectangle layout = new Rectangle(x, y, min, min);
                _g.DrawEllipse(pen, layout);
            }

            // The tooltip text is wrapped to the cell width and centered; when it does not fit, it
            // is pinned to the top-left corner.
            SizeF sizeF = _g.MeasureString(disableToolTip, disableFont, rect.Width);
            float left = (rect.Width - sizeF.Width) / 2;
            float top = (rect.Height - sizeF.Height) / 2;
            if (left < 0) left = 0;
            if (top < 0) top = 0;
            Color foreColor = _dg.DisableForeColor;
            _g.DrawString(disableToolTip, disableFont, new SolidBrush(_dg.DisableForeColor), rect.Left + left, rect.Top + top);

            // Restores the smoothing mode saved above so later drawing on the same Graphics is not
            // affected.
            _g.SmoothingMode = smooth;
        }

        public static Color GetCellForeColor(DataGridViewEx _dg, int _rix, int _cix, DataGridViewCellStyle _cellStyle)
        {
            DataGridViewCell currentCell = _dg.CurrentCell;
            // The selection fore color goes only to the current cell, in any selection mode, and
            // only while HideSelection is off. A disabled grid or row replaces it with
            // DisableForeColor.
            Color color = (currentCell != null && _rix == currentCell.RowIndex && _cix == currentCell.ColumnIndex && !_dg.HideSelection) ?
                            _cellStyle.SelectionForeColor : _cellStyle.ForeColor;
            if (!_dg.Enabled || !_dg.GetRowEnable(_rix)) color = _dg.DisableForeColor;
            return color;
        }

        public static Color GetCellBackColor(DataGridViewEx _dg, int _rix, int _cix, DataGridViewCellStyle _cellStyle)
        {

            DataGridViewCell currentCell = _dg.CurrentCell;
            Color color = _cellStyle.BackColor;
            // With IsIgnoreCurrentCellBackground set, the style color is returned before any
            // selection or disabled check.
            if (_dg.IsIgnoreCurrentCellBackground) return color;//忽略当前绘制的背景色
            if (!_dg.HideSelection)
            {
                DataGridViewSelectionMode rowMode = _dg.SelectionMode;
                switch (rowMode)
                {
                    case DataGridViewSelectionMode.FullRowSelect:
                        // FullRowSelect colors the whole current row, while the other modes color
                        // only the current cell; a cell in edit mode keeps its normal color.
                        if (_dg.CurrentRow != null && _rix == _dg.CurrentRow.Index && !currentCell.IsInEditMode)
                        {
                            color = _cellStyle.SelectionBackColor;
                        }
                        break;
                    case DataGridViewSelectionMode.CellSelect:
                    case DataGridViewSelectionMode.ColumnHeaderSelect:
                    default:
                        if (currentCell != null && _rix == currentCell.RowIndex && _cix == currentCell.ColumnIndex && !currentCell.IsInEditMode)
                        {
                            color = _cellStyle.SelectionBackColor;
                        }
                        break;
                }
            }
            // A disabled grid always uses DisableBackColor. A disabled row does too, except for
            // rounded list-view items, which keep their normal color.
            if (!_dg.Enabled || (!_dg.GetRowEnable(_rix) && (_dg.ViewMode != GridViewMode.ListView || _dg.ListViewItemParameters.Radius <= 0)))
            {
                color = _dg.DisableBackColor;
            }
            return color;
        }

        private static Image GetCheckCellIcon(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            DataGridViewCheckBoxColumn column = _dg.Columns[e.ColumnIndex] as DataGridViewCheckBoxColumn;
            Image icon = null;
            int rowIndex = e.RowIndex;
            int colIndex = e.ColumnIndex;

            // Only the Default check style yields an image, chosen by whether the value equals
            // TrueValue and whether the grid and the row are enabled. Any other style returns
            // null, and DrawDataCellText then falls back to a text mark.
            if (DataGridViewColumnExtension.GetCheckStyle(column) == DataGridViewColumnCheckBoxStyle.Default)
            {
                if (!_dg.Enabled || !_dg.GetRowEnable(rowIndex))
                {
                    icon = object.Equals(e.Value, column.TrueValue) ? Resources.check_system_true_disable : Resources.check_system_false_disable;
                }
                else
                {
                    icon = object.Equals(e.Value, column.TrueValue) ? Resources.check_system_true : Resources.check_system_false;
                }
            }
            return icon;
        }

        private static void DrawBackgroundImage(Graphics _g, Rectangle _rect, Image _img)
        {
            int len = _img.Width;
            _g.FillRectangle(new SolidBrush(Color.Red), _rect);

            // Tiles the image horizontally at its own width across the rectangle, each tile
            // stretched to the rectangle's height plus one and drawn from y 0. A 20-pixel image
            // over 105 pixels is drawn at offsets 0, 20, ..., 100, and the last tile reaches past
            // the rectangle.
            for (int i = 0; i < _rect.Width; i += len)
            {
                int x = i;
                _g.DrawImage(_img, _rect.X + x, 0, _img.Width, _rect.Height+1);
            }
        }
        #endregion

        /// <summary>
        /// The row's items as one GridListViewItemData, cell i as Ci.
        /// </summary>
        private static GridListViewItemData GetListViewRowData(DataGridViewRow _row)
        {
            // Sets each cell value on a new object under the property name "C" plus the column
            // index, so column 2's value becomes C2. This is what the rich items read when a
            // list-view row has no bound item.
            GridListViewItemData data = new GridListViewItemData();
            foreach (DataGridViewCell cell in _row.Cells)
            {
                Entity.SetProperty(data, "C" + cell.ColumnIndex, cell.Value);
            }
            return data;
        }
    }
}
