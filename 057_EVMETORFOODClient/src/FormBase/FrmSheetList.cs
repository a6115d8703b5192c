/*
 * Provides a base list form for sheets. On load it builds the toolbar, wires the grid, runs the
 * subclass control hook and then applies the subclass column list. A query asks the subclass for a
 * SheetQueryParamsEntity, adds the branch and operator data grants to it, and binds what
 * _BaseSheetBll returns to dgvMaster. Entering a grid row stores that row's sheet_no in _sheetNo,
 * and the New/Edit/Delete toolbar items and the OK/Cancel buttons act on it. This class never
 * assigns _domainModel or _BaseSheetBll; the delete and query paths use them as a subclass leaves
 * them.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using System.Diagnostics;

namespace EVMETOR.FOOD.Client.FormBase
{
    public partial class FrmSheetList : FrmList
    {
        #region Global Members
        /// <summary>
        /// 单据交易类型
        /// </summary>
        protected SheetTransNo _transNo = SheetTransNo.AllSheetTransNo;
        /// <summary>
        /// 主表领域模型
        /// </summary>
        protected IEntity _domainModel;
        /// <summary>
        /// 单据处理对象
        /// </summary>
        protected BaseSheetBll _BaseSheetBll;
        /// <summary>
        /// 主表调单单号
        /// </summary>
        protected string _sheetNo = string.Empty;
        /// <summary>
        /// 主表调单单号 (the row chosen, read by the sheet that opened this list)
        /// </summary>
        public string SheetNo { get { return _sheetNo; } }
        #endregion
        #region Constructors
        public FrmSheetList()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handles 
        private void FrmSheetList_Load(object sender, EventArgs e)
        {
            // LoadToolBar must run before InitSheetComponent, because the RowEnter handler wired
            // there looks up the tliDelete item by name and sets its Enabled flag.
            this.LoadToolBar();
            this.InitSheetComponent();
            this.InitControl();
            this.InitSheet();
        }
        #endregion

        #region Form Private Methods
        /// <summary>
        /// Empty hook for subclasses; it runs after the grid events are wired and before the
        /// columns are applied in InitSheet.
        /// </summary>
        protected virtual void InitControl()
        { 
        
        }
        /// <summary>
        /// The list returned here is assigned to dgvMaster.ListColumn in InitSheet before the
        /// columns are built; the base version supplies none.
        /// </summary>
        protected virtual List<object> SetMasterSheetColumns()
        {
            return null;
        }
        protected virtual List<object> SetDetailSheetColumns()
        {
            return null;
        }
        /// <summary>
        /// 获取单据列表信息
        /// </summary>
        protected virtual void InitSheet()
        {
            #region Set Sheet List Column
            //object for show
            dgvMaster.ListColumn = SetMasterSheetColumns();
            //set column to form
            this.SetDataGridViewColumns(dgvMaster, this.Name, DataGridViewDataSetType.CustomDataSourceSet);
            //set focus
            dgvMaster.Focus();
            #endregion

        }
        protected virtual void InitSheetComponent()
        {
            // Full-row, read-only selection means a click or double-click picks a whole sheet and
            // never starts cell editing.
            dgvMaster.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvMaster.ReadOnly = true;

            // Double-clicking a row runs the same handler as the Edit button, so it opens the
            // current _sheetNo; the sheet form applies the grants itself.
            dgvMaster.DoubleClick += new EventHandler(this.tlMain_EditSheet);
            // RowEnter keeps _sheetNo in step with the current row, so the Edit, Delete and OK
            // actions always see the row the user is on.
            dgvMaster.RowEnter += new DataGridViewCellEventHandler(this.dgvMaster_RowEnter);

            
        }
        protected virtual void LoadToolBar()
        {
            ToolStripItem tsItmNew;
            ToolStripItem tsItmEdit;
            ToolStripItem tsItmDelete;

            // The item names tliNew, tliEdit and tliDelete are the keys that the grant checks
            // below and dgvMaster_RowEnter use to find the items, so they must stay as they are.
            tsItmNew = this.tlMain.Items.Add("新建(&N)", Properties.Resources.sheet_detail_new, new EventHandler(this.tlMain_NewSheet));
            tsItmNew.Name = "tliNew";
            tsItmEdit = this.tlMain.Items.Add("修改(&M)", Properties.Resources.sheet_detail_edit, new EventHandler(this.tlMain_EditSheet));
            tsItmEdit.Name = "tliEdit";
            tsItmDelete = this.tlMain.Items.Add("删除(&D)", Properties.Resources.sheet_detail_delete, new EventHandler(this.tlMain_DelSheet));
            tsItmDelete.Name = "tliDelete";

            // Grants only ever disable items, and when MenuModel is null all three stay enabled.
            // For example, with GrantOpen true, GrantEdit false and GrantDelete true, only Delete
            // stays enabled.
            if (MenuModel != null)
            {
                if (MenuModel.GrantOpen == false)
                {
                    this.tlMain.Items["tliNew"].Enabled = false;
                    this.tlMain.Items["tliEdit"].Enabled = false;
                    this.tlMain.Items["tliDelete"].Enabled = false;
                }
                if (MenuModel.GrantEdit == false)
                {
                    this.tlMain.Items["tliNew"].Enabled = false;
                    this.tlMain.Items["tliEdit"].Enabled = false;

                }
                if (MenuModel.GrantDelete == false)
                {
                    this.tlMain.Items["tliDelete"].Enabled = false;
                }

            }

        }

        /// <summary>
        /// Get common sql where conditon for sheet query
        /// </summary>
        /// <returns></returns>
        protected virtual SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // QueryData writes the grant fields into the returned object straight away, so an
            // override used for querying must return an instance.
            return null; 
        }
        protected virtual void QueryData()
        {
            // Returning in design mode keeps the designer from calling into the BLL.
            if (this.DesignMode) return;

            // The timing covers building the conditions, fetching and binding. For example, 250
            // elapsed milliseconds sets the title to 查询结果[耗时:250毫秒].
            Stopwatch SqlStopWatch = new Stopwatch();
            SqlStopWatch.Start();

            this.Cursor = Cursors.WaitCursor;

            SheetQueryParamsEntity conditions = this.GetSqlWhereCondtions();

            //设置查询方式的权限
            conditions.DataGrantBranch = GVar.BranchNo;
            // The grant values come from the global branch and operator settings, so the BLL can
            // limit the rows to what this operator may see.
            conditions.DataGrantType = GOper.DataGrantType;
            conditions.ItemBrandDataGrant = GOper.ItemBrandDataGrant;
            conditions.ItemClsDataGrant = GOper.ItemClsDataGrant;

            dgvMaster.DtSource = _BaseSheetBll.GetData(conditions);
            dgvMaster.DataBind();

            // Selecting the first row after the rebind gives the user a starting row whenever the
            // query returned anything.
            if (dgvMaster.RowCount > 0)
            {
                dgvMaster.Rows[0].Selected = true;
            }

            this.Cursor = Cursors.Default;

            SqlStopWatch.Stop();

            lblSheetListTitle.Text = "查询结果" + "[耗时:" + SqlStopWatch.ElapsedMilliseconds.ToString() + "毫秒]";

        
                      
        }

        #endregion

        #region Event Handles for Controls

        #region ToolStrip Event Handles
        protected virtual void tlMain_NewSheet(object sender, EventArgs e)
        {
            // The sheet form type is found by name: the namespace of the runtime (subclass) type,
            // then "FrmSheet", then the _transNo enum name. A name without an assembly only
            // resolves within the calling assembly or mscorlib. The parameterless constructor
            // opens an empty sheet.
            FrmSheet newSheet = (FrmSheet)Activator.CreateInstance(Type.GetType(string.Format("{0}.FrmSheet{1}", this.GetType().Namespace, _transNo)));
            newSheet.MenuModel = MenuModel;
            newSheet.ShowDialog();
            newSheet.Dispose();
            // Re-querying after the dialog closes makes the list show any sheet that was added or
            // changed.
            this.QueryData();
        }
        protected virtual void tlMain_EditSheet(object sender, EventArgs e)
        {
            if (dgvMaster.RowCount <= 0) return;

            // Here the one-argument constructor receives _sheetNo, so the sheet form opens the
            // selected sheet.
            FrmSheet newSheet = (FrmSheet)Activator.CreateInstance(Type.GetType(string.Format("{0}.FrmSheet{1}", this.GetType().Namespace, _transNo)), _sheetNo);
            newSheet.MenuModel = MenuModel;
            newSheet.ShowDialog();
            newSheet.Dispose();
            this.QueryData();
        }
        protected virtual void tlMain_DelSheet(object sender, EventArgs e)
        {
            // With no selected sheet number or an empty grid, there is nothing to delete.
            if (string.IsNullOrEmpty(_sheetNo)) return;
            if (dgvMaster.RowCount <= 0) return;

            //Message box to confirm the deletion
            if (MsgBox.ShowYesNo("确认删除所选单据[" + _sheetNo.Trim() + "]？") == DialogResult.Yes)
            {
                // Setting sheet_no on the shared _domainModel is what makes both IsApprove and
                // DeleteSheet act on the selected sheet.
                GCommonBll.SetEntityFieldValue(_domainModel, "sheet_no", _sheetNo);

                // An approved sheet is refused here, and the list is re-queried so the row's
                // approve flag and the Delete button reflect the server state.
                if (_BaseSheetBll.IsApprove(_domainModel) == true) {
                    MsgBox.Show("该单据已审核，不能删除！");
                    this.QueryData();
                    return;
                }

                if (_BaseSheetBll.DeleteSheet(_domainModel))
                {
                    MsgBox.Show("单据删除成功！");
                }
                else
                {
                    MsgBox.Show("单据删除失败！");
                }

                this.QueryData();
            }
        }

        #endregion

        
        /// <summary>  
        /// 检查单据是否已审核
        /// </summary>
        /// <param name="sheet_no">单据号</param>
        /// <returns></returns>
        protected virtual bool IsApprove(string sheet_no)
        {

            return false;
        }
        /// <summary>
        /// 用于值的切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void dgvMaster_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The grid row index is mapped through the DataTable's DefaultView, so rows follow the
            // view's current sort. The grid's DataSource must be a DataTable.
            DataRowView drvData = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            _sheetNo = drvData["sheet_no"].ToString().Trim();

            // An approve_flag of exactly "1" disables Delete. The grant check below then disables
            // it whenever GrantDelete or GrantOpen is false, whatever the flag says.
            if (drvData["approve_flag"].ToString() == "1")
            {
                //已审核单据不允许删除
                this.tlMain.Items["tliDelete"].Enabled = false;
            }
            else
            {
                this.tlMain.Items["tliDelete"].Enabled = true; 
            }

            if (MenuModel != null)
            {  
                if (MenuModel.GrantDelete == false || MenuModel.GrantOpen == false)
                {
                    this.tlMain.Items["tliDelete"].Enabled = false;
                }
            }
            
        }


        #endregion

        private void btnQuery_Click(object sender, EventArgs e)
        {
            this.QueryData();
        }

        /// <summary>
        /// 确定: the sheet of the current row is the one the sheet form opens (SheetNo).
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // _sheetNo keeps the current row's number, so a caller that sees OK can read it
            // through SheetNo.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 取消: no sheet is handed back.
        /// </summary>
        private void btnESC_Click(object sender, EventArgs e)
        {
            // Clearing _sheetNo first means a caller reading SheetNo after Cancel gets an empty
            // string.
            _sheetNo = string.Empty;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

 }
}
