/*
 * Lists sheets for one business type in a grid and opens, deletes or ends the selected sheet. A
 * derived form sets _transNo, _BaseSheetBll and _domainModel and overrides the hooks that supply
 * grid columns and query conditions. On load the toolbar is built from _transNo and the menu
 * permissions, and then the grid is set up. Each time a row is entered, _sheetNo is taken from its
 * sheet_no column and the Delete and End buttons are enabled or disabled. The toolbar actions use
 * that _sheetNo: they open a detail form found by type name in a new tab, or call the BLL and then
 * run QueryData again to refresh the list.
 */
using System;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Properties;

namespace EVMETOR.Renbenor.Client.FormBase
{
    /// <summary>
    /// 单据列表窗口
    /// </summary>
    public partial class FrmSheetList : FrmList
    {
        /// <summary>
        /// 当前实体
        /// </summary>
        protected IEntity _domainModel = null;

        /// <summary>
        /// 业务逻辑类
        /// </summary>
        protected BaseSheetBll _BaseSheetBll = null;

        /// <summary>
        /// 业务类型
        /// </summary>
        protected SheetTransNo _transNo = SheetTransNo.None;

        /// <summary>
        /// 单据号
        /// </summary>
        protected string _sheetNo = string.Empty;

        /// <summary>
        /// 单据列表窗口 构造函数
        /// </summary>
        public FrmSheetList()
        {
            // InitializeComponent builds the panels, grid and toolbar, and wires btnQuery_Click
            // and FrmSheetList_Load; the toolbar starts empty and is filled later in LoadToolBar.
            InitializeComponent();
        }

        /// <summary>
        /// 加载事件。绑定、加载和初始化
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        private void FrmSheetList_Load(object sender, EventArgs e)
        {
            // LoadToolBar reads _transNo, so a derived form has to assign it before Load fires,
            // for example in its constructor; if it is left at None, the New/Edit/Delete set is
            // built. The toolbar runs first so the items that dgvMaster_RowEnter looks up by name
            // already exist.
            LoadToolBar();
            InitSheetComponent();
            InitControl();
            InitSheet();
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        protected virtual void InitControl()
        { }

        /// <summary>
        /// 设置表头列
        /// </summary>
        /// <returns>返回表头列[DataColumnParm]集合</returns>
        protected virtual List<DataColumnParm> SetMasterSheetColumns()
        {
            // The base version returns null; a derived form overrides this to describe the master
            // grid's columns.
            return null;
        }

        /// <summary>
        /// 初始化单据
        /// </summary>
        protected virtual void InitSheet()
        {
            // The column list has to be on the grid before SetDataGridViewColumns is called with
            // the grid and this form's Name.
            dgvMaster.ListColumn = SetMasterSheetColumns();
            base.SetDataGridViewColumns(dgvMaster, Name, 1);
            dgvMaster.Focus();
        }

        /// <summary>
        /// 初始化单据组件
        /// </summary>
        protected virtual void InitSheetComponent()
        {
            // With full-row selection and a read-only grid, a double-click opens the sheet instead
            // of editing a cell, and RowEnter always refers to a whole sheet row.
            dgvMaster.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvMaster.ReadOnly = true;
            dgvMaster.CellDoubleClick += new DataGridViewCellEventHandler(dgvMaster_CellDoubleClick);
            dgvMaster.RowEnter += new DataGridViewCellEventHandler(dgvMaster_RowEnter);
        }

        /// <summary>
        /// 加载工具和查看用户权限
        /// </summary>
        protected virtual void LoadToolBar()
        {
            #region 功能按钮

            // One variable is reused for every added item; each Name given here is the key that
            // later Items["..."] lookups depend on.
            ToolStripItem tli;

            // This type gets only a view button named tliEdit and returns at once, so the
            // permission section below never runs for it and tliNew and tliDelete are never
            // created; dgvMaster_RowEnter returns early for the same type before touching
            // tliDelete.
            if (this._transNo == SheetTransNo.日配商品销售定价)
            {
                tli = this.tlMain.Items.Add("查看(&V)", Resources.sheet_detail_edit, this.tlMain_EditSheet);
                tli.Name = "tliEdit";
                return;
            }
            else
            {

                tli = this.tlMain.Items.Add("新建(&N)", Resources.sheet_detail_new, this.tlMain_NewSheet);
                tli.Name = "tliNew";

                tli = this.tlMain.Items.Add("修改(&M)", Resources.sheet_detail_edit, this.tlMain_EditSheet);
                tli.Name = "tliEdit";

                tli = this.tlMain.Items.Add("删除(&D)", Resources.sheet_detail_delete, this.tlMain_DelSheet);
                tli.Name = "tliDelete";

                //终止单据功能仅对代销调整单开放
                if (_transNo == SheetTransNo.代销调整单)
                {
                    // tliEnd exists only for 代销调整单, so every later lookup of tliEnd sits behind
                    // the same _transNo check.
                    tli = this.tlMain.Items.Add("终止(&E)", Resources.sheet_detail_delete, this.tlMain_EndSheet);
                    tli.Name = "tliEnd";
                }

            }

            #endregion

            #region 设置菜单权限

            // With no MenuModel every button stays enabled. The checks below only disable buttons,
            // so they combine: for example, GrantOpen true, GrantEdit false and GrantDelete true
            // leave only Delete enabled.
            if (this.MenuModel != null)
            {
                if (!this.MenuModel.GrantOpen)
                {
                    this.tlMain.Items["tliNew"].Enabled = false;
                    this.tlMain.Items["tliEdit"].Enabled = false;
                    this.tlMain.Items["tliDelete"].Enabled = false;
                    if (_transNo == SheetTransNo.代销调整单)
                    {
                        this.tlMain.Items["tliEnd"].Enabled = false;
                    }
                }
                // A missing edit grant turns off New, Edit and End but leaves Delete alone; Delete
                // depends only on GrantOpen and GrantDelete.
                if (!this.MenuModel.GrantEdit)
                {
                    this.tlMain.Items["tliNew"].Enabled = false;
                    this.tlMain.Items["tliEdit"].Enabled = false;
                    if (_transNo == SheetTransNo.代销调整单)
                    {
                        this.tlMain.Items["tliEnd"].Enabled = false;
                    }
                }
                if (!this.MenuModel.GrantDelete)
                {
                    this.tlMain.Items["tliDelete"].Enabled = false;
                }
            }

            #endregion
        }

        /// <summary>
        /// 返回查询条件
        /// </summary>
        /// <returns>返回查询条件</returns>
        protected virtual SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The base version returns null; QueryData writes to the returned object straight
            // away, so a derived form that queries must override this.
            return null;
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        protected virtual void QueryData()
        {
            // Skipping this in design mode keeps the designer from reaching the database.
            if (!DesignMode)
            {
                // The connection is checked before the cursor changes or the timer starts; on
                // failure only a message appears and the grid keeps its old rows.
                if (!GCommonBll.CheckDbConnect())
                {
                    MsgBox.Show("无法连接到服务器，请检查连接后重试。");
                    return;
                }

                Stopwatch sw = new Stopwatch();
                sw.Start();

                this.Cursor = Cursors.WaitCursor;

                // The derived form builds the conditions, and then the four data-grant fields are
                // overwritten from GVar and GOper, so any values the derived form puts there are
                // replaced.
                SheetQueryParamsEntity queryEntity = GetSqlWhereCondtions();

                //数据查询权限分配
                queryEntity.DataGrantBranch = GVar.BranchNo;
                queryEntity.DataGrantType = GOper.DataGrantType;
                queryEntity.ItemBrandDataGrant = GOper.ItemBrandDataGrant;
                queryEntity.ItemClsDataGrant = GOper.ItemClsDataGrant;

                // Binding the result raises RowEnter for the first row, which sets _sheetNo and
                // the button states.
                dgvMaster.DataSource = _BaseSheetBll.GetData(queryEntity);

                // Explicitly selecting the first row keeps the grid highlight in line with the row
                // that RowEnter has just recorded.
                if (dgvMaster.RowCount > 0)
                    dgvMaster.Rows[0].Selected = true;

                this.Cursor = Cursors.Default;

                sw.Stop();
                // The timing covers the whole span from building the conditions to binding; for
                // example, 153 ms gives the title "查询结果[耗时:153毫秒]".
                lblSheetListTitle.Text = "查询结果[耗时:" + sw.ElapsedMilliseconds.ToString() + "毫秒]";
            }
        }

        /// <summary>
        /// 新建单据。单击工具条新建菜单按钮或工具按钮弹出
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        protected virtual void tlMain_NewSheet(object sender, System.EventArgs e)
        {
            // Same connection check as QueryData; after it, the detail form is created with no
            // sheet number, as a new sheet.
            if (!GCommonBll.CheckDbConnect())
            {
                MsgBox.Show("无法连接到服务器，请检查连接后重试。");
                return;
            }

            //非编辑状态下载单
            ShowEditForm(false);
        }

        /// <summary>
        /// 数据表格双击事件。编辑单据
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        protected virtual void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // For these types the grid's DataSource is checked as an IList; all other types are
            // checked through DtSource rows. An empty source in either case makes the double-click
            // do nothing.
            if (_transNo == SheetTransNo.针对门店商品信息调整 || _transNo == SheetTransNo.日配价格调整单 || _transNo == SheetTransNo.日配商品送货明细单 || _transNo == SheetTransNo.待报损溢单 || _transNo == SheetTransNo.待配货进货单)
            {
                IList sourc = dgvMaster.DataSource as IList;

                if (sourc == null || sourc.Count == 0)
                {
                    return;
                }
            }
            else
            {
                if (dgvMaster.DtSource == null || dgvMaster.DtSource.Rows.Count <= 0)
                {
                    return;
                }
            }
            // A double-click goes through tlMain_EditSheet with null arguments, so an override of
            // that method also applies to double-clicks.
            if (dgvMaster.CurrentRow == null)
            {
                return;
            }

            this.tlMain_EditSheet(null, null);
        }

        /// <summary>
        /// 编辑单据。单击工具条编辑菜单按钮或工具按钮弹出
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        protected virtual void tlMain_EditSheet(object sender, System.EventArgs e)
        {
            // Edit does not read the current row here; it relies on the _sheetNo that
            // dgvMaster_RowEnter last stored.
            if (dgvMaster.RowCount <= 0)
            {
                return;
            }

            ShowEditForm(true);
        }

        /// <summary>
        /// 根据TransNo 动态生成并显示具体单据下载或编辑窗口(需传入编辑单据号)
        /// </summary>
        /// <param name="isEdit">是否编辑生成窗口</param>
        private void ShowEditForm(bool isEdit)
        {
            TabPage newTab = new TabPage();                         //新增标签页
            // The parent form is cast to FrmMainEx, which supplies AddNewPage for the tab holding
            // the detail form.
            FrmMainEx frmMain = (Form)this.ParentForm as FrmMainEx; //主标签框入口
            FrmSheet frmSheet = null;

            // The detail form type name is the runtime type's namespace plus "FrmSheet" plus the
            // enum name; for example, in EVMETOR.Renbenor.Client.FormBase with 代销调整单 this gives
            // "EVMETOR.Renbenor.Client.FormBase.FrmSheet代销调整单".
            String frmName = string.Format("{0}.FrmSheet{1}", this.GetType().Namespace, this._transNo);
            Type type = Type.GetType(frmName);

            if (type == null)
            {
                MsgBox.ShowError(string.Format("功能未实现,请添加{0}窗体并实现相关业务功能!", frmName));
                return;
            }

            //遍历所有窗体
            frmSheet = Application.OpenForms.OfType<FrmSheet>().Where(f => f.GetType() == type).FirstOrDefault();

            if (frmSheet != null)
            {
                frmMain.AddNewPage(frmSheet.Parent as TabPage);
                return;
            }

            if (isEdit)
            {
                // Editing needs a constructor on the detail form that takes the sheet number as a
                // string; New uses the parameterless constructor.
                frmSheet = (FrmSheet)Activator.CreateInstance(type, _sheetNo);
            }
            else
            {
                frmSheet = (FrmSheet)Activator.CreateInstance(type);
            }

            // When the detail form asks for a refresh, this list runs its query again with its
            // current conditions.
            frmSheet.OnRefreshRequired += (s, e) => this.QueryData();

            // The tab title is the detail form's own Text plus "明细" when ContainsChinese is true
            // for it; otherwise it is this form's parent control's Text plus "明细".
            newTab.Text = frmSheet.Text.ContainsChinese() ? frmSheet.Text + "明细" : this.Parent.Text + "明细";
            frmSheet.Text = newTab.Text;
            frmSheet.MenuModel = this.MenuModel;
            frmSheet.WindowState = FormWindowState.Normal;
            // A Form must stop being top-level before WinForms allows it to be added to a
            // TabPage's controls.
            frmSheet.TopLevel = false;
            frmSheet.Visible = true;
            frmSheet.Dock = DockStyle.Fill;

            newTab.Controls.Add(frmSheet);
            frmMain.AddNewPage(newTab);
        }

        /// <summary>
        /// 删除单据。单击工具条删除菜单按钮或工具按钮弹出
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        protected virtual void tlMain_DelSheet(object sender, System.EventArgs e)
        {
            // Delete does nothing until RowEnter has stored a sheet number.
            if (string.IsNullOrEmpty(this._sheetNo))
            {
                return;
            }

            if (this.dgvMaster.RowCount <= 0)
            {
                return;
            }

            // For 特价受订单 and 新特价受订单 the existence check through GetEntity is skipped, and the flow
            // goes straight to the confirmation.
            if (_transNo != SheetTransNo.特价受订单 && _transNo != SheetTransNo.新特价受订单)
            {
                IEntity entity = _BaseSheetBll.GetEntity(_sheetNo);

                if (entity == null)
                {
                    MsgBox.Show("该单据不存在或已被处理，请刷新确认！");
                    return;
                }
            }

            if (MsgBox.ShowYesNo("确认删除所选单据[" + _sheetNo.Trim() + "]？") == DialogResult.Yes)
            {
                // The sheet number is written into _domainModel's "sheet_no" field, and both
                // IsApprove and DeleteSheet then work on that shared model, so the derived form
                // must have assigned _domainModel.
                GCommonBll.SetEntityFieldValue(_domainModel, "sheet_no", this._sheetNo);
                
                //判断该单据是否已审核
                if (this._BaseSheetBll.IsApprove(this._domainModel))
                {
                    // An approved sheet is refused here even if the Delete button was enabled; the
                    // requery brings the list's approval state up to date.
                    MsgBox.Show("该单据已审核，不能删除！");

                    this.QueryData();
                    return;
                }


                if (this._BaseSheetBll.DeleteSheet(this._domainModel))
                {
                    IMPdjinBll _BaseSheetPdBll = new IMPdjinBll();
                    // This follow-up call runs only after DeleteSheet reports success.
                    _BaseSheetPdBll.Update_t_im_pdjin(string.Empty, 0, _sheetNo);
                    MsgBox.Show("单据删除成功！");
                }
                else
                {
                    MsgBox.Show("单据删除失败！");
                }

                // The list is queried again whether or not the delete succeeded.
                this.QueryData();
            }
        }

        /// <summary>
        /// 终止单据
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        protected virtual void tlMain_EndSheet(object sender, System.EventArgs e)
        {
            // End uses the same guards as Delete: a stored sheet number and at least one grid row.
            if (string.IsNullOrEmpty(this._sheetNo))
            {
                return;
            }

            if (this.dgvMaster.RowCount <= 0)
            {
                return;
            }

            if (MsgBox.ShowYesNo("确认终止所选单据[" + _sheetNo.Trim() + "]？") == DialogResult.Yes)
            {
                GCommonBll.SetEntityFieldValue(_domainModel, "sheet_no", this._sheetNo);
                // The current operator's id goes into confirm_man alongside sheet_no before
                // EndSheet receives the model.
                GCommonBll.SetEntityFieldValue(_domainModel, "confirm_man", GOper.OperId);

                if (this._BaseSheetBll.EndSheet(this._domainModel))
                {
                    MsgBox.Show("单据终止成功！");
                }
                else
                {
                    MsgBox.Show("单据终止失败！");
                }
                
                this.QueryData();

            }

        }


        /// <summary>
        /// 判断单据是否已审核
        /// </summary>
        /// <param name="sheet_no">单据号</param>
        /// <returns>返回状态</returns>        
        protected virtual bool IsApprove(string sheet_no)
        {            
            return false;
        }

        /// <summary>
        /// 行进入事件
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        protected virtual void dgvMaster_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            //行进入后 锁定工具条删除按钮已审核禁止删除

            DataGridView dgvXsd = (DataGridView)sender;
            // A DataTable-bound grid shows its table's DefaultView, so the entered row is looked
            // up there by the grid row index.
            DataRowView drv = ((DataTable)dgvXsd.DataSource).DefaultView[e.RowIndex];
            // The trimmed value becomes the sheet that Edit, Delete and End act on until another
            // row is entered.
            this._sheetNo = drv["sheet_no"].ToString().Trim();

            // This type has no tliDelete button, so it stops here after recording the sheet
            // number.
            if (_transNo == SheetTransNo.日配商品销售定价)
            {
                return;
            }

            //已审核禁用删除功能
            if (drv["approve_flag"].ToString() != "0")
            {
                // Any approve_flag other than "0" disables Delete for this row; moving to a row
                // with "0" enables it again.
                this.tlMain.Items["tliDelete"].Enabled = false;
            }
            else
            {
                this.tlMain.Items["tliDelete"].Enabled = true;
            }

            if (_transNo == SheetTransNo.代销调整单)
            {
                // For 代销调整单, End is disabled only when approve_flag is "2"; every other value, "0"
                // included, enables it.
                if (drv["approve_flag"].ToString() == "2")
                {
                    this.tlMain.Items["tliEnd"].Enabled = false;
                }
                else
                {
                    this.tlMain.Items["tliEnd"].Enabled = true;
                }
            }

            //判断是否具有删除权限
            if (this.MenuModel != null && !this.MenuModel.GrantDelete)
            {
                // The lines above may have just re-enabled Delete, so the delete grant is applied
                // again last to keep it off for users without that right.
                this.tlMain.Items["tliDelete"].Enabled = false;
            }
        }

        /// <summary>
        /// 查询按钮事件处理
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // A derived form can block the query, for example on invalid conditions, by returning
            // false from CheckBeforeQuery.
            if (!CheckBeforeQuery())
            {
                return;
            }

            this.QueryData();
        }

        /// <summary>
        /// 执行任何具有特定条件的查询要求
        /// </summary>
        /// <returns></returns>
        protected virtual bool CheckBeforeQuery()
        {
            // By default every query is allowed.
            return true;
        }
    }
}
