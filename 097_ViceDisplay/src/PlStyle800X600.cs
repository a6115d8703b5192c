/*
 * Supplies one concrete skin for PlStyle: integer heights and widths are returned directly, while
 * each TextStyle is built on the first read of its property and then returned again from a private
 * field on every later read. Every style uses the same 9-point font family; the totals styles are
 * bold, and the item-name affix is drawn in red. Widths below 1 come with IsPecent true and
 * whole-number widths with IsPecent false. In each band, the IsPecent widths that share one Align
 * value add up to 1.0.
 */
using System.Drawing;

namespace ViceDisplay
{
    public class PlStyle800X600 : PlStyle
    {
        #region PlLeftWidth

        /// <summary>
        /// Fixed value of 240, returned directly on each read rather than cached like the styles.
        /// </summary>
        public override int PlLeftWidth
        {
            get
            {
                return 240;
            }
        }

        #endregion

        #region plHeader

        /// <summary>
        /// Header band height is 30, the same as the totals band and below the 50 used for item
        /// rows.
        /// </summary>
        public override int PlPay_plHeader_Height
        {
            get
            {
                return 30;
            }
        }

        /// <summary>
        /// Stays null until the getter first runs; every TextStyle property here uses this
        /// null-check-then-cache pattern, so repeated reads return the same instance with the same
        /// Font and brush.
        /// </summary>
        private TextStyle _plHeader_ItemIndex_Style;
        public override TextStyle PlHeader_ItemIndex_Style
        {
            get
            {
                if (_plHeader_ItemIndex_Style == null)
                {
                    // Fixed width 32 with IsPecent false, and the only header style with Align
                    // Center.
                    _plHeader_ItemIndex_Style = new TextStyle() { Width = 32, TextFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, 134), FontBrush = new SolidBrush(Color.Black), Align = TextAlign.Center, IsPecent = false, TextFormat = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, } };
                }
                return _plHeader_ItemIndex_Style;
            }
        }

        private TextStyle _plHeader_ItemNo_Style;
        public override TextStyle PlHeader_ItemNo_Style
        {
            get
            {
                if (_plHeader_ItemNo_Style == null)
                {
                    // Width 0.5 with IsPecent true; with ItemName's 0.5, the Top-aligned header
                    // pair adds up to 1.0. The text is near-aligned.
                    _plHeader_ItemNo_Style = new TextStyle() { Width = 0.5F, TextFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, 134), FontBrush = new SolidBrush(Color.Black), Align = TextAlign.Top, IsPecent = true, TextFormat = new StringFormat() { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center, } };
                }
                return _plHeader_ItemNo_Style;
            }
        }

        private TextStyle _plHeader_ItemName_Style;
        public override TextStyle PlHeader_ItemName_Style
        {
            get
            {
                if (_plHeader_ItemName_Style == null)
                {
                    // Second half of the Top pair (0.5 + 0.5 = 1.0), far-aligned, so the name text
                    // sits at the opposite edge from the near-aligned number text.
                    _plHeader_ItemName_Style = new TextStyle() { Width = 0.5F, TextFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, 134), FontBrush = new SolidBrush(Color.Black), Align = TextAlign.Top, IsPecent = true, TextFormat = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center, } };
                }
                return _plHeader_ItemName_Style;
            }
        }

        private TextStyle _plHeader_ItemQty_Style;
        public override TextStyle PlHeader_ItemQty_Style
        {
            get
            {
                if (_plHeader_ItemQty_Style == null)
                {
                    // Starts the Bottom-aligned header group: 0.34 here, 0.3 for price and 0.36
                    // for amount give 0.34 + 0.3 + 0.36 = 1.0.
                    _plHeader_ItemQty_Style = new TextStyle() { Width = 0.34F, TextFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, 134), FontBrush = new SolidBrush(Color.Black), Align = TextAlign.Bottom, IsPecent = true, TextFormat = new StringFormat() { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center, } };
                }
                return _plHeader_ItemQty_Style;
            }
        }

        private TextStyle _plHeader_Price_Style;
        public override TextStyle PlHeader_ItemPrice_Style
        {
            get
            {
                if (_plHeader_Price_Style == null)
                {
                    // The price heading is centered, between the near-aligned quantity and the
                    // far-aligned amount.
                    _plHeader_Price_Style = new TextStyle() { Width = 0.3F, TextFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, 134), FontBrush = new SolidBrush(Color.Black), Align = TextAlign.Bottom, IsPecent = true, TextFormat = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, } };
                }
                return _plHeader_Price_Style;
            }
        }

        private TextStyle _plHeader_Amt_Style;
        public override TextStyle PlHeader_ItemAmt_Style
        {
            get
            {
                if (_plHeader_Amt_Style == null)
                {
                    // Last Bottom share, 0.36, far-aligned like the amount style in the item rows.
                    _plHeader_Amt_Style = new TextStyle() { Width = 0.36F, TextFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, 134), FontBrush = new SolidBrush(Color.Black), Align = TextAlign.Bottom, IsPecent = true, TextFormat = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center, } };
                }
                return _plHeader_Amt_Style;
            }
        }
        #endregion

        #region dgvItems

        /// <summary>
        /// Item row height is 50, taller than the 30 used for the header and totals bands.
        /// </summary>
        public override int PlPay_dgvItems_Row_Height
        {
            get
            {
                return 50;
            }
        }

        /// <summary>
        /// Set with the instance rather than on first read; the getter returns it unchanged.
        /// </summary>
        Color _rowSeparatorLineColor = Color.DarkGray;
        public override Color RowSeparatorLineColor
        {
            get
            {
                return _rowSeparatorLineColor;
            }
        }

        private TextStyle _dgvItems_ItemIndex_Style;
        public override TextStyle DgvItems_ItemIndex_Style
        {
            get
            {
                if (_dgvItems_ItemIndex_Style == null)
                {
                    // Item rows use an index width of 30 where the header uses 32.
                    _dgvItems_ItemIndex_Style = new TextStyle() { Width = 30, TextFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, 134), FontBrush = new SolidBrush(Color.Black), Align = TextAlign.Center, IsPecent = false, TextFormat = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, } };
                }
                return _dgvItems_ItemIndex_Style;
            }
        }

        private TextStyle _dgvItems_ItemNo_Style;
        public override TextStyle DgvItems_ItemNo_Style
        {
            get
            {
                if (_dgvItems_ItemNo_Style == null)
                {
                    // Same values as the header item-number style (0.5, IsPecent true, Top, near),
                    // but a separate instance, so changing one leaves the other as it is.
                    _dgvItems_ItemNo_Style = new TextStyle() { Width = 0.5F, TextFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, 134), FontBrush = new SolidBrush(Color.Black), Align = TextAlign.Top, IsPecent = true, TextFormat = new StringFormat() { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center, } };
                }
                return _dgvItems_ItemNo_Style;
            }
        }

        private TextStyle _dgvItems_ItemName_Style;
        public override TextStyle DgvItems_ItemName_Style
        {
            get
            {
                if (_dgvItems_ItemName_Style == null)
                {
                    // Matches the header name style (0.5, Top, far); with ItemNo, this Top pair
                    // again sums to 0.5 + 0.5 = 1.0.
                    _dgvItems_ItemName_Style = new TextStyle() { Width = 0.5F, TextFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, 134), FontBrush = new SolidBrush(Color.Black), Align = TextAlign.Top, IsPecent = true, TextFormat = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center, } };
                }
                return _dgvItems_ItemName_Style;
            }
        }

        private TextStyle _dgvItems_ItemNameAffix_Style;
        public override TextStyle DgvItems_ItemNameAffix_Style
        {
            get
            {
                if (_dgvItems_ItemNameAffix_Style == null)
                {
                    // Fixed width 20 with IsPecent false and a red brush, the only non-black text
                    // in this skin; it shares Align Top with the number and name styles but adds
                    // nothing to their 1.0 sum.
                    _dgvItems_ItemNameAffix_Style = new TextStyle() { Width = 20F, TextFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, 134), FontBrush = new SolidBrush(Color.Red), Align = TextAlign.Top, IsPecent = false, TextFormat = new StringFormat() { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center, } };
                }
                return _dgvItems_ItemNameAffix_Style;
            }
        }

        private TextStyle _dgvItems_ItemQty_Style;
        public override TextStyle DgvItems_ItemQty_Style
        {
            get
            {
                if (_dgvItems_ItemQty_Style == null)
                {
                    // Fixed width 60 with IsPecent false, where the header quantity uses the share
                    // 0.34; only price and amount remain as shares in this Bottom group.
                    _dgvItems_ItemQty_Style = new TextStyle() { Width = 60, TextFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, 134), FontBrush = new SolidBrush(Color.Black), Align = TextAlign.Bottom, IsPecent = false, TextFormat = new StringFormat() { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center, } };
                }
                return _dgvItems_ItemQty_Style;
            }
        }

        private TextStyle _dgvItems_Price_Style;
        public override TextStyle DgvItems_ItemPrice_Style
        {
            get
            {
                if (_dgvItems_Price_Style == null)
                {
                    // 0.4 here and 0.6 for amount give 0.4 + 0.6 = 1.0 for the Bottom shares in
                    // item rows; price is far-aligned here but centered in the header.
                    _dgvItems_Price_Style = new TextStyle() { Width = 0.4F, TextFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, 134), FontBrush = new SolidBrush(Color.Black), Align = TextAlign.Bottom, IsPecent = true, TextFormat = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center, } };
                }
                return _dgvItems_Price_Style;
            }
        }

        private TextStyle _dgvItems_Amt_Style;
        public override TextStyle DgvItems_ItemAmt_Style
        {
            get
            {
                if (_dgvItems_Amt_Style == null)
                {
                    // Amount takes the larger Bottom share, 0.6, far-aligned like its header.
                    _dgvItems_Amt_Style = new TextStyle() { Width = 0.6F, TextFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, 134), FontBrush = new SolidBrush(Color.Black), Align = TextAlign.Bottom, IsPecent = true, TextFormat = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center, } };
                }
                return _dgvItems_Amt_Style;
            }
        }
        #endregion

        #region plTotal
        /// <summary>
        /// Totals band height is 30, equal to the header height.
        /// </summary>
        public override int PlPay_plTotal_Height
        {
            get
            {
                return 30;
            }
        }

        private TextStyle _plTotal_Qty_Style;
        public override TextStyle PlTotal_Qty_Style
        {
            get
            {
                if (_plTotal_Qty_Style == null)
                {
                    // Bold, unlike the header and item styles; width 0.5 with Align Center, paired
                    // with the amount total to give 0.5 + 0.5 = 1.0.
                    _plTotal_Qty_Style = new TextStyle() { Width = 0.5F, TextFont = new Font("微软雅黑", 9, FontStyle.Bold, GraphicsUnit.Point, 134), FontBrush = new SolidBrush(Color.Black), Align = TextAlign.Center, IsPecent = true, TextFormat = new StringFormat() { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center, } };
                }
                return _plTotal_Qty_Style;
            }
        }

        private TextStyle _plTotal_Amt_Style;
        public override TextStyle PlTotal_Amt_Style
        {
            get
            {
                if (_plTotal_Amt_Style == null)
                {
                    // Same bold 0.5 share as the quantity total, but far-aligned where the
                    // quantity text is near-aligned.
                    _plTotal_Amt_Style = new TextStyle() { Width = 0.5F, TextFont = new Font("微软雅黑", 9, FontStyle.Bold, GraphicsUnit.Point, 134), FontBrush = new SolidBrush(Color.Black), Align = TextAlign.Center, IsPecent = true, TextFormat = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center, } };
                }
                return _plTotal_Amt_Style;
            }
        }

        #endregion




    }
}
