/*
 * Lists product records in a paged grid, filtered by a category, brand or supplier tree and a
 * keyword box, with toolbar actions to add, edit, delete, refresh, set up columns and print. On
 * load the toolbar is built and trimmed by permissions. LoadTreeType then fills the tree and
 * selects a node, and the tree's AfterSelect handler calls GetData to fetch page one. GetData,
 * FormShow and GetAllDataForPrint each derive the same three keys from _currentSelType and the
 * selected node's Tag, so at most one of clsNo, brandNo or supNo is non-empty. The grid's
 * PagingEvent calls GetData(true) to fetch another page without recounting, while every other path
 * calls GetData(false), which resets to page one and refreshes the totals.
 */
using System;
using ReportParameterEntity = EVMETOR.Renbenor.Client.ReportParameterEntity;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using DataGridViewEx = EVMETOR.ExControls.DataGridViewEx;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms;

using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Client.Properties;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;



namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 商品商品档案
    /// </summary>
    public partial class FrmItemList : FrmList
    {
        /// <summary>
        /// Which tree the form is showing. It starts as SelCls to match the designer's checked
        /// rdoCls, and rdo_Click compares against it so that clicking the already active radio
        /// button does not rebuild the tree.
        /// </summary>
        private ItemSelectType _currentSelType = ItemSelectType.SelCls;

        /// <summary>
        /// Shared business object for every data call here: tree sources, the paged item query and
        /// deletion.
        /// </summary>
        private PMSheetMasterBll _pmBll = new PMSheetMasterBll();

        #region 商品档案
        /// <summary>
        /// 商品档案
        /// </summary>
        public FrmItemList()
        {
            InitializeComponent();
            // Paging through the grid's own pager comes back here and reloads with isPageing true,
            // so the current filter and tree node still apply.
            dgvList.PagingEvent += new DataGridViewEx.PagingEventHandler(dgvList_PagingEvent);
            // The column list must be assigned before SetDataGridViewColumns, which applies the
            // saved layout for this form's Name to these columns.
            dgvList.ListColumn = GetSelectItemColums();
            SetDataGridViewColumns(dgvList, this.Name, 1);
        }

        private void FrmVipInfo_Load(object sender, EventArgs e)
        {
            LoadToolBar();
            // The tree is rebuilt before the grid settings are forced and LoadTreeType runs.
            // Selecting the first node there triggers trvList_AfterSelect, which performs the
            // first GetData.
            trvList.newRoot();
            dgvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvList.MultiSelect = false;
            LoadTreeType(ItemSelectType.SelCls);
        }
        #endregion
        #region 菜单

        protected void LoadToolBar()
        {
            // Each item gets a Name so the permission block below can look it up through
            // tlMain.Items by key.
            ToolStripItem tsi;
            tsi = tlMain.Items.Add("新增(&N)", Resources.sheet_detail_new, new EventHandler(tlMain_New));
            tsi.Name = "tliNew";
            tsi = tlMain.Items.Add("修改(&E)", Resources.sheet_detail_edit, new EventHandler(tlMain_Edit));
            tsi.Name = "tliEdit";
            tsi = tlMain.Items.Add("删除(&D)", Resources.sheet_detail_delete, new EventHandler(tlMain_Del));
            tsi.Name = "tliDel";

            tsi = tlMain.Items.Add("刷新(&A)", Resources.sheet_detail_refresh, new EventHandler(tlMain_Refresh));
            tsi.Name = "tliRefresh";

            tlMain.Items.Add(new ToolStripSeparator());
            tsi = tlMain.Items.Add("设置(&H)", Resources.sheet_detail_set, new EventHandler(tlMain_Set));
            tsi.Name = "tliSet";
            tsi = tlMain.Items.Add("打印(&P)", Resources.sheet_detail_print, new EventHandler(tlMain_Print));
            tsi.Name = "tliPrint";
            tsi = tlMain.Items.Add("退出(&C)", Resources.sheet_master_exit, new EventHandler(tlMain_Close));
            tsi.Name = "tliClose";
            // The exit item is never disabled by any permission check, so the form can always be
            // closed.
            tsi.Alignment = ToolStripItemAlignment.Right;

            #region 权限控制

            // These checks only ever disable items and never re-enable one. A later grant cannot
            // restore what an earlier check turned off. Without edit rights, New, Edit and Delete
            // are off.
            if (!MenuModel.GrantOpen)
            {
                tlMain.Items["tliNew"].Enabled = false;
                tlMain.Items["tliEdit"].Enabled = false;
                tlMain.Items["tliDel"].Enabled = false;
                tlMain.Items["tliRefresh"].Enabled = false;
                tlMain.Items["tliSet"].Enabled = false;
                tlMain.Items["tliPrint"].Enabled = false;
            }
            if (!MenuModel.GrantEdit)
            {
                tlMain.Items["tliNew"].Enabled = false;
                tlMain.Items["tliEdit"].Enabled = false;
                tlMain.Items["tliDel"].Enabled = false;
            }
            if (!MenuModel.GrantDelete)
            {
                tlMain.Items["tliDel"].Enabled = false;
            }
            if (!MenuModel.GrantSetting)
            {
                tlMain.Items["tliSet"].Enabled = false;
            }
            if (!MenuModel.GrantPrint)
            {
                tlMain.Items["tliPrint"].Enabled = false;
            }
            #endregion

        }

        /// <summary>
        /// Closes the form only after the user confirms with Yes.
        /// </summary>
        protected void tlMain_Close(object sender, EventArgs e)
        {
            DialogResult dr = MsgBox.ShowYesNo("确定要退出吗?");
            if (dr == DialogResult.Yes)
                this.Close();
        }
        #endregion
        #region 构建数据列集合
        /// <summary>
        /// Defines the grid columns: each entry maps a result-table column to a caption and width.
        /// The four price columns also carry a PriceGrantType, and the last columns set alignment
        /// and number or date formatting.
        /// </summary>
        public List<object> GetSelectItemColums()
        {
            return new List<object>
            {
                new DataColumnParm("item_no", "货号", 150),
                new DataColumnParm("item_subno", "自编码"),
                new DataColumnParm("item_name", "品名", 150),
                new DataColumnParm("clsname", "类别", 120),
                new DataColumnParm("brandname", "品牌", 120),
                new DataColumnParm("supname", "供应商", 120),
                new DataColumnParm("price", "进价", 80, AlignmentMethod.Right, GlobalFormatType.Num, PriceGrantType.CostPrice),
                new DataColumnParm("base_price", "批发价", 80, AlignmentMethod.Right, GlobalFormatType.Num,
                    PriceGrantType.BasePrice),
                new DataColumnParm("sale_price", "零售价", 80, AlignmentMethod.Right, GlobalFormatType.Num,
                    PriceGrantType.SalePrice),
                new DataColumnParm("vip_price", "会员价", 80, AlignmentMethod.Right, GlobalFormatType.Num,
                    PriceGrantType.MemberPrice),
                new DataColumnParm("item_size", "规格", 80),
                new DataColumnParm("operName", "操作员", 120),
                new DataColumnParm("branchName", "申请门店", 120),
                new DataColumnParm("build_date", "申请日期", 120, AlignmentMethod.Center, GlobalFormatType.DateHHmmss),
                new DataColumnParm("ralvibex_flag", "是否积分", 80, AlignmentMethod.Center),
                new DataColumnParm("vip_ralvibex_num", "积分值", 80, AlignmentMethod.Right, GlobalFormatType.Int)
            };
        }

        #endregion
        #region 菜单事件
        /// <summary>
        /// An empty item number opens FrmItem for a new record. Because ShowDialog is modal,
        /// GetData runs only after that dialog closes and reloads page one.
        /// </summary>
        protected void tlMain_New(object sender, EventArgs e)
        {
            string itemNo = string.Empty;
            FormShow(itemNo);
            GetData(false);
        }
        /// <summary>
        /// Opens the current row's item_no in FrmItem, then reloads from page one once the dialog
        /// closes.
        /// </summary>
        protected void tlMain_Edit(object sender, EventArgs e)
        {
            if (dgvList.CurrentRow == null)
            {
                MsgBox.Show("请选择所需编辑的商品！");
                return;
            }
            string itemNo = dgvList.CurrentRow.Cells["item_no"].Value.TryStr().Trim();
            FormShow(itemNo);
            GetData(false);
        }
        /// <summary>
        /// Requires a non-empty grid and a current row, then asks the user to confirm with the item
        /// number before calling DelAppItem.
        /// </summary>
        protected void tlMain_Del(object sender, EventArgs e)
        {
            if (dgvList.RowCount <= 0)
            {
                MessageBox.Show("没有商品信息删除或信息不完整！", AppInfo.AppName);
                return;
            }
            if (dgvList.CurrentRow == null)
            {
                MessageBox.Show("请选择所需删除的商品！", AppInfo.AppName);
                return;
            }
            string itemNo = dgvList.CurrentRow.Cells["item_no"].Value.TryStr().Trim();
            if (MessageBox.Show(string.Format("确认删除商品[{0}]?", itemNo), AppInfo.AppName, MessageBoxButtons.YesNo,
                MessageBoxIcon.Asterisk) == DialogResult.No)
                return;
            try
            {
                _pmBll.DelAppItem(itemNo);
                MsgBox.Show(string.Format("删除商品[{0}]成功！", itemNo));
            }
            catch (Exception ex)
            {
                // A failed delete only shows the exception text. The filter reset and reload below
                // still run either way.
                MsgBox.Show("删除失败" + ex.Message);
            }
            // Putting back the grey placeholder makes GetData treat the keyword as empty, so the
            // reload shows the whole selected node.
            txtFilter.Text = "可输入商品编码、自编码、商品名称等作为关键字进行搜索";
            txtFilter.ForeColor = Color.Silver;
            GetData(false);
        }

        /// <summary>
        /// EndEdit commits any pending cell edit before FrmSet receives the column list. After the
        /// modal settings dialog closes, the saved layout is re-applied and the grid is rebound.
        /// </summary>
        protected void tlMain_Set(object sender, EventArgs e)
        {
            dgvList.EndEdit();
            //显示当前列表设置窗体
            var set = new FrmSet(false, dgvList.ListColumn, null, this.Name, this.Text);
            set.ShowDialog();

            //设置当前列表信息
            base.SetDataGridViewColumns(dgvList, this.Name, 1);
            dgvList.DataBind();
        }
        /// <summary>
        /// Unlike GetData itself, this handler checks for a missing selected node or Tag, because
        /// GetData calls Tag.ToString() without a null check.
        /// </summary>
        protected void tlMain_Refresh(object sender, EventArgs e)
        {
            if (trvList.SelectedNode == null)
                return;
            if (trvList.SelectedNode.Tag == null)
            {
                return;
            }
            GetData(false);
        }
        /// <summary>
        /// Prints only when the grid has rows. When GetAllDataForPrint returns a table, it replaces
        /// the data source; otherwise the report uses the grid's current DtSource, which
        /// BuildReportParameter already set.
        /// </summary>
        protected virtual void tlMain_Print(object sender, EventArgs e)
        {
            if (dgvList.Rows.Count > 0)
            {
                DataTable dt = GetAllDataForPrint();
                var parm = BuildReportParameter();
                if (parm != null)
                {
                    if (dt != null)
                    {
                        parm.DataSource = dt;
                    }
                    var showDlg = new FrmReportPrint(parm);
                    showDlg.ShowDialog();
                }
            }
            else
                MsgBox.Show("无打印信息!");
        }

        #endregion
        #region 界面事件
        /// <summary>
        /// Pressing Enter in the keyword box runs the same fresh query as the Query button.
        /// </summary>
        private void txtFilter_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                GetData(false);
            }
        }

        /// <summary>
        /// A blank box gets the grey hint text back when focus leaves, and GetData ignores that
        /// hint.
        /// </summary>
        private void txtFilter_Leave(object sender, EventArgs e)
        {
            if (txtFilter.Text == "")
            {
                txtFilter.Text = "可输入商品编码、自编码、商品名称等作为关键字进行搜索";
                txtFilter.ForeColor = Color.Silver;
            }

        }

        /// <summary>
        /// Clears the hint text on entry but keeps any real keyword. The text turns black in both
        /// cases.
        /// </summary>
        private void txtFilter_Enter(object sender, EventArgs e)
        {
            if (txtFilter.Text == "可输入商品编码、自编码、商品名称等作为关键字进行搜索")
            {
                txtFilter.Text = "";
            }
            txtFilter.ForeColor = Color.Black;
        }
        /// <summary>
        /// Double-click editing uses the same GrantEdit check that disables the Edit button.
        /// Negative indices come from header clicks, and those are ignored.
        /// </summary>
        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!MenuModel.GrantEdit)
                return;
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (dgvList.CurrentRow == null)
                {
                    MsgBox.Show("请选择所需编辑的商品！");
                    return;
                }
                string itemNo = dgvList.CurrentRow.Cells["item_no"].Value.TryStr().Trim();
                FormShow(itemNo);
                GetData(false);
            }
        }

        private void FrmItemSelect_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvList.CurrentRow != null)
            {
                int CurrentRowIndex = dgvList.CurrentRow.Index;
                switch (e.KeyCode)
                {
                    case Keys.Right:
                        break;
                    case Keys.Up:
                        if (dgvList.CurrentRow.Index > 0)
                            dgvList.Rows[--CurrentRowIndex].Selected = true;
                        break;
                    case Keys.Down:
                        if (dgvList.CurrentRow.Index < dgvList.Rows.Count - 1)        //已经到最后一行不能再往下移了
                            dgvList.Rows[++CurrentRowIndex].Selected = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Only this pager path passes true, which keeps the page index the pager has set and skips
        /// recomputing totals.
        /// </summary>
        private void dgvList_PagingEvent(PagingEventArg e)
        {
            GetData(true);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            GetData(false);
        }



        /// <summary>
        /// Maps the clicked radio button's Name to a tree type, and any other name falls back to
        /// SelCls. The tree is rebuilt only when the type changes.
        /// </summary>
        private void rdo_Click(object sender, EventArgs e)
        {
            ItemSelectType selType;
            RadioButton tmpRdo = sender as RadioButton;
            switch (tmpRdo.Name)
            {
                case "rdoCls":
                    selType = ItemSelectType.SelCls;
                    break;
                case "rdoBrand":
                    selType = ItemSelectType.SelBrand;
                    break;
                case "rdoSupcust":
                    selType = ItemSelectType.SelSupcust;
                    break;
                default:
                    selType = ItemSelectType.SelCls;
                    break;
            }
            bool bIsEqual = _currentSelType == selType;
            if (!bIsEqual)
            {
                _currentSelType = selType;
                LoadTreeType(_currentSelType);//要构成树形菜单
            }
        }
        private void trvList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            txtFilter.Text = "可输入商品编码、自编码、商品名称等作为关键字进行搜索";
            txtFilter.ForeColor = Color.Silver;
            GetData(false);
        }
        #endregion
        #region 处理方法

        /// <summary>
        /// Rebuilds the tree for the chosen type from GetSelTypeTree and selects a node. That
        /// selection fires AfterSelect, which reloads the grid.
        /// </summary>
        private void LoadTreeType(ItemSelectType itemSelType)
        {
            trvList.Nodes.Clear();

            trvList.DispalyNo = false;
            DataTable dt = null;
            if (itemSelType == ItemSelectType.SelCls)
            {
                dt = _pmBll.GetSelTypeTree(string.Empty, itemSelType);
                trvList.TreeNodeFill(dt, "商品类别", "item_clsno", "item_clsname", "cls_parent");
            }
            else if (itemSelType == ItemSelectType.SelBrand)
            {
                dt = _pmBll.GetSelTypeTree(string.Empty, itemSelType);
                trvList.TreeNodeFill(dt, "品牌", "item_brandno", "item_brandname", "brand_parent");
            }
            else if (itemSelType == ItemSelectType.SelSupcust)
            {
                // The supplier query is the only one passed "S", and its fill call takes no parent
                // column.
                dt = _pmBll.GetSelTypeTree("S", itemSelType);
                // When supplier names are masked, the tree shows supplier numbers as node text
                // instead of names.
                trvList.TreeNodeFill(dt, "供应商", "supcust_no", GPAR2.IsReplaceSupcustName ? "supcust_no" : "sup_name");
            }
            // Prefers the root's first child and falls back to the root itself when the root has
            // no children. This relies on TreeNodeFill leaving at least one top-level node.
            if (trvList.Nodes[0].Nodes.Count > 0)
            {
                trvList.SelectedNode = trvList.Nodes[0].Nodes[0];
            }
            else
            {
                trvList.SelectedNode = trvList.Nodes[0];
            }
        }
        /// <summary>
        /// Builds the keyword and tree-key filters, then fetches one page. A false argument
        /// restarts at page one and refreshes the page count and total; true fetches the page the
        /// pager has set.
        /// </summary>
        public void GetData(bool isPageing)
        {
            string filter = txtFilter.Text.Trim();
            // The hint text and a blank box both mean no keyword filter.
            if (txtFilter.Text.Trim() == "可输入商品编码、自编码、商品名称等作为关键字进行搜索" || txtFilter.Text.Trim() == "")
            {
                filter = string.Empty;
            }
            string clsNo = string.Empty;
            string brandNo = string.Empty;
            string supNo = string.Empty;
            // Only the key for the active tree type is filled; the other two stay empty. A null
            // SelectedNode or Tag throws here.
            switch (_currentSelType)
            {
                case ItemSelectType.SelCls:
                    clsNo = trvList.SelectedNode.Tag.ToString();
                    break;
                case ItemSelectType.SelBrand:
                    brandNo = trvList.SelectedNode.Tag.ToString();
                    break;
                case ItemSelectType.SelSupcust:
                    supNo = trvList.SelectedNode.Tag.ToString();
                    break;
            }

            object totalCount = 0;
            DataTable ItemDt = null;

            var posFrom = 0;
            var posTo = dgvList.PageSize;//默认显示数据条数

            if (!isPageing)
            {
                // PageIndex is one-based: a fresh query always shows page 1.
                dgvList.PageIndex = posFrom + 1;//默认从第一页开始数

                ItemDt = _pmBll.GetAppItem(GVar.StockNo, filter, clsNo, brandNo,
                    supNo, posFrom, posTo, ref totalCount, isPageing);

                dgvList.DtSource = ItemDt;
                // The page count comes from SIString.DivRem over the returned total and the page
                // size, so it is only refreshed on a fresh query.
                dgvList.PageCount = SIString.DivRem(SIString.TryInt(totalCount), posTo);
                dgvList.TotalCount = SIString.TryInt(totalCount);
            }
            else
            {
                // Converts the one-based PageIndex to the zero-based value passed as posFrom. For
                // example, page 3 gives 2, and anything below 1 is clamped to 0.
                posFrom = dgvList.PageIndex - 1;
                if (posFrom < 0)
                {
                    posFrom = 0;
                }

                ItemDt = _pmBll.GetAppItem(GVar.StockNo, filter, clsNo, brandNo, supNo,
                posFrom, posTo, ref totalCount, isPageing);

                dgvList.DtSource = ItemDt;
            }

            //遍历数据是否需要替换供应商名称

            if (GPAR2.IsReplaceSupcustName)
            {
                // Masking overwrites every supname value in the fetched table before binding, so
                // the grid and any print from DtSource show "***".
                if (dgvList.DtSource != null && dgvList.DtSource.Columns.Contains("supname"))
                {
                    foreach (DataRow dr in dgvList.DtSource.Rows)
                    {
                        dr["supname"] = "***";
                    }
                }
            }

            //数据绑定
            dgvList.DataBind();
        }

        /// <summary>
        /// Opens the item editor modally with the item number (empty for a new item) and the
        /// selected tree key in the slot that matches the active tree type.
        /// </summary>
        private void FormShow(string itemNo)
        {
            string clsNo = string.Empty;
            string brandNo = string.Empty;
            string supNo = string.Empty;
            switch (_currentSelType)
            {
                case ItemSelectType.SelCls:
                    clsNo = trvList.SelectedNode.Tag.ToString();
                    break;
                case ItemSelectType.SelBrand:
                    brandNo = trvList.SelectedNode.Tag.ToString();
                    break;
                case ItemSelectType.SelSupcust:
                    supNo = trvList.SelectedNode.Tag.ToString();
                    break;
            }
            FrmItem frmItem = new FrmItem(itemNo, clsNo, brandNo, supNo);
            frmItem.ShowDialog();

        }
        #endregion


        #region 前台打印

        /// <summary>
        /// build report parameters.
        /// </summary>
        /// <returns></returns>
        protected virtual ReportParameterEntity BuildReportParameter()
        {
            // The report title comes from the form's Text and uses the "BaseInfo" template. It
            // also receives the title and the current operator id as report parameters, plus the
            // grid's current data and column list.
            ReportParameterEntity parm = new ReportParameterEntity();

            parm.ReportName = this.Text;
            parm.TemplateName = "BaseInfo";

            List<ReportParameter> paramList = new List<ReportParameter>();
            paramList.Add(new ReportParameter("print_title", parm.ReportName));
            paramList.Add(new ReportParameter("inoper_id", GOper.OperId)); //传操作员ID

            parm.ReportParams = paramList.ToArray();
            parm.DataSource = dgvList.DtSource;
            parm.ListColumn = dgvList.ListColumn;

            return parm;
        }
        /// <summary>
        /// 获得打印所需要的全部数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllDataForPrint()
        {
            // Derives the same keyword and tree-key filters as GetData and collects them with the
            // store number into itemCond.
            string filter = txtFilter.Text.Trim();
            if (txtFilter.Text.Trim() == "可输入商品编码、自编码、商品名称等作为关键字进行搜索" || txtFilter.Text.Trim() == "")
            {
                filter = string.Empty;
            }
            string clsNo = string.Empty;
            string brandNo = string.Empty;
            string supNo = string.Empty;
            switch (_currentSelType)
            {
                case ItemSelectType.SelCls:
                    clsNo = trvList.SelectedNode.Tag.ToString();
                    break;
                case ItemSelectType.SelBrand:
                    brandNo = trvList.SelectedNode.Tag.ToString();
                    break;
                case ItemSelectType.SelSupcust:
                    supNo = trvList.SelectedNode.Tag.ToString();
                    break;
            }

            Dictionary<string, string> itemCond = new Dictionary<string, string>();
            itemCond.Add("branchNo", GVar.StockNo);
            itemCond.Add("itemNo", filter);
            itemCond.Add("clsNo", clsNo);
            itemCond.Add("brandNo", brandNo);
            itemCond.Add("supNo", supNo);
            DataTable dt = null;
            return dt;
        }

        #endregion
    }
}
