/*
 * Lets the user pick weighed items (measure_flag 1 or 2) from a grid, narrowed by a tree of
 * categories, brands or suppliers and by a keyword box. The constructor builds the grid columns
 * for the sheet type. It then checks one radio button, whose CheckedChanged handler reloads the
 * tree and selects its root. That selection fires AfterSelect, which calls QueryData and then
 * GetData, and the result table is bound to the grid. The keyword, top-100 and exact-item-number
 * options are packed into a t_bd_item_info_select and passed to MainBLL. The select and confirm
 * buttons raise SelectItemsCallback with the grid's selected rows, and confirm also closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.ExControls;

namespace EVMETOR.ElectronicScale
{
    public partial class FrmItemSelect : FrmBasic
    {
        /// <summary>
        /// Tree node key to preselect when opened in Supplier or Brand mode; it is compared against
        /// the Tag of the root's direct children only.
        /// </summary>
        private string _filterValue = string.Empty;
        /// <summary>
        /// Placeholder text of the keyword box, read from the designer text so that QueryData can
        /// treat it as "no keyword".
        /// </summary>
        private string _defFilterText = string.Empty;
        /// <summary>
        /// Sheet type that decides which grid columns GetSelectItemColums produces.
        /// </summary>
        private SheetTransNo _transNo;

        private IEntity _entity;
        private FilterMode _filterMode;
        private bool _isFilterTree;

        public FrmItemSelect()
        {
            // InitializeComponent must run first, because _defFilterText is copied from the text
            // box it creates.
            InitializeComponent();
            _defFilterText = this.txtFilter.Text;
        }

        /// <summary>
        /// Chains to the parameterless constructor for the controls and the placeholder, then
        /// stores its arguments before building the grid columns that depend on _transNo.
        /// </summary>
        public FrmItemSelect(SheetTransNo transNo, IEntity entity, FilterMode filterMode, string filterValue, bool isFilterTree)
            : this()
        {
            _transNo = transNo;
            _entity = entity;
            _filterMode = filterMode;
            _filterValue = SIString.TryStr(filterValue);
            _isFilterTree = isFilterTree;

            // _transNo is already assigned here, so the column list matches the sheet type.
            List<object> columns = GetSelectItemColums();
            GridControl.SetDataGridViewColumns(this.dgvItem, columns, this.Name, 1);
            this.trvList.TabStop = false;
            TreeControl.NewRoot(this.trvList);

            // Subscribed before the switch below, so that checking a radio button (and the root
            // selection its handler makes) already runs the first query; moving this after the
            // switch would leave the grid empty on open.
            this.trvList.AfterSelect += new TreeViewEventHandler(trvList_AfterSelect);
            this.dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.MultiSelect = true;
            // Removing the handler before adding it keeps a single subscription, so one
            // double-click never runs the handler twice.
            this.dgvItem.CellDoubleClick -= dgvItem_CellDoubleClick;
            this.dgvItem.CellDoubleClick += dgvItem_CellDoubleClick;
            this.dgvItem.ShowCellToolTips = false;
            switch (_filterMode)
            {
                case FilterMode.Supplier:
                    // Checking this raises rdoSupcust_CheckedChanged, which loads the supplier
                    // tree and queries once for the root; the loop then reselects the matching
                    // child, which queries again.
                    this.rdoSupcust.Checked = true;
                    if (this.trvList.Nodes[0].Nodes.Count > 0)
                    {
                        foreach (TreeNode node in this.trvList.Nodes[0].Nodes)
                        {
                            // Supplier tags are normalised with SIString.TryStr, while the brand
                            // case below uses ToString().Trim(); only the first matching
                            // first-level child is selected.
                            if (node.Tag != null && SIString.TryStr(node.Tag) == _filterValue)
                            {
                                this.trvList.SelectedNode = node;
                                break;
                            }
                        }
                    }
                    break;

                case FilterMode.Brand:
                    this.rdoBrand.Checked = true;
                    if (this.trvList.Nodes[0].Nodes.Count > 0)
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
                    break;

                case FilterMode.Cls:
                default:
                    this.rdoCls.Checked = true;
                    break;
            }

            // Runs after the switch, so for these product versions a Supplier or Brand mode has
            // already loaded its tree before the buttons are hidden.
            if (GParam.CurrProductVer == ProductVer.ESHOP5 || GParam.CurrProductVer == ProductVer.ESHOP4)
            {
                this.rdoBrand.Visible = false;
                this.rdoSupcust.Visible = false;
            }
        }

        #region 返回select的列
        /// <summary>
        /// BA sheets get a fixed list: 4 name columns plus 15 more, 19 in all. Every other sheet
        /// type gets the 4 name columns, then 0 to 3 type-specific columns, then 19 shared ones.
        /// For example OO gives 4 + 2 + 19 = 25 columns, and a type that hits the default case
        /// gives 4 + 19 = 23.
        /// </summary>
        public List<object> GetSelectItemColums()
        {
            List<object> columns = new List<object>();
            columns.Add(new DataColumnParm("item_no", "货号", 150));
            columns.Add(new DataColumnParm("item_subno", "自编码"));
            columns.Add(new DataColumnParm("item_name", "品名", 150));
            columns.Add(new DataColumnParm("item_subname", "商品简称", 150));
            if (_transNo == SheetTransNo.BA)
            {
                columns.Add(new DataColumnParm("measure_flag", "计重", 60, false));
                columns.Add(new DataColumnParm("price", "进货价", 80, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.InPrice, true, false));
                columns.Add(new DataColumnParm("sale_price", "零售价", 80, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.SalePrice));
                columns.Add(new DataColumnParm("vip_price", "会员价", 80, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.VipPrice));
                columns.Add(new DataColumnParm("scheme_price", "配送价", 80, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.DcPrice));
                columns.Add(new DataColumnParm("unit_no", "单位", 60));
                columns.Add(new DataColumnParm("item_size", "规格", 60));
                columns.Add(new DataColumnParm("item_brand", "品牌编码", 100, false));                
                columns.Add(new DataColumnParm("item_clsno", "类别编码", 80));
                columns.Add(new DataColumnParm("item_clsname", "类别名称", 120));
                columns.Add(new DataColumnParm("main_supcust", "主供应商", 60, false));
                columns.Add(new DataColumnParm("change_price", "改价", 60, false));
                columns.Add(new DataColumnParm("en_dis", "", 60, false));
                columns.Add(new DataColumnParm("usedate", "保质期", 60, false));
                columns.Add(new DataColumnParm("product_area", "产地", 60, false));
            }
            else
            {
                // 根据明码的不同，显示的列不同
                switch (_transNo)
                {
                    case SheetTransNo.PI:
                    case SheetTransNo.RO:
                        columns.Add(new DataColumnParm("combine_sta", "是否组合商品", 60, false));
                        columns.Add(new DataColumnParm("item_sup_flag", "经营方式", 60, false));
                        break;

                    case SheetTransNo.OO:
                        columns.Add(new DataColumnParm("cost_price", "成本价", 80, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.CostPrice));
                        columns.Add(new DataColumnParm("combine_sta", "是否组合商品", 60, false));
                        break;

                    case SheetTransNo.SO:
                    case SheetTransNo.RI:
                        columns.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.InPrice));
                        columns.Add(new DataColumnParm("base_price", "批发价", 80, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.WsPrice));
                        columns.Add(new DataColumnParm("cost_price", "成本价", 80, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.CostPrice));
                        break;

                    case SheetTransNo.CR:
                        columns.Add(new DataColumnParm("cost_price", "成本价", 80, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.CostPrice));
                        break;

                    case SheetTransNo.AP:
                    case SheetTransNo.DY:
                    case SheetTransNo.DO:
                    case SheetTransNo.DI:
                        columns.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.InPrice));
                        columns.Add(new DataColumnParm("combine_sta", "是否组合商品", 60, false));
                        break;
                    default:
                        break;
                }

                // Shared columns, appended after the type-specific ones for every non-BA sheet
                // type.
                columns.Add(new DataColumnParm("price", "进货价", 80, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.InPrice));
                columns.Add(new DataColumnParm("sale_price", "零售价", 80, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.SalePrice));
                columns.Add(new DataColumnParm("vip_price", "会员价", 80, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.VipPrice));
                columns.Add(new DataColumnParm("scheme_price", "配送价", 80, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.DcPrice));
                columns.Add(new DataColumnParm("unit_no", "单位", 60));
                columns.Add(new DataColumnParm("item_size", "规格", 60));
                columns.Add(new DataColumnParm("purchase_spec", "进货规格", 60));
                columns.Add(new DataColumnParm("sale_tax", "进项税"));
                columns.Add(new DataColumnParm("purchase_tax", "销项税"));
                columns.Add(new DataColumnParm("item_rem", "助记码"));
                columns.Add(new DataColumnParm("item_brand", "品牌编码", 150));
                columns.Add(new DataColumnParm("item_brandname", "品牌"));
                columns.Add(new DataColumnParm("item_clsno", "类别编码", 150));
                columns.Add(new DataColumnParm("item_clsname", "类别"));
                columns.Add(new DataColumnParm("sale_flag", "商品属性", 60, false));
                columns.Add(new DataColumnParm("status", "商品状态", 60, false));
                columns.Add(new DataColumnParm("main_supcust", "主供应商", 60, true));
                columns.Add(new DataColumnParm("sup_name", "主供应商名称", 60, false));
                columns.Add(new DataColumnParm("item_stock", "是否库存", 60, false));
            }
            return columns;
        }
        #endregion

        #region 事件
        /// <summary>
        /// Selecting any node, including the root chosen by the radio handlers, reruns the query
        /// with IsNodeSelect set to true.
        /// </summary>
        private void trvList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.QueryData(true);
        }
        #endregion

        #region 双击grid事件 2015-03-07

        private void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        #endregion

        #region 按品牌、类别和供应商查询

        /// <summary>
        /// Fires on both check and uncheck of the radio group, so the Checked test ensures that
        /// only the newly chosen mode rebuilds the tree.
        /// </summary>
        private void rdoCls_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoCls.Checked)
            {
                this.trvList.Nodes.Clear();
                TreeControl.DispalyNo = true;
                MainBLL bll = new MainBLL();
                DataTable dt = bll.GetItemCls();
                foreach (DataRow dr in dt.Rows)
                {
                    // A row with item_clsno "LB" has any non-empty cls_parent cleared before the
                    // tree is built.
                    if (SIString.TryStr(dr["item_clsno"]) == "LB" && SIString.TryStr(dr["cls_parent"]) != string.Empty)
                    {
                        dr["cls_parent"] = string.Empty;
                    }
                }
                TreeControl.TreeNodeFill(this.trvList, dt, "商品类别", "item_clsno", "item_clsname", "cls_parent");
                // Selecting the root here triggers trvList_AfterSelect, so switching mode
                // immediately refreshes the grid for the whole tree.
                this.trvList.SelectedNode = this.trvList.Nodes[0];
            }
        }

        private void rdoBrand_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoBrand.Checked)
            {
                this.trvList.Nodes.Clear();
                TreeControl.DispalyNo = false;
                MainBLL bll = new MainBLL();
                DataTable dt = bll.GetItemBrand();
                TreeControl.TreeNodeFill(this.trvList, dt, "品牌", "item_brandno", "item_brandname", "brand_parent");
                this.trvList.SelectedNode = this.trvList.Nodes[0];
            }
        }

        private void rdoSupcust_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoSupcust.Checked)
            {
                this.trvList.Nodes.Clear();
                TreeControl.DispalyNo = false;
                MainBLL bll = new MainBLL();
                DataTable dt = bll.GetItemSup();
                // Called without a parent column, unlike the category and brand trees.
                TreeControl.TreeNodeFill(this.trvList, dt, "供应商", "supcust_no", "sup_name");
                this.trvList.SelectedNode = this.trvList.Nodes[0];
            }
        }

        /// <summary>
        /// Builds the query from the current UI state and hands it to GetData. Any exception is
        /// shown in a message box and logged rather than rethrown, so the grid keeps its previous
        /// contents.
        /// </summary>
        public void QueryData(bool IsNodeSelect)
        {
            try
            {
                t_bd_item_info_select selectItem = new t_bd_item_info_select();
                selectItem.SelectType = GetSelectType();
                // Uses the selected node's Tag as the tree key, or an empty string when nothing is
                // selected.
                selectItem.StrSelect = this.trvList.SelectedNode == null ? string.Empty : SIString.TryStr(this.trvList.SelectedNode.Tag);
                // Tree clicks pass true, which turns IsSelectWhere off; the query button and the
                // Enter key pass false, which turns it on.
                selectItem.IsSelectWhere = !IsNodeSelect;//若为节点点点击
                // If the box still shows its placeholder, the keyword is sent as empty, so the
                // grey hint text is never searched for.
                if (this.txtFilter.Text.Trim() == _defFilterText)
                {
                    selectItem.StrWhere = string.Empty;
                }
                else
                {
                    selectItem.StrWhere = this.txtFilter.Text.Trim();
                }
                selectItem.IsSelectTop = chkTop100.Checked;
                if (chkitemno.Checked)
                    selectItem.IsSelectSingle = true;
                else
                    selectItem.IsSelectSingle = false; ;
                GetData(selectItem);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                GLog.WriteLog(ex, string.Empty);
            }
        }

        /// <summary>
        /// The radio buttons are exclusive within their group box, so at most one branch matches;
        /// NONE is returned only if none is checked.
        /// </summary>
        private ItemSelectType GetSelectType()
        {
            if (this.rdoCls.Checked)
            {
                return ItemSelectType.ItemCls;
            }
            else if (this.rdoBrand.Checked)
            {
                return ItemSelectType.ItemBrand;
            }
            else if (this.rdoSupcust.Checked)
            {
                return ItemSelectType.ItemSupcust;
            }
            else
            {
                return ItemSelectType.NONE;
            }
        }

        /// <summary>
        /// Sets the weighed-item condition on the query object, fetches rows for the current branch
        /// through MainBLL, and replaces the grid's data source with the result.
        /// </summary>
        public void GetData(object obj)
        {
            if (obj == null) return;

            DataTable dt = null;
            MainBLL bll = new MainBLL();
            t_bd_item_info_select selectItem = obj as t_bd_item_info_select;

            // 称重的商品
            selectItem.LastWhereSql = " and ( t_bd_item_info.measure_flag = '1' or t_bd_item_info.measure_flag = '2' ) ";//称码列为1,2

            dt = bll.GetItemInfoByBas(GParam.BranchNo,selectItem);

            dgvItem.DataSource = dt;
    }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            this.QueryData(false);
        }

        /// <summary>
        /// The single-letter shortcuts O, X, C and D mirror the buttons' mnemonic letters. They act
        /// only while the keyword box lacks focus, so those letters can still be typed there.
        /// </summary>
        private void FrmItemSelect_KeyUp(object sender, KeyEventArgs e)
        {
            if (!this.txtFilter.Focused)
            {//当鼠标焦点不在查询文本框时
                if (e.KeyCode == Keys.O)
                {
                    this.btnConfirm_Click(sender, e);
                }
                else if (e.KeyCode == Keys.X)
                {
                    this.Close();
                }
                else if (e.KeyCode == Keys.C)
                {
                    this.btnSelect_Click(sender, e);
                }
                else if (e.KeyCode == Keys.D)
                {
                    btnAll_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Removes the placeholder on first entry and switches the text to black, so real input is
        /// not shown in the grey hint colour.
        /// </summary>
        private void txtFilter_Enter(object sender, EventArgs e)
        {
            /*清空文本框查询框中的默认值(用户第一次输入时),改变文本框字体为黑色*/
            if (this.txtFilter.Text == this._defFilterText)
            {
                this.txtFilter.Text = "";
            }
            this.txtFilter.ForeColor = Color.Black;
        }

        /// <summary>
        /// Restores the placeholder and its grey colour only when the box was left empty; any typed
        /// keyword is kept as is.
        /// </summary>
        private void txtFilter_Leave(object sender, EventArgs e)
        {
            /*离开文本框时,如果没有输入信息则显示默认文本*/
            if (this.txtFilter.Text == "")
            {
                this.txtFilter.Text = this._defFilterText;
                this.txtFilter.ForeColor = Color.Silver;
            }
        }

        private void txtFilter_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the keyword box behaves like the query button, so the query runs with
            // IsNodeSelect set to false.
            if (e.KeyCode == Keys.Return)
            {
                this.btnQuery_Click(sender, e);
            }
        }
        #endregion

        #region 选择商品
        /// <summary>
        /// Raises the callback but keeps the dialog open, so items can be picked several times.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            this.Confirm();
        }

        /// <summary>
        /// Confirm runs before Close, so subscribers read the selected rows while the grid still
        /// exists.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            this.Confirm();
            this.Close();
        }

        /// <summary>
        /// Passes the grid's own SelectedRows collection and no item number or DataView. Nothing is
        /// raised when no handler is attached.
        /// </summary>
        private void Confirm()
        {
            SelectItemEventArgs selectItem = new SelectItemEventArgs(null, null, this.dgvItem.SelectedRows);
            if (SelectItemsCallback != null)
                SelectItemsCallback(this, selectItem);
        }

        /// <summary>
        /// Toggles the selection: if any visible cell is unselected, every row is selected,
        /// otherwise every row is cleared. For example, with 3 of 5 rows selected one click selects
        /// all 5 and the next click clears them.
        /// </summary>
        private void btnAll_Click(object sender, EventArgs e)
        {
            if (this.dgvItem.RowCount > 0)
            {
                if (!this.dgvItem.AreAllCellsSelected(false))
                {
                    for (int i = 0; i < this.dgvItem.RowCount; i++)
                    {
                        this.dgvItem.Rows[i].Selected = true;
                    }
                }
                else
                {
                    for (int i = 0; i < this.dgvItem.RowCount; i++)
                    {
                        this.dgvItem.Rows[i].Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Signature of the callback that receives the picked rows through SelectItemEventArgs.
        /// </summary>
        public delegate void SelectItemsCallbackHandler(object sender, SelectItemEventArgs e);
        public event SelectItemsCallbackHandler SelectItemsCallback;
        #endregion
    }

    /// <summary>
    /// Carries a picked item to SelectItemsCallback subscribers as an item number, a DataView or a
    /// set of selected grid rows. Each constructor sets a larger subset of these, and any field it
    /// does not set stays null; this form fills only the row collection.
    /// </summary>
    public class SelectItemEventArgs : EventArgs
    {
        private string _item_no;
        private DataView _datasource;
        private DataGridViewSelectedRowCollection _dataGridViewRows;

        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        public DataView DataSource
        {
            get
            {
                return _datasource;
            }
            set
            {
                this._datasource = value;
            }
        }

        public DataGridViewSelectedRowCollection DataGridViewRows
        {
            get
            {
                return _dataGridViewRows;
            }
            set
            {
                this._dataGridViewRows = value;
            }
        }

        public SelectItemEventArgs(string item_no)
        {
            this._item_no = item_no;
        }
        public SelectItemEventArgs(string item_no, DataView dataSource)
        {
            this._item_no = item_no;
            this._datasource = dataSource;
        }

        //回调时传datagridview的行集合
        public SelectItemEventArgs(string item_no, DataView dataSource, DataGridViewSelectedRowCollection dataGridViewRows)
        {
            this._item_no = item_no;
            this._datasource = dataSource;
            this._dataGridViewRows = dataGridViewRows;
        }
    }
}
