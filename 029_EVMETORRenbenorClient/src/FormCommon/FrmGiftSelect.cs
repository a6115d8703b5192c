/*
 * Shows a popup for picking gift certificates from a class tree and a grid. The constructor builds
 * the grid columns, the toolbar and the class tree. Selecting a tree node, clicking Query or
 * editing the keyword starts QueryData, which disables the controls and starts a worker thread
 * running GetData. GetData loads rows through BDGiftClsBll under a lock and hands them to
 * RefreshStatus, which binds them on the UI thread and re-enables the controls. Confirm raises
 * SelectItemsCallback with the grid's selected rows, and the Cancel flag the handler leaves
 * decides whether Enter or the confirm button closes the form.
 */
using SISKeyCode = EVMETOR.UnionPay.VELTEVIKString;
using EVMETOR.Renbenor.Common;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    /// <summary>
    /// 礼券选择
    /// </summary>
    public partial class FrmGiftSelect : FrmPopup
    {
        //选择回调
        public event SelectGiftCallbackHandler SelectItemsCallback;
        /// <summary>
        /// 单据事务号
        /// </summary>
        public SheetTransNo TransNo { set { _transNo = value; } }
        /// <summary>
        /// 从较大数据范围进一步指定搜索范围（如：领用指定门店、或领用指定出库单）
        /// </summary>
        public string Stock_no { get { return _stock_no; } set { _stock_no = value; } }

        /// <summary>
        /// 搜索所有的记录
        /// </summary>
        public string SelectAllTag { get { return _selectAllTag; } set { _selectAllTag = value; } }

        #region 私有变量
        /// <summary>
        /// Set from the constructor argument; _filterValue is only filled when this is true.
        /// </summary>
        private bool _isFilterTree;

        private SheetTransNo _transNo;

        /// <summary>
        /// Chooses what Enter does in the filter box and the grid: true re-runs the query, false
        /// confirms the selection. GetData sets it from whether the last result was empty, and
        /// dgvItem_KeyDown sets it to true when a character or Backspace is typed.
        /// </summary>
        private bool isQuery;

        private IEntity _entity;

        private bool _managerQI;

        private bool _managerQO;

        private bool _managerQS;

        /// <summary>
        /// The most recent background load. QueryData aborts it if it is still running, and
        /// RefreshStatus only binds results once a thread has been started.
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// Set on FormClosed so that a RefreshStatus call queued by the worker after closing
        /// returns without touching the grid.
        /// </summary>
        private bool _isDispose;

        private string _wmPrice;

        /// <summary>
        /// Supplies both the class rows for the tree and the gift rows for the grid.
        /// </summary>
        private BDGiftClsBll _giftClsBll = new BDGiftClsBll();
        /// <summary>
        /// 过滤树状商品类别或品牌（用,区分，分别代表类别、品牌）
        /// </summary>
        private string _filterValue = string.Empty;

        /// <summary>
        /// 查询礼券类别值
        /// </summary>
        private string gift_Type = string.Empty;
        
        /// <summary>
        /// 商品来源仓位
        /// </summary>
        private string _stock_no = GVar.StockNo;

        /// <summary>
        /// 传给选择界面的最大行值
        /// </summary>
        private string _selectAllTag = string.Empty;

        /// <summary>
        /// Lets only one GetData body run at a time, so two overlapping queries cannot interleave
        /// their loads and refreshes.
        /// </summary>
        private object _lockObj = new object();

        /// <summary>
        /// Holds the system parameters read in the constructor, keyed by parameter name.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();
        #endregion

        #region 构造函数
        /// <summary>
        /// Reads the three gift manager flags. Grid columns, toolbar and tree are only built by the
        /// overloaded constructors. QueryData needs the toolbar items added by LoadToolBar, so it
        /// needs one of those overloads.
        /// </summary>
        public FrmGiftSelect(){
        	//
        	// The InitializeComponent() call is required for Windows Forms designer support.
        	//
        	InitializeComponent();
        	// Each key is seeded with "0" before GetSysParm runs, so the value stays "0" unless
        	// the call replaces it.
        	_htSysVar.Add("gift_manager_qi", "0");
        	_htSysVar.Add("gift_manager_qo", "0");
        	_htSysVar.Add("gift_manager_qs", "0");
			GCommonBll.GetSysParm("000", _htSysVar);
			// A flag is true only when the value is exactly "1". For example, "0", "true" or null
			// all give false.
			_managerQI = SIString.TryStr(_htSysVar["gift_manager_qi"]) == "1";
			_managerQO = SIString.TryStr(_htSysVar["gift_manager_qo"]) == "1";
			_managerQS = SIString.TryStr(_htSysVar["gift_manager_qs"]) == "1";
        }
        
        /// <summary>
        /// 礼券选择窗体初始化
        /// </summary>
        /// <param name="transNo">单据事务号</param>
        /// <param name="entity">当前操作实体</param>
        /// <param name="filterMode">过滤方式</param>
        /// <param name="filterValue">过滤值</param>
        /// <param name="isFilterTree">是否过滤树</param>
        public FrmGiftSelect(SheetTransNo transNo, IEntity entity, FilterMode filterMode, string filterValue, bool isFilterTree)
            : this()
        {
            // GetData calls _transNo.ToString(), so a query needs a non-null transaction number,
            // given here or through the TransNo setter.
            _transNo = transNo;

            this._entity = entity;
            // When isFilterTree is false, _filterValue stays empty and QueryData skips the
            // fixed-value branch.
            if (isFilterTree)
            {
                _filterValue = SIString.TryStr(filterValue);
            }
            _isFilterTree = isFilterTree;
            /**************Grid列表信息*******************/
            //列表数据
            this.dgvItem.ListColumn = this.GetSelectItemColums();
            //获取列表格式
            base.SetDataGridViewColumns(this.dgvItem, this.Name, 1);

            this.trvList.TabStop = false;

            //初始化工具条
            this.LoadToolBar();

            //初始化树
            this.trvList.newRoot();
            // Removing the handler before adding it keeps exactly one subscription, so one node
            // selection starts one query.
            this.trvList.AfterSelect -= new TreeViewEventHandler(trvList_AfterSelect);
            this.trvList.AfterSelect += new TreeViewEventHandler(trvList_AfterSelect);

            //表格配置
            this.dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.MultiSelect = true;
            // Same remove-then-add pattern, so a double-click confirms once.
            this.dgvItem.CellDoubleClick -= new DataGridViewCellEventHandler(dgvGift_CellDoubleClick);
            this.dgvItem.CellDoubleClick += new DataGridViewCellEventHandler(dgvGift_CellDoubleClick);
            this.dgvItem.ShowCellToolTips = false;

            //清除树结构
            this.trvList.Nodes.Clear();

            //显示No
            this.trvList.DispalyNo = true;

            // QueryData later reads the selected node's Tag as the gift class. It also compares
            // the node's Text with "礼券类别", the caption passed here, to tell when the root is
            // selected.
            DataTable dtCls = this._giftClsBll.GetClsData();

            //设置列表
            this.trvList.TreeNodeFillForDataTable(dtCls, "礼券类别", "gift_cls_no", "gift_cls_name", "gift_cls");

            this.trvList.Nodes[0].Expand();

            this.trvList.EndUpdate();

            // Selects the root, so QueryData has a node to read before the user picks one.
            this.trvList.SelectedNode = this.trvList.Nodes[0];
        }


        /// <summary>
        /// 礼券选择窗体初始化
        /// </summary>
        /// <param name="transNo">单据事务号</param>
        /// <param name="entity">当前操作实体</param>
        /// <param name="filterMode">过滤方式</param>
        /// <param name="filterValue">过滤值</param>
        /// <param name="isFilterTree">是否过滤树</param>
        /// <param name="txtValue">默认值查询</param>
        public FrmGiftSelect(SheetTransNo transNo, IEntity entity, FilterMode filterMode, string filterValue, bool isFilterTree, string txtValue)
            : this(transNo, entity, filterMode, filterValue, isFilterTree)
        {
            // Runs after the chained constructor has built everything. TextChanged only starts a
            // query if the grid already has a data source.
            txtFilter.Text = SIString.TryStr(txtValue);
        }
        #endregion

        #region 初始化界面
        /// <summary>
        /// Puts the caret in the keyword box so typing and arrow keys go to txtFilter_KeyDown
        /// first.
        /// </summary>
        private void FrmItemSelect_Load(object sender, EventArgs e)
        {
            this.txtFilter.Focus();
        }

        /// <summary>
        /// Only sets the flag; a worker already running still finishes its query.
        /// </summary>
        void FrmItemSelect_FormClosed(object sender, FormClosedEventArgs e)
        {
            _isDispose = true;
        }

        /// <summary>
        /// GridView多选设置
        /// </summary>
        public void GridViewMultiSelect(bool sel)
        {
            // Overrides the MultiSelect = true set in the constructor. With false, Confirm passes
            // at most one selected row.
            dgvItem.MultiSelect = sel;
        }

        /// <summary>
        /// 初始化工具条
        /// </summary>
        private void LoadToolBar()
        {
            // The order matters: DataLoadingStatus enables and disables these two items by index 0
            // and 1.
            ToolStripEx tlMain = this.tlMain;
            tlMain.Items.Add("全部选择(&A)", Properties.Resources.sheet_detail_select, new EventHandler(tlMain_AllSelect));
            tlMain.Items.Add("选择(&E)", Properties.Resources.sheet_detail_select2, new EventHandler(tlMain_Select));
        }

        /// <summary>
        /// 工具条-全部选择
        /// </summary>
        private void tlMain_AllSelect(object sender, EventArgs e)
        {
            // Marks every grid row selected; the next Confirm then passes all of them in
            // SelectedRows.
            foreach (DataGridViewRow dr in this.dgvItem.Rows)
            {
                dr.Selected = true;
            }
        }

        /// <summary>
        /// 选择
        /// </summary>
        private void tlMain_Select(object sender, EventArgs e)
        {
            // Unlike the confirm button, the toolbar select never closes the form, whatever Cancel
            // comes back.
            this.Confirm();
        }
        #endregion


        #region 树型列表过滤
        void trvList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Passing false makes parm.IsSelectWhere true for every node change.
            QueryData(false);
        }
        #endregion

        //根据条件查询，缓存拥有的选择范围
        #region 数据处理

        /// <summary>
        /// 礼券选择自定义列
        /// </summary>
        /// <returns></returns>
        public List<DataColumnParm> GetSelectItemColums()
        {
            // Ten columns, each 150 wide. The list is assigned to dgvItem.ListColumn before
            // base.SetDataGridViewColumns is called with this form's name.
            List<DataColumnParm> list = new List<DataColumnParm>()
            {
                new DataColumnParm("giftcert_no","券号码",150,AlignmentMethod.Center,false,GlobalFormatType.VarChar,PriceGrantType.Normal,true,true),
                new DataColumnParm("gift_type","券类型",150,AlignmentMethod.Default,false,GlobalFormatType.VarChar,PriceGrantType.Normal,true,true),
                new DataColumnParm("gift_type_name","券名称",150,AlignmentMethod.Default,false,GlobalFormatType.VarChar,PriceGrantType.Normal,true,true),
                new DataColumnParm("gift_money","面值",150,AlignmentMethod.Default,true,GlobalFormatType.Money,PriceGrantType.Normal,true,true),
                new DataColumnParm("oper_id","发放人",150,AlignmentMethod.Default,false,GlobalFormatType.VarChar,PriceGrantType.Normal,true,true),
                new DataColumnParm("oper_date","发放日期",150,AlignmentMethod.Default,true,GlobalFormatType.Date,PriceGrantType.Normal,true,true),
                new DataColumnParm("begin_date","开始日期",150,AlignmentMethod.Default,false,GlobalFormatType.Date,PriceGrantType.Normal,true,true),
                new DataColumnParm("end_date","结束日期",150,AlignmentMethod.Default,true,GlobalFormatType.Date,PriceGrantType.Normal,true,true),
                new DataColumnParm("send_branch","所在机构",150,AlignmentMethod.Default,false,GlobalFormatType.VarChar,PriceGrantType.Normal,true,true),
                new DataColumnParm("pay_branch","支付机构",150,AlignmentMethod.Default,true,GlobalFormatType.VarChar,PriceGrantType.Normal,true,true),
            };

            return list;
        }

        /// <summary>
        /// Aborts any running load, puts the form into the loading state, builds a
        /// t_bd_item_info_select from the tree node, the keyword and filter settings, and starts
        /// GetData on a new thread with it. The method returns before any data arrives.
        /// </summary>
        public void QueryData(bool IsNodeSelect)
        {
            try
            {
                // A running worker is aborted and the UI thread then sleeps one second before the
                // next query starts.
                if (_thread != null && _thread.ThreadState == ThreadState.Running)
                {
                    _thread.Abort();
                    Thread.Sleep(1000);
                }
                // Disables the tree, the Query button and both toolbar items and empties the
                // current rows. They stay that way until RefreshStatus calls
                // DataLoadingStatus(false).
                DataLoadingStatus(true);

                t_bd_item_info_select parm = new t_bd_item_info_select();
                //类别
                parm.StrSelect = this.trvList.SelectedNode == null ? string.Empty : SIString.TryStr(this.trvList.SelectedNode.Tag);
                // GetData passes this field, not parm.StrSelect, to the query, although both hold
                // the same Tag text.
                gift_Type = this.trvList.SelectedNode == null ? string.Empty : SIString.TryStr(this.trvList.SelectedNode.Tag);
                // IsSelectWhere is the inverse of the argument; only the Up and Down handlers pass
                // true.
                parm.IsSelectWhere = !IsNodeSelect;

                //查询条件
                if (txtFilter.Text.Trim() == "")
                {
                    parm.StrWhere = string.Empty;
                }
                else
                {
                    parm.StrWhere = txtFilter.Text.Trim();
                }
                
                // Only the root node sets SelectAllTag: "AllSelect" when the SelectAllTag property
                // is empty, otherwise the property's value. A child node leaves SelectAllTag
                // unset.
                if (this.trvList.SelectedNode != null && SIString.TryStr((this.trvList.SelectedNode.Text)) == "礼券类别")
                {
                    if (string.IsNullOrEmpty(SelectAllTag))
                    {
                        parm.SelectAllTag = "AllSelect";
                    }
                    else
                    {
                        parm.SelectAllTag = SIString.TryStr(SelectAllTag);
                    }
                }

                // A filter value without a comma becomes FixedValue; for example "A01" gives
                // FixedValue "A01". A value with a comma, such as "A01,B02", only has an effect at
                // the root, where SelectAllTag is replaced with the fixed string
                // "9999999999999999".
                if (!string.IsNullOrEmpty(SIString.TryStr(_filterValue)))
                {
                    if (!_filterValue.Contains(","))
                    {
                        parm.FixedValue = _filterValue; //固定参数值
                    }
                    else if (!string.IsNullOrEmpty(parm.SelectAllTag))
                    {
                        parm.SelectAllTag = "9999999999999999";
                    }
                }
                // The checkbox is hidden but checked by default, so IsSelectTop is true unless
                // code changes Checked.
                parm.IsSelectTop = chkTop100.Checked;
                parm.DataGrantType = GOper.DataGrantType;
                parm.ItemBrandDataGrant = GOper.ItemBrandDataGrant;
                parm.ItemClsDataGrant = GOper.ItemClsDataGrant;
                parm.IsSelectSingle = false;
                // The parameter object reaches GetData through ParameterizedThreadStart; _thread
                // keeps the reference QueryData and RefreshStatus check.
                _thread = new Thread(new ParameterizedThreadStart(GetData));
                _thread.Start(parm);
            }
            catch (Exception ex)
            {
                // Re-enables the controls and aborts the worker if it is running. The rethrown
                // exception carries only the original message.
                DataLoadingStatus(false);
                if (_thread != null && _thread.ThreadState == ThreadState.Running)
                {
                    _thread.Abort();
                }
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It fetches rows under _lockObj, times the call, and passes
        /// the table and a title to RefreshStatus for the UI thread.
        /// </summary>
        public void GetData(object obj)
        {
            lock (_lockObj)
            {
                // A null argument returns at once, without a query or a refresh.
                if (obj == null) return;
                System.Diagnostics.Stopwatch w = new System.Diagnostics.Stopwatch();
                w.Start();
                DataTable dtDataRows = null;

                t_bd_item_info_select parm = obj as t_bd_item_info_select;
                parm.SheetTransNo = _transNo.ToString();

                // Stock_no, gift_Type, the two manager flags and the keyword text (a certificate
                // number prefix) reach the query.
                dtDataRows = this._giftClsBll.GetGiftByCls(_stock_no, gift_Type, _managerQI, _managerQO, parm.StrWhere);

                // The stopwatch covers only the fetch. For example, 350 ms gives the title
                // "列表信息[耗时:350毫秒]".
                w.Stop();
                dtDataRows.Clone();
                ControlRefresh model = new ControlRefresh();
                model.DtSource = dtDataRows;
                model.ListTitleText =  "列表信息" + "[耗时:" + w.ElapsedMilliseconds.ToString() + "毫秒]" ;
                // Called from the worker, so RefreshStatus marshals itself onto the UI thread.
                RefreshStatus(model);


                // A non-empty result makes the next Enter confirm the selection; an empty result
                // makes it query again.
                if (dtDataRows.Rows.Count > 0)
                {
                    isQuery = false;
                }
                else
                {
                    isQuery = true;
                }
            }
        }

        /// <summary>
        /// .net控件非线程安全，须使用委托
        /// </summary>
        public void RefreshStatus(ControlRefresh model)
        {
            // On the worker thread, BeginInvoke queues this same method on the UI thread and
            // returns without waiting for it.
            if (this.dgvItem.InvokeRequired)
            {
                RefreshEevent refresh = new RefreshEevent(RefreshStatus);
                this.BeginInvoke(refresh, new object[] { model });
            }
            else
            {
                // Checked on the UI thread, so a refresh that arrives after the form has closed is
                // dropped.
                if (_isDispose) return;
                if (_thread != null)
                {
                    if (model.DtSource != null)
                    {
                        // Binds the new table and selects the first row, so an immediate Enter or
                        // Confirm has a selected row.
                        this.dgvItem.DataSource = model.DtSource;
                        if (_isDispose) return;
                        if (this.dgvItem.RowCount > 0)
                            this.dgvItem.Rows[0].Selected = true;
                    }
                    // The title is updated even when DtSource is null.
                    this.plClsInfo.Text = model.ListTitleText;
                }
                DataLoadingStatus(false);
            }
        }

        /// <summary>
        /// 数据加载中
        /// </summary>
        /// <param name="isLoading">加载中状态，TRUE-正在加载中</param>
        private void DataLoadingStatus(bool isLoading)
        {
            // Toggles the controls a load must not disturb. Entering the loading state also
            // empties the bound table in place, so the grid shows no stale rows.
            if (isLoading)
            {
                this.plClsTree.Enabled = false;
                this.btnQuery.Enabled = false;
                this.dgvItem.IsDataLoading = true;
                this.tlMain.Items[0].Enabled = false;//添加工具条可操作性
                this.tlMain.Items[1].Enabled = false;//添加工具条可操作性
                // Clears the rows of the existing table instead of replacing it.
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
                this.tlMain.Items[0].Enabled = true;//添加工具条可操作性
                this.tlMain.Items[1].Enabled = true;//添加工具条可操作性
                this.dgvItem.IsDataLoading = false;
                this.dgvItem.Refresh();
            }
        }

        /// <summary>
        /// 控件刷新代理
        /// </summary>
        private delegate void RefreshEevent( ControlRefresh model);

        /// <summary>
        /// Subscribers get this form as sender and a SelectGiftEventArgs carrying the selected
        /// rows.
        /// </summary>
        public delegate void SelectGiftCallbackHandler(object sender, SelectGiftEventArgs e);

        /// <summary>
        /// 控件刷新
        /// </summary>
        public class ControlRefresh
        {
            /// <summary>
            /// 列表标题
            /// </summary>
            public string ListTitleText { get; set; }

            /// <summary>
            /// 数据源
            /// </summary>
            public DataTable DtSource { get; set; }

            /// <summary>
            /// 数据模型
            /// </summary>
            public PagingDataModel DataModel { get; set; }
        }

        #endregion

    

        #region 事件

        #region 绑定查询
        /// <summary>
        /// 首次查询
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // A fresh query with IsSelectWhere true, using the current node and keyword.
            QueryData(false);
        }

        /// <summary>
        /// Confirm returns the handler's Cancel flag: true keeps the form open, false closes it.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            bool bRet = this.Confirm();
            if (bRet)
            {
                return;
            }
            this.Close();
        }
        #endregion
        private bool Confirm()
        {
            // The first two arguments are always null here; only the grid's SelectedRows carry the
            // selection.
            var eventArgs = new SelectGiftEventArgs(null, null, this.dgvItem.SelectedRows);

            // With no subscriber, the result is whatever Cancel the new event args start with.
            if (SelectItemsCallback != null)
                SelectItemsCallback(this, eventArgs);


            return eventArgs.Cancel;
        }

        /// <summary>
        /// This button is hidden by default. Like the toolbar and double-click, it confirms without
        /// closing the form.
        /// </summary>
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            Confirm();
        }

        /// <summary>
        /// A double-click passes the whole current selection, not only the clicked row.
        /// </summary>
        void dgvGift_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Confirm();
        }
        #endregion

      

      
        #region Private Function
        /// <summary>
        /// Handles Enter, Up and Down in the keyword box, so the user can query, confirm and move
        /// through the grid without leaving it.
        /// </summary>
        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Return:
                    //Instead of entering text into multiline text box.
                    e.Handled = true;
                    // With no current row, Enter is swallowed and does nothing else.
                    if (this.dgvItem.CurrentRow == null)
                        break;
                    // Enter runs the same query as the Query button when isQuery is true.
                    // Otherwise it confirms and closes unless the handler cancelled.
                    if (isQuery)
                    {
                        btnQuery_Click(sender, e);
                    }
                    else
                    {
                        //选择
                        bool bCancel = Confirm();
                        //结束此操作
                        if (!bCancel)
                            this.Close();
                    }
                    return;
                // If no data has been bound yet, Down starts a query first.
                case Keys.Down:
                    if (this.dgvItem.DtSource == null)
                        QueryData(true);
                    if (this.dgvItem.DtSource != null && this.dgvItem.Rows.Count > 0)
                    {
                        // Down wraps at the bottom. For example, with 5 rows and current index 4,
                        // index 5 exceeds 4 and becomes 0.
                        int index = this.dgvItem.CurrentRow.Index + 1;
                        if (index > this.dgvItem.Rows.Count - 1)
                        {
                            index = 0;
                        }
                        this.dgvItem.CurrentCell = this.dgvItem[0, index];
                    }
                    return;
                case Keys.Up:
                    if (this.dgvItem.DtSource == null)
                        QueryData(true);
                    if (this.dgvItem.DtSource != null && this.dgvItem.Rows.Count > 0)
                    {
                        // Up does not wrap. From index 0 the new index is -1, so the index >= 0
                        // test leaves the current cell where it is.
                        int index = this.dgvItem.CurrentRow.Index - 1;
                        if (index > this.dgvItem.Rows.Count - 1)
                        {
                            index = 0;
                        }
                        if (index >= 0)
                        {
                            this.dgvItem.CurrentCell = this.dgvItem[0, index];
                        }
                    }
                    return;
                // Right arrow, like any key not listed, falls through to the text box.
                case Keys.Right:
                    break;
            }
        }

        /// <summary>
        /// Enter in the grid either re-queries or confirms and closes, like the keyword box. Escape
        /// closes the form. A typed character or Backspace marks the next Enter as a query.
        /// </summary>
        private void dgvItem_KeyDown(object sender, KeyEventArgs e)
        {
            //单号选择查询并确认
            if (e.KeyCode == Keys.Return)
            {
                if (isQuery)
                {
                    btnQuery_Click(sender, e);
                }
                else
                {
                    //选择
                    bool bCancel = Confirm();
                    //结束此操作
                    if (!bCancel)
                        this.Close();
                }
            }
            // Escape closes the form without raising SelectItemsCallback.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            //查询条件框获取焦点
            string ss = SISKeyCode.ParseKeyCode(e.Shift, e.KeyCode);
            // Only the length of ss is used below, so the upper-casing does not change the result.
            if (Control.IsKeyLocked(Keys.CapsLock))
            {
                ss = ss.ToUpper();
            }
            //单个字符开始
            if (ss.Length == 1 || e.KeyData == Keys.Back)
            {
                // A single character or Backspace in the grid marks the next Enter as a query
                // instead of a confirmation.
                isQuery = true;
            }
        }
        #endregion

        /// <summary>
        /// 查询礼券
        /// </summary>
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            // Nothing is queried while the grid has no data source. After the first load, each
            // change to the text starts a new query and aborts any load still running.
            if (this.dgvItem.DtSource != null)
            {
                QueryData(false);
            }
        }

        

        
    }
}
