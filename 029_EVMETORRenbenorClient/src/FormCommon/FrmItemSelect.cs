/*
 * Lets the user pick items for a document from a grid that can be narrowed by a tree of
 * categories, suppliers or brands and by a keyword. The constructor reads a pricing system
 * parameter, builds the grid columns for the document type, and checks one radio button; that
 * button's handler fills the tree and selects its root, which starts the first query. Every query
 * follows one path: QueryData builds a t_bd_item_info_select on the UI thread, disables the
 * controls and starts a worker thread on GetData. GetData chooses a BLL call by document type and
 * passes the table to RefreshStatus, which marshals back to the UI thread, binds the grid and
 * re-enables the controls. Confirm raises SelectItemsCallback with the selected rows, and the
 * handler's Cancel value decides whether the form stays open.
 */
#region 引用

using System;
using SISKeyCode = EVMETOR.UnionPay.VELTEVIKString;

using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;

using PriceGrantType = EVMETOR.ExControls.PriceGrantType;

using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;

using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;

using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Mft;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Properties;
using System.Threading;
using System.Collections;
using System.Diagnostics;
#endregion

namespace EVMETOR.Renbenor.Client.FormCommon
{
    /// <summary>
    /// 商品选择对话框
    /// </summary>
    public partial class FrmItemSelect : FrmPopup
    {
        #region 自定义变量
        /// <summary>
        /// 分类business
        /// </summary>
        private BDItemClsBll _itemClsBll = new BDItemClsBll();

        /// <summary>
        /// 供应商BLL
        /// </summary>
        private BDSupcustInfoBll _supBll = new BDSupcustInfoBll();

        /// <summary>
        /// 品牌BLL
        /// </summary>
        private BDItemBrandBll _itemBrandBll = new BDItemBrandBll();

        /// <summary>
        /// 筛选量
        /// </summary>
        private string _filterValue = string.Empty;
        /// <summary>
        /// 查询类型
        /// </summary>
        private SheetTransNo _transNo;

        /// <summary>
        /// 事件
        /// </summary>
        public event SelectItemsCallbackHandler SelectItemsCallback;
         
        /// <summary>
        /// 回车时是否重新查询
        /// </summary>
        private bool isQuery = false;

        /// <summary>
        /// IEntity
        /// </summary>
        private IEntity _entity;
         
        /// <summary>
        /// 列表线程
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// 页面是否已释放
        /// </summary>
        private bool _isDispose = false;

        /// <summary>
        /// 库存商品标准 0-进货价 1-配送价
        /// </summary>
        private string _wmPrice = "";
        #endregion
         
        #region 类定义
        /// <summary>
        /// RefreshStatus uses this delegate to post a call to itself onto the UI thread when a
        /// worker thread calls it.
        /// </summary>
        private delegate void RefreshEevent(ControlRefresh model);

        /// <summary>
        /// Handlers receive the grid's selected rows and can set Cancel to keep the dialog open
        /// after btnConfirm is clicked.
        /// </summary>
        public delegate void SelectItemsCallbackHandler(object sender, SelectItemEventArgs e);

        /// <summary>
        /// Carries one query result from the worker thread to RefreshStatus. In this class only
        /// DtSource and ListTitleText are filled; DataModel is never set.
        /// </summary>
        public class ControlRefresh
        {
            #region ITEM

            public string ListTitleText { get; set; }

            public DataTable DtSource { get; set; }
             
            public PagingDataModel DataModel { get; set; } 
            #endregion
        }
        #endregion
   
        #region 字段
        /// <summary>
        /// GetData holds this lock for its whole body, so only one worker runs a query at a time
        /// and any later worker waits until the current one finishes.
        /// </summary>
        private object _lockObj = new object();
        #endregion

        #region 属性
        /// <summary>
        /// 单据类型
        /// </summary>
        public SheetTransNo TransNo
        {
            // Write-only. The grid columns are built from _transNo inside the constructor, so a
            // value set here afterwards only changes which query GetData runs, not the columns.
            set { _transNo = value; }
        }

        /// <summary>
        /// Starts as GVar.StockNo. Several GetData branches pass it to the BLL, so it must be set
        /// before a tree node is selected or a query is started.
        /// </summary>
        public string Stock_no
        {
            get { return _stock_no; }
            set { _stock_no = value; }
        }

        /// <summary>
        /// 选择全部标记
        /// </summary>
        public string SelectAllTag
        {
            // When a root node is selected and this is empty, QueryData sends "AllSelect" instead.
            get { return _selectAllTag; }
            set { _selectAllTag = value; }
        }
        #endregion

        #region fields

        /// <summary>
        /// 筛选类型
        /// </summary>
        private FilterMode _filterMode = FilterMode.Cls;

        /// <summary>
        /// 是否筛选树
        /// </summary>
        private bool _isFilterTree = false;

        /// <summary>
        /// 仓库编号
        /// </summary>
        private string _stock_no = GVar.StockNo;

        /// <summary>
        /// 配置选择全部标记
        /// </summary>
        private string _selectAllTag = string.Empty;

        /// <summary>
        /// Holds system parameters that are read by key; only bi_wm_price_h is used in this class.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();
        #endregion

        #region constructors

        /// <summary>
        /// default constructor
        /// </summary>
        public FrmItemSelect()
        {
            InitializeComponent();

            // The key is seeded with "0" before the lookup, so _wmPrice reads "0" if the lookup
            // leaves the entry unchanged.
            _htSysVar.Add("bi_wm_price_h", "0");
            GCommonBll.GetSysParm("000", _htSysVar);
            // Per the field comment, "0" means purchase price and "1" means distribution price.
            // GetData passes this to GetItemInfoByWsm for the wholesale and wholesale-return
            // documents.
            _wmPrice = SIString.TryStr(_htSysVar["bi_wm_price_h"]);
        }

        /// <summary>
        /// 当前界面
        /// </summary>
        /// <param name="transNo">单据类型</param>
        /// <param name="entity">实体类</param>
        /// <param name="filterMode">筛选类型</param>
        /// <param name="filterValue">筛选值</param>
        /// <param name="isFilterTree">是否筛选树</param>
        public FrmItemSelect(SheetTransNo transNo, IEntity entity, FilterMode filterMode, string filterValue, bool isFilterTree)
            : this()
        {
            // These fields are set before GetSelectItemColums runs, because the column list
            // depends on _transNo.
            _transNo = transNo;
            _entity = entity;
            _filterMode = filterMode;
            // The filter value is kept only for a filtered tree. Otherwise _filterValue stays
            // empty, and QueryData sets neither FixedValue nor the replacement SelectAllTag.
            if (isFilterTree)
            {
                _filterValue = SIString.TryStr(filterValue);
            }
            _isFilterTree = isFilterTree;
            dgvItem.ListColumn = this.GetSelectItemColums();
            this.SetDataGridViewColumns(dgvItem, this.Name, 1);

            trvList.TabStop = false;
            panel1.TabStop = false;
            // The two toolbar items must exist before any query, because DataLoadingStatus enables
            // and disables tlMain.Items[0] and [1] by index.
            LoadToolBar();
            this.trvList.newRoot();
            // Removing the handler before adding it leaves exactly one subscription. It is
            // attached before a radio button is checked below, so filling the tree and selecting
            // its root already runs a query during construction.
            this.trvList.AfterSelect -= trvList_AfterSelect;
            this.trvList.AfterSelect += trvList_AfterSelect;

            // Full-row multi-selection lets Confirm pass several rows at once. GridViewMultiSelect
            // can switch multi-selection off later.
            this.dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.MultiSelect = true;

            dgvItem.CellDoubleClick -= new DataGridViewCellEventHandler(dgvItem_CellDoubleClick);
            dgvItem.CellDoubleClick += new DataGridViewCellEventHandler(dgvItem_CellDoubleClick);

            dgvItem.ShowCellToolTips = false;

            // Setting Checked runs the matching CheckedChanged handler immediately. That handler
            // rebuilds the tree and selects the root, which queries once. The loop then looks for
            // a child of the root whose Tag equals _filterValue; selecting it queries again, and
            // QueryData aborts the first worker if it is still running. For example, Brand with
            // "B01" queries for the brand root and then for the node tagged "B01".
            switch (_filterMode)
            {
                case FilterMode.Supplier:
                    rdoSupcust.Checked = true;
                    // Only the direct children of the root are searched, so a matching node deeper
                    // in the tree is not preselected and the root stays selected.
                    if (trvList.Nodes[0].Nodes.Count > 0)
                    {
                        foreach (TreeNode node in this.trvList.Nodes[0].Nodes)
                        {
                            if (node.Tag != null && SIString.TryStr(node.Tag) == _filterValue)
                            {
                                this.trvList.SelectedNode = node;
                                break;
                            }
                        }
                    }
                    // Removing the tab stop keeps Tab from landing on the preset grouping button.
                    rdoSupcust.TabStop = false;
                    break;
                case FilterMode.Brand:
                    rdoBrand.Checked = true;
                    if (trvList.Nodes[0].Nodes.Count > 0)
                    {
                        foreach (TreeNode node in this.trvList.Nodes[0].Nodes)
                        {
                            if (node.Tag != null && node.Tag.ToString().Trim() == _filterValue)
                            {
                                this.trvList.SelectedNode = node;
                                break;
                            }
                        }
                    }
                    rdoBrand.TabStop = false;
                    break;
                case FilterMode.Cls:
                    this.rdoCls.Checked = true;

                    if (trvList.Nodes[0].Nodes.Count > 0)
                    {
                        foreach (TreeNode node in this.trvList.Nodes[0].Nodes)
                        {
                            if (node.Tag != null && node.Tag.ToString().Trim() == _filterValue)
                            {
                                this.trvList.SelectedNode = node;
                                break;
                            }
                        }
                    }
                    this.rdoCls.TabStop = false;
                    break;
                // Any other filter mode falls back to the category tree without preselecting a
                // node.
                default:
                    rdoCls.Checked = true;
                    txtFilter.Focus();
                    break;
            }

        }

        /// <summary>
        /// 当前界面
        /// </summary>
        /// <param name="transNo">单据类型</param>
        /// <param name="entity">实体类</param>
        /// <param name="filterMode">筛选类型</param>
        /// <param name="filterValue">筛选值</param>
        /// <param name="isFilterTree">是否筛选树</param>
        /// <param name="txtValue">关键字值</param>
        public FrmItemSelect(SheetTransNo transNo, IEntity entity, FilterMode filterMode, string filterValue, bool isFilterTree, string txtValue)
            : this(transNo, entity, filterMode, filterValue, isFilterTree)
        {
            // This runs after the chained constructor has finished, so the queries started during
            // construction used an empty keyword. The text only affects later queries.
            this.txtFilter.Text = SIString.TryStr(txtValue);
        }
        #endregion

        #region private methods

        #region For Events
        private void FrmItemSelect_Load(object sender, EventArgs e)
        {
            // Focus starts in the keyword box so typing and the arrow keys go straight to
            // txtFilter_KeyDown.
            txtFilter.Focus();
        }
        private void FrmItemSelect_FormClosed(object sender, FormClosedEventArgs e)
        {
            // RefreshStatus checks this flag, so a worker that finishes after the form has closed
            // does not bind data to the disposed grid.
            _isDispose = true;
        }
        public void GridViewMultiSelect(bool sel)
        {
            dgvItem.MultiSelect = sel;
        }
        private void LoadToolBar()
        {
            // The order of these two items fixes their indexes 0 and 1, which DataLoadingStatus
            // relies on.
            tlMain.Items.Add("全部选择(&A)", Resources.sheet_detail_select, new EventHandler(tlMain_AllSelect));
            tlMain.Items.Add("选择(&E)", Resources.sheet_detail_select2, new EventHandler(tlMain_Select));
        }

        /// <summary>
        /// This only marks rows as selected. Nothing is confirmed until Select, the confirm button
        /// or a double-click.
        /// </summary>
        private void tlMain_AllSelect(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dr in dgvItem.Rows)
            {
                dr.Selected = true;
            }
        }

        /// <summary>
        /// The form stays open here whatever Cancel the handler returns.
        /// </summary>
        private void tlMain_Select(object sender, EventArgs e)
        {
            Confirm();
        }

        /// <summary>
        /// Changing the radio group raises CheckedChanged on both the button that turns off and the
        /// one that turns on. Only the checked one rebuilds the tree.
        /// </summary>
        private void rdoCls_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoCls.Checked)
            {
                this.trvList.Nodes.Clear();
                trvList.DispalyNo = true;

                // With a filtered tree, the other two groupings are disabled so the user cannot
                // leave the preset one.
                if (_isFilterTree)
                {
                    this.rdoBrand.Enabled = false;
                    this.rdoCls.Enabled = true;
                    this.rdoSupcust.Enabled = false;

                    DataTable dt = this._itemClsBll.GetClsData(_filterValue);
                    trvList.TreeNodeFillForDataTable(dt, "商品类别", "item_clsno", "item_clsname", "cls_row_id");
                    this.trvList.Nodes[0].Expand();

                    this.trvList.EndUpdate();
                }
                else
                {
                    DataTable dt = null;
                    // For the inbound reservation document, only categories with display_flag
                    // equal to "1" are listed.
                    if (_transNo == SheetTransNo.入库预定单)
                    {
                        ListParams dicParam = new ListParams();
                        dicParam.Add("display_flag", ComparOperators.Equal, "1");
                        dt = _itemClsBll.Select(dicParam);
                    }
                    else
                    {
                        dt = _itemClsBll.Select();
                    }

                    // A category row numbered "LB" that has a parent gets its parent cleared, so
                    // TreeNodeFill places it at top level.
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (SIString.TryStr(dr["item_clsno"]) == "LB"
                            && SIString.TryStr(dr["cls_parent"]) != string.Empty)
                        {
                            dr["cls_parent"] = string.Empty;
                        }
                    }

                    trvList.TreeNodeFill(dt, "商品类别", "item_clsno", "item_clsname", 2);

                    this.trvList.Nodes[0].Expand();
                    this.trvList.EndUpdate();
                }
                // Selecting the root raises AfterSelect and reloads the grid. Because the root
                // text is "商品类别", QueryData also sets SelectAllTag.
                this.trvList.SelectedNode = this.trvList.Nodes[0];
            }

            this.txtFilter.Focus();

        }

        private void rdoSupcust_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoSupcust.Checked)
            {
                this.trvList.Nodes.Clear();
                trvList.DispalyNo = true;

                if (_isFilterTree)
                {
                    this.rdoBrand.Enabled = false;
                    this.rdoCls.Enabled = false;
                    this.rdoSupcust.Enabled = true;

                    // Both branches limit the tree to rows whose supcust_flag is like "S". The
                    // filtered branch also keeps only the supplier whose number equals
                    // _filterValue.
                    ListParams parms = new ListParams();
                    parms.Add("supcust_flag", ComparOperators.Like, "S");
                    parms.Add("supcust_no", ComparOperators.Equal, this._filterValue);
                    trvList.TreeNodeFill(_supBll.Select(parms), "供应商", "supcust_no", "sup_name");
                }
                else
                {
                    ListParams parms = new ListParams();
                    parms.Add("supcust_flag", ComparOperators.Like, "S");

                    trvList.TreeNodeFill(_supBll.Select(parms), "供应商", "supcust_no", "sup_name");
                }

                this.trvList.SelectedNode = this.trvList.Nodes[0];
            }

            this.txtFilter.Focus();
        }

        private void rdoBrand_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoBrand.Checked)
            {
                this.trvList.Nodes.Clear();
                // Unlike the category and supplier trees, the brand tree is shown without node
                // numbers.
                trvList.DispalyNo = false;

                // This type_no condition applies to both the filtered and unfiltered brand lists.
                ListParams parms = new ListParams();
                parms.Add("type_no", ComparOperators.Equal, "PP");

                if (_isFilterTree)
                {
                    this.rdoBrand.Enabled = true;
                    this.rdoCls.Enabled = false;
                    this.rdoSupcust.Enabled = false;

                    // A comma-separated filter value is passed whole to GetBrandData. A single
                    // value instead becomes an exact match on code_id, trimmed first.
                    if (_filterValue.Contains(","))
                    {
                        DataTable dt = this._itemClsBll.GetBrandData(_filterValue);
                        trvList.TreeNodeFill(dt, "品牌", "item_brandno",
                             "item_brandname", "brand_parent");
                    }
                    else
                    {

                        parms.Add("code_id", ComparOperators.Equal, _filterValue.Trim());

                        trvList.TreeNodeFill(_itemBrandBll.Select(parms), "品牌", "item_brandno",
                            "item_brandname", "brand_parent");
                    }
                }
                else
                {

                    trvList.TreeNodeFill(_itemBrandBll.Select(parms), "品牌", "item_brandno",
                        "item_brandname", "brand_parent");
                }

                this.trvList.SelectedNode = this.trvList.Nodes[0];
            }

            this.txtFilter.Focus();

        }

        /// <summary>
        /// Every change of selection, including ones made in code, reruns the query with the
        /// keyword applied.
        /// </summary>
        private void trvList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.QueryData(false);
        }
        #endregion
        /// <summary>
        /// 获取商品选择方式
        /// </summary>
        /// <returns></returns>
        private ItemSelectType GetSelectType()
        {
            // The first checked button wins. With none checked the query type is None.
            if (this.rdoCls.Checked)
            {
                return ItemSelectType.Cls;
            }
            else if (this.rdoBrand.Checked)
            {
                return ItemSelectType.Brand;
            }
            else if (this.rdoSupcust.Checked)
            {
                return ItemSelectType.Supcust;
            }
            else
            {
                return ItemSelectType.None;
            }
        }

        /// <summary>
        /// Builds the grid columns from _transNo and from system parameters read at the time of the
        /// call. The common columns come first, then the stock column, then any document-specific
        /// columns, then the shared price and attribute columns.
        /// </summary>
        public List<DataColumnParm> GetSelectItemColums()
        {
            List<DataColumnParm> sourceColumns = new List<DataColumnParm>();
            sourceColumns.Add(new DataColumnParm("item_no", "货号", 150));
            sourceColumns.Add(new DataColumnParm("item_subno", "自编码"));
            sourceColumns.Add(new DataColumnParm("item_name", "品名", 150));
            sourceColumns.Add(new DataColumnParm("item_subname", "商品简称", 150));

            // These document types add a third-party code column.
            if ((_transNo == SheetTransNo.商品拆分单)
                || (_transNo == SheetTransNo.同价配送中心要货单)
                || (_transNo == SheetTransNo.门店上调单)
                || (_transNo == SheetTransNo.同价配送中心要货单)
                || (_transNo == SheetTransNo.区域上调单)
                || (_transNo == SheetTransNo.组合拆分单))
            {
                sourceColumns.Add(new DataColumnParm("item_supcust", "第三方编码", 100));
            }

            //DIDO单据按参数决定是否显示商品库存
            bool ItemStockVisible = false;
            // The stock column is hidden only for the two DIDO document types when DIDO_NotStock
            // is not "0", or when the operator hides stock and manage_oper_stock is not "0". For
            // example, 出库出仓预定单 with DIDO_NotStock set to "1" hides it for every operator.
            if (!(_transNo == SheetTransNo.出库出仓预定单
                    || _transNo == SheetTransNo.进门出门配送单)
                || GCommonBll.GetSysParm("000", "DIDO_NotStock", "0") == "0")
            {
                if (!GOper.Is_Hide_Stock
                    || GCommonBll.GetSysParm("000", "manage_oper_stock", "0") == "0")
                {
                    ItemStockVisible = true;
                }
            }

            // The stock column is always added. ItemStockVisible only decides whether it is shown.
            sourceColumns.Add(new DataColumnParm("stock_qty", "库存", 60, AlignmentMethod.Right, false, GlobalFormatType.Num, PriceGrantType.未授权, ItemStockVisible, true));

            // Document types with an empty case, or no case at all, add no extra columns here.
            switch (_transNo)
            {
                case SheetTransNo.采购进货单:
                case SheetTransNo.采购预定单:
                    sourceColumns.Add(new DataColumnParm("combine_sta", "是否组合商品", 60, false));
                    sourceColumns.Add(new DataColumnParm("item_sup_flag", "经营方式", 60, false));


                    break;
                case SheetTransNo.采购退货单:
                case SheetTransNo.门店退货单:
                    sourceColumns.Add(new DataColumnParm("cost_price", "成本价", 80, AlignmentMethod.Right, GlobalFormatType.MoneyView, PriceGrantType.成本));
                    sourceColumns.Add(new DataColumnParm("combine_sta", "是否组合商品", 60, false));
                    break;
                case SheetTransNo.库存批发单:
                case SheetTransNo.配送中心批发单:
                case SheetTransNo.批发退货单:
                    sourceColumns.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.Right, GlobalFormatType.MoneyView, PriceGrantType.进销));
                    sourceColumns.Add(new DataColumnParm("base_price", "批发价", 80, AlignmentMethod.Right, GlobalFormatType.MoneyView, PriceGrantType.批发));
                    sourceColumns.Add(new DataColumnParm("cost_price", "成本价", 80, AlignmentMethod.Right, GlobalFormatType.MoneyView, PriceGrantType.成本));
                    break;
                case SheetTransNo.门店盘点建单:
                    sourceColumns.Add(new DataColumnParm("cost_price", "成本价", 80, AlignmentMethod.Right, GlobalFormatType.MoneyView, PriceGrantType.成本));
                    break;
                case SheetTransNo.出库出仓配送单:
                case SheetTransNo.进门出门预定单:
                case SheetTransNo.进门出门配送单:
                case SheetTransNo.出库出仓预定单:
                    sourceColumns.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.Right, GlobalFormatType.MoneyView, PriceGrantType.进销));
                    sourceColumns.Add(new DataColumnParm("combine_sta", "是否组合商品", 60, false));

                    break;
                case SheetTransNo.报损单:
                    sourceColumns.Add(new DataColumnParm("measure_flag", "计重", 60, false));
                    sourceColumns.Add(new DataColumnParm("item_subname", "自编码", 60, false));
                    sourceColumns.Add(new DataColumnParm("change_price", "改价", 60, false));
                    sourceColumns.Add(new DataColumnParm("en_dis", "", 60, false));
                    sourceColumns.Add(new DataColumnParm("usedate", "保质期", 60, false));
                    break;
                case SheetTransNo.商品调价单:
                    break;
                case SheetTransNo.领用单:
                    break;
                case SheetTransNo.调拨单:
                    break;
                case SheetTransNo.盘点建单:
                    break;
                case SheetTransNo.系统反审:
                    break;
                case SheetTransNo.成本调整单:
                    break;
                case SheetTransNo.自动配货单:
                    break;
                case SheetTransNo.配送中心要货单:
                    break;
            }
            // Each price column carries a PriceGrantType, so visibility can follow the operator's
            // price rights.
            sourceColumns.Add(new DataColumnParm("price", "进货价", 80, AlignmentMethod.Right, GlobalFormatType.MoneyView, PriceGrantType.进销));
            sourceColumns.Add(new DataColumnParm("sale_price", "零售价", 80, AlignmentMethod.Right, GlobalFormatType.MoneyView, PriceGrantType.零售));
            sourceColumns.Add(new DataColumnParm("vip_price", "会员价", 80, AlignmentMethod.Right, GlobalFormatType.MoneyView, PriceGrantType.会员));
            sourceColumns.Add(new DataColumnParm("scheme_price", "配送价", 80, AlignmentMethod.Right, GlobalFormatType.MoneyView, PriceGrantType.补货));

            sourceColumns.Add(new DataColumnParm("unit_no", "单位", 60));
            sourceColumns.Add(new DataColumnParm("item_size", "规格", 60));
            sourceColumns.Add(new DataColumnParm("purchase_spec", "进货规格", 60));
            sourceColumns.Add(new DataColumnParm("sale_tax", "进项税"));
            sourceColumns.Add(new DataColumnParm("purchase_tax", "销项税"));
            sourceColumns.Add(new DataColumnParm("item_rem", "助记码"));
            sourceColumns.Add(new DataColumnParm("item_brand", "品牌编码", 60));
            sourceColumns.Add(new DataColumnParm("item_brandname", "品牌"));
            sourceColumns.Add(new DataColumnParm("item_clsno", "类别编码", 60));
            sourceColumns.Add(new DataColumnParm("item_clsname", "类别"));
            sourceColumns.Add(new DataColumnParm("sale_flag", "商品属性", 60, false));
            sourceColumns.Add(new DataColumnParm("status", "商品状态", 60, false));
            sourceColumns.Add(new DataColumnParm("main_supcust", "主供应商", 80, false));
            sourceColumns.Add(new DataColumnParm("sup_name", "主供应商", 60, true));
            sourceColumns.Add(new DataColumnParm("item_stock", "是否库存", 60, false));

            // Colour and size columns are added only when sys_manage_color is "1".
            if (GCommonBll.GetSysParm("000", "sys_manage_color", "0") == "1")
            {
                sourceColumns.Add(new DataColumnParm("pro_code1", "花色", 60));
                sourceColumns.Add(new DataColumnParm("pro_code2", "尺码", 60));
            }
            return sourceColumns;
        }

        /// <summary>
        /// Passing true sends IsSelectWhere as false; the arrow keys do this. The tree and the
        /// query button pass false. The method returns as soon as the worker starts, before any
        /// rows are bound.
        /// </summary>
        public void QueryData(bool IsNodeSelect)
        {
            try
            {
                // Only a worker whose state is exactly Running is aborted. A worker that is
                // blocked, for example waiting on _lockObj, is left to finish. The one-second
                // sleep blocks the UI thread before the new worker starts.
                if (_thread != null)
                {
                    if (_thread.ThreadState == System.Threading.ThreadState.Running)
                    {
                        _thread.Abort();
                        Thread.Sleep(1000);
                    }
                }
                // Controls are disabled and the old rows cleared before the query is built.
                // RefreshStatus or the catch block re-enables them.
                DataLoadingStatus(true);

                t_bd_item_info_select dataPost = new t_bd_item_info_select();
                dataPost.SelectType = this.GetSelectType();
                // The selected node's Tag is the category, supplier or brand key sent to the BLL.
                // With no node selected an empty key is sent.
                dataPost.StrSelect = trvList.SelectedNode == null ? string.Empty : SIString.TryStr(trvList.SelectedNode.Tag);
                dataPost.IsSelectWhere = !IsNodeSelect;
                if (txtFilter.Text.Trim() == "")
                {
                    dataPost.StrWhere = string.Empty;
                }
                else
                {
                    dataPost.StrWhere = txtFilter.Text.Trim();
                }

                //筛选树过滤商品数据
                if (trvList.SelectedNode != null)
                {
                    // These texts are the root captions given to TreeNodeFill, so this branch runs
                    // only when a tree root is selected.
                    if (SIString.TryStr(trvList.SelectedNode.Text) == "商品类别"
                        || SIString.TryStr(trvList.SelectedNode.Text) == "供应商"
                        || SIString.TryStr(trvList.SelectedNode.Text) == "品牌")
                    {
                        if (string.IsNullOrEmpty(SelectAllTag))
                        {
                            dataPost.SelectAllTag = "AllSelect";
                        }
                        else
                        {
                            dataPost.SelectAllTag = SIString.TryStr(SelectAllTag);
                        }
                    }
                }

                // With _filterValue "C01", FixedValue becomes "C01". With "C01,C02" and the root
                // selected, SelectAllTag is replaced by the fixed string below. With "C01,C02" and
                // a child node selected, neither is set.
                if (!string.IsNullOrEmpty(SIString.TryStr(_filterValue)))
                {
                    if (!_filterValue.Contains(","))
                    {
                        dataPost.FixedValue = _filterValue;
                    }
                    else if (!string.IsNullOrEmpty(dataPost.SelectAllTag))
                    {
                        dataPost.SelectAllTag = "9999999999999999";
                    }
                }

                // When checked, the query is limited to the first 100 rows, as the checkbox text
                // says.
                dataPost.IsSelectTop = chkTop100.Checked;
                //单据权限
                dataPost.DataGrantType = GOper.DataGrantType;
                dataPost.ItemBrandDataGrant = GOper.ItemBrandDataGrant;
                dataPost.ItemClsDataGrant = GOper.ItemClsDataGrant;

                dataPost.IsSelectSingle = false;
                // A new thread is made for every query. _thread always points at the latest one,
                // which the next QueryData and RefreshStatus check.
                _thread = new Thread(new ParameterizedThreadStart(GetData));
                _thread.Start(dataPost);
            }
            catch (Exception e)
            {
                // On failure the controls are re-enabled, the worker is aborted if it is running,
                // and a new Exception with only the original message is thrown.
                DataLoadingStatus(false);
                if (_thread != null)
                {
                    if (_thread.ThreadState == System.Threading.ThreadState.Running)
                    {
                        _thread.Abort();
                    }
                }
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// 获取商品数据
        /// </summary>
        public void GetData(object obj)
        {
            // Returns at once for a null argument, still inside the lock.
            lock (_lockObj)
            {
                if (obj == null)
                {
                    return;
                }
                Stopwatch sw = new Stopwatch();
                sw.Start();
                DataTable dt = null;
                BDItemInfoBll bll = new BDItemInfoBll();
                t_bd_item_info_select querIn = obj as t_bd_item_info_select;
                // The document type is sent as its enum name.
                querIn.SheetTransNo = _transNo.ToString();
                // The _entity passed to the constructor must be the master type each case casts
                // to. Otherwise the as-cast gives null and the member access that follows throws
                // on this worker thread.
                switch (_transNo)
                {
                    case SheetTransNo.采购进货单:
                    case SheetTransNo.采购预定单:
                        t_pm_sheet_master entity = _entity as t_pm_sheet_master;
                        dt = bll.GetItemInfoByPur(GVar.BranchNo, this.Stock_no, entity.supcust_no, querIn);
                        break;
                    case SheetTransNo.库存批发单:
                    case SheetTransNo.配送中心批发单:
                        t_wm_sheet_master model = _entity as t_wm_sheet_master;
                        dt = bll.GetItemInfoByWsm(model.branch_no, model.supcust_no, _wmPrice, querIn);
                        break;
                    case SheetTransNo.门店退货单:
                        dt = bll.GetItemInfoByOO(GVar.BranchNo, this.Stock_no, querIn);
                        break;
                    case SheetTransNo.门店盘点建单:
                        t_im_check_master checkEntity = _entity as t_im_check_master;
                        dt = bll.GetItemInfoByCR(GVar.BranchNo, this.Stock_no, checkEntity.check_no, querIn);
                        break;
                    case SheetTransNo.进门出门预定单:
                        t_pm_sheet_master em = _entity as t_pm_sheet_master;
                        // The two 进门出门 cases pass branch_no before d_branch_no, while the two 出库出仓
                        // cases pass d_branch_no first; each also sends its own fixed code.
                        dt = bll.GetItemInfoByDcm(em.branch_no, em.d_branch_no, GVar.BranchNo, querIn, "DY");
                        break;
                    case SheetTransNo.出库出仓配送单:
                        t_im_sheet_master iemE = _entity as t_im_sheet_master;
                        dt = bll.GetItemInfoByDcm(iemE.d_branch_no, iemE.branch_no, GVar.BranchNo, querIn, "AP");
                        break;
                    case SheetTransNo.进门出门配送单:
                        t_im_sheet_master iemE2 = _entity as t_im_sheet_master;
                        dt = bll.GetItemInfoByDcm(iemE2.branch_no, iemE2.d_branch_no, GVar.BranchNo, querIn, "DO");
                        break;
                    case SheetTransNo.出库出仓预定单:
                        t_im_sheet_master iemE3 = _entity as t_im_sheet_master;
                        dt = bll.GetItemInfoByDcm(iemE3.d_branch_no, iemE3.branch_no, GVar.BranchNo, querIn, "DI");
                        break;
                    case SheetTransNo.报损单:
                        // Loss reports are limited to items with measure_flag "1" or "2".
                        querIn.LastWhereSql = " and ( t_bd_item_info.measure_flag = '1' "
                             + "or t_bd_item_info.measure_flag = '2' ) ";
                        dt = bll.GetItemInfoByBas(GVar.StockNo, querIn);
                        break;
                    case SheetTransNo.批发退货单:
                        t_shd_sheet_master shoEntity = _entity as t_shd_sheet_master;
                        dt = bll.GetItemInfoByWsm(GVar.BranchNo, shoEntity.supcust_no, _wmPrice, querIn);
                        break;
                    case SheetTransNo.组合拆分单:
                        // Combination-split documents are limited to items with combine_sta "7" or
                        // "6".
                        querIn.LastWhereSql = " and ( t_bd_item_info.combine_sta = '7'"
                          + " or t_bd_item_info.combine_sta = '6' ) ";
                        dt = bll.GetItemInfoByOO(GVar.BranchNo, this.Stock_no, querIn);
                        break;
                    case SheetTransNo.门店上调单:
                    case SheetTransNo.区域上调单:
                    case SheetTransNo.同价配送中心要货单:
                        dt = bll.GetItemInfoByOO(GVar.BranchNo, this.Stock_no, querIn);
                        break;
                    case SheetTransNo.商品拆分单:
                        t_ms_sheet_master mdlSM = _entity as t_ms_sheet_master;
                        // The combined item itself is left out of its own list, with single quotes
                        // doubled inside the SQL literal.
                        if (mdlSM != null && !string.IsNullOrEmpty(mdlSM.Comb_item_no))
                        {
                            querIn.LastWhereSql = " AND (t_bd_item_info.item_no<>'" + mdlSM.Comb_item_no.Trim().Replace("'", "''") + "') ";
                        }
                        dt = bll.GetItemInfoByOO(GVar.BranchNo, this.Stock_no, querIn);
                        break;
                    default:
                        // Any document type not listed queries by the global stock number, not
                        // Stock_no.
                        dt = bll.GetItemInfoByBas(GVar.StockNo, querIn);
                        break;
                }
                sw.Stop();

                ControlRefresh ps = new ControlRefresh();
                ps.DtSource = dt;

                // For example, a 350 ms query sets the title to "列表信息[耗时:350毫秒]".
                ps.ListTitleText = "列表信息" + "[耗时:" + sw.ElapsedMilliseconds + "毫秒]";
                // From the worker thread this only posts the update with BeginInvoke, so the
                // binding happens later on the UI thread.
                RefreshStatus(ps);
                // An empty result sets isQuery, so the next Enter in the grid runs a new query
                // instead of confirming.
                if (dt.Rows.Count > 0)
                {
                    isQuery = false;
                }
                else
                {
                    isQuery = true;
                }
            }
        }
        public void RefreshStatus(ControlRefresh model)
        {
            if (dgvItem.InvokeRequired)
            {
                RefreshEevent dd = new RefreshEevent(this.RefreshStatus);
                BeginInvoke(dd, new object[] { model });
            }
            else
            {
                // The form was closed while the query ran, so the grid is not touched and the
                // controls stay as they were.
                if (_isDispose) return;
                if (_thread != null)
                {
                    if (model.DtSource != null)
                    {

                        dgvItem.DataSource = model.DtSource;

                        if (_isDispose) return;

                        if (dgvItem.RowCount > 0)
                        {
                            // The first row is selected so that Enter or the confirm button acts
                            // on a row straight away.
                            dgvItem.Rows[0].Selected = true;
                        }
                    }

                    //加载状态
                    plClsInfo.Text = model.ListTitleText;
                }
                // This is also reached when the result table is null, so the controls come back
                // even then.
                DataLoadingStatus(false);

            }
        }
        private void DataLoadingStatus(bool isLoading)
        {
            if (isLoading)
            {
                this.plClsTree.Enabled = false;
                this.btnQuery.Enabled = false;
                this.dgvItem.IsDataLoading = true;

                // The indexes follow the order of the items in LoadToolBar.
                tlMain.Items[0].Enabled = false;
                tlMain.Items[1].Enabled = false;

                // The previous result is cleared so old rows are not shown while the new query
                // runs.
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
                tlMain.Items[0].Enabled = true;
                tlMain.Items[1].Enabled = true;
                dgvItem.IsDataLoading = false;
                this.dgvItem.Refresh();
            }
        }
        private void btnQuery_Click(object sender, EventArgs e)
        {
            this.QueryData(false);
        }
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            //是否继续选择
            bool isCancel = this.Confirm();
            // Cancel from the callback keeps the dialog open for more picks; otherwise it closes.
            if (isCancel)
            {
                return;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// 提交确认
        /// </summary>
        /// <returns></returns>
        private bool Confirm()
        {
            // Both are always null here, so handlers get only the selected rows.
            string keyField = null;
            DataView propertyView = null;

            SelectItemEventArgs e2 = new SelectItemEventArgs(keyField, propertyView, this.dgvItem.SelectedRows);
            if (this.SelectItemsCallback != null)
            {
                SelectItemsCallback(this, e2);

            }
            // With no subscriber this returns whatever Cancel the event args start with.
            return e2.Cancel;
        }

        /// <summary>
        /// This button is hidden by the designer. Like the toolbar Select and the double-click, it
        /// confirms without closing.
        /// </summary>
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            this.Confirm();
        }

        private void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.Confirm();
        }

        /// <summary>
        /// Uses KeyData, so Enter, Down and Up match only with no modifier keys; Shift+Down, for
        /// example, falls through.
        /// </summary>
        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Enter:
                    e.Handled = true;

                    // Enter does nothing until the grid has a current row, so the first result
                    // must come from the tree or the query button.
                    if (dgvItem.CurrentRow == null)
                    {
                        break;
                    }
                    if (txtFilter.Focused)
                    {
                        btnQuery_Click(sender, e);
                    }
                    else
                    {
                        this.Confirm();
                        this.Close();
                    }
                    break;
                case Keys.Down:
                    // If no data is bound yet, this starts a query. The rows arrive later through
                    // RefreshStatus, so this same key press usually moves nothing.
                    if (dgvItem.DtSource == null)
                    {
                        this.QueryData(true);
                    }
                    if (dgvItem.DtSource != null && dgvItem.Rows.Count > 0)
                    {
                        // Down wraps around: with 5 rows and the current index at 4, v becomes 5,
                        // which is past the last index 4, so it goes back to 0.
                        int v = dgvItem.CurrentRow.Index + 1;
                        if (v > dgvItem.Rows.Count - 1)
                        {
                            v = 0;
                        }
                        dgvItem.CurrentCell = dgvItem[0, v];
                    }
                    break;
                case Keys.Up:
                    if (dgvItem.DtSource == null)
                    {
                        this.QueryData(true);
                    }
                    if (dgvItem.DtSource != null && dgvItem.Rows.Count > 0)
                    {
                        // Up does not wrap: from row 0, v becomes -1 and the v >= 0 check leaves
                        // the current cell where it is.
                        int v = dgvItem.CurrentRow.Index - 1;
                        if (v > dgvItem.Rows.Count - 1)
                        {
                            v = 0;
                        }
                        if (v >= 0)
                        {
                            dgvItem.CurrentCell = dgvItem[0, v];
                        }
                    }
                    break;
                case Keys.Right:
                    break;
            }
        }

        /// <summary>
        /// Uses KeyCode, so Enter and Escape still match with modifier keys held.
        /// </summary>
        private void dgvItem_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Enter re-queries after an empty result or after a character was typed in the
                    // grid; otherwise it confirms and closes whatever Cancel was returned.
                    if (isQuery)
                        btnQuery_Click(sender, e);
                    else
                    {
                        this.Confirm();
                        this.Close();
                    }
                    break;
                case Keys.Escape:
                    this.Close();
                    break;
            }

            // After the switch, the key is turned into text and upper-cased when Caps Lock is on.
            // A one-character result or Backspace sets isQuery, so the next Enter runs a query
            // instead of confirming.
            string keyChar = SISKeyCode.ParseKeyCode(e.Shift, e.KeyCode);

            if (Control.IsKeyLocked(Keys.CapsLock))
            {
                keyChar = keyChar.ToUpper();
            }
            if (keyChar.Length == 1 || e.KeyData == Keys.Back)
            {
                isQuery = true;
            }
        }

        #endregion


    }
}
