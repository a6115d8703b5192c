/*
 * Builds a grid of delivery records for the day before today, filtered by an optional delivery-man
 * code, and lets the user tick rows and confirm bottle returns for them. QueryData fills dgvMaster
 * from SHDSheetMasterBll.ReturnBottleQuery. The select-all and deselect-all handlers write "1" or
 * "0" into the "chk" column that SetMasterSheetColumns declares. tlMain_Confirm checks that at
 * least one row holds "1", passes the grid's data source to ReturnBottleConfirm and then re-runs
 * the query through btnQuery. The same BLL instance serves both the query and the confirm call.
 */
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 今日退瓶确认
    /// </summary>
    public class FrmSH_ReturnBottle : FrmSheetList
    {
        /// <summary>
        /// Shared by QueryData for reading and by tlMain_Confirm for writing, so both go through
        /// one business-layer object for the life of the form.
        /// </summary>
        SHDSheetMasterBll _shdMasterBll = new SHDSheetMasterBll();

        public FrmSH_ReturnBottle()
        {
            InitializeComponent();
            // Set after InitializeComponent so it replaces the text the designer assigns there.
            Text = "今日退瓶";
        }

        #region UCForm事件

        private void FrmGiftManage_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 初始化子系统控件
        /// </summary>
        protected override void InitSheetComponent()
        {
            // Cell selection together with ReadOnly = false lets the user click the "chk" checkbox
            // cells directly in the grid.
            dgvMaster.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvMaster.ReadOnly = false;
        }

        /// <summary>
        /// 加载主工具条
        /// </summary>
        protected override void LoadToolBar()
        {
            // Each toolbar item has its own Name, so the lookup by "tliConfirm" below
            // resolves to the confirm item.
            ToolStripItem model = tlMain.Items.Add("全选(&A)", Resources.sheet_detail_select, tlMain_SelectAll);
            model.Name = "tliSelectAll";

            model = tlMain.Items.Add("反选(&D)", Resources.sheet_detail_select2, tlMain_UnSelectAll);
            model.Name = "tliUnSelectAll";

            model = tlMain.Items.Add("确认退瓶(&C)", Resources.sheet_detail_item, tlMain_Confirm);
            model.Name = "tliConfirm";

            // Either missing grant disables confirmation on its own, while select-all and
            // deselect-all stay usable.
            if (!MenuModel.GrantOpen)
            {
                tlMain.Items["tliConfirm"].Enabled = false;
            }
            if (!MenuModel.GrantEdit)
            {
                tlMain.Items["tliConfirm"].Enabled = false;
            }
        }
        #endregion

        #region TabPage_Master子页面相关代码
        /// <summary>
        /// 初始化查询主页面Datatable
        /// </summary>
        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            // The "chk" key must match the cell name that tlMain_Confirm, tlMain_SelectAll and
            // tlMain_UnSelectAll index by, and those handlers treat its value as the string "1" or
            // "0".
            return new List<DataColumnParm>
                    {
                        new DataColumnParm("chk", "选择", 60, ColumnType.CHKBOX_FORMAT, null),
                        new DataColumnParm("supcust_no", "客户编码", 80),
                        new DataColumnParm("sup_name", "客户名称", 80),
                        new DataColumnParm("sup_addr", "客户地址", 120),
                        new DataColumnParm("supcust_clsname", "客户区域", 80),
                        new DataColumnParm("sup_tel", "电话", 80),
                        new DataColumnParm("mobile", "手机", 80),
                        new DataColumnParm("del_time", "上户时间", 80, ColumnType.COMBOX, 
                                GPubClass.GetComboTableData("about_sh", "del_time")), 
                        new DataColumnParm("item_no", "货号", 100),
                        new DataColumnParm("item_name", "品名", 100),
                        new DataColumnParm("del_subno_flag", "是否瓶奶", 100, ColumnType.COMBOX, 
                                        GPubClass.GetComboTableData("about_sh", "del_subno_flag"), true),
                         new DataColumnParm("del_day_num", "每天配送数量", 100,AlignmentMethod.RIGHT,true,GlobalFormatType.QUANTITY_FORMAT,
                                            PriceGrantType.UserDefine,true,true),
                        new DataColumnParm("delivery_date", "上户日期", 130,AlignmentMethod.LEFT,false,GlobalFormatType.DATE_FORMAT,PriceGrantType.UserDefine,true,true,true),
                        new DataColumnParm("delivery_flag", "状态", 80, ColumnType.COMBOX, 
                                        GPubClass.GetComboTableData("about_sh", "delivery_flag"), true),
                        new DataColumnParm("delivery_man", "送货员", 80),
                         new DataColumnParm("oper_name", "送货员名", 80),

                        new DataColumnParm("voucher_no", "上户订单号", 120),
                        new DataColumnParm("branch_no", "门店编码", 80),
                        new DataColumnParm("branch_name", "门店名称", 80)
                    };
        }

        #region 工具栏事件
        /// <summary>
        /// 批量确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void tlMain_Confirm(object sender, EventArgs e)
        {
            if (dgvMaster.Rows.Count == 0)  return;
            // Moving focus off the grid and calling EndEdit commits a checkbox the user has just
            // clicked, so the scan below sees its new value rather than the old one.
            lblConditionTitle.Focus();
            dgvMaster.EndEdit();
            //取得是否有选择项    
            Boolean allRowSelected = false;
            foreach (DataGridViewRow row in dgvMaster.Rows)
            {
                // Stops at the first ticked row, so the flag only means that at least one row is
                // selected.
                if (row.Cells["chk"].Value.ToString() == "1")
                {
                    allRowSelected = true;
                    break;
                }
            }
            if (!allRowSelected)
            {
                MsgBox.Show("没有选择任何项！"); return;
            }
            // The whole data source is passed along with the current operator id, including
            // unticked rows; the tick scan above only guards against an empty selection. The call
            // returns false to signal failure, and in that case the grid is not refreshed.
            if (!_shdMasterBll.ReturnBottleConfirm(dgvMaster.DtSource, Global.GOper.OperId))
            {
                MsgBox.Show("确认退瓶失败！"); return;
            }
            MsgBox.Show("确认退瓶成功！");
            // Re-running the query through the button reloads the grid from the database after a
            // successful confirmation.
            btnQuery.PerformClick();
        }


        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void tlMain_SelectAll(object sender, EventArgs e)
        {
            if (dgvMaster.Rows.Count == 0) return;
            // Focus moves off the grid first so that no checkbox cell is left in edit mode while
            // every row's value is overwritten.
            ucDel.Focus();
            foreach (DataGridViewRow item in dgvMaster.Rows)
            {
                item.Cells["chk"].Value = "1";
            }
        }

        /// <summary>
        /// 反选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void tlMain_UnSelectAll(object sender, EventArgs e)
        {
            if (dgvMaster.Rows.Count == 0) return;
            ucDel.Focus();
            foreach (DataGridViewRow item in dgvMaster.Rows)
            {
                item.Cells["chk"].Value = "0";
            }
        }
        #endregion

        #region 查询相关方法

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Returns an empty entity because this form builds its real filter inside QueryData
            // from ucDel and the date.
            SheetQueryParamsEntity m = new SheetQueryParamsEntity();
            return m;
        }

        /// <summary>
        /// 执行查询方法
        /// </summary>
        protected override void QueryData()
        {

            // Skips the BLL call when the form is only being shown in the designer.
            if (this.DesignMode)
                return;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            ListParams param = new ListParams();
            // A chosen delivery man gives an exact match on his code.
            if (!string.IsNullOrEmpty(ucDel.Value))
            {
                param.Add("delivery_man", ComparOperators.EqualTo, ParamDataType.LETTER, ucDel.Value);
            }
            else
            {
                // With no code chosen, the delivery_man condition is still added, but as a
                // StartWith test against the value "%".
                param.Add("delivery_man", ComparOperators.StartWith, ParamDataType.LETTER, "%");
            }
            // The date is the day before the machine's current date, formatted yyyy-MM-dd, so a
            // query run just after midnight still targets the calendar day that has just ended.
            param.Add("delivery_date", ComparOperators.EqualTo, ParamDataType.LETTER, DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));


            dgvMaster.DataSource = _shdMasterBll.ReturnBottleQuery(param, Global.GVar.BranchNo);
            if (dgvMaster.RowCount > 0)
            {
                // Highlights the first row only when the query returned rows, because indexing
                // Rows[0] on an empty grid would throw.
                dgvMaster.Rows[0].Selected = true;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
            sw.Stop();
            // Shows the elapsed time of the whole query and bind, for example "查询结果[耗时:350毫秒]".
            lblSheetListTitle.Text = "查询结果" + "[耗时:" + sw.ElapsedMilliseconds.ToString() + "毫秒]";


        }

        #endregion


        #endregion

        #region 窗体控件变量
        private IContainer components;
        /// <summary>
        /// Delivery-man picker in the condition panel; its Value drives the delivery_man filter in
        /// QueryData.
        /// </summary>
        private UCSearchCodeName ucDel;
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucDel = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucDel);
            this.pnlCondition.Size = new System.Drawing.Size(1010, 63);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDel, 0);
            this.btnQuery.Location = new System.Drawing.Point(424, 28);
            // 
            // ucDel
            // 
            this.ucDel.Ctl1Width = 100;
            this.ucDel.Ctl2Width = 113;
            this.ucDel.isButtonEnable = true;
            this.ucDel.IsCancelTxtValueLeave = false;
            this.ucDel.isEnable = true;
            this.ucDel.IsValidate = false;
            this.ucDel.Location = new System.Drawing.Point(45, 28);
            this.ucDel.Name = "ucDel";
            this.ucDel.ObjName = "";
            this.ucDel.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.OPER_FOR_SHEET_INQUERY;
            this.ucDel.Size = new System.Drawing.Size(321, 23);
            this.ucDel.TabIndex = 46;
            this.ucDel.Title = "送 货 员:";
            this.ucDel.Value = "";
            // 
            // FrmSH_ReturnBottle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Name = "FrmSH_TodaySend";
            this.Text = "FrmGiftManage";
            this.Load += new System.EventHandler(this.FrmGiftManage_Load);
            this.pnlCondition.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
