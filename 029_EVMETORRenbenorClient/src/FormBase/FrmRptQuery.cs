/*
 * A base form for report queries: the user fills condition controls, and the form runs a query
 * method chosen by name, shows the rows in a grid and can print them. Search, the Enter key,
 * header sorting, paging and the settings dialog all lead to QueryData. QueryData checks the
 * conditions, locks the buttons, builds a PagingDataModel and starts GetData on a worker thread.
 * GetData loads and filters the table, then hands it to RefreshStatus, which moves back to the UI
 * thread to bind it. The search, print and thread code share _sheetWhere, _thread, the
 * advanced-condition string and the sort state. On failure, ThdErrProcUI restores the controls.
 */
using System;
using PagingEventArg = EVMETOR.ExControls.PagingEventArg;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Collections.Generic; 
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.Client.UControls;
using System.Linq;
using Microsoft.Reporting.WinForms;
using System.Data.SqlClient;
using System.Drawing;
using EVMETOR.Renbenor.DAL.Rpt;
using EVMETOR.Renbenor.Common.Report;
namespace EVMETOR.Renbenor.Client.FormBase
{
    /// <summary>
    /// Derived forms add condition controls to pnlCondition and override the virtual hooks
    /// (InitControls, InitGridViewColumns, CheckCondictions, GetSqlWhereCondtions,
    /// CustomDataGridViewStyle); this class handles threading, binding and printing.
    /// </summary>
    public class FrmRptQuery : FrmList
    {
        #region 属性
        /// <summary>
        /// 查询方法
        /// </summary>
        private string _InvokeMethodName = string.Empty;
        /// <summary>
        /// 查询接口
        /// </summary>
        public string InvokeMethodName
        {
            get { return _InvokeMethodName; }
            set { _InvokeMethodName = value; }
        }
        /// <summary>
        /// subReportName
        /// </summary>
        private string _subReportName = string.Empty;
        public string SubReportName
        {
            get { return _subReportName; }
            set { _subReportName = value; }
        }
        /// <summary>
        /// Holds " and " plus the advanced-query text, or empty after a plain search. It is copied
        /// into _sheetWhere.ConditionEx on each query and later applied on the client as a
        /// DataTable.Select filter.
        /// </summary>
        private string _strConditionEx = string.Empty;
        /// <summary>
        /// 高级查询
        /// </summary>
        public string StrConditionEx
        {
            get { return _strConditionEx; }
        }
        public event DelDoubleClick evtDouble;
        private DataTable _dtEx = null;
        /// <summary>
        /// Conditions from the last QueryData. The worker thread reads them, and so does
        /// GetAllDataForPrint, so printing uses the conditions of the last query rather than the
        /// current state of the controls.
        /// </summary>
        private SheetQueryParamsEntity _sheetWhere = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Worker of the most recent query. QueryData aborts it before starting a new one,
        /// RefreshStatus binds results only while it is non-null, and the error path in GetData
        /// sets it to null.
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// Set by the Disposed handler and read on the UI thread in RefreshStatus before binding.
        /// </summary>
        private bool _isDispose = false;
        /// <summary>
        /// Server-side sort column and direction, combined into ColSortStr. A new search or
        /// advanced query clears the column but keeps the last direction.
        /// </summary>
        private string _sortCol = string.Empty;
        private string _sortOrder = "desc";
        /// <summary>
        /// 回车事件
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter anywhere on the form runs a search with null sender and args; returning true
            // marks the key as handled, so the focused control does not receive it.
            if (keyData == Keys.Return)
            {
                btnSearch_Click(null, null);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        private void FrmRptQuery_Disposed(object sender, EventArgs e)
        {
            // The flag is set before the abort attempt, so a result already queued with
            // BeginInvoke is dropped.
            _isDispose = true;
            if (_thread != null)
            {
                try
                {
                    // Only a thread in the Running state is aborted; any exception from checking
                    // or aborting is ignored so disposal can go on.
                    if (_thread.ThreadState == System.Threading.ThreadState.Running)
                    {
                        _thread.Abort();
                    }
                }
                catch { }
            }
        }
        #endregion

        #region 窗体初始化
        private System.ComponentModel.IContainer components;
        protected EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvSearch;
        protected EVMETOR.Renbenor.ExControls.PanelFrameEx pnlCondition;
        protected EVMETOR.Renbenor.ExControls.PanelFrameEx pnlQuerry;
        protected EVMETOR.Renbenor.ExControls.ToolStripEx tlMain;
        private System.Windows.Forms.Panel pnlRpt;
        protected EVMETOR.Win.Controls.PanelFrameTitleEx lblConditionTitle;
        protected EVMETOR.Win.Controls.PanelFrameTitleEx lblListTitle;
        protected Microsoft.WinControls.Default.Buttons.ButtonEx btnSearch;
        protected Microsoft.WinControls.Default.Buttons.ButtonEx btnExtQuery;

        /// <summary>
        /// Layout: pnlCondition is docked at the top and holds the title and the two buttons;
        /// pnlRpt fills the rest and holds pnlQuerry with the list title, tlMain and dgvSearch.
        /// btnExtQuery starts hidden, and the Load handler repositions it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRptQuery));
            this.dgvSearch = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.pnlCondition = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.btnExtQuery = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnSearch = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.lblConditionTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlQuerry = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.tlMain = new EVMETOR.Renbenor.ExControls.ToolStripEx(this.components);
            this.lblListTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlRpt = new System.Windows.Forms.Panel();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSearch)).BeginInit();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlRpt.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.pnlRpt);
            this.pnlContent.Controls.Add(this.pnlCondition);
            this.pnlContent.Size = new System.Drawing.Size(1021, 537);
            // 
            // dgvSearch
            // 
            this.dgvSearch.AllowUserToAddRows = false;
            this.dgvSearch.AllowUserToDeleteRows = false;
            this.dgvSearch.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvSearch.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSearch.BackgroundColor = System.Drawing.Color.White;
            this.dgvSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSearch.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSearch.ColumnHeadersHeight = 20;
            this.dgvSearch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSearch.DataSource = null;
            this.dgvSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSearch.EnableHeadersVisualStyles = false;
            this.dgvSearch.FooterVisible = true;
            this.dgvSearch.IsDataLoading = false;
            this.dgvSearch.Location = new System.Drawing.Point(1, 46);
            this.dgvSearch.Name = "dgvSearch";
            this.dgvSearch.ReadOnly = true;
            this.dgvSearch.RowHeadersVisible = false;
            this.dgvSearch.RowNoVisible = true;
            this.dgvSearch.RowTemplate.Height = 23;
            this.dgvSearch.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSearch.Size = new System.Drawing.Size(1017, 377);
            this.dgvSearch.SortName = null;
            this.dgvSearch.TabIndex = 0;
            // 
            // pnlCondition
            // 
            this.pnlCondition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlCondition.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlCondition.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlCondition.Controls.Add(this.btnExtQuery);
            this.pnlCondition.Controls.Add(this.btnSearch);
            this.pnlCondition.Controls.Add(this.lblConditionTitle);
            this.pnlCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCondition.Location = new System.Drawing.Point(1, 1);
            this.pnlCondition.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCondition.Name = "pnlCondition";
            this.pnlCondition.Padding = new System.Windows.Forms.Padding(1);
            this.pnlCondition.ShowBorder = true;
            this.pnlCondition.Size = new System.Drawing.Size(1019, 108);
            this.pnlCondition.TabIndex = 2;
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnExtQuery.Location = new System.Drawing.Point(748, 52);
            this.btnExtQuery.Name = "btnExtQuery";
            this.btnExtQuery.Size = new System.Drawing.Size(99, 23);
            this.btnExtQuery.TabIndex = 91;
            this.btnExtQuery.Text = " 高级查询...";
            this.btnExtQuery.UseVisualStyleBackColor = true;
            this.btnExtQuery.Visible = false;
            this.btnExtQuery.Click += new System.EventHandler(this.btnExtQuery_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSearch.Location = new System.Drawing.Point(662, 52);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(80, 23);
            this.btnSearch.TabIndex = 89;
            this.btnSearch.Text = " 查询(&Q)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblConditionTitle
            // 
            this.lblConditionTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.lblConditionTitle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.lblConditionTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblConditionTitle.Location = new System.Drawing.Point(1, 1);
            this.lblConditionTitle.Name = "lblConditionTitle";
            this.lblConditionTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblConditionTitle.Size = new System.Drawing.Size(1017, 20);
            this.lblConditionTitle.TabIndex = 0;
            this.lblConditionTitle.Text = "查询条件";
            this.lblConditionTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlQuerry.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlQuerry.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlQuerry.Controls.Add(this.dgvSearch);
            this.pnlQuerry.Controls.Add(this.tlMain);
            this.pnlQuerry.Controls.Add(this.lblListTitle);
            this.pnlQuerry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuerry.Location = new System.Drawing.Point(0, 3);
            this.pnlQuerry.Margin = new System.Windows.Forms.Padding(1);
            this.pnlQuerry.Name = "pnlQuerry";
            this.pnlQuerry.Padding = new System.Windows.Forms.Padding(1);
            this.pnlQuerry.ShowBorder = true;
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 424);
            this.pnlQuerry.TabIndex = 3;
            // 
            // tlMain
            // 
            this.tlMain.AutoSize = false;
            this.tlMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tlMain.BackgroundImage")));
            this.tlMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlMain.Location = new System.Drawing.Point(1, 21);
            this.tlMain.Name = "tlMain";
            this.tlMain.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.tlMain.Size = new System.Drawing.Size(1017, 25);
            this.tlMain.TabIndex = 1;
            this.tlMain.Text = "toolStripEx1";
            // 
            // lblListTitle
            // 
            this.lblListTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.lblListTitle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.lblListTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblListTitle.Location = new System.Drawing.Point(1, 1);
            this.lblListTitle.Name = "lblListTitle";
            this.lblListTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblListTitle.Size = new System.Drawing.Size(1017, 20);
            this.lblListTitle.TabIndex = 0;
            this.lblListTitle.Text = "查询结果";
            this.lblListTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlRpt
            // 
            this.pnlRpt.Controls.Add(this.pnlQuerry);
            this.pnlRpt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRpt.Location = new System.Drawing.Point(1, 109);
            this.pnlRpt.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRpt.Name = "pnlRpt";
            this.pnlRpt.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlRpt.Size = new System.Drawing.Size(1019, 427);
            this.pnlRpt.TabIndex = 4;
            // 
            // FrmRptQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmRptQuery";
            this.Text = "FrmBaseQuery";
            this.Load += new System.EventHandler(this.FrmBaseQuery_Load);
            this.Shown += new System.EventHandler(this.FrmRptQuery_Shown);
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSearch)).EndInit();
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlRpt.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 是否在显示后查询列表

        private bool _isQueyAfterOpen = false;

        public bool IsQueryAfterOpen
        {
            get { return _isQueyAfterOpen; }
            set { _isQueyAfterOpen = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Delegate used with Invoke to run ThdErrProcUI on the UI thread when GetData fails on the
        /// worker.
        /// </summary>
        private delegate void DLG_ThdErrProcUI();
        public delegate void DelDoubleClick();
        private DLG_ThdErrProcUI INS_ThdErrProcUI;
        /// <summary>
        /// The Disposed handler and the error delegate are set up once here, after the controls
        /// exist.
        /// </summary>
        public FrmRptQuery()
        {
            InitializeComponent();
            this.Disposed += new EventHandler(FrmRptQuery_Disposed);
            INS_ThdErrProcUI = new DLG_ThdErrProcUI(ThdErrProcUI);
        }
        /// <summary>
        /// Carrier passed from the worker thread to RefreshStatus: the result table, the paging
        /// model and the title text that shows the elapsed time.
        /// </summary>
        public class ControlRefresh
        {
            public string ListTitleText { get; set; }

            public DataTable DtSource { get; set; }
            public PagingDataModel DataModel { get; set; }
        }
       
        /// <summary>
        /// Lets RefreshStatus post itself to the UI thread with BeginInvoke.
        /// </summary>
        private delegate void RefreshEevent(ControlRefresh model);
        #endregion

        #region FrmBaseQuery_Load
        private void FrmBaseQuery_Load(object sender, EventArgs e)
        {
            // Moves the title to the back of the z-order, so WinForms docks it first and it stays
            // above tlMain, with dgvSearch filling the space below.
            lblListTitle.SendToBack();

            // LoadToolBar must run first, because later code looks up the toolbar items tliSet and
            // tliPrint by name.
            this.LoadToolBar();
            this.InitGridViewColumns();
            this.dgvSearch.CellDoubleClick += dgvSearch_CellDoubleClick;
            // Places the advanced-query button 2 px to the right of Search; with the designer
            // values X=662 and width 80, it lands at X=744.
            btnExtQuery.Location = new System.Drawing.Point(btnSearch.Location.X + btnSearch.Width + 2, btnSearch.Location.Y);
            this.dgvSearch.Sorted += new EventHandler(dgvSearch_Sorted);
            // Condition controls that derived forms add in their own InitializeComponent already
            // exist here, so InitBranchNo can find them before the InitControls hook runs.
            InitBranchNo();
            InitControls();
            //绑定查询对象
            string typeName = this.GetType().Name;
            // Binds _queryModel to the controls only for form types whose name contains "_" and
            // starts with "FrmMft"; this is the same naming rule that SubReportName uses to pick
            // the RptForMftDal path.
            if (typeName.Contains("_") && typeName.StartsWith("FrmMft", StringComparison.CurrentCultureIgnoreCase))
            {
                this.AutoControlBinding(_queryModel);
            }
        }
        #endregion

        #region 列排序时表格事件
        /// <summary>
        /// 列排序时表格事件
        /// </summary>
        private void dgvSearch_Sorted(object sender, EventArgs e)
        {
            // Sorting reorders the rows, so the custom style is applied again.
            CustomDataGridViewStyle();
        }
        #endregion

        protected virtual void InitControls()
        {
        }
        #region 双击
        /// <summary>
        /// 双击
        /// </summary>
        protected void dgvSearch_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Raised with no arguments, so subscribers read the current grid row themselves.
            if (evtDouble != null)
            {
                evtDouble();
            }
        }
        #endregion

        #region 客户端界面响应方法

        /// <summary>
        /// GridView当前页发生改变的响应函数(在子类中可重写)
        /// </summary>
        /// <param name="e"></param>
        protected virtual void dgvSearch_PagingEvent(PagingEventArg e)
        {
            // The default reruns the full query with the stored conditions and sort.
            QueryData();
        }
        #endregion

        /// <summary>
        /// 初始化列表Grid
        /// </summary>
        protected virtual void InitGridViewColumns()
        {

        }
        /// <summary>
        /// 部门初始化
        /// </summary>
        protected void InitBranchNo()
        {
            // Only direct children of pnlCondition are checked; branch search boxes are locked and
            // set to the logged-in branch number.
            foreach (Control tc in pnlCondition.Controls)
            {
                if (tc is UCSearchCode)
                {
                    var ucSearchCode = tc as UCSearchCode;
                    if (ucSearchCode.SearchFlag == SearchCodeFlag.Branch)
                    {
                        ucSearchCode.isEnable = false;
                        ucSearchCode.isButtonEnable = false;
                        ucSearchCode.Value = EVMETOR.Renbenor.Common.Global.GVar.BranchNo;
                    }
                }
            }

        }

        protected virtual void LoadToolBar()
        {
            // Overrides must still add items named tliSet and tliPrint, because QueryData and
            // RefreshToolBar index them by these names.
            ToolStripItem tsi = tlMain.Items.Add("设置(&H)", Resources.sheet_detail_set, new EventHandler(this.tlMain_Setting));
            tsi.Name = "tliSet";

            tsi = tlMain.Items.Add("打印(&P)", Resources.sheet_detail_print, new EventHandler(this.tlMain_Print));
            tsi.Name = "tliPrint";

            this.RefreshToolBar();
        }
        /// <summary>
        /// Enables both items, then disables each one whose grant MenuModel denies; with no
        /// MenuModel, both stay enabled. If either item is missing, the method does nothing.
        /// </summary>
        private void RefreshToolBar()
        {
            //异常处理           
            if (this.tlMain == null || !this.tlMain.Items.ContainsKey("tliSet") || !this.tlMain.Items.ContainsKey("tliPrint"))
            {
                return;
            }
            this.tlMain.Items["tliSet"].Enabled = true;
            this.tlMain.Items["tliPrint"].Enabled = true;
            if (MenuModel != null)
            {
                if (!MenuModel.GrantSetting)
                {
                    this.tlMain.Items["tliSet"].Enabled = false;
                }
                if (!MenuModel.GrantPrint)
                {
                    this.tlMain.Items["tliPrint"].Enabled = false;
                }
            }
        }
        protected virtual void tlMain_Setting(object sender, EventArgs e)
        {
            // Columns are rebuilt before the modal FrmSet edits dgvSearch.ListColumn. The saved
            // layout is then applied again and the query reruns, however the dialog was closed.
            InitGridViewColumns();
            var frm = new EVMETOR.Renbenor.Client.FormCommon.FrmSet(false,dgvSearch.ListColumn, null, this.Name, this.Text, false);
            frm.ShowDialog();
            base.SetDataGridViewColumns(dgvSearch,this.Name, 1);

            QueryData();

        }
        /// <summary>
        /// 获取整个打印信息
        /// </summary>
        protected virtual ReportParameterEntity BuildReportParameter()
        {
            // Default print parameters: the form text as title, the "BaseInfo" template and the
            // operator id. The grid's current table is the data unless tlMain_Print supplies
            // another one.
            ReportParameterEntity reportModel = new ReportParameterEntity();
            reportModel.ReportName = this.Text;
            reportModel.TemplateName = "BaseInfo";
            List<ReportParameter> rptParams = new List<ReportParameter>();
            rptParams.Add(new ReportParameter("print_title", reportModel.ReportName));
            rptParams.Add(new ReportParameter("inoper_id", Global.GOper.OperId));
            reportModel.ReportParams = rptParams.ToArray();
            reportModel.DataSource = dgvSearch.DtSource;
            reportModel.ListColumn = dgvSearch.ListColumn.Cast<object>().ToList();
            return reportModel;
        }
        /// <summary>
        /// 打印
        /// </summary>
        protected virtual void tlMain_Print(object sender, EventArgs e)
        {
            // Printing needs at least one grid row; the data is then fetched again rather than
            // taken from the grid.
            if (this.dgvSearch.Rows.Count > 0)
            {
                DataTable dt = null;
                if (SubReportName.Contains("_") && SubReportName.StartsWith("FrmMft", StringComparison.CurrentCultureIgnoreCase))
                {
                    // In the FrmMft path, the DAL method runs synchronously on the UI thread, and
                    // approve_flag codes 0 and 1 are replaced with text labels.
                    RptForMftDal dal = new RptForMftDal();
                    MethodInfo mi = typeof(RptForMftDal).GetMethod(InvokeMethodName);
                    _queryModel = this.AutoModelBinding(_queryModel); 
                    dt = (DataTable)mi.Invoke(dal, new object[] { _queryModel });
                    var referencesDic = new Dictionary<string, string> { { "0", "未审核" }, { "1", "已审核" } };
                    dt = EnumTraslateToCH(dt, "approve_flag", referencesDic);
                }
                else
                {
                    dt = GetAllDataForPrint();
                }
                // The same grouping as in GetData is applied, so the printout matches the grid's
                // grouped shape.
                if (GroupColumns != null && GroupColumns.Length > 0)
                {
                    var sumColumns = dgvSearch.ListColumn.Where(c => c.IsSum).Select(c => c.ColumnName).ToArray();
                    dt = dt.GroupBy(GroupColumns, sumColumns, MergeColumns);
                }
                ReportParameterEntity parameters = BuildReportParameter();
                if (parameters != null)
                {
                    // EnumTraslateToCH returns null for an empty table or one without
                    // approve_flag; in that case the report keeps the grid's own DtSource.
                    if (dt != null)
                    {
                        parameters.DataSource = dt;
                    }
                    FrmReportPrint printForm = new FrmReportPrint(parameters);
                    printForm.ShowDialog();
                }
            }
            else
            {
                MsgBox.Show( "无打印信息!");
            }
        }
        /// <summary>
        /// 获取打印的所有数据
        /// </summary>
        public DataTable GetAllDataForPrint()
        {
            // A fresh PagingDataModel is used, not the grid's current one. FrmProcessing runs the
            // named method with _sheetWhere while a modal wait dialog shows, and its table is read
            // after the dialog closes and before it is disposed.
            PagingDataModel pmodel = new PagingDataModel();
            SetPagingDataModelBeforeExecute(pmodel, dgvSearch);
            var frm = new FrmProcessing(pmodel, _sheetWhere, _InvokeMethodName, "正在检索打印数据，请稍等......");
            frm.ShowDialog();
            DataTable dtx = frm.dt;
            frm.Dispose();
            return dtx;
        }

        #region 查询
        /// <summary>
        /// Returning false cancels the query silently, so overrides show their own message.
        /// </summary>
        protected virtual bool CheckCondictions()
        {
            return true;
        }
        /// <summary>
        /// Hook for derived forms to build the query conditions; QueryData reads fields from the
        /// result right away.
        /// </summary>
        protected virtual SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            return null;
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        protected virtual void QueryData()
        {
            // Runs on the UI thread: it validates, locks the UI, stamps the conditions with the
            // user's data grants and starts GetData on a new thread.
            try
            {
                if (!DesignMode)
                {
                    if (!GCommonBll.CheckDbConnect())
                    {
                        MsgBox.Show("无法连接到服务器，请检查连接后重试。");
                        return;
                    }
                    if (!CheckCondictions()) { return; }
                    // A disabled Search button means a query is already loading, so Enter, header
                    // clicks or paging during a load are ignored.
                    if (!btnSearch.Enabled) { return; }

                    _sheetWhere = GetSqlWhereCondtions();

                    // The form with CardID "FrmBacthStockSum" cannot query without an item number.
                    if (_sheetWhere.CardID != null && _sheetWhere.CardID.Equals("FrmBacthStockSum") && string.IsNullOrEmpty(_sheetWhere.ItemNo))
                    {
                        MsgBox.Show( "请选择货号后查询！");
                        return;
                    }
                    // These stay disabled until RefreshStatus or ThdErrProcUI enables them again.
                    tlMain.Items["tliSet"].Enabled = false;
                    tlMain.Items["tliPrint"].Enabled = false;
                    btnSearch.Enabled = false;
                    dgvSearch.DataSource = null;
                    dgvSearch.IsDataLoading = true;
                    this.dgvSearch.Refresh();
                    // DoEvents lets the cleared grid and its loading state repaint before the
                    // thread starts.
                    Application.DoEvents();

                    // Grant fields are overwritten from the globals on every query, so values set
                    // by a subclass do not survive.
                    this._sheetWhere.DataGrantBranch = Global.GVar.BranchNo;
                    this._sheetWhere.DataGrantType = Global.GOper.DataGrantType;
                    this._sheetWhere.ItemBrandDataGrant = Global.GOper.ItemBrandDataGrant;
                    this._sheetWhere.ItemClsDataGrant = Global.GOper.ItemClsDataGrant;
                    _sheetWhere.ConditionEx =_strConditionEx;
                    PagingDataModel model = new PagingDataModel();
                    if (!String.IsNullOrEmpty(_sortCol))
                    {
                        // For example, _sortCol "amount" with "desc" gives " amount desc".
                        model.ColSortStr = " " + _sortCol + " " + _sortOrder;
                    }
                    SetPagingDataModelBeforeExecute(model, dgvSearch);

                    if (_thread != null)
                    {
                        // Aborting the previous worker means its result never reaches the grid;
                        // only the newest query binds.
                        _thread.Abort();
                    }
                    _thread = new Thread(new ParameterizedThreadStart(GetData));
                    _thread.Start(model);
                }
            }
            catch (Exception ex)
            {
                // Restores the controls, then rethrows a new Exception that carries only the
                // message.
                RefreshToolBar();
                btnSearch.Enabled = true;
                dgvSearch.IsDataLoading = false;
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="obj"></param>
        public void GetData(object obj)
        {
            // Runs on the worker thread, so every control update goes through Invoke or
            // RefreshStatus.
            try
            {
                if (!GCommonBll.CheckDbConnect())
                {
                    MsgBox.Show("无法连接到服务器，请检查连接后重试。");
                    if (dgvSearch.InvokeRequired)
                    {
                        this.Invoke(INS_ThdErrProcUI);
                    }
                    else
                    {
                        ThdErrProcUI();
                    }
                    return;
                }
                DataTable dt = null;
                PagingDataModel param = obj as PagingDataModel;
                Stopwatch sw = new Stopwatch();
                sw.Start();
                // The FrmMft path passes only _queryModel; the other path passes _sheetWhere and
                // the paging model.
                if (SubReportName.Contains("_") && SubReportName.StartsWith("FrmMft", StringComparison.CurrentCultureIgnoreCase))
                {
                    RptForMftDal dal = new RptForMftDal();
                    MethodInfo mi = typeof(RptForMftDal).GetMethod(InvokeMethodName);
                    _queryModel = this.AutoModelBinding(_queryModel);
                    dt = (DataTable)mi.Invoke(dal, new object[] { _queryModel });
                }
                else
                {
                    RptQueryBll bll = new RptQueryBll();
                    Type bllType = bll.GetType();
                    //通过反射调用查询方法
                    param.GeAllData = true;
                    MethodInfo mi = bllType.GetMethod(_InvokeMethodName);
                    dt = (DataTable)mi.Invoke(bll, new object[] { _sheetWhere, param });
                }
                // The advanced condition filters the loaded rows on the client: for " and qty >
                // 5", the leading spaces are trimmed and "and" is removed, leaving " qty > 5" for
                // Select.
                if (!string.IsNullOrEmpty(_sheetWhere.ConditionEx) && dt.Rows.Count > 0)
                {
                    string conditionEx = _sheetWhere.ConditionEx.TrimStart(' ');

                    if (conditionEx.StartsWith("and", StringComparison.CurrentCultureIgnoreCase))
                    {
                        conditionEx = conditionEx.Substring(3, conditionEx.Length - 3);
                    }

                    var ds = dt.Select(conditionEx);
                    if (ds.Length > 0)
                    {
                        dt = ds.CopyToDataTable();
                    }
                    else
                    {
                        // When nothing matches, the rows are cleared but the columns stay, so the
                        // grid still shows its headers.
                        dt.Rows.Clear();
                    }
                }

                SetPagingDataModelAfterExecute(param, dgvSearch);
                sw.Stop();
                //增加DataTable新列
                if (dgvSearch.ListColumn != null)
                {
                    // Each configured new column that the table lacks is added as a decimal
                    // expression column, with CalculateType as its expression.
                    dgvSearch.ListColumn.Where(c => c.IsNewColumn && !dt.Columns.Contains(c.ColumnName))
                        .ToList()
                        .ForEach(li => {
                            dt.Columns.Add(li.ColumnName, typeof(decimal), li.CalculateType);
                        });
                    dt.AcceptChanges();
                }
                //分组处理
                if (GroupColumns != null && GroupColumns.Length > 0)
                {
                    var sumColumns = dgvSearch.ListColumn.Where(c => c.IsSum).Select(c => c.ColumnName).ToArray();
                    // The GroupBy extension groups by GroupColumns, sums the columns marked IsSum
                    // and merges MergeColumns.
                    dt = dt.GroupBy(GroupColumns, sumColumns, MergeColumns);
                }
                var obje = new ControlRefresh
                {
                    DtSource = dt,
                    DataModel = param,
                };
                var setconsumetime = "";
                // Above 1000 ms, whole seconds by integer division (2750 ms gives "2"); otherwise
                // two decimals (420 ms gives "0.42", 1000 ms gives "1.00").
                if (sw.ElapsedMilliseconds > 1000)
                {
                    var tt = sw.ElapsedMilliseconds / 1000;
                    setconsumetime = (tt).ToString();
                }
                else
                {
                    var x = Convert.ToDecimal(sw.ElapsedMilliseconds) / 1000;
                    setconsumetime = x.ToString("F2");
                }
                obje.ListTitleText = "查询结果[耗时:" + setconsumetime + "秒]";
                RefreshStatus(obje);


            }
            catch (Exception ex)
            {
                // Every exception but an abort is reported; reflection wraps failures from the
                // invoked query method in TargetInvocationException, so the real SQL error is the
                // inner one.
                if (ex.InnerException != null)
                {
                    // Clearing the field means a later QueryData or dispose does not try to abort
                    // this ended thread.
                    if (_thread != null)
                    {
                        _thread = null;
                    }
                    SqlException sqlexception = ex.InnerException as SqlException;
                    if (sqlexception != null)
                    {
                        // Error numbers 2, 233 and 10054, or messages containing "error: 0" or
                        // "error: 40", are reported as a lost connection; other SQL errors show
                        // the general query message.
                        if (sqlexception.Number == 2 || sqlexception.Number == 233 || sqlexception.Number == 10054 || sqlexception.Message.IndexOf("error: 0") > 0 || sqlexception.Message.IndexOf("error: 40") > 0)
                        {
                            MsgBox.Show("与服务器的连接已断开，请检查连接!");

                        }
                        else
                        {
                            MsgBox.Show("查询异常" + ex.Message);
                        }
                    }
                    else
                    {
                        MsgBox.Show("查询异常" + ex.Message);
                    }
                    if (dgvSearch.InvokeRequired)
                    {
                        this.Invoke(INS_ThdErrProcUI);
                    }
                    else
                    {
                        ThdErrProcUI();
                    }
                }
                else if (!(ex is ThreadAbortException))
                {
                    MsgBox.Show("查询异常" + ex.Message);
                    if (dgvSearch.InvokeRequired)
                    {
                        this.Invoke(INS_ThdErrProcUI);
                    }
                    else
                    {
                        ThdErrProcUI();
                    }
                }
            }
        }
        /// <summary>
        /// 分组列
        /// </summary>
        protected virtual string[] GroupColumns { get; set; }
        /// <summary>
        /// 合并列
        /// </summary>
        protected virtual string[] MergeColumns { get; set; }
        /// <summary>
        /// Returns a copy in which columnName is replaced by a string column of labels, moved to
        /// the last position. Keys not in the dictionary keep their value (for example, 1 becomes
        /// the label and 2 stays "2"). A null table, an empty table or a missing column gives null.
        /// </summary>
        private DataTable EnumTraslateToCH(DataTable table, string columnName, Dictionary<string, string> referencesDic)
        {
            DataTable tableCopy = null;
            if (table != null && table.Rows.Count > 0)
            {
                bool hasColumn = table.Columns.OfType<DataColumn>().Any(col => col.ColumnName.Equals(columnName));
                if (hasColumn)
                {
                    tableCopy = table.Copy();
                    DataColumn columnNew = new DataColumn(columnName + "_Template", typeof(string));
                    tableCopy.Columns.Add(columnNew);
                    tableCopy.Rows.OfType<DataRow>().ToList().ForEach(r =>
                    {
                        var key = r[columnName];
                        r[columnName + "_Template"] = key != null && referencesDic.ContainsKey(key.ToString()) ? referencesDic[key.ToString()] : key;
                    });
                    tableCopy.Columns.Remove(columnName);
                    columnNew.ColumnName = columnName;
                }
            }
            return tableCopy;
        }
        /// <summary>
        /// 控件更新
        /// </summary>
        public void RefreshStatus(ControlRefresh model)
        {
            // On the worker thread it posts itself to the UI thread with BeginInvoke and returns
            // at once, so the worker can finish.
            if (dgvSearch.InvokeRequired)
            {
                RefreshEevent refresh = new RefreshEevent(RefreshStatus);
                this.BeginInvoke(refresh, new object[] { model });
                return;
            }
            if (_thread != null)
            {
                // If the form was disposed while the query ran, the control updates are
                // skipped.
                if (_isDispose)
                {
                    return;
                }
                // Binds the result, selects the first row, shows the elapsed-time title and
                // unlocks the UI before the style hook runs.
                dgvSearch.DataSource = model.DtSource;
                SetPagingDataModelAfterExecute(model.DataModel, dgvSearch);
                if (dgvSearch.RowCount > 0)
                {
                    dgvSearch.Rows[0].Selected = true;
                }
                dgvSearch.IsDataLoading = false;
                lblListTitle.Text = model.ListTitleText;
                btnSearch.Enabled = true;
                RefreshToolBar();
                CustomDataGridViewStyle();
            }
        }
        #endregion

        #region 界面事件
        /// <summary>
        /// 查询
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // A plain search drops any advanced filter and the server-side sort column before
            // querying.
            _strConditionEx = "";
            _dtEx = null;
            _sortCol = string.Empty;
            QueryData();
        }
        /// <summary>
        /// 高级查询
        /// </summary>
        private void btnExtQuery_Click(object sender, EventArgs e)
        {

            // The dialog gets the report name and the current columns. An empty condition leaves
            // the state unchanged; otherwise the condition gets the " and " prefix that GetData
            // strips.
            FrmQueryConEx frm = new FrmQueryConEx(SubReportName, dgvSearch.ListColumn);
            frm.ShowDialog();
            if (frm.StrCondition.Length > 0)
            {
                _strConditionEx = " and " + frm.StrCondition;
                _dtEx = frm.DtEx;
                _sortCol = string.Empty;
                QueryData();
            }
        }
        private void FrmRptQuery_Shown(object sender, EventArgs e)
        {
            //宽度小于800，需要滚动条
            if (this.Width <= 800)
            {                
                pnlCondition.AutoScroll = true;
                pnlCondition.ShowBorder = false;
            }
        }

        /// <summary>
        /// Must run on the UI thread; it ends the loading state and unlocks Search and the toolbar
        /// after a failed query.
        /// </summary>
        private void ThdErrProcUI()
        {
            dgvSearch.IsDataLoading = false;
            dgvSearch.Invalidate();
            btnSearch.Enabled = true;
            this.RefreshToolBar();
        }

        private void dgvSearch_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A left click on a header sorts on the server by querying again. The "rownum" column
            // is ignored, and nothing happens while the grid is empty.
            if (e.Button == MouseButtons.Left)
            {
                if (dgvSearch.Rows.Count > 0)
                {
                    string columnname = dgvSearch.Columns[e.ColumnIndex].Name;
                    if (columnname == "rownum")
                    {
                        return;
                    }
                    // Clicking the same column again toggles desc and asc; a new column always
                    // starts with desc.
                    if (_sortCol == columnname)
                    {
                        if (_sortOrder == "desc")
                        {
                            _sortOrder = "asc";
                        }
                        else
                        {
                            _sortOrder = "desc";
                        }
                    }
                    else
                    {
                        _sortOrder = "desc";
                    }
                    _sortCol = columnname;
                    //执行查询
                    QueryData();
                }
            }
        }

        /// <summary>
        /// 自定义表格整体样式
        /// </summary>
        public virtual void CustomDataGridViewStyle() { }
        #endregion
    }
}
