/*
 * Lists today's delivery lines for the current branch, lets the user tick rows and confirm them in
 * one batch. QueryData builds a prefix pattern from the ucDel value, today's date and the branch
 * number, and binds the result of TodaySendQuery to dgvMaster. The select and unselect buttons
 * write "1" or "0" into every row's "chk" cell. Confirm commits pending edits, requires at least
 * one ticked row, sends the whole bound table with the operator id to TodaySendConfirm, and on
 * success re-runs the query by clicking btnQuery.
 */
using ColumnType = EVMETOR.ExControls.ColumnControl;
namespace EVMETOR.Renbenor.Client.Modules
{
    using EVMETOR.Renbenor.BLL;
    using Global = EVMETOR.Renbenor.Common.Global;
    using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
    using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
    using EVMETOR.Renbenor.Client.Common;
    using EVMETOR.Renbenor.Client.FormBase;
    using EVMETOR.Renbenor.Client.Properties;
    using EVMETOR.Renbenor.Common;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.Renbenor.Model;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Windows.Forms;

    public partial class FrmSH_TodaySend : FrmSheetList
    {
        private SHDSheetMasterBll _shdMasterBll = new SHDSheetMasterBll();

        public FrmSH_TodaySend()
        {
            this.InitializeComponent();
            this.Text = "今日上户";
        }

        private void FrmGiftManage_Load(object sender, EventArgs e)
        {
        }

        protected override void InitSheetComponent()
        {
            // Cell selection and a writable grid let the user toggle the "chk" checkbox and edit
            // the editable columns in place.
            base.dgvMaster.SelectionMode = DataGridViewSelectionMode.CellSelect;
            base.dgvMaster.ReadOnly = false;
        }

        protected override void LoadToolBar()
        {
            ToolStripItem item = base.tlMain.Items.Add("全选(&A)", Resources.sheet_detail_select, new EventHandler(this.tlMain_SelectAll));
            // All three buttons share the name "tliConfirm", so Items["tliConfirm"] finds only the
            // first one with that name; the enable checks below also disable the confirm button directly.
            item.Name = "tliConfirm";
            item = base.tlMain.Items.Add("反选(&D)", Resources.sheet_detail_select2, new EventHandler(this.tlMain_UnSelectAll));
            item.Name = "tliConfirm";
            item = base.tlMain.Items.Add("确认上户(&C)", Resources.sheet_detail_item, new EventHandler(this.tlMain_Confirm));
            item.Name = "tliConfirm";
            // With GrantOpen or GrantEdit false, the lookup hits the first "tliConfirm" item
            // (select all) and item is the confirm button, so the unselect button stays enabled.
            if (!MenuModel.GrantOpen)
            {
                base.tlMain.Items["tliConfirm"].Enabled = false;
                item.Enabled = false;
            }
            if (!MenuModel.GrantEdit)
            {
                base.tlMain.Items["tliConfirm"].Enabled = false;
                item.Enabled = false;
            }
        }

        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            List<DataColumnParm> list = new List<DataColumnParm>();
            // The checkbox cell is read and written as the strings "1" and "0" by the toolbar
            // handlers, not as booleans.
            list.Add(new DataColumnParm("chk", "选择", 60, ColumnType.CheckBox, (DataTable) null));
            list.Add(new DataColumnParm("supcust_no", "客户编码", 80));
            list.Add(new DataColumnParm("sup_name", "客户名称", 80));
            list.Add(new DataColumnParm("sup_addr", "客户地址", 120));
            list.Add(new DataColumnParm("supcust_clsname", "客户区域", 80));
            list.Add(new DataColumnParm("sup_tel", "电话", 80));
            list.Add(new DataColumnParm("mobile", "手机", 80));
            // The drop-down choices come from GetComboTableData with group "about_sh" and key
            // "del_time"; "del_subno_flag" below uses the same group.
            list.Add(new DataColumnParm("del_time", "上户时间", 80, ColumnType.ComboBox, GPubClass.GetComboTableData("about_sh", "del_time"), true));
            list.Add(new DataColumnParm("item_no", "货号", 100));
            list.Add(new DataColumnParm("item_name", "品名", 100));
            list.Add(new DataColumnParm("del_subno_flag", "是否瓶奶", 100, ColumnType.ComboBox, GPubClass.GetComboTableData("about_sh", "del_subno_flag"), true));
            // The daily quantity is right-aligned and shown with the DOUBLE_1 format.
            list.Add(new DataColumnParm("del_day_num", "每天配送数量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.DOUBLE_1, PriceGrantType.NONE, true, true));
            list.Add(new DataColumnParm("delivery_date", "上户日期", 130, AlignmentMethod.MiddleLeft, false, GlobalFormatType.VARCHAR, PriceGrantType.NONE, true, true, true));
            list.Add(new DataColumnParm("delivery_flag", "状态", 80));
            list.Add(new DataColumnParm("delivery_man", "送货员", 80));
            list.Add(new DataColumnParm("oper_name", "送货员名", 80));
            list.Add(new DataColumnParm("voucher_no", "上户订单号", 120));
            list.Add(new DataColumnParm("branch_no", "门店编码", 80));
            list.Add(new DataColumnParm("branch_name", "门店名称", 80));
            return list;
        }

        protected void tlMain_Confirm(object sender, EventArgs e)
        {
            if (base.dgvMaster.Rows.Count != 0)
            {
                // Moving focus off the grid and calling EndEdit commits a checkbox still in edit,
                // so the scan below and the table sent to the BLL see its new value.
                this.lblConditionTitle.Focus();
                base.dgvMaster.EndEdit();
                bool flag = false;
                // The loop only proves that some row is ticked; it stops at the first "1" found.
                foreach (DataGridViewRow row in (IEnumerable) base.dgvMaster.Rows)
                {
                    if (row.Cells["chk"].Value.ToString() == "1")
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    MsgBox.Show("没有选择任何项！");
                }
                else if (!this._shdMasterBll.TodaySendConfirm(base.dgvMaster.DtSource, Global.GOper.OperId))
                {
                    // The whole DtSource goes to TodaySendConfirm, not just the ticked rows, so
                    // the chk values travel inside that table.
                    MsgBox.Show("确认上户失败！");
                }
                else
                {
                    MsgBox.Show("确认上户成功！");
                    // Clicking btnQuery reloads the grid after a successful confirm.
                    this.btnQuery.PerformClick();
                }
            }
        }

        protected void tlMain_SelectAll(object sender, EventArgs e)
        {
            if (base.dgvMaster.Rows.Count != 0)
            {
                // Focus leaves the grid before the cells are rewritten, so no cell is left in edit
                // mode during the loop.
                this.ucDel.Focus();
                foreach (DataGridViewRow row in (IEnumerable) base.dgvMaster.Rows)
                {
                    // Every row is ticked, including rows the user cannot currently see.
                    row.Cells["chk"].Value = "1";
                }
            }
        }

        protected void tlMain_UnSelectAll(object sender, EventArgs e)
        {
            if (base.dgvMaster.Rows.Count != 0)
            {
                this.ucDel.Focus();
                foreach (DataGridViewRow row in (IEnumerable) base.dgvMaster.Rows)
                {
                    row.Cells["chk"].Value = "0";
                }
            }
        }

        /// <summary>
        /// Returns an entity with no fields set; this form builds its own filter inside QueryData.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();
        
            return entity;
        }

        protected override void QueryData()
        {
            // Skips the BLL call while the form is open in the designer.
            if (!base.DesignMode)
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                base.Cursor = Cursors.WaitCursor;
                // The appended "%" turns the code into a prefix pattern: "A01" becomes "A01%", and
                // an empty value gives "%", which matches every code.
                string supNo = this.ucDel.Value + "%";
                // Only today's date in yyyy-MM-dd form is queried, so earlier days never appear.
                string dt = DateTime.Now.ToString("yyyy-MM-dd");
                base.dgvMaster.DataSource = this._shdMasterBll.TodaySendQuery(supNo, dt, Global.GVar.BranchNo);
                if (base.dgvMaster.RowCount > 0)
                {
                    // Selects the first row when the result is not empty; an empty result leaves
                    // nothing selected.
                    base.dgvMaster.Rows[0].Selected = true;
                }
                base.Cursor = Cursors.Default;
                stopwatch.Stop();
                // The elapsed time covers the query and grid binding and is shown in milliseconds
                // in the list title.
                this.lblSheetListTitle.Text = "查询结果[耗时:" + stopwatch.ElapsedMilliseconds.ToString() + "毫秒]";
            }
        }
    }
}
