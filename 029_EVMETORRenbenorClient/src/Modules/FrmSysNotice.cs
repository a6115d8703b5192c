/*
 * Lists notice messages filtered by date range, publisher, subject and sending branch, and lets
 * the user create, open or delete one. The constructor builds the toolbar and grid columns. The
 * Load handler sets the date window from a system parameter and runs the first query. Creating,
 * editing by double-click and deleting each rerun QueryData afterwards, so the grid reflects the
 * change. Deletion either removes the record or calls UpdateMailMsgInfo for the current branch,
 * depending on the row's receiving-branch list and sender.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Model;

using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.Bll.Base;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 消息通知
    /// </summary>
    public partial class FrmSysNotice : FrmBase
    {
        /// <summary>
        /// Used by QueryData to fetch rows and by tlMain_Del to delete them; sysMsgBll below
        /// handles the per-branch update in tlMain_Del.
        /// </summary>
        private SYSMailmsgInfoBll _sYSMailmsgLogBll = new SYSMailmsgInfoBll();
        private SysMsgBll sysMsgBll = new SysMsgBll();

        public FrmSysNotice()
        {
            InitializeComponent();

            LoadToolBar();

            // The column list is assigned to the grid before SetDataGridViewColumns is called with
            // it.
            this.dgvDetails.ListColumn = SetColumns();
            this.SetDataGridViewColumns(this.dgvDetails, this.Name, 1);

            this.dgvDetails.DoubleClick += new EventHandler(tlMain_Edit);

            // These defaults are replaced in FrmSysLog_Load by a window taken from a system
            // parameter.
            this.ucdtStart.DateValue = System.DateTime.Today.AddMonths(-1);
            this.ucdtEnd.DateValue = System.DateTime.Today;
        }

        /// <summary>
        /// 工具栏
        /// </summary>
        private void LoadToolBar()
        {
            ToolStripItem ts;

            ts = tlMain.Items.Add("新建(&N)", EVMETOR.Renbenor.Client.Properties.Resources.sheet_detail_new, new System.EventHandler(this.tlMain_New));
            ts.Name = "tliNew";

            ts = tlMain.Items.Add("删除(&D)", EVMETOR.Renbenor.Client.Properties.Resources.sheet_detail_delete, new System.EventHandler(this.tlMain_Del));
            ts.Name = "tliDelete";
        }

        /// <summary>
        /// 设置数据源列
        /// </summary>
        /// <returns></returns>
        protected List<DataColumnParm> SetColumns()
        {
            // The keys flow_id, msg_branch and msg_from are read back by name in tlMain_Edit and
            // tlMain_Del, so renaming them here breaks those handlers.
            return new List<DataColumnParm>
            {
                new DataColumnParm("flow_id", "流水号", 0, AlignmentMethod.Right, false, GlobalFormatType.Integer, PriceGrantType.None, false, true),
                new DataColumnParm("msg_from","发送分店"),
                new DataColumnParm("oper_id", "公告发布人"),
                new DataColumnParm("oper_date", "日期", 120),
                new DataColumnParm("msg_subject", "公告标题", 150),
                new DataColumnParm("msg_detail", "公告内容", 300),
                new DataColumnParm("msg_branch", "接收分店",80,false)
                
            };
        }

        private void FrmSysLog_Load(object sender, EventArgs e)
        {
            this.dgvDetails.MultiSelect = false;

            // Window length comes from parameter Report_Query_day, falling back to "30"; with 30,
            // the start is 30 days before today and the end is today.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-days);
            this.ucdtEnd.DateValue = System.DateTime.Today;

            QueryData();
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        protected void QueryData()
        {
            System.Diagnostics.Stopwatch swGetTransRcv = new System.Diagnostics.Stopwatch();
            swGetTransRcv.Start();

            this.Cursor = Cursors.WaitCursor;

            // Dates go to GetData as "yyyy-MM-dd HH:mm:ss" strings, the text filters are trimmed,
            // and the current branch number is always passed first.
            this.dgvDetails.DataSource = _sYSMailmsgLogBll.GetData(GVar.BranchNo, this.ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                                                        this.ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                                                        this.ucOper.Value.Trim(),
                                                        this.ucMsgSubject.Value.Trim(),
                                                        this.ucBranch.Value.Trim());

            this.Cursor = Cursors.Default;

            swGetTransRcv.Stop();

            // Shows the query time in the result title, e.g. "查询结果[耗时:120毫秒]" for a 120 ms query.
            this.lblSheetListTitle.Text = "查询结果[耗时:" + swGetTransRcv.ElapsedMilliseconds.ToString() + "毫秒]";
        }

        protected void tlMain_New(object sender, EventArgs e)
        {
            FrmSysNoticeInput SysNoticeInput = new FrmSysNoticeInput();
            SysNoticeInput.ShowDialog();
            SysNoticeInput.Dispose();
            // Requeries after the dialog closes so that a newly saved notice appears.
            this.QueryData();
        }
        protected void tlMain_Edit(object sender, EventArgs e)
        {
            // SelectedRows[0] is read next, so an empty grid must stop here; MultiSelect is off,
            // so at most one row is selected.
            if (this.dgvDetails.RowCount <= 0)
            {
                return;
            }

            string val = this.dgvDetails.SelectedRows[0].Cells["flow_id"].Value.ToString();
            // Passing the row's flow_id makes the input form open that existing notice instead of
            // a new one.
            FrmSysNoticeInput SysNoticeInput = new FrmSysNoticeInput(val);
            SysNoticeInput.ShowDialog();
            SysNoticeInput.Dispose();
            this.QueryData();
        }
        protected void tlMain_Del(object sender, EventArgs e)
        {
            if (this.dgvDetails.RowCount <= 0)
            {
                return;
            }

            string val = this.dgvDetails.SelectedRows[0].Cells["flow_id"].Value.ToString();
            // Rows whose flow_id is empty or not positive are skipped.
            if (string.IsNullOrEmpty(val) || SIString.TryDec(val) <= 0)
            {
                return;
            }

            //接收分店
            string msg_branch = "";

            string branch = this.dgvDetails.SelectedRows[0].Cells["msg_branch"].Value.ToString();
            // "*" marks a notice for all branches; it is never deleted outright, only updated for
            // the current branch.
            if (branch == "*")
            {
                sysMsgBll.UpdateMailMsgInfo(new string[] { val }, GVar.BranchNo);
            }
            else
            {
                // Collects receiving branches other than the current one; e.g. "001,002," with
                // current branch "001" splits into "001", "002" and "", leaving msg_branch as
                // ",002,".
                string[] tempBranch = branch.Split(',');
                foreach (var str in tempBranch)
                {
                    if (str != GVar.BranchNo && str != "")
                    {
                        msg_branch += "," + str + ",";
                    }
                }

                t_sys_mailmsg_info mailInfo = new t_sys_mailmsg_info();
                // Only flow_id is set, so Delete receives just the key.
                mailInfo.flow_id = SIString.TryDec(val);

                //当"接收分店"为空或者是"发送分店"是当前分店时才删除
                if (msg_branch == "" || this.dgvDetails.SelectedRows[0].Cells["msg_from"].Value.ToString() == GVar.BranchName)
                {
                    _sYSMailmsgLogBll.Delete(mailInfo);
                }
                else
                {
                    // Other branches still receive the notice and this branch did not send it, so
                    // the record stays and only the current branch's entry is updated.
                    sysMsgBll.UpdateMailMsgInfo(new string[] { val }, GVar.BranchNo);
                }
            }



            // Reached after either the delete or the update call, then the grid is requeried.
            MsgBox.Show("删除成功!");
            this.QueryData();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryData();
        }

    }
}
