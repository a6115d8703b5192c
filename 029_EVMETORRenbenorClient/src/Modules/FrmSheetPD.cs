/*
 * A WinForms sheet for stock-count difference handling. It loads a count batch header and its
 * detail rows, lets the user tick which rows should update stock, and turns the grid back into a
 * t_im_check_init header plus t_im_check_sum detail entities for the base sheet to save.
 * InitSheetMaster loads the header by _sheetNo and picks New, Save or Appove state from
 * approve_flag. That state then drives grid editability, validation and the print status text. The
 * detail add and delete toolbar buttons are relabelled and overridden to tick or untick every
 * row's process_status flag.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.Template;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using System.Drawing;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    ///  差异处理单
    /// </summary>
    public class FrmSheetPD : EVMETOR.Renbenor.Client.FormBase.FrmSheet
    {
        #region 窗体设计

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Batch-number picker; choosing a value raises SelectRetBack, which copies the batch's
        /// range, class/brand, branch and memo into the other header controls.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucSCSheetNo;
        private LabelEx labelEx1;
        private ComboBoxEx ucOperRange;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucSearchBranch;
        private LabelEx labelEx2;
        private TextBoxEx txtMemo;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvApperDate;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvApperId;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperDate;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperId;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucSearchCLsBrand;

        /// <summary>
        /// Disposes the designer container, and with it every component created with
        /// this.components, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(…, 0) call pushes the control to the front, so after the sequence
        /// ucSearchCLsBrand, the last one moved, sits on top of the z-order. The ucOperRange items
        /// are in a fixed order because the header's oper_range value is used directly as the
        /// selected index.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucSCSheetNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucOperRange = new ComboBoxEx(this.components);
            this.labelEx1 = new LabelEx(this.components);
            this.ucSearchBranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.txtMemo = new TextBoxEx(this.components);
            this.labelEx2 = new LabelEx(this.components);
            this.uctvOperId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvApperId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvApperDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucSearchCLsBrand = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.ucSearchCLsBrand);
            this.pnlMasterInfo.Controls.Add(this.uctvApperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvApperId);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.labelEx2);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.ucSearchBranch);
            this.pnlMasterInfo.Controls.Add(this.labelEx1);
            this.pnlMasterInfo.Controls.Add(this.ucOperRange);
            this.pnlMasterInfo.Controls.Add(this.ucSCSheetNo);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucSCSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucOperRange, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucSearchBranch, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx2, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvApperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvApperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucSearchCLsBrand, 0);
            // 
            // ucSCSheetNo
            // 
            this.ucSCSheetNo.BackValue = null;
            this.ucSCSheetNo.CodeName = null;
            this.ucSCSheetNo.CtlWidth = 170;
            this.ucSCSheetNo.Enabled = false;
            this.ucSCSheetNo.isButtonEnable = true;
            this.ucSCSheetNo.isEnable = true;
            this.ucSCSheetNo.Location = new System.Drawing.Point(16, 34);
            this.ucSCSheetNo.MuteChoose = false;
            this.ucSCSheetNo.Name = "ucSCSheetNo";
            this.ucSCSheetNo.SearchFlag = SearchCodeFlag.CheckInitSheet;
            this.ucSCSheetNo.ShowName = false;
            this.ucSCSheetNo.Size = new System.Drawing.Size(270, 23);
            this.ucSCSheetNo.TabIndex = 1;
            this.ucSCSheetNo.Title = "盘点批号:";
            this.ucSCSheetNo.TitleIsVisble = true;
            this.ucSCSheetNo.Value = "";
            // 
            // ucOperRange
            // 
            this.ucOperRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ucOperRange.Enabled = false;
            this.ucOperRange.FormattingEnabled = true;
            this.ucOperRange.Items.AddRange(new object[] {
            "全场盘点",
            "单品盘点",
            "类别盘点",
            "品牌盘点"});
            this.ucOperRange.Location = new System.Drawing.Point(366, 34);
            this.ucOperRange.Name = "ucOperRange";
            this.ucOperRange.Size = new System.Drawing.Size(170, 20);
            this.ucOperRange.TabIndex = 2;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(306, 38);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 3;
            this.labelEx1.Text = "盘点范围:";
            this.labelEx1.UserProperty = "";
            // 
            // ucSearchBranch
            // 
            this.ucSearchBranch.Ctl1Width = 50;
            this.ucSearchBranch.Ctl2Width = 115;
            this.ucSearchBranch.isButtonEnable = false;
            this.ucSearchBranch.IsCancelTxtValueLeave = false;
            this.ucSearchBranch.isEnable = false;
            this.ucSearchBranch.IsValidate = false;
            this.ucSearchBranch.Location = new System.Drawing.Point(18, 69);
            this.ucSearchBranch.Name = "ucSearchBranch";
            this.ucSearchBranch.ObjName = "";
            this.ucSearchBranch.SearchFlag = SearchCodeFlag.Branch;
            this.ucSearchBranch.Size = new System.Drawing.Size(270, 23);
            this.ucSearchBranch.TabIndex = 4;
            this.ucSearchBranch.TabStop = false;
            this.ucSearchBranch.Title = "分店仓库:";
            this.ucSearchBranch.Value = "";
            // 
            // txtMemo
            // 
            this.txtMemo.ByteCount = 40;
            this.txtMemo.Enabled = false;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(81, 105);
            this.txtMemo.MaxLength = 20;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(455, 21);
            this.txtMemo.TabIndex = 6;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(20, 110);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 7;
            this.labelEx2.Text = "备    注:";
            this.labelEx2.UserProperty = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 125;
            this.uctvOperId.Enabled = false;
            this.uctvOperId.isReadOnly = false;
            this.uctvOperId.Location = new System.Drawing.Point(551, 26);
            this.uctvOperId.MaxLength = 32767;
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 22);
            this.uctvOperId.TabIndex = 8;
            this.uctvOperId.TabStop = false;
            this.uctvOperId.TextType = 5;
            this.uctvOperId.Title = "操 作 员:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 125;
            this.uctvOperDate.Enabled = false;
            this.uctvOperDate.isReadOnly = false;
            this.uctvOperDate.Location = new System.Drawing.Point(551, 53);
            this.uctvOperDate.MaxLength = 32767;
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 22);
            this.uctvOperDate.TabIndex = 9;
            this.uctvOperDate.TabStop = false;
            this.uctvOperDate.TextType = 5;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // 
            // uctvApperId
            // 
            this.uctvApperId.ByteCount = 20000;
            this.uctvApperId.CtlWidth = 125;
            this.uctvApperId.Enabled = false;
            this.uctvApperId.isReadOnly = false;
            this.uctvApperId.Location = new System.Drawing.Point(551, 80);
            this.uctvApperId.MaxLength = 32767;
            this.uctvApperId.Name = "uctvApperId";
            this.uctvApperId.PasswordChar = '\0';
            this.uctvApperId.Size = new System.Drawing.Size(200, 22);
            this.uctvApperId.TabIndex = 10;
            this.uctvApperId.TabStop = false;
            this.uctvApperId.TextType = 5;
            this.uctvApperId.Title = "审 核 员:";
            this.uctvApperId.txtEnabled = true;
            this.uctvApperId.Value = "";
            // 
            // uctvApperDate
            // 
            this.uctvApperDate.ByteCount = 20000;
            this.uctvApperDate.CtlWidth = 125;
            this.uctvApperDate.Enabled = false;
            this.uctvApperDate.isReadOnly = false;
            this.uctvApperDate.Location = new System.Drawing.Point(551, 107);
            this.uctvApperDate.MaxLength = 32767;
            this.uctvApperDate.Name = "uctvApperDate";
            this.uctvApperDate.PasswordChar = '\0';
            this.uctvApperDate.Size = new System.Drawing.Size(200, 22);
            this.uctvApperDate.TabIndex = 11;
            this.uctvApperDate.TabStop = false;
            this.uctvApperDate.TextType = 5;
            this.uctvApperDate.Title = "审核日期:";
            this.uctvApperDate.txtEnabled = true;
            this.uctvApperDate.Value = "";
            // 
            // ucSearchCLsBrand
            // 
            this.ucSearchCLsBrand.ByteCount = 20000;
            this.ucSearchCLsBrand.CtlWidth = 170;
            this.ucSearchCLsBrand.isReadOnly = true;
            this.ucSearchCLsBrand.Location = new System.Drawing.Point(301, 70);
            this.ucSearchCLsBrand.MaxLength = 32767;
            this.ucSearchCLsBrand.Name = "ucSearchCLsBrand";
            this.ucSearchCLsBrand.PasswordChar = '\0';
            this.ucSearchCLsBrand.Size = new System.Drawing.Size(235, 22);
            this.ucSearchCLsBrand.TabIndex = 12;
            this.ucSearchCLsBrand.TabStop = false;
            this.ucSearchCLsBrand.Title = "类别品牌:";
            this.ucSearchCLsBrand.txtEnabled = true;
            this.ucSearchCLsBrand.Value = "";
            // 
            // FrmSheetPD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetPD";
            this.Text = "盘点差异处理";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Field initializers run before this body, so _checkInitBll already exists when it is
        /// assigned to _baseSheetBll. _domainModel starts as a t_im_check_sum but is replaced by
        /// the loaded t_im_check_init whenever InitSheetMaster finds an existing sheet.
        /// </summary>
        public FrmSheetPD()
        {
            _transNo = SheetTransNo.PD;
            _domainModel = new t_im_check_sum();
            _baseSheetBll = _checkInitBll;
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the default constructor first, then stores the number that InitSheetMaster
        /// later looks up.
        /// </summary>
        public FrmSheetPD(string sheetNo)
            : this()
        {
            this._sheetNo = sheetNo;
        }

        IMCheckInitBll _checkInitBll = new IMCheckInitBll();
        BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        BDBaseCodeBll _baseInfoBLL = new BDBaseCodeBll();

        Dictionary<string, string> _dicSys = new Dictionary<string, string>(); //系统参数

        /// <summary>
        /// Several columns carry an expression instead of stored data, computed per row from other
        /// columns. For example, check_qty 12 and in_price 2.50 give in_check_amt 30.00, and
        /// balance_qty −2 gives in_balance_amt −5.00. The code_id combo box lists the rows returned
        /// by _baseInfoBLL.GetData("PD"), and its selected value is later saved as the detail memo.
        /// </summary>
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            DataTable dtProcessMenthod = _baseInfoBLL.GetData("PD");
            return new List<DataColumnParm>() {
                new DataColumnParm("process_status","修改库存",60,ColumnType.CheckBoxColumn,null,true),
                new DataColumnParm("branch_no","仓库",50,false),
                new DataColumnParm("branch_name","仓库名称",70,false),
                new DataColumnParm("item_clsno","类别",100,false,false),
                new DataColumnParm("item_clsname","类别名称",100,false,false),
                new DataColumnParm("item_brand","品牌",100,false,false),
                new DataColumnParm("item_brandname","品牌名称",60,false,false),
                new DataColumnParm("item_no","货号",120,AlignmentMethod.LEFT,false,GlobalFormatType.Default,PriceGrantType.Default,true,false,false),
                new DataColumnParm("item_subno","自编码",80,true),
                new DataColumnParm("item_name","品名",150,AlignmentMethod.LEFT,true,false),
                new DataColumnParm("unit_no","单位",150,false,true),
                new DataColumnParm("stock_qty","系统库存",60,AlignmentMethod.RIGHT,false,GlobalFormatType.QUANTITY,PriceGrantType.Default,true,true,true),
                new DataColumnParm("check_qty","实际盘点数量",100,AlignmentMethod.RIGHT,false,GlobalFormatType.QUANTITY,PriceGrantType.Default,true,true,true),
                new DataColumnParm("balance_qty","盈亏数量",120,AlignmentMethod.RIGHT,true,GlobalFormatType.PRICE2,PriceGrantType.Default,true,true,true),
                new DataColumnParm("in_price","加权成本价",100,AlignmentMethod.RIGHT,false,GlobalFormatType.PRICE2,PriceGrantType.In,true,true,false),
                new DataColumnParm("in_check_amt","盘点金额(成本价)",120,AlignmentMethod.RIGHT,true,GlobalFormatType.MONEY,PriceGrantType.In,true,true,true,"check_qty * in_price",false),
                new DataColumnParm("in_balance_amt","盈亏金额(成本价)",120,AlignmentMethod.RIGHT,true,GlobalFormatType.MONEY,PriceGrantType.In,true,true,true,"balance_qty * in_price",false),
                new DataColumnParm("in_stock_amt","原库存金额(成本价)",120,AlignmentMethod.RIGHT,true,GlobalFormatType.MONEY,PriceGrantType.In,true,true,true,"stock_qty * in_price",false),
                new DataColumnParm("sale_price","售价",120,AlignmentMethod.RIGHT,false,GlobalFormatType.PRICE2,PriceGrantType.Sell,false,true,false),
                new DataColumnParm("sale_check_amt","盘点金额(售价)",100,AlignmentMethod.RIGHT,true,GlobalFormatType.MONEY,PriceGrantType.Sell,false,true,true,"check_qty * sale_price",false),
                new DataColumnParm("sale_balance_amt","盈亏金额(售价)",120,AlignmentMethod.RIGHT,true,GlobalFormatType.MONEY,PriceGrantType.Sell,false,true,true,"balance_qty * sale_price"),
                new DataColumnParm("sale_stock_amt","原库存金额(售价)",120,AlignmentMethod.RIGHT,true,GlobalFormatType.MONEY,PriceGrantType.Sell,false,true,true,"stock_qty * sale_price"),
                new DataColumnParm("code_id","差异原因",100,ColumnType.ComboBoxColumn,dtProcessMenthod)
            };
        }

        /// <summary>
        /// A null lookup result means no stored sheet, so the form enters New state. Otherwise
        /// approve_flag "1" maps to Appove and any other value to Save, and the loaded entity
        /// becomes _domainModel, which GetMasterEntityData later casts back.
        /// </summary>
        protected override void InitSheetMaster()
        {
            t_im_check_init model = _checkInitBll.GetEntity(_sheetNo) as t_im_check_init;
            if (model == null)
            {
                _sheetState = SheetState.New;
                ucSCSheetNo.Focus();
            }
            else
            {
                _sheetNo = model.sheet_no;
                _sheetState = model.approve_flag == "1" ? SheetState.Appove : SheetState.Save;
                this._domainModel = model;
                ucSCSheetNo.Focus();
            }

            switch (_sheetState)
            {
                case SheetState.New:
                    // Only the New path reaches here with model null, so a blank entity defaulted
                    // to the global stock branch replaces it before any field is read below.
                    model = new t_im_check_init();
                    model.branch_no = Global.GVar.StockNo;
                    break;
                case SheetState.Save:
                    // Saved but unapproved sheets stay editable cell by cell; approved ones become
                    // read-only with whole-row selection.
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Appove:
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
                default:
                    break;
            }

            ((ToolStrip)tlDetailList).Items["detail_add"].Text = "全选";
            ((ToolStrip)tlDetailList).Items["detail_del"].Text = "全不选";

            ((ToolStrip)tlMain).Items["tliNew"].Visible = false;
            ((ToolStrip)tlDetailList).Items["detail_additem"].Visible = false;

            // Runs after the toolbar relabelling so the base state logic and the permission checks
            // apply to the final button set.
            SetSheetControlsState();

            if (string.IsNullOrEmpty(model.sheet_no))
            {
                model.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(model.branch_no))
            {
                model.branch_no = string.Empty;
            }
            // oper_range holds an index into the combo's fixed item list: "2" selects the third
            // item, and an empty value falls back to the first.
            if (string.IsNullOrEmpty(model.oper_range))
            {
                ucOperRange.SelectedIndex = 0;
            }
            else
            {
                ucOperRange.SelectedIndex = SIString.TryInt(model.oper_range.Trim());
            }

            ucSearchCLsBrand.TextObj.Text = SIString.TryStr(model.check_cls);
            ucSCSheetNo.Value = model.sheet_no;
            ucSearchBranch.RealValue = model.branch_no;
            txtMemo.Text = model.memo;
            uctvOperId.Value = model.oper_id;
            uctvOperDate.Value = model.oper_date.ToString();
            uctvApperId.Value = model.confirm_man;
            uctvApperDate.Value = model.work_date.ToString();
            
            // Detail rows are always fetched by sheet number; for a New sheet that number is the
            // empty string set just above.
            dgvDetail.DataSource = _baseSheetBll.GetDataBySheetNo(model.sheet_no.Trim());
            // Colours must be applied after the DataSource assignment, because SetCellColor walks
            // the grid rows that binding creates.
            SetCellColor();

            // Removing the handler before adding it keeps a single subscription even if
            // InitSheetMaster runs more than once on the same form.
            ucSCSheetNo.SelectRetBack -= new UControls.UCSearchCode.ControlClick(ucSCSheetNo_SelectRetBack);
            ucSCSheetNo.SelectRetBack += new UControls.UCSearchCode.ControlClick(ucSCSheetNo_SelectRetBack);
        }

        /// <summary>
        /// Negative row indexes come from header clicks and are ignored. If MasterDataValiad
        /// rejects the master data after an edit, the cell is restored from _backUpData and the
        /// sheet is not marked changed. Only accepted edits set _isChange and refresh the summary
        /// totals.
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewColumn dgvc = dgvDetail.Columns[e.ColumnIndex];
            DataRowView dr = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            //保存时检查或修改后检查
            _Msg = string.Empty;
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = this._backUpData;
                return;
            }

            _isChange = true;
            dgvDetail.RecalculateSummary();
            dgvDetail.Refresh();
        }

        /// <summary>
        /// Toggles process_status by hand on each click in that column, but never for approved
        /// sheets. The row is addressed through DefaultView so that a sorted grid still hits the
        /// clicked row. A value of "1" becomes "0", and anything else, including empty, becomes
        /// "1".
        /// </summary>
        protected override void dgvDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (_sheetState == SheetState.Appove)
            {
                return;
            }

            if (dgvDetail.CurrentCell == null)
            {
                return;
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex == dgvDetail.Columns["process_status"].Index)
            {
                string isUpdateStockQty = SIString.TryStr(dgvDetail.DtSource.DefaultView[e.RowIndex]["process_status"]);
                if (isUpdateStockQty == "1")
                {
                    dgvDetail.DtSource.DefaultView[e.RowIndex]["process_status"] = "0";
                }
                else
                {
                    dgvDetail.DtSource.DefaultView[e.RowIndex]["process_status"] = "1";
                }
            }
        }

        #region 内部事件

        private void ucSCSheetNo_SelectRetBack(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ucSCSheetNo.Value))
            {
                return;
            }

            DataTable dt = _checkInitBll.GetInitCheckNo(ucSCSheetNo.Value);
            if (dt.Rows.Count == 0)
                return;
            ucOperRange.SelectedIndex = SIString.TryInt((dt.Rows[0]["oper_range"].ToString()).Trim());
            ucSearchCLsBrand.Value = dt.Rows[0]["check_cls"].ToString().Trim();
            ucSearchBranch.Value = dt.Rows[0]["branch_no"].ToString().Trim();
            txtMemo.Text = dt.Rows[0]["memo"].ToString().Trim();
        }

        #endregion

        #region 业务函数

        /// <summary>
        /// Counts rows whose process_status is exactly "1" across every table row, not just the
        /// visible view. In New or Save state, zero ticked rows blocks the operation with a
        /// message. Approved sheets skip the check and always pass.
        /// </summary>
        protected override bool DetailDataValiad()
        {
            int intRowsCount = 0;

            if (_sheetState == SheetState.Save || _sheetState == SheetState.New)
            {
                string isUpdateStockQty = string.Empty;
                for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
                {
                    isUpdateStockQty = dgvDetail.DtSource.Rows[i]["process_status"].ToString().Trim();

                    if (!string.IsNullOrEmpty(isUpdateStockQty) && isUpdateStockQty == "1")
                    {
                        intRowsCount++;
                    }
                }

                if (intRowsCount <= 0)
                {
                    MsgBox.Show("请至少选择一笔商品盘点审核！");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// EndEdit pushes any cell still being edited into the table before AcceptChanges commits
        /// all pending row changes. This keeps the grid in step with the entities built from it.
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            dgvDetail.EndEdit();
            dgvDetail.DtSource.AcceptChanges();
            t_im_check_init model;

            if (_sheetState == SheetState.New)
            {
                model = new t_im_check_init();
            }
            else
            {
                model = (t_im_check_init)_domainModel;
            }

            model.branch_no = ucSearchBranch.Value.Trim();
            model.sheet_no = ucSCSheetNo.Value.Trim();
            // An existing flag such as "1" is preserved; only a missing flag defaults to
            // unapproved "0".
            if (string.IsNullOrEmpty(model.approve_flag))
            {
                model.approve_flag = "0";
            }

            // The operator and timestamp are overwritten with the current user and time on every
            // save, not kept from the loaded sheet.
            model.oper_id = Global.GOper.OperId;
            model.oper_date = DateTime.Now;
            model.memo = txtMemo.Text.Trim();

            return model;
        }

        /// <summary>
        /// Builds one t_im_check_sum per table row that has an item_no, skipping blank rows, and
        /// stamps each with the master's sheet number. Numeric cells are parsed through
        /// SIString.TryDec. The reason code from code_id is stored in the entity's memo field.
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_im_check_init cktmodel = (t_im_check_init)masterEntity;

            List<IEntity> list = new List<IEntity>();
            t_im_check_sum model;

            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    model = new t_im_check_sum()
                    {
                        sheet_no = cktmodel.sheet_no,
                        flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                        item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        branch_no = dgvDetail.DtSource.Rows[i]["branch_no"].ToString(),
                        in_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["in_price"].ToString()),
                        sale_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sale_price"].ToString()),
                        stock_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["stock_qty"].ToString()),
                        check_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["check_qty"].ToString()),
                        balance_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["balance_qty"].ToString()),
                        process_status = SIString.TryStr(dgvDetail.DtSource.Rows[i]["process_status"]),
                        memo = dgvDetail.DtSource.Rows[i]["code_id"].ToString()
                    };
                    list.Add(model);
                }
            }
            return list;
        }


        /// <summary>
        /// Adds the picked items to the detail table, walking the selection from last to first. The
        /// picker's price cell feeds in_price. Each appended row marks the sheet as changed.
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }

            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                DataRow dr = dgvDetail.DtSource.NewRow();
                dr["item_no"] = e.DataGridViewRows[i].Cells["item_no"].Value.ToString();
                dr["item_name"] = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                dr["item_rem"] = e.DataGridViewRows[i].Cells["item_rem"].Value.ToString();
                dr["unit_no"] = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                dr["item_subno"] = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                dr["item_clsname"] = e.DataGridViewRows[i].Cells["item_clsname"].Value.ToString();
                dr["sale_price"] = e.DataGridViewRows[i].Cells["sale_price"].Value.ToString();
                dr["in_price"] = e.DataGridViewRows[i].Cells["price"].Value.ToString();

                dr["stock_qty"] = e.DataGridViewRows[i].Cells["stock_qty"].Value.ToString();
                dr["check_qty"] = e.DataGridViewRows[i].Cells["check_qty"].Value.ToString();
                dr["balance_qty"] = e.DataGridViewRows[i].Cells["balance_qty"].Value.ToString();
                _isChange = true;
                dgvDetail.DtSource.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Overrides the add button, relabelled "全选", to tick process_status on every grid row.
        /// Focus moves to txtMemo first, taking it off the grid before the loop writes every cell.
        /// An empty grid leaves _isChange untouched.
        /// </summary>
        protected override void tlDetailList_AddNewRow(object sender, EventArgs e)
        {
            this.txtMemo.Focus();
            //全部勾选修改库存
            if (dgvDetail.Rows.Count > 0)
            {
                for (int i = 0; i < dgvDetail.Rows.Count; i++)
                {
                    dgvDetail.Rows[i].Cells["process_status"].Value = "1";
                }

                this._isChange = true;
            }
        }

        /// <summary>
        /// Mirror of tlDetailList_AddNewRow for the "全不选" button: it sets every row's
        /// process_status to "0" and marks the sheet changed only when rows exist.
        /// </summary>
        protected override void tlDetailList_DelRow(object sender, EventArgs e)
        {
            this.txtMemo.Focus();
            //全部取消修改库存
            if (dgvDetail.Rows.Count > 0)
            {
                for (int i = 0; i < dgvDetail.Rows.Count; i++)
                {
                    dgvDetail.Rows[i].Cells["process_status"].Value = "0";
                }

                this._isChange = true;
            }
        }

        /// <summary>
        /// The base implementation runs first, so these hide, show and disable settings override
        /// whatever it set. Each missing menu permission disables its matching button,
        /// independently of sheet state.
        /// </summary>
        protected override void SetSheetControlsState()
        {
            base.SetSheetControlsState();
            ((ToolStrip)tlMain).Items["tliPosPrint"].Visible = false; //小票打印
            ((ToolStrip)tlDetailList).Items["detail_scan"].Visible = false;     //扫描录入
            ((ToolStrip)tlDetailList).Items["detail_copy"].Visible = false;     //复制
            ((ToolStrip)tlDetailList).Items["detail_getin"].Visible = false; //进货代入
            ((ToolStrip)tlDetailList).Items["detail_getout"].Visible = true; //报损进入


            if (!MenuModel.GrantEdit)  //修改权限
            {
                ((ToolStrip)tlMain).Items["tliSave"].Enabled = false;
            }
            if (!MenuModel.GrantDelete) //删除权限
            {
                ((ToolStrip)tlMain).Items["tliDel"].Enabled = false;
            }
            if (!MenuModel.GrantApprove) //审核权限
            {
                ((ToolStrip)tlMain).Items["tliApprove"].Enabled = false;
            }
            if (!MenuModel.GrantPrint) //打印权限
            {
                ((ToolStrip)tlMain).Items["tliPrint"].Enabled = false;
            }
            if (!MenuModel.GrantSetting)
            {
                ((ToolStrip)tlDetailList).Items["detail_setting"].Enabled = false;
            }
        }

        /// <summary>
        /// Colours each row's balance_qty cell by comparing the counted and system quantities. For
        /// example, stock 10 with check 12 is a surplus and shows blue, check 8 is a shortfall and
        /// shows red, and equal values show black. It runs only after data is bound in
        /// InitSheetMaster, not after later edits.
        /// </summary>
        private void SetCellColor()
        {
            foreach (DataGridViewRow dr in dgvDetail.Rows)
            {
                decimal stockqty = SIString.TryDec(dr.Cells["stock_qty"].Value.ToString());
                decimal checkqty = SIString.TryDec(dr.Cells["check_qty"].Value.ToString());
                if (checkqty > stockqty)
                {
                    dr.Cells["balance_qty"].Style.ForeColor = Color.Blue;
                }
                else if (checkqty < stockqty)
                {
                    dr.Cells["balance_qty"].Style.ForeColor = Color.Red;
                }
                else
                {
                    dr.Cells["balance_qty"].Style.ForeColor = Color.Black;
                }
            }
        }

        #endregion

        /// <summary>
        /// Printing requires at least one detail row. The whole detail table and the header control
        /// values are passed by name to the print routine, and an empty report file name is set.
        /// The status text is "已保存" only in Save state, so any other state, New included, prints as
        /// "已审核".
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            if (dgvDetail.DtSource.Rows.Count == 0)
            {
                MessageBox.Show("没有明细！");
                return;
            }

            _printInitData.PrintReportFileName = "";
            _printInitData.PrintSheetType = PrintSheetTypeEnum.SheetPD;

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("ItemTable", dgvDetail.DtSource);
            param.Add("sheet_no", ucSCSheetNo.Value);//盘点批号
            param.Add("itemclsbrand", ucSearchCLsBrand.TextObj.Text);//类别品牌
            param.Add("branch_name", ucSearchBranch.ObjName);//仓库
            param.Add("checkranger", ucOperRange.Text);//盘点范围
            param.Add("memo", txtMemo.Text);//备注
            param.Add("print_title", "盘点差异单");
            param.Add("operatorName", uctvOperId.Value);//制单人
            param.Add("oper_date", uctvOperDate.Value);//制单日期
            param.Add("confirm_man", uctvApperId.Value);//审核员
            param.Add("work_date", uctvApperDate.Value);//审核日期    
            param.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");//单据状态
            _printInitData.ParamterValues = param;

            PrintSheet2.PrintSheet(_printInitData);
        }

    }
}
