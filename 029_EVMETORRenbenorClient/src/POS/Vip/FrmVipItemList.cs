/*
 * Shows the caller's items in a grid with a checkbox column and, on OK, returns only the rows
 * whose check value is "1". The constructor binds the table and keeps a copy for its schema.
 * Clicks on the check column flip the value between "1" and "0". The OK handler copies checked
 * rows into a new table and keeps the dialog open when none are checked.
 */
using ColumnType = EVMETOR.ExControls.ColumnControl;
using System;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Vip
{
    /// <summary>
    /// 领取商品
    /// </summary>
    public partial class FrmVipItemList : EVMETOR.FOOD.Base.FrmChild
    {
        /// <summary>
        /// Used only for its column schema when the result table is built.
        /// </summary>
        private DataTable _sourceDt;

        private DataTable _retDt;

        /// <summary>
        /// Null until OK is pressed; afterwards it holds the rows checked at the last press.
        /// </summary>
        public DataTable RetDt
        {
            get { return this._retDt; ; }
        }

        public FrmVipItemList(DataTable dt)
        {
            InitializeComponent();

            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();
            dgvItem.DataSource = dt;
            dgvItem.MultiSelect = true;

            dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            _sourceDt = dt.Copy();

            // Sorting is disabled because btnOK_Click pairs grid row i with row i of the bound
            // table, and a sort would break that pairing.
            foreach (DataGridViewColumn col in dgvItem.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

        }

        private List<DataColumnParm> GetSelectItemColums()
        {
            List<DataColumnParm> listColumn = new List<DataColumnParm>()
            {
                new DataColumnParm("select_flag", "选择", 40, ColumnType.CheckBoxColumn),
                new DataColumnParm("flow_id", "序号", 60),
                new DataColumnParm("item_no", "货号", 120),
                new DataColumnParm("item_name", "品名", 160),
                new DataColumnParm("send_qty", "数量", 80),
            };

            return listColumn;
        }

        private void dgvItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            if (dgvItem.Columns[e.ColumnIndex].Name == "select_flag")
            {
                // Any value other than "1", including null, becomes "1", so an unset cell is
                // checked on its first click.
                if (SIString.TryStr(dgvItem[e.ColumnIndex, e.RowIndex].Value) == "1")
                {
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = "0";
                }
                else
                {
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = "1";
                }
            }
        }

        private void dgvItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void btnAllRet_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvItem.Rows)
            {
                row.Cells["select_flag"].Value = "1";
            }
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Clone copies only the columns, so the result starts empty with the source's schema.
            this._retDt = this._sourceDt.Clone();

            for (int i = 0; i < dgvItem.Rows.Count; i++)
            {
                DataGridViewRow row = this.dgvItem.Rows[i];

                Object v_selectFlag = this.dgvItem.Rows[i].Cells["select_flag"].Value;
                if (SIString.TryStr(v_selectFlag).Trim() == "1")
                {
                    _retDt.ImportRow(((DataTable)dgvItem.DataSource).Rows[i]);
                }
            }

            // With nothing checked, the message is shown and the base OK handling is skipped.
            if (_retDt.Rows.Count == 0)
            {
                MsgBox.Show("请选择需要领取的商品！");
                return;
            }
            base.btnOK_Click(sender, e);
        }

    }

}
