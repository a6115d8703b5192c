/*
 * Shows per-category sales rows (TypeName, PayCount, PayAmt) in a grid and keeps a print selection
 * for them in m_defaultPrintItems, a string that is "all", "none" or TypeIds joined by '|'. The
 * constructor builds the columns through InitFace and SetGridStyle, and when the
 * transfer-select-print setting is on, a leading check column and a click handler are added.
 * ShowData applies the stored selection to each row's IsPrint before binding, clicks on the check
 * column rewrite the string, and SaveDefaultPrintItems writes it back to the system parameter
 * store.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift.Reports
{
    public partial class ItemReport : UserControl
    {
        private FrmMain mainForm;
        /// <summary>
        /// True when the configured value is "1", and also when any part of the config chain is
        /// null, because "1" is the fallback. It is read once per instance and decides whether the
        /// check column and click handling exist at all.
        /// </summary>
        private bool m_isTransferSelectPrint = (EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.IsTransferSelectPrint ?? "1") == "1";
        /// <summary>
        /// Read once at construction with "all" as the default; later clicks change only this field
        /// until SaveDefaultPrintItems persists it.
        /// </summary>
        private string m_defaultPrintItems = SmartPosPro.LocalDAL.SystemParm.SystemParamTool.GetValue("CategorySaleDataIdList", "all", -1L, Common.SysTool.GetClientGuid());
        public ItemReport(FrmMain _mainForm)
           
        {
            InitializeComponent();
            mainForm = _mainForm;
            // Runs after InitializeComponent because SetGridStyle configures dg, which is created
            // there.
            InitFace();
        }



        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells (row -1) and the row-header column (column -1) keep their own styles.
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
            {
                return;
            }
            DataGridViewColumn curColumn = dg.Columns[e.ColumnIndex];
            // A new 14-pixel font object is created on every formatting call for a body cell.
            e.CellStyle.Font = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            e.CellStyle.BackColor = Color.White;
        }

        private void dg_scroll(object sender, ScrollEventArgs e)
        {

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }



        #region 初始化
        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitFace()
        {
            SetGridStyle();
        }
        /// <summary>
        /// 刷新界面
        /// </summary>
        public void ShowData(List<SmartPosPro.LocalMode.TransferShift.CategorySaleData> CategorySaleDataList)
        {
            // A null list skips the selection step but is still bound below, which leaves the grid
            // with no rows.
            if (CategorySaleDataList != null)
            {
                switch (m_defaultPrintItems)
                {
                    case "all":
                        //无需处理
                        break;
                    // "none" clears IsPrint on every row.
                    case "none":
                        foreach (var item in CategorySaleDataList)
                        {
                            item.IsPrint = false;
                        }
                        break;
                    default:
                        // An empty string leaves all rows as they came in.
                        if (!string.IsNullOrEmpty(m_defaultPrintItems))
                        {
                            //只打印配置的项目
                            var itemIds = m_defaultPrintItems.Split('|').ToList();
                            foreach (var item in CategorySaleDataList)
                            {
                                //配置不打印
                                if (itemIds.Find(f => f.Equals(item.TypeId.ToString())) == null)
                                {
                                    item.IsPrint = false;
                                }
                            }
                        }
                        break;
                }
            }
            // The click handlers cast DataSource back to List<CategorySaleData>, so they only work
            // when this exact list type is bound.
            dg.DataSource = CategorySaleDataList;
            dg.Refresh();
        }
        /// <summary>
        /// 设置控件是否可用
        /// </summary>
        public void SetEnabled()
        {


        }

        /// <summary>
        /// 保存当前选择的项目
        /// </summary>
        public void SaveDefaultPrintItems()
        {
            // A string of 4000 characters or more is not written, so the previously stored
            // selection stays in effect.
            if (m_defaultPrintItems.Length < 4000)
            {
                SmartPosPro.LocalDAL.SystemParm.SystemParamTool.SetValue("CategorySaleDataIdList", m_defaultPrintItems, -1L, Common.SysTool.GetClientGuid());
            }
        }
        #endregion

        #region   设置表格样式

        /// <summary>
        /// Clears the existing columns and rebuilds them in CrossColumns. AutoGenerateColumns is
        /// false, so these are the only columns the bound data can show. CreateStyleColumns is
        /// called last, after every column has been added.
        /// </summary>
        private void SetGridStyle()
        {
            // Used for both MinRowHeight and RowTemplate.Height. It replaces the 40-pixel row
            // height set in the designer.
            int qi_height = 35;
            DataGridViewEx dgs = this.dg;
            dgs.Columns.Clear();
            dgs.CrossColumns.Clear();
            dgs.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Table;
            dgs.VirtualMode = true;
            dgs.ScrollBars = ScrollBars.Vertical;
            dgs.SuppressKeyPress = false;
            dgs.ReadOnly = true;
            dgs.IsIgnoreHalfRow = false;
            dgs.RowHeadersVisible = false;
            dgs.AutoGenerateColumns = false;
            dgs.AllowUserToAddRows = false;
            dgs.AllowUserToResizeColumns = false;
            dgs.AllowUserToResizeRows = false;
            dgs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgs.MultiSelect = false;
            dgs.HideSelection = false;
            dgs.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgs.BackgroundColor = Color.White;
            dgs.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;

            dgs.Font = new Font("微软雅黑", 11);
            dgs.BackgroundColor = Color.White;
            dgs.CurrentRowOffsetHeight = 0;

            dgs.ColumnHeadersVisible = true;
            dgs.ColumnHeadersHeight = 40;
            dgs.ColumnHeaderRowCount = 1;
            dgs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgs.ColumnHeadersDefaultCellStyle.Font = new Font(dgs.Font.FontFamily, 11);
            dgs.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            dgs.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(238, 238, 238);
            dgs.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dgs.CustomCellBorderVisible = true;
            dgs.IsDrawCellOutBorder = false;
            dgs.CellBorderPattern = new float[] { 2, 2 };
            dgs.CellBorderIndent = 0;
            dgs.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgs.HeaderHorizontalBorderColor = dgs.HeaderVerticalBorderColor = dgs.GridColor = dgs.CellBorderColor = Color.FromArgb(201, 201, 201);

            dgs.RowsDefaultCellStyle.ForeColor = dgs.DefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            dgs.RowsDefaultCellStyle.BackColor = dgs.DefaultCellStyle.BackColor = Color.White;
            dgs.RowsDefaultCellStyle.SelectionBackColor = dgs.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 252, 225);
            dgs.MinRowHeight = qi_height;
            dgs.RowTemplate.Height = qi_height;
            dgs.ListViewItemParameters.Space = 0;

            // The check column is added before all the others so that it is column 0, which is the
            // index GetCellItemContent and dg_CellClick test for. When the flag is off, column 0
            // is TypeName, but neither handler is attached.
            if (m_isTransferSelectPrint)
            {
                dgs.GetCellItemContentHandler = GetCellItemContent;
                dgs.CellClick += dg_CellClick;
                Microsoft.WinControls.Default.DataGrid.DataGridViewRichLabelColumnEx rl = new DataGridViewRichLabelColumnEx();
                rl.HeaderText = "打印";
                rl.Name = "Check";
                rl.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                rl.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                rl.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                rl.MinimumWidth = 40;
                rl.ValueType = typeof(string);
                // The column's text comes from GetCellItemContent, which reads IsPrint, rather
                // than from a plain bound value.
                rl.DataPropertyName = "Print";
                rl.ReadOnly = false;

                Microsoft.WinControls.Common.RichLabelItem item = new Microsoft.WinControls.Common.RichLabelItem();
                item.Name = "Check";
                item.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.Center;
                item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
                item.Font = new Font(dg.Font.FontFamily, 12);
                item.ForeColor = Color.FromArgb(220, 0, 0, 0);
                item.DisplayMember = "Check";
                item.IsFillLine = true;
                item.OffsetY = 0;
                item.IsDefaultContent = false;

                rl.Items.Add(item);
                dgs.CrossColumns.Add(rl);

            }
            //菜品
            DataGridViewTextBoxColumn gridTextCol = new DataGridViewTextBoxColumn();
            gridTextCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            gridTextCol.HeaderText = "菜品";
            gridTextCol.Name = "TypeName";
            // The three data columns take 315 + 250 + 250 = 815 pixels at minimum width.
            gridTextCol.Width = 315;
            gridTextCol.MinimumWidth = 315;
            gridTextCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridTextCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridTextCol.DataPropertyName = "TypeName";
            gridTextCol.ReadOnly = true;
            dgs.CrossColumns.Add(gridTextCol);

           
            gridTextCol = new DataGridViewTextBoxColumn();
            gridTextCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            gridTextCol.HeaderText = "数量";
            gridTextCol.Name = "PayCount";
            gridTextCol.Width = 250;
            gridTextCol.MinimumWidth = 250;
            gridTextCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridTextCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridTextCol.DataPropertyName = "PayCount";
            gridTextCol.ReadOnly = true;
            dgs.CrossColumns.Add(gridTextCol);

           
            gridTextCol = new DataGridViewTextBoxColumn();
            gridTextCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            gridTextCol.HeaderText = "金额";
            gridTextCol.Name = "PayAmt";
            gridTextCol.Width = 250;
            gridTextCol.MinimumWidth = 250;
            gridTextCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridTextCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridTextCol.DataPropertyName = "PayAmt";
            gridTextCol.ReadOnly = true;
            dgs.CrossColumns.Add(gridTextCol);

            this.dg.CellFormatting += new DataGridViewCellFormattingEventHandler(dg_cellFormatting);
            // Runs only after all columns are in CrossColumns.
            dgs.CreateStyleColumns();
        }
        /// <summary>
        /// Returns "√" for a column-0 cell whose row has IsPrint set. Every other case returns an
        /// empty string, including a row that is not a CategorySaleData.
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, Microsoft.WinControls.Common.RichLabelItem _item, object _rowData, object _cellData, object _defaultValue, int _defaultRowCount, Rectangle _referBounds)
        {
            SmartPosPro.LocalMode.TransferShift.CategorySaleData row = _rowData as SmartPosPro.LocalMode.TransferShift.CategorySaleData;
            if (row == null || _column == null)
                return "";
            int curColumnIndex = _column.Index;
            if (curColumnIndex == 0)
            {
                if (row.IsPrint)
                {
                    return "√";
                }
                return "";
            }
            return "";
        }

        /// <summary>
        /// A click on the column-0 header (RowIndex -1) sets or clears every row, and a click on a
        /// column-0 body cell flips one row through dg_ChangCheck. Clicks on other columns do
        /// nothing.
        /// </summary>
        private void dg_CellClick(object sender, EventArgs e)
        {

            if (e is DataGridViewCellEventArgs)
            {
                var g = e as DataGridViewCellEventArgs;
                if (g == null)
                    return;
                int curColumnIndex = g.ColumnIndex;
                if (curColumnIndex == 0)//点击的标志列  
                {
                    //反选    
                    if (g.RowIndex == -1)
                    {
                        //全选
                        var col = (sender as DataGridViewEx)?.Columns[0];
                        if (col != null)
                        {
                            var items = dg.DataSource as List<SmartPosPro.LocalMode.TransferShift.CategorySaleData>;
                            // Nothing happens when the list is empty, is not the expected type, or
                            // the header text is blank.
                            if (items != null && items.Count > 0 && !string.IsNullOrEmpty(col.HeaderText))
                            {
                                // The header text works as the toggle state: the first click on
                                // "打印" checks all rows and stores "all", and a header that
                                // contains "√" clears all rows and stores "none". Per-row clicks
                                // do not update the header, so after checking all rows and
                                // unchecking one, the next header click clears everything.
                                if (col.HeaderText == "打印" || !col.HeaderText.Contains("√"))
                                {
                                    foreach (var item in items)
                                    {
                                        item.IsPrint = true;
                                    }
                                    col.HeaderText = "全打印√";
                                    m_defaultPrintItems = "all";
                                    dg.Refresh();
                                }
                                else
                                {
                                    foreach (var item in items)
                                    {
                                        item.IsPrint = false;
                                    }
                                    col.HeaderText = "全打印";
                                    m_defaultPrintItems = "none";
                                    dg.Refresh();
                                }
                            }
                        }
                    }
                    else
                    {
                        // The row to flip comes from dg.CurrentCell, not from the clicked row
                        // index in the event.
                        dg_ChangCheck();
                    }
                }

            }
        }


        /// <summary>
        /// Flips IsPrint on the current row, then rebuilds the selection string from the whole
        /// bound list.
        /// </summary>
        private void dg_ChangCheck()
        {
            var items = dg.DataSource as List<SmartPosPro.LocalMode.TransferShift.CategorySaleData>;
            var row = dg.CurrentCell.OwningRow.DataBoundItem as SmartPosPro.LocalMode.TransferShift.CategorySaleData;
            if (row == null)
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
            // The string is rebuilt only when the list has rows. For example, rows with TypeIds 3,
            // 5 and 9 where 3 and 9 are checked give "3|9", and no checked rows give "none".
            // Checking every row one by one stores the full list of ids, not "all".
            if (items.Count > 0)
            {
                // The query is deferred, so Count() and string.Join each enumerate the list.
                var printedItems = items.FindAll(f => f.IsPrint).Select(v => v.TypeId);
                if (printedItems.Count() > 0)
                {
                    m_defaultPrintItems = string.Join("|", printedItems);
                }
                else
                {
                    m_defaultPrintItems = "none";
                }
            }
            // Redraws the rows so the check marks match the new IsPrint values.
            dg.Refresh();
        }


        #endregion
    }

}
