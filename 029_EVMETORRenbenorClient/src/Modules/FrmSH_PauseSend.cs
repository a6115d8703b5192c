/*
 * Lists delivery orders for pausing and lets the user pick a date after which delivery resumes.
 * QueryData loads order rows for the customer chosen in ucDel and the current branch. A hidden
 * DateTimePicker is laid over whichever stop_date cell is current. Edits to stop_day or stop_date
 * keep the two columns in step. tlMain_Confirm checks every ticked row before handing the whole
 * grid table to the business layer in one call.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    //上户------>>暂停上户界面
    /// <summary>
    /// 暂停上户界面
    /// </summary>
    public class FrmSH_PauseSend : FrmSheetList
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Customer search box; its Value is the only filter QueryData passes to the business
        /// layer.
        /// </summary>
        private UControls.UCSearchCodeName ucDel;
        
        /// <summary>
        /// Business-layer object that runs the query, the per-row delivery check and the final
        /// pause commit.
        /// </summary>
        private SHDSheetMasterBll _shdMasterBll=new SHDSheetMasterBll();
        /// <summary>
        /// A single picker shared by all rows; it is moved over the current stop_date cell rather
        /// than living in a grid column.
        /// </summary>
        DateTimePicker dTimePicker = new DateTimePicker() ;

        public FrmSH_PauseSend()
        {
            InitializeComponent();
            // InitializeComponent runs first and sets Text to another string, so this assignment
            // decides the title shown.
            this.Text = "暂停上户";
            dTimePicker.Visible = false;
            dTimePicker.Format = DateTimePickerFormat.Custom;
            dTimePicker.CustomFormat = "yyyy-MM-dd";
            dTimePicker.TextChanged += dTimePicker_TextChanged;
            // As a child of the grid, the picker is placed in grid coordinates, which
            // GetCellDisplayRectangle also returns.
            dgvMaster.Controls.Add(dTimePicker);
            dgvMaster.CurrentCellChanged += dgvMaster_CurrentCellChanged;
            dgvMaster.Scroll += dgvMaster_Scroll;
            dgvMaster.CellEndEdit += dgvMaster_CellEndEdit;
        }
        void dgvMaster_Scroll(object sender, ScrollEventArgs e)
        {
            // After a scroll the picker would no longer sit over its cell, so it is hidden until
            // the current cell changes again.
            dTimePicker.Visible = false;
        }
        void dgvMaster_CurrentCellChanged(object sender, EventArgs e)
        {
            #region 单元格改变
            if (dgvMaster.Rows.Count == 0)
            {
                dTimePicker.Visible = false;
                return;
            }
            DataGridViewCell cell = dgvMaster.CurrentCell;
            // Only stop_date cells get the picker; moving to any other column hides it.
            if (cell != null && cell.OwningColumn.Name == "stop_date")
            {
                Rectangle r = dgvMaster.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex,true);
                dTimePicker.Visible = true;
                dTimePicker.Top = r.Top;
                dTimePicker.Left = r.Left;
                dTimePicker.Height = r.Height;
                dTimePicker.Width = r.Width;
                // Setting Text raises dTimePicker_TextChanged when the text differs, so landing on
                // a cell can write the value back and push an early date forward.
                dTimePicker.Text = dgvMaster.Rows[cell.RowIndex].Cells[cell.ColumnIndex].Value.ToString();
            }
            else
                dTimePicker.Visible = false;
            #endregion
        }
        void dTimePicker_TextChanged(object sender, EventArgs e)
        {
            #region 文本改变事件
            // The picker's text is copied into the current cell first, then the bound row is
            // adjusted.
            dgvMaster.CurrentCell.Value = dTimePicker.Text;
            if (dgvMaster.CurrentCell.RowIndex < 0)
            {
                return;
            }
            
            DataGridViewColumn dgv = dgvMaster.Columns[dgvMaster.CurrentCell.ColumnIndex];
            // The grid is bound through the table's DefaultView, so the grid row index selects the
            // matching DataRowView.
            DataRowView dr = ((DataTable)dgvMaster.DataSource).DefaultView[dgvMaster.CurrentCell.RowIndex];
            
            if (dgv.Name == "stop_date")
            {
                // Two days ahead is the earliest allowed restart date; tlMain_Confirm applies the
                // same rule.
                DateTime nextDate = DateTime.Now.AddDays(2);

                if (SIString.TryDateTime(dr["stop_date"]).Value.Date < nextDate.Date)
                {
                    dr["stop_date"] = nextDate.ToString("yyyy-MM-dd");
                }


                TimeSpan lst = (SIString.TryDateTime(dr["stop_date"]).Value.Subtract(DateTime.Now));
                // The day count is the whole days from now to the chosen date. Example: at 10:00
                // on the 1st, a date of the 6th at 00:00 is 4 days 14 hours away, so stop_day
                // becomes 4.
                dr["stop_day"] = lst.Days;
            }
            #endregion
        }
        private void FrmGiftManage_Load(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// 初始化明细单组件
        /// </summary>
        protected override void InitSheetComponent()
        {
            //初始化dataGridView属性
            this.dgvMaster.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Cell selection with editing enabled lets single cells such as chk, stop_day and
            // stop_date be changed, and it gives the picker a current cell to follow.
            this.dgvMaster.ReadOnly = false;
        }

        /// <summary>
        /// 重载单据明细工具栏方法
        /// </summary>
        protected override void LoadToolBar()
        {
            // The Name values are the keys used just below to find the confirm button.
            base.tlMain.Items.Add("全选(&A)", Properties.Resources.sheet_detail_select, new EventHandler(tlMain_SelectAll)).Name = "tliSelectAll";
            base.tlMain.Items.Add("反选(&D)", Properties.Resources.sheet_detail_select2, new EventHandler(tlMain_UnSelectAll)).Name = "tliUnSelectAll";
            base.tlMain.Items.Add("暂停(&C)", Properties.Resources.sheet_detail_item, new EventHandler(tlMain_Confirm)).Name = "tliConfirm";

            // Lacking either the open right or the edit right disables the pause button; there is
            // no other check in tlMain_Confirm.
            if (!MenuModel.GrantOpen)
            {
                base.tlMain.Items["tliConfirm"].Enabled = false;
            }
            if (!MenuModel.GrantEdit)
            {
                base.tlMain.Items["tliConfirm"].Enabled = false;
            }
        }
        /// <summary>
        /// 主表明细设置列
        /// </summary>
        /// <returns></returns>
        protected override List<EVMETOR.ExControls.DataColumnParm> SetMasterSheetColumns()
        {

            // Column names here are the keys that the handlers and tlMain_Confirm read from cells
            // and rows, so renaming one breaks those lookups.
            return new List<EVMETOR.ExControls.DataColumnParm>() {               
                new EVMETOR.ExControls.DataColumnParm("chk", "选择", 60, ColumnType.CheckBox),
                new EVMETOR.ExControls.DataColumnParm("stop_day", "暂停天数", 80, EVMETOR.ExControls.AlignmentMethod.Right,false,EVMETOR.ExControls.GlobalFormatType.BaseCount,EVMETOR.ExControls.PriceGrantType.No,true,false) ,
                new EVMETOR.ExControls.DataColumnParm("stop_date", "暂停后开始日期", 130, EVMETOR.ExControls.AlignmentMethod.Center, false, EVMETOR.ExControls.GlobalFormatType.Date, EVMETOR.ExControls.PriceGrantType.No, true, false, true),
                new EVMETOR.ExControls.DataColumnParm("item_no", "货号", 100),
                new EVMETOR.ExControls.DataColumnParm("item_name", "品名", 100),                
                new EVMETOR.ExControls.DataColumnParm("real_qty", "数量", 80, EVMETOR.ExControls.AlignmentMethod.Right,true,EVMETOR.ExControls.GlobalFormatType.BaseCount,EVMETOR.ExControls.PriceGrantType.No,true,true) ,
                new EVMETOR.ExControls.DataColumnParm("del_day_num", "每天配送数量", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.BaseCount, EVMETOR.ExControls.PriceGrantType.No, true, true),
                new EVMETOR.ExControls.DataColumnParm("del_time", "上户时间", 80, ColumnType.ComboBox,GPubClass.GetComboTableData("about_sh","del_time"),true),
                new EVMETOR.ExControls.DataColumnParm("del_startdate", "开始日期", 130, EVMETOR.ExControls.AlignmentMethod.Center, false, EVMETOR.ExControls.GlobalFormatType.Date, EVMETOR.ExControls.PriceGrantType.No, true, true, true),
                new EVMETOR.ExControls.DataColumnParm("del_enddate", "结束日期", 130, EVMETOR.ExControls.AlignmentMethod.Center, false, EVMETOR.ExControls.GlobalFormatType.Date, EVMETOR.ExControls.PriceGrantType.No, true, true, true),
                new EVMETOR.ExControls.DataColumnParm("del_flag", "配送周期", 100, ColumnType.ComboBox,GPubClass.GetComboTableData("about_sh","del_flag"),true),
                new EVMETOR.ExControls.DataColumnParm("week1", "星期一", 60, ColumnType.CheckBox, null, true),
                new EVMETOR.ExControls.DataColumnParm("week2", "星期二", 60, ColumnType.CheckBox, null, true),
                new EVMETOR.ExControls.DataColumnParm("week3", "星期三", 60, ColumnType.CheckBox, null, true),
                new EVMETOR.ExControls.DataColumnParm("week4", "星期四", 60, ColumnType.CheckBox, null, true),
                new EVMETOR.ExControls.DataColumnParm("week5", "星期五", 60, ColumnType.CheckBox, null, true),
                new EVMETOR.ExControls.DataColumnParm("week6", "星期六", 60, ColumnType.CheckBox, null, true),
                new EVMETOR.ExControls.DataColumnParm("week7", "星期日", 60, ColumnType.CheckBox, null, true),
                new EVMETOR.ExControls.DataColumnParm("del_day_one", "单双日配送", 100, ColumnType.ComboBox,GPubClass.GetComboTableData("about_sh","del_day_one"),true),
                new EVMETOR.ExControls.DataColumnParm("sheet_no", "上户订单号", 120),
                new EVMETOR.ExControls.DataColumnParm("supcust_no", "客户编码", 80),
                new EVMETOR.ExControls.DataColumnParm("sup_name", "客户名称", 80),
                new EVMETOR.ExControls.DataColumnParm("del_subno_flag", "是否瓶奶", 100, ColumnType.ComboBox,GPubClass.GetComboTableData("about_sh","del_subno_flag"),true),
                new EVMETOR.ExControls.DataColumnParm("del_sum_num", "已配送数量", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.BaseCount, EVMETOR.ExControls.PriceGrantType.No, true, true)
                              };
        }

        #region 工具栏按钮状态
        protected void tlMain_Confirm(object sender, EventArgs e)
        {
            #region 确认
            // On an empty grid nothing happens, not even the no-selection message.
            if (dgvMaster.Rows.Count == 0)
            {
                return;
            }
            // Focus is moved off the grid and editing is ended, so a value still being typed is
            // committed before the rows are read.
            lblConditionTitle.Focus();
            dgvMaster.EndEdit();
            bool hasData = false;
            foreach (DataGridViewRow dr in dgvMaster.Rows)
            {
                // A row counts as ticked only when its chk value is the string "1", the same value
                // tlMain_SelectAll writes.
                if (dr.Cells["chk"].Value.ToString() == "1")
                {
                    // An empty day count or an empty date both give the same message naming the
                    // order.
                    if(string.IsNullOrEmpty(dr.Cells["stop_day"].Value.ToString().Trim())
                       || string.IsNullOrEmpty(dr.Cells["stop_date"].Value.ToString().Trim()))
                    {
                        string sheetNo = dr.Cells["sheet_no"].Value.ToString().Trim();
                        MsgBox.Show(string.Format("单号{0}没有输入暂停天数！", sheetNo));
                        return;
                    }

                    DateTime stopDate=SIString.TryDateTime(dr.Cells["stop_date"].Value.ToString()).Value;
                    DateTime nextDate = DateTime.Now.AddDays(2);
                    // The date is compared without time of day. Example: on the 1st any date
                    // before the 3rd is refused.
                    if (stopDate.Date < nextDate.Date)
                    {
                        MsgBox.Show(string.Format("暂停后开始日期不能早于{0}！", nextDate.Date));
                        return;
                    }

                    //判断暂停期间是否有送货日期
                    if (!_shdMasterBll.PauseSendCheckDeliveryFlow(dr.Cells["sheet_no"].Value.ToString(),dr.Cells["item_no"].Value.ToString(), stopDate))
                    {
                        MsgBox.Show(string.Format("单号{0}在此期间没有产生送货明细！", dr.Cells["sheet_no"].Value.ToString().Trim()));
                        return;
                    }

                    hasData = true;
                }
            }

            if (!hasData)
            {
                MsgBox.Show("没有选择任何项！");
                return;
            }
            

            // The full grid table goes to the business layer, including unticked rows, together
            // with the current operator id.
            if (!_shdMasterBll.PauseSendConfirm(dgvMaster.DtSource,Global.GOper.OperId))
            {
                MsgBox.Show("暂停上户失败！");
                return;
            }
            MsgBox.Show("暂停上户成功！");
            // Re-running the query reloads the grid after a successful pause.
            btnQuery.PerformClick();
            #endregion
        }
        protected void tlMain_SelectAll(object sender, EventArgs e)
        {
            if (dgvMaster.Rows.Count == 0)
            {
                return;
            }
            // Focus is moved out of the grid so no cell is left in edit mode while every chk value
            // is overwritten.
            ucDel.Focus();

            foreach (DataGridViewRow dr in dgvMaster.Rows)
            {
                dr.Cells["chk"].Value = "1";
            }

        }
        protected void tlMain_UnSelectAll(object sender, EventArgs e)
        {
            if (dgvMaster.Rows.Count == 0)
            {
                return;
            }

            ucDel.Focus();

            foreach (DataGridViewRow dr in dgvMaster.Rows)
            {
                // Writes "0", the value tlMain_Confirm treats as not ticked.
                dr.Cells["chk"].Value = "0";
            }
            
        }
        #endregion

        void dgvMaster_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            #region 单元格编辑结束
            // Header-row events carry a negative index and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewColumn dgv = dgvMaster.Columns[e.ColumnIndex];
            DataRowView dr = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            //天数
            if (dgv.Name == "stop_day")
            {
                // An emptied day count is left blank, and stop_date keeps its old value.
                if (string.IsNullOrEmpty(SIString.TryStr(dr["stop_day"])))
                {
                    return;
                }
                if (SIString.TryInt(dr["stop_day"]) < 1)
                {
                    MsgBox.Show("天数不能小于1！");
                    // Values below 1 are forced to 1 after the message, so at least one day is
                    // always stored.
                    dr["stop_day"] = 1;
                }
                else
                {
                    dr["stop_day"] = SIString.TryInt(dr["stop_day"]);
                }


                // The restart date is today plus the days plus one, at midnight. Example: 4 days
                // entered on the 1st gives the 6th at 00:00, and dTimePicker_TextChanged would
                // compute 4 days back from that date.
                dr["stop_date"] = DateTime.Now.AddDays(SIString.TryInt(dr["stop_day"]) + 1).ToString("yyyy-MM-dd 00:00:00");
            }
            // Commits the row edits so the bound table holds the new values before the next cell
            // is used.
            dr.EndEdit();
            #endregion
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {

            // Filtering comes from ucDel and the branch inside QueryData, so no conditions are set
            // here.
            SheetQueryParamsEntity sqlWhere = new SheetQueryParamsEntity();

            return sqlWhere;
        }
        protected override void QueryData()
        {
            #region
            // Skipped in the designer, where there is no business layer or login data to query.
            if (!this.DesignMode)
            {
                Stopwatch sp = new Stopwatch();
                sp.Start();
                Cursor = Cursors.WaitCursor;
                
                dgvMaster.DataSource = _shdMasterBll.PauseSendQuery(ucDel.Value,Global.GVar.BranchNo);
                if (dgvMaster.RowCount > 0)
                {
                    // Selecting the first row gives the user a visible starting row after each
                    // load.
                    dgvMaster.Rows[0].Selected = true;
                }
           
                Cursor = Cursors.Default;
                sp.Stop();
                // Shows the time the query and binding took, in milliseconds, in the list title.
                lblSheetListTitle.Text = "查询结果[耗时:" + sp.ElapsedMilliseconds.ToString() + "毫秒]";
            }
            #endregion
        }
        /// <summary>
        /// dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container, then lets the base form dispose its own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Adds ucDel to the condition panel and sets it to search the customer data source used by
        /// QueryData.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucDel = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();

            //pnlCondition
            this.pnlCondition.Controls.Add(this.ucDel);
            this.pnlCondition.Size = new System.Drawing.Size(1010, 63);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDel, 0);

            //btnQuery
            this.btnQuery.Location = new System.Drawing.Point(371, 28);


            // ucDel
            this.ucDel.Ctl1Width = 100;
            this.ucDel.Ctl2Width = 113;
            this.ucDel.isButtonEnable = true;
            this.ucDel.IsCancelTxtValueLeave = false;
            this.ucDel.isEnable = true;
            this.ucDel.IsValidate = false;
            this.ucDel.Location = new System.Drawing.Point(20, 28);
            this.ucDel.Name = "ucDel";
            this.ucDel.ObjName = "";
            this.ucDel.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.MSdeldatabase;
            this.ucDel.Size = new System.Drawing.Size(321, 23);
            this.ucDel.TabIndex = 46;
            this.ucDel.Title = "客   户:";
            this.ucDel.Value = "";


            //
            // FrmSH_PauseSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Name = "FrmSH_PauseSend";
            this.Text = "FrmGiftManage";
            this.Load += new System.EventHandler(this.FrmGiftManage_Load);
            this.pnlCondition.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
