/*
 * Collects query conditions in a dialog and turns them into a SQL WHERE fragment. Candidate
 * columns come from the DataColumnParm list passed to one constructor and fill dgvColList. The
 * select buttons and double-clicks copy them into rows of the DataTable bound to dgvCondition,
 * where the user picks an operator, a value and a link word. On OK, CheckValid checks the rows,
 * GenCondition builds the parenthesised clause into StrCondition, and GenConDataTable stores the
 * rows in DtEx. A table in that DtEx shape can be passed to the other constructor, and
 * SetPreCondition reloads it on Load, so SetConColList must run first to create the bound table.
 */
using System;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Data;
using System.Windows.Forms;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Client.FormBase;
using System.Linq;
using System.Collections.Generic;
using EVMETOR.Renbenor.ExControls;
using System.Windows.Forms.VisualStyles;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    public partial class FrmQueryConEx : FrmBase
    {
        private string _subReportName;
        private DataTable _dtEx;
        /// <summary>
        /// Set only by the constructor that takes a column list; the other constructors leave it
        /// null, so dgvColList then gets no rows.
        /// </summary>
        protected IList<DataColumnParm> ExtensionWhereColumns { get; private set; }
        /// <summary>
        /// 转成查询条件
        /// </summary>
        public string StrCondition
        {
            get { return _strCondition; }
            set { _strCondition = value; }
        }
        /// <summary>
        /// 查询条件
        /// </summary>
        public DataTable DtEx
        {
            // Holds the conditions to preload before the form is shown, and after a successful OK
            // it holds the rows GenConDataTable built.
            get { return _dtEx; }
            set { _dtEx = value; }
        }

        /// <summary>
        /// Created with the form but only added to pnlMain in FrmQueryConEx_Load; it starts hidden,
        /// and each list-changing button hides it again.
        /// </summary>
        private DateTimePicker dTimePicker = new DateTimePicker();
        /// <summary>
        /// Starts empty and changes only when OK passes validation and GenCondition returns a
        /// non-null clause, so closing with the exit button leaves the previous value.
        /// </summary>
        private string _strCondition = "";
        public FrmQueryConEx()
        {
            this.InitializeComponent();
            
        }
        public FrmQueryConEx(string reportName, DataTable dt) : this()
        {
            // Keeps the table for SetPreCondition; ExtensionWhereColumns stays null on this path.
            _subReportName = reportName;
            _dtEx = dt;
        }
        public FrmQueryConEx(string reportName, IList<DataColumnParm> columns) : this()
        {
            _subReportName = reportName;
            // _dtEx stays null on this path, so no conditions are preloaded.
            ExtensionWhereColumns = columns;
        }
        protected virtual void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void FrmQueryConEx_Load(object sender, EventArgs e)
        {
            // The picker's TextChanged writes its text into whatever cell of dgvCondition is
            // current, so it is kept hidden until a value cell needs it.
            dTimePicker.Visible = false;
            dTimePicker.Format = DateTimePickerFormat.Custom;
            dTimePicker.TextChanged += new EventHandler(this.dTimePicker_TextChanged);
            this.pnlMain.Controls.Add(dTimePicker);

            this.dgvColList.AutoGenerateColumns = false;
            
            // With the headers in AutoSize mode the grid picks its own header height, so the mode
            // is switched to EnableResizing before the fixed height of 22 is set.
            this.dgvColList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.dgvColList.ColumnHeadersHeight = 22;

            this.dgvCondition.AutoGenerateColumns = false;
            this.dgvCondition.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.dgvCondition.ColumnHeadersHeight = 22;

            this.Text = "高级查询";
            // Order matters: SetConColList binds the empty condition table that SetPreCondition's
            // rows are added to.
            SetConColList();
            SetPreCondition();
        }
        void dTimePicker_TextChanged(object sender, EventArgs e)
        {
            // The grid's current cell receives the text even if it is not the value column, so the
            // picker should only be shown over a value cell.
            this.dgvCondition.CurrentCell.Value = dTimePicker.Text;
        }
        /// <summary>
        /// 设置条件列表
        /// </summary>
        private void SetConColList()
        {            
            try
            {
                // Every column here is a default string DataColumn, and the names must match the
                // DataPropertyName values of the dgvCondition columns so the bound grid shows
                // them; tableName and colQuerySql are filled by code only.
                this.dgvCondition.DataSource = new DataTable
                {
                    Columns =
                    {
                        new DataColumn(){ColumnName="col_des"},
                        new DataColumn(){ColumnName="colOper"},
                        new DataColumn(){ColumnName="colValue"},
                        new DataColumn(){ColumnName="colRela"},
                        new DataColumn(){ColumnName="col_name"},
                        new DataColumn(){ColumnName="colType"},
                        new DataColumn(){ColumnName="tableName"},
                        new DataColumn(){ColumnName="colQuerySql"}
                    }
                };

                // Columns that are sums or new columns are left out, so they cannot be chosen as
                // conditions; an empty or missing list leaves dgvColList unbound.
                if (ExtensionWhereColumns != null && ExtensionWhereColumns.Count > 0)
                {
                    DataTable dt = new DataTable();
                    dt.Columns.AddRange(new DataColumn[] {
                                new DataColumn(){ColumnName="col_des"},
                                new DataColumn(){ColumnName="col_Type"},
                                new DataColumn(){ColumnName="col_name"}
                        });

                    ExtensionWhereColumns
                        .Where(li => !li.IsSum && !li.IsNewColumn).ToList()
                        .ForEach(li =>
                        {
                            DataRow newDr = dt.NewRow();
                            newDr["col_des"] = li.HeadText;
                            newDr["col_name"] = li.ColumnName;
                            // The column type is stored as the text of GlobalFormat; CheckValid
                            // later compares that text with "Text", "int" and "date".
                            newDr["col_Type"] = li.GlobalFormat.ToString();
                            dt.Rows.Add(newDr);
                        });
                    this.dgvColList.DataSource = dt;
                }

                if (this.dgvColList.Rows != null && this.dgvColList.Rows.Count > 0)
                {
                    // Clears the automatic first-row selection, so pressing the select button at
                    // once adds nothing until the user picks a row.
                    this.dgvColList.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                // Errors are only reported; the form stays open, possibly with an unbound column
                // list.
                MessageBox.Show(ex.Message, AppInfo.AppName);
            }            
        }
        /// <summary>
        /// 设置预查询条件
        /// </summary>
        private void SetPreCondition()
        {
            // Each row must carry the columns GenConDataTable writes (colOper, colRela, colDes,
            // colName, tableName, colType, colQuerySql, colValue); a missing column makes the row
            // lookup throw.
            if (_dtEx != null && _dtEx.Rows != null && _dtEx.Rows.Count > 0)
            {
                foreach (DataRow dr in _dtEx.Rows)
                {
                    AddPreConditionRow(dr);
                }
                
            }

        }
        #region 列表项与条件项的交互
        private void dgvColList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a candidate adds it the same way as the select button.
            this.btnSelect_Click(null, null);
        }
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // MultiSelect is off in the designer, so at most one row is copied per click.
            if (this.dgvColList.SelectedRows != null && this.dgvColList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dgvrow in this.dgvColList.SelectedRows)
                {
                    this.AddSelectCol(dgvrow);
                }
            }
            // The value helpers are hidden after every change to the condition rows so neither is
            // left showing after the rows change.
            this.btnColQuery.Visible = false;
            this.dTimePicker.Visible = false;
        }
        private void btnUnSelect_Click(object sender, EventArgs e)
        {
            if (this.dgvCondition.SelectedRows != null && this.dgvCondition.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dgvRow in this.dgvCondition.SelectedRows)
                {
                    this.dgvCondition.Rows.Remove(dgvRow);
                }
            }
            this.btnColQuery.Visible = false;
            this.dTimePicker.Visible = false;
        }
        private void btnUnSelectAll_Click(object sender, EventArgs e)
        {
            // Clears the rows of the grid's DtSource table rather than the selected rows only.
            this.dgvCondition.DtSource.Rows.Clear();
            this.btnColQuery.Visible = false;
            this.dTimePicker.Visible = false;
        }
        /// <summary>
        /// Assumes dgvCondition is bound to a DataTable. SetConColList always builds one.
        /// </summary>
        private void AddSelectCol(DataGridViewRow row)
        {
            // Only the description, column name and type are copied; operator, value and link are
            // left empty, and an empty operator later falls back to " = " in getOperValue.
            var dt = this.dgvCondition.DataSource as DataTable;
            DataRow newDr = dt.NewRow();
            newDr["col_des"] = row.Cells["col_des"].Value;
            newDr["col_name"] = row.Cells["col_name"].Value;
            newDr["colType"] = row.Cells["col_Type"].Value;
            dt.Rows.Add(newDr);
        }

        private void AddPreConditionRow(DataRow row)
        {
            // The grid is bound to the table built by SetConColList, so rows are added to that
            // table.
            var dt = this.dgvCondition.DataSource as DataTable;
            DataRow newDr = dt.NewRow();
            // Source columns use the camel-case names from GenConDataTable, while the bound table
            // uses col_des and col_name, so each value is mapped by hand.
            newDr["colOper"] = row["colOper"].ToString();
            newDr["colRela"] = row["colRela"].ToString();
            newDr["col_des"] = row["colDes"].ToString();
            newDr["col_name"] = row["colName"].ToString();
            newDr["tableName"] = row["tableName"].ToString();
            newDr["colType"] = row["colType"].ToString();
            newDr["colQuerySql"] = row["colQuerySql"].ToString();
            newDr["colValue"] = row["colValue"].ToString();
            dt.Rows.Add(newDr);
            // Clears the selection so the last preloaded row is not removed by an accidental press
            // of the remove button.
            this.dgvCondition.ClearSelection();
        }
        private void dgvCondition_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a condition row removes it, the same as the remove button.
            this.btnUnSelect_Click(null, null);
        }
        #endregion
        #region 条件自定义
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Validation runs first, so GenCondition only sees rows that passed the type and value
            // checks.
            if (!this.CheckValid())
            {
                return;
            }
            string strCondition = this.GenCondition();
            if (strCondition == null)
            {
                return;
            }
            this._strCondition = strCondition;
            // DtEx is rebuilt only after the condition text succeeds, so the two stay in step.
            this._dtEx = this.GenConDataTable();
            // btnOK sets no DialogResult, so the dialog result is not how OK and exit are told
            // apart; the StrCondition and DtEx properties change only on OK.
            this.Close();
        }
        private bool CheckValid()
        {
            if (this.dgvCondition.Rows == null || this.dgvCondition.Rows.Count == 0)
            {
                MessageBox.Show("请设置查询条件！", AppInfo.AppName);
                return false;
            }
            // Stays false unless at least one row has a description; a grid with only blank rows
            // returns false without a message.
            bool checkValid = false;
            try
            {
                foreach (DataGridViewRow dgvRow in this.dgvCondition.Rows)
                {
                    if (null != dgvRow.Cells["colDes"].Value && !string.IsNullOrEmpty(dgvRow.Cells["colDes"].Value.ToString().Trim())) //检查第dgvRow行是否有数据
                    {
                        string datatype = dgvRow.Cells["colType"].Value.ToString().Trim();               //字段类型
                        string colDes = dgvRow.Cells["colDes"].Value.ToString().Trim();                   //字段名称
                        // Only non-Text rows are checked, case-insensitively; Text rows pass
                        // whatever their operator or value.
                        if (!datatype.Equals("Text",StringComparison.CurrentCultureIgnoreCase))
                        {
                            int rowNo = dgvRow.Index + 1;
                            // Contains matches all four contains-style operators (含有, 左含有, 右含有,
                            // 不含有), so each of them is rejected for non-text types.
                            if(dgvRow.Cells["colOper"].Value.ToString().Trim().Contains("含有"))
                            {
                                MessageBox.Show("第 " + rowNo.ToString() + " 行[" + colDes + "]非字符串类型，不能使用“含有”、“不含有”等操作符！", AppInfo.AppName);
                                return false;
                            }
                            if (dgvRow.Cells["colValue"].Value == null || string.IsNullOrEmpty(dgvRow.Cells["colValue"].Value.ToString().Trim()))
                            {
                                MessageBox.Show("请输入第 " + rowNo.ToString() + " 行[" + colDes + "]的查询值！", AppInfo.AppName);
                                return false;
                            }
                            else
                            {
                                string colValue = dgvRow.Cells["colValue"].Value.ToString().Trim();             //字段数值                                
                                decimal decValue = 0;
                                DateTime dtValue = DateTime.Now;
                                // The number must parse with the invariant culture and only a
                                // leading sign and decimal point, so "-12.5" passes but "1,000" or
                                // "1e3" fails.
                                if (datatype == "int" && !decimal.TryParse(colValue, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out decValue))
                                {
                                    MessageBox.Show("第 " + rowNo.ToString() + " 行[" + colDes + "]非数值，请重新输入！", AppInfo.AppName);
                                    return false;
                                }
                                // Dates use DateTime.TryParse with the current culture; types
                                // other than "int" and "date" get only the empty-value check.
                                if (datatype == "date" && !DateTime.TryParse(colValue, out dtValue))
                                {
                                    MessageBox.Show("第 " + rowNo.ToString() + " 行[" + colDes + "]非日期值，请重新输入！", AppInfo.AppName);
                                    return false;
                                }
                            }
                        }
                        checkValid = true;
                    }
                }
            }
            catch(Exception ex)
            {
                // Any exception, such as a null type or operator cell, ends in this one generic
                // message and blocks OK.
                MessageBox.Show("存在非法数据，请检查！", AppInfo.AppName);
                return false;
            }
            return checkValid;
        }

        private string GenCondition()
        {
            string strCondition = string.Empty;
            string colRela = "";//列操作符
            try
            {
                var dt = this.dgvCondition.DataSource as DataTable;
                // Reads the bound DataTable directly, so rows are joined in table order. For
                // example, name "name", table "t", operator 左含有, value "ab'c", type Text and link
                // 并且 gives "t.name like 'ab''c%' and ".
                foreach (DataRow row in dt.Rows)
                {
                    if (null != row["col_Des"] && !string.IsNullOrEmpty(row["col_Des"].ToString().Trim())) //检查row是否有数据
                    {
                        string colValue = string.Empty;
                        string valueFlag = string.Empty;

                        string colName = "";
                        var colNameObj = row["col_Name"];
                        if(colNameObj != null)
                        {
                            colName= colNameObj.ToString().Trim();
                        }
                        string tableName = row["tableName"].ToString().Trim(); //所属表
                        if(!string.IsNullOrEmpty(tableName) && !string.IsNullOrEmpty(colName))
                        {
                            // The table prefix is used only when a column name exists, so a row
                            // without one gets no dangling "t.".
                            tableName = tableName + ".";
                        }
                        string sOper = row["colOper"].ToString().Trim();        //操作符
                        string strLeftRightFlag = "";
                        colValue = this.getOperValue(sOper, out strLeftRightFlag);//获取C/S系统条件限定词

                        string strrela = row["colRela"].ToString().Trim();      //关系运算符
                        // Single quotes are doubled so a value such as O'Neil stays inside its
                        // quoted literal.
                        string strValue = row["colValue"].ToString().Trim().Replace("'", "''");    //查询值
                        string strType = row["colType"].ToString().Trim();  //类型
                        // Anything other than 并且, including an empty link, becomes " or ".
                        if (strrela == "并且")
                            colRela = " and ";
                        else
                            colRela = " or ";
                        // Only "int" values go in without quotes; every other type, date included,
                        // is quoted.
                        if (strType != "int")
                        {
                            valueFlag = "'";
                        }
                        // L puts the wildcard after the value, R before it and F on both sides;
                        // flags come from getOperValue.
                        if (strLeftRightFlag == "L")
                        {
                            strValue = strValue + "%";
                        }
                        else if (strLeftRightFlag == "R")
                        {
                            strValue = "%" + strValue;
                        }
                        else if (strLeftRightFlag == "F")
                        {
                            strValue = "%" + strValue + "%";
                        }
                        strCondition = strCondition + tableName + colName + colValue + valueFlag + strValue + valueFlag + colRela;
                    }
                }

                // Drops the trailing link text appended after the last condition, then wraps the
                // whole clause in parentheses. colRela holds the link of the last row that had
                // data, so its length is what gets cut. For example, "a = '1' and b = '2' or "
                // becomes "(a = '1' and b = '2')". If no row has data, strCondition is empty and
                // Substring throws. The catch below then reports the error and returns null, so
                // the caller keeps its previous condition.
                strCondition = "(" + strCondition.Substring(0, strCondition.Length - colRela.Length) + ")";
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, AppInfo.AppName);
                return null;
            }
            return strCondition;
        }
        private DataTable GenConDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("colOper", typeof(string));
            dt.Columns.Add("colRela", typeof(string));
            dt.Columns.Add("colDes", typeof(string));
            dt.Columns.Add("colName", typeof(string));
            dt.Columns.Add("tableName", typeof(string));
            dt.Columns.Add("colType", typeof(string));
            dt.Columns.Add("colQuerySql", typeof(string));
            dt.Columns.Add("colValue", typeof(string));
            // Built from the grid cells by column name, so it uses the colDes and colName names
            // that AddPreConditionRow expects on reload; rows without a description are skipped.
            foreach (DataGridViewRow row in this.dgvCondition.Rows)
            {
                if (null != row.Cells["colDes"].Value && !string.IsNullOrEmpty(row.Cells["colDes"].Value.ToString().Trim())) //检查row是否有数据
                {
                    DataRow dr = dt.NewRow();
                    dr["colOper"] = row.Cells["colOper"].Value;
                    dr["colRela"] = row.Cells["colRela"].Value;
                    dr["colDes"] = row.Cells["colDes"].Value;
                    dr["colName"] = row.Cells["colName"].Value;
                    dr["tableName"] = row.Cells["tableName"].Value;
                    dr["colType"] = row.Cells["colType"].Value;
                    dr["colQuerySql"] = row.Cells["colQuerySql"].Value;
                    dr["colValue"] = row.Cells["colValue"].Value;
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }
        private string getOperValue(string colOper, out string strLeftRightFlag)
        {
            strLeftRightFlag = "";
            string colValue = string.Empty;
            string sOper = colOper;
            // Maps each of the ten operator labels offered by colOper to SQL text with spaces
            // around it; any other label, including an empty one, falls back to " = " with no
            // wildcard flag.
            switch (sOper)
            {
                case "等于":
                    colValue = " = ";
                    break;
                case "不等于":
                    colValue = " <> ";
                    break;
                case "大于":
                    colValue = " > ";
                    break;
                case "大于等于":
                    colValue = " >= ";
                    break;
                case "小于":
                    colValue = " < ";
                    break;
                case "小于等于":
                    colValue = " <= ";
                    break;
                case "含有":
                    colValue = " like ";
                    strLeftRightFlag = "F";
                    break;
                case "左含有":
                    colValue = " like ";
                    strLeftRightFlag = "L";
                    break;
                case "右含有":
                    colValue = " like ";
                    strLeftRightFlag = "R";
                    break;
                case "不含有":
                    colValue = " not like ";
                    strLeftRightFlag = "F";
                    break;
                default:
                    colValue = " = ";
                    break;
            }
            return colValue;
        }
        #endregion
        #region 条件值获取法
        private void btnColQuery_Click(object sender, EventArgs e)
        {
            DataGridViewCell cell = this.dgvCondition.CurrentCell;
            if (null != cell)
            {
                // The lookup text comes from the current row's colQuerySql cell; only a null value
                // stops here, and any other value, trimmed, goes to FrmChooseCode.
                var swhereObj = this.dgvCondition.Rows[cell.RowIndex].Cells["colQuerySql"].Value;
                string swhere = string.Empty;
                if (swhereObj != null)
                {
                    swhere = swhereObj.ToString().Trim();
                }
                else
                {
                    return;
                }
                FrmChooseCode frm = new FrmChooseCode(swhere);
                frm.ShowDialog();
                if (!string.IsNullOrEmpty(frm.StrValue))
                {
                    // The choice goes into whichever cell was current when the button was clicked,
                    // and an empty choice leaves that cell unchanged.
                    cell.Value = frm.StrValue.Trim();
                }
                frm.Dispose();
            }
        }
        private void dgvColList_Enter(object sender, EventArgs e)
        {
            // Moving focus back to the column list hides both value helpers.
            this.btnColQuery.Visible = false;
            this.dTimePicker.Visible = false;
        }

        #endregion
        private void dgvCondition_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }

        }
    }
}
