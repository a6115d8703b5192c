/*
 * Sets up the cart's sale-line grid and supplies the callbacks that fill and format its cells,
 * plus the steps for choosing item options and weights. SetGridStyle resets the grid and applies a
 * fixed look: 55-pixel rows, single full-row selection, no scrollbars and tree settings read from
 * row properties. It then hooks the content callback and two events, adds four cross columns and
 * builds the style columns last. SetCellItems stacks rich-label items in the name column, and
 * GetCellItemContent supplies their text and vertical offset for each SaleItemData row. The other
 * methods mark discount rows with icons and red text, open the spec/taste dialog, and get weights
 * for weighed goods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;

using System.Linq;

using Evmetor.Client.WinApps.POS.SmartPos;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    public partial class CartList : UserControl
    {
        /// <summary>
        /// Rebuilds the grid configuration from nothing. Both column collections are cleared first,
        /// so the four cross columns added below are the only ones present after a call.
        /// </summary>
        private void SetGridStyle()
        {

            // One value feeds both MinRowHeight and RowTemplate.Height, so every row starts at,
            // and cannot shrink below, 55 pixels.
            int rowHight = 55;


            #region //设置GRID的外观及基本行为
            DataGridViewEx gridView = this.dg;
           
            #region  设置GRID的外观
            gridView.Columns.Clear();
            gridView.CrossColumns.Clear();
            gridView.ViewMode = GridViewMode.Normal;
            gridView.VirtualMode = true;

            gridView.ScrollBars = ScrollBars.None;
            gridView.SuppressKeyPress = true;
            gridView.IsIgnoreHalfRow = true;            
            gridView.IsDefaultCell = false;
            gridView.RowHeadersVisible = false;
            gridView.AutoGenerateColumns = false;
            gridView.AllowUserToAddRows = false;
            gridView.AllowUserToResizeColumns = false;
            gridView.AllowUserToResizeRows = false;
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            gridView.ClickSpeedSpan = 0;
            gridView.MultiSelect = false;
            gridView.HideSelection = false;
            gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridView.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            gridView.Font = new System.Drawing.Font("微软雅黑", 11f);
            gridView.BackgroundColor = Color.White;


            gridView.ColumnHeadersVisible = true;
            gridView.ColumnHeadersHeight = 25;
            gridView.ColumnHeaderRowCount = 1;
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            gridView.ColumnHeadersDefaultCellStyle.Font = new Font(gridView.Font.FontFamily, 10f);//设置表头文字
            // Header text is black at alpha 200 of 255, which is slightly softer than the body
            // text.
            gridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(200, 0, 0, 0);
            gridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            gridView.CustomCellBorderVisible = true;
            gridView.IsDrawCellOutBorder = false;
            gridView.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            
            // One light gray (210,210,210) is shared by cell borders, grid lines and both header
            // border directions, so they draw as a single line colour.
            gridView.CellBorderColor = gridView.GridColor= gridView.HeaderHorizontalBorderColor = 
                gridView.HeaderVerticalBorderColor = Color.FromArgb(210, 210, 210);
            // Text colour is the same whether or not a row is selected, so selection shows only
            // through the background colour on the next line.
            gridView.DefaultCellStyle.ForeColor = gridView.RowsDefaultCellStyle.ForeColor = 
                        gridView.DefaultCellStyle.SelectionForeColor = gridView.RowsDefaultCellStyle.SelectionForeColor = Color.FromArgb(40, 40, 40);
            // The selection background is orange-yellow at alpha 40 of 255, a faint tint that
            // leaves the dark text readable.
            gridView.DefaultCellStyle.SelectionBackColor = gridView.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(40, 255, 195, 0); 

            gridView.MinRowHeight = rowHight;
            gridView.RowTemplate.Height = rowHight;
            gridView.ListViewItemParameters.Space = 0;
            // These strings name properties on the bound row objects: the parent comes from Owner,
            // children from ChildItems and the fold state from IsCollapsed. A renamed row property
            // stops matching here.
            gridView.TreeConfig.ParentPropertyName = "Owner";
            gridView.TreeConfig.ChildListName = "ChildItems";
            gridView.TreeConfig.StatusPropertyName = "IsCollapsed";
            // The expand/collapse icon and the row span both attach to RecNoView, the name of the
            // first cross column added below.
            gridView.TreeConfig.EcIconPropertyName = "RecNoView";
            gridView.TreeConfig.RowSpanPropertyName = "RecNoView";
            // As configured, an IsCollapsed value of false counts as collapsed and true counts as
            // expanded.
            gridView.TreeConfig.CollapsedValue = false;
            gridView.TreeConfig.ExpandedValue = true;
            gridView.TreeConfig.Indent = 0;
            #endregion 

            #region //设置一些事件
            // The grid calls GetCellItemContent for the rich-label items of the name column.
            // Mouse-down and expand/collapse notifications go to the two handlers hooked after it.
            gridView.GetCellItemContentHandler = this.GetCellItemContent;
            gridView.AfterCellMouseDownClick += new CustomDataGridViewCellMouseEventHandler(this.dg_afterCellMouseDownClick);
            gridView.AfterEc = new EventHandler(this.dg_afterEc);
            #endregion 

            // The row-number column is a fixed 45 pixels wide with a smaller 9-point font. The
            // negative icon offset moves the expand icon 15 pixels left of and 2 pixels above its
            // default position.
            DataGridViewTextBoxColumn dgvt_RecNoView = new DataGridViewTextBoxColumn();
            dgvt_RecNoView.HeaderText = "行";
            dgvt_RecNoView.Name = "RecNoView";
            dgvt_RecNoView.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvt_RecNoView.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvt_RecNoView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvt_RecNoView.Width = 45;
            dgvt_RecNoView.MinimumWidth = 45;
            dgvt_RecNoView.DefaultCellStyle.Font = new Font(gridView.Font.FontFamily, 9f);
            dgvt_RecNoView.ValueType = typeof(string);
            dgvt_RecNoView.DataPropertyName = "RecNoView";
            dgvt_RecNoView.ReadOnly = true;
            dgvt_RecNoView.SetOffset(1, 0);
            dgvt_RecNoView.SetEcIconOffset(-15, -2);
            gridView.CrossColumns.Add(dgvt_RecNoView);

            // The name column takes whatever width the fixed columns leave, down to 100 pixels. It
            // has no data property because each rich-label item added by SetCellItems names its
            // own DisplayMember.
            DataGridViewRichLabelColumnEx dgvt_ItemName = new DataGridViewRichLabelColumnEx();
            dgvt_ItemName.HeaderText = "菜品";
            dgvt_ItemName.Name = "ItemName";
            dgvt_ItemName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvt_ItemName.MinimumWidth = 100;
            dgvt_ItemName.Width = 200;
            dgvt_ItemName.CellPadding = new Padding(5, 0, 5, 2);
            dgvt_ItemName.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvt_ItemName.DataPropertyName = "";
            dgvt_ItemName.ReadOnly = true;
            this.SetCellItems(dgvt_ItemName);
            gridView.CrossColumns.Add(dgvt_ItemName);

            // The quantity column is centred and read-only, and its text comes from
            // SaleQuantityView.
            DataGridViewTextBoxColumn dgvt_SaleQuantity = new DataGridViewTextBoxColumn();
            dgvt_SaleQuantity.HeaderText = "数量";
            dgvt_SaleQuantity.Name = "SaleQuantityView";
            dgvt_SaleQuantity.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvt_SaleQuantity.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvt_SaleQuantity.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvt_SaleQuantity.Width = 55;
            dgvt_SaleQuantity.MinimumWidth = 50;
            dgvt_SaleQuantity.ValueType = typeof(string);
            dgvt_SaleQuantity.DataPropertyName = "SaleQuantityView";
            dgvt_SaleQuantity.ReadOnly = true;
            dgvt_SaleQuantity.SetOffset(0, -2);
            gridView.CrossColumns.Add(dgvt_SaleQuantity);

            DataGridViewTextBoxColumn dgvt_SaleAmount = new DataGridViewTextBoxColumn();
            dgvt_SaleAmount.HeaderText = "金额";
            dgvt_SaleAmount.Name = "SaleAmountView";
            dgvt_SaleAmount.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvt_SaleAmount.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvt_SaleAmount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvt_SaleAmount.Width = 65;
            dgvt_SaleAmount.MinimumWidth = 60;
            dgvt_SaleAmount.ValueType = typeof(string);
            dgvt_SaleAmount.DataPropertyName = "SaleAmountView";
            // For numeric values, "0.##" shows at most two decimals and drops trailing zeros:
            // 12.50 shows as "12.5" and 12 shows as "12".
            dgvt_SaleAmount.DefaultCellStyle.Format = "0.##";
            dgvt_SaleAmount.SetOffset(-3, -3);
            // A red struck-through footer 15 pixels below the amount shows OriginalAmountView.
            // This lets a changed price display under the current amount.
            dgvt_SaleAmount.SetFooter(new CellFooterData()
            {
                DisplayMember = "OriginalAmountView",
                Format = "0.##",
                Font = new Font(gridView.Font.FontFamily, 11f, FontStyle.Strikeout),
                ForeColor = Color.Red,
                OffsetX = -3,
                OffsetY = 15,
                DecimalPlaces = 1,
                Align = DataGridViewContentAlignment.MiddleRight
            });
            dgvt_SaleAmount.ReadOnly = true;
            gridView.CrossColumns.Add(dgvt_SaleAmount);
            
            #region //创建交叉效果处理用的StyleColumns
            // This runs after all four cross columns are in CrossColumns, so each of them is
            // present when the style columns are built.
            gridView.CreateStyleColumns();
            #endregion
            #endregion
       
        }

        /// <summary>
        /// Adds the name column's items in this order: a progress badge (only when mainForm.Caller
        /// is not null), the item name filling the cell, attached items as red rich text on the
        /// left, and a red price-adjust badge at the top right.
        /// </summary>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            
            RichLabelItem item = new RichLabelItem();
            // When Caller is set, an orange 16x16 rounded badge docked at the bottom shows
            // ProgressState. It is drawn even when empty, and the name item is shifted right to
            // make room for it.
            if (mainForm.Caller != null )
            {
                item.LabelType = RichLabelType.Text;
                item.Name = "ProgressState";
                item.DisplayMember = "ProgressState";
                item.Dock = ContentItemDockStyle.Bottom;
                item.BorderWidth = 1;
                item.BorderColor = Color.FromArgb(255, 102, 0);
                item.ForeColor = Color.White;
                item.BackColor = Color.FromArgb(255, 102, 0);
                item.SelectedForeColor=Color.White;
                item.SelectedBorderColor =Color.FromArgb(255, 102, 0);
                item.SelectedBackColor=Color.FromArgb(255, 102, 0);
                item.Font=new Font(dg.Font.FontFamily,10, FontStyle.Bold);
                item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
                item.TextHorizontalAlign = TextHorizontalAlign.Center;
                item.TextVerticalAlign = TextVerticalAlign.Middle;
                item.Width = 16;
                item.Height = 16;
                item.OffsetX = 2;
                // This 12 is only a starting value. GetCellItemContent overwrites OffsetY with 15
                // or 3 for each row it is asked about.
                item.OffsetY = 12;
                item.TextOffsetX = 0;
                item.TextOffsetY = -1;
                item.Radius = 4;
                item.IsDefaultContent = false;
                item.IsDrawWhenEmpty = true;
                _col.Items.Add(item);
            }

            // The Name "ItemName" matches a case in GetCellItemContent, which supplies this item's
            // text. DisplayMember is the nested path ItemData.ItemName.
            item = new RichLabelItem();
            item.Name = "ItemName";
            item.Dock = ContentItemDockStyle.Fill;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dg.Font.FontFamily, 12f);
            item.ForeColor = Color.FromArgb(220, 0, 0, 0);
            item.DisplayMember = "ItemData.ItemName";
            item.IsFillLine = true;
            if (mainForm.Caller != null)
            {
                // The 20-pixel shift clears the progress badge, which ends at 18 pixels (offset 2
                // plus width 16), and leaves a 2-pixel gap.
                item.OffsetX = 20;
            }
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            // This item has no Name, so GetCellItemContent matches no case for it and returns an
            // empty string. The same happens for the AdjustPriceReson item below.
            item = new RichLabelItem();
            item.Dock = ContentItemDockStyle.Left;
            item.LabelType = RichLabelType.RichText;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // The font is two points below the grid font: with the 11-point grid font set in
            // SetGridStyle, that is 9 points.
            item.Font = new Font(dg.Font.FontFamily, dg.Font.Size-2);
            item.ForeColor = Color.Red;
            item.SelectedForeColor = Color.Red;
            item.DisplayMember = "AttachItems";
            item.IsFillLine = true;
            item.OffsetY = 0;
            _col.Items.Add(item);

            // A 17x17 red rounded badge in the top-right corner shows AdjustPriceReson in bold
            // white text.
            item = new RichLabelItem();
            item.Name = "AdjustPriceReson";
            item.Dock = ContentItemDockStyle.TopRight;
            item.LabelType = RichLabelType.Text;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dg.Font.FontFamily, 10, FontStyle.Bold);
            item.BorderColor = item.SelectedBorderColor=Color.Red;
            item.Width = 17;
            item.Height = 17;
            item.Radius = 6;
            item.ForeColor = item.SelectedForeColor = Color.White;
            item.BackColor = item.SelectedBackColor  = Color.Red;
            item.DisplayMember = "AdjustPriceReson";
            item.IsFillLine = false;
            item.OffsetX = 1;
            item.OffsetY = 1;
            item.TextOffsetX = 1;
            _col.Items.Add(item);
        }

        /// <summary>
        /// Returns the text for one rich-label item of one row and also assigns that item's
        /// OffsetY. The column reuses the same item objects for every row, so each call sets the
        /// offset for the row being asked about. Names other than ProgressState and ItemName yield
        /// an empty string.
        /// </summary>
        private Object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, 
            Object _rowData, Object _cellData, Object _defaultData, int _defaultRowCount, System.Drawing.Rectangle _referBounds)
        {
            SaleItemData itemData = _rowData as SaleItemData;
            // A row counts as having extra content when it has any attached property items or a
            // non-empty memo. In that case the labels move up to leave space below.
            bool isHasAttachItem = itemData.AttachPropertyItemList != null && itemData.AttachPropertyItemList.Count > 0;
            isHasAttachItem = isHasAttachItem || !string.IsNullOrEmpty(itemData.Memo);

            String content = "";
            switch (_item.Name)
            {

                case "ProgressState":
                    {
                      
                            content = SaleOrderTool.GetItemProgressStateText(itemData.ProgressState);
                            // Example: with no attachments and _defaultRowCount of 1, the badge
                            // sits at 15. With attachments, or more than one line, it moves up to
                            // 3.
                            _item.OffsetY = !isHasAttachItem&&_defaultRowCount == 1 ? 15 : 3;
                            break;
                    }
                    
                case "ItemName":
                    {
                        Object obj = _defaultData;
                        content = obj.ToString();
                        // Item rows inside a Budan discount group (ItemId not -1) get two leading
                        // spaces so they appear indented under the group's header row, whose
                        // ItemId is -1.
                        if ((itemData.DiscountType==DiscountType.Budan_ItemAmount || itemData.DiscountType==DiscountType.Budan_SubTotalAmount) && itemData.ItemId!=-1 )
                        {
                            content = "  " + content;                           
                        }
                        // The same rule as for the badge: 12 for a single line with no extras,
                        // otherwise 1.
                        _item.OffsetY = !isHasAttachItem && _defaultRowCount == 1 ? 12 : 1;
                        break;
                     }
            }

           return content;
        }

        /// <summary>
        /// For a Budan discount group header (ItemId -1), builds "-¥" plus the discount summed over
        /// the rows that follow it. For every other column or row, it returns the default value
        /// unchanged.
        /// </summary>
        private Object GetDefaultCellContent(Object _rowData, DataGridViewCellPaintingEventArgs _e, Object _defaultValue)
        {
            SaleItemData itemData = _rowData as SaleItemData;
         
            DataGridViewColumn col = dg.Columns[_e.ColumnIndex];
            
            Object content = _defaultValue;

            switch (col.Name)
            {
                case "SaleQuantity":
                    //平摊优惠 取子项平摊金额
                    if (itemData.DiscountType == DiscountType.Budan_ItemAmount
                        || itemData.DiscountType == DiscountType.Budan_SubTotalAmount)
                    {
                        if (itemData.ItemId == -1)
                        {
                            List<SaleItemData> dataList = ((BindingSource)dg.DataSource).List as List<SaleItemData>;
                            Decimal totalDiscountAmount = 0;
                            long subGroupId = itemData.PromotionID;

                            if (_e.RowIndex + 1 >= mainForm.Bean.SaleOrder.ItemList.Count)
                            {
                                content = "";
                            }
                            else
                            {
                                // The loop walks forward from the row after the header and stops
                                // at the first row with a different PromotionID or at the next
                                // header (ItemId -1). Only this group's own items are summed.
                                for (int i = _e.RowIndex + 1; i < dataList.Count; i++)
                                {
                                    if (dataList[i].PromotionID != subGroupId || dataList[i].ItemId == -1)
                                    {
                                        break;
                                    }
                                    // The discount for each item is original real amount plus
                                    // original spec amount minus price times quantity. Example: 30
                                    // + 5 − 28×1 = 7, so two such items give "-¥14".
                                    totalDiscountAmount += dataList[i].OriginalRealAmount + dataList[i].OriginalSpecAmount - dataList[i].SalePrice * dataList[i].SaleQuantity;
                                }
                            }
                            content = "-¥" + totalDiscountAmount;
                        }
                    }
                    break;
            }
            return content;
        }

        /// <summary>
        /// Returns no footer when the original real amount equals the sale real amount. Otherwise
        /// it sums the four original components and formats them with "0.##": 25 + 3.5 + 0 + 0
        /// gives "28.5", and 30.00 gives "30".
        /// </summary>
        private String GetCellFooterContent(Object _data, String _defaultText, Object _cfg, DataGridViewCellPaintingEventArgs e)
        {
            SaleItemData itemData = _data as SaleItemData;
            return (itemData.OriginalRealAmount == itemData.SaleRealAmount) ? "" : (itemData.OriginalRealAmount + itemData.OriginalAttcahAmount + itemData.OriginalChildAttcahAmount + itemData.OriginalChildddPriceAmount).ToString("0.##");
        }

        /// <summary>
        /// Negative indexes belong to header cells, which have no bound SaleItemData, so they are
        /// skipped before any row lookup.
        /// </summary>
        private void dg_cellLeftFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex <0)
                return;

            DataGridViewColumn col = dg.Columns[e.ColumnIndex];
            DataGridViewCell cell = dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            SaleItemData itemData = dg.Rows[e.RowIndex].DataBoundItem as SaleItemData;
            switch (col.Name)
            {
                case "RecNo":
                    this.SetLeftCellIcon(cell, itemData);
                    break;

                case "SaleAmount":
                    // Only Budan group header rows get the icon at index 5 in the amount cell.
                    if ((itemData.DiscountType== DiscountType.Budan_ItemAmount || itemData.DiscountType == DiscountType.Budan_SubTotalAmount) && itemData.ItemId == -1)
                    {
                        this.SetSaleAmtCellIcon(cell, itemData, 5);
                    }
                    break;

                case "SaleQuantity":
                    // Quantity text turns red on every Budan row, whether header or item, and on
                    // LimitAmount rows only when they are headers.
                    if (itemData.DiscountType == DiscountType.Budan_ItemAmount || itemData.DiscountType == DiscountType.Budan_SubTotalAmount || (itemData.DiscountType==DiscountType.LimitAmount && itemData.ItemId==-1))
                    {
                        e.CellStyle.ForeColor = Color.Red;
                    }
                    break;
            }

               
        }


        /// <summary>
        /// Takes the icon at _index from iconList and gives it a transparent background before
        /// setting it on the cell. Calling it with an index outside iconList would throw.
        /// </summary>
        private void SetSaleAmtCellIcon(DataGridViewCell _cell, SaleItemData _data, int _index)
        {
            Image img = null;

            img = this.iconList.Images[_index];

            img = Microsoft.WinControls.Common.GraphicsTool.GetTransparentBackgroundImage((img as Bitmap));

            _cell.SetIcon(img);
        }

        /// <summary>
        /// Only Budan group header rows get the icon at index 4.
        /// </summary>
        private void SetLeftCellIcon(DataGridViewCell _cell, SaleItemData _data)
        {
            Image img = null;            

            if (_data.DiscountType == DiscountType.Budan_ItemAmount 
                || _data.DiscountType == DiscountType.Budan_SubTotalAmount)
            {
                if (_data.ItemId == -1)
                {
                    img = this.iconList.Images[4];
                }
            }
            
            if (img == null)
            {
                // For any other row it returns without calling SetIcon, so the cell is left as it
                // was.
                return;
            }

            img = Microsoft.WinControls.Common.GraphicsTool.GetTransparentBackgroundImage((img as Bitmap));
            

            _cell.SetIcon(img);
        }

        /// <summary>
        /// 外界关联规格属性  如果没有则直接返回
        /// 否则 弹出属性规格选择界面供用户选择 ，如果用户不修改 则默认选中
        /// </summary>
        public SaleItemData SetSpec(SaleItemData _saleItemData)
        {
            // Returns the item unchanged when it has no attached property list, or has neither a
            // spec group nor a taste group.
            if (_saleItemData.ItemData.AttachPropertyList == null || _saleItemData.ItemData.AttachPropertyList.Count(f => f.PropertyCode == "spec") == 0
                && _saleItemData.ItemData.AttachPropertyList.Count(f => f.PropertyCode == "taste") == 0)
            {
                return _saleItemData;
            }
            int count = 0;
            // Taste options are counted only when there is exactly one taste group, and only those
            // with ItemId above 0. Spec entries are counted the same way from a single spec
            // group's Items. Example: 2 valid tastes plus 3 specs gives 5, so the dialog opens.
            if (_saleItemData.ItemData.AttachPropertyList.Count(f => f.PropertyCode == "taste") == 1)
            {
                count += _saleItemData.ItemData.AttachPropertyList.Find(f => f.PropertyCode == "taste").Properties
                    .Count(x => x.PropertyCode == "taste" && x.ItemId > 0);
            }
            if (_saleItemData.ItemData.AttachPropertyList.Count(f => f.PropertyCode == "spec") == 1)
            {
                count += _saleItemData.ItemData.AttachPropertyList.Find(f => f.PropertyCode == "spec").Items
                    .Count(x => x.PropertyCode == "spec");
            }
            // With nothing to choose from, the item is returned as it came and no dialog is shown.
            if (count == 0)
            {
                return _saleItemData;
            }
                       
            Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.SetOptions.FrmOptions frm = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.SetOptions.FrmOptions(this.mainForm, this.view, "spec", 0);
            frm.SaleItemData = _saleItemData;
            // On OK, the chosen attached items are copied onto the item and SalePrice is reset to
            // OriginalPrice. On cancel the method returns null, which callers must treat as the
            // item being abandoned.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _saleItemData.AttachPropertyItemList = frm.SaleItemData.AttachPropertyItemList;
                _saleItemData.SalePrice = _saleItemData.OriginalPrice;                
            }
            else
            {
                return null;
            }
            return _saleItemData;
        }

        /// <summary>
        /// Returns false only when the weighing dialog is cancelled. Goods that are not weighed,
        /// and goods weighed successfully, return true.
        /// </summary>
        private bool SetItemWeigh(SaleItemData _saleItemData)
        {
            // 计重商品
            if (_saleItemData.ItemData.DefaultOptionData.IsWeight.Equals("Y"))
            {  
                //前台称
                if (mainForm.Caller != "desk" && mainForm.Caller != "trade" && ModuleCache.WeightInfoMode == WeightInfoMode.visible)
                {
                    SaleItemData copySaleItemData = Microsoft.Common.Serial.Copy(_saleItemData) as SaleItemData;
                    
                    _saleItemData.SaleQuantity = cart.header.defaultHeader.pnlWeightInfo.CalculateWeight(copySaleItemData);
                }
                else
                {
                    // In all other cases the FrmWeigh dialog is shown for the item. A cancel
                    // returns false before the quantity is rounded or the weight state is set.
                    if (SysUIAssistor.ShowDialog(new Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Weigh.FrmWeigh(_saleItemData), false) != DialogResult.OK)
                    {
                        return false;
                    }
                }
                // The quantity is rounded to three decimals, for example 1.23456 becomes 1.235.
                // The item is then marked with the Format weight state.
                _saleItemData.SaleQuantity = Math.Round(_saleItemData.SaleQuantity, 3);
                _saleItemData.WeightState = SaleItemWeightStatus.Format;
              
            }
            return true;

        }
    }
}
