/*
 * Base report-query screen: a Search click, the Enter key, a column-header click, a page change, a
 * column-settings change or an advanced query all lead to QueryData. QueryData locks the toolbar,
 * the Search button and the parent's tree, builds the condition entity and starts a worker thread.
 * On that thread GetData calls the RptQueryBll method named by InvokeMethodName through
 * reflection, times it, and passes the table and paging model to RefreshStatus. RefreshStatus
 * moves back to the UI thread to bind the grid, mark the sort column, show the elapsed time and
 * unlock the controls. Subclasses supply columns, controls, validation and conditions through the
 * virtual hooks.
 */
using System;
using ReportParameterEntity = EVMETOR.Renbenor.Client.ReportParameterEntity;
using DataGridViewEx = EVMETOR.ExControls.DataGridViewEx;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Client.UControls;
namespace EVMETOR.FOOD.Client.FormBase
{
	public partial class FrmRptQuery:FrmList
	{
		/// <summary>
		/// The paging handler is not attached here; Load attaches it after the toolbar and columns
		/// are built.
		/// </summary>
		public FrmRptQuery()
		{
			InitializeComponent();
			Disposed += new EventHandler(FrmRptQuery_Disposed);
			dgvSearch.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgvSearch_ColumnHeaderMouseClick);
		}

		/// <summary>
		/// _SortName holds the sort column of the previous query. If the grid's SortName still
		/// equals it, the direction flips: "desc" becomes "asc" and anything else becomes "desc".
		/// Otherwise the column is remembered and starts at "asc", so two clicks on the same column
		/// give asc and then desc.
		/// </summary>
		void dgvSearch_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			// An empty grid or a non-left click does not trigger a re-query.
			if (dgvSearch.Rows.Count <= 0)
				return;
			string name = dgvSearch.Columns[e.ColumnIndex].Name;
			// The row-number column is not sortable.
			if (name == "rownum")
				return;
			if (_SortName == dgvSearch.SortName)
			{
				if (dgvSearch.Direction == "desc")
					dgvSearch.Direction = "asc";
				else
					dgvSearch.Direction = "desc";
			}
			else
			{
				_SortName = dgvSearch.SortName;
				dgvSearch.Direction = "asc";
			}
			// Going back to page 1 is needed because the sort order changed.
			this.dgvSearch.PageIndex = 1;
			QueryData();
		}

		/// <summary>
		/// Public RptQueryBll method that GetData invokes by name with (SheetQueryParamsEntity,
		/// PagingDataModel); it must return a DataTable.
		/// </summary>
		private string _InvokeMethodName = string.Empty;
		public string InvokeMethodName
		{
			get
			{
				return _InvokeMethodName;
			}
			set
			{
				_InvokeMethodName = value;
			}
		}

		/// <summary>
		/// Passed to FrmQueryConEx to select which advanced conditions it offers.
		/// </summary>
		private string _subReportName = string.Empty;

		public string SubReportName
		{
			get { return _subReportName; }
			set { _subReportName = value; }
		}

		/// <summary>
		/// Extra condition text from the advanced query, stored with a leading " and ", copied into
		/// every query's ConditionEx, and cleared by a plain Search.
		/// </summary>
		private string _strConditionEx = string.Empty;

		public string StrConditionEx
		{
			get { return _strConditionEx; }
		}

		private void FrmBaseQuery_Load(object sender, EventArgs e)
		{
			// Forms narrower than 820 px let the condition panel scroll instead of clipping.
			if (this.Width < 820)
			{
				pnlCondition.AutoScroll = true;
				pnlCondition.ShowBorder = false;
			}

			// Docked controls at the back of the z-order dock first, so this keeps the title above
			// the toolbar.
			this.lblListTitle.SendToBack();

			LoadToolBar();
			InitGridViewColumns();
			dgvSearch.PagingEvent += new DataGridViewEx.PagingEventHandler(dgvSearch_PagingEvent);

			// Places the advanced query button 2 px to the right of Search on the same row.
			this.btnExtQuery.Location = new Point(this.btnSearch.Location.X + this.btnSearch.Width + 2, this.btnSearch.Location.Y);

			InitBranchNo();
			InitControls();
		}

		/// <summary>
		/// 初始化查询选择框
		/// </summary>
		protected virtual void InitGridViewColumns()
		{
		}

		/// <summary>
        ///初始化门店  查询门店控件的状态(1门店登陆的话只显示本门店的，不能修改)
		/// </summary>
		protected void InitBranchNo()
		{
			// Only controls placed directly on pnlCondition are examined; single-branch pickers
			// are locked to the logged-in branch.
			foreach (Control c in this.pnlCondition.Controls)
			{
				if (c is UCSearchCode)
				{
					UCSearchCode search = c as UCSearchCode;
					if (search.SearchFlag == SearchCodeFlag.SINGLE_BRANCH)
					{
						search.isEnable = false;
						search.isButtonEnable = false;
						search.Value = GVar.BranchNo;
					}
				}
			}
		}

		/// <summary>
		/// 页面控件默认值及绑定事件
		/// </summary>
		protected virtual void InitControls()
		{
		}

		/// <summary>
		/// 查询分页重绘
		/// </summary>
		/// <param name="e"></param>
		protected virtual void dgvSearch_PagingEvent(PagingEventArg e)
		{
			// Conditions are rebuilt by GetSqlWhereCondtions on every page change, so edited
			// inputs apply to the new page.
			QueryData();
		}

		/// <summary>
		/// 加载工具栏图标及事件
		/// </summary>
		protected virtual void LoadToolBar()
		{
			// The items are named so RefreshToolBar and QueryData can look them up by key.
			ToolStripItem tlItem = tlMain.Items.Add("设置(&H)", Properties.Resources.sheet_detail_set, new EventHandler(this.tlMain_Setting));
			tlItem.Name = "tliSet";

			tlItem = tlMain.Items.Add("打印(&P)", Properties.Resources.sheet_detail_print, new EventHandler(this.tlMain_Print));
			tlItem.Name = "tliPrint";

			tlItem = tlMain.Items.Add("退出(&C)", Properties.Resources.sheet_master_exit, new EventHandler(this.tlMain_Close));
			tlItem.Name = "tliClose";
			tlItem.Alignment = ToolStripItemAlignment.Right;

			RefreshToolBar();
		}

		private void RefreshToolBar()
		{
			// Everything is re-enabled first, including the parent's trvList tree that QueryData
			// disabled; then the menu grants switch off Setting and Print where they are not
			// allowed.
			tlMain.Items["tliSet"].Enabled = true;
			tlMain.Items["tliPrint"].Enabled = true;
			tlMain.Items["tliClose"].Enabled = true;

			if (this.ParentForm != null)
				((ParentForm.Controls.Find("trvList", true)[0] as TreeViewEx)).Enabled = true;

			if (this.MenuModel != null)
			{
				if (!this.MenuModel.GrantSetting)
					tlMain.Items["tliSet"].Enabled = false;

				if (!this.MenuModel.GrantPrint)
					tlMain.Items["tliPrint"].Enabled = false;
			}
		}

		/// <summary>
		/// 自定义表格列 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void tlMain_Setting(object sender, EventArgs e)
		{
			// FrmSet edits the column list; SetDataGridViewColumns then reapplies the stored
			// layout for this form name, and the data is reloaded to match.
			FrmSet frm = new FrmSet(false, this.dgvSearch.ListColumn, null, this.Name, this.Text);
			frm.ShowDialog();
			SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
			QueryData();
		}

		/// <summary>
		/// 退出
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void tlMain_Close(object sender, EventArgs e)
		{
			DialogResult returnValue = MsgBox.ShowYesNo("确定要退出吗?");
			if (returnValue == DialogResult.Yes)
			{
				// A running query thread is stopped before the hosting parent form closes.
				if (_thread != null)
				{
					_thread.Abort();
				}
				this.ParentForm.Close();
			}
		}

		/// <summary>
		/// 构建报表参数
		/// </summary>
		/// <returns></returns>
		protected virtual ReportParameterEntity BuildReportParameter()
		{
			// Uses the "BaseInfo" template with the form text as print title and the operator id.
			ReportParameterEntity reportParameter = new ReportParameterEntity();
			reportParameter.ReportName = this.Text;


			reportParameter.TemplateName = "BaseInfo";
			List<ReportParameter> list = new List<ReportParameter>();
			list.Add(new ReportParameter("print_title", reportParameter.ReportName));
			list.Add(new ReportParameter("inoper_id", GOper.OperId));
			reportParameter.ReportParams = list.ToArray();

			reportParameter.DataSource = dgvSearch.DtSource;

			List<object> columns = new List<object>();
			// Columns follow the grid's display order: for grid columns [b, a] and a ListColumn of
			// [a, b] the result is [b, a]. A ListColumn entry is added once for each grid column
			// whose name it matches.
			foreach (DataGridViewColumn dc in dgvSearch.Columns)
			{
				foreach (object o in (List<object>)dgvSearch.ListColumn)
				{
					DataColumnParm _dc = o as DataColumnParm;
					if (_dc != null)
					{
						if (_dc.ColumnName == dc.Name)
							columns.Add(o);
					}
				}
			}
			reportParameter.ListColumn = columns;

			return reportParameter;
		}

		/// <summary>
		/// 打印(设计类型的报表)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void tlMain_Print(object sender, EventArgs e)
		{
			// The whole result set replaces the single page in DtSource when it can be fetched;
			// otherwise the current page is printed.
			if (dgvSearch.Rows.Count > 0)
			{
				DataTable dt = GetAllDataForPrint();
				//创建打印报表参数
				ReportParameterEntity reportParameter = BuildReportParameter();
				if (reportParameter != null)
				{
					if (dt != null)
					{
						//1.打印支持所有数据
						reportParameter.DataSource = dt;
					}

                    FrmReportPrint frmPrint = new FrmReportPrint(reportParameter);
					frmPrint.ShowDialog();
				}
			}
			else
			{
				MsgBox.Show("无打印信息!");
			}
		}

		/// <summary>
		/// 获取打印全部数据
		/// </summary>
		/// <returns></returns>
		public DataTable GetAllDataForPrint()
		{
			// Reuses _sheetWhere from the last QueryData, so printing follows the last executed
			// conditions, not unsubmitted edits in the inputs.
			PagingDataModel model = new PagingDataModel();
			SetPagingDataModelBeforeExecute(model, dgvSearch);
			FrmProcessing frm = new FrmProcessing(model, _sheetWhere, _InvokeMethodName, "正在检索打印数据，请稍等......");
			frm.ShowDialog();
			DataTable dt = frm.dt;
			frm.Dispose();
			return dt;
		}

		/// <summary>
		/// 检查查询条件
		/// </summary>
		/// <returns></returns>
		protected virtual bool CheckCondictions()
		{
			// Returning false cancels the query without changing the UI.
			return true;
		}
		/// <summary>
		/// 获取查询条件
		/// </summary>
		/// <returns></returns>
		protected virtual SheetQueryParamsEntity GetSqlWhereCondtions()
		{
			// Overrides must return an entity, because QueryData sets grant and advanced fields on
			// the result directly.
			return null;
		}

		/// <summary>
		/// 查询
		/// </summary>
		protected virtual void QueryData()
		{
			try
			{
				if (!this.DesignMode)
				{
					if (!CheckCondictions())
						return;

					// A disabled Search button means a query is still running; this blocks
					// re-entry from Enter, paging and header clicks.
					if (!this.btnSearch.Enabled)
						return;

					tlMain.Items["tliSet"].Enabled = false;
					tlMain.Items["tliPrint"].Enabled = false;
					tlMain.Items["tliClose"].Enabled = false;
					if (this.ParentForm != null)
						(ParentForm.Controls.Find("trvList", true)[0] as TreeViewEx).Enabled = false;
					btnSearch.Enabled = false;
					// The grid is cleared and its loading state is painted at once through
					// DoEvents, before the worker starts.
					dgvSearch.DataSource = null;
					dgvSearch.IsDataLoading = true;
					dgvSearch.Refresh();
					Application.DoEvents();

					_sheetWhere = GetSqlWhereCondtions();
					_sheetWhere.DataGrantBranch = GVar.BranchNo;
					_sheetWhere.DataGrantType = GOper.DataGrantType;
					_sheetWhere.ItemBrandDataGrant = GOper.ItemBrandDataGrant;
					_sheetWhere.ItemClsDataGrant = GOper.ItemClsDataGrant;
					_sheetWhere.ConditionEx = _strConditionEx;

					PagingDataModel model = new PagingDataModel();
					SetPagingDataModelBeforeExecute(model, dgvSearch);

					// Any earlier worker is aborted before _thread is replaced, so only the latest
					// query reaches RefreshStatus.
					if (_thread != null)
					{
						_thread.Abort();
					}
					_thread = new Thread(GetData);//创建线程
					_thread.Start(model);
				}
			}
			catch (Exception ex)
			{
				// Restores the controls locked above, then rethrows with only the message.
				RefreshToolBar();
				this.btnSearch.Enabled = true;
				dgvSearch.IsDataLoading = false;
				throw new Exception(ex.Message);
			}
		}

		/// <summary>
		/// 获取查询数据
		/// </summary>
		/// <param name="obj"></param>
		public void GetData(object obj)
		{
			PagingDataModel model = obj as PagingDataModel;
			Stopwatch sw = new Stopwatch();
			sw.Start();
			RptQueryBll bll = new RptQueryBll();
			Type type = bll.GetType();
			// This runs on the worker thread, so it must not touch controls; all grid work is left
			// to RefreshStatus.
			MethodInfo mi = type.GetMethod(_InvokeMethodName);
			DataTable dt = (DataTable)mi.Invoke(bll, new object[] { _sheetWhere, model });
			SetPagingDataModelAfterExecute(model, dgvSearch);
			sw.Stop();

			ControlRefresh callbackModel = new ControlRefresh();
			callbackModel.DtSource = dt;
			callbackModel.DataModel = model;
			string strSencond = string.Empty;
			// Over 1000 ms shows whole seconds (2750 ms gives "2"); otherwise two decimals (450 ms
			// gives "0.45", exactly 1000 gives "1.00").
			if (sw.ElapsedMilliseconds > 1000)
			{
				strSencond = (sw.ElapsedMilliseconds / 1000).ToString();
			}
			else
			{
				strSencond = ((decimal)sw.ElapsedMilliseconds / 1000m).ToString("F2");
			}
			callbackModel.ListTitleText = "查询结果[耗时:" + strSencond + "秒]";//耗时秒
            
			RefreshStatus(callbackModel);
		}

		//线程回调委托参数对象
		public class ControlRefresh
		{
			public string ListTitleText { get; set; }
			public DataTable DtSource { get; set; }
			public PagingDataModel DataModel { get; set; }
		}

		//委托处理程序
		private delegate void RefreshEevent(ControlRefresh model);//定义委托

		public void RefreshStatus(ControlRefresh model)
		{
			// Called from the worker, it queues itself on the UI thread with BeginInvoke and
			// returns without waiting.
			if (dgvSearch.InvokeRequired)
			{
				RefreshEevent eventHandler = new RefreshEevent(RefreshStatus);
				this.BeginInvoke(eventHandler, model);//线程委托
			}
			else
			{
				if (_thread != null)
				{
					// A form disposed while the query ran is left untouched.
					if (_isDispose)
						return;
					dgvSearch.DtSource = model.DtSource;
					SetPagingDataModelAfterExecute(model.DataModel, dgvSearch);

					dgvSearch.DataBind();
					if (dgvSearch.RowCount > 0)
						dgvSearch.Rows[0].Selected = true;
					dgvSearch.IsDataLoading = false;

					// The sort column is found by name; "asc" in any case shows an ascending
					// glyph, any other direction shows a descending one.
					if (!string.IsNullOrEmpty(dgvSearch.SortName) && dgvSearch.Direction != null)
					{
						int index = -1;
						foreach (DataGridViewColumn column in dgvSearch.Columns)
						{
							if (column.Name == dgvSearch.SortName)
							{
								index = column.Index;
								break;
							}
						}
						if (index > -1)
							dgvSearch.Columns[index].HeaderCell.SortGlyphDirection = dgvSearch.Direction.ToLower() == "asc" ? SortOrder.Ascending : SortOrder.Descending;
					}
					lblListTitle.Text = model.ListTitleText;
					this.btnSearch.Enabled = true;
					RefreshToolBar();
					CustomDataGridViewStyle();
				}
			}
		}

		public virtual void CustomDataGridViewStyle()
		{

		}

		//处理回车键等动作
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Enter anywhere runs a fresh search, resetting page, sort and advanced condition, and
			// the key is consumed.
			if (keyData == Keys.Return)//回车键
			{
				btnSearch_Click(null, null);
				return true;
			}

			if (keyData == Keys.Escape)
			{
				// Escape is ignored while a query runs, because QueryData disables Close;
				// declining the prompt also ignores it.
				if (tlMain.Items["tliClose"].Enabled)
				{
					DialogResult returnValue = MsgBox.ShowYesNo("确定要退出吗?");
					if (returnValue == DialogResult.Yes)
					{
						if (_thread != null)
						{
							_thread.Abort();
						}
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// A plain search drops the advanced condition, its saved state and any sort.
		/// </summary>
		protected void btnSearch_Click(object sender, EventArgs e)
		{
			dgvSearch.PageIndex = 1;
			_strConditionEx = "";
			_dtEx = null;
			_SortName = string.Empty;
			dgvSearch.SortName = string.Empty;
			QueryData();
		}

		private void FrmRptQuery_Disposed(object sender, EventArgs e)
		{
			// The flag stops a pending RefreshStatus from binding to a disposed grid; the worker
			// is aborted only while Running, and errors here are swallowed.
			_isDispose = true;
			if (_thread != null)
			{
				try
				{
					if (_thread.ThreadState == System.Threading.ThreadState.Running)
					{
						_thread.Abort();
					}
				}
				catch
				{ }
			}
		}

		#region 高级查询
		/// <summary>
		/// Saved advanced query state, handed back to FrmQueryConEx each time it reopens.
		/// </summary>
		private DataTable _dtEx = null;
		private string _SortName = string.Empty;
		private void btnExtQuery_Click(object sender, EventArgs e)
		{
			FrmQueryConEx frmEx = new FrmQueryConEx(SubReportName, _dtEx);
			frmEx.ShowDialog();

			// An empty condition, as when the dialog returns nothing, leaves the current query
			// unchanged.
			if (frmEx.StrCondition.Length > 0)
			{
				_strConditionEx = " and " + frmEx.StrCondition;
				_dtEx = frmEx.DtEx;
				dgvSearch.PageIndex = 1;
				//高级查询则，重置排序
				_SortName = string.Empty;
				dgvSearch.SortName = string.Empty;
				QueryData();
			}
		}
		#endregion

		/// <summary>
		/// Set by QueryData and read by the worker thread and by GetAllDataForPrint.
		/// </summary>
		SheetQueryParamsEntity _sheetWhere;
		Thread _thread;
		bool _isDispose = false;
	}
}
