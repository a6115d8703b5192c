/*
 * Lets the user build a one-line formula that sets one column of a host grid from another column
 * and a typed number, then writes the result into the host grid's rows. The constructor filters
 * the host grid's column definitions into two tables, Load binds them and the operator list, and
 * the user moves one source column into the expression grid and fills in operator and value. Apply
 * validates that row, computes per host row over the chosen range and raises EditExprApplyBack.
 * The Apply button's Enabled state records whether there are unapplied edits, and OK relies on it
 * to avoid applying twice.
 */
using System;
using DataGridViewEx = EVMETOR.ExControls.DataGridViewEx;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Client.FormBase;

namespace EVMETOR.FOOD.Client.FormCommon
{
    /// <summary>
    /// 明细公式调整界面。
    /// 【特别注意】
    /// 使用此界面要求：
    ///         对要修改的列的PriceGrant设置值。若PriceGrant=0，则可以参与运算。
    /// </summary>
    public partial class FrmEditExpression : FrmPopup
    {
        #region 属性成员

        /// <summary>
        /// Raised at the end of a successful Apply with the name of the edited column, so the owner
        /// can react to the rewritten values.
        /// </summary>
        public delegate void EditExprApplyBackHandler(string editColName);
        public event EditExprApplyBackHandler EditExprApplyBack;

        #endregion

        #region 构造方法
        public FrmEditExpression()
        {
            InitializeComponent();

            // Both tables share the columns colName and colHeaderText, which the combo's
            // ValueMember/DisplayMember and dgvSelCol's DataPropertyName settings bind to.
            this._dtEditCol = new DataTable();
            _dtEditCol.Columns.Add("colName");
            _dtEditCol.Columns.Add("colHeaderText");
            this._dtCanUseCol = new DataTable();
            _dtCanUseCol.Columns.Add("colName");
            _dtCanUseCol.Columns.Add("colHeaderText");
        }

        /// <summary>
        /// Nothing is loaded unless all three arguments are non-null; otherwise the form opens with
        /// empty tables and _dgvMain stays null.
        /// </summary>
        public FrmEditExpression(DataGridViewEx dgvM, List<string> EditCol, List<string> CanUseCol)
            : this()
        {
            if (dgvM != null && EditCol != null && CanUseCol != null)
            {
                this._dgvMain = dgvM;

                foreach (DataColumnParm dcp in this._dgvMain.ListColumn)
                {
                    // A host column is offered only if it is visible, is named in the matching
                    // list and has PriceGrant equal to PriceGrantType.不授权; one column can land in
                    // both tables.
                    if (dcp.IsVisiable && EditCol.Contains(dcp.ColumnName) && dcp.PriceGrant == PriceGrantType.不授权)
                    {
                        this._dtEditCol.Rows.Add(dcp.ColumnName,dcp.HeadText);
                    }
                    if (dcp.IsVisiable && CanUseCol.Contains(dcp.ColumnName) && dcp.PriceGrant == PriceGrantType.不授权)
                    {
                        this._dtCanUseCol.Rows.Add(dcp.ColumnName,dcp.HeadText);
                    }
                }
            }
        }
        #endregion

        #region 数据属性
        private DataTable _dtEditCol;//要修改的列
        private DataTable _dtCanUseCol;//用来参与计算的列
        private DataGridViewEx _dgvMain;
        #endregion

        #region 界面事件
        /// <summary>
        /// Binds the filtered tables and the operator list, and routes the numeric keypad's ESC and
        /// Enter panels to Cancel and OK.
        /// </summary>
        private void FrmEditExpression_Load(object sender, EventArgs e)
        {
            // Keeps dgvSelCol to its two designer columns, filled through their DataPropertyName
            // bindings.
            this.dgvSelCol.AutoGenerateColumns = false;
            // Clicking a cell in the expression grid starts editing at once, so the value box and
            // operator combo open without a second click.
            this.dgvExpr.EditMode = DataGridViewEditMode.EditOnEnter;

            if (_dtEditCol != null && _dtCanUseCol.Rows.Count > 0)
            {
                this.cbeEditCol.DataSource = _dtEditCol;
                this.cbeEditCol.ValueMember = "colName";
                this.cbeEditCol.DisplayMember = "colHeaderText";
            }

            if (_dtCanUseCol != null && _dtCanUseCol.Rows.Count > 0)
            {
                this.dgvSelCol.DataSource = this._dtCanUseCol;
            }

            // Operator table: key is the symbol stored in the cell and checked by CalcRowResult,
            // name is the text shown in the drop-down.
            DataTable dt = new DataTable();
            dt.Columns.Add("key");
            dt.Columns.Add("name");

            dt.Rows.Add("+", "加");
            dt.Rows.Add("-", "减");
            dt.Rows.Add("*", "乘");
            dt.Rows.Add("/", "除以");
            dt.Rows.Add("=", "等于");

            DataGridViewComboBoxColumn colOper1 = this.dgvExpr.Columns["colbOper1"] as DataGridViewComboBoxColumn;
            colOper1.DataSource = dt;
            colOper1.ValueMember = "key";
            colOper1.DisplayMember = "name";

            // Enter on the keypad behaves like OK, so it applies pending edits before closing.
            numKeyBoard1.panelESC.Click += new EventHandler(btnCancel_Click);
            numKeyBoard1.panelEnter.Click += new EventHandler(btnOK_Click);
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Double-clicking a usable column copies it into the expression grid; header clicks give
        /// RowIndex -1 and are ignored.
        /// </summary>
        private void dgvSelCol_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.dgvSelCol.Rows.Count > 0 && e.RowIndex > -1)
            {
                AddRowToRight(this.dgvSelCol.Rows[e.RowIndex]);
            }
        }
        /// <summary>
        /// Cells are passed in the designer's column order: header text, operator (defaulting to
        /// "*"), empty value, hidden source column name, empty hidden result.
        /// </summary>
        private void AddRowToRight(DataGridViewRow dgvr)
        {
            // Only one formula row is allowed; a second attempt shows a message and leaves the
            // grid unchanged.
            if (this.dgvExpr.Rows.Count == 0)
            {
                this.dgvExpr.Rows.Add(dgvr.Cells["colaHeaderText"].Value.ToString(),"*","", dgvr.Cells["colaName"].Value.ToString(),"");
            }
            else if(this.dgvExpr.Rows.Count >= 1)
            {
                EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("只支持一行公式计算！"));
            }
            
        }
        /// <summary>
        /// Double-clicking an expression row removes it, the mouse counterpart of btnLeft.
        /// </summary>
        private void dgvExpr_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.dgvExpr.Rows.Count > 0 && e.RowIndex > -1)
            {
                this.dgvExpr.Rows.RemoveAt(e.RowIndex);
            }
        }
        private void btnRight_Click(object sender, EventArgs e)
        {
            if (this.dgvSelCol.Rows.Count > 0 && this.dgvSelCol.CurrentRow.Index > -1)
            {
                AddRowToRight(this.dgvSelCol.Rows[this.dgvSelCol.CurrentRow.Index]);
            }
        }
        private void btnLeft_Click(object sender, EventArgs e)
        {
            if (this.dgvExpr.Rows.Count > 0 && this.dgvExpr.CurrentRow.Index > -1)
            {
                this.dgvExpr.Rows.RemoveAt(this.dgvExpr.CurrentRow.Index);
            }
        }
        /// <summary>
        /// Closes with OK after making sure the current formula has been applied.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no formula row, OK does nothing and the dialog stays open.
            if (this.dgvExpr.Rows.Count == 0)
            {
                return;
            }
            // A disabled Apply button means the last Apply succeeded and nothing has changed
            // since, so the form closes without recomputing.
            if (!this.btnApply.Enabled)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            if (Apply())
            {
                this.DialogResult = DialogResult.OK;
            }
        }
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (Apply())
            {
                // Disabling marks the formula as applied; cell clicks, edit-column changes and
                // value typing enable it again.
                this.btnApply.Enabled = false;
            }
        }
        /// <summary>
        /// Validates the formula row, writes the computed value into the selected edit column for
        /// every host row in the chosen range, and returns false on any validation failure.
        /// </summary>
        private bool Apply()
        {
            // Commits a value still being typed in the grid so the checks below see it.
            this.dgvExpr.EndEdit();

            if (this.dgvExpr.Rows.Count == 0)
            {
                EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("没有任何公式行！"));
                return false;
            }

            // This checks that the combo has items at all, not which one is selected.
            if (this.cbeEditCol.Items.Count <= 0)
            {
                EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("没有选择要修改的列！"));
                return false;
            }

            decimal tempD;
            string tempO;
            foreach (DataGridViewRow dgvr in this.dgvExpr.Rows)
            {
                if (dgvr.Cells["colbValue"].Value == null || dgvr.Cells["colbValue"].Value == DBNull.Value)
                {
                    EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("第[{0}]行的值不完整！", dgvr.Index + 1));
                    return false;
                }
                // Whitespace-only values count as empty.
                if (string.IsNullOrEmpty(dgvr.Cells["colbValue"].Value.ToString().Trim()))
                {
                    EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("第[{0}]行的值不完整！", dgvr.Index + 1));
                    return false;
                }
                tempD = 0;
                // Example: "3" parses to 3, "abc" fails and stops Apply with a message.
                if (!decimal.TryParse(dgvr.Cells["colbValue"].Value.ToString().Trim(), out tempD))
                {
                    EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("第[{0}]行的值非法，必须为数字！", dgvr.Index + 1));
                    return false;
                }
                tempO = dgvr.Cells["colbOper1"].Value.ToString();
                // A zero divisor is rejected here, so CalcRowResult's own zero check is not
                // reached from Apply.
                if (tempO == "/" && tempD == 0)
                {
                    EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("第[{0}]行的除数不能为零！", dgvr.Index + 1));
                    return false;
                }
            }


            // All three range branches compute the same way and differ only in which host rows
            // they visit.
            if (this.rbeRangeAll.Checked)
            {
                foreach (DataGridViewRow dgvr in this._dgvMain.Rows)
                {
                    // When the host grid has an item_no column, rows with a blank item_no are
                    // skipped and keep their values.
                    if (this._dgvMain.Columns.Contains("item_no"))
                    {
                        if (string.IsNullOrEmpty(Convert.ToString(dgvr.Cells["item_no"].Value).Trim()))
                        {
                            continue;
                        }
                    }

                    // Example: source 箱数 holds 12, operator "*", value 3, giving 36 for that row's
                    // edit column.
                    decimal result = 0;
                    foreach (DataGridViewRow dgvrExpr in this.dgvExpr.Rows)
                    {
                        string sourceColumn = dgvrExpr.Cells["colbName"].Value.ToString();
                        decimal columnValue = SIString.TryDec(dgvr.Cells[sourceColumn].Value);
                        decimal operand = SIString.TryDec(dgvrExpr.Cells["colbValue"].Value);
                        string oper = dgvrExpr.Cells["colbOper1"].Value.ToString();

                        decimal rowResult = CalcRowResult(columnValue, oper, operand);
                        dgvrExpr.Cells["colbResult"].Value = rowResult;
                        result = rowResult;
                        // Only the first expression row is evaluated; the hidden colbResult cell
                        // keeps the last computed value for inspection.
                        break;
                    }

                    // SelectedValue is the colName of the chosen edit column, so the result goes
                    // into the host cell of that name.
                    dgvr.Cells[this.cbeEditCol.SelectedValue.ToString()].Value = result;
                }
            }
            else if (this.rbeRangeSelRow.Checked)
            {
                foreach (DataGridViewRow dgvr in this._dgvMain.Rows)
                {
                    bool rowSelected = false;
                    // A host row counts as selected if any one of its cells is selected, so a
                    // single selected cell is enough.
                    foreach (DataGridViewCell dgvc in dgvr.Cells)
                    {
                        if (dgvc.Selected)
                        {
                            rowSelected = true;
                            break;
                        }
                    }

                    if (!rowSelected)
                    {
                        continue;
                    }

                    if (this._dgvMain.Columns.Contains("item_no"))
                    {
                        if (string.IsNullOrEmpty(Convert.ToString(dgvr.Cells["item_no"].Value).Trim()))
                        {
                            continue;
                        }
                    }

                    decimal result = 0;
                    foreach (DataGridViewRow dgvrExpr in this.dgvExpr.Rows)
                    {
                        string sourceColumn = dgvrExpr.Cells["colbName"].Value.ToString();
                        decimal columnValue = SIString.TryDec(dgvr.Cells[sourceColumn].Value);
                        decimal operand = SIString.TryDec(dgvrExpr.Cells["colbValue"].Value);
                        string oper = dgvrExpr.Cells["colbOper1"].Value.ToString();

                        decimal rowResult = CalcRowResult(columnValue, oper, operand);
                        dgvrExpr.Cells["colbResult"].Value = rowResult;
                        result = rowResult;
                        break;
                    }

                    dgvr.Cells[this.cbeEditCol.SelectedValue.ToString()].Value = result;
                }
            }
            else if (this.rbeRangeCurRow.Checked)
            {
                // Current-row mode touches only the host grid's CurrentRow.
                DataGridViewRow dgvr = this._dgvMain.CurrentRow;
                if (this._dgvMain.Columns.Contains("item_no"))
                {
                    if (string.IsNullOrEmpty(Convert.ToString(dgvr.Cells["item_no"].Value).Trim()))
                    {
                         // A blank item_no on the current row makes Apply fail without writing
                         // anything or raising the event, and without a message.
                         return false;
                    }
                }

                decimal result = 0;
                foreach (DataGridViewRow dgvrExpr in this.dgvExpr.Rows)
                {
                    string sourceColumn = dgvrExpr.Cells["colbName"].Value.ToString();
                    decimal columnValue = SIString.TryDec(dgvr.Cells[sourceColumn].Value);
                    decimal operand = SIString.TryDec(dgvrExpr.Cells["colbValue"].Value);
                    string oper = dgvrExpr.Cells["colbOper1"].Value.ToString();

                    decimal rowResult = CalcRowResult(columnValue, oper, operand);
                    dgvrExpr.Cells["colbResult"].Value = rowResult;
                    result = rowResult;
                    break;
                }

                dgvr.Cells[this.cbeEditCol.SelectedValue.ToString()].Value = result;
            }

            // Runs once per successful Apply, after all host rows in the range have been written.
            if (EditExprApplyBack != null)
            {
                EditExprApplyBack(this.cbeEditCol.SelectedValue.ToString());
            }


            return true;
        }
        /// <summary>
        /// Returns 0 for an unknown operator or a zero divisor; "=" ignores columnValue and returns the
        /// typed number. Example: 10 / 4 = 2.5.
        /// </summary>
        private decimal CalcRowResult(decimal columnValue, string oper, decimal operand)
        {
            decimal tempVal = 0;
            if (oper == "+")
            {
                tempVal = columnValue + operand;
            }
            else if (oper == "-")
            {
                tempVal = columnValue - operand;
            }
            else if (oper == "*")
            {
                tempVal = columnValue * operand;
            }
            else if (oper == "/")
            {
                if (operand != 0)
                {
                    tempVal = columnValue / operand;
                }
            }
            else if (oper == "=")
            {
                tempVal = operand;
            }
            return tempVal;
        }
        /// <summary>
        /// Any click on a data cell counts as an edit and re-enables Apply, even if nothing is
        /// changed.
        /// </summary>
        private void dgvExpr_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            this.btnApply.Enabled = true;
        }
        private void cbeEditCol_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnApply.Enabled = true;
        }

        

        /// <summary>
        /// Column index 2 is colbValue in the designer's column order, so only the value text box
        /// gets the TextChanged hook.
        /// </summary>
        private void dgvExpr_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox)
            {
                if (this.dgvExpr.CurrentCell.ColumnIndex == 2)
                {
                    TextBox tb = e.Control as TextBox;
                    // Typing in the value cell re-enables Apply so the next OK recomputes instead
                    // of just closing.
                    tb.TextChanged += new EventHandler(tb_TextChanged);
                }
                
            }
        }
        private void tb_TextChanged(object sender, EventArgs e)
        {
            this.btnApply.Enabled = true;
        }



        #endregion
    }
}
