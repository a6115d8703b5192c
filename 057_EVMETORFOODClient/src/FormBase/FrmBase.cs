/*
 * Builds DataGridViewEx columns from a column layout stored per operator, form id and table id. If
 * the operator has no layout it falls back to the one stored under operator "1001" with table 0,
 * and if that is missing too it stores the grid's declared ListColumn as that default.
 * AddColumnInDgve makes a combo, check or text column from each DataColumnParm; text columns also
 * get alignment, price-right limits and a display format. The paging helpers are called as a pair
 * around a query: one copies page, sort and sum settings from the grid into a PagingDataModel, the
 * other copies row count, page count and sums back to the grid.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using DataGridViewEx = EVMETOR.ExControls.DataGridViewEx;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.FormBase
{
    public partial class FrmBase : Form
    {
        /// <summary>
        /// Backing field for MenuModel; when it is non-null and denies GrantChangePrice, editable
        /// price columns become read-only for operators other than "1001".
        /// </summary>
        private FuncMode _menuModel;

        public FuncMode MenuModel
        {
            get
            {
                return _menuModel;
            }
            set
            {
                _menuModel = value;
            }
        }

        public FrmBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The column set by its kind (the list forms), as the table id it stands for.
        /// </summary>
        public void SetDataGridViewColumns(DataGridViewEx grid, string frmId, DataGridViewDataSetType setType)
        {
            // The enum's integer value is used as the table id for the layout lookup.
            SetDataGridViewColumns(grid, frmId, (int)setType);
        }

        public virtual void SetDataGridViewColumns(DataGridViewEx grid, string frmId, int tableId = 1)
        {
            // In the designer, stop here so no database lookup runs.
            if (this.DesignMode) return;
            // ListColumn must be filled before this call; an empty list throws.
            if (grid.ListColumn.Count <= 0) throw new ArgumentNullException("还没有初始化列表！");
            // Clearing first lets repeated calls rebuild the grid instead of appending duplicate
            // columns.
            grid.Columns.Clear();
            grid.AutoGenerateColumns = false;
            // The row-number column is added before the others, so it stays leftmost, and it has
            // no DataPropertyName, so it is not bound to data.
            if (grid.RowNoVisible)
            {
                grid.Columns.Add("rownum", "行号");
                grid.Columns["rownum"].Width = 40;
                grid.Columns["rownum"].ReadOnly = true;
                grid.Columns["rownum"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            // These form ids never use stored layouts and show ListColumn exactly as declared;
            // StartsWith matches any id that begins with "FrmSheetList".
            if (frmId == "FrmSearchCode" || frmId == "FrmSearchCodeNew" || frmId == "FrmItemSelect" || frmId.StartsWith("FrmSheetList") || frmId == "FrmSheetCFMge" || frmId == "FrmWsmCustomerInput" || frmId == "FrmItemChoose" || frmId == "FrmVipChoose")
            {
                foreach (DataColumnParm li in grid.ListColumn)
                {
                    AddColumnInDgve(grid, li);
                }
            }
            else
            {
                SYSColumnsBll sysColumnBll = new SYSColumnsBll();
                DataTable dataSet = sysColumnBll.SelectTableColumn(GOper.OperId, frmId, tableId);
                if (dataSet.Rows.Count > 0)
                {
                    ReSetColumns(grid, dataSet);
                }
                else
                {
                    //取默认设置
                    DataTable defaultSet = sysColumnBll.SelectTableColumn("1001", frmId, 0);
                    // Fallback layout is read with operator "1001" and table id 0.
                    if (defaultSet.Rows.Count > 0)
                    {
                        ReSetColumns(grid, defaultSet);
                    }
                    else
                    {
                        // With no layout stored anywhere, the declared columns are saved as the
                        // "1001"/table 0 default and then added in declared order.
                        SaveDefaultColumnsSet(grid.ListColumn, sysColumnBll);
                        foreach (DataColumnParm li in grid.ListColumn)
                        {
                            AddColumnInDgve(grid, li);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one comma-joined string per attribute, with one entry per column in list order.
        /// Example: A (visible, width 80) and B (hidden, width 60) give col_order "1,2",
        /// col_visible "Y,N" and col_width "80,60"; both col_name and col_defname take HeadText,
        /// and each col_format entry is "N".
        /// </summary>
        private void SaveDefaultColumnsSet(List<object> ListColumns, SYSColumnsBll _sysColumnBll)
        {
            string col_order = "";
            string col_visible = "";
            string col_print = "";
            string col_defname = "";
            string col_name = "";
            string col_width = "";
            string col_id = "";
            string col_format = "";
            bool isVisiable = false;

            int index = 0;
            foreach (DataColumnParm li in ListColumns)
            {
                index++;
                if (li.IsVisiable) isVisiable = true;
                col_order += index.ToString() + ",";
                col_visible += (li.IsVisiable ? "Y" : "N") + ",";
                col_print += (li.IsPrint ? "Y" : "N") + ",";
                col_defname += li.HeadText + ",";
                col_name += li.HeadText + ",";
                col_width += li.Width.ToString() + ",";
                col_id += li.ColumnName + ",";
                col_format += "N,";
            }

            // Nothing is saved when no column is visible; this also covers an empty list, so the
            // Substring calls below never run on empty strings, where Length - 1 would be -1.
            if (!isVisiable) return;

            // The row is keyed by this form's Name with operator "1001" and table 0, the same
            // operator and table that the fallback lookup reads.
            t_sys_columns mod_sysColumn = new t_sys_columns();
            mod_sysColumn.frm_id = this.Name;
            mod_sysColumn.col_print = col_print.Substring(0, col_print.Length - 1);
            mod_sysColumn.col_visible = col_visible.Substring(0, col_visible.Length - 1);
            mod_sysColumn.col_defname = col_defname.Substring(0, col_defname.Length - 1);
            mod_sysColumn.col_name = col_name.Substring(0, col_name.Length - 1);
            mod_sysColumn.col_width = col_width.Substring(0, col_width.Length - 1);
            mod_sysColumn.col_order = col_order.Substring(0, col_order.Length - 1);
            mod_sysColumn.col_id = col_id.Substring(0, col_id.Length - 1);
            mod_sysColumn.col_format = col_format.Substring(0, col_format.Length - 1);
            mod_sysColumn.frm_name = this.Name;
            mod_sysColumn.oper_id = "1001";
            mod_sysColumn.table_id = 0;
            _sysColumnBll.Insert(mod_sysColumn);
        }

        /// <summary>
        /// Reads only the first row. Each comma string is split, and index i in every array refers
        /// to the same column as id[i], so all saved strings must hold as many entries as col_id.
        /// Matched DataColumnParm objects are the grid's own ListColumn entries and are changed in
        /// place; saved ids that match no column are skipped.
        /// </summary>
        private void ReSetColumns(DataGridViewEx grid, DataTable set)
        {
            string[] print = set.Rows[0]["col_print"].ToString().Split(',');
            string[] visiable = set.Rows[0]["col_visible"].ToString().Split(',');
            string[] name = set.Rows[0]["col_name"].ToString().Split(',');
            string[] id = set.Rows[0]["col_id"].ToString().Split(',');
            string[] width = set.Rows[0]["col_width"].ToString().Split(',');
            List<DataColumnParm> mList = new List<DataColumnParm>();
            for (int i = 0; i < id.Length; i++)
            {
                foreach (DataColumnParm li in grid.ListColumn)
                {
                    if (id[i] == li.ColumnName)
                    {
                        li.IsPrint = (print[i] == "Y");
                        li.IsVisiable = (visiable[i] == "Y");
                        li.HeadText = name[i];
                        // An unparsable width becomes 0 and is raised to the column's MinimumWidth
                        // when the column is added; widths above 1000 are capped at 1000.
                        int iw = 0;
                        int.TryParse(width[i], out iw);
                        if (iw > 1000) iw = 1000;
                        li.Width = iw;
                        mList.Add(li);
                        break;
                    }
                }
            }

            // Columns declared in ListColumn but absent from the stored layout are placed right
            // after their predecessor in declared order, or at the front if they are first.
            // Example: declared A,B,C with stored C,A gives mList C,A; B's predecessor A is at
            // index 1, so B is inserted at 2, giving C,A,B. Because the loop runs in declared
            // order, the predecessor is always already in mList.
            for (int i = 0; i < grid.ListColumn.Count; i++)
            {
                if (mList.IndexOf((DataColumnParm)grid.ListColumn[i]) == -1)
                {
                    if (i == 0)
                        mList.Insert(0, (DataColumnParm)grid.ListColumn[i]);
                    else
                        mList.Insert(mList.IndexOf((DataColumnParm)grid.ListColumn[i - 1]) + 1, (DataColumnParm)grid.ListColumn[i]);
                }
            }

            // Header-based overrides are applied after the stored layout: the "进货规格" column is
            // always hidden and not printed, and the two box headers are renamed.
            foreach (DataColumnParm li in mList)
            {
                switch (li.HeadText)
                {
                    case "进货规格":
                        li.IsVisiable = false;
                        li.IsPrint = false;
                        break;
                    case "箱数":
                        li.HeadText = "单位数量";
                        break;
                    case "箱价格":
                        li.HeadText = "单位价格";
                        break;
                }
                AddColumnInDgve(grid, li);
            }
        }

        /// <summary>
        /// The column type is chosen by ColumnCtl. Each column keeps its DataColumnParm in Tag, and
        /// its width is never below the column's MinimumWidth.
        /// </summary>
        private void AddColumnInDgve(DataGridViewEx grid, DataColumnParm li)
        {
            if (li.ColumnCtl == ColumnControl.ComboBox)
            {
                DataGridViewComboBoxColumn col_combobox = new DataGridViewComboBoxColumn();
                col_combobox.Name = li.ColumnName;
                col_combobox.DataPropertyName = li.ColumnName;
                col_combobox.HeaderText = li.HeadText;
                col_combobox.Visible = li.IsVisiable;
                col_combobox.ReadOnly = li.IsReadonly;
                col_combobox.Width = Math.Max(li.Width, col_combobox.MinimumWidth);
                col_combobox.DataPropertyName = li.ColumnName;
                // DtData needs at least two columns: the first supplies the stored value and the
                // second the displayed text.
                col_combobox.ValueMember = li.DtData.Columns[0].ColumnName;
                col_combobox.DisplayMember = li.DtData.Columns[1].ColumnName;
                col_combobox.DataSource = li.DtData;
                col_combobox.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                col_combobox.Tag = li;
                grid.Columns.Add(col_combobox);
            }
            else if (li.ColumnCtl == ColumnControl.CheckBox)
            {
                DataGridViewCheckBoxColumn col_checkbox = new DataGridViewCheckBoxColumn();
                col_checkbox.Name = li.ColumnName;
                col_checkbox.DataPropertyName = li.ColumnName;
                col_checkbox.HeaderText = li.HeadText;
                col_checkbox.Visible = li.IsVisiable;
                col_checkbox.ReadOnly = li.IsReadonly;
                col_checkbox.Width = Math.Max(li.Width, col_checkbox.MinimumWidth);
                // The cell value is the string "1" or "0", so bound data must use those values and
                // not booleans.
                col_checkbox.ValueType = typeof(string);
                col_checkbox.TrueValue = "1";
                col_checkbox.FalseValue = "0";
                col_checkbox.Tag = li;
                grid.Columns.Add(col_checkbox);
            }
            else
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.HeaderText = li.HeadText;
                col.Name = li.ColumnName;
                col.DataPropertyName = li.ColumnName;
                col.ReadOnly = li.IsReadonly;
                col.Width = Math.Max(li.Width, col.MinimumWidth);
                col.DefaultCellStyle.Alignment = GetAlignment(li.Direction);
                col.Tag = li;
                col.Visible = li.IsVisiable;
                // Editable columns get the grid's Editcolor background; this is decided before the
                // price rule below may make the column read-only.
                if (!col.ReadOnly)
                {
                    col.DefaultCellStyle.BackColor = grid.Editcolor;
                }
                // Operator "1001" skips both the read-only price rule and the price-visibility
                // rules.
                if (!GOper.OperId.Trim().Equals("1001"))
                {
                    // A null MenuModel leaves price columns editable.
                    if (li.PriceGrant != PriceGrantType.Normal && !li.IsReadonly && MenuModel != null && !MenuModel.GrantChangePrice)
                    {
                        col.ReadOnly = true;
                    }
                    // PriceRight is read as a flag string: position 0 covers PrimeCost and
                    // NetCost, 1 PromotePrice, 2 BargainPrice, 3 VipPrice and 4 RetialPrice. "1"
                    // keeps the declared visibility and anything else hides the column. Example:
                    // "10011" shows prime/net, VIP and retail prices and hides promote and bargain
                    // prices.
                    switch (li.PriceGrant)
                    {
                        case PriceGrantType.PrimeCost:
                            if (GOper.PriceRight.Substring(0, 1).Equals("1")) col.Visible = li.IsVisiable; else col.Visible = false;
                            break;
                        case PriceGrantType.NetCost:
                            if (GOper.PriceRight.Substring(0, 1).Equals("1")) col.Visible = li.IsVisiable; else col.Visible = false;
                            break;
                        case PriceGrantType.PromotePrice:
                            if (GOper.PriceRight.Substring(1, 1).Equals("1")) col.Visible = li.IsVisiable; else col.Visible = false;
                            break;
                        case PriceGrantType.BargainPrice:
                            if (GOper.PriceRight.Substring(2, 1).Equals("1")) col.Visible = li.IsVisiable; else col.Visible = false;
                            break;
                        case PriceGrantType.VipPrice:
                            if (GOper.PriceRight.Substring(3, 1).Equals("1")) col.Visible = li.IsVisiable; else col.Visible = false;
                            break;
                        case PriceGrantType.RetialPrice:
                            if (GOper.PriceRight.Substring(4, 1).Equals("1")) col.Visible = li.IsVisiable; else col.Visible = false;
                            break;
                        default:
                            col.Visible = li.IsVisiable;
                            break;
                    }
                }
                // The format string is resolved from the global settings at build time and stored
                // back on li. RateFormat uses the .NET percent format "p", and NumberFormurFour
                // takes GVar.RateFormat. Other values leave the existing GlobalFormatString
                // unchanged.
                switch (li.GlobalFormat)
                {
                    case GlobalFormatType.DateFormat:
                        li.GlobalFormatString = GVar.DateFormat;
                        break;
                    case GlobalFormatType.DateTimeFormat:
                        li.GlobalFormatString = GVar.DateTimeFormat;
                        break;
                    case GlobalFormatType.NumberFormat:
                        li.GlobalFormatString = GVar.NumberFormat;
                        break;
                    case GlobalFormatType.PriceFormat:
                        li.GlobalFormatString = GVar.PriceFormat;
                        break;
                    case GlobalFormatType.AmountFormat:
                        li.GlobalFormatString = GVar.AmountFormat;
                        break;
                    case GlobalFormatType.RateFormat:
                        li.GlobalFormatString = "p";
                        break;
                    case GlobalFormatType.NumberFormurFour:
                        li.GlobalFormatString = GVar.RateFormat;
                        break;
                }

                col.DefaultCellStyle.Format = li.GlobalFormatString;
                grid.Columns.Add(col);
            }
        }

        /// <summary>
        /// Right and Center map to their middle alignments; any other value gives middle-left.
        /// </summary>
        private DataGridViewContentAlignment GetAlignment(AlignmentMethod direction)
        {
            if (direction == AlignmentMethod.Right) return DataGridViewContentAlignment.MiddleRight;
            else if (direction == AlignmentMethod.Center) return DataGridViewContentAlignment.MiddleCenter;
            else return DataGridViewContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// Call before the query. Turning paging off requests all rows, a PageIndex of 0 is sent as
        /// page 1, and sort order defaults to ascending when Direction is empty. No CustomOrder is
        /// set without a SortName.
        /// </summary>
        protected void SetPagingDataModelBeforeExecute(PagingDataModel dataModel, DataGridViewEx dataGrid)
        {
            dataModel.GeAllData = !dataGrid.AllowPaging;
            dataModel.PageIndex = dataGrid.PageIndex;
            dataModel.PageSize = dataGrid.PageSize;
            if (dataModel.PageIndex == 0) dataModel.PageIndex = 1;
            dataModel.DicSum = GetDicSum(dataGrid.ListColumn);
            if (!string.IsNullOrEmpty(dataGrid.SortName))
            {
                if (string.IsNullOrEmpty(dataGrid.Direction))
                {
                    dataModel.CustomOrder = dataGrid.SortName + " asc";
                }
                else
                {
                    dataModel.CustomOrder = dataGrid.SortName + " " + dataGrid.Direction;
                }
            }
        }

        /// <summary>
        /// Call after the query has filled RowCount and DicSum. SIString.DivRem derives the page
        /// count from RowCount and PageSize.
        /// </summary>
        protected void SetPagingDataModelAfterExecute(PagingDataModel dataModel, DataGridViewEx dataGrid)
        {
            dataGrid.PageCount = SIString.DivRem(dataModel.RowCount, dataModel.PageSize);
            dataGrid.TotalCount = dataModel.RowCount;
            SetDicSum(dataGrid.ListColumn, dataModel.DicSum);
        }

        /// <summary>
        /// Adds a zero entry keyed by ColumnName for each IsSum column. Returns null when there are
        /// none, which SetDicSum treats as nothing to copy. Every item must be a DataColumnParm,
        /// and a repeated ColumnName among sum columns throws.
        /// </summary>
        public static Dictionary<string, decimal> GetDicSum(List<object> dfColumns)
        {
            Dictionary<string, decimal> dic = new Dictionary<string, decimal>();
            foreach (object p in dfColumns)
            {
                DataColumnParm pp = p as DataColumnParm;
                if (pp.IsSum)
                {
                    dic.Add(pp.ColumnName, 0);
                }
            }
            if (dic.Count <= 0) return null;
            return dic;
        }

        /// <summary>
        /// Copies each returned total into SumDec of the column with the matching name; columns
        /// without a key keep their old SumDec.
        /// </summary>
        public static void SetDicSum(List<object> dfColumns, Dictionary<string, decimal> dictionary)
        {
            if (dictionary == null) return;
            foreach (object p in dfColumns)
            {
                DataColumnParm pp = p as DataColumnParm;
                if (dictionary.ContainsKey(pp.ColumnName))
                {
                    pp.SumDec = dictionary[pp.ColumnName];
                }
            }
        }

        /// <summary>
        /// Empty hook for subclasses to override; the base does nothing with sender.
        /// </summary>
        public virtual void CustomFunction(object sender)
        {

        }

        /// <summary>
        /// IsSubclassOf is true only for derived types, so FrmSheet and FrmRptQuery descendants
        /// keep their own title, while all other forms show the application name. A failure is
        /// rethrown wrapped with the form's name, title and handler name.
        /// </summary>
        private void FrmBase_Load(object sender, EventArgs e)
        {
            if (!this.GetType().IsSubclassOf(typeof(FrmSheet)) && !this.GetType().IsSubclassOf(typeof(FrmRptQuery)))
            {
                try
                {
                    this.Text = EVMETOR.FOOD.Common.AppInfo.AppName;
                }
                catch (Exception ex)
                {
                    throw new Exception(this.Name + "-" + this.Text + "-" + "FrmBase_Load", ex);
                }
            }
        }
    }
}
