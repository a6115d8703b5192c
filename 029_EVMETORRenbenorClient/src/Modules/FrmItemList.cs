/*
 * Lists goods in a grid, filtered by a node picked in a left-hand tree and by an optional keyword,
 * and offers add, edit, delete, refresh, column setup and print. Choosing a radio button sets
 * _currentSelType and calls LoadTreeType, which refills the tree by category, brand or supplier
 * and selects a node. Selecting a node raises AfterSelect, and GetData then reads the keyword and
 * the node's Tag and binds the result of GetAppItem to dgvList. The toolbar buttons are gated by
 * MenuModel grants, and add and edit go through FormShow and reload afterwards. GetData, FormShow
 * and GetAllDataForPrint call SelectedNode.Tag.ToString(), so they need a selected node that has a
 * Tag.
 */
using System;
using PagingEventArg = EVMETOR.ExControls.PagingEventArg;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 商品选择
    /// </summary>
    public partial class FrmItemList : Client.FormBase.FrmList
    {
        /// <summary>
        /// 商品选择类型
        /// </summary>
        private ItemSelectType _currentSelType = ItemSelectType.Cls;
        /// <summary>
        /// 商品档案业务类实例化
        /// </summary>
        private PMSheetMasterBll _pmBll = new PMSheetMasterBll();

        /// <summary>
        /// The column list is assigned before SetDataGridViewColumns so that the column setup is
        /// applied to this form's own columns, keyed by this.Name.
        /// </summary>
        public FrmItemList()
        {
            InitializeComponent();
            this.dgvList.ListColumn = GetSelectItemColums();
            this.SetDataGridViewColumns(this.dgvList, this.Name, 1);
        }
        #region //事件
        /// <summary>
        /// The toolbar is built before the tree is loaded. Loading the category tree selects a
        /// node, and that selection triggers the first grid load through trvList_AfterSelect.
        /// </summary>
        private void FrmVipInfo_Load(object sender, EventArgs e)
        {
            //初始化商品信息数据
            LoadToolBar();
            this.trvList.newRoot();
            this.dgvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.MultiSelect = false;
            LoadTreeType(ItemSelectType.Cls);
        }
        /// <summary>
        /// 加载工具栏
        /// </summary>
        protected void LoadToolBar()
        {
            // Each item gets a Name so the permission checks below can find it by key. The checks
            // only ever disable items, so their order does not change the result: no open grant
            // disables all six, and each further grant missing disables its own buttons.
            System.Windows.Forms.ToolStripItem tsi;
            tsi = this.tlMain.Items.Add("新增(&N)", Resources.sheet_detail_new, tlMain_New);
            tsi.Name = "tliNew";
            tsi = this.tlMain.Items.Add("修改(&E)", Resources.sheet_detail_edit, tlMain_Edit);
            tsi.Name = "tliEdit";
            tsi = this.tlMain.Items.Add("删除(&D)", Resources.sheet_detail_delete, tlMain_Del);
            tsi.Name = "tliDel";
            tsi = this.tlMain.Items.Add("刷新(&A)", Resources.sheet_detail_refresh, tlMain_Refresh);
            tsi.Name = "tliRefresh";
            this.tlMain.Items.Add(new ToolStripSeparator());
            tsi = this.tlMain.Items.Add("设置(&H)", Resources.sheet_detail_set, tlMain_Set);
            tsi.Name = "tliSet";
            tsi = this.tlMain.Items.Add("打印(&P)", Resources.sheet_detail_print, tlMain_Print);
            tsi.Name = "tliPrint";
            if (!this.MenuModel.GrantOpen)
            {
                this.tlMain.Items["tliNew"].Enabled = false;
                this.tlMain.Items["tliEdit"].Enabled = false;
                this.tlMain.Items["tliDel"].Enabled = false;
                this.tlMain.Items["tliRefresh"].Enabled = false;
                this.tlMain.Items["tliSet"].Enabled = false;
                this.tlMain.Items["tliPrint"].Enabled = false;
            }
            //没有编辑权限不可以新增、修改和删除
            if (!this.MenuModel.GrantEdit)
            {
                this.tlMain.Items["tliNew"].Enabled = false;
                this.tlMain.Items["tliEdit"].Enabled = false;
                this.tlMain.Items["tliDel"].Enabled = false;
            }
            //没有删除权限不可以点击所有删除按钮
            if (!this.MenuModel.GrantDelete)
            {
                this.tlMain.Items["tliDel"].Enabled = false;
            }
            //没有设置权限不可以点击设置按钮
            if (!this.MenuModel.GrantSetting)
            {
                this.tlMain.Items["tliSet"].Enabled = false;
            }
            if (!this.MenuModel.GrantPrint)
            {
                this.tlMain.Items["tliPrint"].Enabled = false;
            }
        }
        /// <summary>
        /// 获取商品列表显示列信息
        /// </summary>
        /// <returns></returns>
        public List<DataColumnParm> GetSelectItemColums()
        {
            // Edit, delete and double-click read the current row's "item_no" cell by name, so that
            // column must stay in this list. Each price column carries its own PriceGrantType
            // together with the Price format.
            return new List<DataColumnParm>()
            { 
                new DataColumnParm("item_no", "货号", 150),
                new DataColumnParm("item_subno", "自编码"),
                new DataColumnParm("item_name", "品名", 150),
                new DataColumnParm("clsname", "类别", 120),
                new DataColumnParm("brandname", "品牌", 120),
                new DataColumnParm("supname", "供应商", 120),
                new DataColumnParm("price", "进价", 80, AlignmentMethod.Right, GlobalFormatType.Price,PriceGrantType.Price),
                new DataColumnParm("base_price", "批发价", 80, AlignmentMethod.Right, GlobalFormatType.Price,PriceGrantType.WholesalePrice),
                new DataColumnParm("sale_price", "零售价", 80, AlignmentMethod.Right, GlobalFormatType.Price,PriceGrantType.RetailPrice),
                new DataColumnParm("vip_price", "会员价", 80, AlignmentMethod.Right, GlobalFormatType.Price,PriceGrantType.VipPrice),
                 new DataColumnParm("item_size", "规格", 80),
                 new DataColumnParm("operName", "操作员", 120),
                  new DataColumnParm("branchName", "申请门店", 120),
                 new DataColumnParm("build_date", "申请日期", 120,AlignmentMethod.Center,GlobalFormatType.Datetime,PriceGrantType.Null),
                 new DataColumnParm("ralvibex_flag", "是否积分", 80,AlignmentMethod.Center),
                 new DataColumnParm("vip_ralvibex_num", "积分值", 80, AlignmentMethod.Right, GlobalFormatType.Quantity, PriceGrantType.Null)
            };
        }
        #region //按钮事件
        /// <summary>
        /// 单击新增按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void tlMain_New(object sender, System.EventArgs e)
        {
            // An empty item number is passed to FormShow for a new item. ShowDialog blocks, so
            // GetData reloads the grid only after the item dialog closes.
            string itemNo = string.Empty;
            FormShow(itemNo);
            GetData(false);
        }
        /// <summary>
        /// 单击编辑按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void tlMain_Edit(object sender, System.EventArgs e)
        {
            // Without a current row there is no item number to edit, so the user is told to pick
            // one and nothing opens.
            if (dgvList.CurrentRow == null)
            {
                MsgBox.Show("请选择所需编辑的商品！");
                return;
            }

            string itemNo = EVMETOR.Renbenor.Util.SIString.TryStr(dgvList.CurrentRow.Cells["item_no"].Value).Trim();
            FormShow(itemNo);
            GetData(false);
        }
        /// <summary>
        /// 单击删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void tlMain_Del(object sender, System.EventArgs e)
        {
            // An empty grid and a missing current row are refused with separate messages before
            // the item number is read.
            if (this.dgvList.RowCount <= 0)
            {
                MessageBox.Show("没有商品信息删除或信息不完整！", AppInfo.AppName);
                return;
            }
            if (this.dgvList.CurrentRow == null)
            {
                MessageBox.Show("请选择所需删除的商品！", AppInfo.AppName);
                return;
            }
            string item_no = EVMETOR.Renbenor.Util.SIString.TryStr(this.dgvList.CurrentRow.Cells["item_no"].Value).Trim();
            // Choosing No ends the method before the BLL is called, so nothing is deleted.
            if (MessageBox.Show(string.Format("确认删除商品[{0}]?", item_no), AppInfo.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                return;
            // A failure is reported together with the exception message, and the code then goes on
            // to reset the filter and reload as it does after a success.
            try
            {
                _pmBll.DelAppItem(item_no);
                MsgBox.Show(string.Format("删除商品[{0}]成功！", item_no));
            }
            catch (Exception ex)
            {
                MsgBox.Show("删除失败" + ex.Message);
            }

            // The keyword box is put back to its grey placeholder so that the reload lists
            // everything under the selected node rather than the old keyword.
            this.txtFilter.Text = "可输入商品编码、自编码、商品名称等作为关键字进行搜索";
            this.txtFilter.ForeColor = Color.Silver;
            GetData(false);
        }
        /// <summary>
        /// 设置表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void tlMain_Set(object sender, System.EventArgs e)
        {
            // EndEdit commits any pending cell edit before FrmSet works on the shared ListColumn.
            // The column settings are applied again once that dialog closes.
            dgvList.EndEdit();
            FormCommon.FrmSet myForm = new FormCommon.FrmSet(false, dgvList.ListColumn, null, this.Name, this.Text, false);
            myForm.ShowDialog();
            this.SetDataGridViewColumns(this.dgvList, this.Name, 1);
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void tlMain_Refresh(object sender, System.EventArgs e)
        {
            // Refresh does nothing unless a node with a Tag is selected, because GetData
            // dereferences SelectedNode.Tag.
            if (this.trvList.SelectedNode == null)
            {
                return;
            }
            if (this.trvList.SelectedNode.Tag == null)
            {
                return;
            }

            GetData(false);
        }
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void tlMain_Print(object sender, System.EventArgs e)
        {
            // Printing is offered only when the grid has rows. BuildReportParameter fills
            // DataSource from the grid's DtSource, and the freshly fetched table replaces it only
            // when the fetch returned one.
            if (this.dgvList.Rows.Count > 0)
            {
                //数据源
                DataTable dt = GetAllDataForPrint();
                var entity = BuildReportParameter();
                if (entity != null)
                {
                    if (dt != null)
                    {
                        entity.DataSource = dt;
                    }
                    FrmReportPrint frm = new FrmReportPrint(entity);
                    frm.ShowDialog();
                }
            }
            else
            {
                MsgBox.Show("无打印信息!");
            }
        }
        #endregion

        #region //文本框事件
        private void txtFilter_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the keyword box runs the same search as the Query button.
            if (e.KeyCode == Keys.Enter)
            {
                GetData(false);
            }
        }

        private void txtFilter_Leave(object sender, EventArgs e)
        {
            // Leaving the box empty restores the grey placeholder, and GetData treats that text as
            // no keyword.
            if (this.txtFilter.Text == "")
            {
                this.txtFilter.Text = "可输入商品编码、自编码、商品名称等作为关键字进行搜索";
                this.txtFilter.ForeColor = Color.Silver;
            }
        }

        private void txtFilter_Enter(object sender, EventArgs e)
        {
            // Entering the box clears it only when it holds the exact placeholder, so a real
            // keyword is kept, and the text turns black either way.
            if (txtFilter.Text == "可输入商品编码、自编码、商品名称等作为关键字进行搜索")
                this.txtFilter.Text = "";
            txtFilter.ForeColor = Color.Black;
        }
        #endregion

        #region //表格事件
        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Without edit permission a double-click does nothing, matching the disabled Edit
            // button.
            if (!this.MenuModel.GrantEdit)
                return;
            // Header clicks report index -1, so only a click on a data cell opens the item.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (this.dgvList.CurrentRow == null)
                {
                    MsgBox.Show("请选择所需编辑的商品！");
                    return;
                }
                string itemNo = EVMETOR.Renbenor.Util.SIString.TryStr(dgvList.CurrentRow.Cells["item_no"].Value).Trim();
                FormShow(itemNo);
                GetData(false);
            }
        }
        private void FrmItemSelect_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.dgvList.CurrentRow != null)
            {
                int rowIndex = this.dgvList.CurrentRow.Index;
                switch (e.KeyCode)
                {
                    // Up moves the selection to the previous row, but only when the current row is
                    // not already the first one.
                    case Keys.Up:
                        if (this.dgvList.CurrentRow.Index > 0)
                        {
                            dgvList.Rows[--rowIndex].Selected = true;
                        }
                        break;

                    case Keys.Down:
                        if (this.dgvList.CurrentRow.Index < this.dgvList.Rows.Count)
                        {
                            this.dgvList.Rows.RemoveAt(rowIndex);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 页码改变时触发
        /// </summary>
        /// <param name="e"></param>
        private void dgvList_PagingEvent(PagingEventArg e)
        {
            // A page change calls GetData with the paging flag set.
            GetData(true);
        }
        #endregion
        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            GetData(false);
        }
        /// <summary>
        /// 选择商品类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdo_Click(object sender, EventArgs e)
        {
            // The button is matched by its control Name, and any other name falls back to
            // category. The tree is reloaded only when the type actually changes, so clicking the
            // radio button that is already checked does nothing.
            ItemSelectType itemSelType = ItemSelectType.Null;
            RadioButton rdo = sender as RadioButton;
            switch (rdo.Name)
            {
                case "rdoCls":
                    itemSelType = ItemSelectType.Cls;
                    break;
                case "rdoBrand":
                    itemSelType = ItemSelectType.Brand;
                    break;
                case "rdoSupcust":
                    itemSelType = ItemSelectType.Supcust;
                    break;
                default:
                    itemSelType = ItemSelectType.Cls;
                    break;
            }
            if (_currentSelType != itemSelType)
            {
                _currentSelType = itemSelType;
                LoadTreeType(_currentSelType);
            }
        }
        /// <summary>
        /// 商品树选择商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trvList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A new tree selection drops the old keyword and shows the placeholder, so the grid
            // then lists everything under the chosen node.
            this.txtFilter.Text = "可输入商品编码、自编码、商品名称等作为关键字进行搜索";
            this.txtFilter.ForeColor = Color.Silver;
            GetData(false);
        }
        #endregion //事件

        #region 方法
        /// <summary>
        /// 根据商品选择类型加载商品树
        /// </summary>
        /// <param name="itemSelType"></param>
        private void LoadTreeType(ItemSelectType itemSelType)
        {
            // The tree is cleared and refilled from GetSelTypeTree. Supplier data is asked for
            // with "S", and each type uses its own key and name columns in TreeNodeFill.
            trvList.Nodes.Clear();
            trvList.DispalyNo = false;
            DataTable dt = null;
            if (itemSelType == ItemSelectType.Cls)
            {
                dt = _pmBll.GetSelTypeTree(string.Empty, itemSelType);
                trvList.TreeNodeFill(dt, "商品类别", "item_clsno", "item_clsname", 2);
            }
            else if (itemSelType == ItemSelectType.Brand)
            {
                dt = _pmBll.GetSelTypeTree(string.Empty, itemSelType);
                trvList.TreeNodeFill(dt, "品牌", "item_brandno", "item_brandname", "brand_parent");
            }
            else if (itemSelType == ItemSelectType.Supcust)
            {
                dt = _pmBll.GetSelTypeTree("S", itemSelType);
                trvList.TreeNodeFill(dt, "供应商", "supcust_no", "sup_name");
            }
            // After filling, the first child of the root is selected, or the root itself when it
            // has no children. This relies on Nodes[0] existing, so itemSelType must be one of the
            // three handled types; with ItemSelectType.Null no fill runs and Nodes[0] is out of
            // range. Setting SelectedNode raises AfterSelect, which loads the grid.
            if (this.trvList.Nodes[0].Nodes.Count > 0)
            {
                this.trvList.SelectedNode = this.trvList.Nodes[0].Nodes[0];
            }
            else
            {
                this.trvList.SelectedNode = this.trvList.Nodes[0];
            }
        }

        public void GetData(bool isPageing)
        {
            // The placeholder text or a blank box both count as no keyword, so item_no becomes
            // empty.
            string item_no = this.txtFilter.Text.Trim();
            if (this.txtFilter.Text.Trim() == "可输入商品编码、自编码、商品名称等作为关键字进行搜索" || (this.txtFilter.Text.Trim()) == "")
            {
                item_no = string.Empty;
            }

            string clsNo = string.Empty;
            string brandNo = string.Empty;
            string supNo = string.Empty;
            // Only the filter that matches the current tree type gets the node's Tag. For example,
            // with Brand selected and a node Tag of "B01", brandNo is "B01" while clsNo and supNo
            // stay empty.
            switch (_currentSelType)
            {
                case ItemSelectType.Cls:
                    clsNo = trvList.SelectedNode.Tag.ToString();
                    break;

                case ItemSelectType.Brand:
                    brandNo = trvList.SelectedNode.Tag.ToString();
                    break;

                case ItemSelectType.Supcust:
                    supNo = trvList.SelectedNode.Tag.ToString();
                    break;
            }
            object totalCount = 0;
            DataTable dt = null;
            int index = 0;
            // A normal load asks GetAppItem for rows from 0 to 100000 for the current branch and
            // binds the table directly to the grid. totalCount is filled by ref but is not read
            // afterwards.
            if (!isPageing)
            {
                dt = this._pmBll.GetAppItem(Global.GVar.BranchNo, item_no, clsNo, brandNo, supNo, 0, 100000, ref totalCount, isPageing);
                this.dgvList.DataSource = dt;
            }
            else
            {
                if (index < 0)
                {
                    index = 0;
                }
                dt = this._pmBll.GetAppItem(Global.GVar.StockNo, item_no, clsNo, brandNo, supNo, 0, 100000, ref totalCount, isPageing);
                this.dgvList.DataSource = dt;
            }
        }
        /// <summary>
        /// 加载新增和编辑商品的窗口
        /// </summary>
        /// <param name="itemNo"></param>
        private void FormShow(string itemNo)
        {
            // The same Tag-to-filter mapping as in GetData passes the selected node to FrmItem,
            // along with the item number, which is empty for a new item. The dialog is modal, so
            // the callers reload only after it closes.
            string clsNo = string.Empty;
            string brandNo = string.Empty;
            string supNo = string.Empty;
            switch (_currentSelType)
            {
                case ItemSelectType.Cls:
                    clsNo = trvList.SelectedNode.Tag.ToString();
                    break;

                case ItemSelectType.Brand:
                    brandNo = trvList.SelectedNode.Tag.ToString();
                    break;

                case ItemSelectType.Supcust:
                    supNo = trvList.SelectedNode.Tag.ToString();
                    break;
            }
            FrmItem frm = new FrmItem(itemNo, clsNo, brandNo, supNo);
            frm.ShowDialog();
        }
        
        #region //打印相关代码
        /// <summary>
        /// 打印参数设置
        /// </summary>
        /// <returns></returns>
        protected virtual ReportParameterEntity BuildReportParameter()
        {
            // The report uses the "BaseInfo" template with two parameters, the form title as
            // print_title and the current operator id as inoper_id. The grid's columns are
            // converted to a list of object so the print form receives the same column layout.
            ReportParameterEntity entity = new ReportParameterEntity();
            entity.ReportName = this.Text;
            entity.TemplateName = "BaseInfo";
            List<Microsoft.Reporting.WinForms.ReportParameter> lstParam = new List<Microsoft.Reporting.WinForms.ReportParameter>();
            lstParam.Add(new Microsoft.Reporting.WinForms.ReportParameter("print_title", entity.ReportName));
            lstParam.Add(new Microsoft.Reporting.WinForms.ReportParameter("inoper_id", Global.GOper.OperId));
            entity.ReportParams = lstParam.ToArray();
            entity.DataSource = dgvList.DtSource;
            entity.ListColumn = dgvList.ListColumn.ConvertAll<object>(c => c);
            return entity;
        }
        /// <summary>
        /// 获取打印数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllDataForPrint()
        {

            // The keyword and tree filters are built exactly as in GetData, so the printout
            // matches what the grid was filtered by.
            string item_no = this.txtFilter.Text.Trim();
            if (this.txtFilter.Text.Trim() == "可输入商品编码、自编码、商品名称等作为关键字进行搜索" || (this.txtFilter.Text.Trim()) == "")
            {
                item_no = string.Empty;
            }

            string clsNo = string.Empty;
            string brandNo = string.Empty;
            string supNo = string.Empty;
            switch (_currentSelType)
            {
                case ItemSelectType.Cls:
                    clsNo = trvList.SelectedNode.Tag.ToString();
                    break;

                case ItemSelectType.Brand:
                    brandNo = trvList.SelectedNode.Tag.ToString();
                    break;

                case ItemSelectType.Supcust:
                    supNo = trvList.SelectedNode.Tag.ToString();
                    break;
            }
            // The filters are passed to FrmProcessing as named string pairs under "APPITEM", and
            // it runs while showing a wait message.
            Dictionary<string, string> paramDic = new Dictionary<string, string> {
                { "branchNo",Global.GVar.BranchNo }, 
                { "itemNo",item_no }, 
                { "clsNo",clsNo },
                { "brandNo",brandNo }, 
                { "supNo",supNo }
            };
            FrmProcessing frm = new FrmProcessing(paramDic, "APPITEM", "正在检索打印数据，请稍等......");
            frm.ShowDialog();
            // The table is taken from the dialog before it is disposed, and the result can be
            // null, which tlMain_Print checks for.
            DataTable dtTmp = frm.dt;
            frm.Dispose();
            return dtTmp;
        }
        #endregion
        #endregion
    }
}
