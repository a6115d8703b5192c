/*
 * Lists orders whose term ends within a chosen number of days, optionally for one customer, and
 * lets the user tick rows and open an SMS-sending dialog. It fills hooks of the FrmSheetList base
 * by override: InitSheetComponent, LoadToolBar, SetMasterSheetColumns, GetSqlWhereCondtions and
 * QueryData. The three toolbar handlers added here all work on the grid's "chk" column. QueryData
 * fills the grid from SHDSheetMasterBll.ExpirationReminderQuery. The send handler first checks the
 * "mess_supplier" system variable for branch "000" and only then shows FrmSendMessage.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using Timer = System.Windows.Forms.Timer;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSH_ExpirationReminder : FrmSheetList
    {
     
        public FrmSH_ExpirationReminder()
        {
            InitializeComponent();
            this.Text = "到期上户提醒";
        }
    /// <summary>
    /// One BLL instance is created with the form and reused by every QueryData call.
    /// </summary>
    private SHDSheetMasterBll _shdMasterBll=new SHDSheetMasterBll();


        private void FrmGiftManage_Load(object sender, EventArgs e)
        {
           
        }

        protected override void InitSheetComponent()
        {
            // Cell selection with ReadOnly turned off lets the "chk" checkbox cells be ticked in
            // place.
            dgvMaster.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvMaster.ReadOnly = false;
        }

        protected override void LoadToolBar()
        {
            // Each item gets a Name so it can be looked up again through tlMain.Items by key, as
            // the grant checks below do for "tliConfirm".
            ToolStripItem toolItem = tlMain.Items.Add("全选(&A)", Resources.sheet_detail_select, tlMain_SelectAll);
            toolItem.Name = "tliSelectAll";
             toolItem = tlMain.Items.Add("反选(&D)", Resources.sheet_detail_select2, tlMain_UnSelectAll);
            toolItem.Name = "tliUnSelectAll";
            toolItem = tlMain.Items.Add("发送短信(&C)", Resources.sheet_detail_item, tlMain_Confirm);
            toolItem.Name = "tliConfirm";
            // Missing either the open grant or the edit grant disables the send button, while the
            // two selection buttons stay enabled.
            if (!MenuModel.GrantOpen)
            {
                tlMain.Items["tliConfirm"].Enabled = false;
            }

            if (!MenuModel.GrantEdit)
            {
                tlMain.Items["tliConfirm"].Enabled = false;
            }
        }

        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            // The "chk" key is the cell name the toolbar handlers read and write as "1" or "0";
            // the other keys are expected to match the column names in the query result bound to
            // the grid.
            return new List<DataColumnParm>()
            {
                 new DataColumnParm("chk", "选择",60, ColumnType.CanCheckbox),
                 new DataColumnParm("supcust_no","客户编码",80),
                 new DataColumnParm("sup_name","客户名称",80),
                 new DataColumnParm("mobile","手机",80),
                 new DataColumnParm("sheet_no","上户订单号",120),
                 new DataColumnParm("item_no","货号",100),
                 new DataColumnParm("item_name","品名",100),
                 new DataColumnParm("del_startdate","开始日期",130, AlignmentMethod.MiddleCenter,
                                    false, GlobalFormatType.DateNoSecond,
                                    PriceGrantType.Cost,true,true,true),
                 new DataColumnParm("del_enddate","结束日期",130, AlignmentMethod.MiddleCenter,
                                    false, GlobalFormatType.DateNoSecond,
                                    PriceGrantType.Cost,true,true,true)
            };
        }

        /// <summary>
        /// “发送短信”按钮
        /// </summary>
        protected void tlMain_Confirm(object sender, EventArgs e)
        {
            // The SMS setting is looked up first, for branch "000" and variable "mess_supplier".
            // No row, or a value equal to NONE after trimming and upper-casing (so "none" counts
            // too), stops with the same setup message.
            SYSSystemBll sysBll = new SYSSystemBll();
            ListParams parms = new ListParams();
            parms.Add("branch_no", ComparOperators.Equal, ParamDataType.String, "000");
            parms.Add("sys_var_id", ComparOperators.Equal, ParamDataType.String, "mess_supplier");
            var query = sysBll.Select(parms);
            if (query == null || query.Rows.Count == 0)
            {
                MsgBox.Show("请在总部-会员管理-会员短信中设置相关参数！");
                return;
            }
            if (query.Rows.Count > 0 && query.Rows[0]["sys_var_value"].ToString().Trim().ToUpper() == "NONE")
            {
                MsgBox.Show("请在总部-会员管理-会员短信中设置相关参数！");
                return;
            }
            if (dgvMaster.Rows.Count == 0)
                return;
            // Moving focus to the label and calling EndEdit commits a checkbox the user has just
            // clicked, so the scan below sees its new value.
            lblConditionTitle.Focus();
            dgvMaster.EndEdit();
        
            bool chkhave = false;
            // Stops at the first row whose chk reads "1"; it only proves that at least one row is
            // ticked and does not filter anything.
            foreach (DataGridViewRow row in dgvMaster.Rows)
            {
                if (row.Cells["chk"].Value.ToString() == "1")
                {
                    chkhave = true;
                    break;
                }
            }
            if (!chkhave)
            {
                MsgBox.Show("没有选择任何项！");
                return;
            }
     
          
            // The dialog receives the grid's whole DtSource, ticked and unticked rows alike,
            // through DtSrc, and is shown modally.
            FrmSendMessage frmSend = new FrmSendMessage(){DtSrc = dgvMaster.DtSource};
            frmSend.ShowDialog();
        }

        protected void tlMain_SelectAll(object sender, EventArgs e)
        {
            //1.判断参数
            if (dgvMaster.Rows.Count == 0)
                return;
            // Focus moves off the grid first, so a checkbox cell still in edit mode does not keep
            // its pending value over the "1" written here.
            ucDel.Focus();
            foreach (DataGridViewRow r in dgvMaster.Rows)
            {
                r.Cells["chk"].Value = "1";
            }
        }

        /// <summary>
        /// Sets every row's chk to "0", clearing all ticks without looking at each row's current
        /// value.
        /// </summary>
        protected void tlMain_UnSelectAll(object sender, EventArgs e)
        {
            //1.判断参数
            if (dgvMaster.Rows.Count == 0)
                return;
            ucDel.Focus();
            foreach (DataGridViewRow r in dgvMaster.Rows)
            {
                r.Cells["chk"].Value = "0";
            }
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Returns an empty entity, because QueryData reads the customer and day filters
            // directly from the controls.
            SheetQueryParamsEntity queryParamsEntity = new SheetQueryParamsEntity();
            
                return queryParamsEntity;
              

        }

        protected override void QueryData()
        {
            // Skipped in the designer so that no BLL query runs at design time.
            if (this.DesignMode)return;
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            this.Cursor = Cursors.WaitCursor;
            ListParams parms = new ListParams();
            // When no customer is picked, "%" is sent as the customer argument; otherwise the
            // picked code is passed as it is.
            string ucSupId = "%";
            //客户
            if (!string.IsNullOrEmpty(ucDel.Value))
            {
                ucSupId = ucDel.Value;
            }else
            {
                ucSupId = "%";
            }
            string endDate;
            // The cut-off is the last second of the day N days from today, with N taken from
            // nudDays (minimum 1). For example, N = 3 gives 23:59:59 on the third day ahead,
            // whatever the time of the run. The date comes from DateTime.Now, the local clock.
            endDate = DateTime.Now.AddDays(int.Parse(nudDays.Value.ToString())).ToString("yyyy-MM-dd 23:59:59");
            // The current GVar.BranchNo is passed as the branch argument.
            dgvMaster.DataSource = _shdMasterBll.ExpirationReminderQuery(endDate, ucSupId, GVar.BranchNo);

            if (dgvMaster.RowCount > 0)
            {
                dgvMaster.Rows[0].Selected = true;
            }
            this.Cursor = Cursors.Default;
            sw.Stop();
            // The elapsed time covers both the query and the grid binding, and is shown in the
            // list title in milliseconds.
            lblSheetListTitle.Text = "查询结果[耗时:" + sw.ElapsedMilliseconds.ToString() + "毫秒]";
        }

    }
}
