/*
 * A base form for editing a sheet with a header and a detail grid. On load it sets the grid's
 * Enter-key mode from a system parameter, builds the import staging tables and wires delegates. It
 * then loads the toolbars and runs InitSheet, the InitOnceOnLoad hook, and finally reads the
 * per-line quantity limit. InitSheet sets up the master and detail components, loads the header,
 * resets the control model and then loads the detail lines, in that order. For the production
 * types MC, ME, RE, MB and MK, the header is read through an EF repository and bound two-way to
 * controls, and the lines are read with raw SQL into a binding collection. bIsChangedItem is held
 * false during loading so that filling the form is not counted as a user modification.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using DataGridViewEx = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.DAL.EF;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Mft;
using System.IO.Compression;

namespace EVMETOR.Renbenor.Client.FormBase
{
    /// <summary>
    /// 单据列表框架
    /// </summary>
    public partial class FrmSheet : FrmBase
    {
        #region 变量、属性
        /// <summary>当前单据数据实体</summary>
        protected IEntity _domainModel = null;
        /// <summary>当前单据号</summary>
        protected string _sheetNo = string.Empty;
        /// <summary>当前表单状态</summary>
        protected SheetState _sheetState;
        /// <summary>当前单据数据实体备份</summary>
        protected object _backUpData;
        /// <summary>随机凭证号</summary>
        protected string _Msg;
        /// <summary>单据主表的存取</summary>
        protected IRepository<t_ms_sheet_master> _sheetRepository;
        /// <summary>由盘点录入单生成时的录入单号，保存后清空</summary>
        protected string _pdj_sheet = string.Empty;
        /// <summary>明细变更是否记为修改（加载时为 false）</summary>
        protected bool bIsChangedItem = false;
        /// <summary>检查时是否提示删除出错的行</summary>
        protected bool bDelItem = false;
        /// <summary>单行最大数量（系统参数 pos_max_sale_qty，为 0 时不限）</summary>
        protected decimal dMaxAmount = decimal.MaxValue;
        /// <summary>单价列是否允许为空</summary>
        protected bool _IsPriceEmpty = false;
        /// <summary>第一次绑定时记下原本只读的控件</summary>
        protected bool _isFirstBinding = true;
        /// <summary>
        /// Starts empty for each form instance. It is paired with _isFirstBinding, which
        /// InitSheetMaster sets to false right after its first AutoControlBinding call.
        /// </summary>
        protected List<string> _defaultReadonlyControls = new List<string>();
        /// <summary>单据打印（模板打印）的数据</summary>
        protected EVMETOR.Renbenor.Client.Template.PrintInitData _printInitData = new EVMETOR.Renbenor.Client.Template.PrintInitData();
        /// <summary>单据保存之后的通知</summary>
        public event EventHandler OnRefreshRequired;
        /// <summary>单据类别</summary>
        public SheetTransNo TransNo
        {
            // Exposes _transNo read-only. The production-sheet branches in this class test this
            // value against MC, ME, RE, MB and MK.
            get { return _transNo; }
        }

        /// <summary>
        /// FrmSheet_Load points this at dgvDetail_CellEndEdit, so other code can run the end-edit
        /// handler through this public delegate.
        /// </summary>
        public DlgCellEndEdit InsCellEndEdit;
        #endregion

        #region 导入
        /// <summary>导入之后的数据，用完释放</summary>
        protected DataTable _DtImprot;
        /// <summary>导入在此线程上进行，碰到表格须经 Invoke</summary>
        Thread _ThdImport;
        /// <summary>导入之后的回调函数，给Form设定</summary>
        _DlgAfterImport _InsAfterImport;
        /// <summary>导入进行中</summary>
        bool _Importing;
        /// <summary>正在导入的商品编码</summary>
        string _ImportingItemNo = string.Empty;
        /// <summary>导入时不自动转换商品</summary>
        protected bool _SkipAutoTransItemWhenImport = false;
        /// <summary>库存查询时做区分</summary>
        protected DataTable _DtPreItemNo;
        protected DataTable _DtPreTransItem;
        /// <summary>导入时预取的商品资料（按单据的门店/供应商/客户取）</summary>
        protected DataTable _DtPreItem;
        /// <summary>出入库方向（“+”入库，“-”出库）</summary>
        protected string _OO_InOut = "+";
        /// <summary>录入待导入的行</summary>
        DataTable _DtImportInput;
        /// <summary>每批处理的行数</summary>
        int _ProcPerCount = 100;
        /// <summary>
        /// FrmSheet_Load binds this to DisImportMsg. Holding it as a delegate lets it be passed to
        /// Invoke, which the import thread needs to touch controls.
        /// </summary>
        _DlgDisImportMsg _InsDisImportMsg;
        /// <summary>未导入的行</summary>
        protected DataTable _DtNotImport;
        #endregion

        /// <summary>
        /// Runs when the form is disposed and stops a background import that is still running. Any
        /// exception raised while checking or aborting the thread is swallowed.
        /// </summary>
        private void FrmSheet_Disposed(object sender, EventArgs e)
        {
            if (_ThdImport != null)
            {
                try
                {
                    // Running is the zero value of ThreadState, so this matches only a thread
                    // whose state is exactly Running. A thread that is, for example, sleeping or
                    // waiting (WaitSleepJoin) is left alone.
                    if ((int)_ThdImport.ThreadState == (int)ThreadState.Running)
                        _ThdImport.Abort();
                }
                catch
                { }
            }
        }
        
        #region Events
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSheet_Load(object sender, EventArgs e)
        {
            // The form stays hidden while the toolbars, grid columns and sheet data are built, and
            // is shown again once InitOnceOnLoad has run.
            Visible = false;
            // This stops edits made while loading from being recorded as changes. InitSheet also
            // sets the flag back to true at its end, and it is set true once more after the
            // quantity limit is read.
            bIsChangedItem = false;
            //--------------定义按键类型
            if (GCommonBll.GetSysParm("ProcessEnterKey") == "1")
                dgvDetail.CellEnterMode = DataGridViewRowCellEnterMode.VirualWithEnterKey;
            else
                dgvDetail.CellEnterMode = DataGridViewRowCellEnterMode.EnterKeyOnly;
            // Staging table for rows to import: item_no as text, and qty and price as decimals.
            // For AccountingDocument, c_qty and f_qty are inserted before price, so the column
            // positions differ by sheet type.
            _DtImportInput = new DataTable();
            _DtImportInput.Columns.Add("item_no");
            _DtImportInput.Columns.Add("qty", Type.GetType("System.Decimal"));
            if (_transNo.Equals(SheetTransNo.AccountingDocument))
            {
                _DtImportInput.Columns.Add("c_qty", Type.GetType("System.Decimal"));
                _DtImportInput.Columns.Add("f_qty", Type.GetType("System.Decimal"));
            }
            _DtImportInput.Columns.Add("price", Type.GetType("System.Decimal"));
            // Collects rows that could not be imported, each with its barcode and a memo.
            _DtNotImport = new DataTable();
            _DtNotImport.Columns.Add("barcode");
            _DtNotImport.Columns.Add("memo");

            // The delegates are bound before InitSheet, so they are already set when the sheet and
            // grid come up.
            _InsAfterImport = AfterImport;
            _InsDisImportMsg = DisImportMsg;
            InsCellEndEdit = dgvDetail_CellEndEdit;

            // The toolbars are loaded ahead of InitSheet, whose master setup looks up items in
            // tlMain by name.
            LoadToolBar();
            LoadDetailListToolBar();

            InitSheet();
            // A virtual hook that runs once per load, after the sheet is initialised and before
            // the form is shown. It is empty here.
            InitOnceOnLoad();
            Visible = true;

            // A value of "0" leaves dMaxAmount at decimal.MaxValue, meaning no limit. Any other
            // value is parsed as a whole number, so "500" gives a limit of 500. Text such as
            // "12.5" makes Int32.Parse throw a FormatException.
            string temp = GCommonBll.GetSysParm("pos_max_sale_qty");
            if (temp != "0") dMaxAmount = Int32.Parse(temp);

            bIsChangedItem = true;
        }
        /// <summary>
        /// 表单加载,显示绑定控件的标题
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The flag is cleared while the binding captions are applied and the Load event is
            // raised. The attribute lookup uses the runtime type with inherit set to true, so a
            // ModelBindAttribute on a derived form or on a base class both apply.
            bIsChangedItem = false;
            ModelBindAttribute attr = this.GetType().GetCustomAttribute<ModelBindAttribute>(true);
            if (attr != null)
            {
                DisplayBindingControlCaption(this, attr);
            }
            // base.OnLoad raises the Load event, so Load handlers run after the captions are shown
            // and before the flag is set back to true.
            base.OnLoad(e);
            bIsChangedItem = true;
        }       

        /// <summary>
        /// An empty hook that subclasses can override for one-time setup after InitSheet.
        /// </summary>
        protected virtual void InitOnceOnLoad()
        { 
        }
        /// <summary>
        /// Shows the item code held in _ImportingItemNo in the list title, as a progress message
        /// during import.
        /// </summary>
        void DisImportMsg()
        {
            this.lblListTitle.Text = "正在处理：" + _ImportingItemNo;
        }
        #endregion Events

        #region Controls
        /// <summary>
        /// An empty hook. InitSheet calls it first, before the detail grid is configured.
        /// </summary>
        protected virtual void InitMasterComponent()
        {
        }
        /// <summary>
        /// Builds the detail grid from SetDetailSheetColumns, which returns null unless the type is
        /// a production type or the method is overridden. It then applies the column setup keyed by
        /// this form's name and turns the footer on, which shows the IsSum totals.
        /// </summary>
        protected virtual void InitDetailComponent()
        {
            dgvDetail.ListColumn = this.SetDetailSheetColumns();
            this.SetDataGridViewColumns(dgvDetail, this.Name, 1);
            dgvDetail.FooterVisible = true;

            // Each handler is removed before it is added, so it stays attached once even when
            // InitDetailComponent runs again on a later InitSheet.
            dgvDetail.RowEnter -= new DataGridViewCellEventHandler(dgvDetail_RowEnter);
            dgvDetail.RowEnter += new DataGridViewCellEventHandler(dgvDetail_RowEnter);

            dgvDetail.CellBeginEdit -= new DataGridViewCellCancelEventHandler(dgvDetail_CellBeginEdit);
            dgvDetail.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgvDetail_CellBeginEdit);
            
            dgvDetail.CellEndEdit -= new DataGridViewCellEventHandler(dgvDetail_CellEndEdit);
            dgvDetail.CellEndEdit += new DataGridViewCellEventHandler(dgvDetail_CellEndEdit);

            dgvDetail.CellDoubleClick -= new DataGridViewCellEventHandler(dgvDetail_CellDoubleClick);
            dgvDetail.CellDoubleClick += new DataGridViewCellEventHandler(dgvDetail_CellDoubleClick);

            dgvDetail.CellContentClick -= new DataGridViewCellEventHandler(dgvDetail_CellContentClick);
            dgvDetail.CellContentClick += new DataGridViewCellEventHandler(dgvDetail_CellContentClick);
        }
        /// <summary>
        /// Repaints the grid and validates its lines only when there is at least one row. An empty
        /// grid skips VerfiyDetailData entirely.
        /// </summary>
        private void DgvDetailRefresh(DataGridViewEx dgv)
        {
            if (dgv.Rows.Count > 0)
            {
                dgv.Refresh();
                VerfiyDetailData(dgv);
            }
        }

        /// <summary>
        /// 综合(进行主表、明细、统计的初始化)
        /// </summary>
        protected virtual void InitSheet()
        {
            // Loading is kept out of change tracking, and _isChange is cleared after the
            // components are set up. The header is loaded before the detail lines because
            // InitSheetDetail reads the _sheetState that InitSheetMaster sets.
            bIsChangedItem = false;
            InitMasterComponent();
            InitDetailComponent();
            _isChange = false;

            InitSheetMaster();
            ResetControlModel();
            InitSheetDetail();
            bIsChangedItem = true;
        }

        /// <summary>
        /// 进行表单信息的初始化
        /// </summary>
        protected virtual void InitSheetMaster()
        {
            // Only these five production types load the header here. For any other type this
            // method does nothing unless it is overridden.
            if (_transNo == SheetTransNo.MC || _transNo == SheetTransNo.ME || _transNo == SheetTransNo.RE || _transNo == SheetTransNo.MB || _transNo == SheetTransNo.MK)
            {
                // The production sheets read and write their header, lines and items through the EF model.
                _sheetRepository = new EfRepository<t_ms_sheet_master>(EvmetorObjectContext.Instance);
                // Both repositories are built on the same EvmetorObjectContext.Instance as the
                // sheet repository.
                _itemRepository = new EfRepository<t_bd_item_info>(EvmetorObjectContext.Instance);
                _itemBll = new BDItemInfoBll();
                // An empty sheet number means a new sheet is being created.
                if (string.IsNullOrEmpty(_sheetNo))
                {
                    // A new header is stamped with the logged-in operator and the current local
                    // time. MC sheets also start with Com_item_qty set to 1.
                    _sheetData = new t_ms_sheet_master()//初始化实体对象
                    {
                        oper_id = Global.GOper.OperId,
                        oper_date = DateTime.Now,
                    };
                    if (_transNo == SheetTransNo.MC)
                        _sheetData.Com_item_qty = 1;
                    _sheetState = SheetState.Creating;
                }
                else
                {
                    // When no sheet matches this number an empty header is used instead; more than
                    // one match throws here. The state is Approved only when the flag is exactly
                    // "1"; any other value, including null or blanks, counts as Created.
                    _sheetData = _sheetRepository.Table.Where(sheet => sheet.sheet_no == _sheetNo).SingleOrDefault() ?? new t_ms_sheet_master();
                    _sheetState = "1".Equals(_sheetData.Approve_flag) ? SheetState.Approved : SheetState.Created;
                }
                // After the first two-way binding, _isFirstBinding is cleared.
                // SetSheetControlsState then runs with the state already decided, whether
                // Creating, Created or Approved.
                AutoControlBinding(_sheetData);//实现控件和实体属性的双向绑定
                _isFirstBinding = false;
                SetSheetControlsState();
                // The item is looked up by key. The string indexer of ToolStripItemCollection
                // returns null for an unknown key, which would make this line throw
                // NullReferenceException.
                tlMain.Items["tliPosPrint"].Visible = false;
            }
        }

        /// <summary>
        /// 表单信息初始化-初始化详细信息行
        /// </summary>
        protected virtual void InitSheetDetail()
        {
            // The same five production types load their lines here. Any other type leaves the
            // grid's data source untouched.
            if (_transNo == SheetTransNo.MC || _transNo == SheetTransNo.ME || _transNo == SheetTransNo.RE || _transNo == SheetTransNo.MB || _transNo == SheetTransNo.MK)
            {
                // Approved sheets get a read-only grid. Created and Creating sheets stay editable.
                dgvDetail.ReadOnly = _sheetState == SheetState.Approved;
                BindingCollection<SheetDetailEditModel_ME> sheetDetailSource = null;
                //表单编码为空表示本次操作为新增
                if (string.IsNullOrEmpty(_sheetNo))
                {
                    // A new sheet starts with an empty, editable line collection.
                    sheetDetailSource = new BindingCollection<SheetDetailEditModel_ME>();
                }
                else
                {
                    // Text fields are trimmed. The LEFT JOINs keep lines whose item or category
                    // row is missing, with null names. The derived columns treat tax as a
                    // fraction. With valid_price 11.3 and tax 0.13, valid_price_notax is 11.3 /
                    // 1.13 = 10. With sub_amt 113, total_tax is 113 × 0.13 / 1.13 = 13.
                    // sale_price_sum is real_qty × sale_price.
                    string sql = @"
                    SELECT a.flow_id, a.sheet_no, rtrim(a.item_no) AS item_no ,			--货号
                        RTRIM(b.item_name) AS item_name ,									--品名
                        RTRIM(b.item_subno) AS item_subno ,									--自定义码
                        RTRIM(c.item_clsname) AS item_clsname ,								--类别
                        RTRIM(b.item_size) AS item_size ,									--规格
                        RTRIM(b.item_supcust) AS item_supcust ,								--第三方编码
                        a.branch_no,                                                        --原料仓库
                        a.come_num ,														--到货数量
                        a.large_qty ,														--包装数量
                        a.memo ,															--备注
                        a.produce_date ,													--生产日期
                        RTRIM(b.pur_unit) AS pur_unit ,										--包装单位
                        a.real_qty ,														--数量
                        a.sale_price ,														--零售价
                        a.send_qty ,														--单个数量
                        a.sub_amt ,															--金额(a.valid_price * a.real_qty)
                        a.tax ,																--税率
                        RTRIM(b.unit_no) AS unit_no ,										--单位
                        a.valid_price ,														--单价
                        a.valid_price / ( a.tax + 1 ) AS valid_price_notax ,				--不含税进价
                        a.sub_amt * a.tax / ( 1 + a.tax ) AS total_tax ,					--税额
                        a.real_qty * a.sale_price AS sale_price_sum							--售价金额
                    FROM    dbo.t_ms_sheet_detail a
                        LEFT JOIN dbo.t_bd_item_info b ON a.item_no = b.item_no
                        LEFT JOIN dbo.t_bd_item_cls c ON b.item_clsno = c.item_clsno
                    WHERE a.sheet_no = @sheet_no";
                    // The sheet number is sent as a VarChar(18) parameter and mapped onto
                    // SheetDetailEditModel_ME by column name.
                    IList<SheetDetailEditModel_ME> details = _sheetRepository.SqlQuery<SheetDetailEditModel_ME>(sql,
                        new DbParameter[] { 
                                    new SqlParameter("@sheet_no", _sheetNo) { SqlDbType = SqlDbType.VarChar, Size = 18 } 
                                });
                    // The query results are wrapped in a binding collection so the grid can bind
                    // to them.
                    sheetDetailSource = new BindingCollection<SheetDetailEditModel_ME>(details);
                }
                // Binding comes first, then the refresh. Validation in DgvDetailRefresh runs only
                // if the query returned lines.
                dgvDetail.DataSource = sheetDetailSource;
                DgvDetailRefresh(dgvDetail);
            }
        }
        /// <summary>
        /// Defines the detail columns for the production types and returns null for every other
        /// type. The base columns are followed by the non-RE extras, then the MC-only warehouse
        /// column, with memo always last.
        /// </summary>
        protected virtual List<DataColumnParm> SetDetailSheetColumns()
        {
            if (_transNo == SheetTransNo.MC || _transNo == SheetTransNo.ME || _transNo == SheetTransNo.RE || _transNo == SheetTransNo.MB || _transNo == SheetTransNo.MK)
            {
                List<DataColumnParm> list = new List<DataColumnParm>();
                #region 列
                // The item code is the only editable identity column. The name, category, size and
                // unit columns are all read-only.
                list.Add(new DataColumnParm
                {
                    ColumnName = "item_no",
                    HeadText = "货号",
                    Width = 100,
                    Direction = AlignmentMethod.Left,
                    IsSum = false,
                    GlobalFormat = GlobalFormatType.String,
                    PriceGrant = PriceGrantType.None,
                    IsVisiable = true,
                    IsReadonly = false
                });
                list.Add(new DataColumnParm 
                {
                    ColumnName = "item_subno",
                    HeadText = "自编码",
                    Width = 100,
                    Direction = AlignmentMethod.Left,
                    IsSum = false,
                    GlobalFormat = GlobalFormatType.String,
                    PriceGrant = PriceGrantType.None,
                    IsVisiable = true,
                    IsReadonly = true
                });
                // Only the name, caption, width, alignment and read-only flag are set, so the
                // other DataColumnParm settings keep their defaults.
                list.Add(new DataColumnParm
                {
                    ColumnName = "item_name",
                    HeadText = "品名",
                    Width = 180,
                    Direction = AlignmentMethod.Left,
                    IsReadonly = true
                    
                });
                list.Add(new DataColumnParm 
                {
                    ColumnName = "item_clsname",
                    HeadText = "类别",
                    Width = 180,
                    Direction = AlignmentMethod.Left,
                    IsReadonly = true
                });
                list.Add(new DataColumnParm
                {
                    ColumnName = "item_supcust",
                    HeadText = "第三方编码",
                    Width = 100,
                    Direction = AlignmentMethod.Left,
                    IsSum = false,
                    GlobalFormat = GlobalFormatType.String,
                    PriceGrant = PriceGrantType.None,
                    IsVisiable = true,
                    IsReadonly = true
                });
                list.Add(new DataColumnParm
                {
                    ColumnName = "item_size",
                    HeadText = "规格",
                    Width = 50,
                    IsVisiable = true,
                    IsPrint = false,
                    IsReadonly = true
                });
                list.Add(new DataColumnParm { ColumnName = "pur_unit", HeadText = "包装单位", Width = 80, IsReadonly = true });
                list.Add(new DataColumnParm { ColumnName = "unit_no", HeadText = "单位", Width = 40, IsReadonly = true });
                // Package quantity, quantity and unit price are the editable number columns, and
                // the two quantities are totalled in the footer.
                list.Add(new DataColumnParm { ColumnName = "large_qty", HeadText = "包装数量", Width = 60, Direction = AlignmentMethod.Right, IsSum = true, GlobalFormat = GlobalFormatType.Qty, PriceGrant = PriceGrantType.None, IsVisiable = true, IsReadonly = false, IsPrint = true });
                list.Add(new DataColumnParm { ColumnName = "real_qty", HeadText = "数量", Width = 60, Direction = AlignmentMethod.Right, IsSum = true, GlobalFormat = GlobalFormatType.Qty, PriceGrant = PriceGrantType.None, IsVisiable = true, IsReadonly = false, IsPrint = true });
                list.Add(new DataColumnParm { ColumnName = "valid_price", HeadText = "单价", Width = 80, Direction = AlignmentMethod.Right, IsSum = false, GlobalFormat = GlobalFormatType.Price, PriceGrant = PriceGrantType.Purprice, IsVisiable = true, IsReadonly = false });
                // A calculated, read-only amount. With valid_price 2.5 and real_qty 4, the
                // CalculateType expression gives 10.
                list.Add(new DataColumnParm
                {
                    ColumnName = "sub_amt",
                    HeadText = "金额",
                    Width = 80,
                    Direction = AlignmentMethod.Right,
                    IsSum = true,
                    GlobalFormat = GlobalFormatType.Price2,
                    PriceGrant = PriceGrantType.Purprice,
                    IsVisiable = true,
                    IsReadonly = true,
                    IsNewColumn = true,
                    CalculateType = "valid_price*real_qty",
                    IsPrint = true
                    });
                // Uses a date-time column type so that production dates are edited as dates.
                list.Add(new DataColumnParm { ColumnName = "produce_date", HeadText = "生产日期", Width = 130, Direction = AlignmentMethod.Left, IsSum = false, GlobalFormat = GlobalFormatType.DateTime, PriceGrant = PriceGrantType.None, IsVisiable = true, IsReadonly = false, IsPrint = false, ColumnType = ColumnType.DataGridViewDateTimeColumn });

	            // Every production type except RE gets the arrival quantity, retail price, single
	            // quantity, retail amount and tax columns.
	            if (_transNo != SheetTransNo.RE) 
	            {
	                // Hidden (IsVisiable is false) but still editable, printable and totalled.
	                // send_qty below is set up the same way.
	                list.Add(new DataColumnParm 
	                {
                        ColumnName = "come_num",
                        HeadText = "到货数量",
                        Width = 60,
                        Direction = AlignmentMethod.Right,
                        IsSum = true,
                        GlobalFormat = GlobalFormatType.Qty,
                        PriceGrant = PriceGrantType.None,
                        IsVisiable = false,
                        IsReadonly = false,
                        IsPrint = true
                    });
	                // Marked as a new column with an empty CalculateType, so the value shown is
	                // the one the query returns.
	                list.Add(new DataColumnParm
	                {
	                    ColumnName = "sale_price",
	                    HeadText = "零售价",
	                    Width = 80,
	                    Direction = AlignmentMethod.Right,
	                    IsSum= false,
	                    GlobalFormat = GlobalFormatType.Price2,
	                    PriceGrant = PriceGrantType.Purprice,
	                    IsVisiable = true,
	                    IsReadonly = true,
	                    IsNewColumn = true,
	                    CalculateType = "",
	                    IsPrint = true
	                });
	                list.Add(new DataColumnParm
	                {
	                    ColumnName = "send_qty",
	                    HeadText = "单个数量",
	                    Width = 60,
	                    Direction = AlignmentMethod.Right,
	                    IsSum = true,
	                    GlobalFormat = GlobalFormatType.Qty,
	                    PriceGrant = PriceGrantType.None,
	                    IsVisiable = false,
	                    IsReadonly = false,
	                    IsPrint = true
	                });
	                list.Add(new DataColumnParm
	                {
	                    ColumnName = "sale_price_sum",
	                    HeadText = "售价金额",
	                    Width = 80,
	                    Direction = AlignmentMethod.Right,
	                    IsSum = true,
	                    GlobalFormat = GlobalFormatType.Price2,
	                    PriceGrant = PriceGrantType.Purprice,
	                    IsVisiable = true,
	                    IsReadonly = true,
	                    IsNewColumn = true,
                        CalculateType = "",
                        IsPrint = true
	                });
	                list.Add(new DataColumnParm { ColumnName = "tax", HeadText = "税率", Width = 80, Direction = AlignmentMethod.Right, GlobalFormat = GlobalFormatType.Price2, PriceGrant = PriceGrantType.Purprice, IsVisiable = true, IsReadonly = true,IsPrint = true });
	                list.Add(new DataColumnParm { ColumnName = "total_tax", HeadText = "税额", Width = 80, Direction = AlignmentMethod.Right, IsSum = true, GlobalFormat = GlobalFormatType.Price2, PriceGrant = PriceGrantType.Purprice, IsVisiable = true, IsReadonly = true,IsPrint = true });
                    // Unlike the unit price, the untaxed price is marked IsSum, so the footer
                    // totals it.
                    list.Add(new DataColumnParm { ColumnName = "valid_price_notax", HeadText = "不含税进价", Width = 80, Direction = AlignmentMethod.Right, IsSum = true, GlobalFormat = GlobalFormatType.Price2, PriceGrant = PriceGrantType.Purprice, IsVisiable = true, IsReadonly = true, IsPrint = true });
	            }
	            // Only 裱花入库 (MC) shows the raw material warehouse of each line.
	            if (_transNo == SheetTransNo.MC)
	            {
                    list.Add(new DataColumnParm
                    {
                        ColumnName = "branch_no",
                        HeadText = "原料仓库",
                        Width = 100,
                        Direction = AlignmentMethod.Left,
                        IsSum = false,
                        GlobalFormat = GlobalFormatType.String,
                        PriceGrant = PriceGrantType.None,
                        IsVisiable = true,
                        IsReadonly = true
                    });
	            }
	            #endregion 列

                // Added after all the conditional columns, so the remark is always the last column
                // for every production type.
                list.Add(new DataColumnParm
                {
                    ColumnName = "memo",
                    HeadText = "备注",
                    Width = 150,
                    Direction = AlignmentMethod.Left,
                    IsSum = false,
                    GlobalFormat = GlobalFormatType.String,
                    PriceGrant = PriceGrantType.None,
                    IsVisiable = true,
                    IsReadonly = false,
                    IsPrint = false
                });
                // Maximum input lengths for the typed cells: for example, an item code is capped
                // at 20 characters and a remark at 30.
                dgvDetail.InputTextBoxColumnMaxLength = new Dictionary<string, int>
                {
                    { "item_no", 20 },
                    { "real_qty", 12 },
                    { "large_qty", 12 },
                    { "valid_price", 12 },
                    { "sub_amt", 12 },
                    { "memo", 30 },
                };
                // Only reached for the production types; every other type falls through to return
                // null.
                return list;
	        }
	        return null;
	    }
        #endregion Controls

        #region Methods
	    /// <summary>
	    /// Wired to RowEnter in InitDetailComponent and left empty here for subclasses to fill.
	    /// </summary>
	    protected virtual void dgvDetail_RowEnter(object sender, DataGridViewCellEventArgs e)
	    {
	    }
	    /// <summary>
	    /// An empty virtual hook for subclasses.
	    /// </summary>
	    protected virtual void dgvDetail_CellValueChanged(object sender, DataGridViewCellEventArgs e)
	    {
	    }
        #region
        /// <summary>
        /// 介绍：进行栏位值改变之前的事件处理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void dgvDetail_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Keeps the cell's value as it was before editing, for use once the edit ends. When
            // there is no current cell, the previous backup is left unchanged.
            if (dgvDetail.CurrentCell != null)
                _backUpData = dgvDetail.CurrentCell.Value;
        }
        #endregion
        #endregion Methods
    }
}
