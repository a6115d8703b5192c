/*
 * Lets a user build an advanced query filter. Columns offered for a report are loaded into the
 * left grid and moved into the right condition grid, where each row gets an operator, a value and
 * a relation to the next row. On confirm the rows are validated and turned into a parenthesised
 * SQL condition string plus a DataTable copy of the rows, both exposed through StrCondition and
 * DtEx after the form closes. A DtEx passed to the constructor is replayed into the condition grid
 * on load, so a caller can hand back an earlier result to restore it. A date picker and a lookup
 * button float over the current value cell; the cell-enter handler shows them, and they are hidden
 * whenever rows are added or removed or the column list gets focus.
 */
#region 【控件条】
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
#endregion

namespace EVMETOR.FOOD.Client.FormCommon
{
    /// <summary>
    /// 高级查询界面
    /// </summary>
    public partial class FrmQueryConEx : FrmBase
    {
        /// <summary>
        /// Passed to GetExConditionCol to choose which columns are offered; stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private string _subReportName;          //报表名
        /// <summary>
        /// Holds the preset condition rows on entry and is replaced by GenConDataTable on a
        /// successful OK; its column names must match those read in AddPreConditionRow.
        /// </summary>
        private DataTable _dtEx;                //传递表

        #region 【自有属性】
        /// <summary>
        /// Inside this form only btnOK_Click assigns it, and only after CheckValid passes;
        /// otherwise it keeps "" or whatever the caller set.
        /// </summary>
        public string StrCondition
        {
            get
            {
                return this._strCondition;
            }
            set
            {
                _strCondition = value;
            }
        }

        /// <summary>
        /// Returns the constructor's table until OK replaces it with a newly built table in the
        /// same column layout.
        /// </summary>
        public DataTable DtEx
        {
            get
            {
                return _dtEx;
            }
            set
            {
                _dtEx = value;
            }
        }
        #endregion

        /// <summary>
        /// One picker is reused for every date cell; it is added to pnlMain on load, so the
        /// coordinates computed in dgvCondition_CellEnter are pnlMain coordinates.
        /// </summary>
        private DateTimePicker dTimePicker = new DateTimePicker();
        private string _strCondition = "";

        public FrmQueryConEx()
        {
            InitializeComponent();
        }

        /// <summary>
        /// dt may be null or empty, in which case SetPreCondition adds no rows.
        /// </summary>
        public FrmQueryConEx(string reportName, DataTable dt)
        {
            InitializeComponent();
            _subReportName = reportName;
            _dtEx = dt;
        }

        protected virtual void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmQueryConEx_Load(object sender, EventArgs e)
        {
            // The picker starts hidden and, through its TextChanged handler, pushes its text into
            // the current condition cell.
            dTimePicker.Visible = false;
            dTimePicker.Format = DateTimePickerFormat.Custom;
            dTimePicker.TextChanged += new EventHandler(dTimePicker_TextChanged);
            this.pnlMain.Controls.Add(this.dTimePicker);
            // With AutoGenerateColumns off, binding a DataTable fills only the designer columns
            // through their DataPropertyName and appends no extra columns.
            this.dgvColList.AutoGenerateColumns = false;
            this.dgvColList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.dgvColList.ColumnHeadersHeight = 22;
            this.dgvCondition.AutoGenerateColumns = false;
            this.dgvCondition.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.dgvCondition.ColumnHeadersHeight = 22;

            this.Text = "高级查询"; 
            // Preset rows are copied straight from _dtEx and do not depend on the column list
            // loaded here.
            SetConColList();
            SetPreCondition();
        }

        private void dTimePicker_TextChanged(object sender, EventArgs e)
        {
            // Writes into whatever cell is current; this relies on dgvCondition_CellEnter showing
            // the picker only over the value cell of a date-type row.
            dgvCondition.CurrentCell.Value = dTimePicker.Text;
        }

        /// <summary>
        /// 显示可供选择的列
        /// </summary>
        private void SetConColList()
        {
            try
            {
                SYSColumnsBll sysColBll = new SYSColumnsBll();
                DataTable dt = sysColBll.GetExConditionCol("", this._subReportName, 1);
                this.dgvColList.DataSource = dt;
                if (this.dgvColList.Rows != null && this.dgvColList.Rows.Count > 0)
                {
                    // Leaves no row preselected, so clicking > before choosing a row adds nothing.
                    this.dgvColList.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays unbound but the form still opens.
                MessageBox.Show(ex.Message, AppInfo.AppName);
                return;
            }
        }

        /// <summary>
        /// 设置预设条件
        /// </summary>
        private void SetPreCondition()
        {
            if (this._dtEx != null && this._dtEx.Rows != null && this._dtEx.Rows.Count > 0)
            {
                foreach (DataRow row in this._dtEx.Rows)
                {
                    // Each preset row is replayed as stored; nothing is validated until OK.
                    AddPreConditionRow(row);
                }
            }
        }

        private void dgvColList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a list row behaves like the > button.
            btnSelect_Click(null, null);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (this.dgvColList.SelectedRows != null && this.dgvColList.SelectedRows.Count > 0)
            {
                // MultiSelect is off in the designer, so at most one row is added per click.
                foreach (DataGridViewRow row in this.dgvColList.SelectedRows)   //循环添加每行
                {
                    AddSelectCol(row);
                }
            }
            // Overlays are hidden because the current cell they were placed over may move or
            // change.
            btnColQuery.Visible = false;
            dTimePicker.Visible = false;
        }

        private void btnUnSelect_Click(object sender, EventArgs e)
        {
            if (this.dgvCondition.SelectedRows != null && this.dgvCondition.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in this.dgvCondition.SelectedRows)   //循环移除每行
                {
                    // Selected rows are removed; with MultiSelect off this is at most one row.
                    this.dgvCondition.Rows.Remove(row);
                }
            }
            btnColQuery.Visible = false;
            dTimePicker.Visible = false;
        }

        private void btnUnSelectAll_Click(object sender, EventArgs e)
        {
            // After clearing, OK refuses with a prompt until a condition is added again.
            this.dgvCondition.Rows.Clear();
            btnColQuery.Visible = false;
            dTimePicker.Visible = false;
        }

        
        /// <summary>
        /// 加入已选中列的行
        /// </summary>
        /// <param name="row"></param>
        private void AddSelectCol(DataGridViewRow row)
        {
            // New condition rows default to equals and AND with an empty value; the hidden cells
            // copy the metadata that CheckValid, GenCondition and dgvCondition_CellEnter read
            // later.
            int index = this.dgvCondition.Rows.Add();
            this.dgvCondition.Rows[index].Cells["colOper"].Value = "等于";
            this.dgvCondition.Rows[index].Cells["colRela"].Value = "并且"; 
            this.dgvCondition.Rows[index].Cells["colDes"].Value = row.Cells["col_des"].Value;
            this.dgvCondition.Rows[index].Cells["colName"].Value = row.Cells["col_name"].Value;
            this.dgvCondition.Rows[index].Cells["tableName"].Value = row.Cells["table_name"].Value;
            this.dgvCondition.Rows[index].Cells["colType"].Value = row.Cells["col_type"].Value;
            this.dgvCondition.Rows[index].Cells["colQuerySql"].Value = row.Cells["col_querysql"].Value;
            // An empty string rather than null, so the ToString calls in CheckValid and
            // GenCondition do not fail on an untouched value.
            this.dgvCondition.Rows[index].Cells["colValue"].Value = "";
            this.dgvCondition.ClearSelection();
        }

        /// <summary>
        /// 加入预设条件的行
        /// </summary>
        /// <param name="row"></param>
        private void AddPreConditionRow(DataRow row)
        {
            int index = this.dgvCondition.Rows.Add();
            // ToString turns DBNull into "", so missing values in the preset table come through as
            // empty text.
            this.dgvCondition.Rows[index].Cells["colOper"].Value = row["colOper"].ToString();
            this.dgvCondition.Rows[index].Cells["colRela"].Value = row["colRela"].ToString();
            this.dgvCondition.Rows[index].Cells["colDes"].Value = row["colDes"].ToString();
            this.dgvCondition.Rows[index].Cells["colName"].Value = row["colName"].ToString();
            this.dgvCondition.Rows[index].Cells["tableName"].Value = row["tableName"].ToString();
            this.dgvCondition.Rows[index].Cells["colType"].Value = row["colType"].ToString();
            this.dgvCondition.Rows[index].Cells["colQuerySql"].Value = row["colQuerySql"].ToString(); 
            this.dgvCondition.Rows[index].Cells["colValue"].Value = row["colValue"].ToString(); 
            this.dgvCondition.ClearSelection();
        }

        private void dgvCondition_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a condition row removes it, like the < button.
            btnUnSelect_Click(null, null);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // On failure StrCondition and DtEx stay unchanged and the form stays open.
            if (!CheckValid())
            {
                return;
            }
            this._strCondition = GenCondition();
            // Stored in the layout AddPreConditionRow reads, so this table can be passed back to
            // the constructor to restore the same conditions.
            this._dtEx = GenConDataTable();
            this.Close();
        }

        private bool CheckValid()
        {
            // AllowUserToAddRows is off, so there is no placeholder new row and zero really means
            // no conditions.
            if (this.dgvCondition.Rows == null || this.dgvCondition.Rows.Count == 0)
            {
                MessageBox.Show("请设置查询条件！", AppInfo.AppName);
                return false;
            }
            // Becomes true only after a row with a non-empty description passes its checks; if
            // every row lacks a description, the method returns false without a message.
            bool result = false;
            try
            {
                foreach (DataGridViewRow row in this.dgvCondition.Rows)
                {
                    // Rows without a description are skipped here, in GenCondition and in
                    // GenConDataTable alike.
                    if (row.Cells["colDes"].Value == null || string.IsNullOrEmpty(row.Cells["colDes"].Value.ToString().Trim()))
                    {
                        continue;
                    }
                    string colType = row.Cells["colType"].Value.ToString().Trim();
                    string colDes = row.Cells["colDes"].Value.ToString().Trim();
                    // Rows of type "char" skip every check, including the empty-value check, so an
                    // empty char value becomes a comparison with ''.
                    if (colType != "char")
                    {
                        int rowIndex = row.Index + 1;
                        // Contains matches all four containment operators: 含有, 左含有, 右含有 and 不含有.
                        if (row.Cells["colOper"].Value.ToString().Trim().Contains("含有"))
                        {
                            MessageBox.Show("第 " + rowIndex.ToString() + " 行[" + colDes + "]非字符串类型，不能使用“含有”、“不含有”等操作符！", AppInfo.AppName);
                            return false;
                        }
                        if (row.Cells["colValue"].Value == null || string.IsNullOrEmpty(row.Cells["colValue"].Value.ToString().Trim()))
                        {
                            MessageBox.Show("请输入第 " + rowIndex.ToString() + " 行[" + colDes + "]的查询值！", AppInfo.AppName);
                            return false;
                        }
                        string colValue = row.Cells["colValue"].Value.ToString().Trim();
                        decimal dValue = 0;
                        DateTime dTime = DateTime.Now;
                        // Parsed with the invariant culture and only a sign and decimal point
                        // allowed: "-3.5" passes, while "1,000" and "1e3" are rejected.
                        if (colType == "int" && !decimal.TryParse(colValue, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dValue))
                        {
                            MessageBox.Show("第 " + rowIndex.ToString() + " 行[" + colDes + "]非数值，请重新输入！", AppInfo.AppName);
                            return false;
                        }
                        // DateTime.TryParse uses the current culture's date formats.
                        if (colType == "date" && !DateTime.TryParse(colValue, out dTime))
                        {
                            MessageBox.Show("第 " + rowIndex.ToString() + " 行[" + colDes + "]非日期值，请重新输入！", AppInfo.AppName);
                            return false;
                        }
                    }
                    result = true;
                }
            }
            catch (Exception)
            {
                // Reached when a cell read above is null, for example a missing colType or
                // colOper, which makes ToString throw.
                MessageBox.Show("存在非法数据，请检查！", AppInfo.AppName);
                return false;
            }
            return result;
        }

        private string GenCondition()
        {
            string result = string.Empty;
            string temp = "";
            try
            {
                // Builds "table.column operator value relation" for each row. Example: row 1
                // t/price, int, 大于, 5, 并且 gives "t.price > 5 and "; row 2 t/name, char, 含有, ab, 或者
                // gives "t.name like '%ab%' or ".
                foreach (DataGridViewRow row in this.dgvCondition.Rows)
                {
                    if (row.Cells["colDes"].Value == null || string.IsNullOrEmpty(row.Cells["colDes"].Value.ToString().Trim()))
                    {
                        continue;
                    }
                    string colName = string.Empty;
                    string operValue = string.Empty;
                    string colNameValue = "";
                    object objColName = row.Cells["colName"].Value;
                    if (objColName != null)
                    {
                        colNameValue = objColName.ToString().Trim();
                    }
                    string tableName = row.Cells["tableName"].Value.ToString().Trim();
                    // The table prefix and its dot are added only when both the table name and the
                    // column name are present.
                    if (!string.IsNullOrEmpty(tableName) && !string.IsNullOrEmpty(colNameValue))
                    {
                        tableName = tableName + ".";
                    }
                    string oper = row.Cells["colOper"].Value.ToString().Trim();
                    string strLeftRightFlag = "";     //标识是否加 百分号  L左 R右 F左右
                    operValue = getOperValue(oper, out strLeftRightFlag);

                    string relate = row.Cells["colRela"].Value.ToString().Trim();
                    string colValue = row.Cells["colValue"].Value.ToString().Trim();
                    string colType = row.Cells["colType"].Value.ToString().Trim(); 

                    // Each row's relation joins it to the following row; the last row's relation
                    // is stripped below.
                    if (relate == "并且")
                    {
                        temp = " and ";
                    }
                    else
                    {
                        temp = " or ";
                    }
                    // Non-int values are wrapped in single quotes with embedded quotes doubled;
                    // int values go in exactly as typed, after CheckValid has confirmed they parse
                    // as decimals.
                    if (colType != "int")
                    {
                        colName = "'";
                        colValue = colValue.Replace("'", "''");
                    }
                    // Wildcards are added after quote escaping, so a % typed by the user stays in
                    // the value as entered.
                    if (strLeftRightFlag == "L")     //左含有
                    {
                        colValue = colValue + "%";
                    }
                    else if (strLeftRightFlag == "R")   //右含有
                    {
                        colValue = "%" + colValue;
                    }
                    else if (strLeftRightFlag == "F")   //左右含有
                    {
                        colValue = "%" + colValue + "%";
                    }
                    // colName here holds the quote mark or nothing, not a column name.
                    result = result + tableName + colNameValue + operValue + colName + colValue + colName + temp;
                }
                // Removes the trailing relation of the last row; the example above yields
                // "(t.price > 5 and t.name like '%ab%')".
                result = "(" + result.Substring(0, result.Length - temp.Length) + ")";
            }
            catch (Exception)
            {                
            }
            // After an exception, whatever was built so far is returned, without the enclosing
            // parentheses.
            return result;
        }

        private DataTable GenConDataTable()
        {
            // Every column is a string, and the names match the grid cell names and the reads in
            // AddPreConditionRow.
            DataTable dt = new DataTable();
            dt.Columns.Add("colOper", typeof(string));
            dt.Columns.Add("colRela", typeof(string));
            dt.Columns.Add("colDes", typeof(string));
            dt.Columns.Add("colName", typeof(string));
            dt.Columns.Add("tableName", typeof(string));
            dt.Columns.Add("colType", typeof(string));
            dt.Columns.Add("colQuerySql", typeof(string));
            dt.Columns.Add("colValue", typeof(string));

            foreach (DataGridViewRow row in this.dgvCondition.Rows)
            {
                // Skips the same description-less rows that GenCondition leaves out, so the table
                // and the string describe the same conditions.
                if (row.Cells["colDes"].Value == null || string.IsNullOrEmpty(row.Cells["colDes"].Value.ToString().Trim()))
                {
                    continue;
                }
                DataRow dtRow = dt.NewRow();
                dtRow["colOper"] = row.Cells["colOper"].Value;
                dtRow["colRela"] = row.Cells["colRela"].Value;
                dtRow["colDes"] = row.Cells["colDes"].Value;
                dtRow["colName"] = row.Cells["colName"].Value;
                dtRow["tableName"] = row.Cells["tableName"].Value;
                dtRow["colType"] = row.Cells["colType"].Value;
                dtRow["colQuerySql"] = row.Cells["colQuerySql"].Value;
                dtRow["colValue"] = row.Cells["colValue"].Value;
                dt.Rows.Add(dtRow);
            }
            return dt;
        }

        /// <summary>
        /// 跟据操作类型获取操作显示字符
        /// </summary>
        /// <param name="colOper"></param>
        private string getOperValue(string colOper, out string strLeftRightFlag)
        {
            // Maps the displayed operator text to SQL; any unknown text falls back to equals. The
            // flag tells GenCondition where to put % wildcards.
            strLeftRightFlag = "";         //标识是否加 百分号  L左 R右 F左右
            string operValue = string.Empty;
            switch (colOper)
            {
                case "等于":
                    operValue = " = ";
                    break;
                case "不等于":
                    operValue = " <> ";
                    break;
                case "大于":
                    operValue = " > ";
                    break;
                case "大于等于":
                    operValue = " >= ";
                    break;
                case "小于":
                    operValue = " < ";
                    break;
                case "小于等于":
                    operValue = " <= ";
                    break;
                case "含有":
                    operValue = " like ";
                    strLeftRightFlag = "F";
                    break;
                case "左含有":
                    operValue = " like ";
                    strLeftRightFlag = "L";
                    break;
                case "右含有":
                    operValue = " like ";
                    strLeftRightFlag = "R";
                    break;
                // "不含有" uses the same both-sides wildcard as "含有", but with not like.
                case "不含有":
                    operValue = " not like ";
                    strLeftRightFlag = "F";
                    break;
                default:
                    operValue = " = ";
                    break;
            }
            return operValue;
        }

        private void btnColQuery_Click(object sender, EventArgs e)
        {
            // The button is shown only over the value cell of a row that has lookup SQL, so the
            // current cell here is that value cell.
            DataGridViewCell cell = dgvCondition.CurrentCell;
            if (cell != null)
            {
                object objSql = dgvCondition.Rows[cell.RowIndex].Cells["colQuerySql"].Value;
                string strSql = string.Empty;
                if (objSql != null)
                {
                    strSql = objSql.ToString().Trim();
                }
                else
                {
                    // Without lookup SQL there is nothing to choose from, so no dialog opens.
                    return;
                }

                FrmChooseCode frm = new FrmChooseCode(strSql);
                frm.ShowDialog();
                // An empty choice leaves the cell's current value unchanged.
                if (!string.IsNullOrEmpty(frm.StrValue))
                {
                    cell.Value = frm.StrValue.Trim();
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here explicitly.
                frm.Dispose();
            }
        }

        private void dgvColList_Enter(object sender, EventArgs e)
        {
            // Leaving the condition grid for the column list hides both overlays.
            btnColQuery.Visible = false;
            dTimePicker.Visible = false;
        }

        private void dgvCondition_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dgvCondition.CurrentCell;
                if (cell != null)
                {
                    // The rectangle is relative to the grid. Adding the grid location and the
                    // fixed offsets 185 and 26 gives the overlay position: grid at (183,24) and
                    // cell at (50,23) put it at (418,73).
                    Rectangle rect = dgvCondition.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);
                    int locationX = 185 + this.dgvCondition.Location.X + rect.X;
                    int locationY = 26 + this.dgvCondition.Location.Y + rect.Y;

                    string colName = cell.OwningColumn.Name;
                    // Throws when colType is null; the empty catch below then leaves both overlays
                    // as they were.
                    string colType = dgvCondition.Rows[cell.RowIndex].Cells["colType"].Value.ToString();
                    object objSql = dgvCondition.Rows[cell.RowIndex].Cells["colQuerySql"].Value;
                    string strSql = string.Empty;
                    if (objSql != null)
                    {
                        strSql = objSql.ToString().Trim();
                    }

                    // The picker appears only in the value column of a date-type row and is sized
                    // to the cell.
                    if (colType == "date" && colName == "colValue")
                    {
                        this.dTimePicker.BringToFront();
                        this.dTimePicker.Location = new Point(locationX, locationY);
                        this.dTimePicker.Height = rect.Height + 2;
                        this.dTimePicker.Width = rect.Width;

                        this.dTimePicker.Visible = true;
                        if (cell.Value != null)
                        {
                            // Setting Text raises TextChanged, which writes the picker's text back
                            // into the same cell.
                            this.dTimePicker.Text = cell.Value.ToString().Trim();
                        }
                        else
                        {
                            this.dTimePicker.Text = "";
                        }
                    }
                    else
                    {
                        this.dTimePicker.Visible = false;
                    }

                    // When the row has lookup SQL, the lookup button takes precedence and hides
                    // the picker even for a date row.
                    if (!string.IsNullOrEmpty(strSql) && colName == "colValue")
                    {
                        this.dTimePicker.Visible = false;
                        // Right-aligns the button inside the cell: its X is the cell's left plus
                        // the cell width minus the button width.
                        btnColQuery.Location = new Point(locationX + rect.Width - btnColQuery.Width, locationY);
                        btnColQuery.Height = rect.Height - 1;
                        btnColQuery.BringToFront();
                        btnColQuery.Visible = true;
                    }
                    else
                    {
                        btnColQuery.Visible = false;
                    }
                }
            }
            catch (Exception)
            {              
            }

        }
    }
}
