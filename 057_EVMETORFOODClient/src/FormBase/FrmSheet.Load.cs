/*
 * Sets up the shared sheet form. The constructor re-lays the right-hand panel and number pad on
 * small screens and adds a hidden approval label. The Load handler then builds the import tables,
 * wires the import and edit delegates, reads system and scale parameters, runs the overridable
 * initialisation hooks and may start the offline-data import. InitSheet fixes the hook order:
 * components, flag reset, master data, control-model reset, then detail data. The detail-grid
 * handlers keep the cell value from edit start, so a unit change can reset the row and, on sheets
 * with a large_price column, fetch a new price.
 */
using System;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using ZKYT_ACS_S313 = EVMETOR.Hardware.Balance.ZKYT_ACS_S313;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using DotNetDBF;

using EVMETOR.Balance;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Client.Template;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.FormBase
{
    public partial class FrmSheet : FrmBase
    {
        /// <summary>
        /// Runs before Load, so the layout and the approval label exist before any initialisation
        /// hook can touch them.
        /// </summary>
        public FrmSheet()
        {
            InitializeComponent();

            //2012.06.14
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            // Applies only when the primary screen is at most 800 wide or at most 600 high. For
            // example, 1024x600 qualifies because its height is 600; in that case the pad is
            // squeezed into a 219-wide panel.
            if (rect.Width <= 800 || rect.Height <= 600)
            {
                this.pnlRight.Location = new System.Drawing.Point(780, 46);
                this.pnlRight.Size = new System.Drawing.Size(219, 420);
                this.pnlSalePosNum.Location = new System.Drawing.Point(0, 218);
                this.pnlSalePosNum.Size = new System.Drawing.Size(219, 202);
                this.lblCursor.Location = new System.Drawing.Point(3, 5);
                this.lblCursor.Size = new System.Drawing.Size(3, 25);
                this.lblInput.Location = new System.Drawing.Point(0, 3);
                this.lblInput.Size = new System.Drawing.Size(219, 30);
                this.tbpNumPad.BackColor = Color.White;
                // Builds a 4x4 grid in which each column and each row takes 25 percent. The
                // buttons below get explicit positions and sizes that match those cells at a width
                // of 219.
                this.tbpNumPad.ColumnCount = 4;
                this.tbpNumPad.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25.0F));
                this.tbpNumPad.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25.0F));
                this.tbpNumPad.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25.0F));
                this.tbpNumPad.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25.0F));
                this.tbpNumPad.RowCount = 4;
                this.tbpNumPad.RowStyles.Add(new RowStyle(SizeType.Percent, 25.0F));
                this.tbpNumPad.RowStyles.Add(new RowStyle(SizeType.Percent, 25.0F));
                this.tbpNumPad.RowStyles.Add(new RowStyle(SizeType.Percent, 25.0F));
                this.tbpNumPad.RowStyles.Add(new RowStyle(SizeType.Percent, 25.0F));
                this.tbpNumPad.Size = new System.Drawing.Size(219, 169);
                this.btnNumDot.Location = new System.Drawing.Point(111, 129);
                this.btnNumDot.Size = new System.Drawing.Size(48, 37);
                this.btnNum00.Location = new System.Drawing.Point(57, 129);
                this.btnNum00.Size = new System.Drawing.Size(48, 37);
                this.btnNum0.Location = new System.Drawing.Point(3, 129);
                this.btnNum0.Size = new System.Drawing.Size(48, 37);
                this.btnNum3.Location = new System.Drawing.Point(111, 87);
                this.btnNum3.Size = new System.Drawing.Size(48, 36);
                this.btnNum2.Location = new System.Drawing.Point(57, 87);
                this.btnNum2.Size = new System.Drawing.Size(48, 36);
                this.btnNum1.Location = new System.Drawing.Point(3, 87);
                this.btnNum1.Size = new System.Drawing.Size(48, 36);
                this.btnNumReset.Location = new System.Drawing.Point(165, 45);
                this.btnNumReset.Size = new System.Drawing.Size(51, 36);
                this.btnNum6.Location = new System.Drawing.Point(111, 45);
                this.btnNum6.Size = new System.Drawing.Size(48, 36);
                this.btnNum5.Location = new System.Drawing.Point(57, 45);
                this.btnNum5.Size = new System.Drawing.Size(48, 36);
                this.btnNumBack.Location = new System.Drawing.Point(165, 3);
                this.btnNumBack.Size = new System.Drawing.Size(51, 36);
                this.btnNum9.Location = new System.Drawing.Point(111, 3);
                this.btnNum9.Size = new System.Drawing.Size(48, 36);
                this.btnNum8.Location = new System.Drawing.Point(57, 3);
                this.btnNum8.Size = new System.Drawing.Size(48, 36);
                this.btnNum7.Location = new System.Drawing.Point(3, 3);
                this.btnNum7.Size = new System.Drawing.Size(48, 36);
                // The Enter key is 79 high so that it spans the last two rows, the 36-high 1-2-3
                // row and the 37-high 0 row.
                this.btnNumEnter.Location = new System.Drawing.Point(165, 87);
                this.btnNumEnter.Size = new System.Drawing.Size(51, 79);
                this.btnNum4.Location = new System.Drawing.Point(3, 45);
                this.btnNum4.Size = new System.Drawing.Size(48, 36);
                this.btnNum4.TabIndex = 4;
            }

            // The label is created hidden and added to pnlContent at a fixed point. AutoSize lets
            // the bordered box fit its text.
            lblAppr.Text = "已审核";
            lblAppr.Font = new Font("宋体", 14F, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            lblAppr.BorderStyle = BorderStyle.FixedSingle;
            lblAppr.AutoSize = true;
            lblAppr.ForeColor = Color.Red;
            lblAppr.Location = new System.Drawing.Point(600, 33);
            lblAppr.Padding = new Padding(3, 3, 3, 3);
            lblAppr.BringToFront();
            lblAppr.Visible = false;
            this.pnlContent.Controls.Add(lblAppr);

            // The form is maximised here, in the constructor, so it opens full-screen whatever the
            // designer's setting.
            this.WindowState = FormWindowState.Maximized;
        }

        private bool _isMaxSize = true;

        /// <summary>
        /// Created as a field initializer, so it already exists when the constructor body styles it
        /// and places it on pnlContent.
        /// </summary>
        protected LabelEx lblAppr = new LabelEx();

        protected string _sheetNo = string.Empty;
        /// <summary>
        /// Subclasses must set this before Load runs. FrmSheet_Load reads it to decide whether the
        /// import table gets the extra c_qty and f_qty columns.
        /// </summary>
        protected SheetTransNo _transNo = SheetTransNo.NO_Data;
        public SheetTransNo TransNo { get { return _transNo; } }

        string _inputText = string.Empty;

        public string _pdj_sheet = string.Empty;
        protected PrintInitData _printInitData = new PrintInitData();

        #region 辅助变量2017/9/19
        /// <summary>
        /// 窗体加载时是否自动导入离线数据
        /// </summary>
        public bool IsAutoImportOffLineData = true;
        private List<ControlModel> _listControlId = new List<ControlModel>();
        protected string _OO_InOut = "+";
        protected bool _SkipAutoTransItemWhenImport = true;
        #endregion

        #region 读入离线文件函数 2017/9/19
        int _ProcPerCount = 100;
        /// <summary>
        /// Holds the item number being imported, so DisImportMsg can show it in the list title.
        /// </summary>
        protected string _ImportingItemNo = string.Empty;

        /// <summary>
        /// Copied from GSys.SheetDataFile when the instance is created. A later change to GSys does
        /// not reach forms that already exist.
        /// </summary>
        protected string SheetDataFile = GSys.SheetDataFile;
        #endregion

        #region FrmLoad事件
        private void FrmSheet_Load(object sender, EventArgs e)
        {
            // Hides the form while the parameters and hooks run, so the user never sees it half
            // built. It is shown again once InitOnceOnLoad returns.
            this.Visible = false;

            // The column order is item_no, qty, then c_qty and f_qty only for ConsumeRecord
            // sheets, then price. Code that fills rows by position must allow for the two optional
            // columns.
            _DtImportInput = new DataTable();
            _DtImportInput.Columns.Add("item_no");
            _DtImportInput.Columns.Add("qty", typeof(decimal));

            #region 特殊需要
            if (this._transNo.Equals(SheetTransNo.ConsumeRecord))
            {
                _DtImportInput.Columns.Add("c_qty", typeof(decimal));
                _DtImportInput.Columns.Add("f_qty", typeof(decimal));

            }
            #endregion

            _DtImportInput.Columns.Add("price", typeof(decimal));
            // Collects entries that could not be imported, each as a barcode and a memo.
            _DtNotImport = new DataTable();
            _DtNotImport.Columns.Add("barcode");
            _DtNotImport.Columns.Add("memo");
            #region 离线文件
            // Keeps the after-import and progress-message handlers as delegate instances, so the
            // import code can call them through these fields.
            _InsAfterImport = new _DlgAfterImport(AfterImport);
            _InsDisImportMsg = new _DlgDisImportMsg(DisImportMsg);
            #endregion

            InsCellEndEdit = new DlgCellEndEdit(dgvDetail_CellEndEdit);

            // InitSysParm must run first. It picks the server or local connection and fills the
            // GParam values that later steps may read. It also overwrites IsAutoImportOffLineData,
            // so setting that field before Load has no effect, unless an InitSheet or
            // InitOnceOnLoad override changes it afterwards.
            this.InitSysParm();
            this.LoadToolBar();
            this.LoadDetailListToolBar();
            this.InitSheet();
            this.InitOnceOnLoad();

            // The title is copied only after the hooks have run, so a Text set inside InitSheet or
            // InitOnceOnLoad is picked up.
            lblInfoTitl.Text = this.Text;
            this.Visible = true;

            dgvDetail.EnterToNextCell = GVar.EnterToNextCell;

            // The import starts last, after the form is visible and the sheet is fully
            // initialised.
            if (IsAutoImportOffLineData)
            {
                AutoImportOffLineData();
            }
        }

        /// <summary>
        /// 初始化函数 2017/9/19
        /// </summary>
        protected virtual void InitOnceOnLoad()
        {

        }
        private void DisImportMsg()
        {
            // Shows the current _ImportingItemNo in the list title as a progress message.
            lblListTitle.Text = "正在处理：" + _ImportingItemNo;
        }

        private void InitSysParm()
        {
            // In the designer it returns at once, so no database or serial-port work happens at
            // design time.
            if (this.DesignMode) { return; }

            // Uses the server connection when GConn.DbConnect succeeds and the local one
            // otherwise. Both DALs are set up either way, and the local DAL points at item.db and
            // sale.db in the application folder.
            if (GConn.DbConnect())
            {
                GConn.ChangeToServer();
            }
            else
            {
                GConn.ChangeToLocal();
            }
            GConn.InitServDal();
            GConn.InitLocalDal(Application.StartupPath + "\\item.db", Application.StartupPath + "\\sale.db");

            // Each key is seeded with a default string. GetSysParm is then handed the table to
            // fill for this machine's POS id, which comes from the computer name. The defaults
            // remain for any key it leaves unchanged.
            Hashtable htParm = new Hashtable();
            htParm.Add("app_env_pos_plu_freshno", "22");
            htParm.Add("app_env_pos_plu_id_format", "0");
            htParm.Add("app_env_pos_plu_freshamt", "0");
            htParm.Add("app_env_pos_plu_freshqty", "2");
            htParm.Add("device_scale_name", "NONE");
            htParm.Add("device_scale_port", "COM1");
            htParm.Add("device_scale_databit", "8");
            htParm.Add("device_scale_bond", "2400");
            htParm.Add("device_scale_stopbit", "1");
            htParm.Add("device_scale_check", "E");
            htParm.Add("pos_pc_scalestype", "99");
            htParm.Add("pos_pc_isds982", "0");
            GCommonBll.GetSysParm(new SYSSystemBll().GetMachinePosId(SysEnvironment.ComputerName), htParm);

            GParam.PluFreshNo = SIString.TryStr(htParm["app_env_pos_plu_freshno"]);
            GParam.IsPluBarWght = false;
            string tmpStr = SIString.TryStr(htParm["app_env_pos_plu_id_format"]);
            // A format such as "1/5" splits into ["1","5"], which turns on IsPluBarWght with
            // WeightLen 5. A plain "0" gives a single element and leaves it false. A second part
            // that does not parse falls back to 5.
            if (tmpStr.Length > 0)
            {
                string[] pluFormatArr = tmpStr.Split('/');
                if (pluFormatArr.Length > 1 && pluFormatArr[0] == "1")
                {
                    GParam.IsPluBarWght = true;
                    GParam.WeightLen = SIString.TryInt(pluFormatArr[1], 5);
                }
            }
            tmpStr = SIString.TryStr(htParm["app_env_pos_plu_freshamt"]);
            decimal dcmlMoney = 0;
            // Turns the amount code into a multiplier: "2" gives 100. Any unknown code also gives
            // 100.
            switch (tmpStr)
            {
                case "0":
                    dcmlMoney = 1;
                    break;
                case "1":
                    dcmlMoney = 10;
                    break;
                case "2":
                    dcmlMoney = 100;
                    break;
                case "3":
                    dcmlMoney = 1000;
                    break;
                default:
                    dcmlMoney = 100;
                    break;
            }
            GParam.PluFreshAmt = dcmlMoney;
            tmpStr = SIString.TryStr(htParm["app_env_pos_plu_freshqty"]);
            decimal dcmlWght = 0;
            // Turns the quantity code into a weight step. For example, "3" gives 0.001 and "4"
            // gives 0.0001. "2" and any unknown code give 0.01.
            switch (tmpStr)
            {
                case "0":
                    dcmlWght = (decimal)1.00;
                    break;
                case "3":
                    dcmlWght = (decimal)0.001;
                    break;
                case "4":
                    dcmlWght = (decimal)0.0001;
                    break;
                default:
                    dcmlWght = (decimal)0.01;
                    break;
            }
            GParam.WeightDec = dcmlWght;
            GParam.PluFreshEan13Chk = GCommonBll.GetSysParm(AppInfo.BranchNo, "check_ean13", "0") == "1";

            EVMETOR.FOOD.Device.Balance.BalanceFatory.Balance = BalanceFatory.GetEnums(SIString.TryStr(htParm["device_scale_name"]));
            EVMETOR.FOOD.Device.Balance.BalanceFatory.PrinterPort = SIString.TryStr(htParm["device_scale_port"]);
            // Convert.ToByte and Convert.ToChar are applied to the stored values. A non-numeric
            // data-bit or stop-bit string throws FormatException, and a check value that is not
            // exactly one character throws as well.
            EVMETOR.FOOD.Device.Balance.BalanceFatory.ByteSize = Convert.ToByte(htParm["device_scale_databit"]);
            EVMETOR.FOOD.Device.Balance.BalanceFatory.BaudRate = SIString.TryInt(htParm["device_scale_bond"]);
            EVMETOR.FOOD.Device.Balance.BalanceFatory.StopBits = Convert.ToByte(htParm["device_scale_stopbit"]);
            EVMETOR.FOOD.Device.Balance.BalanceFatory.Cparity = Convert.ToChar(htParm["device_scale_check"]);
            // Enum.Parse accepts either a member name or a numeric string. A value matching
            // neither throws, which stops the Load sequence.
            GParam.DefaultScalesType = (PCScalesTypeEnum)Enum.Parse(typeof(PCScalesTypeEnum), SIString.TryStr(htParm["pos_pc_scalestype"]));
            GParam.IsDS982 = SIString.TryStr(htParm["pos_pc_isds982"]) == "1";

            GSale.StoreNo = AppInfo.BranchNo;
            GParam.IsShowItemFullName = GCommonBll.GetSysParm(AppInfo.BranchNo, "show_item_all", "1") == "1";
            GParam.ItemDisplayUnit = GCommonBll.GetSysParm(AppInfo.BranchNo, "pos_item_displayunit", "0") == "1";
            GParam.IsQtyMultiply = GCommonBll.GetSysParm(AppInfo.BranchNo, "pos_qty_to_kg", "0") == "1";
            // Only these three scale types open a device here, and every other type opens nothing.
            // ACS-S313 uses fixed arguments and not the configured port. The two custom types take
            // the number from the port name minus one, so "COM3" gives 2. They differ only in
            // their first argument.
            switch (GParam.DefaultScalesType)
            {
                case PCScalesTypeEnum.Scales_ACSS313:
                    ZKYT_ACS_S313.OpenADCom(2, 9600);
                    break;
                case PCScalesTypeEnum.Scales_CUSTOMIZE_LONGSUNG:
                    MsScale.OpenDeviceEx(2, SIString.TryInt(BalanceFatory.PrinterPort.ToUpper().Replace("COM", "")) - 1, BalanceFatory.BaudRate);
                    break;
                case PCScalesTypeEnum.Scales_CUSTOMIZE_XINSHIDAI:
                    MsScale.OpenDeviceEx(1, SIString.TryInt(BalanceFatory.PrinterPort.ToUpper().Replace("COM", "")) - 1, BalanceFatory.BaudRate);
                    break;
            }

            // This reads branch "000", not AppInfo.BranchNo, so a single setting controls
            // auto-import for every branch.
            IsAutoImportOffLineData = GCommonBll.GetSysParm("000", "pos_sheet_autoimport", "1") == "1";
        }

        #region 初始化
        protected virtual void InitMasterComponent()
        {

        }

        protected virtual void InitDetailComponent()
        {
            // The column list comes from SetDetailSheetColumns, which returns null unless a
            // subclass overrides it.
            dgvDetail.ListColumn = this.SetDetailSheetColumns();
            SetDataGridViewColumns(dgvDetail, this.Name);
            dgvDetail.FooterVisible = true;

            // Each handler is removed before it is added. Removing one that is not attached does
            // nothing, so a repeated InitSheet leaves exactly one subscription instead of stacking
            // duplicates.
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
            dgvDetail.CurrentCellDirtyStateChanged -= new EventHandler(dgvDetail_CurrentCellDirtyStateChanged);
            dgvDetail.CurrentCellDirtyStateChanged += new EventHandler(dgvDetail_CurrentCellDirtyStateChanged);
            dgvDetail.ColumnHeaderMouseClick -= new DataGridViewCellMouseEventHandler(dgvDetail_ColumnHeaderMouseClick);
            dgvDetail.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgvDetail_ColumnHeaderMouseClick);
        }

        /// <summary>
        /// The order matters. Components exist before the master and detail data are loaded, and
        /// the change and approve-after-save flags are cleared before that data arrives.
        /// </summary>
        protected virtual void InitSheet()
        {
            this.InitMasterComponent();
            this.InitDetailComponent();

            this._isChange = false;
            this._isApproveAftSave = false;

            this.InitSheetMaster();

            // The control model is reset between loading the master data and the detail data.
            ResetControlModel();

            this.InitSheetDetail();
        }

        protected virtual void InitSheetMaster()
        {

        }

        protected virtual void InitSheetDetail()
        {

        }
        #endregion

        protected virtual List<object> SetDetailSheetColumns()
        {
            return null;
        }

        protected virtual void dgvDetail_RowEnter(object sender, DataGridViewCellEventArgs e)
        {

        }

        public virtual void dgvDetail_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Saves the value from edit start in _backUpData. dgvDetail_CellEndEdit compares
            // against it to detect a real change of unit.
            if (dgvDetail.CurrentCell != null)
                _backUpData = dgvDetail.CurrentCell.Value;
            #region 绑定单位下拉框,2017/8
            // A unit cell gets its drop-down list just before editing, loaded from the units of
            // the item_no in the same row.
            if (dgvDetail.Columns[e.ColumnIndex].Name == "unit_no2")
            {
                (dgvDetail.CurrentCell as DataGridViewComboBoxCell).DataSource = new ItemBll().GetItemMuchUnit(SIString.TryStr(dgvDetail.Rows[e.RowIndex].Cells["item_no"].Value));
            }
            #endregion
        }

        public virtual void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            #region 单位变化时同步修改
            //子表 单位
            DataGridViewComboBoxCell combo = dgvDetail.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
            // Acts only on a combo cell in unit_no2 whose trimmed text differs from the backup.
            // Re-selecting the same unit, or editing any other column, leaves the row untouched.
            if (combo != null && dgvDetail.Columns[e.ColumnIndex].Name.ToString() == "unit_no2" && SIString.TryStr(this.dgvDetail.Rows[e.RowIndex].Cells[e.ColumnIndex].Value).Trim()
                != SIString.TryStr(_backUpData).Trim())
            {
                //主框架 商品基本属性 商品单位
                DataRowView drv = (dgvDetail.DataSource as DataTable).DefaultView[e.RowIndex];

                // Large quantity, real quantity and amount are all zeroed, so the quantity has to
                // be re-entered in the new unit.
                drv["large_qty"] = 0.0M;
                drv["real_qty"] = 0.0M;
                drv["sub_amt"] = 0.0M;
                //查找子UNIT
                DataTable dtUnit = new ItemBll().GetItemMuchUnit(drv["item_no"].ToString(), combo.Value.ToString());
                drv["unit_no2"] = combo.Value;
                drv["unit_spec"] = dtUnit.Rows[0]["unit_spec"];
                drv["item_unitcode"] = dtUnit.Rows[0]["item_unitcode"];
                #region 入库
                // The large_price column is what selects this branch. Without it, only the unit,
                // spec and unit code are updated.
                if ((dgvDetail.DataSource as DataTable).Columns.Contains("large_price"))//入库
                {
                    drv["num1"] = 1.0M;

                    t_wm_sheet_master m = GetMasterEntityData() as t_wm_sheet_master;
                    // Reads the price level of the sheet's supcust_no among records flagged 'C'. A
                    // missing record gives whatever TryStr returns, which then falls to the
                    // default column.
                    string level = SIString.TryStr(DBHelper.GetSingle(@"SELECT ralvibex_level FROM t_bd_supcust_info WHERE supcust_no = @supcust_no AND supcust_flag = 'C'", new SqlParameter[]{
                   new SqlParameter("@supcust_no",m.supcust_no)
                   }));
                    string price = string.Empty;
                    // Maps the customer's ralvibex_level to a price column: "2" is sale_price, F to M
                    // are base_price1 to base_price8, and any other value uses base_price.
                    switch (level)
                    {
                        case "2":
                            price = "B.sale_price";
                            break;
                        case "F":
                            price = "B.base_price1";
                            break;
                        case "G":
                            price = "B.base_price2";
                            break;
                        case "H":
                            price = "B.base_price3";
                            break;
                        case "I":
                            price = "B.base_price4";
                            break;
                        case "J":
                            price = "B.base_price5";
                            break;
                        case "K":
                            price = "B.base_price6";
                            break;
                        case "L":
                            price = "B.base_price7";
                            break;
                        case "M":
                            price = "B.base_price8";
                            break;
                        default:
                            price = "B.base_price";
                            break;
                    }
                    // The price column name comes only from the fixed switch above, while all
                    // values are passed as parameters. A unit_spec of 0 is treated as 1 to avoid
                    // dividing by zero. If the per-unit price comes out as 0,
                    // dbo.fn_get_base_price supplies it instead.
                    string sql = @"SELECT CASE WHEN " + price + " / (CASE WHEN B.unit_spec = 0 THEN 1 ELSE B.unit_spec END) = 0 THEN dbo.fn_get_base_price(A.item_no,@supcust_no,@branch_no) ELSE "
+ price + " / (CASE WHEN B.unit_spec = 0 THEN 1 ELSE B.unit_spec END) END AS valid_price";
                    sql = sql + @" FROM t_bd_item_info A LEFT JOIN t_bd_item_much_unit B ON A.item_no = B.item_no WHERE A.item_no = @item_no AND B.unit_no = @unit_no";

                    drv["valid_price"] = DBHelper.GetSingle(sql, new SqlParameter[]{
                    new SqlParameter("@item_no",drv["item_no"].ToString()),
                    new SqlParameter("@unit_no",drv["unit_no2"].ToString()),
                    new SqlParameter("@supcust_no",m.supcust_no),
                    new SqlParameter("@branch_no",GVar.BranchNo)
                });

                    // Scales the per-unit price back up to the chosen unit. For example, a
                    // valid_price of 2.5 with a unit_spec of 12 gives a large_price of 30.
                    drv["large_price"] = SIString.TryDec(drv["valid_price"]) * SIString.TryDec(drv["unit_spec"]);
                }
                #endregion
            }
            #endregion
        }

        protected virtual void dgvDetail_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        protected virtual void dgvDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgvDetail_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a dirty combo cell as soon as a value is picked, so the new unit reaches the
            // cell before focus leaves it.
            if (dgvDetail.CurrentCell == null)
            { return; }
            if (dgvDetail.IsCurrentCellDirty)
            {
                if (dgvDetail.CurrentCell as DataGridViewComboBoxCell != null)
                {
                    dgvDetail.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        /// <summary>
        /// 绑定下拉框数据源
        /// </summary>
        protected void BindUnitNo2Combox()
        {
            #region 绑定单位下拉框,2017/8
            // Queries the item's units once per row and gives each unit cell its own list.
            if (dgvDetail.Columns.Contains("unit_no2"))
            {
                foreach (DataGridViewRow dr in dgvDetail.Rows)
                {
                    DataGridViewComboBoxCell cell = dr.Cells["unit_no2"] as DataGridViewComboBoxCell;
                    if (cell != null)
                    {
                        cell.DataSource = new ItemBll().GetItemMuchUnit(SIString.TryStr(dr.Cells["item_no"].Value));
                    }
                }
            }
            #endregion
        }

        private void dgvDetail_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Rebinds every row's unit list after a header click, so each list again matches the
            // item in its row.
            BindUnitNo2Combox();
        }

        protected bool IsGetWeightAvailable()
        {
            // The checks run in order and stop at the first failure. An empty grid returns false
            // silently, while the other failures show a message.
            if (BalanceFatory.Balance == BalanceType.None)
            {
                MsgBox.Show("未设置PC秤或计价秤类型，无法使用取重功能！");
                return false;
            }

            if (dgvDetail.Rows.Count < 1)
            {
                return false;
            }

            if (dgvDetail.CurrentRow == null || dgvDetail.CurrentRow.Cells["item_no"].Value == null || dgvDetail.CurrentRow.Cells["item_no"].Value.ToString().Length < 1)
            {
                MsgBox.Show("请选择需要称重商品信息！");
                return false;
            }

            // Weighing is allowed only when the branch's measure flag for the current item is "1".
            if (new BDItemInfoBll().GetSingleMeasureByWsm(GVar.BranchNo, dgvDetail.CurrentRow.Cells["item_no"].Value.ToString()) != "1")
            {
                MsgBox.Show("当前选择商品非计重商品，不能取重！");
                return false;
            }

            return true;
        }

        protected virtual void btnWeight_Click(object sender, EventArgs e)
        {
            if (IsGetWeightAvailable())
            {
                decimal dcmlRealWeight = 0.000M;
                try
                {
                    // A reading of 0.5 becomes 1.0 when IsQtyMultiply is on. With a GlobalTare of
                    // 0.1, real_qty then becomes 0.9.
                    BalanceFatory.GetData(BalanceFatory.Balance, ref dcmlRealWeight);
                    if (GParam.IsQtyMultiply) { dcmlRealWeight = dcmlRealWeight * 2; }
                    dgvDetail.CurrentRow.Cells["real_qty"].Value = dcmlRealWeight - GParam.GlobalTare;
                    // Calls the end-edit handler by hand for real_qty, as if the user had typed
                    // the value. The base handler acts only on unit combo cells, so any
                    // recalculation depends on an override.
                    dgvDetail_CellEndEdit(dgvDetail, new DataGridViewCellEventArgs(dgvDetail.Columns["real_qty"].Index, dgvDetail.CurrentRow.Index));
                }
                catch
                {
                    MsgBox.Show("取重失败！");
                }
            }
        }
        #endregion
    }
}
