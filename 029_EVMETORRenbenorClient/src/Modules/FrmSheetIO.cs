/*
 * Runs a form for a stock transfer sheet that moves goods from an out warehouse to an in
 * warehouse, built on the FrmSheet base and overriding its hooks. The constructor sets the sheet
 * type, domain model and business object, and reads two stock-control system parameters.
 * InitSheetMaster then either loads a stored sheet or prepares a blank one and fills the header
 * controls and the detail grid. Detail rows come from three paths, each of which looks up item
 * data for the out warehouse and rejects duplicates and obsolete items: cell edits, the item
 * selection dialog's callback and file import. Before saving, DetailDataValiad prunes and checks
 * the rows and splits bundle items into their component rows; GetMasterEntityData and
 * GetDetailEntityData then turn the header controls and the grid rows into entities, with each
 * detail taking the master's sheet_no.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using Global = EVMETOR.Renbenor.Common.Global;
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

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.Template;
using EVMETOR.Renbenor.Client.UControls;

using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.Common;


namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// Transfer-sheet form: the base FrmSheet owns dgvDetail, the sheet state, _domainModel and
    /// _baseSheetBll, and this class fills them in for the transfer type.
    /// </summary>
    public class FrmSheetIO : FrmSheet
    {
        /// <summary>
        /// Container for the designer-created components; Dispose releases it along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        /// <summary>
        /// Out-warehouse picker; its Value is the warehouse number used for every stock and item
        /// lookup in this form.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucOutBranchNO;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        /// <summary>
        /// Read-only display of the approval date, titled 审核日期 on screen.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvWorkDate;
        private EVMETOR.Renbenor.ExControls.TextBoxEx textBoxEx1;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvConfirmMan;
        private EVMETOR.Renbenor.ExControls.TextBoxEx textBoxEx2;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperDate;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtTitle;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperId;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine txtMemo;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtText;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucscnOrderMan;
        /// <summary>
        /// In-warehouse picker; MasterDataValiad requires it to be set and to differ from the out
        /// warehouse.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucInBranchNO;

        /// <summary>
        /// True when system parameter stock_check is "1": a shortage during detail validation shows
        /// a warning, but the sheet can still be saved.
        /// </summary>
        private bool _stockCheck;
        /// <summary>
        /// True when system parameter stock_base_ctrl is "1": a shortage during detail validation
        /// blocks saving, and this check takes precedence over _stockCheck.
        /// </summary>
        private bool _stockCtrl;

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose call, not during
            // finalization, then lets the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the header controls, places them on pnlMasterInfo and suspends
        /// layout while setting properties, so that the panels are laid out once when layout
        /// resumes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.ucOutBranchNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.txtMemo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.txtText = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.uctvOperId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.txtTitle = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.uctvConfirmMan = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.textBoxEx2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.uctvWorkDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.textBoxEx1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucInBranchNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucscnOrderMan = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.txtMemo.SuspendLayout();
            this.uctvOperDate.SuspendLayout();
            this.uctvConfirmMan.SuspendLayout();
            this.uctvWorkDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.ucscnOrderMan);
            this.pnlMasterInfo.Controls.Add(this.ucInBranchNO);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.ucOutBranchNO);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Controls.Add(this.labelEx4);
            this.pnlMasterInfo.Controls.Add(this.labelEx1);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx4, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucOutBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucInBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucscnOrderMan, 0);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(25, 31);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Text = "单    号:";
            this.labelEx1.UserProperty = "";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(25, 113);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(59, 12);
            this.labelEx4.TabIndex = 4;
            this.labelEx4.Text = "备    注:";
            this.labelEx4.UserProperty = "";
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.CtlWidth = 440;
            this.uctlSheetNo.isReadOnly = true;
            this.uctlSheetNo.Location = new System.Drawing.Point(80, 25);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(450, 22);
            this.uctlSheetNo.TabIndex = 5;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // ucOutBranchNO
            // 
            this.ucOutBranchNO.Ctl1Width = 60;
            this.ucOutBranchNO.Ctl2Width = 80;
            this.ucOutBranchNO.isButtonEnable = true;
            this.ucOutBranchNO.IsCancelTxtValueLeave = false;
            this.ucOutBranchNO.isEnable = true;
            this.ucOutBranchNO.IsValidate = false;
            this.ucOutBranchNO.Location = new System.Drawing.Point(22, 53);
            this.ucOutBranchNO.Name = "ucOutBranchNO";
            this.ucOutBranchNO.ObjName = "";
            this.ucOutBranchNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Stock;
            this.ucOutBranchNO.Size = new System.Drawing.Size(252, 23);
            this.ucOutBranchNO.TabIndex = 6;
            this.ucOutBranchNO.Title = "调出仓库:";
            this.ucOutBranchNO.Value = "";
            // 
            // txtMemo
            // 
            this.txtMemo.Controls.Add(this.txtText);
            this.txtMemo.CtlWidth = 440;
            this.txtMemo.isReadOnly = false;
            this.txtMemo.Location = new System.Drawing.Point(80, 108);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(450, 22);
            this.txtMemo.TabIndex = 9;
            this.txtMemo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemo.Value = "";
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(5, 1);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(440, 21);
            this.txtText.TabIndex = 0;
            // 
            // uctvOperId
            // 
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 124;
            this.uctvOperId.isReadOnly = true;
            this.uctvOperId.Location = new System.Drawing.Point(621, 27);
            this.uctvOperId.MaxLength = 32767;
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(194, 22);
            this.uctvOperId.TabIndex = 10;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.Controls.Add(this.txtTitle);
            this.uctvOperDate.CtlWidth = 124;
            this.uctvOperDate.isReadOnly = true;
            this.uctvOperDate.Location = new System.Drawing.Point(621, 55);
            this.uctvOperDate.MaxLength = 32767;
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(194, 22);
            this.uctvOperDate.TabIndex = 11;
            this.uctvOperDate.TextObj = this.txtTitle;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(65, 0);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.ReadOnly = true;
            this.txtTitle.Size = new System.Drawing.Size(124, 21);
            this.txtTitle.TabIndex = 11;
            // 
            // uctvConfirmMan
            // 
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.Controls.Add(this.textBoxEx2);
            this.uctvConfirmMan.CtlWidth = 124;
            this.uctvConfirmMan.isReadOnly = true;
            this.uctvConfirmMan.Location = new System.Drawing.Point(621, 82);
            this.uctvConfirmMan.MaxLength = 32767;
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(194, 22);
            this.uctvConfirmMan.TabIndex = 12;
            this.uctvConfirmMan.TextObj = this.textBoxEx2;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";
            // 
            // textBoxEx2
            // 
            this.textBoxEx2.Location = new System.Drawing.Point(65, 0);
            this.textBoxEx2.Name = "textBoxEx2";
            this.textBoxEx2.ReadOnly = true;
            this.textBoxEx2.Size = new System.Drawing.Size(124, 21);
            this.textBoxEx2.TabIndex = 11;
            // 
            // uctvWorkDate
            // 
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.Controls.Add(this.textBoxEx1);
            this.uctvWorkDate.CtlWidth = 124;
            this.uctvWorkDate.isReadOnly = true;
            this.uctvWorkDate.Location = new System.Drawing.Point(621, 110);
            this.uctvWorkDate.MaxLength = 32767;
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(194, 22);
            this.uctvWorkDate.TabIndex = 13;
            this.uctvWorkDate.TextObj = this.textBoxEx1;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // textBoxEx1
            // 
            this.textBoxEx1.Location = new System.Drawing.Point(65, 0);
            this.textBoxEx1.Name = "textBoxEx1";
            this.textBoxEx1.ReadOnly = true;
            this.textBoxEx1.Size = new System.Drawing.Size(124, 21);
            this.textBoxEx1.TabIndex = 11;
            // 
            // ucInBranchNO
            // 
            this.ucInBranchNO.Ctl1Width = 60;
            this.ucInBranchNO.Ctl2Width = 80;
            this.ucInBranchNO.isButtonEnable = true;
            this.ucInBranchNO.IsCancelTxtValueLeave = false;
            this.ucInBranchNO.isEnable = true;
            this.ucInBranchNO.IsValidate = false;
            this.ucInBranchNO.Location = new System.Drawing.Point(23, 80);
            this.ucInBranchNO.Name = "ucInBranchNO";
            this.ucInBranchNO.ObjName = "";
            this.ucInBranchNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Stock;
            this.ucInBranchNO.Size = new System.Drawing.Size(252, 23);
            this.ucInBranchNO.TabIndex = 14;
            this.ucInBranchNO.Title = "调入仓库:";
            this.ucInBranchNO.Value = "";
            // 
            // ucscnOrderMan
            // 
            this.ucscnOrderMan.Ctl1Width = 60;
            this.ucscnOrderMan.Ctl2Width = 80;
            this.ucscnOrderMan.isButtonEnable = true;
            this.ucscnOrderMan.IsCancelTxtValueLeave = false;
            this.ucscnOrderMan.isEnable = true;
            this.ucscnOrderMan.IsValidate = false;
            this.ucscnOrderMan.Location = new System.Drawing.Point(280, 54);
            this.ucscnOrderMan.Name = "ucscnOrderMan";
            this.ucscnOrderMan.ObjName = "";
            this.ucscnOrderMan.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Operator;
            this.ucscnOrderMan.Size = new System.Drawing.Size(252, 23);
            this.ucscnOrderMan.TabIndex = 15;
            this.ucscnOrderMan.Title = "经 手 人:";
            this.ucscnOrderMan.Value = "";
            // 
            // FrmSheetIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetIO";
            this.Text = "FrmSheetIO";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.txtMemo.ResumeLayout(false);
            this.txtMemo.PerformLayout();
            this.uctvOperDate.ResumeLayout(false);
            this.uctvOperDate.PerformLayout();
            this.uctvConfirmMan.ResumeLayout(false);
            this.uctvConfirmMan.PerformLayout();
            this.uctvWorkDate.ResumeLayout(false);
            this.uctvWorkDate.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Business object for transfer sheet masters; the constructor also hands it to the base
        /// class as _baseSheetBll, so both names refer to the same instance.
        /// </summary>
        private IMSheetMasterBll _IOSheetMasterBll = new IMSheetMasterBll();
        /// <summary>
        /// Item lookups: single item by number or self-code, stock level, status and bulk import
        /// queries.
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();

        /// <summary>
        /// Lookup table of system variables; SetDetailSheetColumns reads
        /// branch_order_disp_item_subno from it to decide whether the self-code column is shown.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();

        public FrmSheetIO()
        {
            // Designer controls must exist before any field below touches the form.
            InitializeComponent();

            // These three assignments tell the base class which sheet type, entity and business
            // object to use for loading and saving.
            _transNo = SheetTransNo.IO;
            _domainModel = new t_im_sheet_master();
            _baseSheetBll = _IOSheetMasterBll;


            // Only the value "1" turns the option on; the default "0", used when the parameter is
            // missing, and any other value leave it off.
            _stockCheck = GCommonBll.GetSysParm("000", "stock_check", "0") == "1" ? true : false;
            _stockCtrl = GCommonBll.GetSysParm("000", "stock_base_ctrl", "0") == "1" ? true : false;

            // Cleared so that import does not skip the automatic item-number translation step.
            _SkipAutoTransItemWhenImport = false;
        }

        /// <summary>
        /// Opens an existing sheet: the parameterless constructor runs first, then the number is
        /// stored for InitSheetMaster to look up.
        /// </summary>
        public FrmSheetIO(string sheetNo)
            : this()
        {
            // If no stored sheet has this number, InitSheetMaster treats the form as a new sheet.
            this._sheetNo = sheetNo;

        }


        //重载此方法可以设置表体数据项
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            // Builds the detail grid's columns in display order; the key names must match the
            // DataTable columns that the code below reads and writes.
            List<DataColumnParm> l = new List<DataColumnParm>();
            // Item number column: the two flags after the price grant appear to mark it required
            // and editable, going by the same position in the quantity column.
            l.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.Left, false, GlobalFormatType.NONE, PriceGrantType.None, true, false));

            // The self-code column is created hidden, with its extra flag false, and becomes
            // visible only when the system variable converts to exactly 1.
            DataColumnParm tmpColItemSubNo = new DataColumnParm("item_subno", "自编码", 80, AlignmentMethod.Left, false, GlobalFormatType.NONE, PriceGrantType.None, false, false, false);
            if (SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1)
            {
                tmpColItemSubNo.IsVisiable = true;
            }
            l.Add(tmpColItemSubNo);

            l.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.Left));
            l.Add(new DataColumnParm("unit_no", "单位", 60));
            // Quantity column, which CellEndEdit uses to recompute sub_amt and which the
            // expression-edit hooks also use.
            l.Add(new DataColumnParm("real_qty", "数量", 60, AlignmentMethod.Right, true, GlobalFormatType.QTY, PriceGrantType.None, true, false));
            // Unit cost column, filled from the item's cost_price and gated by the cost price
            // grant.
            l.Add(new DataColumnParm("valid_price", "单价", 100, AlignmentMethod.Right, false, GlobalFormatType.COST_PRICE, PriceGrantType.Cost, true, true));
            // Amount column, defined by the expression real_qty * valid_price; for example, 4 ×
            // 2.50 = 10.00.
            l.Add(new DataColumnParm("sub_amt", "金额", 100, AlignmentMethod.Right, true, GlobalFormatType.COST_AMT, PriceGrantType.Cost, true, true, true, "real_qty * valid_price"));
            // Sale price column, gated by the sale price grant.
            l.Add(new DataColumnParm("sale_price", "售价", 80, AlignmentMethod.Right, GlobalFormatType.COST_PRICE, PriceGrantType.Sale, false));
            // Sale amount column, using the expression real_qty * sale_price.
            l.Add(new DataColumnParm("sale_money", "售价金额", 80, AlignmentMethod.Right, true, GlobalFormatType.COST_AMT, PriceGrantType.Sale, true, true, true, "real_qty * sale_price", false));
            l.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.Left, false, GlobalFormatType.NONE, PriceGrantType.None, true, false, false));



            return l;
        }

        //重载初始化表头数据的方法
        protected override void InitSheetMaster()
        {
            //判断重载的时候是否有这个单据存在
            //如果有这个单据，在这里加载整个单据
            //如果没有这个单据就新建一个
            t_im_sheet_master tmp_sheetmaster = _IOSheetMasterBll.GetEntity(_sheetNo) as t_im_sheet_master;
            // A null result means no stored sheet matches _sheetNo, so the form starts a new one.
            if (tmp_sheetmaster == null)
            {
                _sheetState = SheetState.New;
            }
            else
            {
                _sheetNo = tmp_sheetmaster.sheet_no;
                // approve_flag "1" marks an approved sheet, shown read-only as Sent; any other
                // value gives an editable Saved sheet.
                _sheetState = tmp_sheetmaster.approve_flag == "1" ? SheetState.Sent : SheetState.Saved;
                // Kept as _domainModel so that GetMasterEntityData updates this loaded entity in
                // place and does not create a new one.
                _domainModel = tmp_sheetmaster;
            }

            // Sets up the header source and the grid's editability for each of the three states.
            switch (_sheetState)
            {
                case SheetState.New:
                    // A blank header is built only for display; _domainModel stays the empty
                    // entity from the constructor, and saving builds a fresh entity anyway.
                    tmp_sheetmaster = new t_im_sheet_master();
                    tmp_sheetmaster.trans_no = _transNo.ToString();
                    tmp_sheetmaster.oper_date = DateTime.Now;
                    tmp_sheetmaster.oper_id = Global.GOper.OperId;
                    tmp_sheetmaster.sheet_no = string.Empty;
                    tmp_sheetmaster.confirm_man = "";
                    tmp_sheetmaster.order_man = "";
                    // Approval fields start empty because a new sheet has not been approved.
                    tmp_sheetmaster.work_date = null;
                    // Defaults the out warehouse to the current stock location.
                    tmp_sheetmaster.branch_no = GVar.StockNo;
                    break;
                case SheetState.Saved:
                    dgvDetail.ReadOnly = false;
                    // Cell selection lets a saved sheet be edited cell by cell.
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Sent:
                    dgvDetail.ReadOnly = true; //审核后的单据不可以编辑
                    // Full-row selection matches the read-only grid of an approved sheet.
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            //设置Form上控件状态
            SetSheetControlsState();

            // Replaces missing key fields with empty strings so that the control assignments and
            // the Trim call on sheet_no further down get a string.
            if (string.IsNullOrEmpty(tmp_sheetmaster.sheet_no))
            {
                tmp_sheetmaster.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(tmp_sheetmaster.branch_no))
            {
                tmp_sheetmaster.branch_no = string.Empty;
            }
            if (string.IsNullOrEmpty(tmp_sheetmaster.supcust_no))
            {
                tmp_sheetmaster.supcust_no = string.Empty;
            }

            uctlSheetNo.Value = tmp_sheetmaster.sheet_no;
            // Sets the code through RealValue, while the in warehouse gets Value and ObjName
            // directly, because the stored master carries d_branch_name only for the in side.
            ucOutBranchNO.RealValue = tmp_sheetmaster.branch_no;
            ucInBranchNO.Value = tmp_sheetmaster.d_branch_no;
            ucInBranchNO.ObjName = tmp_sheetmaster.d_branch_name;
            txtMemo.Text = tmp_sheetmaster.memo;
            uctvOperId.Value = tmp_sheetmaster.oper_id.Trim();
            uctvOperDate.Value = tmp_sheetmaster.oper_date.ToString();
            uctvConfirmMan.Value = tmp_sheetmaster.confirm_man.Trim();
            uctvWorkDate.Value = tmp_sheetmaster.work_date.ToString();
            ucscnOrderMan.RealValue = tmp_sheetmaster.order_man.Trim();
            // Binds the grid to the detail rows of this sheet number; a new sheet passes an empty
            // number.
            dgvDetail.DataSource = _baseSheetBll.GetDataBySheetNo(tmp_sheetmaster.sheet_no.Trim());


            if (_sheetState == SheetState.New)
            {
                // Gives a new sheet an empty row for the first item entry.
                this.AddNewRow();
            }
        }

        public override void dgvDetail_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // A negative row index means the header row, which has no data to process.
            if (e.RowIndex < 0)
                return;
            DataGridViewColumn _dgc = dgvDetail.Columns[e.ColumnIndex];
            // Reads the row through the bound table's DefaultView, which the grid row index is
            // taken to address.
            DataRowView dr = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            // Clears messages left by an earlier edit, since FindSameItemSubNo appends to it by
            // reference.
            _Msg = string.Empty;

            // Detail entry needs both warehouses, because item and stock lookups use the out
            // warehouse; if validation fails, the cell is reverted to _backUpData.
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }

            switch (_dgc.Name)
            {
                // Edits to the item number and to the self-code share one path, which fills the
                // row from the item master.
                case "item_no":  //只允许修改商品货号
                case "item_subno":  //只允许修改商品货号

                    string inputStr = string.Empty;
                    string itemSubNoInputStr = string.Empty;
                    // For a self-code edit, inputStr stays empty until CheckInput passes, and then
                    // it takes the self-code so the lookup below can resolve it.
                    if (_dgc.Name == "item_subno")
                    {
                        itemSubNoInputStr = SIString.TryStr(dr[_dgc.Name]);

                        if (string.IsNullOrEmpty(itemSubNoInputStr))
                        {
                            inputStr = string.Empty;
                        }
                        else
                        {
                            // A false result means the self-code already appears on another row or
                            // is otherwise refused: the cell is restored and any message is shown.
                            if (!FindSameItemSubNo(itemSubNoInputStr, e.RowIndex, ref _Msg))
                            {
                                dr[_dgc.Name] = _backUpData.ToString();
                                if (!string.IsNullOrEmpty(_Msg))
                                {
                                    MsgBox.Show(_Msg);
                                }
                                return;
                            }
                            else
                            { 
                                // Rejects a self-code that maps to no item before the general
                                // lookup runs.
                                DataTable tmpDt = _itemInfoBll.GetItemNoByItemSubNo(itemSubNoInputStr);
                                if (tmpDt == null || tmpDt.Rows.Count == 0)
                                {
                                    string tmpStr = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", itemSubNoInputStr);
                                    System.Windows.Forms.MessageBox.Show(tmpStr);
                                    return;
                                }
                            }

                        }
                    }
                    else
                    {
                        inputStr = SIString.TryStr(dr[_dgc.Name]);
                    }

                    // Treats a missing backup as empty so that the comparisons below can call
                    // ToString on it.
                    if (_backUpData == null)
                        _backUpData = string.Empty;
                    // An item number re-entered unchanged leaves the row alone; for example, "A1"
                    // edited back to "A1" returns here. A self-code edit always has non-empty
                    // itemSubNoInputStr at this point and continues.
                    if (inputStr.Trim() == _backUpData.ToString().Trim() && itemSubNoInputStr.Trim() == "")
                        return;
                    // Clearing the cell empties the row's item fields and zeroes its prices,
                    // quantity and amount, so the empty row is later dropped by DetailDataValiad.
                    if (inputStr == string.Empty && itemSubNoInputStr == string.Empty)
                    {
                        dr["item_no"] = string.Empty;
                        dr["item_subno"] = string.Empty;
                        dr["item_name"] = string.Empty;
                        dr["unit_no"] = string.Empty;
                        dr["item_subno"] = string.Empty;
                        dr["sale_price"] = 0;
                        dr["orgi_price"] = 0;
                        dr["valid_price"] = 0;
                        dr["real_qty"] = 0;
                        dr["memo"] = string.Empty;
                        dr["sub_amt"] = 0;
                        dr["combine_sta"] = string.Empty;
                        dr["item_stock"] = string.Empty;
                        dr.EndEdit();
                        return;
                    }

                    // When CheckInput refuses the typed item number, the cell is cleared and the
                    // item selection dialog opens with the normalized text as its filter.
                    if (_dgc.Name == "item_no" &&
                        !GPubClass.CheckInput(inputStr.Trim(), _transNo.ToString(), out inputStr))
                    {
                        dr["item_no"] = string.Empty;
                        dr.EndEdit();
                        OpenFrmItemSelect(FormCommon.FilterMode.None, "", false, inputStr.Trim());
                        return;
                    }
                    else if (_dgc.Name == "item_subno") //如果修改的是自编码
                    {
                        if (!GPubClass.CheckInput(itemSubNoInputStr.Trim(), _transNo.ToString(), out itemSubNoInputStr))
                        {
                            dr["item_subno"] = string.Empty;
                            dr.EndEdit();
                            // For a self-code, the dialog opens with the Cls filter mode and not
                            // None.
                            OpenFrmItemSelect(FormCommon.FilterMode.Cls, "", false, itemSubNoInputStr.Trim());
                            return;
                        }
                        inputStr = itemSubNoInputStr;
                    }


                    DataTable dt_item = null;
                    // A non-empty result is the main item behind the entered code; an empty result
                    // means the input is taken as the item itself, as the callback's comment
                    // notes.
                    string MainItemNo = GCommonBll.GetAutoItemNo(inputStr);
                    if (!string.IsNullOrEmpty(MainItemNo))
                        dt_item = _itemInfoBll.GetSingleInfoByOO(Global.GVar.BranchNo, ucOutBranchNO.Value.Trim(), MainItemNo, GPubClass.GetItemWhereModel());
                    else
                        dt_item = _itemInfoBll.GetSingleInfoByOO(Global.GVar.BranchNo, ucOutBranchNO.Value.Trim(), inputStr, GPubClass.GetItemWhereModel());

                    // Looks up the item in the out warehouse and, if found, validates it before
                    // filling the row.
                    if (dt_item != null && dt_item.Rows.Count > 0)
                    {
                        DataRow dr_item = dt_item.Rows[0];
                        // Status "2" is refused; the message names the main item when the input
                        // was translated.
                        if (SIString.TryStr(dr_item["status"]) == "2")
                        {
                            if (string.IsNullOrEmpty(MainItemNo))
                            {
                                MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", inputStr));
                                return;
                            }
                            else
                            {
                                MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", inputStr, MainItemNo));
                                return;

                            }
                        }
                        // item_stock "1" is refused, with the message saying the item does not
                        // keep stock.
                        if (SIString.TryStr(dr_item["item_stock"]) == "1")
                        {
                            if (string.IsNullOrEmpty(MainItemNo))
                            {
                                MsgBox.Show(string.Format("商品[{0}]不管理库存,不允许此操作!", inputStr));
                                return;
                            }
                            else
                            {
                                MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不管理库存,不允许此操作!", inputStr, MainItemNo));
                                return;
                            }
                        }

                        // FindSameItem searches the other rows; a result above zero is treated as
                        // the duplicate's row and shown in the message.
                        int rowIndex = 0;
                        string msg = string.Empty;  //flag; 标记该货号是否输入重复
                        if (string.IsNullOrEmpty(MainItemNo))//如果MainItemNo字符串为空，表示用户输入的可能是商品货号
                        {
                            rowIndex = FindSameItem(inputStr, e.RowIndex);
                            if (rowIndex > 0)
                            {
                                msg = string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入", inputStr, rowIndex);
                            }
                        }
                        else //反之用户输入的是商品的自编码
                        { 
                            // Translated codes are checked for duplicates under the main item
                            // number, so two codes that map to the same main item cannot both be
                            // entered.
                            rowIndex = FindSameItem(MainItemNo, e.RowIndex);
                            if (rowIndex > 0)
                            {
                                msg = string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", inputStr, MainItemNo, rowIndex);
                            }
                        }

                        if (rowIndex > 0)
                        {
                            dr[_dgc.Name] = _backUpData.ToString();
                            MsgBox.Show(msg);
                            return;
                        }
                        // Fills the row from the item master; both orgi_price and valid_price take
                        // cost_price, and quantity and amount start at zero.
                        dr["item_no"] = dr_item["item_no"];
                        dr["item_subno"] = dr_item["item_subno"];
                        dr["item_name"] = dr_item["item_name"];
                        dr["unit_no"] = dr_item["unit_no"];
                        dr["sale_price"] = SIString.TryDec(dr_item["sale_price"]);
                        dr["orgi_price"] = SIString.TryDec(dr_item["cost_price"]);
                        dr["valid_price"] = SIString.TryDec(dr_item["cost_price"]);
                        dr["real_qty"] = 0;
                        dr["sub_amt"] = 0;
                        dr["memo"] = string.Empty;
                        dr["combine_sta"] = SIString.TryDec(dr_item["combine_sta"]);
                        dr["item_stock"] = SIString.TryDec(dr_item["item_stock"]);
                        // Editing the last row appends a fresh blank row, so an input row always
                        // stays at the bottom.
                        if (e.RowIndex == dgvDetail.RowCount - 1)
                        {
                            tlDetailList_AddNewRow(sender, null);
                        }
                        dr.EndEdit();
                    }
                    else
                    {
                        // When no item matches, the cell is restored and the message says whether
                        // the main item or the input itself was not found.
                        dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                        if (!string.IsNullOrEmpty(MainItemNo)) //提示用户，找不到主商品信息
                        {
                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在，或为淘汰商品!", inputStr, MainItemNo));
                        }
                        else
                        {
                            MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品!", inputStr));
                        }
                    }

                    break;

                case "real_qty":	//金额
                    // Keeps the amount in step with the quantity; for example, a quantity of 3
                    // with a valid_price of 2.50 gives a sub_amt of 7.50.
                    dr["sub_amt"] = SIString.TryDec(dr["real_qty"]) * SIString.TryDec(dr["valid_price"]);
                    break;
            }

            // Reached only by edits that were accepted: it marks the sheet dirty and refreshes the
            // grid's summary totals.
            _isChange = true;
            dr.EndEdit();

            dgvDetail.RecalculateSummary();
            dgvDetail.Refresh();
        }




        /// <summary>
        /// Header check used before detail entry, item selection and, through the base class,
        /// before saving.
        /// </summary>
        protected override bool MasterDataValiad()
        {
            if (string.IsNullOrEmpty(ucOutBranchNO.Value))
            {
                MessageBox.Show("请选择调出仓库！", AppInfo.AppName);
                return false;
            }
            if (string.IsNullOrEmpty(ucInBranchNO.Value))
            {
                MessageBox.Show("请选择调入仓库！", AppInfo.AppName);
                return false;
            }
            // The codes are compared as plain strings; on a clash the in warehouse is cleared so
            // the user must choose again.
            if (ucOutBranchNO.Value == ucInBranchNO.Value)
            {
                MessageBox.Show("调出、调入不能为同一仓库！", AppInfo.AppName);
                ucInBranchNO.Value = string.Empty;
                ucInBranchNO.ObjName = string.Empty;
                return false;
            }

            return true;
        }
        /// <summary>
        /// Save-time detail check. It drops empty rows, rejects obsolete items, asks about zero
        /// quantities, applies the stock rules and finally replaces bundle items with their
        /// components.
        /// </summary>
        protected override bool DetailDataValiad()
        {
            int i = 0;
            bool flag = false;
            // The index advances only when a row is kept: a deleted row leaves the default view,
            // so the same index then points at the next row.
            while (i < dgvDetail.DtSource.DefaultView.Count)
            {
                flag = false;
                DataRowView dr = dgvDetail.DtSource.DefaultView[i];
                if (string.IsNullOrEmpty(dr["item_no"].ToString()))
                {
                    flag = true;
                }

                if (flag)
                {
                    dr.Delete();
                }
                else
                {
                    i++;
                }
            }

            // If nothing remains after pruning, the sheet cannot be saved.
            if (dgvDetail.DtSource.DefaultView.Count <= 0)
            {
                MsgBox.Show("单据明细不能为空，请输入明细！");
                return false;
            }
            AcceptChanges();

            // Walks the table's Rows directly, so rows removed here shift later rows down by one.
            for (int j = 0; j < dgvDetail.DtSource.Rows.Count; j++)
            {
                string curItemNo = dgvDetail.DtSource.Rows[j]["item_no"].ToString().Trim();
                decimal realqty = SIString.TryDec(dgvDetail.DtSource.Rows[j]["real_qty"]);
                string tmpCombineSta = SIString.TryStr(dgvDetail.DtSource.Rows[j]["combine_sta"]);
                string tmpItemStock = SIString.TryStr(dgvDetail.DtSource.Rows[j]["item_stock"]);
                if (!string.IsNullOrEmpty(curItemNo))
                {
                    // IsItemNomal returning "0" marks an item that may no longer be used; focus
                    // moves to its cell before the message.
                    if (_itemInfoBll.IsItemNomal(Global.GVar.BranchNo, curItemNo) == "0")
                    {
                        dgvDetail.CurrentCell = dgvDetail["item_no", j];
                        MsgBox.Show("商品[" + curItemNo + "]为淘汰商品,不允许发生业务!");
                        return false;
                    }
                    else
                    {
                        if (realqty <= 0)
                        {
                            // Asks whether to drop a row with a quantity of zero or less; choosing
                            // Cancel stops the save.
                            if (MsgBox.ShowOKCancel(string.Format("第[{1}]行商品[{0}] 数量小于或者等于0，是否删除？", curItemNo, j + 1)) == System.Windows.Forms.DialogResult.OK)
                            {
                                dgvDetail.DtSource.Rows.RemoveAt(j);
                                dgvDetail.DtSource.AcceptChanges();

                                // Steps back so the row that moved into this index is checked; for
                                // example, after removing index 2 of five rows, the old index 3 is
                                // checked next.
                                j--; //总行数改变，回到循环变量的前一个值
                            }
                            else
                            {
                                return false;
                            }

                        }
                        else
                        {
                            // Stock is checked only for rows whose combine_sta is neither "1" nor
                            // "6" and whose item_stock is not "1".
                            if (tmpCombineSta != "1" && tmpItemStock != "1" && tmpCombineSta != "6") //6-多档成份商品
                            {
                                // With a quantity of 10 and stock of 8, _stockCtrl blocks the
                                // save, while _stockCheck alone only warns "库存量为：8.00".
                                if (_stockCtrl)
                                {
                                    if (realqty > _itemInfoBll.GetItemStock(ucOutBranchNO.Value.Trim(), curItemNo))
                                    {
                                        dgvDetail.CurrentCell = dgvDetail["real_qty", j];
                                        MsgBox.Show(string.Format("仓库[{0}]的商品[{1}]库存量不足，不允许出库!", ucOutBranchNO.Value.Trim(), curItemNo));
                                        return false;
                                    }
                                }
                                else if (_stockCheck)
                                {
                                    decimal itemStock = _itemInfoBll.GetItemStock(ucOutBranchNO.Value.Trim(), curItemNo);
                                    if (realqty > itemStock)
                                    {
                                        dgvDetail.CurrentCell = dgvDetail["real_qty", j];
                                        MsgBox.Show(string.Format("仓库[{0}]的商品[{1}]库存量不足！[库存量为：{2}]", ucOutBranchNO.Value.Trim(), curItemNo, itemStock.ToString("N2")));
                                        //给出提示，但不进行处理，可以保存单据
                                    }
                                }
                            }
                        }
                    }
                }
            }

            #region 捆绑商品的成份分解
            // Bundle breakdown: component rows are collected in a table with the same schema
            // (Clone copies structure only) and merged in once the scan is done.
            DataTable DtItemAdd = dgvDetail.DtSource.Clone();
            bool HaveComb = false;
            List<string> lstDelItemNo = new List<string>();
            foreach (DataRow dr_m in dgvDetail.DtSource.Rows)
            {
                string item_no = SIString.TryStr(dr_m["item_no"]).Trim();
                decimal qty = SIString.TryDec(dr_m["real_qty"]);
                string memo = SIString.TryStr(dr_m["memo"]);
                decimal one_cost_money = SIString.TryDec(dr_m["valid_price"]);
                decimal one_sale_money = SIString.TryDec(dr_m["sale_price"]);


                ListParams p_item = new ListParams();
                p_item.Add(BDItemInfo.Columns.item_no, ComparOperators.Eq, item_no);


                DataTable dt = _itemInfoBll.Select(p_item);
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];

                    string hcp_flag = SIString.TryStr(dr["combine_sta"]);
                    // combine_sta "1" marks a bundle; its number is lowercased so the removal
                    // below matches without regard to case.
                    if (hcp_flag == "1")  //多档商品为捆绑商品
                    {
                        HaveComb = true;

                        lstDelItemNo.Add(item_no.ToLower());

                        BDItemCombsplitBll bll_itemprop = new BDItemCombsplitBll();

                        p_item = new ListParams();
                        p_item.Add(BDItemCombsplit.Columns.comb_item_no, ComparOperators.Eq, item_no);

                        //拆分成份商品
                        DataTable dgv_itemprop = bll_itemprop.Select(p_item);
                        if (dgv_itemprop != null && dgv_itemprop.Rows.Count > 0)
                        {
                            // The bundle's unit cost and sale price are shared out by total
                            // component quantity; for example, a cost of 30 over components A×1
                            // and B×2 gives 30 / 3 = 10 per component unit.
                            decimal tmpTotalItemQty = 0;
                            foreach (DataRow dr_comb_split in dgv_itemprop.Rows)
                            {
                                tmpTotalItemQty = tmpTotalItemQty + SIString.TryDec(dr_comb_split["item_qty"]);
                            }

                            decimal one_cost_money_split = one_cost_money / tmpTotalItemQty;
                            decimal one_sale_money_split = one_sale_money / tmpTotalItemQty;

                            foreach (DataRow dr_1 in dgv_itemprop.Rows)
                            {
                                string item_no_1 = SIString.TryStr(dr_1["item_no"]);
                                decimal qtyunit = SIString.TryDec(dr_1["item_qty"]);

                                // Components that cannot be found in the out warehouse are left
                                // out of the breakdown.
                                DataTable dt_item = _itemInfoBll.GetSingleInfoByOO(Global.GVar.BranchNo, ucOutBranchNO.Value.Trim(), item_no_1, GPubClass.GetItemWhereModel());

                                if (dt_item != null && dt_item.Rows.Count > 0)
                                {
                                    DataRow drcomb = dt_item.Rows[0];
                                    // Component quantity is the bundle quantity times the quantity
                                    // per bundle; 4 bundles of the example give A = 4 at 10 (40)
                                    // and B = 8 at 10 (80), totalling 120, which equals 4 × 30.
                                    decimal realQty = qty * qtyunit;
                                    decimal spec = SIString.TryDec(drcomb["purchase_spec"]);

                                    if (spec <= 0)
                                    {
                                        spec = 1;
                                    }

                                    DataRow newRow = DtItemAdd.NewRow();

                                    newRow["item_no"] = drcomb["item_no"];
                                    newRow["item_subno"] = drcomb["item_subno"];
                                    newRow["item_name"] = drcomb["item_name"];
                                    newRow["unit_no"] = drcomb["unit_no"];
                                    newRow["real_qty"] = realQty;
                                    newRow["valid_price"] = one_cost_money_split;
                                    newRow["sub_amt"] = realQty * one_cost_money_split;
                                    newRow["sale_price"] = one_sale_money_split;
                                    newRow["sale_money"] = realQty * one_sale_money_split;
                                    newRow["memo"] = memo;

                                    DtItemAdd.Rows.Add(newRow);
                                }
                            }
                        }
                    }
                }
            }
            if (HaveComb)
            {
                // Tells the user that bundles are being replaced before the rows change.
                EVMETOR.Renbenor.Common.MsgBox.Show("捆绑商品将被转换成成份商品！");
                if (dgvDetail.DtSource.Rows.Count > 0)    //删除行
                {
                    // Removes from the end backwards so that indexes not yet visited stay valid.
                    for (int k = dgvDetail.DtSource.Rows.Count - 1; k >= 0; k--)
                    {
                        string item_no = dgvDetail.DtSource.Rows[k]["item_no"].ToString().Trim();
                        if (lstDelItemNo.Contains(item_no.ToLower()))
                        {
                            dgvDetail.DtSource.Rows.RemoveAt(k);
                        }
                    }
                    dgvDetail.DtSource.AcceptChanges();
                }

                //同种商品合并
                foreach (DataRow drNew in DtItemAdd.Rows)
                {
                    string item_no = drNew["item_no"].ToString();
                    // Single quotes are doubled so the item number is read as a literal in the
                    // Select filter expression.
                    DataRow[] drs = dgvDetail.DtSource.Select(string.Format("item_no='{0}'", item_no.Replace("'", "''")));
                    if (drs != null && drs.Length > 0)
                    {
                        // A component that is already on the sheet only has its quantity added to
                        // the first matching row; no second row is created.
                        decimal realqty = SIString.TryDec(drs[0]["real_qty"]) + SIString.TryDec(drNew["real_qty"]);
                        drs[0]["real_qty"] = realqty;
                        continue;
                    }
                    else
                    {
                        // Otherwise, the component becomes a new grid row carrying the split
                        // prices and amounts.
                        DataRow drDgv = dgvDetail.DtSource.NewRow();
                        drDgv["item_no"] = drNew["item_no"];
                        drDgv["item_subno"] = drNew["item_subno"];
                        drDgv["item_name"] = drNew["item_name"];
                        drDgv["unit_no"] = drNew["unit_no"];
                        drDgv["real_qty"] = drNew["real_qty"];
                        drDgv["valid_price"] = drNew["valid_price"];
                        drDgv["sub_amt"] = drNew["sub_amt"];
                        drDgv["sale_price"] = drNew["sale_price"];
                        drDgv["sale_money"] = drNew["sale_money"];
                        drDgv["memo"] = drNew["memo"];

                        dgvDetail.DtSource.Rows.Add(drDgv);
                    }

                }

                dgvDetail.DtSource.AcceptChanges();
            }
            #endregion

            return true;

        }


        /// <summary>
        /// Builds the master entity from the header controls and the grid; the base class calls it
        /// while saving, and tlDetailList_AddItems calls it as well.
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            // Commits any cell still being edited so that the sum below includes it.
            dgvDetail.EndEdit();
            dgvDetail.DtSource.AcceptChanges();
            t_im_sheet_master m_entity;
            if (_sheetState == SheetState.New)
            {
                m_entity = new t_im_sheet_master();
            }
            else
            {
                // An existing sheet reuses the loaded entity, so fields not set here, such as
                // sheet_no and approve_flag, keep their stored values.
                m_entity = (t_im_sheet_master)_domainModel;
            }

            m_entity.db_no = "-";
            m_entity.trans_no = _transNo.ToString();
            m_entity.branch_no = ucOutBranchNO.Value;
            m_entity.d_branch_no = ucInBranchNO.Value;
            // The sheet amount is the sum of sub_amt over all detail rows.
            m_entity.sheet_amt = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", ""));
            m_entity.coin_no = "RMB";
            if (string.IsNullOrEmpty(m_entity.approve_flag))
            {
                // A sheet with no approval flag is saved as unapproved.
                m_entity.approve_flag = "0";
            }
            // The operator and time are replaced with the current user and clock on every call.
            m_entity.oper_id = Global.GOper.OperId;
            m_entity.oper_date = DateTime.Now;

            m_entity.order_man = ucscnOrderMan.Value;
            m_entity.memo = txtMemo.Text.Trim();
            return m_entity;
        }
        /// <summary>
        /// Produces one detail entity per grid row that has an item number, stamped with the
        /// master's sheet_no and keeping the row's flow_id.
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_im_sheet_master m_entity = (t_im_sheet_master)masterEntity;
            List<IEntity> detailEntityList = new List<IEntity>();
            {

                t_im_sheet_detail detailEntity = null;
                for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                    {
                        detailEntity = new t_im_sheet_detail();

                        detailEntity.sheet_no = m_entity.sheet_no;
                        detailEntity.flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString());
                        detailEntity.item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString();
                        detailEntity.real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"].ToString());
                        detailEntity.orgi_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["orgi_price"].ToString());
                        detailEntity.valid_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"].ToString());
                        detailEntity.sub_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sub_amt"].ToString());
                        detailEntity.memo = SIString.TryStr(dgvDetail.DtSource.Rows[i]["memo"]);
                        detailEntity.sale_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sale_price"].ToString());//新加字段 操作单据时保存此字段，执行扣除库存时需要此值
                        detailEntityList.Add(detailEntity);
                    }
                }

            }
            return detailEntityList;
        }

        //重载新增表体明细的方法，在这里通过弹出选择框进行输入
        protected override void tlDetailList_AddItems(object sender, EventArgs e)
        {

            // Item selection needs both warehouses, as cell entry does.
            if (!MasterDataValiad())
            {
                return;
            }

            // Passes the current header to the dialog; note this call also ends grid editing and
            // accepts pending changes.
            IEntity headEntity = GetMasterEntityData();

            FrmItemSelect itemSelect = null;
            string tmpCustNo = string.Empty;

            itemSelect = new FrmItemSelect(_transNo, headEntity, FilterMode.None, string.Empty, false);

            // Limits the dialog's stock view to the out warehouse.
            itemSelect.Stock_no = ucOutBranchNO.Value.Trim();

            itemSelect.SelectItemsCallback += new EVMETOR.Renbenor.Client.FormCommon.FrmItemSelect.SelectItemsCallbackHandler(tlDetailList_SelectItemsCallback);

            // The dialog is modal; chosen rows arrive through tlDetailList_SelectItemsCallback
            // before ShowDialog returns.
            itemSelect.ShowDialog();
        }
        /// <summary>
        /// Adds the rows chosen in FrmItemSelect, translating codes to main items and skipping
        /// duplicates and obsolete items, each with a message.
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(Object sender, SelectItemEventArgs e)  //选择时，可以选择多笔记录
        {
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }
            // Drops the trailing blank input row so that the new items are not placed after an
            // empty row.
            if (dgvDetail.Rows.Count > 0 &&
                string.IsNullOrEmpty(dgvDetail.DtSource.Rows[dgvDetail.Rows.Count - 1]["item_no"].ToString()))
            {
                dgvDetail.DtSource.Rows.RemoveAt(dgvDetail.Rows.Count - 1);
            }

            AcceptChanges();  //对并没有对数据进行修改的DataTable的接受更改操作



            string tmpItemNo = string.Empty;
            // Processes the chosen rows from last to first.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                tmpItemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                string tmpItemSubno = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                string tmpName = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                string tmpUnitNo = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                decimal tmpSalePrice = SIString.TryDec(e.DataGridViewRows[i].Cells["sale_price"].Value);
                decimal tmpOrgiPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["cost_price"].Value);
                decimal tmpValidPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["cost_price"].Value);
                string tmpStatus = (e.DataGridViewRows[i].Cells["status"].Value == DBNull.Value ? "" : SIString.TryStr(e.DataGridViewRows[i].Cells["status"].Value));
                string tmpCombineSta = e.DataGridViewRows[i].Cells["combine_sta"].Value.ToString();
                string tmpItemStock = e.DataGridViewRows[i].Cells["item_stock"].Value.ToString();

                string MainItemNo = string.Empty;
                string MainItemNoStatus = string.Empty;
                MainItemNo = GCommonBll.GetAutoItemNo(tmpItemNo, out MainItemNoStatus); //根据货号，获取主商品货号,MainItemNo返回空表示此商品为主商品
                if (!string.IsNullOrEmpty(MainItemNo))
                {
                    // A main item already on the sheet is skipped, and the message shows the row
                    // where it appears.
                    if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", MainItemNo)).Length > 0)
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", tmpItemNo, MainItemNo, FindSameItem(MainItemNo, -1)));
                        continue;
                    }
                    if (MainItemNoStatus.Trim() == "2")
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", tmpItemNo, MainItemNo));
                        continue;
                    }
                    else //如果主商品没有淘汰就发生了业务
                    {

                        // The chosen row's details are replaced with the main item's data from the
                        // out warehouse.
                        DataTable dt_item = _itemInfoBll.GetSingleInfoByOO(Global.GVar.BranchNo, ucOutBranchNO.Value.Trim(), MainItemNo, GPubClass.GetItemWhereModel());

                        if (dt_item != null && dt_item.Rows.Count > 0)
                        {
                            DataRow dr_item = dt_item.Rows[0];
                            MainItemNo = SIString.TryStr(dr_item["item_no"]);
                            tmpItemSubno = SIString.TryStr(dr_item["item_subno"]);
                            tmpName = SIString.TryStr(dr_item["item_name"]);
                            tmpUnitNo = SIString.TryStr(dr_item["unit_no"]);
                            tmpSalePrice = SIString.TryDec(dr_item["sale_price"]);
                            tmpOrgiPrice = SIString.TryDec(dr_item["cost_price"]);
                            tmpValidPrice = SIString.TryDec(dr_item["cost_price"]);
                            tmpStatus = SIString.TryStr(dr_item["status"]);
                            tmpCombineSta = SIString.TryStr(dr_item["combine_sta"]);
                            tmpItemStock = SIString.TryStr(dr_item["item_stock"]);

                        }
                        else//当查询不到主商品的时候，按用户选择的商品处理
                        {
                            // If the main item cannot be found, the chosen item itself is used.
                            MainItemNo = string.Empty;
                        }
                    }
                }
                // Only untranslated items are checked here; translated ones were checked under the
                // main number above.
                if (string.IsNullOrEmpty(MainItemNo) &&
                    dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", tmpItemNo)).Length > 0)
                {
                    MsgBox.Show(string.Format(@"编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入", tmpItemNo, FindSameItem(tmpItemNo, -1)));
                    continue;
                }
                else if (tmpStatus == "2")
                {

                    if (string.IsNullOrEmpty(MainItemNo))
                    {
                        MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", tmpItemNo));
                    }
                    else
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", tmpItemNo, MainItemNo));
                    }
                    continue;
                }
                else
                {
                    if (!string.IsNullOrEmpty(MainItemNo))
                    {
                        // Stores the main item number in place of the chosen code.
                        tmpItemNo = MainItemNo;
                    }

                    // New rows start at quantity zero, so the user enters quantities afterwards
                    // and DetailDataValiad asks about any left at zero.
                    DataRow drCur = dgvDetail.DtSource.NewRow();
                    drCur["item_no"] = tmpItemNo;
                    drCur["item_subno"] = tmpItemSubno;
                    drCur["item_name"] = tmpName;
                    drCur["unit_no"] = tmpUnitNo;
                    drCur["real_qty"] = 0;
                    drCur["sale_price"] = tmpSalePrice;
                    drCur["sub_amt"] = 0;
                    drCur["orgi_price"] = tmpOrgiPrice;
                    drCur["valid_price"] = tmpValidPrice;
                    drCur["combine_sta"] = tmpCombineSta;
                    drCur["item_stock"] = tmpItemStock;

                    _isChange = true;

                    dgvDetail.DtSource.Rows.Add(drCur);
                    
                }
            }


            // Marks the added rows as unchanged in the table.
            dgvDetail.DtSource.AcceptChanges();   //对并没有对数据进行修改的DataTable的接受更改操作
        }


        /// <summary>
        /// Builds the text lines for a receipt-printer copy: title, warehouse names, print time,
        /// one line per detail row, totals and signature lines, each padded to the PrintInfo
        /// widths.
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> resultList = new List<PrintString>();

            resultList.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            resultList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));

            resultList.Add(new PrintString("调出仓库:" + ucOutBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            resultList.Add(new PrintString("调入仓库:" + ucInBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            resultList.Add(new PrintString("时    间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));



            GPrinter.GetDetailTitle(resultList);
            string textRecords = string.Empty;

            //输出包括明细的详细信息
            string tmpItemNoName;
            // sheet_posprint "0" prints self-code/name and any other value prints item
            // number/name; if the parameter lookup throws, the default "0" stays.
            string isItemInfo = "0"; //默认采用“自编码/品名”打印
            try
            {
                isItemInfo = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception e)
            {
                string msg = e.Message;
            }
            //打印明细信息

            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                textRecords = string.Empty;

                tmpItemNoName = SIString.TryStr(dr["item_no"]) + "/" + SIString.TryStr(dr["item_name"]);
                if (isItemInfo == "0")
                {
                    tmpItemNoName = SIString.TryStr(dr["item_subno"]) + "/" + SIString.TryStr(dr["item_name"]);
                }

                // Each detail line joins four fixed-width fields, item, unit price, quantity and
                // amount, formatted to two decimals.
                textRecords = PrintString.PrintStrAlignEx(tmpItemNoName, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                textRecords += PrintString.PrintStrAlignEx(SIString.TryDec(dr["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                textRecords += PrintString.PrintStrAlignEx(SIString.TryDec(dr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                textRecords += PrintString.PrintStrAlignEx(SIString.TryDec(dr["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);

                resultList.Add(new PrintString(textRecords));
            }
            resultList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));

            textRecords = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            textRecords += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // The totals are computed over every row of the table, not from the summary row shown
            // in the grid.
            textRecords += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            textRecords += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);

            resultList.Add(new PrintString(textRecords));

            resultList.Add(new PrintString(string.Empty));
            resultList.Add(new PrintString("业 务 员:"));
            resultList.Add(new PrintString(string.Empty));
            resultList.Add(new PrintString("验货签名:"));
            resultList.Add(new PrintString(string.Empty));

            return resultList;
        }

        private void txtMemo_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only the quantity column is offered to the base class's expression editing, as the
        /// column it edits.
        /// </summary>
        protected override List<string> GetEditExprEditCol()
        {
            List<string> result = new List<string>();
            result.Add("real_qty");
            return result;
        }

        /// <summary>
        /// The quantity column is also the only one offered as usable in those expressions.
        /// </summary>
        protected override List<string> GetEditExprCanUseCol()
        {
            List<string> result = new List<string>();
            result.Add("real_qty");
            return result;
        }

        /// <summary>
        /// Turns imported (item_no, qty) rows into detail rows in _DtImprot and records each
        /// refused item, with a reason, in _DtNotImport.
        /// </summary>
        protected override void NewImportS3(DataTable dtIn)
        {
            if (dtIn == null || dtIn.Rows.Count == 0)
            {
                return;
            }

            //2.生成查询条件
            string wherein = GenWhereIn(dtIn);


            //3.查询商品信息
            t_bd_item_info_select bdWhere = GPubClass.GetItemWhereModel();

            // Matches item numbers after trimming, so padded codes in the database still match the
            // trimmed input.
            bdWhere.LastWhereSql = string.Format(" AND RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0})", wherein);

            // Loads all referenced items in one query against the out warehouse; the loop below
            // then searches this table only.
            _DtPreItem = _itemInfoBll.GetItemInfoByBas(ucOutBranchNO.Value.Trim(), bdWhere);

            //4.生成导入明细
            foreach (DataRow drIn in dtIn.Rows)
            {
                string inItemNo = drIn["item_no"].ToString().Trim();
                decimal inQty = SIString.TryDec(drIn["qty"]);
                DataRow[] drs;

                // Repeated item numbers are merged: importing A×2 and then A×3 gives one row with
                // a quantity of 5 and a sub_amt of 5 × valid_price.
                if (_DtImprot.Columns.Contains("real_qty"))
                {
                    drs = _DtImprot.Select(string.Format("item_no='{0}'", inItemNo));
                    if (drs != null && drs.Length > 0)
                    {
                        //相同商品合并数量
                        drs[0]["real_qty"] = SIString.TryDec(drs[0]["real_qty"]) + inQty;
                        drs[0]["sub_amt"] = SIString.TryDec(drs[0]["real_qty"]) * SIString.TryDec(drs[0]["valid_price"]);
                        continue;
                    }
                }

                drs = _DtPreItem.Select(string.Format("item_no='{0}'", inItemNo));
                if (drs != null && drs.Length > 0)
                {
                    // Obsolete items (status "2") and items with item_stock "1" are refused, as in
                    // manual entry.
                    string status = drs[0]["status"].ToString().Trim();
                    if (status == "2")
                    {
                        _DtNotImport.Rows.Add(inItemNo, "商品为淘汰商品!");
                    }
                    else if (drs[0]["item_stock"].ToString().Trim() == "1")
                    {
                        _DtNotImport.Rows.Add(inItemNo, "商品不管理库存!");
                    }
                    else
                    {
                        DataRow drNew = _DtImprot.NewRow();
                        drNew["item_no"] = drs[0]["item_no"];
                        drNew["item_subno"] = drs[0]["item_subno"];
                        drNew["item_name"] = drs[0]["item_name"];
                        drNew["unit_no"] = drs[0]["unit_no"];
                        drNew["sale_price"] = drs[0]["sale_price"];
                        drNew["orgi_price"] = drs[0]["cost_price"];
                        drNew["valid_price"] = drs[0]["cost_price"];
                        drNew["real_qty"] = inQty;
                        drNew["sub_amt"] = inQty * SIString.TryDec(drNew["valid_price"]);
                        drNew["memo"] = string.Empty;
                        drNew["combine_sta"] = drs[0]["combine_sta"];
                        drNew["item_stock"] = drs[0]["item_stock"];
                        _DtImprot.Rows.Add(drNew);
                    }
                }
                else
                {
                    // Items missing from the preloaded table are reported with the
                    // not-found-or-obsolete reason.
                    _DtNotImport.Rows.Add(inItemNo, "商品不存在或为淘汰商品！");
                }
            }

        }


        /// <summary>
        /// Prints the formatted transfer sheet: the grid columns, the rows and named header values
        /// are passed to PrintSheet2 through _printInitData.
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            _printInitData.DgvCols = dgvDetail.ListColumn;
            _printInitData.PrintReportFileName = "";
            _printInitData.PrintSheetType = PrintSheetTypeEnum.SheetIO;

            Dictionary<string, object> tmpInputParams = new Dictionary<string, object>();
            tmpInputParams.Add("ItemTable", dgvDetail.DtSource);
            tmpInputParams.Add("sheet_no", uctlSheetNo.Value);
            tmpInputParams.Add("branch_name", ucOutBranchNO.ObjName);
            tmpInputParams.Add("d_branch_name", ucInBranchNO.ObjName);
            // Dates that fail to parse print as the current time instead.
            tmpInputParams.Add("oper_date", SIString.TryDateTime(uctvOperDate.Value, DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"));
            tmpInputParams.Add("print_title", "转仓单");
            tmpInputParams.Add("operatorName", uctvOperId.Value);

            tmpInputParams.Add("confirm_man", uctvConfirmMan.Value);
            tmpInputParams.Add("work_date", SIString.TryDateTime(uctvWorkDate.Value, DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"));

            tmpInputParams.Add("memo", txtMemo.Text);
            // The status text is 已保存 when the state equals SheetState.Save and 已审核 for every other
            // state.
            tmpInputParams.Add("sheet_status", (_sheetState == SheetState.Save ? "已保存" : "已审核"));
            _printInitData.ParamterValues = tmpInputParams;

            PrintSheet2.PrintSheet(_printInitData);
        }

    }
}
