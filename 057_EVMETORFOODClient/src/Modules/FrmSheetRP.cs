/*
 * A customer settlement sheet form: it lists a customer's open vouchers and records how much of
 * each is received or discounted in one sheet. Picking a customer through ucCustom's button loads
 * that customer's open vouchers into the detail grid, unless the customer already has a sheet that
 * is not yet approved. Cell edits and checkbox clicks in the grid keep each row's selected flag
 * and the total in txtAmt in step with the per-row received amounts. On save, the base form is
 * expected to call MasterDataValiad, DetailDataValiad, GetMasterEntityData and
 * GetDetailEntityData. Only rows with a voucher number and a nonzero received or discount amount
 * become detail records.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.Template;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmSheetRP : FrmSheet
    {
        /// <summary>
        /// The constructor also assigns this object to _baseSheetBll, so the base form and this
        /// class work through the same business object. GetEntity and GetDataBySheetNo are called
        /// through the base field, and the customer checks are called through this one.
        /// </summary>
        FMRecpayMasterBll _fmSheetMasterBll = new FMRecpayMasterBll();
        BDPaymentInfoBll _payInfoBll = new BDPaymentInfoBll();
        BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();
        public FrmSheetRP()
            : base()
        {
            // The transaction code, an empty master model and the business object are set before
            // InitializeComponent runs. The layout override below runs after it, so its values
            // replace the designer's.
            _transNo = SheetTransNo.RP;
            _domainModel = new t_fm_recpay_master();
            _baseSheetBll = _fmSheetMasterBll;
            InitializeComponent();

            // Only the primary screen's bounds are checked, not the screen the form is shown on.
            System.Drawing.Rectangle rectangle = System.Windows.Forms.Screen.PrimaryScreen.Bounds;

            // The test uses OR, so either dimension being small is enough: a 1024x600 screen also
            // gets the compact layout. The block narrows txtMemo from 635 to 441 and uctlSheetNo
            // from 641 to 450 wide (CtlWidth 445). It pulls the right-hand column of operator and
            // date fields left from x 743 to about 581. It moves the amount label and box from x
            // 411/480 to 359/415. All other properties are set to the same values the designer
            // uses.
            if (rectangle.Width <= 800 || rectangle.Height <= 600)
            {
                this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.txtMemo.ByteCount = 60;
                this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                this.txtMemo.Location = new System.Drawing.Point(74, 109);
                this.txtMemo.MaxLength = 30;
                this.txtMemo.Name = "txtMemo";
                this.txtMemo.Size = new System.Drawing.Size(441, 21);
                this.txtMemo.TabIndex = 105;
                this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.lbmeno.AutoSize = true;
                this.lbmeno.BackColor = System.Drawing.Color.Transparent;
                this.lbmeno.Location = new System.Drawing.Point(12, 116);
                this.lbmeno.Name = "lbmeno";
                this.lbmeno.Size = new System.Drawing.Size(59, 12);
                this.lbmeno.TabIndex = 106;
                this.lbmeno.Text = "备    注:";
                this.lbmeno.UserProperty = "";
                this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.lbSheetNo.AutoSize = true;
                this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
                this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.lbSheetNo.Location = new System.Drawing.Point(19, 33);
                this.lbSheetNo.Name = "lbSheetNo";
                this.lbSheetNo.Size = new System.Drawing.Size(52, 12);
                this.lbSheetNo.TabIndex = 104;
                this.lbSheetNo.Text = "单  号:";
                this.lbSheetNo.UserProperty = "";
                this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvWorkDate.ByteCount = 20000;
                this.uctvWorkDate.CtlWidth = 120;
                this.uctvWorkDate.isReadOnly = true;
                this.uctvWorkDate.Location = new System.Drawing.Point(581, 106);
                this.uctvWorkDate.Name = "uctvWorkDate";
                this.uctvWorkDate.PasswordChar = '\0';
                this.uctvWorkDate.Size = new System.Drawing.Size(187, 21);
                this.uctvWorkDate.TabIndex = 102;
                this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvWorkDate.Title = "审核日期:";
                this.uctvWorkDate.txtEnabled = true;
                this.uctvWorkDate.Value = "";
                this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvConfirmMan.ByteCount = 20000;
                this.uctvConfirmMan.CtlWidth = 120;
                this.uctvConfirmMan.isReadOnly = true;
                this.uctvConfirmMan.Location = new System.Drawing.Point(582, 79);
                this.uctvConfirmMan.Name = "uctvConfirmMan";
                this.uctvConfirmMan.PasswordChar = '\0';
                this.uctvConfirmMan.Size = new System.Drawing.Size(186, 22);
                this.uctvConfirmMan.TabIndex = 101;
                this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvConfirmMan.Title = "审 核 人:";
                this.uctvConfirmMan.txtEnabled = true;
                this.uctvConfirmMan.Value = "";
                this.uctvOperDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvOperDate.ByteCount = 20000;
                this.uctvOperDate.CtlWidth = 120;
                this.uctvOperDate.isReadOnly = true;
                this.uctvOperDate.Location = new System.Drawing.Point(582, 53);
                this.uctvOperDate.Name = "uctvOperDate";
                this.uctvOperDate.PasswordChar = '\0';
                this.uctvOperDate.Size = new System.Drawing.Size(186, 22);
                this.uctvOperDate.TabIndex = 100;
                this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvOperDate.Title = "制单日期:";
                this.uctvOperDate.txtEnabled = true;
                this.uctvOperDate.Value = "";
                this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvOperId.ByteCount = 20000;
                this.uctvOperId.CtlWidth = 120;
                this.uctvOperId.isReadOnly = true;
                this.uctvOperId.Location = new System.Drawing.Point(583, 27);
                this.uctvOperId.Name = "uctvOperId";
                this.uctvOperId.PasswordChar = '\0';
                this.uctvOperId.Size = new System.Drawing.Size(188, 22);
                this.uctvOperId.TabIndex = 99;
                this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvOperId.Title = "制 单 人:";
                this.uctvOperId.txtEnabled = true;
                this.uctvOperId.Value = "";
                this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctlSheetNo.CtlWidth = 445;
                this.uctlSheetNo.isReadOnly = true;
                this.uctlSheetNo.Location = new System.Drawing.Point(68, 26);
                this.uctlSheetNo.Name = "uctlSheetNo";
                this.uctlSheetNo.Size = new System.Drawing.Size(450, 22);
                this.uctlSheetNo.TabIndex = 97;
                this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.uctlSheetNo.Value = "";
                this.ucCustom.Ctl1Width = 80;
                this.ucCustom.Ctl2Width = 120;
                this.ucCustom.isButtonEnable = true;
                this.ucCustom.isEnable = true;
                this.ucCustom.IsValidate = true;
                this.ucCustom.Location = new System.Drawing.Point(10, 54);
                this.ucCustom.Name = "ucCustom";
                this.ucCustom.ObjName = "";
                this.ucCustom.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.cmbRP;
                this.ucCustom.Size = new System.Drawing.Size(350, 23);
                this.ucCustom.TabIndex = 109;
                this.ucCustom.Title = "客    户:";
                this.ucCustom.Value = "";
                this.lblAmt.AutoSize = true;
                this.lblAmt.BackColor = System.Drawing.Color.Transparent;
                this.lblAmt.Location = new System.Drawing.Point(359, 86);
                this.lblAmt.Name = "lblAmt";
                this.lblAmt.Size = new System.Drawing.Size(59, 12);
                this.lblAmt.TabIndex = 110;
                this.lblAmt.Text = "金    额:";
                this.lblAmt.UserProperty = "";
                this.txtAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                this.txtAmt.Location = new System.Drawing.Point(415, 81);
                this.txtAmt.Name = "txtAmt";
                this.txtAmt.ReadOnly = true;
                this.txtAmt.Size = new System.Drawing.Size(100, 21);
                this.txtAmt.TabIndex = 111;
                this.txtAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
                this.ucPayWay.Ctl1Width = 80;
                this.ucPayWay.Ctl2Width = 120;
                this.ucPayWay.isButtonEnable = true;
                this.ucPayWay.isEnable = true;
                this.ucPayWay.IsValidate = false;
                this.ucPayWay.Location = new System.Drawing.Point(11, 81);
                this.ucPayWay.Name = "ucPayWay";
                this.ucPayWay.ObjName = "";
                this.ucPayWay.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.cmbPaywayType;
                this.ucPayWay.Size = new System.Drawing.Size(350, 22);
                this.ucPayWay.TabIndex = 112;
                this.ucPayWay.Title = "收款方式:";
                this.ucPayWay.Value = "";
            }
        }

        /// <summary>
        /// Opens an existing sheet. The default constructor runs first, then the number is stored.
        /// InitSheetMaster passes _sheetNo to GetEntity, and a number that matches no sheet makes
        /// the form treat it as a new sheet.
        /// </summary>
        public FrmSheetRP(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
            
        }
        #region 基类虚方法
        /// <summary>
        /// 初始化主窗体事件
        /// </summary>
        protected override void InitMasterComponent()
        {
            // Only the search button of ucCustom is hooked here, so choosing a customer by other
            // means inside that control does not load vouchers through this handler.
            ucCustom.ButtonClick += new UControls.UCSearchCodeName.ControlClick(ucCustom_ButtonClick);
        }
        /// <summary>
        /// Runs when the customer search button is clicked. With a blank or whitespace-only
        /// customer it does nothing. With an existing unapproved sheet for that customer it shows
        /// the sheet number and leaves the grid as it was. Otherwise it loads the customer's open
        /// vouchers for the current stock number.
        /// </summary>
        void ucCustom_ButtonClick(object sender, EventArgs e)
        {
            //校验客户是否存在已保存的单据
            string unApproveSheetNo = "";
            if (string.IsNullOrEmpty(ucCustom.Value.Trim()))
            {
                return;
            }

            // The untrimmed customer value is passed here, while GetSupCustSheet below gets the
            // trimmed value. The out parameter carries the blocking sheet number into the message.
            if (_fmSheetMasterBll.ExistsNotApproveSheet(ucCustom.Value, out unApproveSheetNo))
            {
                MsgBox.Show(string.Format("客户[" + ucCustom.Value + "]存在单号为[" + unApproveSheetNo + "]的未审核单据，请先审核此单据！"));
                return;
            }
            if (!string.IsNullOrEmpty(ucCustom.Value))
            {
                DataTable dt = _fmSheetMasterBll.GetSupCustSheet(ucCustom.Value.Trim(), GVar.StockNo);
                // An empty table still gets bound after the notice, so the grid is cleared rather
                // than left holding the previous customer's rows. A null result shows no notice
                // and is bound as is.
                if (dt != null && dt.Rows.Count <= 0)
                {
                    MsgBox.Show("您和此单位没有帐款信息，或您们的往来帐款已经平衡！");
                }
                this.dgvDetail.DtSource = dt;
                this.dgvDetail.DataBind();
            }
        }
        /// <summary>
        /// Defines the detail grid columns in display order. The column keys chr_selected,
        /// voucher_no, not_amt, sheet_amt and other_amt are read by name in the edit, click,
        /// validation and save code and in the Sum(sheet_amt) expression. Renaming one here breaks
        /// those lookups. The final flag is false only for voucher_no, sheet_amt and other_amt.
        /// </summary>
        protected override List<object> SetDetailSheetColumns()
        {
            return new List<object>(){
                new DataColumnParm("chr_selected","选择",50, ColumnControl.CheckBox, null, true),
                new DataColumnParm("voucher_no", "单号",  150, AlignmentMethod.Left, false, GlobalFormatType.HideFormat, PriceGrantType.Grant, true, false),
                new DataColumnParm("should_amt", "应收金额", 150, AlignmentMethod.Right, true, GlobalFormatType.NumberFormat2value, PriceGrantType.Grant, true, true),
                new DataColumnParm("already_amt", "已收金额", 150, AlignmentMethod.Right, true, GlobalFormatType.NumberFormat2value, PriceGrantType.Grant, true, true),
                new DataColumnParm("not_amt",     "未收金额", 150, AlignmentMethod.Right, true, GlobalFormatType.NumberFormat2value, PriceGrantType.Grant, true, true),
                new DataColumnParm("sheet_amt",   "实收金额", 100, AlignmentMethod.Right, true, GlobalFormatType.NumberFormat2value, PriceGrantType.Grant, true, false),
                new DataColumnParm("ralvibex_date",   "约定付款日期",  150, AlignmentMethod.Right, false,GlobalFormatType.DateShortFormat,PriceGrantType.Grant, true,true),
                new DataColumnParm("other_amt",   "优惠金额", 150, AlignmentMethod.Right, true, GlobalFormatType.HideFormat, PriceGrantType.Grant, true, false),
                new DataColumnParm("already_other_amt",   "已优惠金额", 150, AlignmentMethod.Right, true, GlobalFormatType.NumberFormat2value, PriceGrantType.Grant, true, true)
            };
        }
        /// <summary>
        /// 初始化单条数据
        /// </summary>
        protected override void InitSheetMaster()
        {
            // Loads the stored sheet for _sheetNo. A null result means a new sheet. Otherwise
            // approve_flag "1" selects the approved state, and any other value, including empty,
            // selects the saved state.
            t_fm_recpay_master l_masterData = _baseSheetBll.GetEntity(_sheetNo) as t_fm_recpay_master;
            if (l_masterData == null)
            {
                _sheetState = SheetState.New;
            }
            else
            {
                _sheetNo = l_masterData.sheet_no;
                _sheetState = l_masterData.approve_flag == "1" ? SheetState.Approve : SheetState.Save;
                // For an existing sheet the loaded entity becomes _domainModel, so
                // GetMasterEntityData later updates this same object instead of creating one.
                _domainModel = l_masterData;
            }

            switch (_sheetState)
            {
                // For a new sheet a fresh entity is filled only to display defaults. _domainModel
                // keeps the empty model from the constructor, and GetMasterEntityData builds
                // another new entity on save. The pay way default set here is one of the five
                // codes MasterDataValiad accepts.
                case SheetState.New:
                    l_masterData = new t_fm_recpay_master();
                    l_masterData.trans_no = _transNo.ToString();
                    l_masterData.oper_date = DateTime.Now;
                    l_masterData.oper_id = GOper.OperId;
                    l_masterData.sheet_no = string.Empty;
                    l_masterData.confirm_man = "";
                    l_masterData.work_date = null;
                    l_masterData.branch_no = GVar.BranchNo;
                    l_masterData.pay_way = "RMB";
                    break;
                case SheetState.Save:
                    // Saved sheets stay editable cell by cell. Approved sheets disable the whole
                    // master panel and make the grid read-only with full-row selection.
                    this.dgvDetail.ReadOnly = false;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Approve:
                    pnlMasterInfo.Enabled = false;
                    this.dgvDetail.ReadOnly = true;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }

            // Runs after the state-specific grid settings on every load, so the detail toolbar
            // items hidden by the override stay hidden whatever state was chosen.
            SetSheetControlsState();

            // These three fields are turned from null into empty strings before use. Later,
            // sheet_no.Trim() is called to load the detail, and that call would fail on null.
            if (string.IsNullOrEmpty(l_masterData.sheet_no))
                l_masterData.sheet_no = string.Empty;
            if (string.IsNullOrEmpty(l_masterData.branch_no))
                l_masterData.branch_no = string.Empty;
            if (string.IsNullOrEmpty(l_masterData.supcust_no))
                l_masterData.supcust_no = string.Empty;

            uctlSheetNo.Value = l_masterData.sheet_no;
            // Customer and pay way are set through RealValue, while the validation and save code
            // read them back through Value.
            ucCustom.RealValue = l_masterData.supcust_no;
            ucPayWay.RealValue = l_masterData.pay_way;
            // The header total is formatted to two decimals, matching the format used whenever the
            // grid recalculates it.
            txtAmt.Text = l_masterData.sheet_amt.ToString("0.00");
            txtMemo.Text = l_masterData.memo;
            uctvOperId.Value = l_masterData.oper_id.Trim();
            uctvOperDate.Value = l_masterData.oper_date.ToString();
            uctvConfirmMan.Value = SIString.TryStr(l_masterData.confirm_man).Trim();
            // For a new sheet work_date is null, and the audit date box shows whatever that null
            // value formats to.
            uctvWorkDate.Value = l_masterData.work_date.ToString();

            //加载明细表
            dgvDetail.DtSource = _baseSheetBll.GetDataBySheetNo(l_masterData.sheet_no.Trim());
            dgvDetail.DataBind();

            if (_sheetState == SheetState.New)
                AddNewRow();
        }
        /// <summary>
        /// Runs after a grid cell edit is committed. Header-row events (row index below 0) are
        /// ignored.
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            DataGridViewColumn l_col = this.dgvDetail.Columns[e.ColumnIndex];
            // The row is taken from the DataTable's DefaultView by the grid's row index, so the
            // grid rows and the view rows must stay in the same order.
            DataRowView l_row = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            _Msg = string.Empty;
            //返回False，那要将以前的值“还原回去”
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }

            switch (l_col.Name)
            {
                // The received amount must have the same sign as the open amount, and zero is
                // always allowed. With not_amt -50, entering 20 is rejected. With not_amt 100,
                // entering -10 is rejected. Both values go through SIString.TryDec with 0 as the
                // fallback.
                case "sheet_amt":
                    decimal l_currAmt = SIString.TryDec(l_row["sheet_amt"], 0);// 实收金额
                    decimal l_notAmt = SIString.TryDec(l_row["not_amt"], 0);   // 未收金额
                    if (l_notAmt < 0)
                    {
                        if (l_currAmt > 0)
                        {
                            MsgBox.Show("本张单据总额应该向客户付款，请输入负数金额。");
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;//还原修改后的金额
                            return;
                        }
                    }
                    else
                    {
                        if (l_currAmt < 0)
                        {
                            MsgBox.Show("本张单据总额应该向客户收款，请输入正数金额。");
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;//还原修改后的金额
                            return;
                        }
                    }
                    //若是全收金额则将该笔单据的状态精灵设为已选定
                    if (Math.Abs(l_currAmt) == Math.Abs(l_notAmt))
                    {
                        l_row["chr_selected"] = "1";
                    }
                    else
                    {
                        l_row["chr_selected"] = "0";
                    }
                    break;
            }
            // Edits to any column that pass validation mark the sheet changed, refresh the footer
            // totals and recompute txtAmt as the sum of sheet_amt over all rows of the table.
            this._isChange = true;
            this.dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            dgvDetail.Refresh();
            this.txtAmt.Text = SIString.TryDec(this.dgvDetail.DtSource.Compute("Sum(sheet_amt)", string.Empty)).ToString("0.00");
        }

        /// <summary>
        /// Toggles the selection checkbox. Approved sheets and header clicks are ignored. Clearing
        /// the tick sets both sheet_amt and other_amt to 0. Setting it copies not_amt into
        /// sheet_amt only when sheet_amt is 0, so a partial amount already typed is kept. For
        /// example, with not_amt 100, a sheet_amt of 0 becomes 100, while 40 stays 40.
        /// </summary>
        protected override void dgvDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (_sheetState == SheetState.Approve)
                return;
            if (e.RowIndex < 0)
                return;
            //在点击选择列的时候将单据金额自动转换成未还金额
            if (this.dgvDetail.Columns[e.ColumnIndex].Name == "chr_selected")
            {
                // Unlike CellEndEdit, this path does not run MasterDataValiad or the sign check.
                // Amounts filled here come straight from not_amt.
                if (SIString.TryStr(dgvDetail[e.ColumnIndex, e.RowIndex].Value) == "1")
                {
                    dgvDetail[e.ColumnIndex, e.RowIndex].Value = "0";
                    dgvDetail["sheet_amt", e.RowIndex].Value = 0;
                    dgvDetail["other_amt", e.RowIndex].Value = 0;
                }
                else
                {
                    dgvDetail[e.ColumnIndex, e.RowIndex].Value = "1";
                    if (SIString.TryDec(dgvDetail["sheet_amt", e.RowIndex].Value) == 0)
                    {
                        dgvDetail["sheet_amt", e.RowIndex].Value = SIString.TryDec(dgvDetail["not_amt", e.RowIndex].Value);
                    }
                }
            }
            // EndEdit commits the pending cell values to the bound table before the Compute call,
            // so the recalculated total includes the click just made. It runs after a click on any
            // column, not only the checkbox.
            this.dgvDetail.EndEdit();
            this.txtAmt.Text = SIString.TryDec(this.dgvDetail.DtSource.Compute("Sum(sheet_amt)", string.Empty)).ToString("0.00");
        }
        /// <summary>
        /// 校验基本信息
        /// </summary>
        /// <returns></returns>
        protected override bool MasterDataValiad()
        {
            // Checks run in order and stop at the first failure: customer, then a non-empty pay
            // way, then a pay way among the five accepted codes. Each failure shows its own
            // message.
            if (string.IsNullOrEmpty(ucCustom.Value))
            {
                MsgBox.Show("请选择客户！");
                return false;
            }
            if (string.IsNullOrEmpty(ucPayWay.Value))
            {
                MsgBox.Show("请选择收款方式！");
                return false;
            }
            if (ucPayWay.Value != "PTB" && ucPayWay.Value != "PTT" && ucPayWay.Value != "PTZ" && ucPayWay.Value != "RMB" && ucPayWay.Value != "RPA")
            {
                MsgBox.Show("请选择收款方式列表中的一种收款方式！");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Scans every table row and stops at the first one that breaks the rule, so only one
        /// message is shown however many rows are wrong, and the message does not name the row.
        /// </summary>
        protected override bool DetailDataValiad()
        {
            decimal l_NotAmt = 0;//未收金额
            decimal l_sheet_amt = 0;//实收金额
            decimal l_other_amt = 0;//优惠金额
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                // Rows whose voucher_no converts to an empty string are skipped.
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["voucher_no"].ToString()))
                {
                    if (SIString.TryStr(dgvDetail.DtSource.Rows[i]["chr_selected"]).Equals("1") || SIString.TryDec(dgvDetail.DtSource.Rows[i]["sheet_amt"], 0) != 0 || SIString.TryDec(dgvDetail.DtSource.Rows[i]["other_amt"], 0) != 0)
                    {
                        l_NotAmt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["not_amt"], 0);
                        l_sheet_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sheet_amt"], 0);
                        l_other_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["other_amt"], 0);
                        // The check runs on rows with a voucher number that are ticked or carry a
                        // nonzero amount, and uses absolute values, so it covers refunds too. For
                        // example, not_amt -100, sheet_amt -80 and other_amt 30 fails because
                        // 80 + 30 > 100. Unticked rows with no amounts are not checked.
                        if (Math.Abs(l_NotAmt) < Math.Abs(l_sheet_amt) + Math.Abs(l_other_amt))
                        {
                            MsgBox.Show("实收金额 + 优惠金额 不能大于 未收金额！");
                            return false;
                        }
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// Builds the master record to save from the form. EndEdit commits any cell still being
        /// edited. AcceptChanges then marks every table row as unchanged, so the detail is read
        /// from the current values rather than from row change states.
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            this.dgvDetail.EndEdit();
            this.dgvDetail.DtSource.AcceptChanges();

            t_fm_recpay_master l_data;
            // A new sheet gets a fresh entity. An existing one reuses the loaded _domainModel, so
            // fields not set below, such as sheet_no and approve_flag, keep their stored values.
            if (_sheetState == SheetState.New)
                l_data = new t_fm_recpay_master();
            else
                l_data = (t_fm_recpay_master)_domainModel;

            l_data.trans_no = _transNo.ToString();
            l_data.ralvibex_type = "3";
            l_data.supcust_no = ucCustom.Value;
            l_data.pay_way = SIString.TryStr(ucPayWay.Value);
            // The header total is parsed back from txtAmt, which CellEndEdit and CellContentClick
            // keep equal to the sum of sheet_amt.
            l_data.sheet_amt = SIString.TryDec(txtAmt.Text);
            l_data.is_bysheet = "0";
            l_data.flag_post = "0";
            l_data.branch_no = GVar.BranchNo;
            l_data.memo = txtMemo.Text.Trim();
            // Only an empty approval flag is defaulted, so saving an already approved entity keeps
            // its flag.
            if (string.IsNullOrEmpty(l_data.approve_flag))
                l_data.approve_flag = "0";
            // Operator and date are replaced with the current operator and the current time on
            // every save, not only when the sheet is first created.
            l_data.oper_id = GOper.OperId;
            l_data.oper_date = DateTime.Now;
            return l_data;
        }
        /// <summary>
        /// Turns grid rows into detail records. A row is kept only if it has a voucher number and a
        /// nonzero sheet_amt or other_amt. A ticked row whose amounts are both 0 passes
        /// DetailDataValiad but produces no record here.
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_fm_recpay_master l_data = (t_fm_recpay_master)masterEntity;
            List<IEntity> l_result = new List<IEntity>();
            for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(this.dgvDetail.DtSource.Rows[i]["voucher_no"].ToString()))
                {
                    if (SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["sheet_amt"], 0) != 0 || SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["other_amt"], 0) != 0)
                    {
                        // Each record takes its sheet number from the master entity passed in and
                        // its coin_no from the pay way code. sheet_amt and sheet_amt_native get
                        // the same value, and discount is fixed at 1.
                        t_fm_recpay_detail _detial = new t_fm_recpay_detail()
                        {
                            sheet_no = l_data.sheet_no,
                            voucher_no = this.dgvDetail.DtSource.Rows[i]["voucher_no"].ToString(),
                            discount = 1,
                            coin_no = SIString.TryStr(ucPayWay.Value),
                            sheet_amt = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["sheet_amt"].ToString()),
                            sheet_amt_native = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["sheet_amt"].ToString()),
                            other_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["other_amt"]),
                            chr_selected = SIString.TryStr(this.dgvDetail.DtSource.Rows[i]["chr_selected"])
                        };
                        l_result.Add(_detial);
                    }
                }
            }
            return l_result;
        }
        #endregion

        #region 打印
        /// <summary>
        /// Collects the header values into named parameters and hands them with the grid column
        /// list to PrintSheet2.
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            _printInitData.PrintSheetType = PrintSheetTypeEnum.FrmSheetRP;
            _printInitData.PrintReportName = "客户结算单";
            _printInitData.DgvCols = dgvDetail.ListColumn;
            _printInitData.ParamterValues = new Dictionary<string, object>();
            _printInitData.ParamterValues.Add("sheet_no", uctlSheetNo.Value);
            _printInitData.ParamterValues.Add("custom_name", ucCustom.ObjName);
            _printInitData.ParamterValues.Add("pay_name", ucPayWay.ObjName);
            _printInitData.ParamterValues.Add("sheet_amt", txtAmt.Text);
            _printInitData.ParamterValues.Add("print_title", _printInitData.PrintReportName);
            _printInitData.ParamterValues.Add("oper_date", uctvOperDate.Value);
            _printInitData.ParamterValues.Add("work_date", uctvWorkDate.Value);
            _printInitData.ParamterValues.Add("memo", this.txtMemo.Text);
            // Only the saved state prints the first label. Every other state, new included, prints
            // the second.
            _printInitData.ParamterValues.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");
            // oper_id is the operator currently logged in. operatorName and confirm_man below are
            // looked up from the operator and approver shown on the sheet.
            _printInitData.ParamterValues.Add("oper_id", string.Format("{0} {1}", GOper.OperId, GOper.OperName));

            OperatorBll l_bll = new OperatorBll();
            t_sys_operator l_operator = new t_sys_operator();
            // When GetOperatorInfo returns null, the raw id from the text view is printed instead
            // of "id name". The same variable is reused for the approver lookup.
            l_operator = l_bll.GetOperatorInfo(uctvOperId.Value);
            _printInitData.ParamterValues.Add("operatorName", l_operator == null ? uctvOperId.Value : string.Format("{0} {1}", l_operator.oper_id, l_operator.oper_name));
            l_operator = l_bll.GetOperatorInfo(uctvConfirmMan.Value);
            _printInitData.ParamterValues.Add("confirm_man", l_operator == null ? uctvConfirmMan.Value : string.Format("{0} {1}", l_operator.oper_id, l_operator.oper_name));



            PrintSheet2.PrintSheet(_printInitData);
        }
        #endregion

        /// <summary>
        /// The base state logic runs first, and the listed toolbar items are hidden afterwards, so
        /// any visibility the base sets for them is overridden. Items are found by key, and
        /// ToolStripItemCollection's string indexer returns null for an unknown key, so renaming
        /// one of these items makes this method throw.
        /// </summary>
        protected override void SetSheetControlsState()
        {
            base.SetSheetControlsState();

            this.tlMain.Items["tliPosPrint"].Visible = false;
            this.tlDetailList.Items["detail_add"].Visible = false;
            this.tlDetailList.Items["detail_del"].Visible = false;
            this.tlDetailList.Items["detail_additem"].Visible = false;
            this.tlDetailList.Items["detail_separator1"].Visible = false;
            this.tlDetailList.Items["detail_separator2"].Visible = false;
            this.tlDetailList.Items["detail_scan"].Visible = false;
            this.tlDetailList.Items["detail_copy"].Visible = false;
            this.tlDetailList.Items["detail_getin"].Visible = false;
            this.tlDetailList.Items["detail_getout"].Visible = false;
        }
    }
}
