/*
 * Lists records to be stopped for one customer and date range, lets the user tick rows and set
 * each row's stop date or stop day count, then sends the whole grid table to the business layer to
 * stop them. QueryData fills dgvMaster from StopSendQuery; tlMain_Confirm hands the same table to
 * StopSendConfirm and re-runs the query. One hidden date picker floats over the current stop_date
 * cell, and its TextChanged handler and dgvMaster_CellEndEdit keep stop_date and stop_day in step,
 * each deriving one from the other.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSH_StopSend : FrmSheetList
    {
        /// <summary>
        /// One business-layer instance serves both the query and the stop action.
        /// </summary>
        private SHDSheetMasterBll _shdMasterBll = new SHDSheetMasterBll();

        /// <summary>
        /// A single picker is reused for every stop_date cell and is shown only while such a cell
        /// is current.
        /// </summary>
        DateTimePicker dTimePicker = new DateTimePicker();
        public FrmSH_StopSend()
        {
            InitializeComponent();

            this.Text = "终止上户";
            this.dTimePicker.Visible = false;
            // The yyyy-MM-dd format makes the picker's Text the same string written back into the
            // cell.
            this.dTimePicker.Format = DateTimePickerFormat.Custom;
            this.dTimePicker.CustomFormat = "yyyy-MM-dd";
            this.dTimePicker.TextChanged += new EventHandler(dTimePicker_TextChanged);

            // As a child of the grid, the picker is positioned with the grid-relative rectangle of
            // the current cell.
            dgvMaster.Controls.Add(dTimePicker);

            this.dgvMaster.CurrentCellChanged += new EventHandler(dgvMaster_CurrentCellChanged);
            this.dgvMaster.Scroll += new ScrollEventHandler(dgvMaster_Scroll);
            this.dgvMaster.CellEndEdit += new DataGridViewCellEventHandler(dgvMaster_CellEndEdit);
        }

        private void dgvMaster_Scroll(object sender, ScrollEventArgs e)
        {
            // A scrolled grid no longer lines up with the picker, so it is hidden until the
            // current cell changes again.
            this.dTimePicker.Visible = false;
        }

        void dgvMaster_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dgvMaster.Rows.Count == 0) { dTimePicker.Visible = false; return; }
            DataGridViewCell currCell = dgvMaster.CurrentCell;

            if (currCell != null && currCell.OwningColumn.Name == "stop_date")
            {
                // Passing true returns only the visible part of the cell, so the picker never
                // spills past the grid's edge.
                Rectangle rect = dgvMaster.GetCellDisplayRectangle(currCell.ColumnIndex, currCell.RowIndex, true);
                dTimePicker.Visible = true;
                dTimePicker.Top = rect.Top;
                dTimePicker.Left = rect.Left;
                dTimePicker.Height = rect.Height;
                dTimePicker.Width = rect.Width;
                // Setting Text raises TextChanged, so landing on a stop_date cell can already push
                // its value forward by the two-day rule.
                dTimePicker.Text = dgvMaster.Rows[currCell.RowIndex].Cells[currCell.ColumnIndex].Value.ToString();
            }
            else
            {
                dTimePicker.Visible = false;
            }
        }

        void dTimePicker_TextChanged(object sender, EventArgs e)
        {
            // The picker text goes into the grid cell first; the rule below then works on the row
            // view behind it.
            dgvMaster.CurrentCell.Value = dTimePicker.Text;

            if (dgvMaster.CurrentCell.RowIndex < 0) return;
            DataGridViewColumn col = dgvMaster.Columns[dgvMaster.CurrentCell.ColumnIndex];

            // The grid row index is used as an index into the table's DefaultView to reach the
            // underlying row.
            DataRowView dr = ((DataTable)dgvMaster.DataSource).DefaultView[dgvMaster.CurrentCell.RowIndex];

            if (col.Name == "stop_date")
            {
                //停发日期不能小于两天
                DateTime otherDay = System.DateTime.Now.AddDays(2);
                // Example: at 15:00 on the 10th, otherDay is the 12th, so a date of the 11th is
                // raised to the 12th.
                if (SIString.TryDateTime(dr["stop_date"]).Value.Date < otherDay.Date)
                {
                    dr["stop_date"] = otherDay.ToString("yyyy-MM-dd");
                }
                // TimeSpan.Days drops the fraction: the 12th at 00:00 minus the 10th at 15:00 is 1
                // day 9 hours, so stop_day becomes 1.
                TimeSpan ts = SIString.TryDateTime(dr["stop_date"]).Value.Subtract(System.DateTime.Now);
                dr["stop_day"] = ts.Days;
            }
        }

        private void FrmGiftManage_Load(object sender, EventArgs e)
        {

        }

        protected override void InitSheetComponent()
        {
            // Cell selection and a writable grid let the user tick chk and type into stop_day.
            dgvMaster.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvMaster.ReadOnly = false;
            // The begin date defaults to one month back; the end date keeps the picker's default
            // of today.
            this.dtpBegin.Value = System.DateTime.Now.AddMonths(-1);
        }

        protected override void LoadToolBar()
        {
            ToolStripItem tlsTemp;
            tlsTemp = this.tlMain.Items.Add("全选(&A)", Properties.Resources.sheet_detail_select, tlMain_SelectAll);
            tlsTemp.Name = "tliConfirm";
            tlsTemp = this.tlMain.Items.Add("反选(&D)", Properties.Resources.sheet_detail_select2, tlMain_UnSelectAll);
            tlsTemp.Name = "tliConfirm";
            tlsTemp = this.tlMain.Items.Add("终止(&C)", Properties.Resources.sheet_detail_item, tlMain_Confirm);
            // All three buttons share one name, so the rights checks below act on the stop button
            // item directly rather than looking it up by that name.
            tlsTemp.Name = "tliConfirm";

            // Missing either the open or the edit right disables the stop button; the two select
            // buttons stay enabled.
            if (!MenuModel.GrantOpen)
                tlsTemp.Enabled = false;

            if (!MenuModel.GrantEdit)
                tlsTemp.Enabled = false;
        }

        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            // The chk column holds "1" or "0" and is what tlMain_Confirm scans for a ticked row.
            return new List<DataColumnParm> 
            {
                    new DataColumnParm("chk", "选择", 60,ColumnType.CheckBox, null),
                    new DataColumnParm("supcust_no", "客户编码", 80), 
                    new DataColumnParm("sup_name", "客户名称", 80),
                    new DataColumnParm("sheet_no", "上户订单号", 120),
                    new DataColumnParm("sheet_amt", "单据金额", 80,AlignmentMethod.Right,
                        true,GlobalFormatType.Price,PriceGrantType.Cost,true,true),
                    new DataColumnParm("branch_no", "分店仓库", 80),
                    new DataColumnParm("order_status", "单据状态", 80,ColumnType.Combox, GPubClass.GetComboTableData("about_sh", "order_status"),true),
                    new DataColumnParm("oper_name", "制单人"),
                    new DataColumnParm("oper_date", "制单日期", 80, AlignmentMethod.Center,false,GlobalFormatType.DateTime,PriceGrantType.Cost,true,true,true),
                    new DataColumnParm("confirm_man_name", "审核人"),
                    new DataColumnParm("work_date", "审核日期", 80, AlignmentMethod.Center, false, GlobalFormatType.DateTime,PriceGrantType.Cost,true,true,true),
                    new DataColumnParm("modified_id_name", "终止人"),
                    new DataColumnParm("modified_date", "终止日期", 80, AlignmentMethod.Center, false, GlobalFormatType.DateTime,PriceGrantType.Cost,true,true,true),
                    new DataColumnParm("voucher_no", "原单号", 100),
                    new DataColumnParm("memo", "备注", 100),
            };
        }

        protected void tlMain_Confirm(object sender, EventArgs e)
        {
            if (dgvMaster.Rows.Count == 0) return;
            // Moving focus off the grid and calling EndEdit commits a pending edit, such as a
            // just-ticked checkbox, before the rows are scanned.
            this.lblConditionTitle.Focus();
            this.dgvMaster.EndEdit();

            bool choose = false;
            foreach (DataGridViewRow dgvr in dgvMaster.Rows)
            {
                // The check compares the string "1", the same value tlMain_SelectAll writes.
                if (dgvr.Cells["chk"].Value.ToString() == "1")
                {
                    choose = true;
                    break;
                }
            }
            if (!choose)
            {
                MsgBox.Show("没有选择任何项！");
                return;
            }
            if (MsgBox.ShowYesNo("确定要终止吗？") == DialogResult.No)
                return;

            // The whole data table goes to StopSendConfirm together with the operator id, so every
            // row travels with its chk value.
            if (!_shdMasterBll.StopSendConfirm(dgvMaster.DtSource, Global.GOper.OperId))
            {
                MsgBox.Show("终止失败！");
                return;
            }

            MsgBox.Show("终止成功！");
            // Clicking the query button reloads the list after a successful stop.
            this.btnQuery.PerformClick();
        }

        protected void tlMain_SelectAll(object sender, EventArgs e)
        {
            if (dgvMaster.Rows.Count == 0) return;
            // Focus leaves the grid first so that no cell remains in edit mode while every chk
            // value is overwritten.
            this.ucDel.Focus();

            foreach (DataGridViewRow dgvr in dgvMaster.Rows)
            {
                dgvr.Cells["chk"].Value = "1";
            }
        }

        protected void tlMain_UnSelectAll(object sender, EventArgs e)
        {
            if (dgvMaster.Rows.Count == 0) return;
            this.ucDel.Focus();

            foreach (DataGridViewRow dgvr in dgvMaster.Rows)
            {
                dgvr.Cells["chk"].Value = "0";
            }
        }


        private void dgvMaster_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index belongs to the header row and is ignored.
            if (e.RowIndex < 0) return;
            DataGridViewColumn col = dgvMaster.Columns[e.ColumnIndex];

            DataRowView dr = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            if (col.Name == "stop_day")
            {
                // An empty day count is left empty and stop_date is not touched.
                if (string.IsNullOrEmpty(dr["stop_day"].TryStr()))
                {
                    return;
                }
                // Example: entering 0 shows the message and stores 1, which below gives a
                // stop_date two days ahead at midnight.
                if (dr["stop_day"].TryInt() < 1)
                {
                    MsgBox.Show("天数不能小于1！");
                    dr["stop_day"] = 1;
                }
                else
                {
                    // Rewriting the value as an integer turns typed text such as "3" into 3.
                    dr["stop_day"] = dr["stop_day"].TryInt();//将数据变为整形
                }
                // N days maps to the date N + 1 days from now, so at 15:00 on the 10th, 1 day
                // gives the 12th, which the picker handler turns back into 1.
                dr["stop_date"] = System.DateTime.Now.AddDays(dr["stop_day"].TryInt() + 1).ToString("yyyy-MM-dd 00:00:00");
            }
            // Ending the row edit commits the changed stop_day and stop_date into the table.
            dr.EndEdit();


        }

        /// <summary>
        /// An empty parameter object is returned, because QueryData reads the customer and date
        /// pickers itself.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity paramsEntity = new SheetQueryParamsEntity();

            return paramsEntity;
        }

        protected override void QueryData()
        {
            // In the designer no query runs, since it would need the business layer and the login
            // data.
            if (this.DesignMode) return;
            System.Diagnostics.Stopwatch wt = new System.Diagnostics.Stopwatch();
            wt.Start();

            this.Cursor = Cursors.WaitCursor;

            // The filter is the customer code, both picker dates and the branch of the logged-in
            // session.
            dgvMaster.DataSource = _shdMasterBll.StopSendQuery(ucDel.Value, dtpBegin.Value, dtpEnd.Value, Global.GVar.BranchNo);
            if (dgvMaster.RowCount > 0)
                dgvMaster.Rows[0].Selected = true;

            this.Cursor = Cursors.Default;

            wt.Stop();
            // The elapsed milliseconds of the query and binding are shown in the result title.
            this.lblSheetListTitle.Text = "查询结果[耗时:" + wt.ElapsedMilliseconds.ToString() + "毫秒]";
        }
    }
}
