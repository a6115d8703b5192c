/*
 * Shows customer records filtered by a customer-area tree and a keyword box, with toolbar actions
 * to add, edit, delete, refresh, configure columns and print. On load, UCInit builds the toolbar
 * and disables buttons the menu permissions deny; DataInit then fills the tree, selects a node,
 * applies the grid columns and calls LoadData. Tree selection, the query button and the Enter key
 * all lead to LoadData, which builds a parameter list from the selected area, the branch and the
 * keyword and binds the result to dgvList. Add, edit and double-click open FrmWsmCustomerInput as
 * a modal dialog and reload through trvList_AfterSelect when it reports a change. dg_SelectIndex
 * carries the row to reselect across these reloads.
 */
using System;
using PagingEventArg = EVMETOR.ExControls.PagingEventArg;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Report;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmWsmCustomer : FrmList
    {
        /// <summary>
        /// Supplies the area table that TreeInit turns into tree nodes.
        /// </summary>
        private BDSupcustAreaBll _bDSupcustAreaBll = new BDSupcustAreaBll();
        /// <summary>
        /// Handles the customer queries, the branch and business checks before delete, and the
        /// delete itself.
        /// </summary>
        private BDSupcustInfoBll _bDSupcustInfoBll = new BDSupcustInfoBll();
        /// <summary>
        /// Row that LoadData selects after binding. dgvListInit sets it to 0, and the double-click
        /// flow sets it to the edited row. LoadData only applies it when it is below the loaded row
        /// count.
        /// </summary>
        private int dg_SelectIndex;

        public FrmWsmCustomer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reloads with whatever tree node and keyword are current, so a page change keeps the same
        /// filter.
        /// </summary>
        private void dgvList_PagingEvent(PagingEventArg e)
        {
            LoadData();
        }

        /// <summary>
        ///  窗口加载
        /// </summary>
        private void FrmVipInfo_Load(object sender, EventArgs e)
        {
            // The toolbar is built before any data is loaded, so its permission states are set
            // before the grid fills.
            this.UCInit();
            this.DataInit();
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        private void UCInit()
        {
            this.LoadToolBar();
        }

        /// <summary>
        /// 数据初始化
        /// </summary>
        private void DataInit()
        {
            this.TreeInit();
        }

        /// <summary>
        /// 树加载
        /// </summary>
        private void TreeInit()
        {
            // The root is created here, and TreeNodeFill then hangs the area rows under a node
            // captioned 客户类别. trvList_AfterSelect compares node text against that same caption, so
            // the two strings must stay identical.
            trvList.newRoot();
            DataTable dataTable = _bDSupcustAreaBll.Select();
            //加载页面树
            trvList.TreeNodeFill(dataTable, "客户类别", "type_id", "type_name", 1);
            // Prefers the first area under the root. If the table produced no children, the root
            // itself is selected, so LoadData still has a node whose Tag feeds the cust_type
            // filter.
            if (trvList.Nodes.Count > 0)
            {
                if (trvList.Nodes[0].Nodes.Count > 0)
                {
                    this.trvList.SelectedNode = this.trvList.Nodes[0].Nodes[0];
                }
                else
                {
                    this.trvList.SelectedNode = this.trvList.Nodes[0];
                }
            }        
            // Columns are assigned before the saved layout for this form is applied, and both
            // happen before data is bound.
            dgvList.ListColumn = SetDataGridViewColumns();
            base.SetDataGridViewColumns(this.dgvList, this.Name, 1);
            this.LoadData();
            pnlType.Focus();
        }

        /// <summary>
        /// 实现父类表头方法
        /// </summary>
        /// <returns></returns>
        public List<DataColumnParm> SetDataGridViewColumns()
        {
            // The first argument of each entry is the data field. tlMain_Edit, tlMain_Del, the
            // double-click handler and NextOrPreDataRow read cells by the names supcust_no and
            // region_no, so those two fields must stay in this list under the same names.
            return new List<DataColumnParm>
            {
                new DataColumnParm("supcust_no", "客户编码", 150),
                new DataColumnParm("sup_name", "客户名称", 150),
                new DataColumnParm("sub_no", "助记码", 80),
                new DataColumnParm("discount", "折扣", 100),
                new DataColumnParm("check_out_day", "结账周期", 100),
                new DataColumnParm("check_out_date", "月结日期", 120),
                new DataColumnParm("check_out_flag_name", "结算方式", 100),
                new DataColumnParm("ralvibex_level_name", "默认价格", 120, AlignmentMethod.right),
                new DataColumnParm("oper_id", "业务员编码", 100),
                new DataColumnParm("oper_name", "业务员名称", 120),
                new DataColumnParm("sup_tel", "电话", 100),
                new DataColumnParm("region_no", "区域编码", 100),
                new DataColumnParm("region_name", "区域名称", 120),
            };
        }

        /// <summary>
        /// Resets the remembered row to the top before reloading, so switching to another area
        /// always selects its first customer.
        /// </summary>
        private void dgvListInit(string supAreaType)
        {
            dgvList.ListColumn = this.SetDataGridViewColumns();            
            base.SetDataGridViewColumns(this.dgvList, this.Name, 1);
            dg_SelectIndex = 0;
            this.LoadData();
        }

        /// <summary>
        /// 初始化toolStrip按钮
        /// </summary>
        protected void LoadToolBar()
        {
            // Each button gets a Name, because the permission checks below look the items up by
            // that name.
            ToolStripItem tsi;

            tsi = tlMain.Items.Add("新增(&N)", Properties.Resources.sheet_detail_new, new EventHandler(this.tlMain_New));
            tsi.Name = "tliNew";

            tsi = tlMain.Items.Add("修改(&E)", Properties.Resources.sheet_detail_edit, new EventHandler(this.tlMain_Edit));
            tsi.Name = "tliEdit";

            tsi = tlMain.Items.Add("删除(&D)", Properties.Resources.sheet_detail_delete, new EventHandler(this.tlMain_Del));
            tsi.Name = "tliDel";

            tsi = tlMain.Items.Add("刷新(&A)", Properties.Resources.sheet_detail_refresh, new EventHandler(this.tlMain_Refresh));
            tsi.Name = "tliRefresh";

            tlMain.Items.Add(new ToolStripSeparator());

            tsi = tlMain.Items.Add("设置(&H)", Properties.Resources.sheet_detail_set, new EventHandler(this.tlMain_Set));
            tsi.Name = "tliSet";

            tsi = tlMain.Items.Add("打印(&P)", Properties.Resources.sheet_detail_print, new EventHandler(this.tlMain_Print));
            tsi.Name = "tliPrint";

            // The checks only ever disable buttons and never enable them again, so they add up. If
            // GrantOpen is false, every button is off whatever the other flags say. If GrantEdit
            // is true but GrantDelete is false, only delete is off.
            if (!MenuModel.GrantOpen)
            {
                this.tlMain.Items["tliNew"].Enabled = false;
                this.tlMain.Items["tliEdit"].Enabled = false;
                this.tlMain.Items["tliDel"].Enabled = false;
                this.tlMain.Items["tliRefresh"].Enabled = false;
                this.tlMain.Items["tliSet"].Enabled = false;
                this.tlMain.Items["tliPrint"].Enabled = false;
            }

            if (!MenuModel.GrantEdit)
            {
                this.tlMain.Items["tliNew"].Enabled = false;
                this.tlMain.Items["tliEdit"].Enabled = false;
                this.tlMain.Items["tliDel"].Enabled = false;
            }

            if (!MenuModel.GrantDelete)
            {
                this.tlMain.Items["tliDel"].Enabled = false;
            }

            if (!MenuModel.GrantPrint)
            {
                this.tlMain.Items["tliPrint"].Enabled = false;
            }

            if (!MenuModel.GrantSetting)
            {
                this.tlMain.Items["tliSet"].Enabled = false;
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        protected void tlMain_New(object sender, EventArgs e)
        {
            // A new customer needs a target area. The selected node's Tag is passed as the area
            // code, and the empty string as the customer number.
            if (this.trvList.SelectedNode == null)
            {
                MsgBox.Show("请先选择区域再增加！");
                return;
            }
            FrmWsmCustomerInput frmCustomer = new FrmWsmCustomerInput(this.trvList.SelectedNode.Tag.ToString(), string.Empty, this.MenuModel);
            frmCustomer.ShowDialog();
            if (frmCustomer.IsUpdateData)
            {
                // Reloads through the tree handler so the grid refreshes under the same area
                // selection.
                trvList_AfterSelect(null, new TreeViewEventArgs(this.trvList.SelectedNode));
            }
        }

        /// <summary>
        /// 编辑
        /// </summary>
        protected void tlMain_Edit(object sender, EventArgs e)
        {
            if (this.dgvList.CurrentRow == null)
            {
                MsgBox.Show("请选择所需编辑的客户！");
                return;
            }
            // Editing uses the row's own region_no, not the tree selection, so a customer opened
            // from the root listing keeps its stored area.
            string strSupno = this.dgvList.CurrentRow.Cells["supcust_no"].Value.TryStr().Trim();
            string strAreaType = this.dgvList.CurrentRow.Cells["region_no"].Value.TryStr().Trim();
            FrmWsmCustomerInput frmCustomer = new FrmWsmCustomerInput(strAreaType, strSupno, this.MenuModel);
            frmCustomer.ShowDialog();
            if (frmCustomer.IsUpdateData)
            {
                trvList_AfterSelect(null, new TreeViewEventArgs(this.trvList.SelectedNode));
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        protected void tlMain_Del(object sender, EventArgs e)
        {
            // Every check returns before anything is deleted. The order is: rows exist, a row is
            // current, the customer belongs to this branch, the customer has no business yet, and
            // finally the user confirms.
            if (dgvList.RowCount <= 0)
            {
                MsgBox.Show("没有客户信息删除或信息不完整！");
                return;
            }
            if (this.dgvList.CurrentRow == null)
            {
                MsgBox.Show("请选择所需删除的客户！");
                return;
            }
            string strSupno = this.dgvList.CurrentRow.Cells["supcust_no"].Value.TryStr().Trim();

            if (!_bDSupcustInfoBll.GetSupcust(strSupno, GVar.BranchNo))
            {
                MsgBox.Show("不属于本店客户不允许删除！");
                return;
            }

            // A true result here means business records exist, and the deletion is refused.
            if (_bDSupcustInfoBll.CanDelete(strSupno))
            {
                MsgBox.Show("客户[" + strSupno + "]已有业务发生，不能删除！");
                return;
            }
           
            if (MsgBox.ShowYesNo("确认删除客户[" + strSupno + "]?") == DialogResult.No)
                return;

            _bDSupcustInfoBll.Delete(new t_bd_supcust_info { supcust_no = strSupno });
            MsgBox.Show("删除客户[" + strSupno + "]成功！");
            trvList_AfterSelect(null, new TreeViewEventArgs(this.trvList.SelectedNode));
        }

        /// <summary>
        /// 设置
        /// </summary>
        protected void tlMain_Set(object sender, EventArgs e)
        {
            // Commits any pending cell edit before the column settings dialog opens.
            dgvList.EndEdit();
            List<DataColumnParm> listColumn = this.SetDataGridViewColumns();
            FrmSet set = new FrmSet(false, listColumn, null, this.Name, this.Text, false);
            set.ShowDialog();
            // Re-reads the layout saved under this form's Name, so the changes made in FrmSet show
            // at once.
            base.SetDataGridViewColumns(this.dgvList, this.Name, 1);
        }

        /// <summary>
        /// 刷新
        /// </summary>
        protected void tlMain_Refresh(object sender, EventArgs e)
        {
            // Rebuilds the tree and reloads the grid, then runs the selection handler again when
            // the new selection carries a Tag.
            this.TreeInit();
            if (this.trvList.SelectedNode == null)
            {
                return;
            }
            if (this.trvList.SelectedNode.Tag == null)
            {
                return;
            }
            trvList_AfterSelect(null,new TreeViewEventArgs(this.trvList.SelectedNode));
        }

        private void trvList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The root node lists customers of all areas through LoadData. A node with a non-empty
            // Tag goes through dgvListInit, which also resets the selected row to the top.
            if (e.Node != null && e.Node.Text.Equals("客户类别"))
            {
                this.LoadData();
            }
            if (e.Node.Tag != null && !string.IsNullOrEmpty(e.Node.Tag.ToString()))
            {
                this.dgvListInit(e.Node.Tag.ToString());
            }
        }

        private void txtFilter_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter goes through the query button, so a keyboard search takes the same path as a
            // click.
            if (e.KeyCode == Keys.Return)
            {
                this.btnQuery.PerformClick();
            }
        }

        private void txtFilter_Enter(object sender, EventArgs e)
        {
            // The hint text works as a placeholder. The same literal appears in the designer, in
            // txtFilter_Leave and in LoadData, and all four must match exactly, or the hint would
            // be searched as a keyword.
            if (this.txtFilter.Text == "可输入客户编码、客户名称、助记码等作为关键字进行搜索")
            {
                this.txtFilter.Text = "";
            }
            this.txtFilter.ForeColor = Color.Black;
        }

        private void txtFilter_Leave(object sender, EventArgs e)
        {
            if (this.txtFilter.Text == "")
            {
                this.txtFilter.Text = "可输入客户编码、客户名称、助记码等作为关键字进行搜索";
                this.txtFilter.ForeColor = Color.Silver;
            }
        }

        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index means a header cell was clicked, and no dialog opens.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (this.dgvList.CurrentRow == null)
                {
                    MsgBox.Show("请选择所需编辑的客户！");
                    return;
                }
                string strAreaType = this.dgvList.CurrentRow.Cells["region_no"].Value.TryStr().Trim();
                string strSupno = this.dgvList.CurrentRow.Cells["supcust_no"].Value.TryStr().Trim();
                FrmWsmCustomerInput frmCustomerInput = new FrmWsmCustomerInput(strAreaType, strSupno, this.MenuModel);
                // Lets the input dialog step to the previous or next grid row through
                // NextOrPreDataRow while it stays open.
                frmCustomerInput.SetDataEvent += new FrmWsmCustomerInput.NextOrPreDataRow(this.NextOrPreDataRow);
                frmCustomerInput.ShowDialog();
                if (frmCustomerInput.IsUpdateData)
                {
                    // After an add, the top row is reselected. After an edit, the current row
                    // index is kept. For example, editing row 5 sets dg_SelectIndex to 5, so row 5
                    // is selected again after the reload if at least six rows come back.
                    if (frmCustomerInput.IsNewOK) dg_SelectIndex = 0;
                    else dg_SelectIndex = this.dgvList.CurrentCell.RowIndex;
                    trvList_AfterSelect(null, new TreeViewEventArgs(this.trvList.SelectedNode));
                }
            }
        }

        /// <summary>
        /// Moves the grid's current cell one row up (next false) or down (next true) and returns
        /// that row's customer number. At either end it shows a message and returns the current
        /// row's number untrimmed. For example, at index 0 with next false, the row 0 number is
        /// returned.
        /// </summary>
        private string NextOrPreDataRow(bool next)
        {
            if (this.dgvList.CurrentRow == null)
            {
                MsgBox.Show("不存在当前行，请检测！");
                return null;
            }
            string strSupno = this.dgvList.CurrentRow.Cells["supcust_no"].Value.TryStr();
            if (!next)
            {
                if (this.dgvList.CurrentRow.Index - 1 >= 0)
                {
                    this.dgvList.CurrentCell = this.dgvList["supcust_no", this.dgvList.CurrentRow.Index - 1];
                    strSupno = this.dgvList.CurrentCell.Value.ToString().Trim();
                }
                else
                {
                    MsgBox.Show("已经是第一条了!");
                }
            }
            else
            {
                if ((this.dgvList.CurrentRow.Index + 1) < this.dgvList.Rows.Count)
                {
                    this.dgvList.CurrentCell = this.dgvList["supcust_no", this.dgvList.CurrentRow.Index + 1];
                    strSupno = this.dgvList.CurrentCell.Value.ToString().Trim();
                }
                else
                {
                    MsgBox.Show("已经是最后一条了!");
                }
            }
            return strSupno;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            this.LoadData();
        }

        private void LoadData()
        {
            // The hint text counts as no keyword. The key is then wrapped in percent signs, so
            // "abc" becomes "%abc%", and an empty key becomes "%%".
            string strKey = txtFilter.Text.Trim();
            if (strKey.Equals("可输入客户编码、客户名称、助记码等作为关键字进行搜索"))
            {
                strKey = string.Empty;
            }
            strKey = string.Format("%{0}%", strKey);
            Model.ListParams listParam = new Model.ListParams();
            // Only rows whose supcust_flag is "C" are listed.
            listParam.Add("supcust_flag", Model.ComparOperators.Equal, Model.ParamDataType.String, "C");
            // The area filter is the selected node's Tag with "%" appended, for example "01"
            // becomes "01%". With no node selected, an empty string is passed instead.
            listParam.Add("cust_type", Model.ComparOperators.Contain, Model.ParamDataType.String, (this.trvList.SelectedNode == null ? string.Empty : this.trvList.SelectedNode.Tag.TryStr() + "%"), Model.LogicalOperator.And);
            // When GVar.TradeType is "4", only rows whose branch_no is not "000" are listed.
            // Otherwise the two entries below form the bracketed group (branch_no = "000" OR
            // branch_no contains GVar.BranchNo).
            if (GVar.TradeType == "4")
            {
                listParam.Add("branch_no", Model.ComparOperators.NotEqual, Model.ParamDataType.String, "000");
            }
            else
            {
                listParam.Add("branch_no", Model.ComparOperators.Equal, Model.ParamDataType.String, "000", Model.LogicalOperator.And, BracketPart.Left);//0左括号
                listParam.Add("branch_no", Model.ComparOperators.Contain, Model.ParamDataType.String, GVar.BranchNo, Model.LogicalOperator.Or, BracketPart.Right);//1右括号
            }
            // The keyword is matched against name, mnemonic code and customer number as one OR
            // group in brackets, which is ANDed with the earlier conditions.
            listParam.Add("sup_name", Model.ComparOperators.Contain, Model.ParamDataType.String, strKey, Model.LogicalOperator.And, BracketPart.Left);//0左括号
            listParam.Add("sub_no", Model.ComparOperators.Contain, Model.ParamDataType.String, strKey, Model.LogicalOperator.Or);
            listParam.Add("supcust_no", Model.ComparOperators.Contain, Model.ParamDataType.String, strKey, Model.LogicalOperator.Or, BracketPart.Right);//1右括号
            PagingDataModel pageModel = new PagingDataModel();
            // Paging state is prepared from the grid before the query and written back after
            // binding, so the BLL Select sits between the two calls.
            this.SetPagingDataModelBeforeExecute(pageModel, dgvList);
            dgvList.DataSource = _bDSupcustInfoBll.Select(listParam);
            this.SetPagingDataModelAfterExecute(pageModel, dgvList);
            if (dgvList.DtSource.Rows.Count > 0 && dg_SelectIndex < this.dgvList.Rows.Count)
            {
                this.dgvList.Rows[dg_SelectIndex].Selected = true;
            }
        }

        protected virtual ReportParameterEntity BuildReportParameter()
        {
            // The report title is the form caption. It is sent both as ReportName and as the
            // print_title parameter, together with the current operator id for the BaseInfo
            // template.
            ReportParameterEntity entity = new ReportParameterEntity();
            entity.ReportName = this.Text;//报表标题
            entity.TemplateName = "BaseInfo";
            List<Microsoft.Reporting.WinForms.ReportParameter> paramList = new List<Microsoft.Reporting.WinForms.ReportParameter>();
            paramList.Add(new Microsoft.Reporting.WinForms.ReportParameter("print_title", entity.ReportName));
            paramList.Add(new Microsoft.Reporting.WinForms.ReportParameter("inoper_id", GOper.OperId));
            entity.ReportParams = paramList.ToArray();  //根据模板自定义参数.
            // The report prints the rows and columns currently held by the grid, so it follows the
            // last filter and any saved column layout.
            entity.DataSource = this.dgvList.DtSource; //表体取数数据
            entity.ListColumn = this.dgvList.ListColumn.ConvertAll<object>(c => c);
            return entity;
        }

        /// <summary>
        /// 打印
        /// </summary>
        protected virtual void tlMain_Print(object sender, EventArgs e)
        {
            // Printing only runs when the grid has rows, and only when BuildReportParameter
            // returned an entity.
            if (this.dgvList.Rows.Count > 0)
            {
                ReportParameterEntity entity = this.BuildReportParameter();
                if (entity != null)
                {
                    FrmReportPrint print = new FrmReportPrint(entity);
                    print.ShowDialog();
                }
            }
            else
            {
                MsgBox.Show("无打印信息!");
                return;
            }
        }
    }
}
