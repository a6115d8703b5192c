/*
 * Lays out a custom data grid on the coupon payment form as a list of rounded coupon cards, and
 * supplies the text or image for each named item drawn on a card. SetGridStyle first clears any
 * existing columns. It then sets list-view mode, virtual mode and fixed 80-pixel rows, and wires
 * the button-click, cell-content and border-color handlers. Last, it adds ColumnCount rich-label
 * columns, calls SetCellItems on each, and finishes with CreateStyleColumns. While drawing, the
 * grid calls GetCellItemContent once per item in a cell and passes that cell's value, which the
 * method reads as a MemberCoupon.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SysBase.Properties;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    public partial class FrmCouponPayment : FrmPayBase
    {
        /// <summary>
        /// 设置表格样式
        /// </summary>
        private void SetGridStyle()
        {
            int columnCount = this.ColumnCount;

            // Clearing both column collections first means a repeated call rebuilds the layout
            // instead of appending a second set of columns.
            dg.Columns.Clear();
            dg.CrossColumns.Clear();

            dg.ViewMode = GridViewMode.ListView;
            dg.VirtualMode = true;
            dg.ScrollBars = ScrollBars.None;
            dg.SuppressKeyPress = true;
            dg.IsRepairBorder = true;

            dg.RowHeadersVisible = false;
            dg.AutoGenerateColumns = false;
            dg.AllowUserToAddRows = false;
            dg.AllowUserToResizeColumns = false;
            dg.AllowUserToResizeRows = false;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.MultiSelect = true;
            dg.HideSelection = false;
            dg.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dg.BorderStyle = BorderStyle.None;

            dg.IsDrawCellOutBorder = true;

            dg.ShowCellToolTips = false;

            // The chained assignment gives the row template, the list-view item and the minimum
            // row height the same 80 pixels, so every card has the same height.
            dg.RowTemplate.Height = dg.ListViewItemParameters.Height = dg.MinRowHeight = 80;
            dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            dg.Font = new Font("微软雅黑", 12);

            dg.BackgroundColor = Color.White;
            dg.CellBorderColor = Color.FromArgb(220, 220, 220);
            dg.RowsDefaultCellStyle.BackColor = Color.White;
            dg.CellBorderWidth = 1;
            dg.SelectedCellBorderColor = Color.FromArgb(220, 220, 220);
            dg.SelectedCellBorderWidth = 1;
            dg.IsIgnoreCurrentCellBackground = true;


            dg.ColumnHeadersVisible = false;
            dg.ColumnHeadersHeight = 22;
            dg.ColumnHeaderRowCount = this.ColumnCount;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            dg.CellBorderStyle = DataGridViewCellBorderStyle.None;

            dg.ListViewItemParameters.Space = 8;
            dg.ListViewItemParameters.Radius = 12;
            dg.DisableForeColor = Color.Gray;
            dg.DisableBackColor = Color.White;
            dg.DisableBorderWidth = 5;
            dg.DisableCircleScale = 5;
            dg.DisableFont = new System.Drawing.Font("微软雅黑", 24, FontStyle.Bold);

            dg.IsRepairBorder = true;
            dg.RepairBottomLineColor = Color.Empty;
            dg.RepairBottomLineOffsetY = -43;

            // These delegates are how the grid calls back into this form for button clicks,
            // per-item content and cell border colors while it draws.
            dg.BeforeButtonClick = this.dg_buttonClick;
            dg.GetCellItemContentHandler = this.GetCellItemContent;
            dg.GetCellBorderColorHandler = this.GetCellBorderColor;

            for (int i = 0; i < columnCount; i++)
            {
                DataGridViewRichLabelColumnEx column = new DataGridViewRichLabelColumnEx();
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.CellPadding = new Padding(6);
                column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Column i binds to a row property named "C" plus its index, so with a ColumnCount
                // of 3 the columns read C0, C1 and C2.
                column.DataPropertyName = "C" + i.ToString();
                column.ReadOnly = true;
                dg.CrossColumns.Add(column);

                // SetCellItems runs only after the column has been added to CrossColumns, once for
                // each column.
                SetCellItems(column);
            }

            // Style columns are created once, after all cross columns are in place.
            dg.CreateStyleColumns();
        }

        /// <summary>
        /// 获取单元格内容
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            // The as-cast gives null for any value that is not a MemberCoupon, and every named
            // case below reads coupon, so a known item name needs coupon cell data. Item names
            // that match no case return _defaultData unchanged.
            MemberCoupon coupon = _cellData as MemberCoupon;
            object data = _defaultData;

            switch (_item.Name)
            {
                case "CouponName":
                    data = coupon.CouponName;
                    break;
                case "PlanName":
                    data = coupon.PlanName;
                    break;
                case "MiniConsume":
                    // For amount coupons, a negative MiniConsume means no minimum spend; otherwise
                    // a MiniConsume of 50 gives "消费满50.00元可用". Coupons of other types keep the
                    // default text here.
                    if (coupon.CouponType == ECouponType.Amount)
                    {
                        if (coupon.MiniConsume < 0)
                        {
                            data = "不限最低消费";
                        }
                        else
                        {
                            data = string.Format("消费满{0}元可用", coupon.MiniConsume.ToString("0.00"));
                        }
                    }
                    // A SkuPlan coupon shows its first item, with the spec in parentheses when it
                    // is not blank: item "Cola" with spec "Large" gives "赠送Cola(Large)1份". A
                    // SkuPlan coupon with an empty ItemList keeps the default.
                    if (coupon.CouponType == ECouponType.SkuPlan && coupon.ItemList.Count() > 0)
                    {
                        data = string.Format("赠送{0}1份", !string.IsNullOrWhiteSpace(coupon.ItemList.FirstOrDefault().SpecName) ? coupon.ItemList.FirstOrDefault().ItemName + "(" + coupon.ItemList.FirstOrDefault().SpecName + ")" : coupon.ItemList.FirstOrDefault().ItemName);
                    }
                    break;
                case "TermValidity":
                    // Day-count validity runs from CreateTime to CreateTime plus ValidDay days;
                    // with ValidDay 7 the end is seven days after creation. A missing ValidDay
                    // counts as 0, so start and end are the same day.
                    if (coupon.ValidityType == ECouponValidType.DayCount)
                    {
                        data = "有效期:" + coupon.CreateTime.ToString("yyyy-MM-dd") + " 至 " + coupon.CreateTime.AddDays(coupon.ValidDay ?? 0).ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        // For a fixed date range, a missing start or end date is shown as the
                        // current date.
                        data = "有效期:" + (coupon.ValidBeginDate ?? DateTime.Now).ToString("yyyy-MM-dd") +
                               " 至 " + (coupon.ValidEndDate ?? DateTime.Now).ToString("yyyy-MM-dd");
                    }
                    break;
                case "CouponType":
                    data = coupon.CouponType == ECouponType.SkuPlan ? "品项券" : "代金券";
                    break;
                case "Status":
                    data = coupon.Status;
                    break;
                case "Value":
                    // Only amount coupons show their face value, to two decimals after the
                    // configured currency symbol, with a null Value shown as 0. Every other type
                    // shows the symbol followed by 0.00.
                    data = coupon.CouponType == ECouponType.Amount ? EasyConfig.EasyGParam.CurrencySymbol + coupon.Value.GetValueOrDefault().ToString("0.00") : (EasyConfig.EasyGParam.CurrencySymbol + "0.00");
                    break;
                case "buttons":
                    // The button text is the coupon type label followed by a ∨ character.
                    data = string.Format("{0}∨",coupon.CouponType == ECouponType.SkuPlan ? "品项券" : "代金券");
                    break;
                case "Checked":
                    // Only a Checked value of "1" returns the check-mark image; any other value
                    // returns null, so no image is drawn.
                    data = coupon.AuxState.Checked == "1" ? Resources.corn_checked1 : null;
                    break;
                case "ValueRightBorder":
                    // ValueRightBorder returns the item's own Text as it is.
                    data = _item.Text;
                    break;
                case "CouponTotal":
                    // The coupon count is shown with the 张 suffix, so a CouponTotal of 3 gives
                    // "3张".
                    data = coupon.CouponTotal.ToString()+"张";
                    break;
            }

            return data;
        }
       
       
    }
}
