/*
 * Shows a shift's sales per item category in a grid, with an optional first column where the
 * cashier ticks which categories to print. The selection lives in m_defaultPrintItems as "all",
 * "none" or category ids joined by '|'; ShowData applies it to incoming rows, header and row
 * clicks change rows and string together, and SaveDefaultPrintItems writes the string back to the
 * per-client system parameter. The tick column exists only when the transfer-select-print setting
 * is on, and clicks and the tick glyph both rely on it being column 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing.Text;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Common;
using System.Drawing;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;
using System.ComponentModel;
using Microsoft.Common;
using EasyConfig;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift.Reports
{
    [ComVisible(true)]
    public class CategoryReport : UserControl
    {

        private FrmMain mainForm;

        private IContainer components;
        private PanelEx bannerSourceListInner;
        public DataGridViewEx dg;

        /// <summary>
        /// A missing config object, section or value falls back to "1", so the tick column is shown
        /// unless the setting is explicitly something other than "1".
        /// </summary>
        private bool m_isTransferSelectPrint = (EasyConfigCy.Instance?.Config?.environmentConfig?.IsTransferSelectPrint ?? "1") == "1";
        /// <summary>
        /// Read once per control from the client-scoped "ItemCategoryIdList" parameter, defaulting
        /// to "all"; it is the same key SaveDefaultPrintItems writes.
        /// </summary>
        private string m_defaultPrintItems = SystemParamTool.GetValue("ItemCategoryIdList", "all", -1, SysTool.GetClientGuid());
        /// <summary>
        /// InitializeComponent must run first because InitFace styles the dg it creates. InitFace
        /// attaches the CellFormatting and CellClick handlers each time it runs, so it is run once
        /// here.
        /// </summary>
        public CategoryReport(FrmMain _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
            InitFace();
        }

        /// <summary>
        /// 数据表格格式化处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells (row -1) and row-header cells (column -1) keep the header style set in
            // SetGridStyle.
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
            {
                return;
            }
            var column = dg.Columns[e.ColumnIndex];
            // Overrides the grid's 11pt point font with a 14-pixel font for every data cell at
            // paint time.
            e.CellStyle.Font = new Font("微软雅黑", 14f, FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            e.CellStyle.BackColor = Color.White;
        }

        private void dg_scroll(object sender, ScrollEventArgs e)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// 界面数据初始化
        /// </summary>
        public void InitFace()
        {
            SetGridStyle();
        }

        /// <summary>
        /// Only clears IsPrint, never sets it, so rows keep whatever IsPrint they arrive with
        /// unless the stored selection excludes them. A null list skips the filtering and unbinds
        /// the grid.
        /// </summary>
        public void ShowData(List<CategorySaleData> ItemCategoryList)
        {
            
            if (ItemCategoryList != null)
            {
                switch(m_defaultPrintItems)
                {
                    case "all":
                        break;
                    case "none":
                        // "none" unticks every row regardless of its incoming state.
                        foreach (Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift.CategorySaleData item in ItemCategoryList)
                        {
                            item.IsPrint = false;
                        }
                        break;
                    default:
                        // An empty string changes nothing, leaving rows as they arrived.
                        if (!string.IsNullOrEmpty(m_defaultPrintItems))
                        {
                            // Example: "3|7" gives ["3","7"]; a row with CategoryId 5 has no match
                            // and is unticked, while rows 3 and 7 are left alone.
                            var categoryIds = m_defaultPrintItems.Split('|').ToList();
                            foreach (Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift.CategorySaleData item in ItemCategoryList)
                            {
                                // Ids are matched as strings, so "03" would not match CategoryId
                                // 3.
                                if (categoryIds.Find(f => f.Equals(item.CategoryId.ToString())) is null)
                                {
                                    item.IsPrint = false;
                                }

                            }
                        }
                        break;

                }

            }


            dg.DataSource = ItemCategoryList;
            dg.Refresh();
        }

        public void SetEnabled()
        {



        }

        /// <summary>
        /// Persists the current selection under the same key the field was read from. Strings of
        /// 4000 characters or more are not written, so the previously stored value stays in effect.
        /// </summary>
        public void SaveDefaultPrintItems()
        {
            if (m_defaultPrintItems.Length < 4000)
            {
                SystemParamTool.SetValue("ItemCategoryIdList", m_defaultPrintItems, -1, SysTool.GetClientGuid());
            }
        }

        private void SetGridStyle()
        {
            // Overrides the designer's 40-pixel row template, and ColumnHeaderRowCount below
            // overrides the designer's 2.
            int rowHeight = 35;

            var gridView = this.dg;
            // Columns are rebuilt from scratch into CrossColumns, so the order of the Add calls
            // below fixes the column indexes.
            gridView.Columns.Clear();
            gridView.CrossColumns.Clear();
            gridView.ViewMode = GridViewMode.VirtualMode;
            gridView.VirtualMode = true;
            gridView.ScrollBars = ScrollBars.Vertical;

            gridView.SuppressKeyPress = false;

            gridView.ReadOnly = true;

            gridView.IsIgnoreHalfRow = false;

            gridView.RowHeadersVisible = false;

            gridView.AutoGenerateColumns = false;

            gridView.AllowUserToAddRows = false;

            gridView.AllowUserToResizeColumns = false;
            gridView.AllowUserToResizeRows = false;
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            gridView.MultiSelect = false;
            gridView.HideSelection = false;
            gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            gridView.BackgroundColor = Color.White;

            gridView.TextQuality = TextRenderingHint.AntiAlias;

            gridView.Font = new Font("微软雅黑", 11f);
            gridView.BackgroundColor = Color.White;
            gridView.CurrentRowOffsetHeight = 0;

            gridView.ColumnHeadersVisible = true;
            gridView.ColumnHeadersHeight = 40;
            gridView.ColumnHeaderRowCount = 1;

            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            gridView.ColumnHeadersDefaultCellStyle.Font = new Font(gridView.Font.FontFamily, 11f);
            gridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            gridView.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(238, 238, 238);


            gridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            gridView.CustomCellBorderVisible = true;               // 是否绘制自定义边框
            gridView.IsDrawCellOutBorder = false;                  // 是否绘制单元格外部边框

            gridView.CellBorderPattern = new float[] { 2, 2 };

            gridView.CellBorderIndent = 0;
            gridView.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            gridView.HeaderHorizontalBorderColor = gridView.HeaderVerticalBorderColor = gridView.GridColor = gridView.CellBorderColor = Color.FromArgb(201, 201, 201);
            gridView.RowsDefaultCellStyle.ForeColor = gridView.DefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            gridView.RowsDefaultCellStyle.BackColor = gridView.DefaultCellStyle.BackColor = Color.White;
            gridView.RowsDefaultCellStyle.SelectionBackColor = gridView.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 252, 225);

            gridView.MinRowHeight = rowHeight;
            gridView.RowTemplate.Height = rowHeight;

            gridView.ListViewItemParameters.Space = 0;//当列之间没有间距时，可以用这行代码提高性能

            // The tick column is added before the text columns so it gets index 0, which
            // GetCellItemContent and dg_CellClick both test for. With the setting off, column 0 is
            // the category name and no click handler or content handler is attached.
            if (m_isTransferSelectPrint)
            {
                gridView.GetCellItemContentHandler = new GetCellItemContentHandler(GetCellItemContent);
                gridView.CellClick += dg_CellClick;
                var updateColumn = new DataGridViewRichLabelColumnEx();
                // This header text is the starting state that dg_CellClick treats as "nothing
                // toggled yet"; a header click replaces it with "全打印√" or "全打印".
                updateColumn.HeaderText = "打印";
                updateColumn.Name = "Check";
                updateColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                updateColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                updateColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                updateColumn.MinimumWidth = 40;
                updateColumn.ValueType = typeof(string);
                updateColumn.DataPropertyName = "Print";
                updateColumn.ReadOnly = false;

                // The rich label item is drawn with the text returned by GetCellItemContent rather
                // than a bound property value.
                var updateItem = new RichLabelItem();
                updateItem.Name = "Check";
                updateItem.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.Fill;
                updateItem.Quality = TextRenderingHint.AntiAlias;
                updateItem.Font = new System.Drawing.Font(dg.Font.FontFamily, 12);
                updateItem.ForeColor = Color.FromArgb(220, 0, 0, 0);
                updateItem.DisplayMember = "Check";
                updateItem.IsFillLine = true;
                updateItem.OffsetY = 0;
                updateItem.IsDefaultContent = false;

                updateColumn.Items.Add(updateItem);

                gridView.CrossColumns.Add(updateColumn);
            }

            // The three text columns bind to CategoryName, PayCount and PayAmt of CategorySaleData
            // and are read-only.
            var new_tableTypeColumn = new DataGridViewTextBoxColumn();
            new_tableTypeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            new_tableTypeColumn.HeaderText = "菜品类别";
            new_tableTypeColumn.Name = "CategoryName";//菜品类别.
            new_tableTypeColumn.Width = 315;
            new_tableTypeColumn.MinimumWidth = 315;
            new_tableTypeColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            new_tableTypeColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            new_tableTypeColumn.DataPropertyName = "CategoryName";
            new_tableTypeColumn.ReadOnly = true;
            gridView.CrossColumns.Add(new_tableTypeColumn);

            var newCellColumn = new DataGridViewTextBoxColumn();
            newCellColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            newCellColumn.HeaderText = "数量";
            newCellColumn.Name = "PayCount";//数量
            newCellColumn.Width = 250;
            newCellColumn.MinimumWidth = 250;
            newCellColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            newCellColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            newCellColumn.DataPropertyName = "PayCount";
            newCellColumn.ReadOnly = true;
            gridView.CrossColumns.Add(newCellColumn);

            newCellColumn = new DataGridViewTextBoxColumn();
            newCellColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            newCellColumn.HeaderText = "金额";
            newCellColumn.Name = "PayAmt";//销售金额
            newCellColumn.Width = 250;
            newCellColumn.MinimumWidth = 250;
            newCellColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            newCellColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            newCellColumn.DataPropertyName = "PayAmt";
            newCellColumn.ReadOnly = true;
            gridView.CrossColumns.Add(newCellColumn);
            gridView.CellFormatting += new DataGridViewCellFormattingEventHandler(dg_cellFormatting);
            gridView.CreateStyleColumns();
        }

        /// <summary>
        /// Supplies the text for rich label items: "√" for a ticked row in column 0, and an empty
        /// string for unticked rows, any other column, or row data that is not CategorySaleData.
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultValue, int _defaultRowCount, Rectangle _referBounds)
        {
            CategorySaleData row = _rowData as CategorySaleData;

            if (row == null || _column == null)
            {
                return "";
            }

            int colIndex = _column.Index;

            if (colIndex == 0)
            {
                if (row.IsPrint)
                {
                    return "√";
                }
                else
                {
                    return "";
                }

            }
           


            return "";
        }
        /// <summary>
        /// A header click on column 0 ticks or unticks all rows; a click on a data cell in column 0
        /// toggles that one row. Clicks on other columns are ignored.
        /// </summary>
        private void dg_CellClick(object sender, EventArgs e)
        {
            if (e is DataGridViewCellEventArgs)
            {
                DataGridViewCellEventArgs ex = e as DataGridViewCellEventArgs;
                if (ex is null)
                {
                    return;
                }
                int columnIndex = ex.ColumnIndex;
                if (columnIndex != 0)
                {
                    return;
                }
                else
                {
                    if (ex.RowIndex == -1)
                    {

                        DataGridViewColumn column = (sender as DataGridViewEx)?.Columns[0];
                        if (column != null)
                        {
                            List<CategorySaleData> datasource = dg.DataSource as List<CategorySaleData>;
                            // Nothing happens when the grid is empty or bound to something other
                            // than a List<CategorySaleData>, so the header text does not change
                            // then.
                            if (datasource != null && datasource.Count > 0 && !string.IsNullOrEmpty(column.HeaderText))
                            {

                                // Example: the first click sees "打印" and ticks all rows, setting
                                // the header to "全打印√" and the selection to "all". The next click
                                // sees the "√" and unticks all, setting "全打印" and "none". A third
                                // click sees no "√" and ticks all again.
                                if (column.HeaderText == "打印" || !column.HeaderText.Contains("√"))
                                {

                                    foreach (CategorySaleData item in datasource)
                                    {
                                        item.IsPrint = true;
                                    }
                                    column.HeaderText = "全打印√";
                                    m_defaultPrintItems = "all";
                                    dg.Refresh();

                                }
                                else
                                {
                                    foreach (CategorySaleData item in datasource)
                                    {
                                        item.IsPrint = false;
                                    }
                                    column.HeaderText = "全打印";
                                    m_defaultPrintItems = "none";
                                    dg.Refresh();
                                }

                            }

                        }


                    }
                    else
                    {
                        // Data-row clicks go to dg_ChangCheck, which finds the row from the grid's
                        // current cell rather than from the event's row index.
                        dg_ChangCheck();
                    }
                }
            }
        }

        /// <summary>
        /// Flips the current row's IsPrint, then rebuilds m_defaultPrintItems from every ticked row
        /// in the bound list. The header text is not updated here, so it can still read "全打印√"
        /// after single rows are unticked.
        /// </summary>
        private void dg_ChangCheck()
        {
            List<CategorySaleData> datasource = dg.DataSource as List<CategorySaleData>;
            var row = (dg.CurrentCell).OwningRow.DataBoundItem as CategorySaleData;
            if (row is null)
            {
                return;
            }
            if (row.IsPrint)
            {
                row.IsPrint = false;
            }
            else
            {
                row.IsPrint = true;
            }
            if (datasource.Count > 0)
            {
               // Example: ticked rows with CategoryId 3 and 7 give "3|7". Ticking every row one by
               // one also produces an id list, not "all", so ShowData will untick categories that
               // are not in that list.
               var checkids= datasource.FindAll(f => f.IsPrint).Select(v => v.CategoryId);
                if (checkids.Count() > 0)
                {
                    m_defaultPrintItems = String.Join("|", checkids);
                }
                else
                {
                    // When no row remains ticked, the selection is stored as "none" instead of an
                    // empty string, because ShowData ignores an empty string.
                    m_defaultPrintItems = "none";
                }
            }
            dg.Refresh();

        }

        /// <summary>
        /// Disposes designer-created components when disposing; the grid and panel are released
        /// through the base control's child-control disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a rounded, bordered panel fills the control and hosts the grid. Many
        /// grid settings made here, such as fonts, colours, row height and header row count, are
        /// replaced later by SetGridStyle, so edit there to change the look.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            GridListViewItemParameters listViewItemParameters = new GridListViewItemParameters();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            ListTreeViewConfig treeConfig = new ListTreeViewConfig();
            MarkSign markSign = new MarkSign();
            this.bannerSourceListInner = new PanelEx();
            this.dg = new DataGridViewEx();
            this.bannerSourceListInner.SuspendLayout();
            ((ISupportInitialize)this.dg).BeginInit();
            this.SuspendLayout();
            // 
            // bannerSourceListInner
            // 
            this.bannerSourceListInner.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bannerSourceListInner.ArrowDockStyle = ArrowDockStyle.None;
            this.bannerSourceListInner.ArrowHeight = 0;
            this.bannerSourceListInner.ArrowOffset = 0;
            this.bannerSourceListInner.ArrowWidth = 0;
            this.bannerSourceListInner.BackColor = Color.White;
            this.bannerSourceListInner.BackgroundImageLayout = ImageLayout.Center;
            this.bannerSourceListInner.BorderColor = Color.FromArgb(215, 215, 215);
            this.bannerSourceListInner.BottomBorderIndent = 0;
            this.bannerSourceListInner.Controls.Add(this.dg);
            this.bannerSourceListInner.CustomBoderStyle = CustomBorderStyle.Round;
            this.bannerSourceListInner.Dock = DockStyle.Fill;
            this.bannerSourceListInner.HeaderBackColor = Color.Empty;
            this.bannerSourceListInner.HeaderBottomLineColor = Color.Empty;
            this.bannerSourceListInner.HeaderBottomLineOffsetY = 0;
            this.bannerSourceListInner.HeaderHeight = 0;
            this.bannerSourceListInner.HeaderWidth = 0;
            this.bannerSourceListInner.IsHideBottomBorder = false;
            this.bannerSourceListInner.IsHideLeftBorder = false;
            this.bannerSourceListInner.IsHideRightBorder = false;
            this.bannerSourceListInner.IsHideTopBorder = false;
            this.bannerSourceListInner.IsIgnoreBorder = false;
            this.bannerSourceListInner.LeftBorderIndent = 0;
            this.bannerSourceListInner.Location = new Point(0, 0);
            this.bannerSourceListInner.Name = "bannerSourceListInner";
            this.bannerSourceListInner.Padding = new Padding(3, 7, 3, 2);
            this.bannerSourceListInner.Radius = 6;
            this.bannerSourceListInner.RightBorderIndent = 0;
            this.bannerSourceListInner.ShadowColor = Color.Empty;
            this.bannerSourceListInner.ShadowWidth = 0;
            this.bannerSourceListInner.Size = new Size(825, 426);
            this.bannerSourceListInner.TabIndex = 160;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToDeleteRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.dg.BackgroundColor = Color.White;
            this.dg.CellBorderColor = Color.Silver;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 2;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = Color.White;
            headerCellStyle.Font = new Font("微软雅黑", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 134);
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dg.ColumnHeadersHeight = 40;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.White;
            defaultCellStyle.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            defaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dg.DefaultCellStyle = defaultCellStyle;
            this.dg.DisableBackColor = Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dg.DisableForeColor = Color.Gray;
            this.dg.DisableMode = CellDisableMode.None;
            this.dg.GridColor = Color.Silver;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = Color.Silver;
            this.dg.HeaderVerticalBorderColor = Color.Silver;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.IsDrawCellOutBorder = false;
            this.dg.IsIgnoreCurrentCellBackground = false;
            this.dg.IsIgnoreHalfRow = false;
            this.dg.IsRefreshVisibleRangeWhenEc = true;
            this.dg.IsRepairBorder = false;
            this.dg.IsSuspending = false;
            listViewItemParameters.Height = 143;
            listViewItemParameters.Radius = 0;
            listViewItemParameters.Space = 0;
            listViewItemParameters.Width = 125;
            this.dg.ListViewItemParameters = listViewItemParameters;
            this.dg.Location = new Point(3, 7);
            this.dg.Margin = new Padding(5);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.ReadOnly = true;
            this.dg.RepairBottomLineColor = Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            this.dg.RowHeadersVisible = false;
            this.dg.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsCellStyle.BackColor = Color.White;
            rowsCellStyle.ForeColor = Color.Black;
            rowsCellStyle.SelectionBackColor = Color.White;
            rowsCellStyle.SelectionForeColor = Color.Black;
            this.dg.RowsDefaultCellStyle = rowsCellStyle;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new Size(817, 417);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 162;
            this.dg.TextQuality = TextRenderingHint.SystemDefault;
            treeConfig.ChildListName = null;
            treeConfig.CollapsedValue = null;
            treeConfig.EcIconPropertyName = null;
            treeConfig.ExpandedValue = null;
            treeConfig.Indent = 12;
            markSign.FillColor = Color.FromArgb(10, 10, 10);
            markSign.OffstX = 14;
            markSign.OffstY = 3;
            markSign.Size = new Size(9, 9);
            markSign.Type = MarkSignType.None;
            treeConfig.MarkSign = markSign;
            treeConfig.ParentPropertyName = null;
            treeConfig.RowSpanPropertyName = null;
            treeConfig.StatusPropertyName = null;
            this.dg.TreeConfig = treeConfig;
            this.dg.ViewMode = GridViewMode.VirtualMode;
            this.dg.VirtualMode = true;
            this.dg.Scroll += new ScrollEventHandler(this.dg_scroll);
            // 
            // CategoryReport
            // 
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.bannerSourceListInner);
            this.Name = "ItemReport";
            this.Size = new Size(825, 426);
            this.bannerSourceListInner.ResumeLayout(false);
            ((ISupportInitialize)this.dg).EndInit();
            this.ResumeLayout(false);
        }
    }
}
