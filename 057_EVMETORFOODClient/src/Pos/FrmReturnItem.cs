/*
 * Lets the user choose which lines of an original sale to return and how many of each. The
 * constructor adjusts rows that carry a second unit, binds them to the grid, and keeps a copy
 * whose quantities cap later edits. Clicking a checkbox toggles select_flag between "1" and "0".
 * OK collects the flagged rows from the bound table into RetDt and calls the base OK only if at
 * least one row is flagged. The all-return button flags every row and then runs the same OK path.
 * The grid, the bound table and the copy are linked only by row index, so all three must stay in
 * the same order.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 按单退货商品选择窗口
    /// </summary>
    public partial class FrmReturnItem : FrmChild
    {
        /// <summary>
        /// 源表数据
        /// </summary>
        private DataTable _sourceDt;

        /// <summary>
        /// 退货表数据
        /// </summary>
        private DataTable _retDt;

        /// <summary>
        /// 退货商品信息
        /// </summary>
        public DataTable RetDt
        {
            get { return this._retDt; }
        }

        /// <summary>
        /// 退货重载构造函数
        /// </summary>
        /// <param name="dt"></param>
        public FrmReturnItem(DataTable dt)
        {
            this.InitializeComponent();

            //商品列表集合
            this.dgvItem.ListColumn = GetSelectItemColums();
            this.dgvItem.SetDataGridViewColumns();

            foreach (DataRow item in dt.Rows)
            {
                // For a row with unit_no2, the name gets "/unit_no2" appended and the quantity is
                // shown in that unit, e.g. sale_qnty 24 with unit_spec 12 becomes 2.
                if (!string.IsNullOrEmpty(EVMETOR.Renbenor.Util.SIString.TryStr(item["unit_no2"])))
                {
                    item["item_name"] = EVMETOR.Renbenor.Util.SIString.TryStr(item["item_name"]) + "/" + EVMETOR.Renbenor.Util.SIString.TryStr(item["unit_no2"]);
                    item["sale_qnty"] = EVMETOR.Renbenor.Util.SIString.TryDec(item["sale_qnty"]) / EVMETOR.Renbenor.Util.SIString.TryDec(item["unit_spec"]);
                }
            }

            this.dgvItem.DtSource = dt;
            this.dgvItem.DataBind();

            this.dgvItem.MultiSelect = true;
            this.dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // The copy is taken after the conversion, so the cap checked in CellEndEdit is in the
            // displayed unit, and later grid edits do not change it.
            this._sourceDt = dt.Copy();

            //设置单元格的排序
            foreach (DataGridViewColumn item in this.dgvItem.Columns)
            {
                // With sorting turned off, grid row i keeps matching row i of the copy and of the
                // bound table, which the edit and OK handlers look up by position.
                item.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// 按单退货商品选择
        /// </summary>
        /// <returns></returns>
        public List<object> GetSelectItemColums()
        {
            return new List<object>()
            {
                new DataColumnParm("select_flag", "选择", 40, ColumnControl.CheckBox),
                new DataColumnParm("item_no", "货号", 120),
                new DataColumnParm("item_name", "品名", 160),
                new DataColumnParm("sale_price", "售价", 80,AlignmentMethod.RightCenter),
                new DataColumnParm("sale_qnty", "退货数量", 80,AlignmentMethod.RightCenter,false),
                new DataColumnParm("sale_money", "小计金额", 80, AlignmentMethod.RightCenter),
            };

        }

        /// <summary>
        /// 数量输入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            if (this.dgvItem.Columns[e.ColumnIndex].Name == "sale_qnty")
            {
                decimal d = EVMETOR.Renbenor.Util.SIString.TryDec(dgvItem[e.ColumnIndex, e.RowIndex].Value);
                // A quantity of zero or less is reset to 0.00.
                if (d <= 0)
                {
                    MsgBox.Show("数量必须大于等于0.00!");
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = ("0.00");
                    return;
                }

                // A quantity above the original is clamped to it, e.g. an original of 2 with an
                // entry of 5 becomes 2.
                if (d > EVMETOR.Renbenor.Util.SIString.TryDec(this._sourceDt.Rows[e.RowIndex]["sale_qnty"]))
                {
                    MsgBox.Show("退货数量不能大于原单销售数量!");
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = EVMETOR.Renbenor.Util.SIString.TryDec(this._sourceDt.Rows[e.RowIndex]["sale_qnty"]);
                }
            }
        }

        private void btnAllRet_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow item in this.dgvItem.Rows)
            {
                item.Cells["select_flag"].Value = "1";
            }

            this.btnOK_Click(null, null);
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Clone copies only the schema, so RetDt is rebuilt from nothing on every OK.
            this._retDt = this._sourceDt.Clone();

            for (int i = 0; i < this.dgvItem.Rows.Count; i++)
            {
                object value = this.dgvItem.Rows[i].Cells["select_flag"].Value;
                if (EVMETOR.Renbenor.Util.SIString.TryStr(value).Trim() == "1")
                {
                    // Rows come from the bound table rather than the copy, so edited return
                    // quantities are carried into RetDt.
                    this._retDt.ImportRow((this.dgvItem.DataSource as DataTable).Rows[i]);
                }
            }

            // When nothing is flagged, the dialog stays open and the base OK is not called.
            if (this._retDt.Rows.Count == 0)
            {
                MsgBox.Show("请选择需要退货商品！");
                return;
            }

            base.btnOK_Click(sender, e);
        }

        private void dgvItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (this.dgvItem.Columns[e.ColumnIndex].Name == "select_flag")
            {
                // Only "1" counts as checked, so any other value, including null, toggles to "1".
                if (EVMETOR.Renbenor.Util.SIString.TryStr(dgvItem[e.ColumnIndex, e.RowIndex].Value) == "1")
                {
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = "0";
                    return;
                }

                dgvItem[e.ColumnIndex, e.RowIndex].Value = "1";
                return;
            }
        }


    }
}
