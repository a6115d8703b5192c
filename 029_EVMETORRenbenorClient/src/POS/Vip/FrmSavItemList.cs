/*
 * Shows stored-value consumption items in a read-only grid where the user ticks rows, and returns
 * the ticked rows as a new table through RetDt. A click on the select_flag cell flips its value
 * between "1" and "0". OK then copies every row flagged "1" out of the grid's source table. RetDt
 * stays null until OK is pressed with at least one row ticked.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.Client.POS.Vip
{
    public partial class FrmSavItemList : FrmChild
    {
        /// <summary>
        /// Same schema as the grid's source table, but it holds only the rows that were ticked.
        /// </summary>
        private DataTable _retDt = null;
        public DataTable RetDt
        {
            get { return _retDt; }
        }
        public FrmSavItemList(DataTable itemDt)
        {
            InitializeComponent();

            // The columns must be defined before DataSource is assigned. select_flag is a
            // check-box column holding "1" or "0".
            this.dgvItem.ListColumn = GetSelectItemColums();
            this.dgvItem.SetDataGridViewColumns();
            if (itemDt != null)
                this.dgvItem.DataSource = itemDt;

            // Grid row i is read against DtSource.Rows[i] when OK is pressed. Turning sorting off
            // keeps the displayed order equal to the table order.
            foreach (DataGridViewColumn col in this.dgvItem.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }
        private List<DataColumnParm> GetSelectItemColums()
        {
            List<DataColumnParm> ListColumn = new List<DataColumnParm>
            {
             new DataColumnParm("select_flag","选择",80,ColumnType.CheckBoxItem),
             new DataColumnParm("item_no","消费项目",145),
             new DataColumnParm("item_name","消费项目名称",200),
             new DataColumnParm("limit_qty","限定次数",80,AlignmentMethod.RightRight),
             new DataColumnParm("real_qty","已消费次数",80,AlignmentMethod.RightRight),
             new DataColumnParm("sale_price","消费价",80,AlignmentMethod.RightRight)
            };
            return ListColumn;
        }
        private void FrmSavItemList_Load(object sender, EventArgs e)
        {

        }
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Clone copies only the schema, so rows are added one at a time with ImportRow.
            this._retDt = this.dgvItem.DtSource.Clone();
            for (int i = 0; i < this.dgvItem.RowCount; i++)
            {
                object flag = this.dgvItem.Rows[i].Cells["select_flag"].Value;
                // Only the string "1" counts as ticked. Null, "0" or any other value leaves the
                // row out.
                if (SIString.TryStr(flag).Trim() == "1")
                {
                    this._retDt.ImportRow(this.dgvItem.DtSource.Rows[i]);
                }
            }
            //没有选择补充项目调用确认框
            if (this._retDt.Rows.Count == 0)
            {
                // With nothing ticked, Yes closes through the cancel path and No keeps the dialog
                // open for another choice.
                if (MsgBox.ShowYesNo("没有选择储值项目，是否退出？") == DialogResult.Yes)
                {
                    base.btnEsc_Click(sender, e);
                }
            }
            //选择补充项目
            else
            {
                base.btnOK_Click(sender, e);
            }
        }
        private void dgvItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header was clicked, so there is nothing to toggle.
            if (e.RowIndex < 0) return;
            if (this.dgvItem.Columns[e.ColumnIndex].Name == "select_flag")
            {
                // The tick is toggled by hand: "1" becomes "0", and anything else, including null,
                // becomes "1".
                if (SIString.TryStr(this.dgvItem[e.ColumnIndex, e.RowIndex].Value) == "1")
                    this.dgvItem[e.ColumnIndex, e.RowIndex].Value = "0";
                else
                    this.dgvItem[e.ColumnIndex, e.RowIndex].Value = "1";
            }
        }
   }
}
