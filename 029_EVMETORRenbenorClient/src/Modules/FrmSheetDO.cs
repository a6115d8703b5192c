/*
 * Runs the transfer-out sheet form: the constructor loads system parameters and two stock-control
 * flags, and InitSheetMaster loads the sheet by number, picks its state (new, saved or approved)
 * and fills the header controls and detail grid. The four radio buttons choose which kind of
 * source voucher can be picked; once one is picked, ucOrder_ButtonClick copies its header values
 * and replaces the grid rows with that voucher's items. Cell edits, the item-selection callback
 * and import each look items up, refuse duplicates and obsolete items, and keep quantity, case
 * count and amounts in step. On save, MasterDataValiad and DetailDataValiad check branches and
 * stock and expand bundle items into their parts, then GetMasterEntityData and GetDetailEntityData
 * build the entities from the controls and the grid's data table.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.Template;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 调拨出库单
    /// </summary>
    public partial class FrmSheetDO : FrmSheet
    {
        #region 字段
        /// <summary>
        /// This object is also assigned to _baseSheetBll in the constructor, so both names refer to
        /// one instance; it loads this form's own sheets and the AP and MD source vouchers.
        /// </summary>
        private IMSheetMasterBll _iMSheetMasterBll = new IMSheetMasterBll();
        /// <summary>
        /// Loads the PI and DY source vouchers and their detail rows.
        /// </summary>
        private PMSheetMasterBll _pmSheetMasterBll = new PMSheetMasterBll();
        /// <summary>
        /// Serves every item lookup in this form: by sub-number, single item for a branch pair,
        /// stock balance, free selection and the batch lookup used by import.
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        /// <summary>
        /// Used only by MasterDataValiad, to check that the in-branch exists.
        /// </summary>
        private BDBranchInfoBll _branchInfoBll = new BDBranchInfoBll();
        //管理库存是否需要验证库存数量
        private bool _stockCheck;
        //库存是否允许小于0
        private bool _stockCtrl;

        /// <summary>
        /// Maps system parameter names to default values and is passed whole to
        /// GCommonBll.GetSysParm; later code reads entries through SIString.TryInt or TryStr, so
        /// the integer default for sh_def_pay_date and the string defaults are all read the same
        /// way.
        /// </summary>
        Hashtable _htSysVar = new Hashtable();
        #endregion

        #region 构造
        /// <summary>
        /// Sets the transaction number, the empty domain model and the sheet BLL before
        /// InitializeComponent, and reads every system parameter there too, so all of them are in
        /// place before any control is built.
        /// </summary>
        public FrmSheetDO()
        {
            // _transNo.ToString() is later written into trans_no and passed to
            // GPubClass.CheckInput when an item code is typed.
            _transNo = SheetTransNo.DO;
            _domainModel = new t_im_sheet_master();
            // The base sheet BLL is the same IM master BLL, so GetDataBySheetNo and GetEntity on
            // _baseSheetBll act on transfer sheets.
            _baseSheetBll = _iMSheetMasterBll;

            // 系统参数
            _htSysVar.Add("dm_import_once", "0");
            // Every value except sh_def_pay_date is a string "0"; the code compares them with "1"
            // as strings, or as 1 after TryInt.
            _htSysVar.Add("di_ctrl", "0");
            _htSysVar.Add("stop_qty", "0");
            _htSysVar.Add("stop_vailprice", "0");
            _htSysVar.Add("delivery_order", "0");
            // When this is "1", MasterDataValiad requires head-office approval on AP vouchers.
            _htSysVar.Add("part_approve_in_hq", "0");
            // An integer default of 10 days; InitSheetMaster adds it to today when a sheet has no
            // pay date.
            _htSysVar.Add("sh_def_pay_date", 10);
            // When "1", editing real_qty or large_qty offers to cut the quantity down to the stock
            // balance.
            _htSysVar.Add("replace_qty", "0");
            // When this reads as 1, SetDetailSheetColumns makes the item_subno column visible.
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            // Called after all defaults are added, with the same hashtable that later code reads.
            GCommonBll.GetSysParm("000", _htSysVar); 

            //管理库存是否需要验证库存数量
            _stockCheck = ("1" == GCommonBll.GetSysParm("000", "stock_check", "0"));
            //库存是否允许小于0
            _stockCtrl = ("1" == GCommonBll.GetSysParm("000", "stock_base_ctrl", "0"));

            // The designer sets rdbAP.Checked before it attaches rdb_CheckedChanged, so the
            // handler does not run for that first check and ucDBranchNO keeps the StockBranch flag
            // set in the designer until a radio changes or InitSheetMaster sets flags.
            InitializeComponent();

            _SkipAutoTransItemWhenImport = false;
        }

        /// <summary>
        /// Runs the full parameterless setup first, then stores the sheet number that
        /// InitSheetMaster will load; a number with no matching sheet leaves the form in the Init
        /// state.
        /// </summary>
        public FrmSheetDO(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }
        #endregion

        #region 重写

        
        /// <summary>
        /// 注册主单区域事件
        /// </summary>
        protected override void InitMasterComponent()
        {
            // SelectRetBack fills the form from the picked voucher, and BeforeClick can veto
            // opening the voucher search.
            this.ucVoucherNo.SelectRetBack += new UCSearchCode.ControlClick(ucOrder_ButtonClick);
            this.ucVoucherNo.BeforeClick += new UCSearchCode.BeforeClickHandler(ucVoucherNo_BeforeClick);
        }

        /// <summary>
        /// Returns false to stop the voucher search in two cases: the sheet already has a number,
        /// or PI mode is on with no in-branch chosen, because the PI detail query takes the
        /// in-branch from the form.
        /// </summary>
        private bool ucVoucherNo_BeforeClick()
        {
            // A non-empty sheet number means the sheet was saved, and choosing a voucher would
            // replace its detail rows.
            if (!string.IsNullOrEmpty(this.uctlSheetNo.Value))
            {
                MsgBox.Show("单号已经存在,操作禁止,请新建单据！");
                return false;
            }

            if (this.rdbPI.Checked)
            {
                if (ucDBranchNO.Value == string.Empty)
                {
                    MsgBox.Show("请先选择调入分店!");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Which radio is checked picks the table to load the voucher from and which header fields
        /// are copied; in every branch that finds a voucher with a sheet number, the grid's data
        /// source is replaced, so rows entered before are dropped.
        /// </summary>
        private void ucOrder_ButtonClick(object sender, EventArgs e)
        {
           
                // AP and MD vouchers are read through the IM master BLL, the same type as this
                // sheet.
                if (this.rdbAP.Checked || this.rdbMD.Checked)
                {
                    // The as-cast yields null both when nothing is found and when the entity is of
                    // another type, and both skip the fill.
                    t_im_sheet_master sheet_master_model = _iMSheetMasterBll.GetEntity(this.ucVoucherNo.Value) as t_im_sheet_master;
                    if (sheet_master_model != null)
                    {
                        // In-branch and salesperson come from the voucher, which is why AP and MD
                        // modes disable the in-branch picker in rdb_CheckedChanged.
                        this.ucDBranchNO.RealValue = sheet_master_model.d_branch_no;
                        this.ucConsigner.RealValue = sheet_master_model.order_man;
                        this.txtMemo.Text = SIString.TryStr(sheet_master_model.memo);
                        ucBranchNO.Enabled = true;
                        if (!string.IsNullOrEmpty(sheet_master_model.sheet_no))
                        {
                            // SheetByOrder receives the voucher number trimmed, the voucher's own
                            // in-branch and branch, and the logged-in branch GVar.BranchNo.
                            this.dgvDetail.DataSource = _iMSheetMasterBll.SheetByOrder(sheet_master_model.sheet_no.Trim(), sheet_master_model.d_branch_no, sheet_master_model.branch_no, GVar.BranchNo);
                        }
                    }

                }
                else if (this.rdbPI.Checked)
                {
                    // Checked again here as well as in BeforeClick; the picked voucher value is
                    // cleared so no half-filled state remains, and focus moves to the in-branch
                    // picker.
                    if (ucDBranchNO.Value == string.Empty)
                    {
                        MsgBox.Show("请先选择调入分店!");
                        ucVoucherNo.Value = "";
                        ucDBranchNO.Focus();
                        return;
                    }

                    t_pm_sheet_master sheet_master_model = _pmSheetMasterBll.GetEntity(this.ucVoucherNo.Value) as t_pm_sheet_master;
                    if (sheet_master_model != null && !string.IsNullOrEmpty(sheet_master_model.sheet_no))
                    {
                        // In PI mode both branch arguments come from the form, not from the
                        // voucher, and only the memo is copied into the header.
                        string tmpDiBranchNo = ucDBranchNO.Value;
                        string tmpBranchNo = ucBranchNO.Value;
                        this.txtMemo.Text = SIString.TryStr(sheet_master_model.memo);

                        this.dgvDetail.DataSource = _pmSheetMasterBll.GetPMDetailsBySheet(sheet_master_model.sheet_no.Trim(), tmpDiBranchNo, tmpBranchNo, GVar.BranchNo.Trim());

                    }
                }
                else if (this.rdbDY.Checked)
                {
                    // DY vouchers are read through the PM BLL like PI, but here the in-branch and
                    // salesperson are taken from the voucher.
                    t_pm_sheet_master model = _pmSheetMasterBll.GetEntity(this.ucVoucherNo.Value) as t_pm_sheet_master;
                    if (model != null)
                    {
                        // The in-branch is cut to the first three characters of the voucher's
                        // branch_no; for example a branch_no of 00101 gives 001.
                        this.ucDBranchNO.RealValue = model.branch_no.Substring(0, 3);
                        this.ucConsigner.RealValue = model.order_man;
                        this.txtMemo.Text = SIString.TryStr(model.memo);

                        if (!string.IsNullOrEmpty(model.sheet_no))
                        {
                            // Unlike PI, the DY query gets the voucher's own d_branch_no and
                            // branch_no, with GVar.BranchNo untrimmed.
                            this.dgvDetail.DataSource = _pmSheetMasterBll.GetPMDetailsBySheet(model.sheet_no.Trim(), model.d_branch_no, model.branch_no, GVar.BranchNo);
                        }

                    }
                }
            
        }

        /// <summary>
        /// 单号类型的选择逻辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdb_CheckedChanged(object sender, EventArgs e)
        {
            // All four radios share this handler; it reads Checked on every radio rather than the
            // sender, so whichever radio raised the event the result matches the one now checked.
            // Only DY sets ucBranchNO enabled; AP and MD disable ucDBranchNO because the voucher
            // supplies it.
            if (rdbAP.Checked)
            {
                // The flags are combined with a bitwise or, so the in-branch search offers
                // branches limited by OnlyDirect.
                ucDBranchNO.SearchFlag = SearchCodeFlag.Branch | SearchCodeFlag.OnlyDirect;//店铺信息
                ucVoucherNo.SearchFlag = SearchCodeFlag.DSP_AP;

                ucDBranchNO.Enabled = false;
            }
            if (rdbDY.Checked)
            {
                ucDBranchNO.SearchFlag = SearchCodeFlag.StockBranch;//调出的仓库信息
                ucVoucherNo.SearchFlag = SearchCodeFlag.ProductMov_DY;

                ucDBranchNO.Enabled = true;
                ucBranchNO.Enabled = true;
            }
            if (rdbMD.Checked)
            {
                ucDBranchNO.SearchFlag = SearchCodeFlag.Branch | SearchCodeFlag.OnlyDirect;//店铺信息
                ucVoucherNo.SearchFlag = SearchCodeFlag.ProductMov_MD;

                ucDBranchNO.Enabled = false;
            }
            // PI enables the in-branch picker but leaves ucBranchNO as it was, so after AP mode
            // disabled it, it stays disabled.
            if (rdbPI.Checked)
            {
                ucDBranchNO.SearchFlag = SearchCodeFlag.StockBranch;//调出的仓库信息
                ucVoucherNo.SearchFlag = SearchCodeFlag.ProductMov_PI;

                ucDBranchNO.Enabled = true;
            }
        }
        /// <summary>
        /// 设置详细的表格列信息
        /// </summary>
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            // The order of Add calls here is the column order of the detail grid.
            List<DataColumnParm> dataColumnsParms = new List<DataColumnParm>();

            dataColumnsParms.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.LEFT, false, GlobalFormatType.EMPTYTEXT,
                 PriceGrantType.NULLTYPE, true, false, true));
            // Built hidden and shown only when branch_order_disp_item_subno reads as 1; the
            // default "0" gives 0 and keeps it hidden.
            DataColumnParm dcParm = new DataColumnParm("item_subno", "自编码", 150, AlignmentMethod.LEFT, false, GlobalFormatType.EMPTYTEXT,
                PriceGrantType.NULLTYPE, false, false, false);
            if (SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1)
            {
                dcParm.IsVisiable = true;
            }
            dataColumnsParms.Add(dcParm);
            dataColumnsParms.Add(new DataColumnParm("item_name", "品名", 150, 
                AlignmentMethod.LEFT, true, true));

            dataColumnsParms.Add(new DataColumnParm("unit_no", "单位", 40, true));
            dataColumnsParms.Add(new DataColumnParm("purchase_spec", "进货规格", 70, 
                AlignmentMethod.LEFT, true));
            dataColumnsParms.Add(new DataColumnParm("item_size", "商品规格", 70,
                AlignmentMethod.LEFT, true));
            dataColumnsParms.Add(new DataColumnParm("large_qty", "箱数", 60, 
                AlignmentMethod.RIGHT, true, GlobalFormatType.INT2,
                PriceGrantType.NULLTYPE, true, false, true));
            dataColumnsParms.Add(new DataColumnParm("real_qty", "数量", 60,
                AlignmentMethod.RIGHT, true, GlobalFormatType.INT2,
                PriceGrantType.NULLTYPE, true, false, true));
            dataColumnsParms.Add(new DataColumnParm("valid_price", "单价", 80,
                AlignmentMethod.RIGHT, false, GlobalFormatType.PRICE4,
                PriceGrantType.CHK_BRANCH_INPRICE, true, false, true));
            dataColumnsParms.Add(new DataColumnParm("sub_amt", "金额", 80,
                AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY4,
                PriceGrantType.CHK_BRANCH_INPRICE, true, true, true));
            dataColumnsParms.Add(new DataColumnParm("orgi_price", "配送价", 100, 
                AlignmentMethod.RIGHT, false, GlobalFormatType.PRICE4,
                PriceGrantType.CHK_HEAD_INPRICE, true, true, false));
            dataColumnsParms.Add(new DataColumnParm("sale_price", "零售价", 80,
                AlignmentMethod.RIGHT, false, GlobalFormatType.PRICE4,
                PriceGrantType.CHK_HEAD_RETAILPRICE, false, true, false));
            dataColumnsParms.Add(new DataColumnParm("sale_amt", "零售金额", 80, 
                AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY4,
                PriceGrantType.CHK_HEAD_RETAILPRICE, false, true, false));
            dataColumnsParms.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.LEFT, false, GlobalFormatType.EMPTYTEXT,
                PriceGrantType.NULLTYPE, true, false, false));
            // This column displays the 是/否 text that dgvDetail_CellEndEdit and the selection
            // callback write.
            dataColumnsParms.Add(new DataColumnParm("item_stock", "管理库存", 100, false, false));
            return dataColumnsParms;
        }

        /// <summary>
        /// Order matters: the state is chosen first, the controls are enabled by state, null
        /// strings are blanked, the header controls are filled, the radio is chosen from the
        /// voucher prefix, then the grid is bound and, for a new sheet, a blank row is added.
        /// </summary>
        protected override void InitSheetMaster()
        {
            // An empty or unknown sheet number gives a null model here, which selects the Init
            // state.
            t_im_sheet_master sheet_master_model = _iMSheetMasterBll.GetEntity(_sheetNo) as t_im_sheet_master;

            if (sheet_master_model == null)
            {
                _sheetState = SheetState.Init;
            }
            else
            {
                _sheetNo = sheet_master_model.sheet_no;
                // Only approve_flag "1" gives Approve; any other value, null included, opens the
                // sheet as saved and editable.
                _sheetState = sheet_master_model.approve_flag == "1" ? SheetState.Approve : SheetState.Save;
                // Keeping the loaded entity lets GetMasterEntityData update this same object on
                // save instead of making a new one.
                _domainModel = sheet_master_model;
            }

            switch (_sheetState)
            {
                case SheetState.Init:
                    //初始化

                    sheet_master_model = new t_im_sheet_master();
                    sheet_master_model.trans_no = _transNo.ToString();
                    sheet_master_model.oper_date = DateTime.Now;
                    sheet_master_model.oper_id = GOper.OperId;
                    sheet_master_model.sheet_no = string.Empty;
                    sheet_master_model.confirm_man = "";
                    sheet_master_model.work_date = null;
                    // A new sheet starts with the current stock location as its out-warehouse.
                    sheet_master_model.branch_no = GVar.StockNo;
                    // The voucher text box is closed to typing while its search button stays
                    // usable, so a voucher can only be picked from the search.
                    ucVoucherNo.isEnable = false;
                    ucVoucherNo.isButtonEnable = true;
                    rdbAP.Enabled = true;
                    rdbPI.Enabled = true;
                    break;
                case SheetState.Save:

                    this.dgvDetail.ReadOnly = false;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    ucVoucherNo.isEnable = false;
                    ucVoucherNo.isButtonEnable = true;
                    break;
                case SheetState.Approve:
                    // An approved sheet disables the whole header panel and shows the grid
                    // read-only with full-row selection.
                    pnlMasterInfo.Enabled = false;
                    this.dgvDetail.ReadOnly = true;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
                default:
                    break;
            }

            this.SetSheetControlsState();

           // These blanks keep the later Trim call on sheet_no and the string checks from meeting
           // null.
           if (string.IsNullOrEmpty(sheet_master_model.sheet_no))
           {
               sheet_master_model.sheet_no = string.Empty;
           }
           if (string.IsNullOrEmpty(sheet_master_model.branch_no))
           {
               sheet_master_model.branch_no = string.Empty;
           }
           if (string.IsNullOrEmpty(sheet_master_model.supcust_no))
           {
               sheet_master_model.supcust_no = string.Empty;
           }
           // Only when no pay date is set: today plus the default pay days.
           if (!sheet_master_model.pay_date.HasValue)
           {
               // With the default of 10, a sheet opened on the 1st gets a pay date of the 11th.
               int iPayDate = SIString.TryInt(_htSysVar["sh_def_pay_date"]);
               sheet_master_model.pay_date = DateTime.Today.AddDays(iPayDate);
           }

            //基本信息显示
           this.uctlSheetNo.Value = sheet_master_model.sheet_no;
           // A d_branch_no longer than three characters, such as 00101, sets the branch search
           // flag on the in-branch picker; a shorter one sets the DSP_AP flag on the voucher
           // picker instead.
           if (!string.IsNullOrEmpty(sheet_master_model.d_branch_no))
           {
               if (SIString.TryStr(sheet_master_model.d_branch_no).Length > 3)
               {
                   ucDBranchNO.SearchFlag = SearchCodeFlag.Branch | SearchCodeFlag.OnlyDirect;
               }
               else
               {
                   ucVoucherNo.SearchFlag = SearchCodeFlag.DSP_AP;
               }
           }
           ucDBranchNO.RealValue = sheet_master_model.d_branch_no;
           ucBranchNO.RealValue = sheet_master_model.branch_no;
           ucConsigner.Value = sheet_master_model.order_man;
           // The salesperson's order_man goes into both Value and RealValue, while the two branch
           // pickers get RealValue only.
           ucConsigner.RealValue = sheet_master_model.order_man;

           ucVoucherNo.Value = sheet_master_model.voucher_no;
           // The first two characters of the voucher pick the mode, for example AP0001 gives AP; a
           // voucher that is empty or at most two characters after trimming falls to the else and
           // selects DY, and a prefix with no case leaves the radios as they were.
           if (this.ucVoucherNo.Value.Trim().Length > 2)
           {
               string s = this.ucVoucherNo.Value.Substring(0, 2);
               switch (s)
               {
                   case "AP":
                       // The lines after this set the AP state directly, so they do not depend on
                       // rdb_CheckedChanged running, and they also disable ucBranchNO, which that
                       // handler leaves untouched in AP mode.
                       rdbAP.Checked = true;

                       ucDBranchNO.SearchFlag = SearchCodeFlag.Branch | SearchCodeFlag.OnlyDirect;//店铺信息
                       ucVoucherNo.SearchFlag = SearchCodeFlag.DSP_AP;

                       ucDBranchNO.Enabled = false;
                       ucBranchNO.Enabled = false;
                       break;
                   case "PI":
                       rdbPI.Checked = true;
                       break;

                   case "DY":
                       rdbDY.Checked = true;
                       ucDBranchNO.SearchFlag = SearchCodeFlag.StockBranch;//调出的仓库信息
                       ucVoucherNo.SearchFlag = SearchCodeFlag.ProductMov_DY;

                       ucDBranchNO.Enabled = true;
                       ucBranchNO.Enabled = true;

                       break;
               }
           }
           else
           {
               // With no voucher, DY mode is chosen, which leaves both branch pickers enabled.
               rdbDY.Checked = true;
           }
           this.txtMemo.Text = sheet_master_model.memo;
           this.uctvOperId.Value = sheet_master_model.oper_id;
           this.uctvOperDate.Value = sheet_master_model.oper_date.ToString();
           this.uctvConfirmMan.Value = sheet_master_model.confirm_man;
           // work_date is nullable, and a Nullable with no value gives an empty string from
           // ToString, which is the empty case tlMain_Print checks for before parsing.
           this.uctvWorkDate.Value = sheet_master_model.work_date.ToString();

            // For a new sheet the number is empty, so the grid is bound to whatever
            // GetDataBySheetNo returns for an empty number and then gets a blank row below.
            this.dgvDetail.DataSource = _baseSheetBll.GetDataBySheetNo(sheet_master_model.sheet_no.Trim());

            if (_sheetState == SheetState.Init)
            {
                AddNewRow();
            }
        }

        /// <summary>
        /// 绑定默认的数据
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is the header row, which has no data row to work on.
            if (e.RowIndex < 0)
            {
                return;
            }
            // Starts at 1 and takes the row's purchase_spec only when that is non-zero, so the
            // divisions into large_qty never divide by zero; with a spec of 12, a quantity of 24
            // gives 2 cases.
            decimal tmp_purchase_spec = 1;
            DataGridViewColumn dgvBlock = dgvDetail.Columns[e.ColumnIndex];
            // The row is taken from the table's DefaultView, the view a grid bound to a DataTable
            // shows, so the grid row index selects the matching data row.
            DataRowView drv = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            if (SIString.TryDec(drv["purchase_spec"]) != 0)
            {
                tmp_purchase_spec = SIString.TryDec(drv["purchase_spec"]);
            }
            
            #region 判断商品是否重复
            _Msg = string.Empty;
   
            // Each cell edit is first gated on the header; when it fails, the cell goes back to
            // _backUpData, so items cannot be entered before the branches are chosen.
            if (!MasterDataValiad())
            {
                ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }
                                    
            switch (dgvBlock.Name)
            {
                case "item_no":
                case "item_subno":
                    {
                        
                        string cellValue = string.Empty;
                        string tmpSubNo = string.Empty;
                        // On the sub-number path cellValue stays empty until CheckInput succeeds;
                        // a blank sub-number leads to the row-clearing branch, while a filled one
                        // must be unique in the sheet and known to GetItemNoByItemSubNo.
                        if (dgvBlock.Name == "item_subno")
                        {
                            tmpSubNo = SIString.TryStr(drv[dgvBlock.Name]);
                            if (string.IsNullOrEmpty(tmpSubNo))
                            {
                                 cellValue = string.Empty;
                            }
                            else
                            {
                                if (!FindSameItemSubNo(tmpSubNo, e.RowIndex, ref _Msg))
                                {
                                    drv[dgvBlock.Name] = SIString.TryStr(_backUpData);
                                    if (!string.IsNullOrEmpty(_Msg))
                                    {
                                        MsgBox.Show(_Msg);
                                    }
                                    return;
                                }
                                DataTable _dt = _itemInfoBll.GetItemNoByItemSubNo(tmpSubNo);
                                if (_dt == null || _dt.Rows.Count == 0)
                                {
                                    string msg = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", tmpSubNo);
                                    MessageBox.Show(msg);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            cellValue =  SIString.TryStr(drv[dgvBlock.Name]);
                        }
                        
                        #region 条码解析

                        string barcode = string.Empty;
                        decimal numValue1 = 0;
                        decimal numValue2 = 0;
                        bool isbarcode = false;
                        string barcode_msg = string.Empty;
                        //花枝(鸭掌、掌花、脚花、火鸡、猪脚、鸡爪）实物条码
                        EVMETOR.Renbenor.Client.Common.ParseBarcodes2 parsebarcodes2 = new Common.ParseBarcodes2();
                        // On item_subno edits cellValue is still empty here; when the parse fails
                        // the cell goes back to its old value, and when it reports a barcode, the
                        // code it extracted replaces the typed value and numValue1 later becomes
                        // the quantity.
                        bool barcode_succ = parsebarcodes2.ParseBarcode2(SIString.TryStr(cellValue), ref isbarcode, ref barcode, ref numValue1, ref numValue2, ref barcode_msg);
                        if (!barcode_succ)
                        {
                            MsgBox.Show(barcode_msg);
                            drv[dgvBlock.Name] = _backUpData.ToString();
                            return;
                        }
                        if (isbarcode)
                        {
                            cellValue = barcode;
                        }
                        #endregion

                        // A null backup becomes empty so the ToString and Trim calls below work.
                        if (_backUpData == null)
                        {
                            _backUpData = string.Empty;
                        }

                        // An item code left unchanged, with no sub-number typed, returns before
                        // _isChange is set, so the sheet is not marked changed.
                        if (cellValue.Trim() == _backUpData.ToString().Trim() && tmpSubNo.Trim() == "")
                        {
                            return;
                        }
                        else
                        {
                            // Clearing both codes resets every column of the row to an empty or
                            // zero value and returns before the summary is recalculated at the
                            // end.
                            if (cellValue == string.Empty && tmpSubNo == string.Empty)
                            {
                                drv["item_no"] = string.Empty;
                                drv["item_subno"] = string.Empty;
                                drv["item_name"] = string.Empty;
                                drv["unit_no"] = string.Empty;
                                drv["purchase_spec"] = 0;
                                drv["real_qty"] = 0;
                                drv["large_qty"] = 0;
                                drv["valid_price"] = 0;
                                drv["sub_amt"] = 0;
                                drv["orgi_price"] = 0;
                                drv["sale_price"] = 0;
                                drv["sale_amt"] = 0;
                                drv["memo"] = string.Empty;
                                drv["item_stock"] = "0";
                                drv["combine_sta"] = string.Empty;
                                drv.EndEdit();
                                return;
                            }
                            else
                            {
                                // When CheckInput rejects the code, the cell is cleared and
                                // OpenFrmItemSelect is called with the text CheckInput returned
                                // through its out parameter.
                                if (dgvBlock.Name == "item_no" && !GPubClass.CheckInput(cellValue.Trim(), _transNo.ToString(), out cellValue))
                                {
                                    drv["item_no"] = string.Empty;
                                    drv.EndEdit();
                                    OpenFrmItemSelect(FilterMode.Cls, "", false, cellValue.Trim());
                                    return;
                                }
                                else if (dgvBlock.Name == "item_subno")
                                {
                                    if (!GPubClass.CheckInput(tmpSubNo.Trim(), _transNo.ToString(), out tmpSubNo))
                                    {
                                        drv["item_subno"] = string.Empty;
                                        drv.EndEdit();
                                        OpenFrmItemSelect(FilterMode.Cls, "", false, tmpSubNo.Trim());
                                        return;
                                    }
                                    // An accepted sub-number becomes the key for the item lookup
                                    // below.
                                    cellValue = tmpSubNo;
                                }
                                
                                //检查是否是主商品的编码，是否为淘汰商品
                                DataTable dt = null;
                                // A non-empty result from GetAutoItemNo means the code belongs to
                                // a master item, and the lookup and duplicate check then use the
                                // master item number.
                                string master_itemno = GCommonBll.GetAutoItemNo(cellValue);
                                if (!string.IsNullOrEmpty(master_itemno))
                                {
                                    // The lookup is given the out-warehouse, the in-branch, the
                                    // logged-in branch, the item code, the item filter model and
                                    // the transaction code DO.
                                    dt = _itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value,ucDBranchNO.Value, GVar.BranchNo, master_itemno,GPubClass.GetItemWhereModel(), "DO");
                                }
                                else
                                {
                                    dt = _itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value,ucDBranchNO.Value, GVar.BranchNo, cellValue,GPubClass.GetItemWhereModel(), "DO");
                                }

                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    DataRow dr = dt.Rows[0];//一定只能有一行
                                    // Status "2" marks an obsolete item; the row is left unchanged
                                    // and the edit ends without setting _isChange.
                                    if (SIString.TryStr(dr["status"]) == "2")
                                    {
                                        if (string.IsNullOrEmpty(master_itemno))
                                        {
                                            MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", cellValue));
                                        }
                                        else
                                        {
                                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", cellValue, master_itemno));
                                        }
                                        return;
                                    }

                                    #region ***检查单据中是否已经输入了该项商品，如果是则赋值
                                    // FindSameItem returns a positive row number when another row
                                    // already holds the item, and that number goes into the
                                    // message.
                                    int newitemsindex = 0;
                                    String msg = String.Empty;
                                    if (string.IsNullOrEmpty(master_itemno))
                                    {
                                        newitemsindex = FindSameItem(cellValue, e.RowIndex);
                                        if (newitemsindex > 0)
                                        {
                                            msg = string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入", cellValue, newitemsindex);
                                        }
                                    }
                                    else
                                    {
                                        newitemsindex = FindSameItem(master_itemno, e.RowIndex);
                                        if (newitemsindex > 0)
                                        {
                                            msg = string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", cellValue, master_itemno, newitemsindex);
                                        }
                                    }
                                   
                                    if (newitemsindex > 0)
                                    {
                                        
                                        // Only the edited cell goes back to its old value; the
                                        // rest of the row keeps what it had.
                                        drv[dgvBlock.Name] = _backUpData.ToString();
                                        MsgBox.Show(msg);
                                        return;
                                    }
                                    #endregion

                                    drv["item_no"] = dr["item_no"];
                                    drv["item_subno"] = dr["item_subno"];
                                    drv["item_name"] = dr["item_name"];
                                    drv["unit_no"] = dr["unit_no"];
                                    drv["purchase_spec"] = dr["purchase_spec"];
                                    drv["item_size"] = dr["item_size"];
                                    // Quantities start at zero for a typed code and are set only
                                    // when a barcode carried a quantity.
                                    drv["real_qty"] = 0;
                                    drv["large_qty"] = 0;
                                    //商品条码
                                    if (isbarcode)
                                    {
                                        drv["real_qty"] = numValue1;
                                        if (SIString.TryDec(drv["purchase_spec"]) != 0)
                                        {
                                            tmp_purchase_spec = SIString.TryDec(drv["purchase_spec"]);
                                        }
                                        // For example a barcode quantity of 2.5 with a spec of 10
                                        // gives 0.25 cases.
                                        drv["large_qty"] = SIString.TryDec(drv["real_qty"]) / tmp_purchase_spec;
                                    }
                                    drv["valid_price"] = dr["valid_price"];
                                    drv["sub_amt"] = 0;
                                    // The grid's delivery price column is filled from the lookup's
                                    // scheme_price.
                                    drv["orgi_price"] = dr["scheme_price"];
                                    drv["sale_price"] = dr["sale_price"];
                                    drv["sale_amt"] = 0;
                                    drv["memo"] = string.Empty;
                                    // The lookup's "0" shows as 否 and any other value as 是.
                                    drv["item_stock"] = dr["item_stock"].ToString() == "0" ? "否" : "是";
                                    drv["combine_sta"] = dr["combine_sta"];
                                    
                                    drv.EndEdit();
                                    // Filling the last row appends a new blank row so entry can go
                                    // on.
                                    if (e.RowIndex == this.dgvDetail.RowCount - 1)
                                    {
                                        tlDetailList_AddNewRow(sender, null);
                                    }
                                }
                                else
                                {
                                    ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();

                                    if (!string.IsNullOrEmpty(master_itemno))
                                    {
                                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在，或为淘汰商品!", cellValue, master_itemno));
                                    }
                                    else
                                    {
                                        MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品!", cellValue));
                                    }
                                    return;
                                }
                                    
                               
                            }
                        }
                        break;
                    }
                //用于验证库存是否足够
                case "real_qty":
                    {
                        // The balance is read for GVar.StockNo; a negative balance is offered as
                        // 0, so a stock of -3 against an entry of 5 offers to set the quantity to
                        // 0.
                        if (SIString.TryStr(_htSysVar["replace_qty"]) == "1")
                        {
                            decimal blanceQty = _itemInfoBll.GetItemStock(GVar.StockNo, SIString.TryStr(drv["item_no"]));
                            if (SIString.TryDec(drv["real_qty"]) > blanceQty)
                            {
                                if (blanceQty < 0)
                                {
                                    blanceQty = 0;
                                }
                                if (MsgBox.ShowYesNo(string.Format("商品出库时，要货数量大于系统库存数量[{0}]，提示是否替换要货数量为系统库存", blanceQty))
                                    == DialogResult.Yes)
                                {
                                    drv["real_qty"] = blanceQty;
                                }
                            }
                        }
                        // For example 24 units at a price of 1.5 with a spec of 12 give a sub_amt
                        // of 36 and 2 cases.
                        drv["sub_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["valid_price"]);
                        drv["sale_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["sale_price"]);
                        // Uses the spec read at the start of the method, so a spec of 0 counts as
                        // 1 here.
                        drv["large_qty"] = SIString.TryDec(drv["real_qty"]) / tmp_purchase_spec;
                        
                        break;
                    }
                case "valid_price":
                    {
                        // A price change updates only sub_amt; sale_amt depends on sale_price and
                        // stays as it was.
                        drv["sub_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["valid_price"]);
                        break;
                    }
                case "large_qty":
                    {
                        // Case count times the raw purchase_spec, so 3 cases at a spec of 12 give
                        // 36 units, and a spec of 0 gives 0 units.
                        drv["real_qty"] = SIString.TryDec(drv["large_qty"]) * SIString.TryDec(drv["purchase_spec"]);

                        // Rows with combine_sta "6" skip the stock cap here, though a direct
                        // real_qty edit above does not skip them.
                        if (SIString.TryStr(_htSysVar["replace_qty"]) == "1"
                            && SIString.TryStr(drv["combine_sta"]) != "6")
                        {
                            decimal blanceQty = _itemInfoBll.GetItemStock(GVar.StockNo, SIString.TryStr(drv["item_no"]));

                            if (SIString.TryDec(drv["real_qty"]) > blanceQty)
                            {
                                if (blanceQty < 0)
                                {
                                    blanceQty = 0;
                                }
                                if (MsgBox.ShowYesNo(string.Format("商品出库时，要货数量大于系统库存数量[{0}]，提示是否替换要货数量为系统库存", blanceQty))
                                    == DialogResult.Yes)
                                {
                                    drv["real_qty"] = blanceQty;
                                    // When the stock cap is accepted, the case count is recomputed
                                    // from the new quantity.
                                    drv["large_qty"] = blanceQty / tmp_purchase_spec;
                                }
                            }
                        }
                        drv["sub_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["valid_price"]);
                        drv["sale_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["sale_price"]);
                        break;
                    }
                default: break;
            }
            
            #endregion

            // Reached by every column that did not return early, the default case included, so a
            // plain memo edit also marks the sheet changed.
            _isChange = true;
            this.dgvDetail.RecalculateSummary();
            this.dgvDetail.Refresh();
        }
        
        /// <summary>
        /// 表体窗体选择时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // An empty selection leaves the grid as it is.
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }

            if (this.dgvDetail.Rows.Count > 0)
            {
                // A trailing row with no item_no is removed from the data table so the chosen
                // items do not sit after an empty row.
                if (this.dgvDetail.DtSource.Rows[this.dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
                {
                    this.dgvDetail.DtSource.Rows.RemoveAt(this.dgvDetail.Rows.Count - 1);
                }
            }
            this.AcceptChanges();


            string tmpItemNo = string.Empty;

            // The selection is walked from the end, so rows are appended in the reverse of the
            // selection order.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                tmpItemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                string tmpItemName = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                string tmpUnitNo = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                string tmpPurchaseSpec = e.DataGridViewRows[i].Cells["purchase_spec"].Value.ToString();
                string tmpItemSize = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                string tmpItemSubNo = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();

                decimal decValidPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["valid_price"].Value);
                decimal decSalePrice = SIString.TryDec(e.DataGridViewRows[i].Cells["sale_price"].Value);
                // The selection's scheme_price becomes the row's orgi_price, as in the cell-edit
                // lookup.
                decimal decOrigiPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["scheme_price"].Value);
                string saleFlag = e.DataGridViewRows[i].Cells["status"].Value.ToString();
                string itemStock = e.DataGridViewRows[i].Cells["item_stock"].Value.ToString() == "0" ? "否" : "是";
                string tmpcombineSta = SIString.TryStr(e.DataGridViewRows[i].Cells["combine_sta"].Value);
                #region //检查是否是主商品的编码，是否为淘汰商品
                string itemstatus=string.Empty;
                // Also returns, through itemstatus, the status of the master item, which is
                // checked before the master item is looked up.
                string master_itemno = GCommonBll.GetAutoItemNo(tmpItemNo, out itemstatus);
                //不是自编码
                if (!string.IsNullOrEmpty(master_itemno))
                {
                    // A master item already in the sheet is skipped with a message that gives its
                    // row number.
                    if (this.dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", master_itemno)).Length > 0)
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", tmpItemNo, master_itemno, FindSameItem(master_itemno,-1)));
                        continue;//已存在的商品不再增加重复的行
                    }
                    if (itemstatus.Trim() == "2")
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", tmpItemNo, master_itemno));
                        continue;
                    }

                    // When the master item is found, every display and price value is replaced
                    // with the master item's data; when it is not, master_itemno is cleared and
                    // the item is added under its own code with the selection's values.
                    DataTable dt = _itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value, ucDBranchNO.Value, GVar.BranchNo, master_itemno, GPubClass.GetItemWhereModel(), "DO");
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];//一定只能有一行
                        //使用主商品编码
                        master_itemno = SIString.TryStr(dr["item_no"]);
                        tmpItemName = SIString.TryStr(dr["item_name"]);
                        tmpUnitNo = SIString.TryStr(dr["unit_no"]);
                        tmpPurchaseSpec = SIString.TryStr(dr["purchase_spec"]);
                        tmpItemSize = SIString.TryStr(dr["item_size"]);
                        tmpItemSubNo = SIString.TryStr(dr["item_subno"]);
                        decValidPrice = SIString.TryDec(dr["valid_price"]);
                        decSalePrice = SIString.TryDec(dr["sale_price"]);
                        decOrigiPrice = SIString.TryDec(dr["scheme_price"]);
                        saleFlag = SIString.TryStr(dr["status"]);
                        // Here itemStock takes the looked-up value as it is, not the 是/否 text used
                        // for the selection's own value.
                        itemStock = SIString.TryStr(dr["item_stock"]);
                        tmpcombineSta = SIString.TryStr(dr["combine_sta"]);
                        
                    }
                    else
                    {
                        master_itemno = string.Empty;
                    }
                    //单据中不允许输入重复的主商品
                }
                // ***检查单据中是否已经输入了该输入的编码，如果已经输入则不允许重复输入
                if (string.IsNullOrEmpty(master_itemno) && this.dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", tmpItemNo)).Length > 0)
                {
                    MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入", tmpItemNo,FindSameItem(tmpItemNo,-1)));
                    continue;//已存在的商品不再增加重复的行
                }
                else if (!string.IsNullOrEmpty(master_itemno) && this.dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", master_itemno)).Length > 0)
                {
                    MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", tmpItemNo, master_itemno, FindSameItem(master_itemno,-1)));
                    continue;//已存在的商品不再增加重复的行
                }

                // Obsolete items, status "2" from the selection or from the master lookup, are
                // skipped.
                if (saleFlag == "2")
                {
                    if (string.IsNullOrEmpty(master_itemno))
                    {
                        MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", tmpItemNo));
                    }
                    else
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", tmpItemNo,master_itemno));
                    }
                    continue;//已存在的商品不再增加重复的行
                }
                // A found master item is stored under the master code, not the code that was
                // picked.
                if (!string.IsNullOrEmpty(master_itemno))
                {
                    tmpItemNo = master_itemno;
                }
                #endregion

                // New rows start with zero quantities and amounts; the user enters quantities
                // afterwards.
                DataRow dtRow = this.dgvDetail.DtSource.NewRow();
                dtRow["item_no"] = tmpItemNo;
                dtRow["item_subno"] = tmpItemSubNo;
                dtRow["item_name"] = tmpItemName;
                dtRow["unit_no"] = tmpUnitNo;
                dtRow["purchase_spec"] = tmpPurchaseSpec;
                dtRow["item_size"] = tmpItemSize;
                dtRow["real_qty"] = 0;
                dtRow["large_qty"] = 0;
                dtRow["valid_price"] = decValidPrice;
                dtRow["sale_price"] = decSalePrice;
                dtRow["sub_amt"] = 0;
                dtRow["sale_amt"] = 0;
                dtRow["orgi_price"] = decOrigiPrice;
                dtRow["item_stock"] = itemStock;
                dtRow["combine_sta"] = tmpcombineSta;

                _isChange = true;
                this.dgvDetail.DtSource.Rows.Add(dtRow);
            }
            this.AcceptChanges();
        }

        /// <summary>
        /// 判断主表数据是否合法
        /// </summary>
        /// <returns></returns>
        protected override bool MasterDataValiad()
        {
            //判断总单信息是否录入完整
            ucConsigner.CheckData();

            // The in-branch is checked first, and the Substring call further down needs it to be
            // non-empty.
            if (string.IsNullOrEmpty(this.ucDBranchNO.Value))
            {
                MsgBox.Show("请选择调入分店！");
                return false;
            }
            // Runs only when part_approve_in_hq is "1" and the voucher text contains AP anywhere;
            // a voucher that cannot be loaded, or an in-branch with no branch row, passes this
            // check.
            if (!string.IsNullOrEmpty(this.ucVoucherNo.Value) && !string.IsNullOrEmpty(this.ucDBranchNO.Value)
            && SIString.TryStr(_htSysVar["part_approve_in_hq"]) == "1" && this.ucVoucherNo.Value.Contains("AP"))
            {
                DataTable dt = _branchInfoBll.GetBranchInfo(this.ucDBranchNO.Value);
                if (dt != null && dt.Rows.Count > 0)
                {
                    t_im_sheet_master model = _baseSheetBll.GetEntity(this.ucVoucherNo.Value) as t_im_sheet_master;
                    // other_appr_flag must be "1" for a direct store-to-store transfer voucher to
                    // be used.
                    if (model != null && model.other_appr_flag != "1")
                    {
                        MsgBox.Show("店间的商品直接调拨必须经过总部审批!");
                        return false;
                    }
                }
            }

            if (string.IsNullOrEmpty(this.ucBranchNO.Value))
            {
                MsgBox.Show("请选择调出仓库！");
                return false;
            }

            // Only the first three characters of the in-branch are looked up, so 00101 is checked
            // as branch 001.
            DataTable dtBranch = _branchInfoBll.GetBranchInfo(this.ucDBranchNO.Value.Substring(0, 3));
            if (dtBranch == null || dtBranch.Rows.Count < 1)
            {
                MsgBox.Show("分店不存在！");
                return false;
            }
            string tradeFlag = SIString.TryStr(dtBranch.Rows[0]["trade_type"]);

            // An exact string comparison, so the out-warehouse and in-branch codes must differ in
            // every character to pass.
            if (this.ucBranchNO.Value.Equals(this.ucDBranchNO.Value))
            {
                MsgBox.Show("调出仓库与调入分店不能相同！");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// 判断明细是否合法
        /// </summary>
        /// <returns></returns>
        protected override bool DetailDataValiad()
        {
            // Set before the base validation is called.
            _IsPriceEmpty = true;

            if (!base.DetailDataValiad())
            {
                return false;
            }

            string item_no = string.Empty;
            decimal real_qty = 0;
            decimal incrQty = 0;

            // GetDetailEntityData counts only rows with an item_no, so a grid of blank rows is
            // refused here.
            if (GetDetailEntityData(_domainModel).Count <= 0)
            {
                MsgBox.Show("没有明细数据，不能保存");
                return false;
            }

            // incrQty is reset to 0 on each row, so the comparison is simply real_qty against the
            // out-warehouse balance.
            for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)//单据中数量的判断
            {
                real_qty = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["real_qty"]);

                incrQty = 0;

                item_no = this.dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                string combine_sta = SIString.TryStr(this.dgvDetail.DtSource.Rows[i]["combine_sta"]);
                string item_stock = SIString.TryStr(this.dgvDetail.DtSource.Rows[i]["item_stock"]);

                // Rows with no item, bundle rows (combine_sta "1", expanded below), combine_sta
                // "6" and item_stock "1" skip the stock check.
                if (!string.IsNullOrEmpty(item_no)
                    && combine_sta != "1"
                    && item_stock != "1"
                    && combine_sta != "6")
                {
                    // stock_base_ctrl forbids short stock outright; otherwise stock_check only
                    // asks whether to go on; with both off no stock check is made.
                    if (_stockCtrl)
                    {
                        if ((real_qty + incrQty) > _itemInfoBll.GetItemStock(SIString.TryStr(this.ucBranchNO.Value), item_no))
                        {
                            // The current cell moves to the short row's quantity before the
                            // message so the user sees which row failed.
                            this.dgvDetail.CurrentCell = this.dgvDetail["real_qty", i];
                            MsgBox.Show(string.Format("商品[{0}]库存量不足，不允许出库!", item_no));
                            return false;
                        }
                    }
                    else
                    {
                        if (_stockCheck)
                        {
                            if ((real_qty + incrQty) > _itemInfoBll.GetItemStock(SIString.TryStr(this.ucBranchNO.Value), item_no))
                            {
                                this.dgvDetail.CurrentCell = this.dgvDetail["real_qty", i];
                                if (MsgBox.ShowYesNo(string.Format("商品[{0}]库存量不足，是否继续出库?", item_no)) != DialogResult.Yes)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            if (this.dgvDetail.DtSource.Rows.Count == 0)
            {
                MsgBox.ShowOK("明细数据不能为空！");
                return false;
            }
            #region 添加组合商品明细
            // Clone copies only the table's columns, giving an empty table with the grid's schema
            // for the expanded rows.
            DataTable dtbinditem = this.dgvDetail.DtSource.Clone();
            Boolean bneedchanged = false;
            List<string> lstitem_no = new List<string>();

            foreach (DataRow dr in this.dgvDetail.DtSource.Rows)
            {
                string item_no1 = SIString.TryStr(dr["item_no"]).Trim();
                decimal real_qty1 = SIString.TryDec(dr["real_qty"]);
                decimal valid_price = SIString.TryDec(dr["valid_price"]);
                ListParams p = new ListParams();
                p.Add("item_no", ComparOperators.Equal, ParamDataType.String, item_no1);
                // Every row, blank rows included, is looked up by item_no to read its combine_sta.
                DataTable dtsource = this._itemInfoBll.Select(p);
                if (dtsource != null && dtsource.Rows.Count > 0)
                {
                    DataRow drMain = dtsource.Rows[0];
                    string combine_sta = SIString.TryStr(drMain["combine_sta"]);
                    if (combine_sta == "1")//捆绑组合
                    {
                        bneedchanged = true;
                        // Lowercase keys let the removal loop below match item numbers regardless
                        // of case.
                        lstitem_no.Add(item_no1.ToLower());
                        BDItemCombsplitBll bditemcombsplitbll = new BDItemCombsplitBll();
                        ListParams p1 = new ListParams();
                        p1.Add("comb_item_no", ComparOperators.Equal, ParamDataType.String, item_no1);
                        DataTable dtCombsplit = bditemcombsplitbll.Select(p1);
                        if (dtCombsplit != null && dtCombsplit.Rows.Count > 0)
                        {
                            decimal decTotalItemqty = 0;//组合商品中的最小商品单元的个数，捆绑中有1个A，1个B，1个C则decTotalItemqty＝3
                            foreach (DataRow dritem1 in dtCombsplit.Rows)
                            {
                                // For example a bundle of 1 A and 2 B gives a total of 3, and a
                                // bundle price of 9 gives each unit a price of 3.
                                decTotalItemqty = decTotalItemqty + SIString.TryDec(dritem1["item_qty"]);
                            }
                            // Every component unit gets the same price, the bundle price divided
                            // by the unit count, whatever its own price.
                            decimal decValidpricefact = valid_price / decTotalItemqty;//捆绑商品中的最小单元商品的取价
                            foreach (DataRow dritem1 in dtCombsplit.Rows)
                            {
                                string combine_item_no = SIString.TryStr(dritem1["item_no"]);//最小单元商品的货号
                                decimal combine_item_qty = SIString.TryDec(dritem1["item_qty"]);//最小单元商品的货号的个数
                                DataTable dtbsourceAdd = this._itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value, ucDBranchNO.Value, GVar.BranchNo, combine_item_no, GPubClass.GetItemWhereModel(), "DO");
                                if (dtbsourceAdd != null && dtbsourceAdd.Rows.Count > 0)
                                {
                                    DataRow drbaddno = dtbsourceAdd.Rows[0];
                                    // A bundle quantity of 4 with 2 A per bundle gives 8 units of
                                    // A.
                                    decimal combine_item_qtyfact = (real_qty1 * combine_item_qty);
                                    decimal sale_price = SIString.TryDec(drbaddno["sale_price"]);
                                    decimal purchase_spec = SIString.TryDec(drbaddno["purchase_spec"]);
                                    // A spec of 0 or less counts as 1 for the case count of the
                                    // expanded row.
                                    if (purchase_spec <= 0)
                                    {
                                        purchase_spec = 1;//包装规格小于等于0时默认为1
                                    }
                                    //计算出 真正的商品明细中可能已经存在该商品了，则将其的real_qty累积上去
                                    DataRow[] dradd1 = this.dgvDetail.DtSource.Select(string.Format("item_no='{0}'", combine_item_no.Replace("'", "''")));
                                    if (dradd1 != null && dradd1.Length > 0)
                                    {//已存在
                                        lstitem_no.Add(combine_item_no.ToLower());
                                        combine_item_qtyfact = SIString.TryDec(dradd1[0]["real_qty"]) + combine_item_qtyfact;
                                    }

                                    DataRow drinsert = dtbinditem.NewRow();
                                    drinsert["item_no"] = drbaddno["item_no"];
                                    drinsert["item_subno"] = drbaddno["item_subno"];
                                    drinsert["item_name"] = drbaddno["item_name"];
                                    drinsert["unit_no"] = drbaddno["unit_no"];
                                    drinsert["purchase_spec"] = drbaddno["purchase_spec"];
                                    drinsert["real_qty"] = combine_item_qtyfact;
                                    drinsert["large_qty"] = combine_item_qtyfact / purchase_spec;
                                    // A component that already had its own row also takes the
                                    // bundle unit price, since its old row is replaced.
                                    drinsert["valid_price"] = decValidpricefact;
                                    drinsert["sub_amt"] = combine_item_qtyfact * (decValidpricefact);
                                    drinsert["sale_price"] = sale_price;
                                    drinsert["sale_amt"] = combine_item_qtyfact * sale_price;
                                    drinsert["orgi_price"] = drbaddno["scheme_price"];
                                    drinsert["item_stock"] = drbaddno["item_stock"];
                                    dtbinditem.Rows.Add(drinsert);
                                }
                            }
                        }
                    }
                }
            }
            if (bneedchanged)
            {
                // Rows are removed from the end so earlier indexes stay valid while the table
                // shrinks.
                MsgBox.Show("捆绑商品将被转换成成份商品！");
                if (this.dgvDetail.DtSource.Rows.Count > 0)
                {
                    for (int i = this.dgvDetail.DtSource.Rows.Count - 1; i >= 0; i--)
                    {
                        string item_no1 = this.dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                        if (lstitem_no.Contains(item_no1.ToLower()))
                        {
                            this.dgvDetail.DtSource.Rows.RemoveAt(i);
                        }
                    }
                    this.dgvDetail.DtSource.AcceptChanges();
                }
                // combine_sta, memo and item_size are not copied to the new rows, so the expanded
                // rows carry none of them.
                foreach (DataRow drb1 in dtbinditem.Rows)
                {
                    DataRow dr = this.dgvDetail.DtSource.NewRow();
                    dr["item_no"] = drb1["item_no"];
                    dr["item_subno"] = drb1["item_subno"];
                    dr["item_name"] = drb1["item_name"];
                    dr["unit_no"] = drb1["unit_no"];
                    dr["purchase_spec"] = drb1["purchase_spec"];
                    dr["real_qty"] = drb1["real_qty"];
                    dr["large_qty"] = drb1["large_qty"];
                    dr["valid_price"] = drb1["valid_price"];
                    dr["sub_amt"] = drb1["sub_amt"];
                    dr["sale_price"] = drb1["sale_price"];
                    dr["sale_amt"] = drb1["sale_amt"];
                    dr["orgi_price"] = drb1["orgi_price"];
                    dr["item_stock"] = drb1["item_stock"];
                    this.dgvDetail.DtSource.Rows.Add(dr);
                }
                this.dgvDetail.DtSource.AcceptChanges();
            }
            #endregion

            // Validation changes the grid as a side effect: once this returns true, bundle rows
            // have become component rows.
            return true;
        }

        /// <summary>
        /// 获取主单数据，用于保存
        /// </summary>
        /// <returns></returns>
        protected override IEntity GetMasterEntityData()
        {
            // Ends the edit in progress so the Sum below includes the last typed value.
            this.dgvDetail.EndEdit();
            this.dgvDetail.DtSource.AcceptChanges();

            t_im_sheet_master sheet_model;
            // Only a new sheet gets a fresh entity; a saved sheet updates the entity
            // InitSheetMaster loaded.
            if (_sheetState == SheetState.Init)
            {
                sheet_model = new t_im_sheet_master();
            }
            else
            {
                sheet_model = (t_im_sheet_master)_domainModel;
            }

            sheet_model.trans_no = _transNo.ToString();

            sheet_model.db_no = "-";
            sheet_model.branch_no = this.ucBranchNO.Value;
            sheet_model.d_branch_no = this.ucDBranchNO.Value;
            sheet_model.order_man = this.ucConsigner.Value;
            sheet_model.voucher_no = this.ucVoucherNo.Value;
            // An existing approve_flag is kept; only an empty one is set to "0".
            if (string.IsNullOrEmpty(sheet_model.approve_flag))
            {
                sheet_model.approve_flag = "0";
            }
            // The header total is the sum of sub_amt over every row of the data table.
            sheet_model.sheet_amt = SIString.TryDec(this.dgvDetail.DtSource.Compute("Sum(sub_amt)", ""));
            // The operator, the date and the other_appr fields are overwritten with the current
            // operator and time on every save.
            sheet_model.oper_id = GOper.OperId;
            sheet_model.oper_date = DateTime.Now;
            sheet_model.other_appr_man = GOper.OperId;
            sheet_model.other_appr_date = DateTime.Now;
            sheet_model.memo = txtMemo.Text.Trim();
            return sheet_model;
        }
        /// <summary>
        /// 获取明细数据，用于保存
        /// </summary>
        /// <param name="masterEntity">总单实体</param>
        /// <returns></returns>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            // The sheet number comes from the master entity passed in; DetailDataValiad calls this
            // with _domainModel only to count rows.
            t_im_sheet_master _master_model = (t_im_sheet_master)masterEntity;

            List<IEntity> detail_list = new List<IEntity>();
            t_im_sheet_detail _detail_model;

            for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)
            {
                // Rows without an item_no are left out, which drops the blank entry row.
                if (!string.IsNullOrEmpty(this.dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    _detail_model = new t_im_sheet_detail();
                    // Only these columns reach the saved detail; names, units, sizes and sale_amt
                    // stay in the grid alone.
                    _detail_model.sheet_no = _master_model.sheet_no;
                    _detail_model.flow_id = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["flow_id"].ToString());
                    _detail_model.item_no = this.dgvDetail.DtSource.Rows[i]["item_no"].ToString();
                    _detail_model.real_qty = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["real_qty"].ToString());
                    _detail_model.large_qty = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["large_qty"].ToString());
                    _detail_model.orgi_price = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["orgi_price"].ToString());
                    _detail_model.valid_price = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["valid_price"].ToString());
                    _detail_model.sub_amt = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["sub_amt"].ToString());
                    _detail_model.sale_price = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["sale_price"].ToString());
                    _detail_model.memo = SIString.TryStr(this.dgvDetail.DtSource.Rows[i]["memo"]);
                    detail_list.Add(_detail_model);
                }
            }

            return detail_list;
        }

        /// <summary>
        /// POS打印
        /// </summary>
        /// <returns></returns>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> printList = new List<PrintString>();
            printList.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            printList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            printList.Add(new PrintString("调入分店:" + this.ucDBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            printList.Add(new PrintString("调出仓库:" + this.ucBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            printList.Add(new PrintString("单    号:" + this.uctlSheetNo.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            printList.Add(new PrintString("原始单号:" + this.ucVoucherNo.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            // The confirmer line is printed only when a confirmer is shown.
            if (this.uctvConfirmMan.Value.Trim() != "")
            {
                printList.Add(new PrintString("审 核 人:" + this.uctvConfirmMan.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            }
            printList.Add(new PrintString("时    间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            printList.Add(new PrintString("备    注:" + this.txtMemo.Text.Trim(), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            //打印表体信息
            GPrinter.GetDetailTitle(printList);
            string tmpdetail = string.Empty;
            string _CanUseItemSubNo = "0";
            try
            {
                // If reading sheet_posprint throws, the exception is ignored and the value stays
                // "0".
                _CanUseItemSubNo = GCommonBll.GetSysParm("000", "sheet_posprint", "0"); 
            }
            catch (Exception)
            {
            }
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                tmpdetail = string.Empty;
                string tmpItemNo = SIString.TryStr(dr["item_no"]) + "/" + SIString.TryStr(dr["item_name"]);
                // With sheet_posprint "0" the item line shows sub-number and name; any other value
                // shows item number and name.
                if (_CanUseItemSubNo == "0")
                {
                    tmpItemNo = SIString.TryStr(dr["item_subno"]) + "/" + SIString.TryStr(dr["item_name"]);
                }
                // Each detail line is item text, price, quantity and amount, padded to the
                // PrintInfo column widths, with numbers shown to two decimals.
                tmpdetail = PrintString.PrintStrAlignEx(tmpItemNo, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                tmpdetail += PrintString.PrintStrAlignEx(SIString.TryDec(dr["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                tmpdetail += PrintString.PrintStrAlignEx(SIString.TryDec(dr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                tmpdetail += PrintString.PrintStrAlignEx(SIString.TryDec(dr["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                printList.Add(new PrintString(tmpdetail));
            }
            printList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            tmpdetail = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            tmpdetail += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // The totals line leaves the price column blank and sums quantity and amount over all
            // rows.
            tmpdetail += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            tmpdetail += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
            printList.Add(new PrintString(tmpdetail));

            printList.Add(new PrintString(string.Empty));
            printList.Add(new PrintString("业 务 员:" + this.ucConsigner.ObjName));
            printList.Add(new PrintString(string.Empty));
            printList.Add(new PrintString("取货签名:"));
            printList.Add(new PrintString(string.Empty));
            printList.Add(new PrintString("收货签名:"));
            printList.Add(new PrintString(string.Empty));

            return printList;
        }
        /// <summary>
        /// 返回批量表达式编辑项
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetEditExprEditCol()
        {
            // Columns a batch expression may write.
            return new List<string>() { "real_qty", "large_qty", "valid_price" };
        }
        /// <summary>
        /// 返回批量表达式可用项
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetEditExprCanUseCol()
        {
            // Columns a batch expression may read; orgi_price can be read but not written.
            return new List<string>() { "real_qty", "large_qty", "valid_price", "orgi_price" };
        }

        /// <summary>
        /// Merges imported quantities into _DtImprot: an item already there has its quantity added,
        /// a new item gets a row from one batch lookup, and items that are missing or not on sale
        /// go to _DtNotImport with a reason.
        /// </summary>
        protected override void NewImportS3(DataTable dtIn)
        {
            //如果在UC下沉时中数据已经检查出错直接返回
            if (dtIn == null || dtIn.Rows.Count == 0)
            {
                return;
            }

            // One query for all imported items through an IN list, instead of one lookup per row.
            string preItemStr = GenWhereIn(dtIn);

            t_bd_item_info_select select = GPubClass.GetItemWhereModel();
            select.LastWhereSql = string.Format(" AND RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0})", preItemStr); 
            this._DtPreItem = this._itemInfoBll.GetItemInfoByDcm(ucDBranchNO.Value, ucBranchNO.Value, GVar.BranchNo, select, "DO");//获取分店商品的数据

            foreach (DataRow dr in dtIn.Rows)
            {
                string item_no = dr["item_no"].ToString().Trim();
                decimal qty = SIString.TryDec(dr["qty"]);
                decimal tmp_purchase_spec = 1;

                // For example an existing 10 plus an import of 5 gives 15, and with a spec of 5
                // the case count becomes 3; amounts are recomputed from the new quantity.
                if (_DtImprot.Columns.Contains("real_qty"))
                {
                    DataRow[] exitRows = _DtImprot.Select(string.Format("item_no='{0}'", item_no));
                    //已经存在 则进行累加 这里注意箱数的修正
                    if (exitRows != null && exitRows.Length > 0)
                    {
                        //已经存在则进行累计其数量
                        exitRows[0]["real_qty"] = SIString.TryDec(exitRows[0]["real_qty"]) + qty;
                        if (SIString.TryDec(exitRows[0]["purchase_spec"]) != 0)
                        {
                            tmp_purchase_spec = SIString.TryDec(exitRows[0]["purchase_spec"]);
                        }
                        exitRows[0]["large_qty"] = SIString.TryDec(exitRows[0]["real_qty"]) / tmp_purchase_spec;
                        //重新计算小计价格
                        exitRows[0]["sub_amt"] = SIString.TryDec(exitRows[0]["real_qty"]) * SIString.TryDec(exitRows[0]["valid_price"]);
                        exitRows[0]["sale_amt"] = SIString.TryDec(exitRows[0]["real_qty"]) * SIString.TryDec(exitRows[0]["sale_price"]);
                        continue;
                    }
                }

                DataRow[] dtrs = _DtPreItem.Select(string.Format("item_no='{0}'", item_no));
                //根据商品编号获取数据
                if (dtrs != null && dtrs.Length > 0)
                {
                    string saleFlag = dtrs[0]["sale_flag"].ToString().Trim();
                    // Any sale_flag other than "0" keeps the item out of the import.
                    if (saleFlag != "0")
                    {
                        _DtNotImport.Rows.Add(new object[] { item_no, "商品为淘汰或停售商品!" });
                        continue;
                    }
                    if (SIString.TryDec(dtrs[0]["purchase_spec"]) != 0)
                    {
                        tmp_purchase_spec = SIString.TryDec(dtrs[0]["purchase_spec"]);
                    }
                    DataRow nRow = _DtImprot.NewRow();
                    nRow["item_no"] = dtrs[0]["item_no"];
                    nRow["item_subno"] = dtrs[0]["item_subno"];
                    nRow["item_name"] = dtrs[0]["item_name"];
                    nRow["unit_no"] = dtrs[0]["unit_no"];
                    nRow["purchase_spec"] = dtrs[0]["purchase_spec"];
                    nRow["item_size"] = dtrs[0]["item_size"];

                    nRow["real_qty"] = qty;
                    // The spec falls back to 1 when the item's purchase_spec is 0, so the division
                    // is safe.
                    nRow["large_qty"] = qty / tmp_purchase_spec;
                    
                    //修改时需要使用的字段
                    nRow["valid_price"] = dtrs[0]["valid_price"];
                    nRow["sub_amt"] = qty * SIString.TryDec(nRow["valid_price"]);

                    nRow["sale_price"] = dtrs[0]["sale_price"];
                    nRow["sale_amt"] = qty * SIString.TryDec(nRow["sale_price"]);

                    // As elsewhere in this form, the delivery price column is filled from
                    // scheme_price.
                    nRow["orgi_price"] = dtrs[0]["scheme_price"];//配送价格
                    nRow["memo"] = string.Empty;

                    _DtImprot.Rows.Add(nRow);
                }
                else
                {
                    // Items missing from the batch result are listed with a reason instead of
                    // being added.
                    _DtNotImport.Rows.Add(new object[] { item_no, "商品不存在或为淘汰商品！" });
                }
            }

        }

        /// <summary>
        /// 打印
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            _printInitData.DgvCols = this.dgvDetail.ListColumn;
            _printInitData.PrintReportFileName = "";
            _printInitData.PrintSheetType = PrintSheetTypeEnum.SheetDO;
            Dictionary<string, object> ParamterValues = new Dictionary<string, object>();
            ParamterValues.Add("ItemTable", dgvDetail.DtSource);
            ParamterValues.Add("sheet_no", uctlSheetNo.Value);
            ParamterValues.Add("print_title", "直调出库单");
            ParamterValues.Add("order_no",ucVoucherNo.Value);
            ParamterValues.Add("operatorName", uctvOperId.Value);
            ParamterValues.Add("order_man",ucConsigner.ObjName);
            // The operation date is parsed back from the text shown in its control.
            ParamterValues.Add("oper_date",DateTime.Parse(uctvOperDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            ParamterValues.Add("branch_name", ucDBranchNO.ObjName); 
            ParamterValues.Add("d_branch_name", ucBranchNO.ObjName); 
            ParamterValues.Add("memo", txtMemo.Text); 
            ParamterValues.Add("confirm_man", uctvConfirmMan.Value); 
            // An empty approval date prints as empty; otherwise it is parsed from its control and
            // reformatted.
            ParamterValues.Add("work_date", this.uctvWorkDate.Value=="" ? "" : DateTime.Parse(uctvWorkDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            // Any state other than Save prints the approved text.
            ParamterValues.Add("sheet_status", _sheetState == SheetState.Save? "已保存" : "已审核"); 
            _printInitData.ParamterValues = ParamterValues;
            PrintSheet2.PrintSheet(_printInitData);
        }

        protected override void InitOnceOnLoad()
        {
            // Loads the electronic scale parameters.
            InitParams.InitElectronicScaleParams();
        }

        #endregion
    }
}
