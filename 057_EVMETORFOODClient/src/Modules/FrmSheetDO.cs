/*
 * Runs a WinForms document for direct transfer-out sheets between branches, built on the FrmSheet
 * base through overrides. InitMasterComponent wires the search controls. InitSheetMaster loads the
 * sheet named by _sheetNo, or starts a new one, and fills the master fields and the grid. Grid
 * edits go through dgvDetail_CellEndEdit, which resolves item codes and scale barcodes, rejects
 * duplicates and discontinued items, and keeps real_qty, large_qty and sub_amt consistent. Before
 * saving, MasterDataValiad and DetailDataValiad may rewrite the grid by dropping zero-quantity
 * rows and expanding bundles into their components; GetMasterEntityData and GetDetailEntityData
 * then build the entities. The state shared across all of this is the grid's DtSource, the
 * _htSysVar parameters and base fields such as _sheetState, _backUpData and _isChange.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Device;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmSheetDO : FrmSheet
    {
        /// <summary>
        /// The constructor also stores this instance in _baseSheetBll, so base-class loading and
        /// this form's order lookups use the same object.
        /// </summary>
        private IMSheetMasterBll _iMSheetMasterBll = new IMSheetMasterBll();
        /// <summary>
        /// Used only on the purchase-receipt (rdbPI) path, to load the source sheet and fetch its
        /// lines.
        /// </summary>
        private PMSheetMasterBll _pmSheetMasterBll = new PMSheetMasterBll();
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        /// <summary>
        /// Supplies the choices for the unit_no2 combobox column.
        /// </summary>
        private BDBaseCodeBll _baseInfoBll = new BDBaseCodeBll();
        /// <summary>
        /// System parameters keyed by name. The constructor seeds defaults before GetSysParm runs,
        /// so every key read later in this form exists.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();
        /// <summary>
        /// Parses scale barcodes typed into the item_no column.
        /// </summary>
        private BarcodeBll _barcodeBll = new BarcodeBll();
        /// <summary>
        /// When stock_check is "1", DetailDataValiad asks before saving a line whose quantity
        /// exceeds stock. _stockCtrl is tested first and turns the same case into a hard refusal.
        /// </summary>
        private bool _stockCheck;
        private bool _stockCtrl;

        public FrmSheetDO()
        {
            // These three base fields are set before anything else, so later code stamps the sheet
            // with the DO transaction type and uses the in/out sheet BLL.
            _transNo = SheetTransNo.DO;
            _domainModel = new t_im_sheet_master();
            _baseSheetBll = _iMSheetMasterBll;

            // The defaults are added before GCommonBll.GetSysParm("000", _htSysVar) is called, so
            // branch_order_disp_item_subno, sh_def_pay_date, replace_qty and dm_import_once always
            // have an entry when read. sh_def_pay_date is seeded as an int and the rest as
            // strings.
            _htSysVar.Add("dm_import_once", "0");
            _htSysVar.Add("di_ctrl", "0");
            _htSysVar.Add("stop_qty", "0");
            _htSysVar.Add("stop_vailprice", "0");
            _htSysVar.Add("delivery_order", "0");
            _htSysVar.Add("sh_def_pay_date", (int)10);
            _htSysVar.Add("replace_qty", "0");
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            GCommonBll.GetSysParm("000", _htSysVar);

            // Each flag is read as a string and counts as on only when it is exactly "1". Any
            // other value, including the "0" default, leaves it off.
            _stockCheck = GCommonBll.GetSysParm("000", "stock_check", "0") == "1";
            _stockCtrl = GCommonBll.GetSysParm("000", "stock_base_ctrl", "0") == "1";
            InitializeComponent();
            // The replacement layout applies when the primary screen is 800 pixels wide or less,
            // or 600 high or less. An 800x600 screen qualifies and a 1024x768 screen does not. The
            // right-hand column moves from x=742 to x=577, and the search fields shrink; for
            // example ucDBranchNO goes from 350 to 264 pixels wide.
            Rectangle desktopRect = Screen.PrimaryScreen.Bounds;
            if (desktopRect.Width <= 800 || desktopRect.Height <= 600)
            {
                uctvWorkDate.Anchor = AnchorStyles.Left;
                uctvWorkDate.ByteCount = 20000;
                uctvWorkDate.CtlWidth = 120;
                uctvWorkDate.isReadOnly = true;
                uctvWorkDate.Location = new System.Drawing.Point(577, 124);
                uctvWorkDate.Name = "uctvWorkDate";
                uctvWorkDate.PasswordChar = '\0';
                uctvWorkDate.Size = new System.Drawing.Size(186, 22);
                uctvWorkDate.TabIndex = 75;
                uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                uctvWorkDate.Title = "审核日期:";
                uctvWorkDate.txtEnabled = true;
                uctvWorkDate.Value = "";
                // 
                // uctvConfirmMan
                // 
                uctvConfirmMan.Anchor = AnchorStyles.Left;
                uctvConfirmMan.ByteCount = 20000;
                uctvConfirmMan.CtlWidth = 120;
                uctvConfirmMan.isReadOnly = true;
                uctvConfirmMan.Location = new System.Drawing.Point(577, 97);
                uctvConfirmMan.Name = "uctvConfirmMan";
                uctvConfirmMan.PasswordChar = '\0';
                uctvConfirmMan.Size = new System.Drawing.Size(188, 22);
                uctvConfirmMan.TabIndex = 74;
                uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                uctvConfirmMan.Title = "审 核 人:";
                uctvConfirmMan.txtEnabled = true;
                uctvConfirmMan.Value = "";
                // 
                // ucDBranchNO
                // 
                ucDBranchNO.Ctl1Width = 60;
                ucDBranchNO.Ctl2Width = 100;
                ucDBranchNO.isButtonEnable = true;
                ucDBranchNO.isEnable = true;
                ucDBranchNO.IsValidate = true;
                ucDBranchNO.Location = new System.Drawing.Point(10, 58);
                ucDBranchNO.Name = "ucDBranchNO";
                ucDBranchNO.ObjName = "";
                ucDBranchNO.SearchFlag = SearchCodeFlag.Branch;
                ucDBranchNO.Size = new System.Drawing.Size(264, 23);
                ucDBranchNO.TabIndex = 65;
                ucDBranchNO.Title = "调入分店:";
                ucDBranchNO.Value = "";
                // 
                // uctvOperDate
                // 
                uctvOperDate.Anchor = AnchorStyles.Left;
                uctvOperDate.ByteCount = 20000;
                uctvOperDate.CtlWidth = 120;
                uctvOperDate.isReadOnly = true;
                uctvOperDate.Location = new System.Drawing.Point(577, 71);
                uctvOperDate.Name = "uctvOperDate";
                uctvOperDate.PasswordChar = '\0';
                uctvOperDate.Size = new System.Drawing.Size(187, 21);
                uctvOperDate.TabIndex = 73;
                uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                uctvOperDate.Title = "制单日期:";
                uctvOperDate.txtEnabled = true;
                uctvOperDate.Value = "";
                // 
                // uctvOperId
                // 
                uctvOperId.Anchor = AnchorStyles.Left;
                uctvOperId.ByteCount = 20000;
                uctvOperId.CtlWidth = 120;
                uctvOperId.isReadOnly = true;
                uctvOperId.Location = new System.Drawing.Point(577, 45);
                uctvOperId.Name = "uctvOperId";
                uctvOperId.PasswordChar = '\0';
                uctvOperId.Size = new System.Drawing.Size(186, 22);
                uctvOperId.TabIndex = 72;
                uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                uctvOperId.Title = "制 单 人:";
                uctvOperId.txtEnabled = true;
                uctvOperId.Value = "";
                // 
                // uctlSheetNo
                // 
                uctlSheetNo.Anchor = AnchorStyles.Left;
                uctlSheetNo.CtlWidth = 468;
                uctlSheetNo.isReadOnly = true;
                uctlSheetNo.Location = new System.Drawing.Point(67, 29);
                uctlSheetNo.Name = "uctlSheetNo";
                uctlSheetNo.Size = new System.Drawing.Size(475, 22);
                uctlSheetNo.TabIndex = 64;
                uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                uctlSheetNo.Value = "";
                // 
                // ucBranchNO
                // 
                ucBranchNO.Ctl1Width = 60;
                ucBranchNO.Ctl2Width = 100;
                ucBranchNO.isButtonEnable = false;
                ucBranchNO.isEnable = false;
                ucBranchNO.IsValidate = false;
                ucBranchNO.Location = new System.Drawing.Point(278, 60);
                ucBranchNO.Name = "ucBranchNO";
                ucBranchNO.ObjName = "";
                ucBranchNO.SearchFlag = SearchCodeFlag.ViewSheet;
                ucBranchNO.Size = new System.Drawing.Size(265, 23);
                ucBranchNO.TabIndex = 76;
                ucBranchNO.Title = "调出分店:";
                ucBranchNO.Value = "";
                // 
                // lbSheetNo
                // 
                lbSheetNo.Anchor = AnchorStyles.Left;
                lbSheetNo.AutoSize = true;
                lbSheetNo.BackColor = System.Drawing.Color.Transparent;
                lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                lbSheetNo.Location = new System.Drawing.Point(18, 36);
                lbSheetNo.Name = "lbSheetNo";
                lbSheetNo.Size = new System.Drawing.Size(52, 12);
                lbSheetNo.TabIndex = 77;
                lbSheetNo.Text = "单  号:";
                lbSheetNo.UserProperty = "";
                // 
                // ucConsigner
                // 
                ucConsigner.Ctl1Width = 60;
                ucConsigner.Ctl2Width = 100;
                ucConsigner.isButtonEnable = true;
                ucConsigner.isEnable = true;
                ucConsigner.IsValidate = true;
                ucConsigner.Location = new System.Drawing.Point(10, 88);
                ucConsigner.Name = "ucConsigner";
                ucConsigner.ObjName = "";
                ucConsigner.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Seller;
                ucConsigner.Size = new System.Drawing.Size(265, 23);
                ucConsigner.TabIndex = 78;
                ucConsigner.Title = "业 务 员:";
                ucConsigner.Value = "";
                // 
                // txtMemo
                // 
                txtMemo.Anchor = AnchorStyles.Left;
                txtMemo.ByteCount = 60;
                txtMemo.ImeMode = System.Windows.Forms.ImeMode.Off;
                txtMemo.Location = new System.Drawing.Point(73, 148);
                txtMemo.MaxLength = 30;
                txtMemo.Name = "txtMemo";
                txtMemo.Size = new System.Drawing.Size(468, 21);
                txtMemo.TabIndex = 80;
                // 
                // lbmeno
                // 
                lbmeno.Anchor = AnchorStyles.Left;
                lbmeno.AutoSize = true;
                lbmeno.BackColor = System.Drawing.Color.Transparent;
                lbmeno.Location = new System.Drawing.Point(11, 154);
                lbmeno.Name = "lbmeno";
                lbmeno.Size = new System.Drawing.Size(59, 12);
                lbmeno.TabIndex = 81;
                lbmeno.Text = "备    注:";
                lbmeno.UserProperty = "";
                // 
                // ucVoucherNo
                // 
                ucVoucherNo.BackValue = null;
                ucVoucherNo.CtlWidth = 100;
                ucVoucherNo.isButtonEnable = true;
                ucVoucherNo.isEnable = true;
                ucVoucherNo.Location = new System.Drawing.Point(7, 118);
                ucVoucherNo.MuteChoose = false;
                ucVoucherNo.Name = "ucVoucherNo";
                ucVoucherNo.SearchFlag = SearchCodeFlag.APorders;
                ucVoucherNo.Size = new System.Drawing.Size(197, 23);
                ucVoucherNo.TabIndex = 82;
                ucVoucherNo.Title = "原始单号:";
                ucVoucherNo.TitleIsVisble = true;
                ucVoucherNo.Value = "";
                // 
                // rdbAP
                // 
                rdbAP.AutoSize = true;
                rdbAP.Checked = true;
                // In the narrow layout the AP, PI and DY radios sit in one row at y=124, next to
                // the voucher field. The designer layout uses two rows instead.
                rdbAP.Location = new System.Drawing.Point(273, 124);
                rdbAP.Name = "rdbAP";
                rdbAP.Size = new System.Drawing.Size(107, 16);
                rdbAP.TabIndex = 83;
                rdbAP.TabStop = true;
                rdbAP.Text = "店间直调申请单";
                rdbAP.UseVisualStyleBackColor = true;
                rdbAP.CheckedChanged += new EventHandler(rdb_CheckedChanged);
                // 
                // rdbPI
                // 
                rdbPI.AutoSize = true;
                rdbPI.Location = new System.Drawing.Point(378, 124);
                rdbPI.Name = "rdbPI";
                rdbPI.Size = new System.Drawing.Size(83, 16);
                rdbPI.TabIndex = 84;
                rdbPI.Text = "采购收货单";
                rdbPI.UseVisualStyleBackColor = true;
                rdbPI.CheckedChanged += new EventHandler(rdb_CheckedChanged);
                // 
                // rdbDY
                // 
                rdbDY.AutoSize = true;
                rdbDY.Location = new System.Drawing.Point(460, 124);
                rdbDY.Name = "rdbDY";
                rdbDY.Size = new System.Drawing.Size(83, 16);
                rdbDY.TabIndex = 85;
                rdbDY.Text = "调货申请单";
                rdbDY.UseVisualStyleBackColor = true;
                rdbDY.CheckedChanged += new EventHandler(rdb_CheckedChanged);
                // 
            }
            _SkipAutoTransItemWhenImport = false;
        }

        /// <summary>
        /// Chains to the default constructor and then sets _sheetNo, which InitSheetMaster looks
        /// up. If no master is found for that number, the form opens a new sheet.
        /// </summary>
        public FrmSheetDO(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }

        protected override void InitMasterComponent()
        {
            // Each handler is removed before it is added, so calling this more than once still
            // leaves a single subscription and the handler fires once per event.
            ucVoucherNo.SelectRetBack -= new UCSearchCode.ControlClick(ucOrder_ButtonClick);
            ucVoucherNo.SelectRetBack += new UCSearchCode.ControlClick(ucOrder_ButtonClick);
            ucVoucherNo.BeforeClick -= new UCSearchCode.BeforeClickHandler(ucVoucherNo_BeforeClick);
            ucVoucherNo.BeforeClick += new UCSearchCode.BeforeClickHandler(ucVoucherNo_BeforeClick);
            // Gives the voucher search the inbound-branch control. ucVoucherNo_BeforeClick
            // requires this same field for PI and DY searches.
            ucVoucherNo.SearchCodeName = ucDBranchNO;
            ucDBranchNO.ButtonClick -= new UCSearchCodeName.ControlClick(ucDBranchNO_ButtonClick);
            ucDBranchNO.ButtonClick += new UCSearchCodeName.ControlClick(ucDBranchNO_ButtonClick);
        }
        /// <summary>
        /// 调入分店点击回选事件
        /// </summary>
        private void ucDBranchNO_ButtonClick(object sender, EventArgs e)
        {
            // The rule applies only when DO_approve_in_hq is "1". An empty pick and the two codes
            // listed below are accepted. Any other inbound branch is cleared, and the user is told
            // that transfers between stores must come from an inter-store direct transfer request
            // sheet.
            bool dO_approve_in_hq = GCommonBll.GetSysParm("000", "DO_approve_in_hq", "0") == "1";
            if (dO_approve_in_hq && (!string.IsNullOrEmpty(ucDBranchNO.Value) && !ucDBranchNO.Value.Equals("000") && 
                !ucDBranchNO.Value.Equals("000001")))
            {
                ucDBranchNO.RealValue = string.Empty;
                MsgBox.Show("店间调货必须通过店间直调申请单调出");
            }
        }

        private bool ucVoucherNo_BeforeClick()
        {
            // PI and DY searches are refused while no inbound branch is chosen. The voucher is
            // cleared, focus moves to ucDBranchNO and false is returned. AP and MD searches pass
            // with an empty branch, because ucOrder_ButtonClick copies the branch from the order
            // it finds.
            if(rdbPI.Checked && ucDBranchNO.Value==string.Empty)
            {
                MsgBox.Show("请先选择调入分店!");
                ucVoucherNo.Value = "";
                ucDBranchNO.Focus();
                return false;
            }
            if (rdbDY.Checked && ucDBranchNO.Value == string.Empty)
            {
                MsgBox.Show("请先选择调入分店!");
                ucVoucherNo.Value = "";
                ucDBranchNO.Focus();
                return false;
            }
            return true;
        }

        private void ucOrder_ButtonClick(object sender, EventArgs e)
        {
            // AP and MD vouchers are both loaded as in/out sheets. The found order supplies the
            // inbound branch and the consigner, and its lines come from SheetByOrder using the
            // order's own branches plus the login branch. A voucher number that matches nothing
            // leaves the master fields and the grid unchanged.
            if (rdbAP.Checked || rdbMD.Checked)
            {
                var order = _iMSheetMasterBll.GetEntity(ucVoucherNo.Value as string) as t_im_sheet_master;
                if (order != null)
                {
                    ucDBranchNO.RealValue = order.d_branch_no;
                    ucConsigner.RealValue = order.order_man;

                    if (!string.IsNullOrEmpty(order.sheet_no))
                    {
                        dgvDetail.DtSource = _iMSheetMasterBll.SheetByOrder(order.sheet_no.Trim(), order.d_branch_no, order.branch_no, GVar.BranchNo);
                        dgvDetail.DataBind();
                    }
                }
            }
            else if (rdbPI.Checked)
            {
                // Repeats the BeforeClick guard, so purchase-receipt lines are never fetched
                // without an inbound branch. This early return also skips the BindUnitNo2Combox
                // call at the end.
                if (ucDBranchNO.Value == string.Empty)
                {
                    MsgBox.Show("请先选择调入分店!");
                    ucVoucherNo.Value = "";
                    ucDBranchNO.Focus();
                    return;
                }
                var order = _pmSheetMasterBll.GetEntity(ucVoucherNo.Value as string) as t_pm_sheet_master;
                if (order != null && !string.IsNullOrEmpty(order.sheet_no))
                {
                    // Unlike the AP/MD path, the branches come from the form's current fields
                    // rather than from the found sheet. The inbound branch the user chose
                    // therefore decides the line lookup.
                    string dbranchNo = ucDBranchNO.Value, branchNo = ucBranchNO.Value;
                    dgvDetail.DtSource = _pmSheetMasterBll.GetPMDetailsBySheet(order.sheet_no.Trim(), dbranchNo,
                        branchNo, GVar.BranchNo.Trim());
                    dgvDetail.DataBind();
                }
            }
                 else if (rdbDY.Checked)
                 {
                // For a DY request, the order's branch_no (not its d_branch_no) becomes the
                // inbound branch. The line fetch still passes the order's own d_branch_no and
                // branch_no in the same order as the AP path.
                var order = _iMSheetMasterBll.GetEntity(ucVoucherNo.Value as string) as t_im_sheet_master;
                if (order != null)
                {
                    ucDBranchNO.RealValue = order.branch_no;
                    ucConsigner.RealValue = order.order_man;

                    if (!string.IsNullOrEmpty(order.sheet_no))
                    {
                        dgvDetail.DtSource = _iMSheetMasterBll.SheetByOrder(order.sheet_no.Trim(), order.d_branch_no, order.branch_no, GVar.BranchNo);
                        dgvDetail.DataBind();
                    }
                }
            }
            // Runs even when no voucher matched, so the unit_no2 combo is rebuilt against whatever
            // the grid now holds.
            BindUnitNo2Combox();
        }

        private void rdb_CheckedChanged(object sender, EventArgs e)
        {
            // Maps the checked radio to the voucher search flag: AP gives APorders, PI gives PI
            // and DY gives AP. rdbMD has no handler of its own. Checking it unchecks the radio
            // that was on, and that radio's handler then finds AP, PI and DY all off and falls
            // through to MD.
            if (rdbAP.Checked)
                ucVoucherNo.SearchFlag = SearchCodeFlag.APorders;
            else if (rdbPI.Checked)
                ucVoucherNo.SearchFlag = SearchCodeFlag.PI;
                else if (rdbDY.Checked)
                ucVoucherNo.SearchFlag = SearchCodeFlag.AP;
            else
                ucVoucherNo.SearchFlag = SearchCodeFlag.MD;
        }

        /// <summary>
        /// The column names here are the keys used by the switch in dgvDetail_CellEndEdit, by the
        /// expression-editor lists and by every row["..."] access in this form. Renaming one column
        /// means renaming all of those uses.
        /// </summary>
        protected override List<object> SetDetailSheetColumns()
        {
            List<object> result = new List<object>();
            result.Add(new DataColumnParm("item_no", "货号", 80));
            DataColumnParm item_subno_DataColumn = new DataColumnParm("item_subno", "自编码", 150, AlignmentMethod.LEFT, false,
                GlobalFormatType.None, PriceGrantType.Normal, false, false, false);
            // item_subno is built hidden and becomes visible only when
            // branch_order_disp_item_subno converts to the integer 1. Any other value keeps it
            // hidden.
            if (SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1)
                item_subno_DataColumn.IsVisiable = true;
            result.Add(item_subno_DataColumn);
            result.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.LEFT, true, true));
            result.Add(new DataColumnParm("unit_no", "单位", 40, true));
            result.Add(new DataColumnParm("purchase_spec", "进货规格", 70, true));
            result.Add(new DataColumnParm("item_size", "商品规格", 70, AlignmentMethod.LEFT));
            // The auxiliary-unit column is a combobox whose choices are fetched from
            // _baseInfoBll.GetDataForMuchUnit when the columns are built.
            result.Add(new DataColumnParm("unit_no2", "辅助单位", 70, ColumnControl.Combobox,
                _baseInfoBll.GetDataForMuchUnit()));
            result.Add(new DataColumnParm("large_qty", "单位数量", 70, AlignmentMethod.RIGHT, true, GlobalFormatType.Qty, PriceGrantType.Normal, true, false, true));
            result.Add(new DataColumnParm("real_qty", "数量", 60, AlignmentMethod.RIGHT, true, GlobalFormatType.Qty, PriceGrantType.Normal, true, false, true));
            result.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.RIGHT, false,
                GlobalFormatType.Price, PriceGrantType.AllowPriceGrant));
            result.Add(new DataColumnParm("sub_amt", "金额", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.Money, PriceGrantType.AllowPriceGrant, true, true, true));
            result.Add(new DataColumnParm("orgi_price", "配送价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Money, PriceGrantType.DeliveryPrice, true, true, false));
            result.Add(new DataColumnParm("product_date", "生产日期", 100, AlignmentMethod.LEFT, false, GlobalFormatType.Date, PriceGrantType.Normal, true, false, false));
            result.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.LEFT, false, GlobalFormatType.None, PriceGrantType.Normal, true, false, false));
            result.Add(new DataColumnParm("item_stock", "管理库存", 100, false, false));
            result.Add(new DataColumnParm("item_unitcode", "单位条码", 80, AlignmentMethod.LEFT, true));
            return result;
        }

        protected override void InitSheetMaster()
        {
            // A null or unknown _sheetNo finds no master and gives a new sheet. Otherwise
            // approve_flag "1" means audited (Verify) and any other value means saved (Save). The
            // loaded master becomes _domainModel, which GetMasterEntityData later updates in
            // place.
            t_im_sheet_master master = _iMSheetMasterBll.GetEntity(_sheetNo) as t_im_sheet_master;
            if (master == null) _sheetState = SheetState.New;
            else
            {
                _sheetNo = master.sheet_no;
                _sheetState = master.approve_flag == "1" ? SheetState.Verify : SheetState.Save;
                _domainModel = master;
            }
            switch (_sheetState)
            {
                // A new sheet gets a blank master stamped with the current operator, the current
                // time, and the login branch as the outbound branch. This master is not stored in
                // _domainModel, because GetMasterEntityData creates a fresh entity for new sheets.
                case SheetState.New:
                    master = new t_im_sheet_master();
                    master.trans_no = _transNo.ToString();
                    master.oper_date = DateTime.Now;
                    master.oper_id = GOper.OperId;
                    master.sheet_no = string.Empty;
                    master.confirm_man = "";
                    master.work_date = null;
                    master.branch_no = GVar.BranchNo;
                    master.branch_name = GVar.BranchName;
                    ucVoucherNo.isEnable = true;
                    ucVoucherNo.isButtonEnable = true;
                    rdbAP.Enabled = true;
                    rdbPI.Enabled = true;
                    break;
                // A saved sheet keeps the grid editable but locks the voucher field and the AP/PI
                // radios, so the source document of a saved sheet cannot be switched through them.
                case SheetState.Save:
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    ucVoucherNo.isEnable = false;
                    ucVoucherNo.isButtonEnable = false;
                    rdbAP.Enabled = false;
                    rdbPI.Enabled = false;
                    break;
                // An audited sheet disables the whole master panel and makes the grid read-only
                // with full-row selection.
                case SheetState.Verify:
                    pnlMasterInfo.Enabled = false;
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            SetSheetControlsState();
            // Null keys are replaced with empty strings. sheet_no in particular must not stay
            // null, because it is trimmed for the detail lookup below.
            if (string.IsNullOrEmpty(master.sheet_no))
                master.sheet_no = string.Empty;
            if (string.IsNullOrEmpty(master.branch_no))
                master.branch_no = string.Empty;
            if (string.IsNullOrEmpty(master.supcust_no))
                master.supcust_no = string.Empty;
            // A missing pay date defaults to today plus sh_def_pay_date days. With the seeded
            // default of 10, a sheet opened on the 1st gets the 11th.
            if (master.pay_date == null)
            {
                int sh_def_pay_date = SIString.TryInt(_htSysVar["sh_def_pay_date"]);
                master.pay_date = DateTime.Today.AddDays(sh_def_pay_date);
            }

            uctlSheetNo.Value = master.sheet_no;
            ucDBranchNO.Value = master.d_branch_no;
            ucDBranchNO.ObjName = master.d_branch_name;
            ucBranchNO.Value = master.branch_no;
            ucBranchNO.ObjName = master.branch_name;
            ucConsigner.RealValue = master.order_man;
            ucVoucherNo.Value = master.voucher_no;
            // The voucher's first two letters choose the radio: "AP", "PI" and "MD" select their
            // own radio, and any other prefix selects rdbDY. A voucher whose trimmed length is 2
            // or less, including an empty one, selects rdbPI. Checking a radio moves the search
            // flag through rdb_CheckedChanged.
            if(ucVoucherNo.Value.Trim().Length>2)
            {
                string headStr = ucVoucherNo.Value.Substring(0, 2);
                switch (headStr)
                {
                    case "AP":
                        rdbAP.Checked =true;
                        break;
                    case "PI":
                        rdbPI.Checked = true;
                        break;
                    case "MD":
                        rdbMD.Checked = true;
                        break;
                    default:
                        rdbDY.Checked = true;
                        break;
                }
            }
            else
            {
                rdbPI.Checked = true;
            }
            
            txtMemo.Text = master.memo;
            uctvOperId.Value = master.oper_id;
            uctvOperDate.Value = master.oper_date.ToString();
            uctvConfirmMan.Value = master.confirm_man;
            // Shows an empty audit date on a new sheet, because work_date is set to null there.
            uctvWorkDate.Value = master.work_date.ToString();
            // Detail lines are loaded by the trimmed sheet number. For a new sheet that number is
            // the empty string.
            dgvDetail.DtSource = _baseSheetBll.GetDataBySheetNo(master.sheet_no.Trim());
            dgvDetail.DataBind();
            BindUnitNo2Combox();

            if (_sheetState == SheetState.New)
                AddNewRow();
        }

        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Events for the header row (RowIndex -1) are ignored.
            if (e.RowIndex < 0) return;
            DataGridViewColumn colum = dgvDetail.Columns[e.ColumnIndex];
            DataRowView row = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            _Msg = string.Empty;
            // Every cell edit first re-checks the master fields. If a branch is missing, the two
            // branches are equal, or the voucher was already imported, the edited cell is reset to
            // _backUpData and nothing else runs. The replays on real_qty below go through this
            // check again.
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }

            switch (colum.Name)
            {
                // Changes to the auxiliary unit are left to the base-class handler.
                case "unit_no2":
                    base.dgvDetail_CellEndEdit(sender, e);
                    break;
                case "item_no":
                case "item_subno":
                    string itemNo = string.Empty;
                    bool isfresh = false;
                    string unitCode = string.Empty;
                    decimal poundage = 0.00M;
                    decimal cutnum = 0;

                    // An item_subno entry is checked against other rows and then resolved to its
                    // item_no. A duplicate restores the old value. An unknown code shows a message
                    // and returns. An empty entry leaves itemNo empty, so the row is cleared
                    // further down.
                    if (colum.Name == "item_subno")
                    {
                        string itemSubNo = SIString.TryStr(row[colum.Name]);
                        if (!string.IsNullOrEmpty(itemSubNo))
                        {
                            if (!FindSameItemSubNo(itemSubNo, e.RowIndex, ref _Msg))
                            {
                                row[colum.Name] = SIString.TryStr(_backUpData);
                                if (!string.IsNullOrEmpty(_Msg))
                                {
                                    MsgBox.Show(_Msg);
                                }
                                return;
                            }
                            DataTable dtItem = _itemInfoBll.GetItemNoByItemSubNo(itemSubNo);
                            if (dtItem == null || dtItem.Rows.Count == 0)
                            {
                                string msg = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", itemSubNo);
                                MessageBox.Show(msg);
                                return;
                            }
                            itemNo = SIString.TryStr(dtItem.Rows[0]["item_no"]);
                        }
                    }
                    else
                    {
                        // A typed item_no may be a scale barcode. ParseBarcode reports whether it
                        // is one and fills unitCode and poundage by reference, using the PLU
                        // settings in GParam. unitCode then replaces itemNo, and poundage becomes
                        // the quantity. If parsing throws, the edit stops with a message.
                        itemNo = SIString.TryStr(row[colum.Name]);
                        t_rm_saleflow sale = null;
                        //拆分秤条码
                        try
                        {
                            isfresh = _barcodeBll.ParseBarcode(itemNo, GParam.PluFreshNo, GParam.PluFreshEan13Chk, GParam.IsPluBarWght, GParam.WeightLen,
                            GParam.PluFreshAmt, ref unitCode, ref poundage, ref cutnum);
                        }
                        catch (Exception ex)
                        {
                            MsgBox.Show("生鲜条码异常，详细信息：\r\n" + ex.Message);
                            return;
                        }
                        // A barcode whose unit code resolves to no item is treated as a plain
                        // code: isfresh is reset and the full text is looked up as typed.
                        if (isfresh)
                        {
                            sale = new ItemBll().GetItemInfo(GSale.StoreNo, unitCode, poundage, GParam.IsShowItemFullName, GParam.ItemDisplayUnit);
                            if (sale == null)
                            {
                                isfresh = false;
                            }
                            else
                            {
                                // Only weight-encoded barcodes are accepted. With IsPluBarWght
                                // off, the cell reverts and the edit stops.
                                if (!GParam.IsPluBarWght)
                                {
                                    MsgBox.Show("暂不支持金额码解码！");
                                    row[colum.Name] = _backUpData.ToString();
                                    return;
                                }

                                if (GParam.IsPluBarWght || itemNo.Length == 18)
                                {
                                    // The raw value is scaled by measure type. measure_flag 1
                                    // multiplies by GParam.WeightDec, and doubles the result when
                                    // IsQtyMultiply is on; measure_flag 2 multiplies by
                                    // GParam.NumberDec. For example, a raw 1250 with a WeightDec
                                    // of 0.001 gives 1.25, or 2.5 when doubled.
                                    if (sale.measure_flag == 1)
                                    {
                                        poundage = poundage * GParam.WeightDec;
                                        if (GParam.IsQtyMultiply)
                                            poundage = poundage * 2;
                                    }
                                    else if (sale.measure_flag == 2)
                                    {
                                        poundage = poundage * GParam.NumberDec;
                                    }
                                }
                                itemNo = unitCode;
                            }
                        }
                    }

                    // A null backup counts as empty. Re-entering the same code leaves the row as
                    // it is, but a scale barcode is always processed again so that its new weight
                    // is applied.
                    if (_backUpData == null) _backUpData = string.Empty;
                    if (itemNo.Trim() == _backUpData.ToString().Trim() && !isfresh) return;
                    // Clearing the code blanks every item field and zeroes the prices. The edit is
                    // then replayed on real_qty, which takes poundage (0 for a typed entry). The
                    // replay recomputes sub_amt as 0 and sets large_qty to 0, because unit_spec is
                    // now 0.
                    if (itemNo == string.Empty)
                    {
                        row["item_no"] = string.Empty;
                        row["item_subno"] = string.Empty;
                        row["item_name"] = string.Empty;
                        row["unit_no"] = string.Empty;
                        row["unit_no2"] = string.Empty;
                        row["unit_spec"] = 0.0000M;
                        row["purchase_spec"] = 0.0000M;
                        row["item_size"] = string.Empty;
                        row["large_qty"] = 0.0000M;
                        row["valid_price"] = 0.0000M;
                        row["sub_amt"] = 0.0000M;
                        row["orgi_price"] = 0.0000M;
                        row["memo"] = string.Empty;
                        row["item_stock"] = "0";
                        row["combine_sta"] = string.Empty;
                        row["item_unitcode"] = string.Empty;
                        row["real_qty"] = poundage;
                        dgvDetail_CellEndEdit(sender, new DataGridViewCellEventArgs(dgvDetail.Columns.IndexOf(dgvDetail.Columns["real_qty"]), e.RowIndex));
                        row.EndEdit();
                        return;
                    }

                    // For typed item codes, GPubClass.CheckInput may rewrite itemNo through its
                    // out parameter. If it rejects the code, the cell is cleared and the edit
                    // stops.
                    if (colum.Name == "item_no" && !GPubClass.CheckInput(itemNo.Trim(), _transNo.ToString(), out itemNo))
                    {
                        row["item_no"] = string.Empty;
                        return;
                    }

                    DataTable dtGet = null;
                    // A non-empty result from GetAutoItemNo is treated as the corresponding master
                    // item, as the messages below show. That master code is what gets looked up
                    // and duplicate-checked.
                    string od_itemno = GCommonBll.GetAutoItemNo(itemNo);
                    if (!string.IsNullOrEmpty(od_itemno))
                    {
                        dtGet = _itemInfoBll.GetSingleInfoByDcm(ucDBranchNO.Value, ucBranchNO.Value,
                          GVar.BranchNo, od_itemno, GPubClass.GetItemWhereModel());
                    }
                    else
                    {
                        dtGet = _itemInfoBll.GetSingleInfoByDcm(ucDBranchNO.Value, ucBranchNO.Value,
                            GVar.BranchNo, itemNo, GPubClass.GetItemWhereModel());
                    }
                    if (dtGet != null && dtGet.Rows.Count > 0)
                    {
                        DataRow rd = dtGet.Rows[0];

                        // Only items with sale_flag "0" or "1" may be entered. Any other value is
                        // refused with a message naming either the code itself or its master item.
                        if (SIString.TryStr(rd["sale_flag"]) != "0" && SIString.TryStr(rd["sale_flag"]) != "1")
                        {
                            if (string.IsNullOrEmpty(od_itemno))
                            {
                                MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", itemNo));
                            }
                            else
                            {
                                MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", itemNo, od_itemno));
                            }
                            return;
                        }
                        // A positive FindSameItem result is shown to the user as the row that
                        // already holds the item, and the edited cell reverts. Duplicates are
                        // checked against the master code when there is one.
                        int index = 0;
                        string msg = string.Empty;
                        if (string.IsNullOrEmpty(od_itemno))
                        {
                            index = FindSameItem(rd["item_no"].ToString(), e.RowIndex);
                            if (index > 0)
                            {
                                msg = string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入",
                                    rd["item_no"].ToString().Trim(), index);
                            }
                        }
                        else
                        {
                            index = FindSameItem(od_itemno, e.RowIndex);
                            if (index > 0)
                            {
                                msg = string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", itemNo, od_itemno, index);
                            }
                        }
                        if (index > 0)
                        {
                            row[colum.Name] = _backUpData.ToString();
                            MsgBox.Show(msg);
                            return;
                        }
                        // The looked-up row supplies every item field, and orgi_price comes from
                        // scheme_price. large_qty and sub_amt start at 0. real_qty takes poundage,
                        // which is the barcode weight, or 0 for a typed code.
                        row["item_no"] = rd["item_no"];
                        row["item_subno"] = rd["item_subno"];
                        row["item_name"] = rd["item_name"];
                        row["unit_no"] = rd["unit_no"];
                        row["unit_no2"] = rd["unit_no2"];
                        row["unit_spec"] = rd["unit_spec"];
                        row["purchase_spec"] = rd["purchase_spec"];
                        row["item_size"] = rd["item_size"];
                        row["large_qty"] = 0.0000M;
                        row["valid_price"] = rd["valid_price"];
                        row["sub_amt"] = 0.000M;
                        row["orgi_price"] = rd["scheme_price"];
                        row["memo"] = string.Empty;
                        row["item_unitcode"] = rd["item_unitcode"];
                        row["item_stock"] = rd["item_stock"];
                        row["combine_sta"] = rd["combine_sta"];
                        row["real_qty"] = poundage;


                        //在有天平的情况下，如果是称重类商品数量为0,则自动弹出称重
                        if (BalanceFatory.Balance != BalanceType.NON)
                        {
                            // With a balance attached, a weighed item (GetSingleMeasureByWsm
                            // returns "1") that still has zero quantity opens weighing. When no
                            // balance is configured, the edit is replayed on real_qty instead,
                            // which fills sub_amt and large_qty from the new quantity and price.
                            if (SIString.TryDec(row["real_qty"]) == 0 &&
                                _itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo, row["item_no"].ToString().Trim()) == "1")
                            {
                                btnWeight_Click(null, null);
                            }
                        }
                        else
                        {
                            dgvDetail_CellEndEdit(sender, new DataGridViewCellEventArgs(dgvDetail.Columns.IndexOf(dgvDetail.Columns["real_qty"]), e.RowIndex));
                        }

                        row.EndEdit();
                        // Only an edit on the last grid row triggers tlDetailList_AddNewRow, so
                        // entry can continue row by row.
                        if (e.RowIndex == dgvDetail.RowCount - 1)
                        {
                            tlDetailList_AddNewRow(sender, null);
                        }
                    }
                    else
                    {
                        // An unknown code restores the previous value. The message differs
                        // depending on whether a master code was involved.
                        dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                        if (!string.IsNullOrEmpty(od_itemno))
                        {
                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在，或为淘汰商品!", itemNo, od_itemno));
                        }
                        else
                        {
                            MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品或为混售商品!", itemNo));
                        }
                    }
                    break;
                case "real_qty":
                    // With replace_qty "1", the quantity is compared with stock in GVar.StockNo,
                    // and if it is larger the user may cap it at that stock. Negative stock is
                    // shown and applied as 0: stock -3 and quantity 5 offers 0.
                    if (SIString.TryStr(_htSysVar["replace_qty"]) == "1")
                    {
                        decimal score = _itemInfoBll.GetItemStock(GVar.StockNo, SIString.TryStr(row["item_no"]));
                        if (SIString.TryDec(row["real_qty"]) > score)
                        {
                            if (score < 0) score = 0;
                            if (MsgBox.ShowYesNo(string.Format("商品出库时，要货数量大于系统库存数量[{0}]，提示是否替换要货数量为系统库存",
                                score)) == DialogResult.Yes)
                            {
                                row["real_qty"] = score;
                            }
                        }
                    }
                    // sub_amt is real_qty × valid_price and large_qty is real_qty ÷ unit_spec. For
                    // example, 24 at a price of 1.5 with unit_spec 12 gives sub_amt 36 and
                    // large_qty 2. A zero unit_spec sets large_qty to 0 instead of dividing.
                    row["sub_amt"] = SIString.TryDec(row["real_qty"]) * SIString.TryDec(row["valid_price"]);
                    if (SIString.TryDec(row["unit_spec"]) == 0)
                    {
                        row["large_qty"] = 0;
                        break;
                    }
                    row["large_qty"] = SIString.TryDec(row["real_qty"]) / SIString.TryDec(row["unit_spec"]);
                    break;
                case "large_qty":
                    // Editing the package count drives the base quantity: 3 packages with
                    // unit_spec 12 give real_qty 36. The stock cap is skipped for combine_sta "6".
                    // When the cap is applied, it also rewrites large_qty from the capped
                    // quantity, guarding against a zero unit_spec.
                    row["real_qty"] = SIString.TryDec(row["large_qty"]) * SIString.TryDec(row["unit_spec"]);
                    if (SIString.TryStr(_htSysVar["replace_qty"]) == "1"  && SIString.TryStr(row["combine_sta"]) !="6")
                    {
                        decimal score = _itemInfoBll.GetItemStock(GVar.StockNo, SIString.TryStr(row["item_no"]));
                        if (SIString.TryDec(row["real_qty"]) > score)
                        {
                            if (score < 0) score = 0;
                            if (MsgBox.ShowYesNo(string.Format("商品出库时，要货数量大于系统库存数量[{0}]，提示是否替换要货数量为系统库存",
                                score)) == DialogResult.Yes)
                            {
                                row["real_qty"] = score;
                                if (SIString.TryDec(row["unit_spec"]) != 0)
                                {
                                    row["large_qty"] = score / SIString.TryDec(row["unit_spec"]);
                                }
                                else
                                {
                                    row["large_qty"] = 0;
                                }
                            }
                        }
                    }
                    row["sub_amt"] = SIString.TryDec(row["real_qty"]) * SIString.TryDec(row["valid_price"]);
                    break;
                case "valid_price":
                    // A price edit recomputes only the line amount and leaves both quantities as
                    // they are.
                    row["sub_amt"] = SIString.TryDec(row["real_qty"]) * SIString.TryDec(row["valid_price"]);
                    break;
                default:
                    break;
            }

            // These steps run only when the switch ends with break. The early returns above, for
            // reverted or rejected edits, neither mark the sheet changed nor refresh the footer
            // totals.
            BindUnitNo2Combox();
            _isChange = true;
            dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            dgvDetail.Refresh();
        }

        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // An empty selection changes nothing.
            if (e.DataGridViewRows.Count <= 0) return;
            // A trailing row with an empty item_no is dropped first, so the picked items follow
            // the real lines. Its index is taken from the grid's row count, which assumes grid
            // rows and DtSource rows line up one to one.
            if (dgvDetail.Rows.Count > 0 &&
             dgvDetail.DtSource.Rows[dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
            {
                dgvDetail.DtSource.Rows.RemoveAt(dgvDetail.Rows.Count - 1);
            }
            AcceptChanges();
            string item_no = string.Empty;
            // The selected rows are walked from last to first, so they are appended to DtSource in
            // the reverse of the selection list's order.
            for (int index = e.DataGridViewRows.Count - 1; index >= 0; index--)
            {
                item_no = SIString.TryStr(e.DataGridViewRows[index].Cells["item_no"].Value);
                string item_name = e.DataGridViewRows[index].Cells["item_name"].Value.ToString();
                string unit_no = e.DataGridViewRows[index].Cells["unit_no"].Value.ToString();
                string unit_no2 = e.DataGridViewRows[index].Cells["unit_no2"].Value.ToString();
                string unit_spec = e.DataGridViewRows[index].Cells["unit_spec"].Value.ToString();
                string purchase_spec = e.DataGridViewRows[index].Cells["purchase_spec"].Value.ToString();
                string item_size = e.DataGridViewRows[index].Cells["item_size"].Value.ToString();
                string item_subno = e.DataGridViewRows[index].Cells["item_subno"].Value.ToString();
                decimal valid_price = SIString.TryDec(e.DataGridViewRows[index].Cells["valid_price"].Value);
                decimal orgi_price = SIString.TryDec(e.DataGridViewRows[index].Cells["scheme_price"].Value);
                string item_unitcode = e.DataGridViewRows[index].Cells["item_unitcode"].Value.ToString();
                string sale_flag = e.DataGridViewRows[index].Cells["sale_flag"].Value.ToString();
                string item_stock = e.DataGridViewRows[index].Cells["item_stock"].Value.ToString();
                string combine_sta = SIString.TryStr(e.DataGridViewRows[index].Cells["combine_sta"].Value);

                #region 商品主副编码切换处理
                string outitemNo = string.Empty;
                // GetAutoItemNo also returns a status through outitemNo. A status of "2" is
                // refused with a message that the master item is discontinued and may not be used.
                string od_itemno = GCommonBll.GetAutoItemNo(item_no, out outitemNo);
                if (!string.IsNullOrEmpty(od_itemno))
                {
                    // A pick whose master item is already on the sheet is skipped.
                    // FindSameItem(..., -1) is used only to report which row holds it.
                    if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", od_itemno)).Length > 0)
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入",
                            item_no, od_itemno, FindSameItem(od_itemno, -1)));
                        continue;
                    }
                    else if (outitemNo.Trim() == "2")
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", item_no, od_itemno));
                        continue;
                    }
                    DataTable dt = _itemInfoBll.GetSingleInfoByDcm(ucDBranchNO.Value, ucBranchNO.Value,
                        GVar.BranchNo, od_itemno, GPubClass.GetItemWhereModel());
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow rd = dt.Rows[0];
                        od_itemno = SIString.TryStr(rd["item_no"]);
                        item_name = SIString.TryStr(rd["item_name"]);
                        unit_no = SIString.TryStr(rd["unit_no"]);
                        unit_no2 = string.Empty;
                        // Along with the fixed factor, unit_no2 and item_unitcode are blanked, so
                        // no unit data of the picked secondary code is carried into the line.
                        unit_spec = "1";//主商品单位系数以1为准
                        purchase_spec = SIString.TryStr(rd["purchase_spec"]);
                        item_size = SIString.TryStr(rd["item_size"]);
                        item_subno = SIString.TryStr(rd["item_subno"]);
                        valid_price = SIString.TryDec(rd["valid_price"]);
                        orgi_price = SIString.TryDec(rd["scheme_price"]);
                        sale_flag = SIString.TryStr(rd["sale_flag"]);
                        item_stock = SIString.TryStr(rd["item_stock"]);
                        combine_sta = SIString.TryStr(rd["combine_sta"]);
                        item_unitcode = string.Empty;
                    }
                    else
                    {
                        // If the master cannot be found, the pick falls back to the code as
                        // selected, and the plain duplicate check below applies to it.
                        od_itemno = string.Empty;
                    }
                }
                if (string.IsNullOrEmpty(od_itemno) && dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", item_no)).Length > 0)
                {
                    MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入", item_no, FindSameItem(item_no, -1)));
                    continue;
                }
                #endregion

                // The same sale_flag rule as manual entry applies: only "0" and "1" may be added.
                if (sale_flag != "0" && sale_flag != "1")
                {
                    if (string.IsNullOrEmpty(od_itemno))
                    {
                        MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", item_no));
                    }
                    else
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", item_no, od_itemno));
                    }
                    continue;
                }
                if (!string.IsNullOrEmpty(od_itemno))
                {
                    item_no = od_itemno;
                }
                // New lines start with zero quantity and zero amount. The quantity is filled in
                // afterwards by editing or by weighing.
                DataRow row = dgvDetail.DtSource.NewRow();
                row["item_no"] = item_no;
                row["item_subno"] = item_subno;
                row["item_name"] = item_name;
                row["unit_no"] = unit_no;
                row["unit_no2"] = unit_no2;
                row["unit_spec"] = unit_spec;
                row["purchase_spec"] = purchase_spec;
                row["item_size"] = item_size;
                row["real_qty"] = 0;
                row["large_qty"] = 0;
                row["valid_price"] = valid_price;
                row["sub_amt"] = 0;
                row["orgi_price"] = orgi_price;
                row["item_stock"] = item_stock;
                row["combine_sta"] = combine_sta;
                row["item_unitcode"] = item_unitcode;
                _isChange = true;
                dgvDetail.DtSource.Rows.Add(row);
            }
            AcceptChanges();
            // Weighing is offered only when exactly one item was picked. The cursor moves to the
            // last row, and if a balance is attached and that row's item is weighed,
            // btnWeight_Click runs.
            if (e.DataGridViewRows.Count == 1 && dgvDetail.Rows.Count > 0)
            {
                dgvDetail.CurrentCell = dgvDetail["item_no", dgvDetail.Rows.Count - 1];
                //在有天平的情况下，如果是称重类商品数量为0,则自动弹出称重
                if (BalanceFatory.Balance != BalanceType.NON)
                {
                    if (_itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo, dgvDetail.CurrentRow.Cells["item_no"].Value.ToString()) == "1")
                    {
                        btnWeight_Click(null, null);
                    }
                }
            }
        }

        protected override bool MasterDataValiad()
        {
            // CheckData runs on the consigner and inbound-branch controls before their Value is
            // read by the checks below.
            ucConsigner.CheckData();
            ucDBranchNO.CheckData();
            if (string.IsNullOrEmpty(ucDBranchNO.Value))
            {
                MsgBox.Show("请选择调入分店！");
                return false;
            }
            if (string.IsNullOrEmpty(ucBranchNO.Value))
            {
                MsgBox.Show("请选择调出分店！");
                return false;
            }
            // The outbound and inbound branches must differ. The comparison is exact and
            // case-sensitive.
            if (ucBranchNO.Value.Equals(ucDBranchNO.Value))
            {
                MsgBox.Show("调出分店与调入分店不能相同！");
                return false;
            }
            // With dm_import_once "1", a non-empty voucher for which ExistsVoucherNo returns true
            // blocks the edit or save. The current _sheetNo is passed along with the voucher.
            if (!string.IsNullOrEmpty(ucVoucherNo.Value.Trim()) && _htSysVar["dm_import_once"].Equals("1") && _iMSheetMasterBll.ExistsVoucherNo(ucVoucherNo.Value.Trim(), _sheetNo))
            {
                MsgBox.Show("原始单号只能被引入一次");
                return false;
            }
            return true;
        }

        protected override bool DetailDataValiad()
        {
            string itemno = string.Empty;
            decimal real_qty = 0;
            decimal sum_qty = 0;
            // GetDetailEntityData is called here to count the lines that have an item code. The
            // call also resets and recomputes _domainModel.sheet_amt.
            if (GetDetailEntityData(_domainModel).Count <= 0)
            {
                MsgBox.Show("没有明细数据，不能保存");
                return false;
            }
            // In this first pass, a future production date or a sale_flag of "2" at the inbound
            // branch stops the save. A non-positive quantity asks whether to delete the row, and
            // declining stops the save.
            for (int index = 0; index < dgvDetail.DtSource.Rows.Count; index++)
            {
                real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[index]["real_qty"]);
                sum_qty = 0;
                itemno = dgvDetail.DtSource.Rows[index]["item_no"].ToString().Trim();
                string combine_sta = SIString.TryStr(dgvDetail.DtSource.Rows[index]["combine_sta"]);
                string item_stock = SIString.TryStr(dgvDetail.DtSource.Rows[index]["item_stock"]);

                //验证生产日期
                if (dgvDetail.DtSource.Rows[index]["product_date"] != null && dgvDetail.DtSource.Rows[index]["product_date"] != DBNull.Value)
                {
                    // Only calendar dates are compared. A time later today still passes.
                    if (SIString.TryDateTime(dgvDetail.DtSource.Rows[index]["product_date"]).Value.Date > DateTime.Today)
                    {
                        MsgBox.Show(string.Format("第{0}行商品的生产日期不能大于当前日期！", index + 1));
                        return false;
                    }
                }
                //添加淘汰商品不能保存的逻辑
                DataTable dt = _itemInfoBll.GetBranchPrice(ucDBranchNO.Value,itemno);
                if (dt.Rows.Count > 0 && SIString.TryStr(dt.Rows[0]["sale_flag"]) == "2")
                {
                    MsgBox.Show(string.Format("第{0}行商品的已被淘汰，不能保存！", index + 1));
                    return false;
                }

                if (!string.IsNullOrEmpty(itemno))
                {
                    if (real_qty <= 0)
                    {
                        if (MsgBox.ShowOKCancel(string.Format("第[{1}]行商品[{0}] 数量小于或者等于0，是否删除？", itemno, index + 1))
                            == DialogResult.OK)
                        {
                            // After a row is removed, the index steps back, so the row that slides
                            // into its place is still checked.
                            dgvDetail.DtSource.Rows.RemoveAt(index);
                            dgvDetail.DtSource.AcceptChanges();
                            BindUnitNo2Combox();
                            index--;
                        }
                        else
                            return false;
                    }
                    else if (combine_sta != "1" && item_stock != "1" && combine_sta != "6")
                    {
                        if (_stockCtrl)
                        {
                            if (real_qty + sum_qty > _itemInfoBll.GetItemStock(GVar.BranchNo, itemno))
                            {
                                dgvDetail.CurrentCell = dgvDetail["real_qty", index];
                                MsgBox.Show(string.Format("商品[{0}]库存量不足，不允许出库!", itemno));
                                return false;
                            }
                        }
                        else if (_stockCheck)
                        {
                            if (real_qty + sum_qty > _itemInfoBll.GetItemStock(GVar.BranchNo, itemno))
                            {
                                dgvDetail.CurrentCell = dgvDetail["real_qty", index];
                                if (MsgBox.ShowYesNo(string.Format("商品[{0}]库存量不足，是否继续出库?", itemno)) != DialogResult.Yes)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // Can trigger only when the deletions above emptied the table. A table with no item
            // lines already failed the first check.
            if (dgvDetail.DtSource.Rows.Count == 0)
            {
                MsgBox.ShowOK("明细数据不能为空！");
                return false;
            }
            // In the second pass, every line whose item has combine_sta "1" in the item table is
            // expanded into its components. The component rows are built in dtCurShee, which has
            // the grid's schema.
            DataTable dtCurShee = dgvDetail.DtSource.Clone();
            bool isholiday = false;
            List<string> linkCombine = new List<string>();
            foreach (DataRow row in dgvDetail.DtSource.Rows)
            {
                string itemNo = SIString.TryStr(row["item_no"]).Trim();
                decimal qty = SIString.TryDec(row["real_qty"]);
                decimal price = SIString.TryDec(row["valid_price"]);

                ListParams itemlist = new ListParams();
                itemlist.Add("item_no", ComparOperators.Equal, ParamDataType.String, itemNo);
                DataTable dtItem = _itemInfoBll.Select(itemlist);
                if (dtItem != null && dtItem.Rows.Count > 0)
                {
                    DataRow rw = dtItem.Rows[0];
                    string combine = SIString.TryStr(rw["combine_sta"]);
                    if (combine == "1")
                    {
                        //捆绑解散造数
                        isholiday = true;

                        linkCombine.Add(itemNo.ToLower());
                        BDItemCombsplitBll _itemCombsplitBll = new BDItemCombsplitBll();
                        ListParams listItemComb = new ListParams();
                        listItemComb.Add("comb_item_no", ComparOperators.Equal, ParamDataType.String, itemNo);
                        DataTable dtspItem = _itemCombsplitBll.Select(listItemComb);
                        if (dtspItem != null && dtspItem.Rows.Count > 0)
                        {
                            decimal itemQty_total = 0;//比例系数之和
                            foreach (DataRow row1 in dtspItem.Rows)
                            {
                                itemQty_total += SIString.TryDec(row1["item_qty"]);
                            }

                            // The bundle price is split evenly by the sum of the component ratios.
                            // A price of 30 with ratios 1 and 2 gives price_per 10 for both
                            // components. A bundle quantity of 4 then yields component quantities
                            // 4 and 8, each valued at 10.
                            decimal price_per = price / itemQty_total;

                            foreach (DataRow row1 in dtspItem.Rows)
                            {
                                string sitemNo = SIString.TryStr(row1["item_no"]);
                                decimal qty_per = SIString.TryDec(row1["item_qty"]);
                                DataTable siteminfo = _itemInfoBll.GetSingleInfoByDcm(ucDBranchNO.Value, ucBranchNO.Value,
                                    GVar.BranchNo, sitemNo, GPubClass.GetItemWhereModel());
                                if (siteminfo != null && siteminfo.Rows.Count>0)
                                {
                                    DataRow rs = siteminfo.Rows[0];
                                    decimal s_qty = qty * qty_per;
                                    // A component already on the sheet has its existing quantity
                                    // added, and its code is added to linkCombine so that its
                                    // original row is removed later. With 5 already present, the
                                    // ratio-2 component above becomes 13.
                                    DataRow[] dr_Summary = dgvDetail.DtSource.Select(string.Format("item_no='{0}'", sitemNo.Replace("'", "''")));
                                    if (dr_Summary != null && dr_Summary.Length > 0)
                                    {
                                        linkCombine.Add(sitemNo.ToLower());
                                        s_qty = SIString.TryDec(dr_Summary[0]["real_qty"]) + s_qty;
                                    }

                                    DataRow dst = dtCurShee.NewRow();
                                    dst["item_no"] = rs["item_no"];
                                    dst["item_subno"] = rs["item_subno"];
                                    dst["item_name"] = rs["item_name"];
                                    dst["unit_no"] = rs["unit_no"];
                                    dst["unit_no2"] = rs["unit_no2"];
                                    dst["unit_spec"] = rs["unit_spec"];
                                    dst["purchase_spec"] = rs["purchase_spec"];
                                    dst["real_qty"] = s_qty;
                                    // large_qty is recomputed from the component's own unit_spec,
                                    // and sub_amt uses the split price.
                                    dst["large_qty"] = s_qty / SIString.TryDec(dst["unit_spec"]);
                                    dst["valid_price"] = price_per;
                                    dst["sub_amt"] = s_qty * price_per;
                                    dst["orgi_price"] = rs["scheme_price"];
                                    dst["item_stock"] = rs["item_stock"];
                                    dst["item_unitcode"] = rs["item_unitcode"];
                                    dtCurShee.Rows.Add(dst);
                                }
                            }
                        }
                    }
                }
            }
            // If any bundle was found, the rows for bundles and merged components are deleted,
            // matching lower-cased codes and walking backwards so the indexes stay valid. The
            // expanded rows are then appended.
            if (isholiday)
            {
                MsgBox.Show("捆绑商品将被转换成成份商品！");
                if (dgvDetail.DtSource.Rows.Count > 0)
                {
                    for (int rowRemove = dgvDetail.DtSource.Rows.Count - 1; rowRemove >= 0; rowRemove--)
                    {
                        string itemNo = dgvDetail.DtSource.Rows[rowRemove]["item_no"].ToString().Trim();
                        if(linkCombine.Contains(itemNo.ToLower()))
                        {
                            dgvDetail.DtSource.Rows.RemoveAt(rowRemove);
                        }
                    }

                    dgvDetail.DtSource.AcceptChanges();
                }

                foreach (DataRow rw in dtCurShee.Rows)
                {
                    DataRow dRow = dgvDetail.DtSource.NewRow();
                    dRow["item_no"] = rw["item_no"];
                    dRow["item_subno"] = rw["item_subno"];
                    dRow["item_name"] = rw["item_name"];
                    dRow["unit_no"] = rw["unit_no"];
                    dRow["unit_no2"] = rw["unit_no2"];
                    dRow["unit_spec"] = rw["unit_spec"];
                    dRow["purchase_spec"] = rw["purchase_spec"];
                    dRow["real_qty"] = rw["real_qty"];
                    dRow["large_qty"] = rw["large_qty"];
                    dRow["valid_price"] = rw["valid_price"];
                    dRow["sub_amt"] = rw["sub_amt"];
                    dRow["orgi_price"] = rw["orgi_price"];
                    dRow["item_stock"] = rw["item_stock"];
                    dRow["item_unitcode"] = rw["item_unitcode"];
                    dgvDetail.DtSource.Rows.Add(dRow);
                }
                dgvDetail.DtSource.AcceptChanges();
                BindUnitNo2Combox();
            }
            return true;
        }

        /// <summary>
        /// An existing sheet updates the loaded _domainModel, so fields not set here, such as
        /// sheet_no, keep their stored values. A new sheet starts from a fresh entity.
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            AcceptChanges();
            t_im_sheet_master om;
            if (_sheetState == SheetState.New) om = new t_im_sheet_master();
            else om = (t_im_sheet_master)_domainModel;
            om.trans_no = _transNo.ToString();
            om.db_no = "-";
            om.branch_no = ucBranchNO.Value;
            om.d_branch_no = ucDBranchNO.Value;
            om.order_man = ucConsigner.Value;
            om.voucher_no = ucVoucherNo.Value;
            // approve_flag is defaulted to "0" only when it is empty, so an audited flag on an
            // existing sheet is kept.
            if (string.IsNullOrEmpty(om.approve_flag))
                om.approve_flag = "0";
            // The operator and time fields are overwritten with the current operator and the
            // current time on every call, not only when the sheet is created.
            om.oper_id = GOper.OperId;
            om.oper_date = DateTime.Now;
            om.other_appr_man = GOper.OperId;
            om.other_appr_date = DateTime.Now;
            om.memo = txtMemo.Text.Trim();
            return om;
        }

        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_im_sheet_master om = (t_im_sheet_master)masterEntity;
            List<IEntity> list = new List<IEntity>();
            // sheet_amt is rebuilt from zero on each call, so repeated calls do not accumulate.
            om.sheet_amt = 0;
            for (int index = 0; index < dgvDetail.DtSource.Rows.Count; index++)
            {
                // Rows without an item code, such as the trailing entry row, are skipped.
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[index]["item_no"].ToString()))
                {
                    t_im_sheet_detail detail = new t_im_sheet_detail()
                    {
                        sheet_no = om.sheet_no,
                        flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[index]["flow_id"].ToString()),
                        item_no = dgvDetail.DtSource.Rows[index]["item_no"].ToString(),
                        real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[index]["real_qty"].ToString()),
                        large_qty = SIString.TryDec(dgvDetail.DtSource.Rows[index]["large_qty"].ToString()),
                        orgi_price = SIString.TryDec(dgvDetail.DtSource.Rows[index]["orgi_price"].ToString()),
                        valid_price = SIString.TryDec(dgvDetail.DtSource.Rows[index]["valid_price"].ToString()),
                        memo =SIString.TryStr( dgvDetail.DtSource.Rows[index]["memo"]),
                        product_date = SIString.TryDateTime(dgvDetail.DtSource.Rows[index]["product_date"]),
                        item_unitcode = SIString.TryStr(dgvDetail.DtSource.Rows[index]["item_unitcode"]),
                        unit_no2 = SIString.TryStr(dgvDetail.DtSource.Rows[index]["unit_no2"])
                    };
                    // sub_amt is recomputed from quantity and price rather than read from the
                    // grid. Lines of 3 × 2.5 and 4 × 1 give a sheet_amt of 11.5.
                    detail.sub_amt = detail.real_qty * detail.valid_price;
                    om.sheet_amt += detail.sub_amt;
                    list.Add(detail);
                }
            }
            return list;
        }

        protected override void tlMain_Print(object sender, EventArgs e)
        {
            _printInitData.PrintSheetType = Client.Template.PrintSheetTypeEnum.FrmSheetDO;
            _printInitData.PrintReportName = "直调出库单";
            _printInitData.DgvCols = dgvDetail.ListColumn;

            _printInitData.ParamterValues = new Dictionary<string, object>();
            _printInitData.ParamterValues.Add("sheet_no", uctlSheetNo.Value);
            _printInitData.ParamterValues.Add("voucherNo", ucVoucherNo.Value);
            _printInitData.ParamterValues.Add("print_title", _printInitData.PrintReportName);
            _printInitData.ParamterValues.Add("oper_date", uctvOperDate.Value);
            _printInitData.ParamterValues.Add("work_date", uctvWorkDate.Value);
            _printInitData.ParamterValues.Add("memo", txtMemo.Text);
            // Any state other than Save prints as audited.
            _printInitData.ParamterValues.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");
            _printInitData.ParamterValues.Add("oper_id", string.Format("{0} {1}", GOper.OperId, GOper.OperName));
            _printInitData.ParamterValues.Add("branch_name", string.Format("{0} {1}", ucDBranchNO.Value, ucDBranchNO.ObjName));
            _printInitData.ParamterValues.Add("d_branch_name", string.Format("{0} {1}", ucBranchNO.Value, ucBranchNO.ObjName));

            // Each person field is looked up as an operator. When no operator is found the raw
            // value is printed; otherwise "id name" is printed.
            OperatorBll operbll = new OperatorBll();
            t_sys_operator oper = new t_sys_operator();
            oper = operbll.GetOperatorInfo(uctvOperId.Value);
            _printInitData.ParamterValues.Add("operatorName", (oper == null ? uctvOperId.Value : string.Format("{0} {1}", oper.oper_id, oper.oper_name)));
            oper = operbll.GetOperatorInfo(uctvConfirmMan.Value);
            _printInitData.ParamterValues.Add("confirm_man", (oper == null ? uctvConfirmMan.Value : string.Format("{0} {1}", oper.oper_id, oper.oper_name)));
            oper = operbll.GetOperatorInfo(ucConsigner.Value);
            _printInitData.ParamterValues.Add("operator", (oper == null ? ucConsigner.Value : string.Format("{0} {1}", oper.oper_id, oper.oper_name)));
            PrintSheet2.PrintSheet(_printInitData);
        }

        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> printList = new List<PrintString>();
            // Builds a fixed-width receipt: a centred title, a dash separator of PrintInfo.PrtLen
            // characters, and labelled master fields.
            printList.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            printList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            printList.Add(new PrintString("调入分店:" + ucDBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            printList.Add(new PrintString("调出分店:" + ucBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            printList.Add(new PrintString("单    号:" + uctlSheetNo.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            printList.Add(new PrintString("原始单号:" + ucVoucherNo.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            // The auditor line is printed only when uctvConfirmMan holds non-blank text.
            if (uctvConfirmMan.Value.Trim() != "")
                printList.Add(new PrintString("审 核 人:" + uctvConfirmMan.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            printList.Add(new PrintString("时    间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            printList.Add(new PrintString("备    注:" + txtMemo.Text.Trim(), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));

            GPrinter.GetDetailTitle(printList);

            string msg = string.Empty;
            // A failed parameter lookup is swallowed and leaves the default "0".
            string sheet_posprint = "0";
            try
            {
                sheet_posprint = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception) { }
            string displayItem;
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                msg = string.Empty;
                displayItem = SIString.TryStr(dr["item_no"]) + "/" + SIString.TryStr(dr["item_name"]);
                // sheet_posprint "0" prints item_subno/name. Any other value prints item_no/name.
                if (sheet_posprint == "0")
                {
                    displayItem = SIString.TryStr(dr["item_subno"]) + "/" + SIString.TryStr(dr["item_name"]);
                }
                // Each line is the item text, price, quantity and amount, each fitted to its
                // PrintInfo column width, with the numbers formatted to two decimals.
                msg = PrintString.PrintStrAlignEx(displayItem, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                msg += PrintString.PrintStrAlignEx(SIString.TryDec(dr["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                msg += PrintString.PrintStrAlignEx(SIString.TryDec(dr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                msg += PrintString.PrintStrAlignEx(SIString.TryDec(dr["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                printList.Add(new PrintString(msg));
            }
            printList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            msg = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            msg += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // The totals come from DataTable.Compute over every row in DtSource, not from the
            // grid's footer.
            msg += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            msg += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
            printList.Add(new PrintString(msg));
            printList.Add(new PrintString(string.Empty));
            printList.Add(new PrintString("业 务 员:" + ucConsigner.ObjName));
            printList.Add(new PrintString(string.Empty));
            printList.Add(new PrintString("取货签名:"));
            printList.Add(new PrintString(string.Empty));
            printList.Add(new PrintString("收货签名:"));
            printList.Add(new PrintString(string.Empty));
            return printList;
        }

        /// <summary>
        /// Lists real_qty, large_qty and valid_price. orgi_price appears only in the list returned
        /// by GetEditExprCanUseCol, not here.
        /// </summary>
        protected override List<string> GetEditExprEditCol()
        {
            return new List<string>() { "real_qty","large_qty", "valid_price" };
        }

        protected override List<string> GetEditExprCanUseCol()
        {
            return new List<string>() { "real_qty", "large_qty", "valid_price", "orgi_price" };
        }

        protected override void frm_EditExprApplyBack(string editColName)
        {
            // After an expression is applied to a column, each grid row replays
            // dgvDetail_CellEndEdit on that column. This recalculates sub_amt and the paired
            // quantity, and runs the master checks once per row.
            foreach (DataGridViewRow dr in dgvDetail.Rows)
            {
                var e = new DataGridViewCellEventArgs(dgvDetail.Columns[editColName].Index, dr.Index);
                this.dgvDetail_CellEndEdit(dgvDetail, e);
            }
        }


        protected override void NewImportS3(DataTable dtIn)
        {
            // A null or empty import does nothing.
            if (dtIn == null || dtIn.Rows.Count == 0)
                return;
            // All imported codes are fetched in one query. The IN list is matched, after trimming,
            // against both item_no and the multi-unit item_unitcode.
            string inSql = GenWhereIn(dtIn);
            t_bd_item_info_select itemWhereModel = GPubClass.GetItemWhereModel();
            itemWhereModel.LastWhereSql = string.Format(" AND (RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0}) OR RTRIM(LTRIM(t_bd_item_much_unit.item_unitcode)) in ({0}))", inSql);
            av = _itemInfoBll.GetItemInfoByDcm(ucDBranchNO.Value, ucBranchNO.Value,
                GVar.BranchNo, itemWhereModel);
            foreach (DataRow row in dtIn.Rows)
            {
                string item_no = row["item_no"].ToString().Trim();
                decimal qty = SIString.TryDec(row["qty"]);
                // A code already in _DtImprot, by item_no or by unit code, is merged: the
                // quantities add, and large_qty, sub_amt and sale_amt are recomputed. For example,
                // 5 then 3 gives 8, and with unit_spec 4 large_qty becomes 2.
                if (_DtImprot.Columns.Contains("real_qty"))
                {
                    DataRow[] tmprows = _DtImprot.Select(string.Format("item_no='{0}' OR item_unitcode='{0}'", item_no));
                    if (tmprows != null && tmprows.Length > 0)
                    {
                        tmprows[0]["real_qty"] = SIString.TryDec(tmprows[0]["real_qty"]) + qty;
                        tmprows[0]["large_qty"] = SIString.TryDec(tmprows[0]["real_qty"]) / SIString.TryDec(tmprows[0]["unit_spec"]);
                        tmprows[0]["sub_amt"] = SIString.TryDec(tmprows[0]["real_qty"]) * SIString.TryDec(tmprows[0]["valid_price"]);
                        tmprows[0]["sale_amt"] = SIString.TryDec(tmprows[0]["real_qty"]) * SIString.TryDec(tmprows[0]["sale_price"]);
                        continue;
                    }
                }
                // Among several matches, the one with the lowest code_order is used.
                DataRow[] rows = av.Select(string.Format("item_no='{0}' OR item_unitcode='{0}'", item_no), "code_order asc");
                if (rows != null && rows.Length > 0)
                {
                    string sale_flag = rows[0]["sale_flag"].ToString().Trim();
                    // Only sale_flag "0" is imported here, while manual entry also allows "1". Any
                    // other item goes to _DtNotImport with a reason.
                    if (sale_flag != "0")
                    {
                        _DtNotImport.Rows.Add(new object[] { item_no, "商品为淘汰或停售商品!" });
                    }
                    else
                    {
                        DataRow drTmp = _DtImprot.NewRow();

                        drTmp["item_no"] = rows[0]["item_no"];
                        drTmp["item_subno"] = rows[0]["item_subno"];
                        drTmp["item_name"] = rows[0]["item_name"];
                        drTmp["unit_no"] = rows[0]["unit_no"];
                        drTmp["unit_no2"] = rows[0]["unit_no2"];
                        drTmp["unit_spec"] = rows[0]["unit_spec"];
                        drTmp["purchase_spec"] = rows[0]["purchase_spec"];
                        drTmp["item_size"] = rows[0]["item_size"];
                        drTmp["real_qty"] = qty;
                        drTmp["large_qty"] = qty / SIString.TryDec(drTmp["unit_spec"]);
                        // A file price of 0 falls back to the catalogue valid_price, so a price of
                        // 0 uses valid_price and a price of 2.8 stays 2.8. The amount is then
                        // quantity × chosen price.
                        drTmp["valid_price"] = SIString.TryDec(row["price"]) == 0 ? rows[0]["valid_price"] : row["price"];
                        drTmp["sub_amt"] = qty * SIString.TryDec(drTmp["valid_price"]);
                        drTmp["sale_price"] = rows[0]["sale_price"];
                        drTmp["orgi_price"] = rows[0]["scheme_price"];
                        drTmp["memo"] = string.Empty;
                        drTmp["item_unitcode"] = rows[0]["item_unitcode"];
                        this._DtImprot.Rows.Add(drTmp);
                    }
                }
                else
                {
                    _DtNotImport.Rows.Add(new object[] { item_no, "商品不存在或为淘汰商品！" });
                }
            }
        }

        protected override void InitOnceOnLoad()
        {
            InitParams.InitElectronicScaleParams();
        }
    }
    
}
