/*
 * Drives an editing form for a request to move goods between two branches, made of a header and a
 * grid of item lines. The header holds the requesting branch (for new sheets, the current branch),
 * the shipping branch, a salesman and an optional purchase receipt. The grid lines hold quantity,
 * unit quantity, price and amount. The form overrides the base sheet form's hooks. InitSheetMaster
 * loads an existing sheet or sets up a new one and fixes _sheetState, and the grid-edit and
 * batch-pick handlers resolve item codes and recompute amounts. Before saving, DetailDataValiad
 * can replace combo items with their component items. GetMasterEntityData then builds the header,
 * and GetDetailEntityData builds the lines and adds their amounts into that header's sheet_amt.
 * System parameters read once into _htSysVar steer column visibility, pending-request prompts and
 * the default pay date.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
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
using EVMETOR.FOOD.Client.Template;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// Sheet form for the AP transaction type, stored through t_im_sheet_master and
    /// t_im_sheet_detail. The header's branch_no holds the shipping branch and d_branch_no holds
    /// the requesting branch; loading and saving both use this mapping.
    /// </summary>
    public class FrmSheetAP : FrmSheet
    {
        /// <summary>
        /// Header BLL for this sheet type. The constructor also assigns it to _baseSheetBll, so the
        /// same object loads the header in InitSheetMaster and, through the base reference, the
        /// detail rows.
        /// </summary>
        private IMSheetMasterBll _iMSheetMasterBll = new IMSheetMasterBll();
        /// <summary>
        /// Used only to read the purchase receipt picked in ucVoucherNo and that receipt's lines.
        /// </summary>
        private PMSheetMasterBll _pmSheetMasterBll = new PMSheetMasterBll();
        /// <summary>
        /// Item lookups used throughout: by sub number, by branch pair for entry and import,
        /// pending request sheets, weighing mode, branch price and combo status.
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        /// <summary>
        /// Supplies the auxiliary-unit list that feeds the unit_no2 combo column.
        /// </summary>
        private BDBaseCodeBll _baseInfoBll = new BDBaseCodeBll();
        private BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();
        /// <summary>
        /// System parameters by name. Defaults are put in by the constructor, and later reads go
        /// through SIString.TryInt or Equals("1"). Keys read in this form are
        /// branch_order_disp_item_subno, prompt_in_poyh and sh_def_pay_date.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();


        /// <summary>
        /// Sets the transaction type and an empty header model before loading parameters and
        /// building controls, then adjusts the layout for small screens.
        /// </summary>
        public FrmSheetAP()
        {
            _transNo = SheetTransNo.AP;
            _domainModel = new t_im_sheet_master();
            // Pointing the base BLL at the IM header BLL lets the base class's shared save and
            // load paths work on this sheet type.
            _baseSheetBll = _iMSheetMasterBll;

            // Defaults are seeded before GetSysParm receives the table, so any key it leaves
            // untouched keeps the value given here.
            _htSysVar.Add("di_ctrl", "0");
            _htSysVar.Add("stop_qty", "0");
            _htSysVar.Add("stop_vailprice", "0");
            _htSysVar.Add("delivery_order", "0");
            _htSysVar.Add("prompt_in_poyh", "1");
            // Stored as an int rather than a string. The reader uses TryInt, so either form works:
            // with 10, a sheet without a pay date gets today plus 10 days.
            _htSysVar.Add("sh_def_pay_date", 10);
            _htSysVar.Add("part_approve_in_hq", "0");
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            GCommonBll.GetSysParm("000", _htSysVar);
            _SkipAutoTransItemWhenImport = false;

            // InitializeComponent lays the header out for a wide screen. The block below repeats
            // most of those settings and overrides them when the screen is small.
            InitializeComponent();
            var screenRect = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            // Applies when either dimension is small. For example, 1024x600 matches because its
            // height is 600. The compact layout narrows the memo (473 instead of 635), the
            // sheet-number line and the pickers, and pulls the audit column left from x 747 to
            // about 583.
            if (screenRect.Width <= 800 || screenRect.Height <= 600)
            {
                this.txtMemo.Anchor =   AnchorStyles.Left;
                this.txtMemo.ByteCount =  60;
                this.txtMemo.ImeMode =  ImeMode.NoControl;
                this.txtMemo.Location =  new System.Drawing.Point(78, 115);
                this.txtMemo.MaxLength =  30;
                this.txtMemo.Name =  "txtMemo";
                this.txtMemo.Size =  new System.Drawing.Size(473, 21);
                this.txtMemo.TabIndex =  103;

                this.lbmeno.Anchor =   AnchorStyles.Left;
                this.lbmeno.AutoSize =  true;
                this.lbmeno.BackColor = Color.Transparent;
                this.lbmeno.Location = new System.Drawing.Point(16, 119);
                this.lbmeno.Name = "lbmeno";
                this.lbmeno.Size = new System.Drawing.Size(59, 12);
                this.lbmeno.TabIndex = 104;
                this.lbmeno.Text = "备    注:";
                this.lbmeno.UserProperty =  "";

                // The salesman picker's code and name boxes shrink from 80/150 to 60/100 in the
                // compact layout.
                this.ucConsigner.Ctl1Width = 60;
                this.ucConsigner.Ctl2Width = 100;
                this.ucConsigner.isButtonEnable =  true;
                this.ucConsigner.isEnable =  true;
                this.ucConsigner.IsValidate =  true;
                this.ucConsigner.Location = new System.Drawing.Point(15, 87);
                this.ucConsigner.Name = "ucConsigner";
                this.ucConsigner.ObjName =  "";
                this.ucConsigner.SearchFlag =  SearchCodeFlag.All_IPOS;
                this.ucConsigner.Size = new System.Drawing.Size(350, 23);
                this.ucConsigner.TabIndex = 102;
                this.ucConsigner.Title = "业 务 员:";
                this.ucConsigner.Value =  "";

                this.lbSheetNo.Anchor =   AnchorStyles.Left;
                this.lbSheetNo.AutoSize =  true;
                this.lbSheetNo.BackColor = Color.Transparent;
                this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.lbSheetNo.Location = new System.Drawing.Point(23, 37);
                this.lbSheetNo.Name = "lbSheetNo";
                this.lbSheetNo.Size = new System.Drawing.Size(52, 12);
                this.lbSheetNo.TabIndex = 101;
                this.lbSheetNo.Text = "单  号:";
                this.lbSheetNo.UserProperty =  "";

                // The four read-only audit fields (creator, creation date, approver, approval
                // date) move to x 582–584 so they fit an 800-pixel-wide window.
                this.uctvWorkDate.Anchor =   AnchorStyles.Left;
                this.uctvWorkDate.ByteCount =  20000;
                this.uctvWorkDate.CtlWidth =  120;
                this.uctvWorkDate.isReadOnly =  true;
                this.uctvWorkDate.Location = new System.Drawing.Point(584, 110);
                this.uctvWorkDate.Name = "uctvWorkDate";
                this.uctvWorkDate.PasswordChar = ((char)(0));
                this.uctvWorkDate.Size = new System.Drawing.Size(187, 23);
                this.uctvWorkDate.TabIndex = 99;
                this.uctvWorkDate.TextType =  EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvWorkDate.Title = "审核日期:";
                this.uctvWorkDate.txtEnabled =  true;
                this.uctvWorkDate.Value =  "";

                this.ucDBranchNO.Ctl1Width = 60;
                this.ucDBranchNO.Ctl2Width = 100;
                this.ucDBranchNO.isButtonEnable =  true;
                this.ucDBranchNO.isEnable =  true;
                this.ucDBranchNO.IsValidate =  true;
                this.ucDBranchNO.Location = new System.Drawing.Point(286, 58);
                this.ucDBranchNO.Name = "ucDBranchNO";
                this.ucDBranchNO.ObjName =  "";
                this.ucDBranchNO.SearchFlag =  SearchCodeFlag.PosFlag;
                this.ucDBranchNO.Size = new System.Drawing.Size(265, 23);
                this.ucDBranchNO.TabIndex = 100;
                this.ucDBranchNO.Title = "发货分店:";
                this.ucDBranchNO.Value =  "";

                this.uctvConfirmMan.Anchor =   AnchorStyles.Left;
                this.uctvConfirmMan.ByteCount =  20000;
                this.uctvConfirmMan.CtlWidth =  120;
                this.uctvConfirmMan.isReadOnly =  true;
                this.uctvConfirmMan.Location = new System.Drawing.Point(584, 83);
                this.uctvConfirmMan.Name = "uctvConfirmMan";
                this.uctvConfirmMan.PasswordChar = ((char)(0));
                this.uctvConfirmMan.Size = new System.Drawing.Size(185, 22);
                this.uctvConfirmMan.TabIndex = 98;
                this.uctvConfirmMan.TextType =  EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvConfirmMan.Title = "审 核 人:";
                this.uctvConfirmMan.txtEnabled =  true;
                this.uctvConfirmMan.Value =  "";

                this.uctvOperDate.Anchor =   AnchorStyles.Left;
                this.uctvOperDate.ByteCount =  20000;
                this.uctvOperDate.CtlWidth =  120;
                this.uctvOperDate.isReadOnly =  true;
                this.uctvOperDate.Location = new System.Drawing.Point(583, 57);
                this.uctvOperDate.Name = "uctvOperDate";
                this.uctvOperDate.PasswordChar = ((char)(0));
                this.uctvOperDate.Size = new System.Drawing.Size(187, 22);
                this.uctvOperDate.TabIndex = 97;
                this.uctvOperDate.TextType =  EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvOperDate.Title = "制单日期:";
                this.uctvOperDate.txtEnabled =  true;
                this.uctvOperDate.Value =  "";

                this.uctvOperId.Anchor =   AnchorStyles.Left;
                this.uctvOperId.ByteCount =  20000;
                this.uctvOperId.CtlWidth =  120;
                this.uctvOperId.isReadOnly =  true;
                this.uctvOperId.Location = new System.Drawing.Point(582, 31);
                this.uctvOperId.Name = "uctvOperId";
                this.uctvOperId.PasswordChar = ((char)(0));
                this.uctvOperId.Size = new System.Drawing.Size(186, 21);
                this.uctvOperId.TabIndex = 96;
                this.uctvOperId.TextType =  EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvOperId.Title = "制 单 人:";
                this.uctvOperId.txtEnabled =  true;
                this.uctvOperId.Value =  "";

                // The requesting branch picker stays disabled and unvalidated here as in the wide
                // layout; InitSheetMaster fills it from the sheet.
                this.ucBranchNO.Ctl1Width = 60;
                this.ucBranchNO.Ctl2Width = 100;
                this.ucBranchNO.isButtonEnable =  false;
                this.ucBranchNO.isEnable =  false;
                this.ucBranchNO.IsValidate =  false;
                this.ucBranchNO.Location = new System.Drawing.Point(15, 58);
                this.ucBranchNO.Name = "ucBranchNO";
                this.ucBranchNO.ObjName =  "";
                this.ucBranchNO.SearchFlag =  SearchCodeFlag.SelfName;
                this.ucBranchNO.Size = new System.Drawing.Size(267, 23);
                this.ucBranchNO.TabIndex = 95;
                this.ucBranchNO.Title = "申请分店:";
                this.ucBranchNO.Value =  "";

                this.uctlSheetNo.Anchor =   AnchorStyles.Left;
                this.uctlSheetNo.CtlWidth =  472;
                this.uctlSheetNo.isReadOnly =  true;
                this.uctlSheetNo.Location = new System.Drawing.Point(72, 30);
                this.uctlSheetNo.Name = "uctlSheetNo";
                this.uctlSheetNo.Size = new System.Drawing.Size(478, 22);
                this.uctlSheetNo.TabIndex = 94;
                this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.uctlSheetNo.Value =  "";


                // The purchase receipt picker shrinks to 269 wide at x 282 so it sits beside the
                // salesman picker.
                this.ucVoucherNo.BackValue =  null;
                this.ucVoucherNo.CtlWidth =  172;
                this.ucVoucherNo.isButtonEnable =  true;
                this.ucVoucherNo.isEnable =  true;
                this.ucVoucherNo.Location = new System.Drawing.Point(282, 87);
                this.ucVoucherNo.MuteChoose =  false;
                this.ucVoucherNo.Name = "ucVoucherNo";
                this.ucVoucherNo.SearchFlag =  SearchCodeFlag.PM | SearchCodeFlag.Selfflag;
                this.ucVoucherNo.Size = new System.Drawing.Size(269, 23);
                this.ucVoucherNo.TabIndex = 105;
                this.ucVoucherNo.Title = "采购收货:";
                this.ucVoucherNo.TitleIsVisble =  true;
                this.ucVoucherNo.Value =  "";
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor, so parameters and controls exist first, and
        /// then stores the number that InitSheetMaster loads. A number with no matching header
        /// makes the form start as a new sheet.
        /// </summary>
        public FrmSheetAP(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }


        #region 重写父类方法

        /// <summary>
        /// Removes the handler before adding it, so calling this hook more than once does not
        /// attach ucOrder_ButtonClick twice.
        /// </summary>
        protected override void InitMasterComponent()
        {
            this.ucVoucherNo.SelectRetBack -= new UCSearchCode.ControlClick(ucOrder_ButtonClick);
            this.ucVoucherNo.SelectRetBack += new UCSearchCode.ControlClick(ucOrder_ButtonClick);
        }

        /// <summary>
        /// Runs when a purchase receipt is chosen. It copies that receipt's branch_no into the
        /// shipping branch and its order_man into the salesman, then replaces all current grid rows
        /// with the receipt's lines. If the receipt number is not found, nothing changes.
        /// </summary>
        void ucOrder_ButtonClick(object sender, EventArgs e)
        {
            t_pm_sheet_master masterinfo = _pmSheetMasterBll.GetEntity(this.ucVoucherNo.Value) as t_pm_sheet_master;
            if (masterinfo != null)
            {
                this.ucDBranchNO.RealValue = masterinfo.branch_no;
                this.ucConsigner.RealValue = masterinfo.order_man;

                if (!string.IsNullOrEmpty(masterinfo.sheet_no))
                {
                    // Reads the receipt lines for the trimmed receipt number and the current
                    // branch. The result becomes the grid's whole data source, so lines typed
                    // before the pick are discarded.
                    this.dgvDetail.DtSource = this._pmSheetMasterBll.GetDetailsBySheetNo1(masterinfo.sheet_no.Trim(), GVar.BranchNo.Trim());
                    this.dgvDetail.DataBind();
                    // Re-binds the unit_no2 combo cells after the rows are replaced, as every
                    // other row-changing path here does.
                    BindUnitNo2Combox();
                }
            }
        }




        /// <summary>
        /// Defines the grid columns in display order; each DataColumnParm names the data field,
        /// caption, width and alignment, followed by formatting and price-permission settings.
        /// </summary>
        protected override List<object> SetDetailSheetColumns()
        {
            List<object> newCols = new List<object>();
            newCols.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.LeftCenter, false, GlobalFormatType.Default, PriceGrantType.Default, true, false));

            // The sub-number column starts hidden, because IsVisiable is only ever switched on
            // here. It is shown only when branch_order_disp_item_subno parses to 1; with the
            // default "0" it stays hidden.
            DataColumnParm newCol = new DataColumnParm("item_subno", "自编码", 150, AlignmentMethod.LeftCenter, false, GlobalFormatType.Default, PriceGrantType.Default, false, false, false);
            if (SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1)
            {
                newCol.IsVisiable = true;
            }
            newCols.Add(newCol);

            newCols.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.LeftCenter, true));
            newCols.Add(new DataColumnParm("unit_no", "单位", 40, AlignmentMethod.LeftCenter));
            newCols.Add(new DataColumnParm("purchase_spec", "进货规格", 70, AlignmentMethod.LeftCenter));
            newCols.Add(new DataColumnParm("item_size", "商品规格", 70, AlignmentMethod.LeftCenter));
            // unit_no2 is the one combo column. Its choices come from GetDataForMuchUnit and are
            // re-bound per row by BindUnitNo2Combox.
            newCols.Add(new DataColumnParm("unit_no2", "辅助单位", 70, ColumnControl.ComboBox, this._baseInfoBll.GetDataForMuchUnit()));
            newCols.Add(new DataColumnParm("large_qty", "单位数量", 70, AlignmentMethod.RightCenter, true, GlobalFormatType.TinyQty, PriceGrantType.Default, true, false, true));
            newCols.Add(new DataColumnParm("real_qty", "数量", 60, AlignmentMethod.RightCenter, true, GlobalFormatType.TinyQty, PriceGrantType.Default, true, false, true));
            // Unit price and amount use the AdjustPrice permission type and orgi_price uses
            // StockPrice, so visibility or editing of these columns can depend on the operator's
            // price rights.
            newCols.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.RightCenter, false, GlobalFormatType.Amount, PriceGrantType.AdjustPrice, true, false, true));
            newCols.Add(new DataColumnParm("sub_amt", "金额", 80, AlignmentMethod.RightCenter, true, GlobalFormatType.TotalAmount, PriceGrantType.AdjustPrice, true, true, true));
            newCols.Add(new DataColumnParm("orgi_price", "配送价", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.TotalAmount, PriceGrantType.StockPrice, true, true, false)); //配送价
            newCols.Add(new DataColumnParm("product_date", "生产日期", 100, AlignmentMethod.LeftCenter, false, GlobalFormatType.DateTime, PriceGrantType.Default, true, false, false));
            newCols.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.LeftCenter, false, GlobalFormatType.Default, PriceGrantType.Default, true, false, false));
            newCols.Add(new DataColumnParm("item_unitcode", "单位条码", 80, AlignmentMethod.LeftCenter, true));
            return newCols;
        }

        /// <summary>
        /// 1、获取主表信息
        /// 2、将数据写入单据界面
        /// </summary>
        protected override void InitSheetMaster()
        {

            //取主表信息
            t_im_sheet_master masterInfo = this._iMSheetMasterBll.GetEntity(_sheetNo) as t_im_sheet_master;
            // No header for _sheetNo, including an empty number, means a new sheet. A found header
            // is kept as _domainModel so saving updates the same object.
            if (masterInfo == null)
            {
                //新增
                this._sheetState = SheetState.New;
            }
            else
            {
                //修改或预览
                this._sheetNo = masterInfo.sheet_no;
                // Only approve_flag "1" counts as approved; any other value, including null, opens
                // the sheet as saved and editable.
                this._sheetState = masterInfo.approve_flag == "1" ? SheetState.Verified : SheetState.Saved;
                this._domainModel = masterInfo;
            }

            // For a new sheet a fresh header is built: the current operator and time, the current
            // branch as requesting branch, and no sheet number or approver. Saved sheets allow
            // cell editing. Approved sheets lock the header panel and make the grid read-only with
            // whole-row selection.
            switch (this._sheetState)
            {
                case SheetState.New:
                    masterInfo = new t_im_sheet_master();
                    masterInfo.trans_no = _transNo.ToString();
                    masterInfo.oper_date = DateTime.Now;
                    masterInfo.oper_id = GOper.OperId;
                    masterInfo.sheet_no = String.Empty;
                    masterInfo.confirm_man = "";
                    masterInfo.work_date = null;
                    masterInfo.d_branch_no = GVar.BranchNo;
                    masterInfo.d_branch_name = GVar.BranchName;
                    masterInfo.other_appr_flag = "0";
                    masterInfo.order_status = "0";
                    break;
                case SheetState.Saved:
                    this.dgvDetail.ReadOnly = false;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Verified:
                    this.pnlMasterInfo.Enabled = false;
                    this.dgvDetail.ReadOnly = true;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            // Runs after _sheetState is final, so the base class sets its control states for the
            // right state.
            base.SetSheetControlsState();

            #region 主表控件赋值
            // Null sheet, branch and supplier numbers become empty strings. This matters because
            // the detail load below calls sheet_no.Trim(), which would throw on null.
            if (string.IsNullOrEmpty(masterInfo.sheet_no))
            {
                masterInfo.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(masterInfo.branch_no))
            {
                masterInfo.branch_no = string.Empty;
            }
            if (string.IsNullOrEmpty(masterInfo.supcust_no))
            {
                masterInfo.supcust_no = string.Empty;
            }

            // The other-approval flag is reset to "0" on every load, whatever was stored.
            masterInfo.other_appr_flag = "0";
            if (masterInfo.pay_date == null)
            {
                // Only fills a missing pay date. With the default parameter of 10 and today as the
                // 5th of a month, the pay date becomes the 15th.
                int day = SIString.TryInt(_htSysVar["sh_def_pay_date"]);
                masterInfo.pay_date = DateTime.Today.AddDays(day);
            }
#endregion


            #region 数据加载
            this.uctlSheetNo.Value = masterInfo.sheet_no;                       //单号
            // The header's d_branch_no drives the requesting-branch picker and branch_no drives
            // the shipping-branch picker; GetMasterEntityData writes them back the same way.
            this.ucBranchNO.Value = masterInfo.d_branch_no;                     //申请分店
            this.ucBranchNO.ObjName = masterInfo.d_branch_name;
            this.ucDBranchNO.Value = masterInfo.branch_no;                      //发货分店
            this.ucDBranchNO.ObjName = masterInfo.branch_name;

            this.ucConsigner.RealValue = masterInfo.order_man;
            this.ucVoucherNo.Value = masterInfo.voucher_no;               //采购收货
            this.txtMemo.Text = masterInfo.memo;                                 //备注
            this.uctvOperId.Value = masterInfo.oper_id;                          //制单人
            // work_date is null for a new or unapproved sheet. A null nullable date's ToString
            // gives an empty string, so the approval date shows blank.
            this.uctvOperDate.Value = masterInfo.oper_date.ToString();           //制单日期
            this.uctvConfirmMan.Value = masterInfo.confirm_man;                  //审核人
            this.uctvWorkDate.Value = masterInfo.work_date.ToString();           //审核日期

            // 加载明细数据		
            this.dgvDetail.DtSource = _baseSheetBll.GetDataBySheetNo(masterInfo.sheet_no.Trim());
            dgvDetail.DataBind();
            this.BindUnitNo2Combox();

            // A new sheet gets one blank line so the user can start typing an item code straight
            // away.
            if (this._sheetState == SheetState.New)
            {
                this.AddNewRow();
            }
            #endregion

        }

        /// <summary>
        /// Handles a finished cell edit. Every branch that rejects input puts back _backUpData, the
        /// cell's value before the edit. Item-code columns are resolved to full item data, and
        /// quantity or price columns recompute the dependent amounts on the same row.
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means a header cell, which has no data row.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn tlCol = dgvDetail.Columns[e.ColumnIndex];

         
            // The grid row index is used as a position in the table's DefaultView, so the row
            // found follows the view's current sort.
            DataRowView drView = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            _Msg = string.Empty;

            // The header is checked on every cell edit, so no line can be changed until both
            // branches are chosen and differ. A failed check shows its message and restores the
            // cell.
            if (!MasterDataValiad())
            {
                //主表数据检验
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }

            //判断是输入的自定义码还是商品货号

            string itemNo;

            #region 根据修改的列处理不同的情况
            // Each edited column has its own rule; any column not listed here skips straight to
            // the shared refresh at the end.
            switch (tlCol.Name)
            {
                // Auxiliary unit changes are left entirely to the base handler.
                case "unit_no2":
                    base.dgvDetail_CellEndEdit(sender, e);
                    break;
                // Both code columns end in the same lookup: a sub number is first turned into its
                // item number, and a typed item number is used as entered.
                case "item_no":
                case "item_subno":
                    itemNo = string.Empty;
                    if (tlCol.Name == "item_subno")
                    {
                        string item_subno = SIString.TryStr(drView[tlCol.Name]);
                        if (string.IsNullOrEmpty(item_subno))
                        {
                            itemNo = string.Empty;
                        }
                        else
                        {
                            // A sub number already used on another line is rejected: the old value
                            // is put back and any message FindSameItemSubNo left in _Msg is shown.
                            if (!FindSameItemSubNo(item_subno, e.RowIndex, ref _Msg))
                            {
                                drView[tlCol.Name] = _backUpData.ToString();
                                if (!string.IsNullOrEmpty(_Msg))
                                {
                                    MsgBox.Show(_Msg);
                                }
                                return;
                            }
                            // When several items share the sub number, only the first returned
                            // row's item_no is used.
                            DataTable dtItemTmp = this._itemInfoBll.GetItemNoByItemSubNo(item_subno);
                            if (dtItemTmp == null || dtItemTmp.Rows.Count == 0)
                            {
                                string message = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", item_subno);
                                System.Windows.Forms.MessageBox.Show(message);
                                return;
                            }

                            if (dtItemTmp != null && dtItemTmp.Rows.Count > 0)
                            {
                                itemNo = SIString.TryStr(dtItemTmp.Rows[0]["item_no"]);
                            }
                        }
                    }
                    else
                    {
                        itemNo = SIString.TryStr(drView[tlCol.Name]);
                    }

                    // A null backup is treated as empty so the comparison below and the later
                    // restore calls have a string to work with.
                    if (_backUpData == null)
                    {
                        _backUpData = string.Empty;
                    }
                    // Re-entering the same code (ignoring surrounding spaces) changes nothing, so
                    // the line's quantity and price are kept instead of being reloaded.
                    if (itemNo.Trim() == _backUpData.ToString().Trim())
                    {
                         return;
                    }

                    // Clearing the code blanks the whole line, including quantities and prices,
                    // and commits it. This path returns before the footer totals and change flag
                    // are updated.
                    if (itemNo == string.Empty)
                    {
                        drView["item_no"] = string.Empty;         //货号
                        drView["item_subno"] = string.Empty;      //自编码
                        drView["item_name"] = string.Empty;       //品名
                        drView["unit_no"] = string.Empty;         //单位
                        drView["unit_no2"] = string.Empty;  		//辅助单位
                        drView["unit_spec"] = 0.00M;
                        drView["purchase_spec"] = 0.00M;
                        drView["real_qty"] = 0.00M;	        //数量
                        drView["large_qty"] = 0.00M;	        //单位数量
                        drView["valid_price"] = 0.00M;		//单价
                        drView["sub_amt"] = 0.00M;		    //金额
                        drView["orgi_price"] = 0.00M;		//配送价
                        drView["memo"] = string.Empty;		    //备注
                        drView["item_unitcode"] = string.Empty;	        //单位条码
                        drView.EndEdit();
                        return;
                    }

                    // A typed item number passes through CheckInput for this transaction type,
                    // which also writes the normalised code back into itemNo; a rejected code
                    // empties the cell.
                    if (tlCol.Name == "item_no" && !GPubClass.CheckInput(itemNo.Trim(), _transNo.ToString(), out itemNo))
                    {
                        drView["item_no"] = string.Empty;
                        return;
                    }

                    DataTable dtItem = null;
                    // GetAutoItemNo maps a code to another item number when one applies. For
                    // example, if code A maps to B, the line is loaded with B's data and the
                    // messages mention both codes.
                    string newItemNo = GCommonBll.GetAutoItemNo(itemNo);
                    if (!string.IsNullOrEmpty(newItemNo))
                    {
                        // Item data is read in the context of the requesting branch, the shipping
                        // branch and the current branch, so prices and flags depend on the
                        // branches chosen.
                        dtItem = this._itemInfoBll.GetSingleInfoByDcm(this.ucBranchNO.Value, this.ucDBranchNO.Value, GVar.BranchNo, newItemNo, GPubClass.GetItemWhereModel());
                    }
                    else
                    {
                        dtItem = this._itemInfoBll.GetSingleInfoByDcm(this.ucBranchNO.Value, this.ucDBranchNO.Value, GVar.BranchNo, itemNo, GPubClass.GetItemWhereModel());
                    }

                    if (dtItem != null && dtItem.Rows.Count > 0)
                    {
                        System.Data.DataRow myItemRow = dtItem.Rows[0];

                        #region 根据系统参数判断是否需要下单提示
                        // With prompt_in_poyh set to "1", the form looks for an unprocessed
                        // request of this type for the item from the requesting branch. Answering
                        // No restores the old code.
                        if (_htSysVar["prompt_in_poyh"].Equals("1"))
                        {
                            string sheetNOStr = string.Empty;
                            if (string.IsNullOrEmpty(newItemNo))
                            {
                                sheetNOStr = _itemInfoBll.GetSheetNoByItem(ucBranchNO.Value, "AP", itemNo);
                            }
                            else
                            {
                                sheetNOStr = _itemInfoBll.GetSheetNoByItem(ucBranchNO.Value, "AP", newItemNo);
                            }
                            if (!string.IsNullOrEmpty(sheetNOStr))
                            {
                                string message = string.Empty;
                                if (!string.IsNullOrEmpty(newItemNo))
                                {
                                    message = string.Format("编码为[{0}]的商品对应的主商品[{1}]存在未处理的要货申请单[{2}],\r\n是否继续要货?",itemNo, newItemNo, sheetNOStr);
                                }
                                else
                                {
                                    message = string.Format("该商品[{0}]存在未处理的要货申请单[{1}],是否继续要货?", itemNo, sheetNOStr);
                                }

                                if (MsgBox.ShowYesNo(message) == System.Windows.Forms.DialogResult.No)
                                {
                                    dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                                    return;
                                }
                            }
                        }
                        #endregion

                        // Only sale_flag "0" or "1" may be entered; any other value, such as "2",
                        // is refused without changing the cell.
                        if (SIString.TryStr(myItemRow["sale_flag"]) != "0" && SIString.TryStr(myItemRow["sale_flag"]) != "1")
                        {
                            if (string.IsNullOrEmpty(newItemNo))
                            {
                                MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!",itemNo));
                            }
                            else
                            {
                                MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", itemNo, newItemNo));
                            }
                           
                            return;
                        }

                        // FindSameItem returns the row where the item already appears, or 0. A
                        // positive value is shown to the user as that row.
                        int sameIndex = 0;
                        string message1 = string.Empty;
                        //判断是否有重复商品
                        if (string.IsNullOrEmpty(newItemNo))
                        {
                            sameIndex = FindSameItem(myItemRow["item_no"].ToString(), e.RowIndex);
                            if (sameIndex > 0)
                            {
                                message1 = string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入",myItemRow["item_no"].ToString().Trim(), sameIndex);
                            }
                        }
                        else
                        {
                            sameIndex = FindSameItem(newItemNo, e.RowIndex);
                            if (sameIndex > 0)
                            {
                                message1 = string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", itemNo,newItemNo, sameIndex);
                            }
                        }

                        if (sameIndex > 0)
                        {
                            // A duplicate puts back the previous code, or an empty string when
                            // there was none.
                            drView[e.ColumnIndex] = _backUpData == null ? string.Empty : _backUpData.ToString();
                            MsgBox.Show(message1);
                            return;
                        }


                        //将查询到的数据显示到列表中


                        //如果为自编码或替代码，设置为主商品的货号
                        
                        drView["item_no"] = myItemRow["item_no"];         //货号
                        // The line takes the resolved item's own codes, so a sub number or mapped
                        // code is replaced by the main item_no. Quantity and amount reset to zero,
                        // the price comes from valid_price, and the distribution price comes from
                        // scheme_price.
                        drView["item_subno"] = myItemRow["item_subno"];   //自编码
                        drView["item_name"] = myItemRow["item_name"];   //品名
                        drView["unit_no"] = myItemRow["unit_no"];
                        drView["unit_no2"] = myItemRow["unit_no2"];
                        drView["unit_spec"] = myItemRow["unit_spec"];
                        drView["purchase_spec"] = myItemRow["purchase_spec"];
                        drView["item_size"] = myItemRow["item_size"];
                        drView["real_qty"] = 0.00M;               //数量
                        drView["large_qty"] = 0.00M;
                        drView["valid_price"] = myItemRow["valid_price"];
                        drView["sub_amt"] = 0.00M;
                        drView["orgi_price"] = myItemRow["scheme_price"];
                        drView["memo"] = string.Empty;
                        drView["item_unitcode"] = myItemRow["item_unitcode"];
						//称重处理
						if(BalanceFatory.Balance != BalanceType.NONE)
						{
							// 读取该商品测量方式
							if(this._itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo,drView["item_no"].ToString().Trim()) == "1")
							{
								// When a scale is configured and the item's measuring mode is "1",
								// the weighing action runs before the line is committed.
								this.btnWeight_Click(null,null);
							}
						}
                        // Commits the row view's edit so the DataTable holds the new values before
                        // a row is added or totals are computed.
                        drView.EndEdit();

                        #region 是否添加新行
                        // Finishing an item on the last line appends a new blank line, keeping one
                        // empty row at the bottom for further entry.
                        if (e.RowIndex == dgvDetail.RowCount - 1)
                        {
                            tlDetailList_AddNewRow(sender, null);
                        }
                        #endregion
                    }
                    else
                    {
                        //如果商品不存在，将单元格的值按照以前的值填充上
                        dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();

                        if (!string.IsNullOrEmpty(newItemNo))
                        {
                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在，或为淘汰商品!", itemNo, newItemNo));
                        }
                        else
                        {
                            MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品或为混售商品!",itemNo));
                        }
                    }
                    break;
                case "valid_price":
                    // A price change recomputes the amount as quantity times price; for example, 3
                    // at 2.50 gives 7.50.
                    drView["sub_amt"] = SIString.TryDec(drView["real_qty"]) * SIString.TryDec(drView["valid_price"]);
                    break;
                // A quantity change recomputes the amount and the unit quantity from unit_spec.
                // For example, 24 pieces at a spec of 12 give a unit quantity of 2.
                case "real_qty":
                      //计算金额
                    drView["sub_amt"] = SIString.TryDec(drView["real_qty"]) * SIString.TryDec(drView["valid_price"]);
                    //计算大单位数量
                    drView["large_qty"] = SIString.TryDec(drView["real_qty"]) / SIString.TryDec(drView["unit_spec"]);
                    break;
                case "large_qty":
                    // The reverse of the real_qty case: 2 units at a spec of 12 become 24 pieces,
                    // and the amount is then priced on those 24.
                    drView["real_qty"] = SIString.TryDec(drView["large_qty"]) * SIString.TryDec(drView["unit_spec"]);
                    drView["sub_amt"] = SIString.TryDec(drView["real_qty"]) * SIString.TryDec(drView["valid_price"]);
                    break;
               
            }

            #endregion

            // Every path that reaches here re-binds the unit combos, marks the sheet changed and
            // recomputes the footer totals from the view.
            BindUnitNo2Combox();
            _isChange = true;

            dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            this.dgvDetail.Refresh();
            return;
        }

        #region 批量选择返回商品信息的共同方法
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            if (e.DataGridViewRows.Count > 0)
            {
                // A trailing line with an empty item_no is dropped first, so the picked items are
                // not placed after a blank row.
                if (dgvDetail.Rows.Count > 0 && dgvDetail.DtSource.Rows[dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
                {
                    dgvDetail.DtSource.Rows.RemoveAt(dgvDetail.Rows.Count - 1);
                }
                // Accepts pending table changes before new rows are added.
                AcceptChanges();
                this._isChange = true;


                string itemNo = string.Empty;
                // Walks the picked rows from last to first, so the items are appended in the
                // reverse of their order in the pick list. Each item is checked on its own, and
                // any failed check skips only that item.
                for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
                {
                    itemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                    string itemName = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                    string itemUnitno = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                    string itemUnitno2 = e.DataGridViewRows[i].Cells["unit_no2"].Value.ToString();
                    string itemUnitspec = e.DataGridViewRows[i].Cells["unit_spec"].Value.ToString();
                    string itemPurchaseSpec = e.DataGridViewRows[i].Cells["purchase_spec"].Value.ToString();
                    string itemSize = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                    string itemSubno = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                    string itemClsname = e.DataGridViewRows[i].Cells["item_clsname"].Value.ToString();

                    decimal validPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["valid_price"].Value);
                    decimal schemePrice = SIString.TryDec(e.DataGridViewRows[i].Cells["scheme_price"].Value);
                    string itemSaleflag = e.DataGridViewRows[i].Cells["sale_flag"].Value.ToString();
                    string item_unitcode = e.DataGridViewRows[i].Cells["item_unitcode"].Value.ToString();

                    //计算出自动转换后的商品信息					
                    string _lcBarCode = string.Empty;
                    // Besides the mapped item number, GetAutoItemNo returns a status in
                    // _lcBarCode; a status of "2" is treated below as a discontinued main item.
                    string newItemno = GCommonBll.GetAutoItemNo(itemNo, out _lcBarCode);
                    

                    #region  判断是否有替代码，有替代码且
               
                    if (!string.IsNullOrEmpty(newItemno))
                    {
                        // A mapped item already on the sheet is skipped, and the message names the
                        // row reported by FindSameItem with -1, so no row is excluded from that
                        // search.
                        if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", newItemno)).Length > 0)
                        {
                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", itemNo, newItemno, this.FindSameItem(newItemno, -1)));
                            continue;
                        }

                        if (_lcBarCode.Trim() == "2")
                        {
                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", itemNo, newItemno));
                            continue;
                        }
                        // When a mapping exists, all line data is reloaded from the main item. The
                        // auxiliary unit and unit barcode are cleared and unit_spec is set to 1.
                        DataTable dtItemTmp = this._itemInfoBll.GetSingleInfoByDcm(this.ucBranchNO.Value, this.ucDBranchNO.Value, GVar.BranchNo, newItemno, GPubClass.GetItemWhereModel()); 
                        if (dtItemTmp != null && dtItemTmp.Rows.Count > 0)
                        {
                            DataRow myItemRow = dtItemTmp.Rows[0];
                            newItemno = SIString.TryStr(myItemRow["item_no"]);
                            itemName = SIString.TryStr(myItemRow["item_name"]);
                            itemUnitno = SIString.TryStr(myItemRow["unit_no"]);
                            itemUnitno2 = string.Empty;
                            itemUnitspec = "1";
                            itemPurchaseSpec = SIString.TryStr(myItemRow["purchase_spec"]);
                            itemSize = SIString.TryStr(myItemRow["item_size"]);
                            itemSubno = SIString.TryStr(myItemRow["item_subno"]);
                            itemClsname = SIString.TryStr(myItemRow["item_clsname"]);
                            validPrice = SIString.TryDec(myItemRow["valid_price"]);
                            schemePrice = SIString.TryDec(myItemRow["scheme_price"]);
                            itemSaleflag = SIString.TryStr(myItemRow["sale_flag"]);
                            item_unitcode = string.Empty;
                        }
                        else
                        {
                            // If the main item cannot be read, the mapping is dropped and the
                            // picked code's own data is used.
                            newItemno = string.Empty;
                        }
                    }
                    #endregion

                    #region 根据系统参数判断是否需要下单提示
                    // Same pending-request prompt as in single-cell entry, but answering No skips
                    // only this item and continues with the rest.
                    if (_htSysVar["prompt_in_poyh"].Equals("1"))
                    {
                        string sheetNOStr = string.Empty;
                        if (string.IsNullOrEmpty(newItemno))
                        {
                            sheetNOStr = _itemInfoBll.GetSheetNoByItem(ucBranchNO.Value, "AP", itemNo);
                        }
                        else
                        {
                            sheetNOStr = _itemInfoBll.GetSheetNoByItem(ucBranchNO.Value, "AP", newItemno);
                        }
                        if (!string.IsNullOrEmpty(sheetNOStr))
                        {
                            string message = string.Empty;
                            if (!string.IsNullOrEmpty(newItemno))
                            {
                                message = string.Format("编码为[{0}]的商品对应的主商品[{1}]存在未处理的要货申请单[{2}],\r\n是否继续要货?", itemNo, newItemno, sheetNOStr);
                            }
                            else
                            {
                                message = string.Format("该商品[{0}]存在未处理的要货申请单[{1}],是否继续要货?", itemNo, sheetNOStr);
                            }

                            if (MsgBox.ShowYesNo(message) == System.Windows.Forms.DialogResult.No)
                            {
                                continue;
                            }
                        }
                    }
                    #endregion


                    //判断是否重复商品
                    if (string.IsNullOrEmpty(newItemno) && dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", itemNo)).Length > 0)
                    {
                        // This duplicate check covers unmapped codes only, because mapped codes
                        // were already checked against their main item above.
                        MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入", itemNo, this.FindSameItem(itemNo, -1)));
                        continue;
                    }
                    // Same sale_flag rule as single entry: values other than "0" or "1" are
                    // refused.
                    if (itemSaleflag != "0" && itemSaleflag != "1")
                    {
                        if (string.IsNullOrEmpty(newItemno))
                        {
                            MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", itemNo));
                        }
                        else
                        {
                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", itemNo, newItemno));
                        }

                        continue;
                    }


                    // From here on the mapped main item number, when present, replaces the picked
                    // code on the new line.
                    if (!string.IsNullOrEmpty(newItemno))
                    {
                        itemNo = newItemno;
                    }

                    // New lines start with zero quantities and amount, and with the item's price
                    // and distribution price.
                    DataRow newrow = dgvDetail.DtSource.NewRow();
                    newrow["item_no"] = itemNo;            //货号
                    newrow["item_subno"] = itemSubno;      //自编码
                    newrow["item_name"] = itemName;       //品名
                    newrow["unit_no"] = itemUnitno;        //单位
                    newrow["unit_no2"] = itemUnitno2;   //辅助单位
                    newrow["unit_spec"] = itemUnitspec;	            //单位规格
                    newrow["purchase_spec"] = itemPurchaseSpec;   //进货规格
                    newrow["item_size"] = itemSize;    //商品规格
                    newrow["real_qty"] = 0;		//数量
                    newrow["large_qty"] = 0;	        //单位数量
                    newrow["valid_price"] = validPrice;		//单价
                    newrow["sub_amt"] = 0;		    //金额
                    newrow["orgi_price"] = schemePrice;		    //配送价
                    newrow["item_unitcode"] = item_unitcode;  //单位条码

                    _isChange = true;
                    dgvDetail.DtSource.Rows.Add(newrow);
                    _isChange = true;
                }

                // Commits all added rows together so they count as the table's unchanged state.
                AcceptChanges();
                // For a single pick, focus moves to the item code of the last grid row, and the
                // weighing check runs for that row.
                if (e.DataGridViewRows.Count == 1 && dgvDetail.Rows.Count > 0)
                {
                    dgvDetail.CurrentCell = dgvDetail["item_no", dgvDetail.Rows.Count - 1];
					//称重处理
					if(BalanceFatory.Balance != BalanceType.NONE)
					{
						// 读取该商品测量方式
						if(this._itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo,dgvDetail.CurrentRow.Cells["item_no"].Value.ToString()) == "1")
						{
							this.btnWeight_Click(null,null);
						}
					}
                }
            }
        }

        #endregion
#region 主表数据校验
        /// <summary>
        /// Checks the header before any line edit. Salesman and shipping branch are validated
        /// first, then both branches must be present and must differ. Each failure shows its own
        /// message.
        /// </summary>
        protected override bool MasterDataValiad()
        {
            // CheckData runs before the value checks so that what each picker holds is settled
            // first.
            ucConsigner.CheckData();
            ucDBranchNO.CheckData();

            if (string.IsNullOrEmpty(ucBranchNO.Value))
            {
                MsgBox.Show("请选择申请分店！");
                return false;
            }

            if (string.IsNullOrEmpty(ucDBranchNO.Value))
            {
                MsgBox.Show("请选择发货分店！");
                return false;
            }

            // The comparison is exact and case-sensitive, so only an identical branch code is
            // rejected.
            if (ucBranchNO.Value.Equals(ucDBranchNO.Value))
            {
                MsgBox.Show("申请分店与发货分店不能相同！");
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// 获取店间直调的主表数据
        /// </summary>
        /// <returns></returns>
        protected override IEntity GetMasterEntityData()
        {
            // Commits pending grid edits before the header is built from the form.
            AcceptChanges();



            t_im_sheet_master master;
            // A new sheet gets a fresh entity with no sheet number yet. An existing sheet reuses
            // the loaded _domainModel, so fields the form does not edit, such as sheet_no and
            // pay_date, are kept.
            if (this._sheetState == SheetState.New)
            {
                master = new t_im_sheet_master();
            }
            else
            {
                master = this._domainModel as t_im_sheet_master;
            }

            master.trans_no =  this._transNo.ToString();		    //业务编号
            // The direction marker is fixed to "+" for this sheet type.
            master.db_no = "+";

            // The same mapping as InitSheetMaster: the shipping branch goes to branch_no and the
            // requesting branch to d_branch_no.
            master.branch_no = ucDBranchNO.Value;    //发货分店
            master.d_branch_no = ucBranchNO.Value;   //申请分店
            master.order_man = ucConsigner.Value;    //业务员
            master.voucher_no = ucVoucherNo.Value;            //采购收货
            // Only an empty approval flag is defaulted to "0"; an existing value, including "1",
            // is kept.
            if (string.IsNullOrEmpty(master.approve_flag))
            {
                master.approve_flag = "0";
            }
            master.other_appr_flag = "0";
            // Creator, creation time and other-approval operator and time are overwritten with the
            // current operator and time on every save, including re-saves of an existing sheet.
            master.oper_id = GOper.OperId;                          //制单人
            master.oper_date = DateTime.Now;       //制单日期
            master.other_appr_man = GOper.OperId;                  //审核人
            master.other_appr_date = DateTime.Now;          //审核日期

            master.memo = this.txtMemo.Text.Trim();               	        //备注

            return master;
        }

        /// <summary>
        /// 获取店间直调明细数据
        /// </summary>
        /// <param name="masterEntity"></param>
        /// <returns></returns>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            // Expects the entity built by GetMasterEntityData; its sheet_amt is rebuilt here from
            // the lines.
            t_im_sheet_master master =  masterEntity as t_im_sheet_master;
            List<IEntity> details = new List<IEntity>();

            // Resetting first keeps repeated calls from adding the same lines twice. Lines without
            // an item_no, such as the blank entry row, are skipped and not counted.
            master.sheet_amt = 0;
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    // Each line copies the grid values and takes the header's sheet_no, which is
                    // still empty for a new sheet.
                    var detail = new t_im_sheet_detail
                    {
                        sheet_no = master.sheet_no,
                        flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                        item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"].ToString()),
                        large_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["large_qty"].ToString()),
                        orgi_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["orgi_price"].ToString()),
                        valid_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"].ToString()),
                        memo = SIString.TryStr(dgvDetail.DtSource.Rows[i]["memo"]),
                        product_date = SIString.TryDateTime(dgvDetail.DtSource.Rows[i]["product_date"]),
                        item_unitcode = SIString.TryStr(dgvDetail.DtSource.Rows[i]["item_unitcode"]),
                        unit_no2 = SIString.TryStr(dgvDetail.DtSource.Rows[i]["unit_no2"]),
                        
                    };
                    //存在商品数据
                    detail.sub_amt = detail.real_qty * detail.valid_price;
                    // The amount is recomputed as quantity times price rather than read from the
                    // grid. For example, lines of 24×2.50 and 3×10 give a sheet_amt of 90.
                    master.sheet_amt += detail.sub_amt;
                    details.Add(detail);
                }
            }
            return details;
        }

        /// <summary>
        /// 直调单的打印实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            //模板创建前的准备工作
            this._printInitData.PrintSheetType = PrintSheetTypeEnum.FrmSheetAP;
            // The report title doubles as the print_title parameter below.
            this._printInitData.PrintReportName = "店间直调申请单";
            // Uses the grid's current column list, so the printed detail follows the columns as
            // shown.
            this._printInitData.DgvCols = this.dgvDetail.ListColumn;
            //主表信息的变量值
            this._printInitData.ParamterValues = new Dictionary<string, object>();
            // Parameter names are the keys the print template reads; the values come from the
            // header controls as currently displayed.
            this._printInitData.ParamterValues.Add("sheet_no", uctlSheetNo.Value);
            this._printInitData.ParamterValues.Add("voucherNo", this.ucVoucherNo.Value);
            this._printInitData.ParamterValues.Add("print_title", this._printInitData.PrintReportName);
            this._printInitData.ParamterValues.Add("oper_date", this.uctvOperDate.Value);
            this._printInitData.ParamterValues.Add("work_date", this.uctvWorkDate.Value);
            this._printInitData.ParamterValues.Add("memo", this.txtMemo.Text);
            this._printInitData.ParamterValues.Add("sheet_status", this._sheetState == SheetState.Save?"已保存" : "已审核");
            this._printInitData.ParamterValues.Add("oper_id", string.Format("{0} {1}", GOper.OperId, GOper.OperName));  
            this._printInitData.ParamterValues.Add("branch_name", string.Format("{0} {1}", this.ucBranchNO.Value, this.ucBranchNO.ObjName));
            this._printInitData.ParamterValues.Add("d_branch_name", string.Format("{0} {1}", this.ucDBranchNO.Value, this.ucDBranchNO.ObjName));
            // Creator, approver and salesman are each looked up by id and printed as "id name"; if
            // no operator is found, the raw value is printed instead.
            EVMETOR.FOOD.Base.OperatorBll bllOperator = new EVMETOR.FOOD.Base.OperatorBll();
            EVMETOR.FOOD.Base.t_sys_operator mOperator = new EVMETOR.FOOD.Base.t_sys_operator();
            mOperator = bllOperator.GetOperatorInfo(this.uctvOperId.Value);
            this._printInitData.ParamterValues.Add("operatorName", mOperator == null ? this.uctvOperId.Value : string.Format("{0} {1}", mOperator.oper_id, mOperator.oper_name));

            mOperator = bllOperator.GetOperatorInfo(this.uctvConfirmMan.Value);
            this._printInitData.ParamterValues.Add("confirm_man", mOperator == null ? this.uctvConfirmMan.Value : string.Format("{0} {1}", mOperator.oper_id, mOperator.oper_name));

            mOperator = bllOperator.GetOperatorInfo(this.ucConsigner.Value);
            this._printInitData.ParamterValues.Add("operator", mOperator == null ? this.ucConsigner.Value : string.Format("{0} {1}", mOperator.oper_id, mOperator.oper_name));

            // Prints using all the settings gathered above.
            PrintSheet2.PrintSheet(this._printInitData);
        }

        #region POS打印实现
        /// <summary>
        /// Builds a plain-text receipt PrintInfo.PrtLen characters wide. It has a title, a dashed
        /// rule, the branches and the print time, then one line per grid row, totals, and salesman
        /// and signature lines.
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> lsPrintString = new List<PrintString>();
            lsPrintString.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            // A dashed rule the full print width.
            lsPrintString.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            lsPrintString.Add(new PrintString("申请分店:" + this.ucBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            lsPrintString.Add(new PrintString("发货分店:" + this.ucDBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            lsPrintString.Add(new PrintString("时    间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));

            // Adds the column headings for the item lines.
            GPrinter.GetDetailTitle(lsPrintString);

            string InfoStr = string.Empty;
            // Defaults to "0" and keeps it if reading sheet_posprint throws.
            string postype = "0";
            try
            {
                postype = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception)
            {
            }
            string tmpstr;
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                InfoStr = string.Empty;
                tmpstr = SIString.TryStr(dr["item_no"]) + "/" + SIString.TryStr(dr["item_name"]);
                // With "0" the line shows sub number and name; any other value shows item number
                // and name.
                if (postype == "0")
                    tmpstr = SIString.TryStr(dr["item_subno"]) + "/" + SIString.TryStr(dr["item_name"]);

                // Each item line is four fixed-width fields: item text (ItemLen), price (PrcLen),
                // quantity (QtyLen) and amount (CntLen).
                InfoStr = PrintString.PrintStrAlignEx(tmpstr, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                InfoStr += PrintString.PrintStrAlignEx(SIString.TryDec(dr["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                InfoStr += PrintString.PrintStrAlignEx(SIString.TryDec(dr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                InfoStr += PrintString.PrintStrAlignEx(SIString.TryDec(dr["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                lsPrintString.Add(new PrintString(InfoStr));
            }

            lsPrintString.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            // The totals line leaves the price field blank and sums quantity and amount over all
            // table rows with DataTable.Compute.
            InfoStr = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            InfoStr += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            InfoStr += PrintString.PrintStrAlignEx(SIString.TryDec(this.dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            InfoStr += PrintString.PrintStrAlignEx(SIString.TryDec(this.dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
            lsPrintString.Add(new PrintString(InfoStr));

            // Blank lines separate the salesman line and the signature line.
            lsPrintString.Add(new PrintString(string.Empty));
            lsPrintString.Add(new PrintString("业 务 员:" + this.ucConsigner.ObjName));
            lsPrintString.Add(new PrintString(string.Empty));
            lsPrintString.Add(new PrintString("收货签名:"));
            lsPrintString.Add(new PrintString(string.Empty));
            return lsPrintString;
        }
        #endregion

        #region 表达式赋值

        /// <summary>
        /// Columns a bulk expression may write to.
        /// </summary>
        protected override List<string> GetEditExprEditCol()
        {
            return new List<string>(){"real_qty", 
                                      "large_qty", 
                                      "valid_price"};
        }

        /// <summary>
        /// Columns a bulk expression may read, which add the distribution price to the writable
        /// ones.
        /// </summary>
        protected override List<string> GetEditExprCanUseCol()
        {
            return new List<string>(){"real_qty", 
                                      "large_qty", 
                                      "valid_price",
                                      "orgi_price"};
        }


        /// <summary>
        /// After an expression fills a column, the edit handler is replayed for every grid row.
        /// This recomputes amounts and unit quantities the same way a manual edit would, and runs
        /// the header check once per row.
        /// </summary>
        protected override void frm_EditExprApplyBack(string editColName)
        {
            foreach(DataGridViewRow dr in dgvDetail.Rows)
            {
                DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(dgvDetail.Columns[editColName].Index, dr.Index);
                // Passing the grid as sender matters because the handler reads its DataSource to
                // find the row.
                dgvDetail_CellEndEdit(this.dgvDetail, e);
            }
        }
        #endregion

        #region 数据校验
        /// <summary>
        /// Pre-save line checks. Each row is checked for a future production date and for
        /// discontinuation at the shipping branch. Combo items are then broken into their
        /// components, with those components' quantities merged and the combo price spread over
        /// them.
        /// </summary>
        protected override bool DetailDataValiad()
        {
            // The base class's own checks run first; if they fail, nothing here runs.
            if (!base.DetailDataValiad())
                return false;
            // newdt has the grid's schema and collects the component lines built from combo items.
            DataTable newdt = this.dgvDetail.DtSource.Clone();
            bool bCombine = false;
            int inum = 0;
            // Lower-cased item numbers of rows to be removed: each combo item plus any existing
            // line for one of its components.
            List<string> cmpFlagCheckLst = new List<string>();
            foreach (DataRow drTmp in this.dgvDetail.DtSource.Rows)
            {
                string item_noTmp = SIString.TryStr(drTmp["item_no"]).Trim();
                decimal decItemTmp = SIString.TryDec(drTmp["real_qty"]);

                // The check uses whole days, and TimeSpan.Days truncates. A date 14 hours ahead
                // counts as 0 days and passes; only dates at least one full day later than now are
                // refused.
                if (drTmp["product_date"] != null && drTmp["product_date"] != DBNull.Value)
                {
                    int overSpan = (SIString.TryDateTime(drTmp["product_date"]).Value - DateTime.Now).Days;
                    if (overSpan > 0)
                    {
                        // inum counts rows already checked, so inum + 1 is the 1-based position of
                        // the current row.
                        MsgBox.Show(string.Format("第{0}行商品的生产日期不能大于当前日期！", (inum + 1)));
                        return false;
                    }
                }

                //校验商品是否经营
                DataTable dt1 = this._itemInfoBll.GetBranchPrice(this.ucDBranchNO.Value, item_noTmp);
                // Only sale_flag "2" at the shipping branch stops the save.
                if (dt1.Rows.Count > 0 && SIString.TryStr(dt1.Rows[0]["sale_flag"]) == "2")
                {
                    MsgBox.Show(string.Format("第{0}行商品的已被淘汰，不能保存！", (inum + 1)));
                    return false;
                }

                // Counted after both checks so the two messages above report 1-based row
                // positions.
                inum += 1;
                decimal decPriceOrg = SIString.TryDec(drTmp["valid_price"]);
                
                
                ListParams @params = new ListParams();
                @params.Add("item_no", ComparOperators.Equal, ParamDataType.String, item_noTmp);
                // Reads the item record to learn whether it is a combo item (combine_sta "1").
                DataTable dtTmp = this._itemInfoBll.Select(@params);

                if (dtTmp != null && dtTmp.Rows.Count > 0)
                {
                    DataRow drCmpInfo = dtTmp.Rows[0];
                    string cmpFlagTmp = SIString.TryStr(drCmpInfo["combine_sta"]);
                    if (cmpFlagTmp == "1")
                    {
                        bCombine = true;
                        cmpFlagCheckLst.Add(item_noTmp.ToLower());
                        BDItemCombsplitBll subCmpItemQry = new BDItemCombsplitBll();
                        ListParams @params1 = new ListParams();
                        @params1.Add("comb_item_no", ComparOperators.Equal, ParamDataType.String, item_noTmp);
                        // Component rows for the combo item, each with its own item_qty.
                        DataTable subCmpList = subCmpItemQry.Select(@params1);
                        if (subCmpList != null && subCmpList.Rows.Count > 0)
                        {
                            decimal decTotalQty = 0;
                            foreach (DataRow dr in subCmpList.Rows)
                            {
                                decTotalQty += SIString.TryDec(dr["item_qty"]);
                            }

                            // The combo's price is divided by the total component quantity. For
                            // example, a price of 30 over component quantities 2 and 1 gives 10
                            // per component unit.
                            decimal decPriceOver = decPriceOrg / decTotalQty;
                            foreach (DataRow dr in subCmpList.Rows)
                            {
                                string item_subcmp = SIString.TryStr(dr["item_no"]);
                                decimal decSubqty = SIString.TryDec(dr["item_qty"]);
                                DataTable dtCmpItemInfo = this._itemInfoBll.GetSingleInfoByDcm(this.ucBranchNO.Value, this.ucDBranchNO.Value, GVar.BranchNo, item_subcmp, GPubClass.GetItemWhereModel());
                                if (dtCmpItemInfo != null && dtCmpItemInfo.Rows.Count > 0)
                                {
                                    DataRow drGoods = dtCmpItemInfo.Rows[0];
                                    // Component quantity is the combo line's quantity times the
                                    // component's quantity. For example, 4 combos × 2 gives 8.
                                    decimal decAllQty = decItemTmp * decSubqty;
                                    // A component that already has its own line is merged: its
                                    // quantity is added (5 + 8 = 13) and that line is marked for
                                    // removal, so only the merged line remains.
                                    DataRow[] ret = this.dgvDetail.DtSource.Select(string.Format("item_no='{0}'", item_subcmp.Replace("'", "''")));
                                    if (ret != null && ret.Length > 0)
                                    {
                                        cmpFlagCheckLst.Add(item_subcmp.ToLower());
                                        decAllQty = SIString.TryDec(ret[0]["real_qty"]) + decAllQty;
                                    }

                                    // The component line takes item data from the branch-based
                                    // lookup and the spread price. Memo and production date are
                                    // not carried over.
                                    DataRow postRow = newdt.NewRow();
                                    postRow["item_no"] = drGoods["item_no"];
                                    postRow["item_subno"] = drGoods["item_subno"];
                                    postRow["item_name"] = drGoods["item_name"];
                                    postRow["unit_no"] = drGoods["unit_no"];
                                    postRow["unit_no2"] = drGoods["unit_no2"];
                                    postRow["unit_spec"] = drGoods["unit_spec"];
                                    postRow["purchase_spec"] = drGoods["purchase_spec"];
                                    postRow["real_qty"] = decAllQty;
                                    // Unit quantity is derived from the component's unit_spec; for
                                    // example, 13 pieces at a spec of 1 give 13.
                                    postRow["large_qty"] = decAllQty / SIString.TryDec(postRow["unit_spec"]);
                                    postRow["valid_price"] = decPriceOver;
                                    // The amount uses the spread price; for example, 13 × 10 =
                                    // 130.
                                    postRow["sub_amt"] = decAllQty * decPriceOver;
                                    postRow["orgi_price"] = drGoods["scheme_price"];
                                    postRow["item_stock"] = drGoods["item_stock"];       //库存
                                    postRow["item_unitcode"] = drGoods["item_unitcode"];  //单位条码
                                    newdt.Rows.Add(postRow);
                                }
                            }
                        }
                    }
                }
            }

            // Removal and replacement happen only when at least one combo item was found, after
            // the user is told the combo lines will be converted.
            if (bCombine)
            {
                MsgBox.Show("捆绑商品将被转换成成份商品！");
                if (this.dgvDetail.DtSource.Rows.Count > 0)
                {
                    // Removes from the end so that RemoveAt does not shift rows not yet visited.
                    for (int i = this.dgvDetail.DtSource.Rows.Count - 1; i >= 0; i--)
                    {
                        string deItem = this.dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                        if (cmpFlagCheckLst.Contains(deItem.ToLower()))
                        {
                            this.dgvDetail.DtSource.Rows.RemoveAt(i);
                        }
                    }
                    this.dgvDetail.DtSource.AcceptChanges();
                }

                // Component lines are appended after the remaining original lines.
                foreach (DataRow dr in newdt.Rows)
                {
                    DataRow postRow = this.dgvDetail.DtSource.NewRow();
                    postRow["item_no"] = dr["item_no"];
                    postRow["item_subno"] = dr["item_subno"];
                    postRow["item_name"] = dr["item_name"];
                    postRow["unit_no"] = dr["unit_no"];
                    postRow["unit_no2"] = dr["unit_no2"];
                    postRow["unit_spec"] = dr["unit_spec"];
                    postRow["purchase_spec"] = dr["purchase_spec"];
                    postRow["real_qty"] = dr["real_qty"];
                    postRow["large_qty"] = dr["large_qty"];
                    postRow["valid_price"] = dr["valid_price"];
                    postRow["sub_amt"] = dr["sub_amt"];
                    postRow["orgi_price"] = dr["orgi_price"];
                    postRow["item_stock"] = dr["item_stock"];                    //库存
                    postRow["item_unitcode"] = dr["item_unitcode"];  //单位条码
                    this.dgvDetail.DtSource.Rows.Add(postRow);
                }

                // Commits the new rows, and the combo cells are then re-bound for them.
                this.dgvDetail.DtSource.AcceptChanges();
                this.BindUnitNo2Combox();
            }

            return true;
        }
        #endregion


        
        /// <summary>
        /// Turns an imported table of item codes, quantities and prices into rows of _DtImprot.
        /// Codes that cannot be used go to _DtNotImport with a reason.
        /// </summary>
        protected override void NewImportS3(DataTable dtIn)
        {
            // A null or empty input adds nothing to either table.
            if (dtIn == null || dtIn.Rows.Count == 0)
                return;
            // One query covers all imported codes, matching trimmed item numbers or trimmed unit
            // barcodes against the same list.
            string wherein = this.GenWhereIn(dtIn);
            t_bd_item_info_select whereModel = GPubClass.GetItemWhereModel();
            whereModel.LastWhereSql = string.Format(" AND (RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0}) OR RTRIM(LTRIM(t_bd_item_much_unit.item_unitcode)) in ({0}))", wherein);
            // Item data is read for the requesting, shipping and current branches, as in manual
            // entry.
            DataTable dtItemInfo = this._itemInfoBll.GetItemInfoByDcm(this.ucBranchNO.Value, this.ucDBranchNO.Value, GVar.BranchNo, whereModel);

            foreach (DataRow row in dtIn.Rows)
            {
                string item_no = row["item_no"].ToString().Trim();
                decimal qty = SIString.TryDec(row["qty"]);
                #region  判断是否已添加过商表信息
                // A code already imported adds to the existing row instead of making a second one.
                // For example, 5 and then 3 of the same code give real_qty 8, with unit quantity
                // and amount recomputed.
                if (_DtImprot.Columns.Contains("real_qty"))
                {
                    DataRow[] haveRow = _DtImprot.Select(string.Format("item_no='{0}' OR item_unitcode='{0}'", item_no));
                    if (haveRow != null && haveRow.Length > 0)
                    {
                        haveRow[0]["real_qty"] = SIString.TryDec(haveRow[0]["real_qty"]) + qty;
                        haveRow[0]["large_qty"] = SIString.TryDec(haveRow[0]["real_qty"]) / SIString.TryDec(haveRow[0]["unit_spec"]);
                        haveRow[0]["sub_amt"] = SIString.TryDec(haveRow[0]["real_qty"]) * SIString.TryDec(haveRow[0]["valid_price"]);
                        continue;
                    }
                }
                #endregion
                // A code may match an item number or a unit barcode; with several matches, the one
                // with the lowest code_order is used.
                DataRow[] ret = dtItemInfo.Select(string.Format("item_no='{0}' OR item_unitcode='{0}'", item_no), "code_order asc");
                if (ret != null && ret.Length > 0)
                {
                    string saleFlag = ret[0]["sale_flag"].ToString().Trim();
                    // Import accepts only sale_flag "0", unlike manual entry, which also accepts
                    // "1".
                    if (saleFlag != "0")
                    {
                        _DtNotImport.Rows.Add(new object[] { item_no, "商品为淘汰或停售商品!" });
                        continue;
                    }
                    DataRow newrow = _DtImprot.NewRow();

                    newrow["item_no"] = ret[0]["item_no"];
                    newrow["item_subno"] = ret[0]["item_subno"];
                    newrow["item_name"] = ret[0]["item_name"];
                    newrow["unit_no"] = ret[0]["unit_no"];
                    newrow["unit_no2"] = ret[0]["unit_no2"];
                    newrow["unit_spec"] = ret[0]["unit_spec"];
                    newrow["purchase_spec"] = ret[0]["purchase_spec"];
                    newrow["item_size"] = ret[0]["item_size"];
                    newrow["real_qty"] = qty;
                    newrow["large_qty"] = qty / SIString.TryDec(newrow["unit_spec"]);
                    // A zero or unreadable imported price falls back to the item's valid_price.
                    // For example, price 0 with valid_price 4.20 imports at 4.20.
                    newrow["valid_price"] = SIString.TryDec(row["price"]) == 0 ? ret[0]["valid_price"] : row["price"];
                    newrow["sub_amt"] = qty * SIString.TryDec(newrow["valid_price"]);
                    newrow["orgi_price"] = ret[0]["scheme_price"]; //配送价
                    newrow["memo"] = string.Empty;
                    newrow["sale_price"] = ret[0]["sale_price"];   //零售价
                    newrow["item_unitcode"] = ret[0]["item_unitcode"];  //单位条码

                   

                    // The new row is added to the import table.
                    _DtImprot.Rows.Add(newrow);
                   

                }
                else
                {
                    // Codes with no match at all are recorded with a reason.
                    _DtNotImport.Rows.Add(new object[] { item_no, "商品不存在或为淘汰商品！" });
                }
            }
        }
        #endregion

        #region 窗体设计器生成的代码

        /// <summary>
        /// Holds the components registered with it; Dispose releases them when the form is
        /// disposed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UCTextView uctvWorkDate;
        private UCTextView uctvConfirmMan;
        /// <summary>
        /// Requesting branch picker; it is disabled and not validated, and InitSheetMaster fills it
        /// from d_branch_no.
        /// </summary>
        private UCSearchCodeName ucBranchNO;
        private UCTextView uctvOperDate;
        private UCTextView uctvOperId;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        /// <summary>
        /// Shipping branch picker; it must differ from the requesting branch and is written to
        /// branch_no.
        /// </summary>
        private UCSearchCodeName ucDBranchNO;
        private LabelEx lbSheetNo;
        private UCSearchCodeName ucConsigner;
        private TextBoxEx txtMemo;
        private LabelEx lbmeno;
        /// <summary>
        /// Purchase receipt picker; choosing a receipt runs ucOrder_ButtonClick, which replaces the
        /// grid lines.
        /// </summary>
        private UCSearchCode ucVoucherNo;

        /// <summary>
        /// Disposes the container's components before the base form disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the header controls and places them on pnlMasterInfo in the wide layout, with a
        /// 1000×150 panel and the audit fields at x 747. Each SetChildIndex(…, 0) moves a control
        /// to the front in turn, so ucVoucherNo, set last, ends up frontmost. The constructor may
        /// then apply the compact layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtMemo = new TextBoxEx(this.components);
            this.lbmeno = new LabelEx(this.components);
            this.ucConsigner = new UCSearchCodeName();
            this.lbSheetNo = new LabelEx(this.components);
            this.uctvWorkDate = new UCTextView();
            this.ucDBranchNO = new UCSearchCodeName();
            this.uctvConfirmMan = new UCTextView();
            this.uctvOperDate = new UCTextView();
            this.uctvOperId = new UCTextView();
            this.ucBranchNO = new UCSearchCodeName();
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.ucVoucherNo = new UCSearchCode();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();

            this.pnlMasterInfo.Controls.Add(this.ucVoucherNo);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.lbmeno);
            this.pnlMasterInfo.Controls.Add(this.ucConsigner);
            this.pnlMasterInfo.Controls.Add(this.lbSheetNo);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.ucDBranchNO);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.ucBranchNO);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Size = new System.Drawing.Size(1000, 150);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucDBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucConsigner, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbmeno, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucVoucherNo, 0);

            this.txtMemo.Anchor = AnchorStyles.Left;
            this.txtMemo.ByteCount = 60;
            this.txtMemo.ImeMode = ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(78, 115);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 103;

            this.lbmeno.Anchor = AnchorStyles.Left;
            this.lbmeno.AutoSize = true;
            this.lbmeno.BackColor = Color.Transparent;
            this.lbmeno.Location = new System.Drawing.Point(16, 119);
            this.lbmeno.Name = "lbmeno";
            this.lbmeno.Size = new System.Drawing.Size(59, 12);
            this.lbmeno.TabIndex = 104;
            this.lbmeno.Text = "备    注:";
            this.lbmeno.UserProperty = "";

            this.ucConsigner.Ctl1Width = 80;
            this.ucConsigner.Ctl2Width = 150;
            this.ucConsigner.isButtonEnable = true;
            this.ucConsigner.isEnable = true;
            this.ucConsigner.IsValidate = true;
            this.ucConsigner.Location = new System.Drawing.Point(15, 87);
            this.ucConsigner.Name = "ucConsigner";
            this.ucConsigner.ObjName = "";
            this.ucConsigner.SearchFlag = SearchCodeFlag.All_IPOS;
            this.ucConsigner.Size = new System.Drawing.Size(350, 23);
            this.ucConsigner.TabIndex = 102;
            this.ucConsigner.Title = "业 务 员:";
            this.ucConsigner.Value = "";

            this.lbSheetNo.Anchor = AnchorStyles.Left;
            this.lbSheetNo.AutoSize = true;
            this.lbSheetNo.BackColor = Color.Transparent;
            this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSheetNo.Location = new System.Drawing.Point(23, 37);
            this.lbSheetNo.Name = "lbSheetNo";
            this.lbSheetNo.Size = new System.Drawing.Size(52, 12);
            this.lbSheetNo.TabIndex = 101;
            this.lbSheetNo.Text = "单  号:";
            this.lbSheetNo.UserProperty = "";

            this.uctvWorkDate.Anchor = AnchorStyles.Left;
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.isReadOnly = true;
            this.uctvWorkDate.Location = new System.Drawing.Point(747, 110);
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = ((char)(0));
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 99;
            this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";

            this.ucDBranchNO.Ctl1Width = 80;
            this.ucDBranchNO.Ctl2Width = 150;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.IsValidate = true;
            this.ucDBranchNO.Location = new System.Drawing.Point(380, 58);
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.ObjName = "";
            this.ucDBranchNO.SearchFlag = SearchCodeFlag.PosFlag;
            this.ucDBranchNO.Size = new System.Drawing.Size(350, 23);
            this.ucDBranchNO.TabIndex = 100;
            this.ucDBranchNO.Title = "发货分店:";
            this.ucDBranchNO.Value = "";

            this.uctvConfirmMan.Anchor = AnchorStyles.Left;
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.isReadOnly = true;
            this.uctvConfirmMan.Location = new System.Drawing.Point(747, 83);
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = ((char)(0));
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 98;
            this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";

            this.uctvOperDate.Anchor = AnchorStyles.Left;
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 120;
            this.uctvOperDate.isReadOnly = true;
            this.uctvOperDate.Location = new System.Drawing.Point(747, 57);
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = ((char)(0));
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 97;
            this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";

            this.uctvOperId.Anchor = AnchorStyles.Left;
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.isReadOnly = true;
            this.uctvOperId.Location = new System.Drawing.Point(747, 31);
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = ((char)(0));
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 96;
            this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";

            this.ucBranchNO.Ctl1Width = 80;
            this.ucBranchNO.Ctl2Width = 150;
            this.ucBranchNO.isButtonEnable = false;
            this.ucBranchNO.isEnable = false;
            this.ucBranchNO.IsValidate = false;
            this.ucBranchNO.Location = new System.Drawing.Point(15, 58);
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.ObjName = "";
            this.ucBranchNO.SearchFlag = SearchCodeFlag.SelfName;
            this.ucBranchNO.Size = new System.Drawing.Size(350, 23);
            this.ucBranchNO.TabIndex = 95;
            this.ucBranchNO.Title = "申请分店:";
            this.ucBranchNO.Value = "";

            this.uctlSheetNo.Anchor = AnchorStyles.Left;
            this.uctlSheetNo.CtlWidth = 635;
            this.uctlSheetNo.isReadOnly = true;
            this.uctlSheetNo.Location = new System.Drawing.Point(72, 30);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(641, 22);
            this.uctlSheetNo.TabIndex = 94;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";

            this.ucVoucherNo.BackValue = null;
            this.ucVoucherNo.CtlWidth = 230;
            this.ucVoucherNo.isButtonEnable = true;
            this.ucVoucherNo.isEnable = true;
            this.ucVoucherNo.Location = new System.Drawing.Point(378, 87);
            this.ucVoucherNo.MuteChoose = false;
            this.ucVoucherNo.Name = "ucVoucherNo";
            this.ucVoucherNo.SearchFlag = SearchCodeFlag.PM | SearchCodeFlag.Selfflag;
            this.ucVoucherNo.Size = new System.Drawing.Size(335, 23);
            this.ucVoucherNo.TabIndex = 105;
            this.ucVoucherNo.Title = "采购收货:";
            this.ucVoucherNo.TitleIsVisble = true;
            this.ucVoucherNo.Value = "";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetAP";
            this.Text = "店间直调申请单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
