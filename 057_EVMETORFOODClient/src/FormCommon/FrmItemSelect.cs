/*
 * Lets the user pick items for a sheet from a grid that is filtered by a category, brand or
 * supplier tree and by a keyword box, then hands the chosen rows to a subscriber. The
 * parameterized constructor stores the sheet type, sheet header entity and filter settings, builds
 * the grid columns for that sheet type and checks a radio button, which builds the tree. Selecting
 * a tree node or pressing query calls QueryData, which disables the controls and starts a worker
 * thread running GetData. GetData picks a BLL query by sheet type and passes the result to
 * RefreshStatus, which binds the grid on the UI thread. Confirm copies the selected rows into the
 * hidden dgvTemp and raises SelectItemsCallback; _thread, _lockObj and _isDispose coordinate the
 * worker with the form.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using EVMETOR.FOOD;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.Properties;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using System.Threading;

namespace EVMETOR.FOOD.Client.FormCommon
{
    /// <summary>
    /// 商品选择画面
    /// </summary>
    public partial class FrmItemSelect : FrmPopup
    {
        #region 事件

        // 选择商品后回调事件
        public event SelectItemsCallbackHandler SelectItemsCallback;

        #endregion

        #region 委托

        // 价格刷新委托
        private delegate void RefreshEevent(ControlRefresh model);

        /// <summary>
        /// 传送选中的商品ItemNo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void SelectItemsCallbackHandler(object sender, SelectItemEventArgs e);

        /// <summary>
        /// Carries one query result from the worker thread to RefreshStatus: the table to bind and
        /// the list title, which includes the elapsed query time.
        /// </summary>
        public class ControlRefresh
        {
            public string ListTitleText { get; set; }
            public DataTable DtSource { get; set; }
            public PagingDataModel DataModel { get; set; }
        }

        #endregion

        #region 变量

        // 对业务逻辑层的引用
        private readonly BDItemClsBll _itemClsBll = new BDItemClsBll();

        // 品牌BLL
        private readonly BDItemBrandBll _itemBrandBll = new BDItemBrandBll();

        // 供应商BLL
        private readonly BDSupcustInfoBll _supBll = new BDSupcustInfoBll();

        // 执行事件
        private FilterMode _filterMode;

        // 过滤值
        private string _filterValue = string.Empty;

        /// <summary>
        /// When true, each radio handler disables the other two radio buttons and builds the tree
        /// only from _filterValue instead of the full category, brand or supplier list.
        /// </summary>
        private bool _isFilterTree;

        /// <summary>
        /// Sheet type. It chooses the grid columns in GetSelectItemColums and the BLL query in
        /// GetData.
        /// </summary>
        private SheetTransNo _transNo;

        /// <summary>
        /// Sheet header for the current sheet. GetData casts it to t_pm_sheet_master,
        /// t_wm_sheet_master, t_im_sheet_master or t_im_check_master according to _transNo and
        /// reads supplier, branch or check numbers from it; the supplier radio handler also reads
        /// supcust_no from it.
        /// </summary>
        private IEntity _entity;

        /// <summary>
        /// Worker thread of the latest query. QueryData replaces it on every query, and
        /// RefreshStatus binds nothing while it is null.
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// GetData holds this lock for its whole run, so only one query runs at a time and a later
        /// worker waits until the earlier one has handed its result to RefreshStatus.
        /// </summary>
        private object _lockObj = new object();

        /// <summary>
        /// Set when the form closes. RefreshStatus checks it so that a result arriving late does
        /// not touch the closed form.
        /// </summary>
        private bool _isDispose;

        #endregion

        #region 属性

        /// <summary>
        /// Write-only. Setting it after construction changes the query that GetData runs, but not
        /// the grid columns, which the parameterized constructor already built from the earlier
        /// value.
        /// </summary>
        public SheetTransNo TransNo
        {
            set { _transNo = value; }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 不带参数的构造函数
        /// </summary>
        public FrmItemSelect()
        {
            // The parameterized constructor chains here first, so every control exists before it
            // configures them.
            InitializeComponent();
        }

        /// <summary>
        /// 带参数的构造函数
        /// </summary>
        /// <param name="transNo">单别单号</param>
        /// <param name="filterMode">过滤模式</param>
        /// <param name="filterValue">过滤条件</param>
        /// <param name="isFilterTree">过滤树型</param>
        public FrmItemSelect(SheetTransNo transNo, IEntity entity,
            FilterMode filterMode, string filterValue, bool isFilterTree = false)
            : this()
        {
            _transNo = transNo;
            _entity = entity;
            _filterMode = filterMode;
            // The filter value is later compared with tree node tags and sent to the category,
            // supplier and brand queries.
            _filterValue = filterValue.TryStr();
            _isFilterTree = isFilterTree;
            // _transNo is assigned above because GetSelectItemColums reads it. The column list has
            // to be on dgvItem before SetDataGridViewColumns applies it.
            dgvItem.ListColumn = GetSelectItemColums();
            SetDataGridViewColumns(dgvItem, Name, 1);
            //树型不能键盘选择
            trvList.TabStop = false;
            panel1.TabStop = false;
            // Adds the two toolbar items that DataLoadingStatus enables and disables by index, so
            // they must exist before any query runs.
            LoadToolBar();
            trvList.newRoot();
            // Removing the handler before adding it keeps a single subscription.
            trvList.AfterSelect -= new TreeViewEventHandler(trvList_AfterSelect);
            trvList.AfterSelect += new TreeViewEventHandler(trvList_AfterSelect);
            dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvItem.MultiSelect = true;
            dgvItem.CellDoubleClick -= new DataGridViewCellEventHandler(dgvItem_CellDoubleClick);
            dgvItem.CellDoubleClick += new DataGridViewCellEventHandler(dgvItem_CellDoubleClick);
            dgvItem.ShowCellToolTips = false;
            // AfterSelect is already wired at this point. Checking a radio button raises its
            // CheckedChanged handler, which rebuilds the tree and selects the root, and that runs
            // a query. The loop then looks for a first-level node whose Tag equals _filterValue;
            // selecting that node runs a second query. Filter modes other than Supplier and Brand
            // leave the radio buttons as the designer set them.
            switch (_filterMode)
            {
                case FilterMode.Supplier:
                    rdoSupcust.Checked = true;
                    // Only direct children of the root are searched. A matching node deeper in the
                    // tree is not selected, and the root stays selected.
                    if (trvList.Nodes[0].Nodes.Count > 0)
                    {
                        foreach (TreeNode node in trvList.Nodes[0].Nodes)
                        {
                            if (node.Tag != null && node.Tag.TryStr() == this._filterValue)
                            {
                                trvList.SelectedNode = node;
                                break;
                            }
                        }
                    }
                    break;
                case FilterMode.Brand:
                    rdoBrand.Checked = true;
                    if (trvList.Nodes[0].Nodes.Count > 0)
                    {
                        foreach (TreeNode node in trvList.Nodes[0].Nodes)
                        {
                            if (node.Tag != null && node.Tag.ToString().Trim() == this._filterValue)
                            {
                                trvList.SelectedNode = node;
                                break;
                            }
                        }
                    }
                    break;
            }
        }

        #endregion

        #region 方法

        private void FrmItemSelect_Load(object sender, EventArgs e)
        {
        }

        private void FrmItemSelect_FormClosed(object sender, FormClosedEventArgs e)
        {
            // RefreshStatus checks this flag before it touches the grid.
            _isDispose = true;
        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form sees this key before the grid. On Up it
        /// marks the row above the current row as selected; for example, current row 3 marks
        /// Rows[2]. Nothing happens on row 0.
        /// </summary>
        private void FrmItemSelect_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.dgvItem.CurrentRow != null)
            {
                int i = this.dgvItem.CurrentRow.Index;
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        if (this.dgvItem.CurrentRow.Index > 0)
                        {
                            this.dgvItem.Rows[--i].Selected = true;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 加载工具条
        /// </summary>
        private void LoadToolBar()
        {
            // The order matters: item 0 is select-all and item 1 is select, which are the indices
            // DataLoadingStatus uses.
            tlMain.Items.Add("全部选择(&A)", Resources.sheet_detail_select, Select_All);
            tlMain.Items.Add("选择(&E)", Resources.sheet_detail_select2, Sel_Select);
        }

        /// <summary>
        /// Marks every grid row as selected; with MultiSelect on, a following Confirm passes all of
        /// them on.
        /// </summary>
        private void Select_All(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.dgvItem.Rows)
            {
                row.Selected = true;
            }
        }

        private void Sel_Select(object sender, EventArgs e)
        {
            Confirm();
        }

        /// <summary>
        /// 商品类别单选选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoCls_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the tree from category data. In filter-tree mode, GetClsData(_filterValue)
            // is loaded with cls_row_id as the link column. Otherwise the full list is loaded, and
            // any row with item_clsno "LB" has its cls_parent cleared before the tree is built
            // from that column.
            if (rdoCls.Checked)
            {
                trvList.Nodes.Clear();
                trvList.DispalyNo = true;
                if (this._isFilterTree)
                {
                    rdoBrand.Enabled = false;
                    rdoCls.Enabled = true;
                    rdoSupcust.Enabled = false;

                    DataTable dt = this._itemClsBll.GetClsData(this._filterValue);
                    trvList.TreeNodeFillForDataTable(dt, "商品类别", "item_clsno", "item_clsname", "cls_row_id");
                }
                else
                {
                    DataTable dt = _itemClsBll.Select();
                    foreach (DataRow row in dt.Rows)
                    {
                        if (row["item_clsno"].TryStr() == "LB" && row["cls_parent"].TryStr() != String.Empty)
                        {
                            row["cls_parent"] = String.Empty;
                        }
                    }
                    trvList.TreeNodeFill(dt, "商品类别", "item_clsno", "item_clsname", "cls_parent");
                }

                // Selecting the root raises AfterSelect, which calls QueryData(true), so switching
                // to this radio also reloads the grid.
                trvList.SelectedNode = trvList.Nodes[0];
            }
        }

        /// <summary>
        /// 供应商单选选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoSupcust_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoSupcust.Checked)
            {
                trvList.Nodes.Clear();
                trvList.DispalyNo = false;
                if (this._isFilterTree)
                {
                    rdoBrand.Enabled = false;
                    rdoCls.Enabled = false;
                    rdoSupcust.Enabled = true;

                    ListParams parm = new ListParams();
                    // supcust_flag "S" limits the rows to suppliers. In filter-tree mode the tree
                    // also holds only the supplier whose number equals _filterValue.
                    parm.Add("supcust_flag", ComparOperators.Equal, ParamDataType.String, "S");
                    parm.Add("supcust_no", ComparOperators.Equal, ParamDataType.String, this._filterValue);
                    trvList.TreeNodeFill(this._supBll.Select(parm), "供应商", "supcust_no",
                        GPAR2.IsReplaceSupcustName ? "supcust_no" : "sup_name");
                }
                else
                {
                    ListParams parm = new ListParams();
                    parm.Add("supcust_flag", ComparOperators.Equal, ParamDataType.String, "S");

                    // 验证供应商配货
                    if (GCommonBll.GetSysParm("000", "supitem_ctrl", "0") == "2")
                    {
                        t_pm_sheet_master model = _entity as t_pm_sheet_master;
                        if (model != null && !string.IsNullOrEmpty(model.supcust_no))
                        {
                            parm.Add("supcust_no", ComparOperators.Equal, ParamDataType.String, model.supcust_no);
                        }
                    }

                    trvList.TreeNodeFill(this._supBll.Select(parm), "供应商", "supcust_no",
                        GPAR2.IsReplaceSupcustName ? "supcust_no" : "sup_name");
                }

                // As with the other radio buttons, selecting the root runs QueryData(true).
                trvList.SelectedNode = trvList.Nodes[0];
            }
        }

        /// <summary>
        /// 品牌单选选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoBrand_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoBrand.Checked)
            {
                trvList.Nodes.Clear();
                trvList.DispalyNo = false;
                if (this._isFilterTree)
                {
                    rdoBrand.Enabled = true;
                    rdoCls.Enabled = false;
                    rdoSupcust.Enabled = false;

                    ListParams parm = new ListParams();
                    // _filterValue is a comma-separated list of brand codes. Each code adds one OR
                    // condition with value + "%" and one OR condition per character position built
                    // by GetString; a three-character code adds 1 + 3 = 4 conditions.
                    string[] values = this._filterValue.Split(new char[] { ',' });
                    foreach (string value in values)
                    {
                        // 根据商品授权品牌第一级生成子级
                        parm.Add("item_brandno", ComparOperators.Equal, ParamDataType.String, value + "%",
                            LogicalOperator.Or);
                        // 根据商品授权品牌顶级生成父级
                        for (int i = 0; i < value.Length; i++)
                        {
                            parm.Add("item_brandno", ComparOperators.Equal, ParamDataType.String,
                                value.GetString(i), LogicalOperator.Or);
                        }
                    }

                    trvList.TreeNodeFill(this._itemBrandBll.Select(parm), "品牌", "item_brandno", "item_brandname",
                        "brand_parent");
                }
                else
                {
                    // Without filter-tree mode, every brand is loaded and linked by brand_parent.
                    trvList.TreeNodeFill(this._itemBrandBll.Select(), "品牌", "item_brandno", "item_brandname",
                        "brand_parent");
                }

                trvList.SelectedNode = trvList.Nodes[0];
            }
        }

        /// <summary>
        /// 树型选择后，触发查询表格事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trvList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A tree selection passes true and the query button passes false. QueryData stores the
            // opposite in IsSelectWhere.
            this.QueryData(true);
        }

        /// <summary>
        /// Returns the first checked radio button in the order category, brand, supplier, or
        /// ItemSelectType.Null when none is checked.
        /// </summary>
        private ItemSelectType GetSelectType()
        {
            if (rdoCls.Checked)
            {
                return ItemSelectType.Cls;
            }

            if (rdoBrand.Checked)
            {
                return ItemSelectType.Brand;
            }

            if (rdoSupcust.Checked)
            {
                return ItemSelectType.Supcust;
            }

            return ItemSelectType.Null;
        }

        /// <summary>
        /// Builds the grid column list in five steps: fixed item columns, sheet-specific columns,
        /// the three price columns, unit columns, then the trailing columns. For SheetTransNo.盘点单,
        /// for example, the list starts item_no, item_subno, item_name, stock_qty, cost_price,
        /// price, sale_price, vip_price, then unit_no titled "单位" from the default case.
        /// </summary>
        public List<object> GetSelectItemColums()
        {
            List<object> col = new List<object>();

            col.Add(new DataColumnParm("item_no", "货号", 150));
            col.Add(new DataColumnParm("item_subno", "自编码"));
            col.Add(new DataColumnParm("item_name", "品名", 150));
            col.Add(new DataColumnParm("stock_qty", "基本单位库存", 90, AlignmentMethod.Right, GlobalFormatType.QtyFormat,
                PriceGrantType.None));
            switch (this._transNo)
            {
                case SheetTransNo.采购订单:
                case SheetTransNo.配货订单:
                    col.Add(new DataColumnParm("combine_sta", "是否组合商品", 60, false));
                    col.Add(new DataColumnParm("item_sup_flag", "经营方式", 60, false));
                    break;
                case SheetTransNo.报损单:
                    col.Add(new DataColumnParm("cost_price", "成本价", 80, AlignmentMethod.Right,
                        GlobalFormatType.PriceFormat, PriceGrantType.Cost));
                    col.Add(new DataColumnParm("combine_sta", "是否组合商品", 60, false));
                    break;
                case SheetTransNo.批发销售订单:
                case SheetTransNo.批发退货单:
                    col.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.Right,
                        GlobalFormatType.PriceFormat, PriceGrantType.Dcm));
                    col.Add(new DataColumnParm("unit_no", "基本单位", 60));
                    col.Add(new DataColumnParm("unit_no2", "辅助单位", 60));
                    col.Add(new DataColumnParm("base_price", "批发价", 80, AlignmentMethod.Right,
                        GlobalFormatType.PriceFormat, PriceGrantType.Wholesale));
                    col.Add(new DataColumnParm("cost_price", "成本价", 80, AlignmentMethod.Right,
                        GlobalFormatType.PriceFormat, PriceGrantType.Cost));
                    break;
                case SheetTransNo.盘点单:
                    col.Add(new DataColumnParm("cost_price", "成本价", 80, AlignmentMethod.Right,
                        GlobalFormatType.PriceFormat, PriceGrantType.Cost));
                    break;
                case SheetTransNo.商品领用单:
                case SheetTransNo.退库领用单:
                case SheetTransNo.商品调拨单:
                case SheetTransNo.商品返还单:
                    col.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.Right,
                        GlobalFormatType.PriceFormat, PriceGrantType.Retail));
                    col.Add(new DataColumnParm("unit_no", "基本单位", 60));
                    col.Add(new DataColumnParm("unit_no2", "辅助单位", 60));
                    col.Add(new DataColumnParm("scheme_price", "配送价", 80, AlignmentMethod.Right,
                        GlobalFormatType.PriceFormat, PriceGrantType.Dcm));
                    col.Add(new DataColumnParm("combine_sta", "是否组合商品", 60, false));
                    break;
                case SheetTransNo.商品拣货单:
                    // 商品拣货单
                    col.Add(new DataColumnParm("valid_days", "保质期", 60, false));
                    col.Add(new DataColumnParm("measure_flag", "计重", 60, false));
                    col.Add(new DataColumnParm("item_subname", "自编码", 60, false));
                    col.Add(new DataColumnParm("change_price", "改价", 60, false));
                    col.Add(new DataColumnParm("en_dis", "", 60, false));
                    break;
            }
            col.Add(new DataColumnParm("price", "进货价", 80, AlignmentMethod.Right, GlobalFormatType.PriceFormat, PriceGrantType.InPrice));
            col.Add(new DataColumnParm("sale_price", "零售价", 80, AlignmentMethod.Right, GlobalFormatType.PriceFormat, PriceGrantType.Retail));
            col.Add(new DataColumnParm("vip_price", "会员价", 80, AlignmentMethod.Right, GlobalFormatType.PriceFormat, PriceGrantType.Vip));
            // The six sheet types that already added unit_no and unit_no2 in the first switch add
            // nothing here. Purchase and distribution orders add both unit columns, and every
            // other type adds a single unit_no.
            switch (this._transNo)
            {
                case SheetTransNo.采购订单:
                case SheetTransNo.配货订单:
                    col.Add(new DataColumnParm("unit_no", "基本单位", 60));
                    col.Add(new DataColumnParm("unit_no2", "辅助单位", 60));
                    break;
                case SheetTransNo.批发销售订单:
                case SheetTransNo.批发退货单:
                case SheetTransNo.商品领用单:
                case SheetTransNo.退库领用单:
                case SheetTransNo.商品调拨单:
                case SheetTransNo.商品返还单:
                    break;
                default:
                    col.Add(new DataColumnParm("unit_no", "单位", 60));
                    break;
            }
            col.Add(new DataColumnParm("item_size", "规格", 60));
            col.Add(new DataColumnParm("purchase_spec", "进货规格", 60,false));
            col.Add(new DataColumnParm("sale_tax", "进项税"));
            col.Add(new DataColumnParm("purchase_tax", "销项税"));
            col.Add(new DataColumnParm("item_rem", "助记码"));
            col.Add(new DataColumnParm("item_brand", "品牌编码", 150));
            col.Add(new DataColumnParm("item_brandname", "品牌"));
            col.Add(new DataColumnParm("item_clsno", "类别编码", 150));
            col.Add(new DataColumnParm("item_clsname", "类别"));
            col.Add(new DataColumnParm("item_unitcode", "单位条码", 60));
            col.Add(new DataColumnParm("sale_flag", "商品属性", 60, false));
            col.Add(new DataColumnParm("combine_sta", "商品类型", 60, false));
             col.Add(new DataColumnParm("status", "商品状态", 60, false));

            col.Add(new DataColumnParm("main_supcust", "主供应商", 60, false));
            col.Add(new DataColumnParm("sup_name", "主供应商名称", 60, false));
            col.Add(new DataColumnParm("item_stock", "是否库存", 60, false));
            col.Add(new DataColumnParm("unit_spec", "单位系数", 60, false));

            return col;
        }

        /// <summary>
        /// 查询业务数据
        /// </summary>
        public void QueryData(bool IsNodeSelect)
        {
            // A previous worker is aborted only if it is in the Running state, followed by a
            // one-second wait. DataLoadingStatus(true) then locks the controls and empties the
            // grid before the new worker starts.
            try
            {

                if (_thread != null && _thread.ThreadState == System.Threading.ThreadState.Running)
                {
                   _thread.Abort();
                   Thread.Sleep(1000);
                }

                DataLoadingStatus(true);
                t_bd_item_info_select item = new t_bd_item_info_select();
                item.SelectType = GetSelectType();
                // An empty string is sent when no node is selected.
                item.StrSelect = this.trvList.SelectedNode == null
                    ? string.Empty
                    : trvList.SelectedNode.Tag.TryStr();
                // IsSelectWhere is the inverse of IsNodeSelect. The keyword that follows is sent
                // empty while the box still shows the placeholder text, so the hint is never
                // searched for; the literal must stay identical to the one in the designer,
                // txtFilter_Leave and txtFilter_Enter.
                item.IsSelectWhere = !IsNodeSelect;
                // 这个地方修改接口参数
                if (this.txtFilter.Text.Trim() == "可输入商品编码、自编码、商品名称、类别、品牌、单位、价格等作为关键字进行搜索")
                    item.StrWhere = string.Empty;
                else
                    item.StrWhere = this.txtFilter.Text.Trim();
                // Follows the checkbox, which the designer checks by default.
                item.IsSelectTop = this.chkTop100.Checked;
                // The query carries the current operator's data-grant settings for brands and
                // categories.
                item.DataGrantType = GOper.DataGrantType;
                item.ItemBrandDataGrant = GOper.ItemBrandDataGrant;
                item.ItemClsDataGrant = GOper.ItemClsDataGrant;
                item.IsSelectSingle = false;

                // 调用查询方法
                _thread = new Thread(new ParameterizedThreadStart(GetData));
                // GetData runs on this worker with the request as its argument; the UI thread
                // returns at once.
                _thread.Start(item);
 
            }
            catch (Exception ex)
            {
                // On failure the controls are re-enabled, a running worker is aborted, and a new
                // Exception carrying only the original message is thrown.
                DataLoadingStatus(false);
                if (_thread != null && _thread.ThreadState == System.Threading.ThreadState.Running)
                    _thread.Abort();
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// 获取商品选择信息
        /// </summary>
        public void GetData(object obj)
        {
            lock (_lockObj)
            {
                // Without a request there is nothing to query. The controls stay disabled because
                // RefreshStatus is not reached.
                if (obj == null)
                {
                    return;
                }
                // Times only the BLL call, since the watch stops before the supplier-name masking.
                Stopwatch watch = new Stopwatch(); //事件计时器  
                watch.Start();
                DataTable dtSource = null;
                ControlRefresh model;
                
                BDItemInfoBll itemInfo = new BDItemInfoBll();
                t_bd_item_info_select item = obj as t_bd_item_info_select;
                // Picks the query by sheet type. For the cases that read _entity, the entity must
                // have the matching type, because the 'as' result is dereferenced without a null
                // check.
                switch (this._transNo)
                {
                    case SheetTransNo.采购订单:
                        t_pm_sheet_master pm = _entity as t_pm_sheet_master;
                        dtSource = itemInfo.GetItemInfoByPur(GVar.BranchNo, pm.supcust_no, item);
                        break;
                    case SheetTransNo.配货订单:
                        t_pm_sheet_master pro = _entity as t_pm_sheet_master;
                        dtSource = itemInfo.GetItemInfoByPurRO(GVar.BranchNo, pro.supcust_no, item);
                        break;
                    case SheetTransNo.批发销售订单:
                        t_wm_sheet_master wsm = _entity as t_wm_sheet_master;
                        dtSource = itemInfo.GetItemInfoByWsm(GVar.BranchNo, wsm.supcust_no, item);
                        break;
                    case SheetTransNo.批发退货单:
                        t_wm_sheet_master wsmRI = _entity as t_wm_sheet_master;
                        dtSource = itemInfo.GetItemInfoByWsmRI(GVar.BranchNo, wsmRI.supcust_no, item);
                        break;
                    case SheetTransNo.报损单:
                        dtSource = itemInfo.GetItemInfoByBas(GVar.BranchNo, item);
                        break;
                    case SheetTransNo.商品调拨单:
                        t_im_sheet_master dcm = _entity as t_im_sheet_master;
                        // The transfer sheet passes d_branch_no then branch_no. The requisition,
                        // return-to-stock and return sheets below pass them in the opposite order.
                        dtSource = itemInfo.GetItemInfoByDcm(dcm.d_branch_no, dcm.branch_no, GVar.StockNo, item);
                        break;
                    case SheetTransNo.商品领用单:
                    case SheetTransNo.退库领用单:
                    case SheetTransNo.商品返还单:
                        t_im_sheet_master cnw = _entity as t_im_sheet_master;
                        dtSource = itemInfo.GetItemInfoByDcm(cnw.branch_no, cnw.d_branch_no, GVar.StockNo, item);
                        break;
                    case SheetTransNo.盘点单:
                        t_im_check_master cc = _entity as t_im_check_master;
                        dtSource = itemInfo.GetItemInfoByCR(GVar.BranchNo, cc.check_no, item);
                        break;
                    // The pick sheet adds a SQL condition that keeps only items whose measure_flag
                    // is '1' or '2'. Like the default case, it uses GVar.StockNo, whereas the loss
                    // sheet uses GVar.BranchNo.
                    case SheetTransNo.商品拣货单:
                        // 商品拣货单
                        item.LastWhereSql = " and ( t_bd_item_info.measure_flag = '1' or t_bd_item_info.measure_flag = '2' ) ";
                        dtSource = itemInfo.GetItemInfoByBas(GVar.StockNo, item);
                        break;
                    case SheetTransNo.室内请购单:
                        dtSource = itemInfo.GetItemInfoByPX(GVar.StockNo, string.Empty, item, false);
                        break;
                    default:
                        dtSource = itemInfo.GetItemInfoByBas(GVar.StockNo, item);
                        break;
                }

                watch.Stop();
                // When supplier names are to be hidden, every sup_name value in the result is
                // replaced with "***" before binding.
                if (GPAR2.IsReplaceSupcustName && dtSource != null
                    && dtSource.Columns.Contains("sup_name"))
                {
                    foreach (DataRow row in dtSource.Rows)
                    {
                        row["sup_name"] = "***";
                    }
                }
                model = new ControlRefresh();
                model.DtSource = dtSource;
                // For a 250 ms query the title reads "列表信息[耗时:250毫秒]".
                model.ListTitleText = "列表信息[耗时:" + watch.ElapsedMilliseconds.ToString() + "毫秒]";
                // 刷新到界面
                RefreshStatus(model);
            }
        }

        /// <summary>
        /// 刷新控件
        /// </summary>
        /// <param name="model"></param>
        public void RefreshStatus(ControlRefresh model)
        {
            // GetData calls this from the worker thread. BeginInvoke queues the same method on the
            // UI thread without waiting, so the worker can release _lockObj while binding is still
            // pending.
            if (this.dgvItem.InvokeRequired)
            {
                RefreshEevent d = RefreshStatus;
                this.BeginInvoke(d, model);
            }
            else
            {
                // 判断线程终止
                if (_isDispose)
                {
                    // The form has closed, so nothing is bound and the controls are not touched.
                    return;
                }

                // When the table is null the grid stays as DataLoadingStatus left it, but the
                // title still shows the timing.
                if (_thread != null)
                {
                    if (model.DtSource != null)
                    {
                        this.dgvItem.DtSource = model.DtSource;
                        // 判断线程终止
                        if (_isDispose)
                        {
                            // Checked again because setting DtSource and binding can run after the
                            // form has begun closing.
                            return;
                        }

                        this.dgvItem.DataBind();
                        if (this.dgvItem.RowCount > 0)
                        {
                            // The first row is marked selected, so Confirm has a row to return
                            // right after a query.
                            this.dgvItem.Rows[0].Selected = true;
                        }
                    }

                    this.plClsInfo.Text = model.ListTitleText;
                }

                // Runs whenever the form is still open, including when no table came back, so the
                // controls are always unlocked after a query that reached this point.
                DataLoadingStatus(false);
            }
            
        }

        /// <summary>
        /// 设置数据加载中
        /// </summary>
        /// <param name="isLoading"></param>
        private void DataLoadingStatus(bool isLoading)
        {
            // While loading, the tree panel, query button and both toolbar items are disabled, and
            // the current table's rows are cleared (its columns remain) so old results disappear.
            // Loading false re-enables the same controls.
            if (isLoading)
            {
                this.plClsTree.Enabled = false;
                this.btnQuery.Enabled = false;
                this.dgvItem.IsDataLoading = true;
                this.tlMain.Items[0].Enabled = false;
                this.tlMain.Items[1].Enabled = false;
                if (this.dgvItem.DtSource != null)
                {
                    this.dgvItem.DtSource.Clear();
                }
                this.dgvItem.Refresh();
            }
            else
            {
                this.plClsTree.Enabled = true;
                this.btnQuery.Enabled = true;
                this.tlMain.Items[0].Enabled = true;
                this.tlMain.Items[1].Enabled = true;
                this.dgvItem.IsDataLoading = false;
                this.dgvItem.Refresh();
            }
        }

        private void txtFilter_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the keyword box runs the same query as the button, QueryData(false).
            if (e.KeyCode == Keys.Return)
            {
                this.btnQuery_Click(sender, e);
            }
        }

        /// <summary>
        /// 查询文本框失去焦点触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFilter_Leave(object sender, EventArgs e)
        {
            // Restores the silver placeholder when the box is left empty. txtFilter_Enter clears
            // it again, and QueryData treats it as no keyword.
            if (txtFilter.Text == "")
            {
                txtFilter.Text = "可输入商品编码、自编码、商品名称、类别、品牌、单位、价格等作为关键字进行搜索";
                txtFilter.ForeColor = Color.Silver;
            }
        }

        /// <summary>
        /// 查询文本框获取焦点触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFilter_Enter(object sender, EventArgs e)
        {
            // Only the exact placeholder is cleared, so a keyword the user typed is kept. The text
            // turns black either way.
            if (txtFilter.Text == "可输入商品编码、自编码、商品名称、类别、品牌、单位、价格等作为关键字进行搜索")
            {
                txtFilter.Text = "";
            }
            txtFilter.ForeColor = Color.Black;
        }

        /// <summary>
        /// 查询按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            this.QueryData(false);
        }

        /// <summary>
        /// 确定按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Unlike the select button, the toolbar select item and a grid double-click, which
            // call Confirm and leave the form open for further picks, this button closes the form.
            this.Confirm();
            this.Close();
        }

        /// <summary>
        /// 确定事件，返回选择的商品。
        /// </summary>
        private void Confirm()
        {
            // The columns are copied even when there is no data, so dgvTemp always matches
            // dgvItem's layout. Clone copies only the schema; each selected row's values are then
            // added, so dgvTemp holds just the selected rows in SelectedRows order.
            this.dgvTemp.ListColumn = this.dgvItem.ListColumn;
            this.dgvTemp.SetDataGridViewColumns();

            if (this.dgvItem.DtSource == null)
            {
                return;
            }
            DataTable dt = this.dgvItem.DtSource.Clone();
            foreach (DataGridViewRow gvr in this.dgvItem.SelectedRows)
            {
                dt.Rows.Add(((DataRowView)gvr.DataBoundItem).Row.ItemArray);
            }
            dgvTemp.DtSource = dt;
            this.dgvTemp.DataBind();

            // Walking from the last row up, row i is selected unless an already selected row has
            // the same item_no (row i itself counts). For example, rows X, Y, X with none
            // selected: row 2 is selected, row 1 is selected, and row 0 is skipped because row 2
            // is a selected X. Duplicate item numbers are therefore passed on once.
            for (int i = this.dgvTemp.Rows.Count - 1; i >= 0; i--)
            {
                bool flag = false;
                foreach (DataGridViewRow row in this.dgvTemp.Rows)
                {
                    if (this.dgvTemp.Rows[i].Cells["item_no"].Value.TryStr() == row.Cells["item_no"].Value.TryStr()
                        && row.Selected)
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    this.dgvTemp.Rows[i].Selected = true;
                }
            }
            // The callback receives dgvTemp's selected rows and null for the first two arguments,
            // and it is raised only when something has subscribed.
            SelectItemEventArgs e = new SelectItemEventArgs(null, null, this.dgvTemp.SelectedRows);
            if (this.SelectItemsCallback != null)
            {
                // 执行回调函数
                this.SelectItemsCallback(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Confirms the current selection and keeps the form open.
        /// </summary>
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            this.Confirm();
        }

        /// <summary>
        /// e.RowIndex is not checked, so a double-click anywhere in the grid confirms the current
        /// selection.
        /// </summary>
        private void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.Confirm();
        }

        private void dgvItem_PagingEvent(PagingEventArg e)
        {}

        private void txtFilter_Click(object sender, EventArgs e)
        {
            // When no process named "osk" is running, osk.exe is started from the current working
            // directory. Process.Start throws if that file is missing there.
            System.Diagnostics.Process[] oskProcessArray = System.Diagnostics.Process.GetProcessesByName("osk");

            if (oskProcessArray.Length == 0)
            {
                System.Diagnostics.Process.Start(Directory.GetCurrentDirectory() + "\\osk.exe");
            }
        }
    }
}
