/*
 * Applies a one-step formula to a column of a caller's grid: edit column = (source column,
 * operator, typed value). The second constructor picks the grid columns that may be edited or
 * read. Load binds those lists and a fixed operator list to the combo boxes. Apply validates the
 * input, computes a value for each row in the chosen range and writes it into the edit column. For
 * quantity columns it then replays the host's cell end-edit handler, and finally it recalculates
 * the grid summary. The Apply button's enabled state records whether any setting changed since the
 * last apply.
 */
using System;
using DlgCellEndEdit = EVMETOR.Renbenor.Client.FormBase.FrmSheet.DlgCellEndEdit;
using DataGridViewEx = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.FormCommon
{
	public partial class FrmEditExpression : EVMETOR.Renbenor.Client.FormBase.FrmPopup
	{
		public FrmEditExpression()
		{
            InitializeComponent();
            _dtEditCol = new DataTable();
            _dtEditCol.Columns.Add("colName");
            _dtEditCol.Columns.Add("colHeaderText");

            _dtCanUseCol = new DataTable();
            _dtCanUseCol.Columns.Add("colName");
            _dtCanUseCol.Columns.Add("colHeaderText");
		}

        /// <summary>
        /// A column goes into a list only if it is visible, named in the matching list and has
        /// PriceGrant NoShowNoGrant. A column can appear in both lists. If the grid or either list
        /// is null, both tables stay empty and _dgvMain stays null. InsCellEndEdit is stored in
        /// every case.
        /// </summary>
        public FrmEditExpression(DataGridViewEx dgvM, List<string> EditCol, List<string> CanUseCol, DlgCellEndEdit insCellEndEdit)
            : this()
        {
            this.InsCellEndEdit = insCellEndEdit;
            if (dgvM != null && EditCol != null && CanUseCol != null)
            {
                _dgvMain = dgvM;
                //填充dt
                foreach (DataColumnParm dcm in _dgvMain.ListColumn)
                {
                    if (dcm.IsVisiable && EditCol.Contains(dcm.ColumnName) && dcm.PriceGrant == PriceGrantType.NoShowNoGrant)
                        _dtEditCol.Rows.Add( new object[] { dcm.ColumnName, dcm.HeadText });
                    if (dcm.IsVisiable && CanUseCol.Contains(dcm.ColumnName) && dcm.PriceGrant == PriceGrantType.NoShowNoGrant)
                        _dtCanUseCol.Rows.Add( new object[] { dcm.ColumnName, dcm.HeadText });
                }
            }
        }

        private void FrmEditExpression_Load(object sender, EventArgs e)
        {
            if (this._dtEditCol != null && _dtCanUseCol.Rows.Count > 0)
            {
                // ValueMember is the grid column name, so SelectedValue can be used directly as a
                // cell key in Apply and CalcResultWithExpr. DisplayMember shows the header text
                // instead.
                this.cbeEditCol.DataSource = _dtEditCol;
                this.cbeEditCol.ValueMember = "colName";
                this.cbeEditCol.DisplayMember = "colHeaderText";
            }

            if (this._dtCanUseCol != null && _dtCanUseCol.Rows.Count > 0)
            {
                this.cbeSelCol.DataSource = _dtCanUseCol;
                this.cbeSelCol.ValueMember = "colName";
                this.cbeSelCol.DisplayMember = "colHeaderText";
            }

            // Each key is the operator symbol that CalcRowResult switches on. Each name is the
            // label the user sees.
            DataTable dt = new DataTable();
            dt.Columns.Add("key");
            dt.Columns.Add("name");

            dt.Rows.Add(new object[] { "+", "加" });
            dt.Rows.Add(new object[] { "-", "减" });
            dt.Rows.Add(new object[] { "*", "乘" });
            dt.Rows.Add(new object[] { "/", "除以" });
            dt.Rows.Add(new object[] { "=", "等于" });

            this.cbeOper.DataSource = dt;
            this.cbeOper.ValueMember = "key";
            this.cbeOper.DisplayMember = "name";

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// A disabled Apply button means nothing has changed since the last successful apply, so OK
        /// closes without writing the values a second time. Otherwise the dialog closes only when
        /// Apply returns true, which keeps it open after a validation message.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.btnApply.Enabled == false)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            if (this.Apply())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Apply is disabled even when Apply returns false. After that, OK closes without
            // retrying until some input changes again.
            this.Apply();
            this.btnApply.Enabled = false;
        }

        #region 方法

        /// <summary>
        /// The checks run in a fixed order, and the first failure shows a message and stops: a
        /// blank value, an empty edit-column list, text that does not parse as a decimal, then
        /// division by zero. The operator check assumes the operator combo was bound in Load.
        /// </summary>
        private bool ValiData()
        {
            if (this.txtInput.Text.Trim() == "")
            {
                MsgBox.Show(string.Format("请输入值！"));
                return false;
            }

            if (this.cbeEditCol.Items.Count <= 0)
            {
                MsgBox.Show(string.Format("没有选择要修改的列！"));
                return false;
            }

            decimal cmpD = 0;
            if (!decimal.TryParse(this.txtInput.Text.Trim(), out cmpD))
            {
                MsgBox.Show(string.Format("值非法，必须为数字！"));
                return false;
            }

            string sOper = this.cbeOper.SelectedValue.ToString();
            if (sOper == "/" && cmpD == 0)
            {
                MsgBox.Show(string.Format("除数不能为零！"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// true:已修改；false:不需要修改
        /// </summary>
        /// <returns></returns>
        private bool Apply()
        {
            // Each range writes the computed value into the selected edit column and then runs
            // CalcRealQtyLargeQty on that row. For example, with source column 4, operator "*" and
            // input 3, the value 12 is written.
            if (!this.ValiData()) return false;

            if (this.rbeRangeAll.Checked)
            {
                // When the grid has an item_no column, rows whose item_no is blank are left
                // unchanged.
                foreach (DataGridViewRow dgvr in this._dgvMain.Rows)
                {
                    // Blank-item rows are skipped so placeholder rows stay empty; a null item_no
                    // cell value counts as blank.
                    if (_dgvMain.Columns.Contains("item_no") && string.IsNullOrEmpty(Convert.ToString(dgvr.Cells["item_no"].Value).Trim()))
                        continue;
                    decimal dValue = 0;
                    dValue = this.CalcResultWithExpr(dgvr);

                    dgvr.Cells[this.cbeEditCol.SelectedValue.ToString()].Value = dValue;
                    
                    //计算数量与大数量
                    this.CalcRealQtyLargeQty(this.cbeEditCol.SelectedValue.ToString(), dgvr);
                }
            }
            else if (this.rbeRangeSelRow.Checked)
            {
                // A row counts as selected when any one of its cells is selected, so selecting a
                // single cell is enough to include the whole row.
                foreach (DataGridViewRow dgvr in this._dgvMain.Rows)
                {
                    bool bExist = false;
                    foreach (DataGridViewCell dgvc in dgvr.Cells)
                    {
                        if (dgvc.Selected)
                        {
                            bExist = true;
                            break;
                        }
                    }

                    if (bExist)
                    {
                        if (_dgvMain.Columns.Contains("item_no") && string.IsNullOrEmpty(Convert.ToString(dgvr.Cells["item_no"].Value).Trim()))
                            continue;
                        decimal dValue = 0;
                        dValue = this.CalcResultWithExpr(dgvr);

                        dgvr.Cells[this.cbeEditCol.SelectedValue.ToString()].Value = dValue;

                        //计算数量与大数量
                        this.CalcRealQtyLargeQty(this.cbeEditCol.SelectedValue.ToString(), dgvr);
                    }
                }
            }
            else if (this.rbeRangeCurRow.Checked)
            {
                // Works on the grid's current row only; with no current row or a blank item nothing
                // changes and Apply reports false without refreshing the summary.
                DataGridViewRow dgvr2 = this._dgvMain.CurrentRow;
                //商品为空不计算
                if (dgvr2 == null || (_dgvMain.Columns.Contains("item_no") && string.IsNullOrEmpty(Convert.ToString(dgvr2.Cells["item_no"].Value).Trim())))
                    return false;
                decimal dValue = 0;
                dValue = this.CalcResultWithExpr(dgvr2);

                dgvr2.Cells[this.cbeEditCol.SelectedValue.ToString()].Value = dValue;
                //计算数量与大数量
                this.CalcRealQtyLargeQty(this.cbeEditCol.SelectedValue.ToString(), dgvr2);
            }

            // The summary is recalculated once after all rows are written, not once per row.
            this._dgvMain.RecalculateSummary();
            this._dgvMain.Refresh();
            return true;
        }

        /// <summary>
        /// 计算公式的值
        /// </summary>
        private decimal CalcResultWithExpr(DataGridViewRow dgvr)
        {
            // The value comes from the source-column cell of this row, combined with the typed
            // value using the chosen operator.
            decimal result = 0;
            string curCol = this.cbeSelCol.SelectedValue.ToString();
            decimal curColValue = SIString.TryDec(dgvr.Cells[curCol].Value);
            decimal inputValue = SIString.TryDec(this.txtInput.Text.Trim());
            string expr = this.cbeOper.SelectedValue.ToString();
            result = this.CalcRowResult(curColValue, expr, inputValue);

            return result;
        }

        /// <summary>
        /// 计算编辑列的值
        /// </summary>
        /// <param name="curColValue"></param>
        /// <param name="oper"></param>
        /// <param name="inputValue"></param>
        /// <returns></returns>
        private decimal CalcRowResult(decimal curColValue, string oper, decimal inputValue)
        {
            // If the operator is not recognised, or the divisor is zero, the result is 0. With "="
            // the current value is ignored and the result is the typed value; for example, 7 "=" 3
            // gives 3.
            decimal result = 0;
            if (oper == "+")       //加法
                result = curColValue + inputValue;
            else if (oper == "-")       //减法
                result = curColValue - inputValue;
            else if (oper == "*")       //乘法
                result = curColValue * inputValue;
            else if (oper == "/")       //除法
            {
                if (inputValue != 0)
                    result = curColValue / inputValue;
            }
            else if (oper == "=")       //赋值
                result = inputValue;

            return result;
        }

        /// <summary>
        /// 计算数量与大数量
        /// </summary>
        /// <param name="curRowName">当前列名</param>
        /// <param name="curDgvr">当前行</param>
        private void CalcRealQtyLargeQty(string curRowName, DataGridViewRow curDgvr)
        {
            // The column name is compared case-insensitively. Only real_qty and large_qty are
            // handled here. For those, the host's end-edit handler is called with this cell's
            // column and row indexes, as if the user had just finished editing the cell, so
            // dependent totals are recomputed. InsCellEndEdit must therefore be set before either
            // of these columns is edited.
            if (curRowName.ToLower() == "real_qty" || curRowName.ToLower() == "large_qty")   //计算sum_large_qty与sum_real_qty
            {
                DataGridViewCellEventArgs evArgs = new DataGridViewCellEventArgs(curDgvr.Cells[curRowName].ColumnIndex, curDgvr.Index);
                this.InsCellEndEdit(this._dgvMain, evArgs);
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// Any change to the value, a column choice, the operator or the range re-enables Apply.
        /// The next OK will then write the values again.
        /// </summary>
        private void txtInput_TextChanged(object sender, EventArgs e)
        {
            if (this.btnApply.Enabled == false)
                this.btnApply.Enabled = true;
        }

        private void cbeEditCol_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.btnApply.Enabled == false)
                this.btnApply.Enabled = true;
        }

        private void cbeSelCol_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.btnApply.Enabled == false)
                this.btnApply.Enabled = true;
        }

        private void cbeOper_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.btnApply.Enabled == false)
                this.btnApply.Enabled = true;
        }

        private void rbeRangeSelRow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.btnApply.Enabled == false)
                this.btnApply.Enabled = true;
        }

        private void rbeRangeCurRow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.btnApply.Enabled == false)
                this.btnApply.Enabled = true;
        }

        private void rbeRangeAll_CheckedChanged(object sender, EventArgs e)
        {
            if (this.btnApply.Enabled == false)
                this.btnApply.Enabled = true;
        }

        #endregion

        #region Private 字段
        /// <summary>
        /// Each row holds a grid column name (colName) and its header text (colHeaderText); this
        /// table feeds cbeEditCol.
        /// </summary>
        private DataTable _dtEditCol;//可编辑的列
        /// <summary>
        /// Same layout as _dtEditCol; this table feeds cbeSelCol, which chooses the source column
        /// for the formula.
        /// </summary>
        private DataTable _dtCanUseCol;//可选的列
        /// <summary>
        /// This is the grid that Apply reads and writes. It is set only by the second constructor
        /// when all its arguments are non-null.
        /// </summary>
        private DataGridViewEx _dgvMain = null;
        /// <summary>
        /// This is the host's cell end-edit handler, which CalcRealQtyLargeQty calls after a
        /// quantity column has been written.
        /// </summary>
        public DlgCellEndEdit InsCellEndEdit;
        #endregion
    }
}
