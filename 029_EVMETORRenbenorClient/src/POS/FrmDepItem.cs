/*
 * Shows the caller's rows in a multi-select grid where the cashier ticks items, sets how much of
 * each to deposit and sees a subtotal, then returns the ticked rows. The grid is bound to the
 * passed table while _sourceDt keeps an unedited copy, which the edit check reads by row index for
 * each row's original sale_qnty and sale_price. Ticking a row or pressing select-all fills jc_qnty
 * with the full sale_qnty; editing jc_qnty validates it and recomputes sale_money. On OK the
 * ticked rows are copied into RetDt for the caller; failed checks return before the base OK
 * handler runs.
 */
using ColumnType = EVMETOR.ExControls.ColumnControl;
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// <c>FrmDepItem</c>的摘要描述。
    /// </summary>
    public partial class FrmDepItem : FrmChild
    {
        /// <summary>
        /// Indexed by grid row, this supplies the original sale_qnty cap and sale_price even after
        /// the grid has been edited.
        /// </summary>
        private DataTable _sourceDt;
        private DataTable _retDt;

        /// <summary>
        /// Null until OK passes its checks; then holds only the ticked rows, with the input table's
        /// columns.
        /// </summary>
        public DataTable RetDt { get { return _retDt;} }

        public FrmDepItem(DataTable dt)
        {
            InitializeComponent();
            dgvItem.ListColumn = GetSelectItemColums();
            global::EVMETOR.Renbenor.Client.POS.FrmBase.FrmPos.SetGridColumns(dgvItem, "FrmDepItem", 1);
            dgvItem.DataSource = dt;
            dgvItem.MultiSelect = true;
            dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Copy takes rows and schema, so later grid edits to dt do not reach _sourceDt.
            this._sourceDt = dt.Copy();

            foreach (DataGridViewColumn col in dgvItem.Columns)
            {
                // Disabling header sorting keeps grid row i aligned with row i of _sourceDt and of
                // the bound table, which CellEndEdit and btnOK_Click rely on.
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        private List<DataColumnParm> GetSelectItemColums()
        {
            var listParm = new List<DataColumnParm>();
            listParm.Add(new DataColumnParm("select_flag", "选择", 40, ColumnType.CheckBox));
            listParm.Add(new DataColumnParm("item_no", "货号", 120));
            listParm.Add(new DataColumnParm("item_name", "品名", 160));
            listParm.Add(new DataColumnParm("sale_price", "售价", 60, AlignmentMethod.DataGridViewRight, PriceGrantType.RetailPrice));
            listParm.Add(new DataColumnParm("sale_qnty", "可寄存数量", 80, AlignmentMethod.DataGridViewRight, GlobalFormatType.QntyEleven3, true));
            listParm.Add(new DataColumnParm("jc_qnty", "寄存数量", 80, AlignmentMethod.DataGridViewRight, GlobalFormatType.QntyEleven3, false));
            listParm.Add(new DataColumnParm("sale_money", "小计金额", 80, AlignmentMethod.DataGridViewRight, GlobalFormatType.Eleven2));
            // Indexes 3 to 6 are sale_price, sale_qnty, jc_qnty and sale_money, all shown with
            // three decimals.
            listParm[3].GlobalFormatString = "N3";
            listParm[4].GlobalFormatString = "N3";
            listParm[5].GlobalFormatString = "N3";
            listParm[6].GlobalFormatString = "N3";
            return listParm;
        }

        /// <summary>
        /// 数据表格中的选择框选择之后 全数量写入数量框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // Any stored value other than "1", including null, becomes "1".
            if (dgvItem.Columns[e.ColumnIndex].Name == "select_flag")
            {
                if (SIString.TryStr(dgvItem[e.ColumnIndex, e.RowIndex].Value) == "1")
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = "0";//在双击的时候已经改变了数值，所以要重新添加再改值
                else
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = "1";
            }
            // Offsets follow the order in GetSelectItemColums: +4 is sale_qnty and +5 is jc_qnty,
            // so a ticked box copies the full quantity and an unticked one sets zero.
            if (e.ColumnIndex == dgvItem.Columns["select_flag"].Index)//判断单击的单元格是否是“复选框”列单元格
            {
                DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)dgvItem.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (Convert.ToBoolean(chk.EditedFormattedValue) == true)
                {
                    dgvItem[e.ColumnIndex + 5, e.RowIndex].Value = dgvItem[e.ColumnIndex + 4, e.RowIndex].Value;
                }
                else
                {
                    dgvItem[e.ColumnIndex + 5, e.RowIndex].Value = 0;
                }
            }
        }

        /// <summary>
        /// 判断寄存数量是否超过了原单数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (dgvItem.Columns[e.ColumnIndex].Name == "jc_qnty")
            {
                decimal jcQnty = SIString.TryDec(dgvItem[e.ColumnIndex, e.RowIndex].Value);
                // Zero or negative input resets the cell to "0.00" and leaves sale_money as it
                // was.
                if (jcQnty <= 0)
                {
                    MsgBox.Show("寄存数量必须大于0.00!");
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = "0.00";
                    return;
                }
                // Above the original quantity the cell is clamped and sale_money recomputed; e.g.
                // sale_qnty 2, price 10 and 5 entered gives 2 and 20.
                if (jcQnty > SIString.TryDec(_sourceDt.Rows[e.RowIndex]["sale_qnty"]))
                {
                    MsgBox.Show("寄存数量不能大于原单销售数量!");
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = SIString.TryDec(_sourceDt.Rows[e.RowIndex]["sale_qnty"]);
                    dgvItem[e.ColumnIndex + 1, e.RowIndex].Value = SIString.TryDec(_sourceDt.Rows[e.RowIndex]["sale_qnty"]) * SIString.TryDec(_sourceDt.Rows[e.RowIndex]["sale_price"]);
                    return;
                }
                // sale_money sits right after jc_qnty; e.g. 3 at price 12.5 gives 37.5.
                dgvItem[e.ColumnIndex + 1, e.RowIndex].Value = jcQnty * SIString.TryDec(_sourceDt.Rows[e.RowIndex]["sale_price"]);
            }

        }

        /// <summary>
        /// 全选按钮按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllRet_Click(object sender, EventArgs e)
        {
            if (dgvItem.Rows.Count <= 0)
            {
                return;
            }
            foreach (DataGridViewRow row in dgvItem.Rows)
            {
                row.Cells["select_flag"].Value = "1";
                // Columns 5 and 6 are used as sale_qnty and jc_qnty, the pair the click handler
                // reaches by +4 and +5; sale_money is not recomputed here.
                dgvItem[6, row.Index].Value = dgvItem[5, row.Index].Value;
            }
        }

        /// <summary>
        /// 完成按键按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Clone copies only the schema, so each press starts from an empty result.
            this._retDt = _sourceDt.Clone();
            for (int i = 0; i < dgvItem.Rows.Count; i++)
            {
                object objFlag = dgvItem.Rows[i].Cells["select_flag"].Value;
                object objQnty = dgvItem.Rows[i].Cells["jc_qnty"].Value;
                if (SIString.TryStr(objFlag).Trim() == "1")
                {
                    decimal num = SIString.TryDec(objQnty);
                    // A ticked row at zero or below returns at once, leaving rows added so far in
                    // _retDt.
                    if (num <= 0)
                    {
                        MsgBox.Show("寄存数量不能零！");
                        return;
                    }
                    // Rows come from the bound table because _sourceDt holds the values from
                    // before any edit.
                    _retDt.Rows.Add((dgvItem.DataSource as DataTable).Rows[i].ItemArray);
                }
            }
            if (this._retDt.Rows.Count == 0)
            {
                MsgBox.Show("请选择需要寄存的商品！");
                return;
            }
            base.btnOK_Click(sender, e);
        }

        private void dgvItem_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex == dgvItem.Columns["select_flag"].Index)//判断单击的单元格是否是“复选框”列单元格
            {
                DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)dgvItem.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (Convert.ToBoolean(chk.EditedFormattedValue) == true)
                {
                    dgvItem[e.ColumnIndex + 5, e.RowIndex].Value = dgvItem[e.ColumnIndex + 4, e.RowIndex].Value;
                }
                else
                {
                    dgvItem[e.ColumnIndex + 5, e.RowIndex].Value = 0;
                }
            }
        }


    }
}
