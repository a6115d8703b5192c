/*
 * Custom-draws the sale-flow grid and its header panel by building lists of PaintModel cells and
 * handing them to PaintFunc.RePaint. Each row gets a background that depends on selection, and a
 * top band with the row number, item code, quantity, prices and amount. A bottom band carries the
 * item name, with a red marker when sell_way is "C", and a divider line finishes the row. Rows and
 * header both branch on tblNum.Visible: when it is visible, an extra source-price column appears
 * and the fractions shift. RowsAdded forces every row to _rowSize.Height so these two-band rows
 * fit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.POS;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Device;

namespace EVMETOR.FOOD.Client.Pos
{
    public partial class FrmMain : Form
    {

        /// <summary>
        /// One instance is shared by every FrmMain, created when the class is first used.
        /// </summary>
        private static EVMETOR.FOOD.Device.Balance.PS1X ps1x = new EVMETOR.FOOD.Device.Balance.PS1X();


        #region 主界面销售流水

        /// <summary>
        /// 绘制销售流水栏位(绘制1和2两行数据)
        /// </summary>
        protected void GvSaleFlow_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Rows with no backing item in _bindingSaleFlow, such as an index at or past its
            // count, keep default painting, so the indexer below always gets an index in range.
            if (e.RowIndex < 0)
                return;
            if (e.RowIndex >= _bindingSaleFlow.Count)
                return;
            t_rm_saleflow row = _bindingSaleFlow[e.RowIndex] as t_rm_saleflow;
            SolidBrush sb1 = new SolidBrush(_gridBackColor);
            SolidBrush sb = new SolidBrush(Color.FromArgb(100, 100, 100));
            StringFormat format = new StringFormat();//填充文字所用的样式
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            StringFormat formatn = new StringFormat();//填充文字所用的样式
            formatn.Alignment = StringAlignment.Near;
            formatn.LineAlignment = StringAlignment.Center;
            StringFormat formatf = new StringFormat();//填充文字所用的样式
            formatf.Alignment = StringAlignment.Far;
            formatf.LineAlignment = StringAlignment.Center;

            // The highlighted row is the one whose index matches the binding source's Position.
            // The default brush is disposed before it is replaced so it does not leak.
            if (BindingSaleFlow.Current != null && BindingSaleFlow.Position == e.RowIndex)
            {
                sb1.Dispose();
                sb1 = new SolidBrush(_gridSelectRowColor);
            }

            // The whole row rectangle is filled first so the custom text below draws over a clean
            // background instead of the grid's own painting.
            e.Graphics.FillRectangle(sb1, e.RowBounds);

            if (tblNum.Visible)
            {
                List<PaintModel> lst = new List<PaintModel>();
                // The first cell uses a non-percentage Value of 30 and the others pass fractions
                // with IsPecent set: 0.305 + 0.15 × 3 + 0.245 sums to 1.0.
                lst.Add(new PaintModel() { Text = (e.RowIndex + 1).ToString(), Value = 30, Font = _gridFont, FontBrush = sb, IsTop = false, IsPecent = false, SF = format });
                lst.Add(new PaintModel() { Text = SIString.TryStr(row.item_no).Trim(), Value = 0.305F, Font = _gridFont, FontBrush = sb, IsTop = true, IsPecent = true, SF = formatn });
                lst.Add(new PaintModel() { Text = row.sale_qnty.ToString(GParam.FormatQty), Value = 0.15F, Font = _gridFont, FontBrush = sb, IsTop = true, IsPecent = true, SF = formatf });
                lst.Add(new PaintModel() { Text = row.source_price.ToString(GParam.FormatPrice), Value = 0.15F, Font = _gridFont, FontBrush = sb, IsTop = true, IsPecent = true, SF = formatf });
                lst.Add(new PaintModel() { Text = row.sale_price.ToString(GParam.FormatPrice), Value = 0.15F, Font = _gridFont, FontBrush = sb, IsTop = true, IsPecent = true, SF = formatf });
                lst.Add(new PaintModel() { Text = row.sale_money.ToString(GParam.FormatMoney), Value = 0.245F, Font = _gridFont, FontBrush = sb, IsTop = true, IsPecent = true, SF = formatf });

                PaintFunc.RePaint(e.Graphics, e.RowBounds, lst);
            }
            else
            {
                Font fontl = _gridFont;
                // Only in this branch, item codes longer than 11 characters switch to bold Arial.
                // It is 8 pt when the primary screen's working area is at most 600 high, otherwise
                // 11 pt; a 12-character code on a 768-high screen gets 11 pt.
                if (SIString.TryStr(row.item_no).Length > 11)
                {
                    Rectangle rect = Screen.PrimaryScreen.WorkingArea;
                    if (rect.Height<=600)
                    {
                        fontl = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134))); 
                    }
                    else
                    {
                        fontl = new Font("Arial", 11, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                    }
                }
             
                List<PaintModel> lst = new List<PaintModel>();
                // Fractions here are 0.35 + 0.22 + 0.19 + 0.24 = 1.0 across four value columns.
                lst.Add(new PaintModel() { Text = (e.RowIndex + 1).ToString(), Value = 30, Font = _gridFont, FontBrush = sb, IsTop = false, IsPecent = false, SF = format });
                lst.Add(new PaintModel() { Text = SIString.TryStr(row.item_no).Trim(), Value = 0.35F, Font = fontl, FontBrush = sb, IsTop = true, IsPecent = true, SF = formatn });
                lst.Add(new PaintModel() { Text = row.sale_qnty.ToString(GParam.FormatQty), Value = 0.22F, Font = _gridFont, FontBrush = sb, IsTop = true, IsPecent = true, SF = formatf });
                lst.Add(new PaintModel() { Text = row.sale_price.ToString(GParam.FormatPrice), Value = 0.19F, Font = _gridFont, FontBrush = sb, IsTop = true, IsPecent = true, SF = formatf });
                lst.Add(new PaintModel() { Text = row.sale_money.ToString(GParam.FormatMoney), Value = 0.24F, Font = _gridFont, FontBrush = sb, IsTop = true, IsPecent = true, SF = formatf });

                PaintFunc.RePaint(e.Graphics, e.RowBounds, lst);
                // Only the font created above is disposed; _gridFont is shared and must stay
                // alive.
                if (fontl != _gridFont)
                    fontl.Dispose();
            }

            //绘制第3行
            float wRowth = Convert.ToSingle(e.RowBounds.Width - 50);
            // The name band starts at x = 30 in the lower half of the row, 50 narrower than the
            // row. A row at Y 100, height 60 and width 400 gives the rectangle (30, 130, 350, 30),
            // using integer halving of the height.
            RectangleF resultR = new RectangleF(30, e.RowBounds.Y + e.RowBounds.Height / 2, wRowth, e.RowBounds.Height / 2);
            StringFormat sformat = new System.Drawing.StringFormat();
            sformat.Alignment = StringAlignment.Near;
            sformat.LineAlignment = StringAlignment.Center;
            string totalStr = string.Format("{0}", SIString.TryStr(row.last_item_name).Trim());
            // For sell_way "C" the red marker takes the left slot and the name moves to x = 85 so
            // the two do not overlap.
            if (row.sell_way == "C")
            {
                e.Graphics.DrawString("[赠]", _gridNameFont, Brushes.Red, resultR, sformat);
                RectangleF resultR2 = new RectangleF(85, e.RowBounds.Y + e.RowBounds.Height / 2, wRowth, e.RowBounds.Height / 2);
                e.Graphics.DrawString(totalStr, _gridNameFont, sb, resultR2, sformat);
            }
            else
            {
                e.Graphics.DrawString(totalStr, _gridNameFont, sb, resultR, sformat);
            }

            //绘制底部分割线
            using (Pen linePen = new Pen(_lineColor))
                e.Graphics.DrawLine(linePen, e.RowBounds.X, e.RowBounds.Y + e.RowBounds.Height - 1, e.RowBounds.X + e.RowBounds.Width, e.RowBounds.Y + e.RowBounds.Height - 1);
            // Brushes and string formats are created on every paint call, so each one is disposed
            // here before returning.
            sb1.Dispose();
            sb.Dispose();
            format.Dispose();
            formatn.Dispose();
            formatf.Dispose();
            sformat.Dispose();
        }

        /// <summary>
        /// 销售流水添加行(修改行高)
        /// </summary>
        protected void GvSaleFlow_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Every existing row is reset, not just the added ones, so each add costs time
            // proportional to the whole grid.
            for (int i = 0; i < GvSaleFlow.RowCount; i++)
            {
                this.GvSaleFlow.Rows[i].Height = _rowSize.Height;//每行的高度
            }
        }
        #endregion
        #region 界面渲染

        /// <summary>
        /// Paints the header panel and repositions the two total labels to line up with the columns
        /// drawn beneath them.
        /// </summary>
        private void plSaleTitle_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush sb = new SolidBrush(Color.FromArgb(20,20,20));
            SolidBrush bgsb = new SolidBrush(_gridHeadColor);//背景色
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            Rectangle rect = new Rectangle(0, 0, this.plSaleTitle.Width, this.plSaleTitle.Height);
            e.Graphics.FillRectangle(bgsb, rect);
            e.Graphics.DrawLine(new Pen(_lineColor), 0, rect.Height - 1, rect.Width, rect.Height - 1);
            
            //判断需要绘制的内容
            if (tblNum.Visible)
            {
                List<PaintModel> lst = new List<PaintModel>();
                // The header uses 43 for the number column against 30 in the rows. Fractions 0.35
                // + 0.15 × 3 + 0.2 sum to 1.0.
                lst.Add(new PaintModel() { Text = "序号", Value = 43, Font = _gridNameFont, FontBrush = sb, IsTop = false, IsPecent = false, SF = format });
                lst.Add(new PaintModel() { Text = "品名", Value = 0.35F, Font = _gridNameFont, FontBrush = sb, IsTop = false, IsPecent = true, SF = format });
                lst.Add(new PaintModel() { Text = "数量", Value = 0.15F, Font = _gridNameFont, FontBrush = sb, IsTop = false, IsPecent = true, SF = format });
                lst.Add(new PaintModel() { Text = "原价", Value = 0.15F, Font = _gridNameFont, FontBrush = sb, IsTop = false, IsPecent = true, SF = format });
                lst.Add(new PaintModel() { Text = "价格", Value = 0.15F, Font = _gridNameFont, FontBrush = sb, IsTop = false, IsPecent = true, SF = format });
                lst.Add(new PaintModel() { Text = "小计", Value = 0.2F, Font = _gridNameFont, FontBrush = sb, IsTop = false, IsPecent = true, SF = format });

                PaintFunc.RePaint(e.Graphics, rect, lst);

                e.Graphics.DrawLine(new Pen(_lineColor), 0,rect.Height-1,rect.Width,rect.Height-1);

                // The quantity label's right edge is placed near 50 + (width − 50) × 0.5; for a
                // 650-wide panel that is 350. The amount label's right edge sits 2 pixels past the
                // panel's right edge, and both labels keep the quantity label's Y.
                lbSaleTotalQty.Location = new Point(((int)(50 + (rect.Width - 50) * 0.5)) - lbSaleTotalQty.Width + 2, lbSaleTotalQty.Location.Y);
                lbSaleTotalAmt.Location = new Point(rect.Width - lbSaleTotalAmt.Width + 2, lbSaleTotalQty.Location.Y);
            }
            else
            {
                List<PaintModel> lst = new List<PaintModel>();
                // Fractions 0.35 + 0.22 + 0.2 + 0.23 sum to 1.0.
                lst.Add(new PaintModel() { Text = "序号", Value = 43, Font = _gridNameFont, FontBrush = sb, IsTop = false, IsPecent = false, SF = format });
                lst.Add(new PaintModel() { Text = "品名", Value = 0.35F, Font = _gridNameFont, FontBrush = sb, IsTop = false, IsPecent = true, SF = format });
                lst.Add(new PaintModel() { Text = "数量", Value = 0.22F, Font = _gridNameFont, FontBrush = sb, IsTop = false, IsPecent = true, SF = format });
                lst.Add(new PaintModel() { Text = "价格", Value = 0.2F, Font = _gridNameFont, FontBrush = sb, IsTop = false, IsPecent = true, SF = format });
                lst.Add(new PaintModel() { Text = "小计", Value = 0.23F, Font = _gridNameFont, FontBrush = sb, IsTop = false, IsPecent = true, SF = format });

                PaintFunc.RePaint(e.Graphics, rect, lst);

                e.Graphics.DrawLine(new Pen(_lineColor), 0, rect.Height - 1, rect.Width, rect.Height - 1);

                // This uses factor 0.55, so a 650-wide panel puts the quantity label's right edge
                // near 380.
                lbSaleTotalQty.Location = new Point(((int)(50 + (rect.Width - 50) * 0.55)) - lbSaleTotalQty.Width + 2, lbSaleTotalQty.Location.Y);
                lbSaleTotalAmt.Location = new Point(rect.Width - lbSaleTotalAmt.Width + 2, lbSaleTotalQty.Location.Y);
            }
        }

        #endregion

        #region 电子称
        private delegate void DisplayWeightDelegate(decimal wgt, int stable);
        private delegate void FlushWddNumHandle(WddBll _wddbll);
        private delegate void RefurbishToUI(decimal value, string ret, bool durableFlag);

      
        
        #endregion

  
    }
}
