/*
 * Provides WinForms helpers for grid row numbering, a header select-all box, cell-model row
 * painting, recursive data binding, toolbar buttons and per-control error markers. The row
 * painters share one width rule: the widths of fixed cells are summed first, and percentage cells
 * split whatever row width is left. Each painter writes a CellRectangle back into every main cell
 * model, and its sub-row pass then reads those rectangles to place sub-row text. The main cells
 * must therefore be laid out before the sub-rows. Error markers keep one ErrorProvider per control
 * name in the edit form's Errors dictionary, so later calls reuse the same provider.
 */
using EVMETOR.Core;
using EVMETOR.Win.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace EVMETOR.Win
{
    /// <summary>
    /// Holds only static extension methods and one private paint handler, with no fields. Any state
    /// these methods use lives on the controls, forms and cell models passed in.
    /// </summary>
    public static class Extensions
    {

        #region DataGridView

        /// <summary>
        /// 在DGV上增加行号
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="isAdd"></param>
        public static void AddRowNumber(this DataGridView dgv, bool isAdd)
        {
            // Removing the handler first means that calling with isAdd true several times still
            // leaves one subscription. Removing a handler that is not attached does nothing, and
            // two delegates built from the same static method compare equal, so the removal
            // matches.
            dgv.RowPostPaint -= new DataGridViewRowPostPaintEventHandler(dgv_RowPostPaint);
            if (isAdd)
            {
                dgv.RowPostPaint += new DataGridViewRowPostPaintEventHandler(dgv_RowPostPaint);
            }
        }

        /// <summary>
        /// Draws a 1-based row number 10 px in from the left of each painted row, using the
        /// row-header text colour and the grid's default cell font.
        /// </summary>
        static void dgv_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            SolidBrush solidBrush = new SolidBrush(dgv.RowHeadersDefaultCellStyle.ForeColor);

            // When the grid is bound to a DataTable with an IsSummaryRow column, summary rows get
            // no number and the rows after them are numbered as if the summary rows were absent.
            DataTable gridTable = dgv.DataSource as DataTable;
            if (gridTable != null && gridTable.Columns.Contains("IsSummaryRow"))
            {
                // Counts the summary rows among table rows 0..RowIndex, including the current row.
                // For example, if row 2 of rows 0..4 is a summary row, RowIndex 4 gives a count of
                // 1 and the number 4 - 1 + 1 = 4. The grid row index is used directly as the table
                // row index.
                var canueRow = gridTable.Select().Skip(0).Take(e.RowIndex + 1).Where(r => Convert.ToInt32(r["IsSummaryRow"]) == 1).ToList();
                int index = e.RowIndex - canueRow.Count + 1;
                // A summary row is counted in canueRow itself, so no number is drawn for it and
                // the next plain row carries on without a gap.
                if (Convert.ToInt32(gridTable.Rows[e.RowIndex]["IsSummaryRow"]) != 1)
                {
                    e.Graphics.DrawString(index.ToString(), dgv.DefaultCellStyle.Font, solidBrush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 4);
                }
                // This branch returns early, so the brush has to be disposed here as well as at
                // the end of the method.
                solidBrush.Dispose();
                return;
            }

            // The text height is measured so the number can be centred vertically. For example, a
            // row at Y 100 that is 30 px tall with 16 px text gives y = 100 + 15 - 8 = 107.
            SizeF size = e.Graphics.MeasureString((e.RowIndex + 1).ToString(), dgv.DefaultCellStyle.Font);
            // A value of one means one text line, so h is simply the height of a single line.
            int max = 1;   // 显示行数
            float h = size.Height * max;  // 显示最大高度
            float y = e.RowBounds.Location.Y + e.RowBounds.Height / 2f - h / 2;
            e.Graphics.DrawString((e.RowIndex + 1).ToString(), dgv.DefaultCellStyle.Font, solidBrush, e.RowBounds.Location.X + 10, y);
            solidBrush.Dispose();
        }

        /// <summary>
        /// 在dgv上添加全选框
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="columnIndex"></param>
        public static void AddFullSelect(this DataGridView dgv, int columnIndex)
        {
            // A grid with no rows gets no checkbox. Nothing here adds one later when rows arrive,
            // and each call on a filled grid adds another checkbox.
            if (dgv.Rows.Count < 1) return;
            CheckBox cbSelect = new CheckBox();
            // The box is placed on the header of column columnIndex. An index outside the grid's
            // columns throws here.
            var headerRect = dgv.GetCellDisplayRectangle(columnIndex, -1, true);
            // The box is 12 px narrower than the column and 12 px tall, and it sits 10 px right
            // and 3 px down from the header cell's top-left corner.
            cbSelect.Size = new Size(dgv.Columns[columnIndex].Width - 12, 12);
            var p = new Point(
                    headerRect.X + 10, //向左向右偏移值 
                    headerRect.Y + 3  // 向上下偏移值 
            );
            cbSelect.Location = p;
            // Checking or unchecking the box writes the same bool into that column's cell on every
            // row. EndEdit then commits the edit of any cell that was being edited.
            cbSelect.CheckedChanged += (sender, e) =>
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    dgv.Rows[i].Cells[columnIndex].Value = ((CheckBox)sender).Checked;
                }
                dgv.EndEdit();
            };
            // The checkbox becomes a child control of the grid. Its Location is computed only
            // once, here, and nothing in this method moves it later.
            dgv.Controls.Add(cbSelect);
        }

        /// <summary>
        /// 判断dgv的datasource中没有元素
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        public static bool IsEmpty(this DataGridView dgv)
        {
            // Returns true only for a DataTable with no rows or an IList with no items. A null
            // DataSource, or a source of any other type, gives false.
            if (dgv.DataSource is DataTable)
            {
                var source = dgv.DataSource as DataTable;
                if (source == null || source.Rows.Count <= 0)
                {
                    return true;
                }
            }

            // A DataTable is not an IList, so a filled table skips this check and ends at false.
            if (dgv.DataSource is IList)
            {
                var source = dgv.DataSource as IList;
                if (source == null || source.Count <= 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 判断列中是否存在propertyName属性
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static bool Exists(this DataGridViewColumnCollection columns, string propertyName)
        {
            // The property name is matched case-insensitively, and a column with a null
            // DataPropertyName throws on Equals.
            return columns.OfType<DataGridViewColumn>().ToList().FirstOrDefault(c => c.DataPropertyName.Equals(propertyName, StringComparison.CurrentCultureIgnoreCase)) != null;
        }

        /// <summary>
        /// dgv自定义行绘制
        /// </summary>
        /// <param name="e"></param>
        /// <param name="dgv"></param>
        /// <param name="rowModel"></param>
        /// <param name="subRowAlignmentColumnIndex"></param>
        public static void DrawDataGridViewRow(this DataGridViewRowPostPaintEventArgs e, DataGridView dgv, DataGridViewRowPaintModel rowModel, int subRowAlignmentColumnIndex, int paddingTop)
        {
            // Lays out rowModel.Cells left to right on one line and draws each one. The line can
            // be shifted down by a BR marker, and its height grows with how many times the
            // alignment cell's text would wrap. Any sub-rows are drawn under the cells that start
            // at subRowAlignmentColumnIndex.
            Graphics g = e.Graphics;
            Rectangle r = e.RowBounds;

            // x starts at 0, not at RowBounds.X, so cell positions are measured from the graphics
            // origin. w will hold the total width of the fixed-width cells.
            float x = 0, w = 0;

            //计算当前行固定宽度的单元格总宽度
            foreach (var item in rowModel.Cells)
            {
                // Percentage cells are left out of w, because they share the width that remains:
                // (r.Width - w) * Width. For example, a 600 px row with two 100 px fixed cells
                // gives a 0.5 cell (600 - 200) * 0.5 = 200 px.
                if (!item.IsPecentWidth)
                {
                    w += item.Width;
                }
            }

            float y = r.Y;
            //对齐子行单元格为不可见单元格
            if (subRowAlignmentColumnIndex > rowModel.Cells.Count)
            {
                // Only an index larger than the cell count is reset to the first cell. The index
                // also picks the cell measured below and the first main cell that sub-rows line up
                // under.
                subRowAlignmentColumnIndex = 0;
            }

            //计算当前行的高度，取行首单元格字符串换行后的最大高度
            y = r.Y + paddingTop;

            var spn = 0;
            // A first cell whose text starts with BR pushes the whole line down. The text is split
            // on the characters B and R, and the last piece gives the number of 23 px steps: "BR2"
            // splits into "", "", "2", so spn = 46. That last piece has to parse as an integer.
            if (rowModel.Cells.Count > 0 && rowModel.Cells[0].Text.StartsWith("BR"))
            {
                string[] cpstr;
                cpstr = rowModel.Cells[0].Text.Split("BR".ToArray());
                spn = 23 * int.Parse(cpstr[cpstr.Length - 1]);
            }

            // Only the main line is shifted by spn. The sub-row pass takes spn back out before
            // placing sub-rows.
            y += spn;

            var i = 0;
            var cellForComputerHeight = rowModel.Cells.Skip(subRowAlignmentColumnIndex).FirstOrDefault();
            var size = g.MeasureString(cellForComputerHeight.Text, cellForComputerHeight.Font);
            var cellWidth = cellForComputerHeight.IsPecentWidth ? Convert.ToSingle((r.Width - w) * cellForComputerHeight.Width) : cellForComputerHeight.Width;
            // spi is the number of lines the alignment cell's text would need, found by rounding
            // up the ratio of text width to cell width. With a 100 px cell, text 250 px wide gives
            // floor(2.5) + 1 = 3, text exactly 200 px gives 2, and text of 100 px or less gives 1.
            var spi = Convert.ToInt32(size.Width > cellWidth ? (size.Width % cellWidth == 0 ? size.Width / cellWidth : Convert.ToInt32(Math.Floor((size.Width / cellWidth))) + 1) : 1);
            // Every main cell gets this same height, so the whole line is as tall as the wrapped
            // alignment text.
            float h = size.Height * spi;

            foreach (var item in rowModel.Cells)
            {
                var usedWidth = item.IsPecentWidth ? Convert.ToSingle((r.Width - w) * item.Width) : item.Width;
                // The rectangle is stored on the model. The sub-row loop reads it back through
                // rowModel.Cells, so this loop has to run first.
                item.CellRectangle = new RectangleF(x, y, usedWidth, h);
                // A BR marker cell still takes up its width and gets a rectangle, but its text is
                // never drawn.
                if (!item.Text.StartsWith("BR"))
                {
                    g.DrawString(item.Text, item.Font, item.FontBrush, item.CellRectangle, item.Format);
                }
                x += usedWidth;
                i++;
            }

            //如果没有子行，则直接结束
            if (rowModel.SubRows == null || rowModel.SubRows.Count == 0)
            {
                return;
            }
            //如果固定宽度单元格总额度等于0，则表示可以自适应重新修改为当前行的宽度
            if (w == 0)
            {
                w = r.Width;
            }

            //绘制子行
            y -= spn;
            // y first loses the spn shift, then gains the main-line height minus 10, with h cut
            // down to an integer. y still includes the row's own top, and baseCell.Y below adds
            // that top a second time.
            y += (int)h - 10;
            // Adds up the heights of the displayed rows above this one, starting at the first
            // displayed row. For example, with 30 px headers, first displayed row 3 and 40 px
            // rows, row 5 has RowBounds.Y 110 and this sum is 80. Subtracting it cancels most of
            // the doubled row top in the Y formula below.
            var scrollOffset = dgv.Rows.OfType<DataGridViewRow>().Skip(dgv.FirstDisplayedCell.RowIndex).Take(e.RowIndex - dgv.FirstDisplayedCell.RowIndex).Sum(row => row.Height);
            var subRowIndex = 0;
            // Each sub-row is a fixed 19 px tall, and y advances by that amount after each one.
            var subRowHeight = 19;
            foreach (var rModel in rowModel.SubRows)
            {
                var subCellIndex = 0;
                foreach (var item in rModel.Cells)
                {
                    // Sub-row cell k lines up under main cell k + subRowAlignmentColumnIndex. A
                    // sub-row can therefore have no more cells than the main line has from that
                    // index on.
                    var baseCell = rowModel.Cells[subCellIndex + subRowAlignmentColumnIndex].CellRectangle;
                    RectangleF cellRect = new RectangleF(baseCell.X + item.Margin.Left, baseCell.Y + (int)y - scrollOffset, baseCell.Width - item.Margin.Left, subRowHeight);
                    // When the alignment text wrapped, the sub-row moves down by 20 px per line,
                    // less one sub-row height. For example, spi 3 adds 60 - 19 = 41 px.
                    if (spi > 1)
                    {
                        cellRect = new RectangleF(baseCell.X + item.Margin.Left, baseCell.Y + 20 * spi + ((int)y - subRowHeight) - scrollOffset, baseCell.Width - item.Margin.Left, subRowHeight);
                    }
                    g.DrawString(item.Text, item.Font, item.FontBrush, cellRect, item.Format);
                    x += cellRect.Width;
                    subCellIndex++;
                }
                y += subRowHeight;
                subRowIndex++;
            }
        }

        /// <summary>
        /// dgv自定义行绘制
        /// </summary>
        /// <param name="e"></param>
        /// <param name="dgv"></param>
        /// <param name="rowModel"></param>
        /// <param name="subRowAlignmentColumnIndex"></param>
        public static void DrawDataGridViewRowForTakeAway(this DataGridViewRowPostPaintEventArgs e, DataGridView dgv, DataGridViewRowPaintModel rowModel, int subRowAlignmentColumnIndex, int paddingTop)
        {
            // Works like DrawDataGridViewRow with three differences. The wrap count drops by one
            // when it is above one. The column header height is also taken off sub-row positions.
            // A single sub-row holding one cell has its text wrapped character by character across
            // the whole main-line width.
            Graphics g = e.Graphics;
            Rectangle r = e.RowBounds;

            float x = 0, w = 0;

            //计算当前行固定宽度的单元格总宽度
            foreach (var item in rowModel.Cells)
            {
                if (!item.IsPecentWidth)
                {
                    w += item.Width;
                }
            }
            // The header height is counted only while the headers are visible, and it is added to
            // scrollOffset below.
            var headHeight = 0;
            if (dgv.ColumnHeadersVisible)
            {
                headHeight = dgv.ColumnHeadersHeight;
            }

            float y = r.Y;
            //对齐子行单元格为不可见单元格
            if (subRowAlignmentColumnIndex > rowModel.Cells.Count)
            {
                subRowAlignmentColumnIndex = 0;
            }

            //计算当前行的高度，取行首单元格字符串换行后的最大高度
            y = r.Y + paddingTop;

            var spn = 0;
            if (rowModel.Cells.Count > 0 && rowModel.Cells[0].Text.StartsWith("BR"))
            {
                string[] cpstr;
                cpstr = rowModel.Cells[0].Text.Split("BR".ToArray());
                spn = 23 * int.Parse(cpstr[cpstr.Length - 1]);
            }

            y += spn;

            var i = 0;
            var cellForComputerHeight = rowModel.Cells.Skip(subRowAlignmentColumnIndex).FirstOrDefault();
            var size = g.MeasureString(cellForComputerHeight.Text, cellForComputerHeight.Font);
            var cellWidth = cellForComputerHeight.IsPecentWidth ? Convert.ToSingle((r.Width - w) * cellForComputerHeight.Width) : cellForComputerHeight.Width;
            var spi = Convert.ToInt32(size.Width > cellWidth ? (size.Width % cellWidth == 0 ? size.Width / cellWidth : Convert.ToInt32(Math.Floor((size.Width / cellWidth))) + 1) : 1);
            // One line is taken off any count above one. For example, text 250 px wide in a 100 px
            // cell gives 3, which becomes 2, so the main line is two lines tall.
            if (spi > 1)
            {
                spi = spi - 1;
            }
            float h = size.Height * spi;

            foreach (var item in rowModel.Cells)
            {
                var usedWidth = item.IsPecentWidth ? Convert.ToSingle((r.Width - w) * item.Width) : item.Width;
                item.CellRectangle = new RectangleF(x, y, usedWidth, h);
                if (!item.Text.StartsWith("BR"))
                {
                    g.DrawString(item.Text, item.Font, item.FontBrush, item.CellRectangle, item.Format);
                }
                x += usedWidth;
                i++;
            }

            //如果没有子行，则直接结束
            if (rowModel.SubRows == null || rowModel.SubRows.Count == 0)
            {
                return;
            }
            //如果固定宽度单元格总额度等于0，则表示可以自适应重新修改为当前行的宽度
            if (w == 0)
            {
                w = r.Width;
            }

            //绘制子行
            y -= spn;
            y += (int)h - 10;
            // Subtracting the header height as well means that, in the worked case above, the
            // doubled row top cancels out fully rather than leaving the header height behind.
            var scrollOffset = dgv.Rows.OfType<DataGridViewRow>().Skip(dgv.FirstDisplayedCell.RowIndex).Take(e.RowIndex - dgv.FirstDisplayedCell.RowIndex).Sum(row => row.Height) + headHeight;
            var subRowIndex = 0;
            var subRowHeight = 19;
            foreach (var rModel in rowModel.SubRows)
            {
                var subCellIndex = 0;
                // After the main loop, x holds the combined width of all main cells, so the
                // wrapped text can use almost the whole drawn line.
                float xInner = x;
                foreach (var item in rModel.Cells)
                {
                    // Only a single sub-row holding a single cell is wrapped. Every other shape is
                    // drawn one cell per main column, as in DrawDataGridViewRow.
                    if (rModel.Cells.Count == 1 && rowModel.SubRows.Count == 1)
                    {
                        // The wrap width is the main-line width less 20 px and less the cell's
                        // left margin. This branch only runs for a single cell, so the 20 px is
                        // taken off once.
                        xInner = xInner - 20;
                        var baseCell = rowModel.Cells[subCellIndex + subRowAlignmentColumnIndex].CellRectangle;
                        RectangleF cellRect = new RectangleF(baseCell.X + item.Margin.Left, baseCell.Y + (int)y - scrollOffset, xInner - item.Margin.Left, subRowHeight);
                        string txtTemp = string.Empty;
                        // Wraps greedily: characters are added while the measured text still fits.
                        // On overflow, the text gathered so far is drawn, y moves down one 19 px
                        // sub-row, and the overflowing character starts the next line.
                        for (int index = 0; index < item.Text.Length; index++)
                        {
                            var innerStr = item.Text[index].ToString();
                            var tempSize = g.MeasureString(txtTemp + innerStr.ToString(), item.Font);
                            if (tempSize.Width > xInner - item.Margin.Left)
                            {
                                g.DrawString(txtTemp, item.Font, item.FontBrush, cellRect, item.Format);
                                // A new line is started on every overflow, including on the last
                                // character, so the final draw below goes on its own line.
                                y = y + subRowHeight;
                                cellRect = new RectangleF(baseCell.X + item.Margin.Left, baseCell.Y + (int)y - scrollOffset, xInner - item.Margin.Left, subRowHeight);
                                txtTemp = innerStr.ToString();
                            }
                            else
                            {
                                txtTemp += innerStr.ToString();
                            }
                            // At the last character, the remaining text is drawn and y advances.
                            // Together with the advance after the loop, this leaves space below
                            // the wrapped block.
                            if (index == item.Text.Length - 1 && !string.IsNullOrEmpty(txtTemp))
                            {
                                g.DrawString(txtTemp, item.Font, item.FontBrush, cellRect, item.Format);
                                y += subRowHeight;
                            }
                        }
                    }
                    else
                    {
                        var baseCell = rowModel.Cells[subCellIndex + subRowAlignmentColumnIndex].CellRectangle;
                        RectangleF cellRect = new RectangleF(baseCell.X + item.Margin.Left, baseCell.Y + (int)y - scrollOffset, baseCell.Width - item.Margin.Left, subRowHeight);
                        if (spi > 1)
                        {
                            cellRect = new RectangleF(baseCell.X + item.Margin.Left, baseCell.Y + 20 * spi + ((int)y - subRowHeight) - scrollOffset, baseCell.Width - item.Margin.Left, subRowHeight);
                        }
                        g.DrawString(item.Text, item.Font, item.FontBrush, cellRect, item.Format);
                        x += cellRect.Width;
                        subCellIndex++;
                    }

                }
                y += subRowHeight;
                subRowIndex++;
            }
        }

        /// <summary>
        /// dgv自定义双屏行绘制
        /// </summary>
        /// <param name="e"></param>
        /// <param name="dgv"></param>
        /// <param name="rowModel"></param>
        /// <param name="subRowAlignmentColumnIndex"></param>
        public static void DrawDataGridViewRowForDoubleScreen(this DataGridViewRowPostPaintEventArgs e, DataGridView dgv, DataGridViewRowPaintModel rowModel, int subRowAlignmentColumnIndex, int paddingTop)
        {
            // Works like DrawDataGridViewRow, but the main line is always one text line tall,
            // however wide the alignment cell's text is. The BR shift, the CellRectangle
            // write-back and the sub-row alignment rules stay the same.
            Graphics g = e.Graphics;
            Rectangle r = e.RowBounds;

            float x = 0, w = 0;

            //计算当前行固定宽度的单元格总宽度
            foreach (var item in rowModel.Cells)
            {
                if (!item.IsPecentWidth)
                {
                    w += item.Width;
                }
            }

            float y = r.Y;
            //对齐子行单元格为不可见单元格
            if (subRowAlignmentColumnIndex > rowModel.Cells.Count)
            {
                subRowAlignmentColumnIndex = 0;
            }

            //计算当前行的高度，取行首单元格字符串换行后的最大高度
            y = r.Y + paddingTop;
            var spn = 0;

            if (rowModel.Cells.Count > 0 && rowModel.Cells[0].Text.StartsWith("BR"))
            {
                string[] cpstr;
                cpstr = rowModel.Cells[0].Text.Split("BR".ToArray());
                spn = 23 * int.Parse(cpstr[cpstr.Length - 1]);
            }
            y += spn;

            var i = 0;
            var cellForComputerHeight = rowModel.Cells.Skip(subRowAlignmentColumnIndex).FirstOrDefault();
            var size = g.MeasureString(cellForComputerHeight.Text, cellForComputerHeight.Font);
            var cellWidth = cellForComputerHeight.IsPecentWidth ? Convert.ToSingle((r.Width - w) * cellForComputerHeight.Width) : cellForComputerHeight.Width;
            // spi is fixed at 1, so h is the height of one line and a long alignment text no
            // longer makes the main line taller.
            var spi = 1;
            float h = size.Height * spi;

            foreach (var item in rowModel.Cells)
            {
                var usedWidth = item.IsPecentWidth ? Convert.ToSingle((r.Width - w) * item.Width) : item.Width;
                item.CellRectangle = new RectangleF(x, y, usedWidth, h);
                if (!item.Text.StartsWith("BR"))
                {
                    g.DrawString(item.Text, item.Font, item.FontBrush, item.CellRectangle, item.Format);
                }
                x += usedWidth;
                i++;
            }

            //如果没有子行，则直接结束
            if (rowModel.SubRows == null || rowModel.SubRows.Count == 0)
            {
                return;
            }
            //如果固定宽度单元格总额度等于0，则表示可以自适应重新修改为当前行的宽度
            if (w == 0)
            {
                w = r.Width;
            }

            //绘制子行
            y -= spn;
            y += (int)h - 10;
            var scrollOffset = dgv.Rows.OfType<DataGridViewRow>().Skip(dgv.FirstDisplayedCell.RowIndex).Take(e.RowIndex - dgv.FirstDisplayedCell.RowIndex).Sum(row => row.Height);
            var subRowIndex = 0;
            var subRowHeight = 19;

            foreach (var rModel in rowModel.SubRows)
            {
                var subCellIndex = 0;
                foreach (var item in rModel.Cells)
                {
                    var baseCell = rowModel.Cells[subCellIndex + subRowAlignmentColumnIndex].CellRectangle;
                    RectangleF cellRect = new RectangleF(baseCell.X + item.Margin.Left, baseCell.Y + (int)y - scrollOffset, baseCell.Width - item.Margin.Left, subRowHeight);
                    if (spi > 1)
                    {
                        cellRect = new RectangleF(baseCell.X + item.Margin.Left, baseCell.Y + 20 * spi + ((int)y - subRowHeight) - scrollOffset, baseCell.Width - item.Margin.Left, subRowHeight);
                    }
                    g.DrawString(item.Text, item.Font, item.FontBrush, cellRect, item.Format);
                    x += cellRect.Width;
                    subCellIndex++;
                }
                y += subRowHeight;
                subRowIndex++;
            }
        }

        /// <summary>
        /// dgv自定义行绘制
        /// </summary>
        /// <param name="e"></param>
        /// <param name="dgv"></param>
        /// <param name="rowModel"></param>
        /// <param name="subRowAlignmentColumnIndex"></param>
        public static void DrawDataGridViewRowForSaleList(this DataGridViewRowPostPaintEventArgs e, DataGridView dgv, DataGridViewRowPaintModel rowModel, int subRowAlignmentColumnIndex, int paddingTop)
        {
            // Lays out the cells in two lines with no BR shift. Cells before the alignment cell go
            // on the first line. The alignment cell is drawn at the current x, and y then drops
            // one line. Cells after it therefore start at that same x on the second line.
            Graphics g = e.Graphics;
            Rectangle r = e.RowBounds;

            float x = 0, w = 0;

            //计算当前行固定宽度的单元格总宽度
            foreach (var item in rowModel.Cells)
            {
                if (!item.IsPecentWidth)
                {
                    w += item.Width;
                }
            }

            float y = r.Y;
            //对齐子行单元格为不可见单元格
            if (subRowAlignmentColumnIndex > rowModel.Cells.Count)
            {
                subRowAlignmentColumnIndex = 0;
            }

            //计算当前行的高度，取行首单元格字符串换行后的最大高度
            y = r.Y + paddingTop;

            var i = 0;
            var cellForComputerHeight = rowModel.Cells.Skip(subRowAlignmentColumnIndex).FirstOrDefault();
            var size = g.MeasureString(cellForComputerHeight.Text, cellForComputerHeight.Font);
            var cellWidth = cellForComputerHeight.IsPecentWidth ? Convert.ToSingle((r.Width - w) * cellForComputerHeight.Width) : cellForComputerHeight.Width;
            var spi = 1;
            float h = size.Height * spi;

            foreach (var item in rowModel.Cells)
            {
                var usedWidth = item.IsPecentWidth ? Convert.ToSingle((r.Width - w) * item.Width) : item.Width;

                // For example, with alignment index 0 and cells A, B, C: A sits at (0, top), B at
                // (0, top + h), and C to the right of B. x is not advanced for the alignment cell.
                if (subRowAlignmentColumnIndex == i)
                {
                    item.CellRectangle = new RectangleF(x, y, usedWidth, size.Height);
                    g.DrawString(item.Text, item.Font, item.FontBrush, item.CellRectangle, item.Format);
                    y += (int)h;
                    i++;
                }
                else
                {
                    item.CellRectangle = new RectangleF(x, y, usedWidth, h);
                    g.DrawString(item.Text, item.Font, item.FontBrush, item.CellRectangle, item.Format);
                    x += usedWidth;
                    i++;
                }
            }

            //如果没有子行，则直接结束
            if (rowModel.SubRows == null || rowModel.SubRows.Count == 0)
            {
                return;
            }
            //如果固定宽度单元格总额度等于0，则表示可以自适应重新修改为当前行的宽度
            if (w == 0)
            {
                w = r.Width;
            }

            //绘制子行
            y = (int)h;
            var scrollOffset = dgv.Rows.OfType<DataGridViewRow>().Skip(dgv.FirstDisplayedCell.RowIndex).Take(e.RowIndex - dgv.FirstDisplayedCell.RowIndex).Sum(row => row.Height);
            var subRowIndex = 0;
            var subRowHeight = 19;
            foreach (var rModel in rowModel.SubRows)
            {
                var subCellIndex = 0;
                float xInner = x;
                foreach (var item in rModel.Cells)
                {
                    // A single sub-row holding one cell is wrapped across x minus 20 px. Here x is
                    // the combined width of the cells other than the alignment cell, because that
                    // cell never advanced x.
                    if (rModel.Cells.Count == 1 && rowModel.SubRows.Count == 1)
                    {
                        xInner = xInner - 20;

                        // The extra + 1 makes sub-row cells line up from the cell after the
                        // alignment cell, which is the first cell on the second line. For example,
                        // alignment 0 puts sub-row cell 0 under main cell 1.
                        var baseCell = rowModel.Cells[subCellIndex + subRowAlignmentColumnIndex + 1].CellRectangle;
                        RectangleF cellRect = new RectangleF(baseCell.X + item.Margin.Left, baseCell.Y + (int)y, xInner - item.Margin.Left, subRowHeight);
                        string txtTemp = string.Empty;

                        for (int index = 0; index < item.Text.Length; index++)
                        {
                            var innerStr = item.Text[index].ToString();
                            var tempSize = g.MeasureString(txtTemp + innerStr.ToString(), item.Font);
                            if (tempSize.Width > xInner - item.Margin.Left)
                            {
                                g.DrawString(txtTemp, item.Font, item.FontBrush, cellRect, item.Format);
                                y = y + subRowHeight;
                                cellRect = new RectangleF(baseCell.X + item.Margin.Left, baseCell.Y + (int)y, xInner - item.Margin.Left, subRowHeight);
                                txtTemp = innerStr.ToString();
                            }
                            else
                            {
                                txtTemp += innerStr.ToString();
                            }
                            if (index == item.Text.Length - 1 && !string.IsNullOrEmpty(txtTemp))
                            {
                                // The final piece is drawn without advancing y. The only advance
                                // after the wrap comes from the per-sub-row step after the loop.
                                g.DrawString(txtTemp, item.Font, item.FontBrush, cellRect, item.Format);
                            }
                        }
                    }
                    else
                    {
                        var baseCell = rowModel.Cells[subCellIndex + subRowAlignmentColumnIndex + 1].CellRectangle;
                        RectangleF cellRect = new RectangleF(baseCell.X + item.Margin.Left, baseCell.Y + (int)y, baseCell.Width - item.Margin.Left, subRowHeight);
                        if (spi > 1)
                        {
                            cellRect = new RectangleF(baseCell.X + item.Margin.Left, baseCell.Y + 20 * spi + ((int)y - subRowHeight) - scrollOffset, baseCell.Width - item.Margin.Left, subRowHeight);
                        }
                        g.DrawString(item.Text, item.Font, item.FontBrush, cellRect, item.Format);
                        x += cellRect.Width;
                        subCellIndex++;
                    }
                }
                y += subRowHeight;
                subRowIndex++;
            }
        }

        /// <summary>
        /// dgv自定义行绘制
        /// </summary>
        /// <param name="e"></param>
        /// <param name="dgv"></param>
        /// <param name="rowModels"></param>
        /// <param name="subRowAlignmentColumnIndex"></param>
        public static void DrawDataGridViewRowForSaleList2(this DataGridViewRowPostPaintEventArgs e, DataGridView dgv, List<DataGridViewRowPaintModel> rowModels, int subRowAlignmentColumnIndex, int paddingTop)
        {
            // Stacks several row models as lines inside one grid row. Within each cell, any
            // special tags are drawn first as orange rounded badges. The main text comes next, and
            // text starting with the 皮重 prefix is drawn as a right-aligned green badge. Text2
            // follows in grey with a line through its middle, and sub-rows come after each model's
            // line.
            var row = dgv.Rows[e.RowIndex];
            Graphics g = e.Graphics;
            Rectangle r = e.RowBounds;

            float x = 0;
            var y = r.Y + paddingTop;

            float w = 0;
            // The line height is measured once, from the alignment cell of the first model that
            // reaches this point, and reused for every model.
            float cellHeight = 0;
            float rowSumHeight = 0;
            foreach (var rowModel in rowModels)
            {
                w = 0;
                x = 0;
                //计算当前行固定宽度的单元格总宽度
                foreach (var item in rowModel.Cells)
                {
                    if (!item.IsPecentWidth)
                    {
                        w += item.Width;
                    }
                }

                //计算当前行的高度，取行首单元格字符串换行后的最大高度
                var i = 0;

                if (cellHeight == 0)
                {
                    var cellForComputerHeight = rowModel.Cells.Skip(subRowAlignmentColumnIndex).FirstOrDefault();
                    var size = g.MeasureString(cellForComputerHeight.Text, cellForComputerHeight.Font);
                    cellHeight = size.Height;
                }

                var spi = 1;
                // Rounding up keeps line heights whole, because y is an int and advances by this
                // value cast to an int.
                float heightMaxSub = (float)Math.Ceiling(cellHeight * spi);

                foreach (var item in rowModel.Cells)
                {
                    var usedWidth = item.IsPecentWidth ? Convert.ToSingle((r.Width - w) * item.Width) : item.Width;

                    var textSizeF = g.MeasureString(item.Text, item.Font);
                    var text2SizeF = 0f;
                    var specialTextWidth = 0f;



                    // This first rectangle is a placeholder. Every path below assigns
                    // CellRectangle again before any drawing reads it.
                    item.CellRectangle = new RectangleF(x, y, usedWidth, heightMaxSub);
                    var preferWidth = usedWidth;
                    // specialMoving is how far into the cell the next piece of content starts. It
                    // grows as badges, text and Text2 are laid out in turn.
                    var specialMoving = 0f;

                    if (!string.IsNullOrEmpty(item.Text2))
                    {
                        text2SizeF = g.MeasureString(item.Text2, item.Font).Width;
                    }

                    if (item.ListSpecial != null && item.ListSpecial.Count > 0)
                    {
                        // A bold 11-point font is created for each cell that has badges, and
                        // disposed once all of that cell's badges are drawn.
                        Font sfont = new Font("微软雅黑", 11, FontStyle.Bold);
                        foreach (var special in item.ListSpecial)
                        {
                            var txtSize = System.Windows.Forms.TextRenderer.MeasureText(special, sfont);

                            // height holds the badge's left edge, rounded up to a whole pixel, and
                            // width holds its top. The names are used as they stand.
                            int height = (int)Math.Ceiling(x + specialMoving);
                            int width = y;

                            Rectangle rect = new Rectangle(height, width, txtSize.Width, txtSize.Height);
                            using (LinearGradientBrush linearBrush = new LinearGradientBrush(rect, Color.FromArgb(230, 122, 23), Color.FromArgb(230, 122, 23), LinearGradientMode.Vertical))
                            {
                                using (GraphicsPath path2 = EVMETOR.ExControls.GraphicsPathHelper.CreatePath(rect, 10, EVMETOR.ExControls.RoundStyle.All, false))
                                {
                                    g.FillPath(linearBrush, path2);
                                }
                            }
                            System.Windows.Forms.TextRenderer.DrawText(g, special, sfont, rect, Color.White, System.Windows.Forms.TextFormatFlags.PreserveGraphicsClipping
                     | System.Windows.Forms.TextFormatFlags.HorizontalCenter
                     | System.Windows.Forms.TextFormatFlags.VerticalCenter
                     | System.Windows.Forms.TextFormatFlags.LeftAndRightPadding);
                            // The widths of all badges, each plus a 2 px gap, are added up here
                            // and taken off the cell's remaining width after the loop.
                            specialTextWidth += txtSize.Width + 2;

                            var tempSpace = height - x - specialMoving;
                            // tempSpace is the fraction lost to rounding, so the next badge starts
                            // after this badge's rounded left edge, its width and a 2 px gap. For
                            // example, at x 100.4 a 40 px badge starts at 101 and specialMoving
                            // becomes 0.6 + 40 + 2 = 42.6.
                            specialMoving += txtSize.Width + tempSpace + 2;
                        }
                        sfont.Dispose();

                        preferWidth -= specialTextWidth;
                    }

                    //如果长度足够，按文字宽度绘制
                    if (textSizeF.Width <= preferWidth)
                    {
                        // When the text fits, its rectangle is only as wide as the text, so Text2
                        // or the badges can sit beside it. With neither present, the rectangle
                        // widens back to the full cell width.
                        item.CellRectangle = new RectangleF(x + specialMoving, y, textSizeF.Width, cellHeight);
                        if (string.IsNullOrEmpty(item.Text2))
                        {
                            if (item.ListSpecial == null || item.ListSpecial.Count == 0)
                            {
                                item.CellRectangle = new RectangleF(x + specialMoving, y, usedWidth, cellHeight);
                            }
                        }
                        // Text with this prefix is drawn as a badge in place of plain text, in the
                        // bold 11-point font with white lettering.
                        if (item.Text.StartsWith("皮重"))
                        {
                            Font sfont = new Font("微软雅黑", 11, FontStyle.Bold);
                            var txtSize = System.Windows.Forms.TextRenderer.MeasureText(item.Text, sfont);


                            //右对齐，靠右的话，每次需要自己计算
                            int height = (int)Math.Ceiling(x + specialMoving + preferWidth - txtSize.Width - 2);
                            int width = y;

                            Rectangle rect = new Rectangle(height, width, txtSize.Width + 2, txtSize.Height + 2);

                            using (LinearGradientBrush linearBrush = new LinearGradientBrush(rect, Color.FromArgb(119, 178, 79), Color.FromArgb(119, 178, 79), LinearGradientMode.Vertical))
                            {
                                using (GraphicsPath path2 = EVMETOR.ExControls.GraphicsPathHelper.CreatePath(rect, 0, EVMETOR.ExControls.RoundStyle.None, false))
                                {
                                    g.FillPath(linearBrush, path2);
                                }
                            }
                            System.Windows.Forms.TextRenderer.DrawText(g, item.Text, sfont, rect, Color.White, System.Windows.Forms.TextFormatFlags.Right | System.Windows.Forms.TextFormatFlags.PreserveGraphicsClipping
                     | System.Windows.Forms.TextFormatFlags.VerticalCenter
                     | System.Windows.Forms.TextFormatFlags.LeftAndRightPadding);
                            sfont.Dispose();
                            // The badge rectangle is stored on the row's header cell Tag, so other
                            // code can read where it was drawn. Each paint overwrites the value.
                            dgv.Rows[row.Index].HeaderCell.Tag = rect;
                        }
                        else
                        {
                            g.DrawString(item.Text, item.Font, item.FontBrush, item.CellRectangle, item.Format);
                        }

                        // The space used by the text is taken from the remaining width, so Text2
                        // starts right after the main text.
                        preferWidth -= textSizeF.Width;
                        specialMoving += textSizeF.Width;
                    }
                    else
                    {
                        // When the text does not fit, it gets all the remaining width. preferWidth
                        // then drops to 0, which stops Text2 from being drawn below.
                        item.CellRectangle = new RectangleF(x + specialMoving, y, preferWidth, cellHeight);

                        if (item.Text.StartsWith("皮重"))
                        {
                            Font sfont = new Font("微软雅黑", 11, FontStyle.Bold);
                            var txtSize = System.Windows.Forms.TextRenderer.MeasureText(item.Text, sfont);

                            //右对齐，靠右的话，每次需要自己计算
                            int height = (int)Math.Ceiling(x + specialMoving + preferWidth - txtSize.Width);
                            int width = y;

                            Rectangle rect = new Rectangle(height, width, txtSize.Width, txtSize.Height);
                            using (LinearGradientBrush linearBrush = new LinearGradientBrush(rect, Color.FromArgb(119, 178, 79), Color.FromArgb(119, 178, 79), LinearGradientMode.Vertical))
                            {
                                using (GraphicsPath path2 = EVMETOR.ExControls.GraphicsPathHelper.CreatePath(rect, 10, EVMETOR.ExControls.RoundStyle.All, false))
                                {
                                    g.FillPath(linearBrush, path2);
                                }
                            }
                            System.Windows.Forms.TextRenderer.DrawText(g, item.Text, sfont, rect, Color.White, System.Windows.Forms.TextFormatFlags.Right | System.Windows.Forms.TextFormatFlags.PreserveGraphicsClipping
                     | System.Windows.Forms.TextFormatFlags.VerticalCenter
                     | System.Windows.Forms.TextFormatFlags.LeftAndRightPadding);
                            sfont.Dispose();
                            dgv.Rows[row.Index].HeaderCell.Tag = rect;
                        }
                        else
                        {
                            g.DrawString(item.Text, item.Font, item.FontBrush, item.CellRectangle, item.Format);
                        }

                        specialMoving += preferWidth;
                        preferWidth = 0;
                    }

                    //按照比例设置对写入的文字进行对齐修正
                    if (!string.IsNullOrEmpty(item.Text2) && preferWidth > 0)
                    {
                        // Text2 fills the rest of the cell, starting where the main text ended.
                        item.CellRectangle = new RectangleF(x + specialMoving, y, preferWidth, cellHeight);
                        // The loop runs once, with index equal to 1.
                        for (int index = 1; index <= 1; index++)
                        {
                            using (SolidBrush backgroundBrush = new SolidBrush(Color.FromArgb(90, 90, 90)))
                            {
                                using (Pen pen1 = new Pen(Color.FromArgb(90, 90, 90), 2))
                                {
                                    pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                    pen1.Width = 1.5f;
                                    // The line runs across the middle of Text2, from 7 px in to 7
                                    // px short of its width, capped at the remaining width. For
                                    // example, a start of 200, Text2 60 px wide and 100 px left
                                    // give a line from 207 to 253.
                                    Point p1 = new Point((int)(x + specialMoving + 7), y + (int)cellHeight / 2);//起点坐标
                                    Point p2 = new Point((int)((x + specialMoving + (text2SizeF < preferWidth ? text2SizeF : preferWidth)) - 7), y + (int)cellHeight / 2);//终点坐标
                                    e.Graphics.DrawLine(pen1, p1, p2);
                                }
                                // Text2 is drawn in the same grey as the line through it, not with
                                // the cell's own brush.
                                g.DrawString(item.Text2, item.Font, backgroundBrush, item.CellRectangle, item.Format);
                            }
                        }
                    }

                    x += usedWidth;
                    i++;
                }

                // The next model's line starts one rounded line height lower.
                y += (int)heightMaxSub;
                rowSumHeight += (int)heightMaxSub;

                if (rowModel.SubRows == null || rowModel.SubRows.Count == 0)
                {
                    continue;
                }

                if (w == 0)
                {
                    w = r.Width;
                }

                //绘制子行
                var scrollOffset = dgv.Rows.OfType<DataGridViewRow>().Skip(dgv.FirstDisplayedCell.RowIndex).Take(e.RowIndex - dgv.FirstDisplayedCell.RowIndex).Sum(rowv => rowv.Height);
                var subRowIndex = 0;
                var subRowHeight = 19;
                foreach (var rModel in rowModel.SubRows)
                {
                    // Each sub-row starts again from x = 0. Its cells are laid side by side from
                    // there, not lined up under main cells.
                    x = 0;
                    var subCellIndex = 0;
                    float xInner = x;
                    foreach (var item in rModel.Cells)
                    {
                        if (rModel.Cells.Count == 1 && rowModel.SubRows.Count == 1)
                        {
                            xInner = xInner - 20;

                            var baseCell = rowModel.Cells[subCellIndex + subRowAlignmentColumnIndex + 1].CellRectangle;
                            RectangleF cellRect = new RectangleF(baseCell.X + item.Margin.Left, baseCell.Y + (int)y, xInner - item.Margin.Left, subRowHeight);
                            string txtTemp = string.Empty;

                            for (int index = 0; index < item.Text.Length; index++)
                            {
                                var innerStr = item.Text[index].ToString();
                                var tempSize = g.MeasureString(txtTemp + innerStr.ToString(), item.Font);
                                if (tempSize.Width > xInner - item.Margin.Left)
                                {
                                    g.DrawString(txtTemp, item.Font, item.FontBrush, cellRect, item.Format);
                                    y = y + subRowHeight;
                                    cellRect = new RectangleF(baseCell.X + item.Margin.Left, baseCell.Y + (int)y, xInner - item.Margin.Left, subRowHeight);
                                    txtTemp = innerStr.ToString();
                                }
                                else
                                {
                                    txtTemp += innerStr.ToString();
                                }
                                if (index == item.Text.Length - 1 && !string.IsNullOrEmpty(txtTemp))
                                {
                                    g.DrawString(txtTemp, item.Font, item.FontBrush, cellRect, item.Format);
                                }
                            }
                        }
                        else
                        {
                            // A percentage sub-row cell takes its share of the full row width. The
                            // main cells above take their share of the width left after the fixed
                            // cells.
                            float cellWidthIn = item.IsPecentWidth ? Convert.ToSingle(r.Width * item.Width) : item.Width;

                            item.CellRectangle = new RectangleF(x, y, cellWidthIn, subRowHeight);

                            g.DrawString(item.Text, item.Font, item.FontBrush, item.CellRectangle, item.Format);
                            x += cellWidthIn;
                        }
                    }
                    // Each sub-row adds a fixed 19 px before the next sub-row or row model.
                    y += subRowHeight;
                    rowSumHeight += subRowHeight;
                    subRowIndex++;
                }
            }
        }
        #endregion

        #region Control

        /// <summary>
        /// Returns false for every control, without checking the designer.
        /// </summary>
        public static bool IsInDesignMode(this Control ctl)
        {
            return false;
        }

        /// <summary>
        /// Replaces a caption only when the bound property has a DisplayName and the current
        /// caption starts with one of the two placeholder prefixes. A caption that has already been
        /// changed is kept as it is.
        /// </summary>
        public static void SetCaptionFromBindingProperty(this IBindingControl ctl, PropertyInfo bindingProperty)
        {
            //从属性的DisplayName特性中，取得标签名称
            var displayName = bindingProperty.GetCustomAttribute<DisplayNameAttribute>(true, false);
            if (displayName != null)
            {
                if (ctl.Caption.StartsWith("Caption：") || ctl.Caption.StartsWith("绑定到#"))
                {
                    // The caption becomes the display name followed by the same colon character
                    // used in the placeholder prefix.
                    ctl.Caption = displayName.DisplayName + "：";
                }
            }
        }

        /// <summary>
        /// Walks the control tree depth first and binds every IBindingControl to the same model.
        /// The children of binding controls are visited too.
        /// </summary>
        public static void BindControl(this Control control, object model)
        {
            if (control == null) { return; };
            var bCtl = control as IBindingControl;
            if (bCtl != null)
            {
                bCtl.DataBinding(model);
            }
            foreach (Control ctl in control.Controls)
            {
                BindControl(ctl, model);
            }
        }

        /// <summary>
        /// Marks the hosting edit form. The " *" suffix is added at most once, and only when
        /// hasModified is true.
        /// </summary>
        public static void SetModified(this Control ctl, bool hasModified = true)
        {
            // FindForm returns the control's top-level form. If there is none, or it is not an
            // FrmEdit, nothing is changed.
            var frmEdit = ctl.FindForm() as FrmEdit;
            if (frmEdit == null) return;
            // Passing false clears the flag but leaves any " *" already on the title.
            frmEdit.HasModified = hasModified;
            if (hasModified && !frmEdit.Text.EndsWith(" *"))
            {
                frmEdit.Text = frmEdit.Text + " *";
            }
        }

        #endregion

        #region ToolStrip

        /// <summary>
        /// The button's name is the name and menuId joined by an underscore. With the default
        /// menuId, "Save" becomes "Save_".
        /// </summary>
        public static void AddMenuItem(this ToolStrip toolMenu, string name, string text, Bitmap image, ToolStripItemAlignment alignment, Action<object, EventArgs> onClick = null, string menuId = "")
        {
            var menuItem = new ToolStripButton()
            {
                Name = string.Format("{0}_{1}", name, menuId),
                Text = text,
                Image = image,
                Alignment = alignment
            };

            if (onClick != null)
            {
                // The action's Invoke is subscribed as the Click handler. Without an action, the
                // button does nothing when clicked.
                menuItem.Click += onClick.Invoke;
            }
            toolMenu.Items.Add(menuItem);
        }

        /// <summary>
        /// The same as the overload above, and also sets DisplayStyle so the button can show only
        /// its text, only its image, or both.
        /// </summary>
        public static void AddMenuItem(this ToolStrip toolMenu, string name, string text, Bitmap image, ToolStripItemAlignment alignment, ToolStripItemDisplayStyle displayStyle, Action<object, EventArgs> onClick = null, string menuId = "")
        {
            var menuItem = new ToolStripButton()
            {
                Name = string.Format("{0}_{1}", name, menuId),
                Text = text,
                Image = image,
                Alignment = alignment,
                DisplayStyle = displayStyle
            };

            if (onClick != null)
            {
                menuItem.Click += onClick.Invoke;
            }
            toolMenu.Items.Add(menuItem);
        }

        /// <summary>
        /// This overload takes no item details and adds a separator.
        /// </summary>
        public static void AddMenuItem(this ToolStrip toolMenu)
        {
            toolMenu.Items.Add(new ToolStripSeparator());
        }

        #endregion

        #region ErrorProvider

        /// <summary>
        /// Keeps one ErrorProvider for each control name in the form's Errors dictionary. A repeat
        /// call just changes the message on the existing provider instead of adding another.
        /// </summary>
        public static void DisplayErrorInfo(this Control control, FrmEdit frmEdit, string errMsg)
        {
            if (frmEdit.Errors.ContainsKey(control.Name))
            {
                frmEdit.Errors[control.Name].SetError(control, errMsg);
            }
            else
            {
                var err = new ErrorProvider();
                // The error icon blinks every 500 ms. A padding of -20 moves the icon 20 px toward
                // the control, from the edge where it would otherwise sit.
                err.BlinkRate = 500;
                err.SetIconPadding(control, -20);
                err.ContainerControl = frmEdit;
                err.SetError(control, errMsg);
                frmEdit.Errors.Add(control.Name, err);
            }
            // TextEdit controls also get a red border. Other control types show only the error
            // icon.
            var textBox = control as TextEdit;
            if (textBox != null)
            {
                textBox.BorderColor = Color.Red;
            }
        }

        /// <summary>
        /// Clears the cached provider for this control name and puts the TextEdit border colour
        /// back. The provider stays in the dictionary, ready to be reused.
        /// </summary>
        public static void HiddenErrorInfo(this Control control, FrmEdit frmEdit)
        {
            if (frmEdit.Errors.ContainsKey(control.Name))
            {
                frmEdit.Errors[control.Name].Clear();
            }
            var textBox = control as TextEdit;
            if (textBox != null)
            {
                // Sets the border back to the colour kept in the control's _defaultBorderColor
                // field.
                textBox.BorderColor = textBox._defaultBorderColor;
            }
        }

        #endregion

        #region DataGridViewRow

        /// <summary>
        /// dgv自定义表头行绘制
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="rectangle"></param>
        /// <param name="cellStrings"></param>
        public static void DrawDataGridViewHeaderRow(this Graphics graphics, Rectangle rectangle, List<CellPaintModel> cellStrings)
        {
            // Draws a single header line using the same width rule as the row painters. Every cell
            // spans the full height of the rectangle, and x starts at 0, not at rectangle.X.
            Graphics g = graphics;
            Rectangle r = rectangle;

            float x = 0, w = 0;

            //计算当前行固定宽度的单元格总宽度
            foreach (var item in cellStrings)
            {
                if (!item.IsPecentWidth)
                {
                    w += item.Width;
                }
            }

            int y = r.Y;
            int i = 0;
            foreach (var item in cellStrings)
            {
                var rect = new RectangleF(0, 0, 0, 0);
                float usedWidth = 0;
                if (item.IsPecentWidth)
                {
                    // A percentage cell gets its share of whatever is left once the fixed cells
                    // are taken. For example, a 500 px rectangle with 200 px of fixed cells gives
                    // a 0.25 cell 75 px.
                    usedWidth = Convert.ToSingle((r.Width - w) * item.Width);
                }
                else
                {
                    usedWidth = item.Width;
                }
                rect = new RectangleF(x, y, usedWidth, r.Height);
                g.DrawString(item.Text, item.Font, item.FontBrush, rect, item.Format);
                x += usedWidth;
                i++;
            }
        }


        #endregion
    }
}
