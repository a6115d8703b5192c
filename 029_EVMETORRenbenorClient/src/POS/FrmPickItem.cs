/*
 * The form loads the stored-order detail rows for every flow number found in the rows passed to
 * it, lets the user tick rows and set a take quantity, and returns the ticked rows. The
 * constructor builds the grid columns and a quoted, comma-separated flow-number list. Load passes
 * that list to SaleJcBll, binds the result and keeps an unedited copy in _sourceDt. The edit and
 * click handlers check take quantities against that copy and fill quantity and amount cells by
 * column position. OK fills RetDt only when at least one row is ticked and every ticked row has a
 * positive take quantity.
 */
using ColumnType = EVMETOR.ExControls.ColumnControl;
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Client.POS.FrmBase;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// 行选择框
    /// </summary>
    public partial class FrmPickItem : EVMETOR.FOOD.Base.FrmChild
    {
        /// <summary>
        /// 返回选择的取货明细
        /// </summary>
        private DataTable _retDt;
        /// <summary>
        /// 需要维护的明细表
        /// </summary>
        private DataTable _sourceDt;

        private string _flowNo;

        /// <summary>
        /// Null until btnOK_Click passes its checks; it then holds the schema of _sourceDt and the
        /// grid's current values for each ticked row.
        /// </summary>
        public DataTable RetDt
        {
            get { return _retDt; }
        }

        /// <summary>
        /// Quoted list used as the filter for GetDepItmesData; rows with flow numbers A, A, B give
        /// 'A','B'.
        /// </summary>
        public string flowNo
        {
            get { return _flowNo; }
            set { _flowNo = value; }
        }

        public FrmPickItem(DataTable Items)
        {
            InitializeComponent();
            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();
            flowNo = "";
            // Testing the quoted form keeps each flow number once, and the quotes stop 'A1' from
            // matching inside 'A12'; an empty Items table leaves flowNo empty.
            foreach (DataRow row in Items.Rows)
            {
                string da = row["flow_no"].ToString().Trim();
                if (!flowNo.Contains("'" + da + "'"))
                    flowNo += "'" + da + "',"; ;
            }
            // Removes the trailing comma that the loop leaves after the last entry.
            flowNo = flowNo.TrimEnd(',');

            this.dgvItem.MultiSelect = true;
            this.dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        private void FrmPickItem_Load(object sender, EventArgs e)
        {
            SetItems(flowNo);
        }


        /// <summary>
        /// 生成选择窗体显示用的字段
        /// </summary>
        /// <returns></returns>
        private List<DataColumnParm> GetSelectItemColums()
        {
            List<DataColumnParm> ListCol = new List<DataColumnParm>();
            // The handlers find cells by offsets from this order, so reordering the list changes
            // which cells they write.
            ListCol.Add(new DataColumnParm("select_flag", "选择", 40, ColumnType.CheckBox, (DataTable)null));
            ListCol.Add(new DataColumnParm("flow_no", "小票单号", 120));
            ListCol.Add(new DataColumnParm("item_no", "货号", 100));
            ListCol.Add(new DataColumnParm("item_name", "品名", 120));
            ListCol.Add(new DataColumnParm("sale_price", "售价", 60, AlignmentMethod.Righe, GlobalFormatType.Price, PriceGrantType.Number));
            ListCol.Add(new DataColumnParm("sale_qnty", "剩余数量", 80, AlignmentMethod.Righe, GlobalFormatType.Qnty, true));
            ListCol.Add(new DataColumnParm("take_qnty", "取货数量", 80, AlignmentMethod.Righe, GlobalFormatType.Qnty, false));
            ListCol.Add(new DataColumnParm("oper_date", "寄存时间", 80));
            ListCol.Add(new DataColumnParm("sale_money", "小计金额", 80, AlignmentMethod.Righe, GlobalFormatType.Money));
            // Indices 4, 5, 6 and 8 are sale_price, sale_qnty, take_qnty and sale_money, all shown
            // with three decimals.
            ListCol[4].GlobalFormatString = "N3";
            ListCol[5].GlobalFormatString = "N3";
            ListCol[6].GlobalFormatString = "N3";
            ListCol[8].GlobalFormatString = "N3";
            return ListCol;
        }



        /// <summary>
        /// 设置明细列表
        /// </summary>
        private void SetItems(string flowNo)
        {
            DataTable itemsDt = new Client.POS.Bll.Base.SaleJcBll().GetDepItmesData(Global.GSale.StoreNo,flowNo);//寄存明细表。
            dgvItem.DataSource = itemsDt;
            // The grid edits itemsDt directly, so this copy keeps the unedited sale_qnty and
            // sale_price for validation.
            _sourceDt = itemsDt.Copy();
        }

        private void dgvItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (dgvItem.Columns[e.ColumnIndex].Name == "take_qnty")//取货数量必须大于0，且不能大于剩余数量。
            {
                // A take quantity must be above zero and no more than the remaining quantity.
                decimal retQnty = SIString.TryDec(dgvItem[e.ColumnIndex, e.RowIndex].Value);
                if (retQnty <= 0)
                {
                    MsgBox.Show("数量必须大于等于0.00!");
                    // A rejected entry, zero included, is reset to the full remaining quantity.
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = SIString.TryDec(_sourceDt.Rows[e.RowIndex]["sale_qnty"]);
                    return;
                }

                // Reads _sourceDt by the grid's row index, so this assumes the grid rows are still
                // in the source table's order.
                if (retQnty > SIString.TryDec(_sourceDt.Rows[e.RowIndex]["sale_qnty"]))
                {
                    MsgBox.Show("寄存数量不能大于原单销售数量!");
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = SIString.TryDec(_sourceDt.Rows[e.RowIndex]["sale_qnty"]);
                    return;
                }
                // The amount goes in the cell two positions after take_qnty, which in the column
                // list is sale_money; for example 2 × 5.5 writes 11.
                dgvItem[e.ColumnIndex + 2, e.RowIndex].Value = retQnty * SIString.TryDec(_sourceDt.Rows[e.RowIndex]["sale_price"]);
            }

        }

        private void btnAllRet_Click(object sender, EventArgs e)
        {
            if (dgvItem.Rows.Count <= 0)
                return;
            foreach (DataGridViewRow row in dgvItem.Rows)
            {
                row.Cells["select_flag"].Value = "1";
                // Uses the fixed grid positions 6 and 7 rather than column names, so columns the
                // grid adds or reorders shift what is copied.
                dgvItem[7, row.Index].Value = dgvItem[6, row.Index].Value;
            }
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Clone copies only the columns, so the result starts with no rows.
            _retDt = _sourceDt.Clone();
            for (int i = 0; i < this.dgvItem.Rows.Count; i++)
            {
                DataGridViewRow dr = this.dgvItem.Rows[i];
                object selectFlag = this.dgvItem.Rows[i].Cells["select_flag"].Value;
                object takeQnty = this.dgvItem.Rows[i].Cells["take_qnty"].Value;
                if (SIString.TryStr(selectFlag).Trim() == "1")
                {
                    if (EVMETOR.Renbenor.Util.SIString.TryDec(takeQnty) <= 0)
                    {
                        MsgBox.Show("取货数量不能零！");
                        return;
                    }
                    // Copies from the bound table, so the edited take_qnty and amount are returned
                    // rather than the values in _sourceDt.
                    _retDt.Rows.Add((dgvItem.DataSource as DataTable).Rows[i].ItemArray);
                }
            }
            if (_retDt.Rows.Count == 0)
            {
                MsgBox.Show("请选择需要提取的商品！");
                return;
            }
            // Reached only after all checks pass; RetDt is already filled.
            base.btnOK_Click(sender, e);
        }

        private void dgvItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            if (dgvItem.Columns[e.ColumnIndex].Name == "select_flag")
            {
                // The flag is stored as the string "1" or "0", and a click flips it.
                if (SIString.TryStr(dgvItem[e.ColumnIndex, e.RowIndex].Value) == "1")
                {
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = "0";
                }
                else
                {
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = "1";
                }
            }
            if (e.ColumnIndex == this.dgvItem.Columns["select_flag"].Index)
            {
                DataGridViewCheckBoxCell checkCell =
               (DataGridViewCheckBoxCell)this.dgvItem.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // EditedFormattedValue gives the check box's pending state rather than its
                // committed Value.
                bool checked_Renamed = Convert.ToBoolean(checkCell.EditedFormattedValue);

                // The offsets +5 and +6 from select_flag are sale_qnty and take_qnty in the column
                // list, so ticking a row fills the take quantity with the remaining quantity and
                // unticking it sets zero.
                if (checked_Renamed == true)
                    dgvItem[e.ColumnIndex + 6, e.RowIndex].Value = dgvItem[e.ColumnIndex + 5, e.RowIndex].Value;
                else
                    dgvItem[e.ColumnIndex + 6, e.RowIndex].Value = 0;
            }
        }
    }
}
