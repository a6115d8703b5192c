/*
 * Runs the purchase return sheet form. Parameters read at construction steer the later checks, and
 * InitSheetMaster loads the t_pm_sheet_master named by _sheetNo or starts a new one. Picking a
 * source sheet copies its supplier, buyer, memo and lines. Grid edits, item browsing and file
 * import add or change rows under shared rules on supplier flag, sale status, duplicates, stock
 * and return-by-sheet. Before saving, DetailDataValiad splits bundle items into component rows and
 * enforces price, date, quantity and stock rules; GetMasterEntityData and GetDetailEntityData then
 * build the entities. Printing reads the same controls and rows.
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
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Client.Template;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 采购退货单
    /// </summary>
    public class FrmSheetRO : FormBase.FrmSheet
    {
        #region 控件
        /// <summary>
        /// Container handed to the label, text box and radio button constructors in
        /// InitializeComponent; Dispose releases it and the components registered with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private LabelEx lbmeno;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private LabelEx lbSheetNo;
        /// <summary>
        /// Pay date; MasterDataValiad rejects any date earlier than today, and picking a supplier
        /// resets it through AutoSetPayDate.
        /// </summary>
        private UCDateTime ucdtValidDate;
        private TextBoxEx txtMemo;
        private LabelEx lbOrderAmt;
        /// <summary>
        /// Source sheet number. Its search flag follows the radio buttons, and with rtn_by_sheet on
        /// it must be filled before a supplier can be picked or any grid edit passes
        /// MasterDataValiad.
        /// </summary>
        private UControls.UCSearchCodeName ucOrder;
        private UControls.UCTextView uctvOperId;
        private UControls.UCTextView uctvWorkDate;
        private UControls.UCTextView uctvConfirmMan;
        private UControls.UCTextView uctvOperDate;
        /// <summary>
        /// Hidden order amount; InitSheetMaster fills it from order_amt with two decimals and
        /// GetMasterEntityData writes its value back on save.
        /// </summary>
        private TextBoxEx txtOrderAmt;
        /// <summary>
        /// Supplier whose number keys the per-supplier item lookups, so rows added or repriced use
        /// the supplier chosen at that moment.
        /// </summary>
        private UControls.UCSearchCodeName ucunSupcut;
        /// <summary>
        /// Receiving branch; it must be filled before a non-direct-transfer source sheet is loaded
        /// and before any grid edit passes MasterDataValiad.
        /// </summary>
        private UControls.UCSearchCodeName ucBranchNo;
        /// <summary>
        /// Buyer; filled from the source sheet's order_man or from the supplier's oper_id, and
        /// saved as order_man.
        /// </summary>
        private UControls.UCSearchCodeName ucclOpertor;
        /// <summary>
        /// The three radio buttons pick which kind of source sheet ucOrder searches;
        /// rdb_CheckedChanged maps the checked one to a search flag, and ucOrder_ButtonClick treats
        /// only rdbDI differently.
        /// </summary>
        private RadioButtonEx rdbPI;
        private RadioButtonEx rdbDI;
        private RadioButtonEx rdbRT;
        #endregion

        #region 变量
        /// <summary>
        /// Also assigned to _baseSheetBll in the constructor, so base-class calls such as
        /// GetDataBySheetNo in InitSheetMaster go through this same instance.
        /// </summary>
        private PMSheetMasterBll _pMSheetMasterBll = new PMSheetMasterBll();
        /// <summary>
        /// Used only when a direct-transfer receipt is picked as the source sheet.
        /// </summary>
        private IMSheetMasterBll _iMSheetMasterBll = new IMSheetMasterBll();
        /// <summary>
        /// Item queries for prices, stock levels, average prices, self-code lookups and weighing
        /// flags all go through this one instance.
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        private BDBaseCodeBll _baseInfoBll = new BDBaseCodeBll();
        private BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();

        //系统参数
        Hashtable _htSysVar = new Hashtable();
        /// <summary>
        /// Both flags are fixed once in the constructor. When both are on, _stockCtrl wins, because
        /// each place that uses them tests it first in an if/else-if.
        /// </summary>
        private bool _stockCheck = false;//出库检查
        private bool _stockCtrl = false;//库存控制
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmSheetRO() {
            // Sheet type code; it is written to trans_no on new and saved masters and passed to
            // GPubClass.CheckInput for typed item numbers.
            this._transNo = SheetTransNo.RO;
            // Placeholder model. InitSheetMaster replaces it with the loaded master when one
            // exists, and GetMasterEntityData reuses it for any sheet that is not new.
            _domainModel = new t_pm_sheet_master();
            _baseSheetBll = _pMSheetMasterBll;
            // Each key is seeded with a string default before GCommonBll.GetSysParm receives the
            // table. Values are later compared as strings ("1" meaning on), and seeding every key
            // read later keeps the Hashtable indexer from returning null for a key that would
            // otherwise be absent.
            _htSysVar.Add("rtn_by_sheet", "0");//退货按单退货
            _htSysVar.Add("quit_oneoff", "0");// 按单退货只允许退一次
            _htSysVar.Add("prompt_in_avg", "0");//提示进货价高于本单位库存加权平均价
            _htSysVar.Add("pi_zero", "0");         //进货数量零值控制
            _htSysVar.Add("prompt_ar_inprc", "0"); //提示进货价低于商品进价
            _htSysVar.Add("in_avg_notaud", "0");         //进货控制低于本单位库存加权平均价进行审核
            _htSysVar.Add("ar_inprc_notaud", "0"); //进货控制低于商品进价进行审核
            _htSysVar.Add("ar_upprc_notaud", "0"); //进货控制高于商品进价进行审核
            _htSysVar.Add("order_valid_day", "30"); //控制显示订单的有效期
            _htSysVar.Add("ro_auto_calc_price", "0"); //退货单可修改金额自动算价
            _htSysVar.Add("pi_qtylimit_byorder", "0");// 当按订单退货设置 - 控制进货数量保障在限制范围内
            _htSysVar.Add("stock_check", "0"); //控制商品出库时数量检查
            _htSysVar.Add("stock_base_ctrl", "0");//商品出库受库存控制
            _htSysVar.Add("branch_order_disp_item_subno", "0");//单据上显示自编码
            // Runs after every key is seeded; the two stock flags below are derived from the
            // result here and are not refreshed later in this form.
            GCommonBll.GetSysParm("000", _htSysVar);   //读取系统参数
            _stockCheck = _htSysVar["stock_check"].TryStr() == "1";//出库检查
            _stockCtrl = _htSysVar["stock_base_ctrl"].TryStr() == "1";//库存控制

            // Builds the controls at the normal layout; the block below may then overwrite
            // positions and widths.
            InitializeComponent();

            // A primary screen at most 800 wide or at most 600 high (either one is enough) gets
            // the compact positions and widths set below, replacing those from
            // InitializeComponent. rdbRT is not repositioned here, so it keeps its normal-layout
            // place.
            System.Drawing.Rectangle r = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            if (r.Width <= 800 || r.Height <= 600)
            {
                this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.lbmeno.AutoSize = true;
                this.lbmeno.BackColor = System.Drawing.Color.Transparent;
                this.lbmeno.Location = new System.Drawing.Point(16, 149);
                this.lbmeno.Name = "lbmeno";
                this.lbmeno.Size = new System.Drawing.Size(59, 12);
                this.lbmeno.TabIndex = 49;
                this.lbmeno.Text = "备    注:";
                this.lbmeno.UserProperty = "";
                this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctlSheetNo.CtlWidth = 480;
                this.uctlSheetNo.isReadOnly = true;
                this.uctlSheetNo.Location = new System.Drawing.Point(72, 30);
                this.uctlSheetNo.Name = "uctlSheetNo";
                this.uctlSheetNo.Size = new System.Drawing.Size(489, 22);
                this.uctlSheetNo.TabIndex = 1;
                this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.uctlSheetNo.Value = "";
                this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.lbSheetNo.AutoSize = true;
                this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
                this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.lbSheetNo.Location = new System.Drawing.Point(9, 37);
                this.lbSheetNo.Name = "lbSheetNo";
                this.lbSheetNo.Size = new System.Drawing.Size(65, 12);
                this.lbSheetNo.TabIndex = 43;
                this.lbSheetNo.Text = "单 据 号:";
                this.lbSheetNo.UserProperty = "";
                this.ucdtValidDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.ucdtValidDate.CtlWidth = 120;
                this.ucdtValidDate.CustomFormat = "yyyy-MM-dd";
                this.ucdtValidDate.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
                this.ucdtValidDate.EndDate = false;
                this.ucdtValidDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                this.ucdtValidDate.IsEnable = true;
                this.ucdtValidDate.Location = new System.Drawing.Point(13, 116);
                this.ucdtValidDate.Name = "ucdtValidDate";
                this.ucdtValidDate.Size = new System.Drawing.Size(185, 26);
                this.ucdtValidDate.TabIndex = 4;
                this.ucdtValidDate.Title = "付款日期:";
                this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.txtMemo.ByteCount = 60;
                this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                this.txtMemo.Location = new System.Drawing.Point(78, 143);
                this.txtMemo.MaxLength = 30;
                this.txtMemo.Name = "txtMemo";
                this.txtMemo.Size = new System.Drawing.Size(478, 21);
                this.txtMemo.TabIndex = 8;
                this.lbOrderAmt.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.lbOrderAmt.AutoSize = true;
                this.lbOrderAmt.BackColor = System.Drawing.Color.Transparent;
                this.lbOrderAmt.Location = new System.Drawing.Point(594, 146);
                this.lbOrderAmt.Name = "lbOrderAmt";
                this.lbOrderAmt.Size = new System.Drawing.Size(59, 12);
                this.lbOrderAmt.TabIndex = 56;
                this.lbOrderAmt.Text = "订货金额:";
                this.lbOrderAmt.UserProperty = "";
                this.lbOrderAmt.Visible = false;
                this.ucOrder.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.ucOrder.Ctl1Width = 170;
                this.ucOrder.Ctl2Width = 0;
                this.ucOrder.isButtonEnable = true;
                this.ucOrder.isEnable = false;
                this.ucOrder.IsValidate = false;
                this.ucOrder.Location = new System.Drawing.Point(290, 113);
                this.ucOrder.Name = "ucOrder";
                this.ucOrder.ObjName = "";
                this.ucOrder.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.PurchaseInS3;
                this.ucOrder.Size = new System.Drawing.Size(268, 22);
                this.ucOrder.TabIndex = 6;
                this.ucOrder.Title = "原始单号:";
                this.ucOrder.Value = "";
                this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvOperId.ByteCount = 20000;
                this.uctvOperId.CtlWidth = 122;
                this.uctvOperId.isReadOnly = true;
                this.uctvOperId.Location = new System.Drawing.Point(589, 27);
                this.uctvOperId.Name = "uctvOperId";
                this.uctvOperId.PasswordChar = '\0';
                this.uctvOperId.Size = new System.Drawing.Size(188, 22);
                this.uctvOperId.TabIndex = 60;
                this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvOperId.Title = "制 单 人:";
                this.uctvOperId.txtEnabled = true;
                this.uctvOperId.Value = "";
                this.uctvOperDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvOperDate.ByteCount = 20000;
                this.uctvOperDate.CtlWidth = 120;
                this.uctvOperDate.isReadOnly = true;
                this.uctvOperDate.Location = new System.Drawing.Point(589, 53);
                this.uctvOperDate.Name = "uctvOperDate";
                this.uctvOperDate.PasswordChar = '\0';
                this.uctvOperDate.Size = new System.Drawing.Size(188, 21);
                this.uctvOperDate.TabIndex = 61;
                this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvOperDate.Title = "制单日期:";
                this.uctvOperDate.txtEnabled = true;
                this.uctvOperDate.Value = "";
                this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvConfirmMan.ByteCount = 20000;
                this.uctvConfirmMan.CtlWidth = 120;
                this.uctvConfirmMan.isReadOnly = true;
                this.uctvConfirmMan.Location = new System.Drawing.Point(589, 79);
                this.uctvConfirmMan.Name = "uctvConfirmMan";
                this.uctvConfirmMan.PasswordChar = '\0';
                this.uctvConfirmMan.Size = new System.Drawing.Size(187, 23);
                this.uctvConfirmMan.TabIndex = 62;
                this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvConfirmMan.Title = "审 核 人:";
                this.uctvConfirmMan.txtEnabled = true;
                this.uctvConfirmMan.Value = "";
                this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvWorkDate.ByteCount = 20000;
                this.uctvWorkDate.CtlWidth = 120;
                this.uctvWorkDate.isReadOnly = true;
                this.uctvWorkDate.Location = new System.Drawing.Point(588, 106);
                this.uctvWorkDate.Name = "uctvWorkDate";
                this.uctvWorkDate.PasswordChar = '\0';
                this.uctvWorkDate.Size = new System.Drawing.Size(188, 22);
                this.uctvWorkDate.TabIndex = 63;
                this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvWorkDate.Title = "审核日期:";
                this.uctvWorkDate.txtEnabled = true;
                this.uctvWorkDate.Value = "";
                this.txtOrderAmt.Enabled = false;
                this.txtOrderAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                this.txtOrderAmt.Location = new System.Drawing.Point(654, 142);
                this.txtOrderAmt.Name = "txtOrderAmt";
                this.txtOrderAmt.Size = new System.Drawing.Size(100, 21);
                this.txtOrderAmt.TabIndex = 7;
                this.txtOrderAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
                this.txtOrderAmt.Visible = false;
                this.ucunSupcut.Ctl1Width = 60;
                this.ucunSupcut.Ctl2Width = 100;
                this.ucunSupcut.isButtonEnable = true;
                this.ucunSupcut.isEnable = true;
                this.ucunSupcut.IsValidate = true;
                this.ucunSupcut.Location = new System.Drawing.Point(15, 58);
                this.ucunSupcut.Name = "ucunSupcut";
                this.ucunSupcut.ObjName = "";
                this.ucunSupcut.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Supplier;
                this.ucunSupcut.Size = new System.Drawing.Size(350, 23);
                this.ucunSupcut.TabIndex = 2;
                this.ucunSupcut.Title = "供 应 商:";
                this.ucunSupcut.Value = "";
                this.ucBranchNo.Ctl1Width = 60;
                this.ucBranchNo.Ctl2Width = 100;
                this.ucBranchNo.isButtonEnable = false;
                this.ucBranchNo.isEnable = false;
                this.ucBranchNo.IsValidate = false;
                this.ucBranchNo.Location = new System.Drawing.Point(294, 60);
                this.ucBranchNo.Name = "ucBranchNo";
                this.ucBranchNo.ObjName = "";
                this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
                this.ucBranchNo.Size = new System.Drawing.Size(265, 23);
                this.ucBranchNo.TabIndex = 64;
                this.ucBranchNo.Tag = "";
                this.ucBranchNo.Title = "收货分店:";
                this.ucBranchNo.Value = "";
                this.ucclOpertor.Ctl1Width = 60;
                this.ucclOpertor.Ctl2Width = 100;
                this.ucclOpertor.isButtonEnable = true;
                this.ucclOpertor.isEnable = true;
                this.ucclOpertor.IsValidate = true;
                this.ucclOpertor.Location = new System.Drawing.Point(15, 87);
                this.ucclOpertor.Name = "ucclOpertor";
                this.ucclOpertor.ObjName = "";
                this.ucclOpertor.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Oper;
                this.ucclOpertor.Size = new System.Drawing.Size(350, 23);
                this.ucclOpertor.TabIndex = 65;
                this.ucclOpertor.Title = "采 购 员:";
                this.ucclOpertor.Value = "";
                this.rdbPI.AutoSize = true;
                this.rdbPI.Checked = true;
                this.rdbPI.Location = new System.Drawing.Point(296, 89);
                this.rdbPI.Name = "rdbPI";
                this.rdbPI.Size = new System.Drawing.Size(83, 16);
                this.rdbPI.TabIndex = 86;
                this.rdbPI.TabStop = true;
                this.rdbPI.Text = "采购收货单";
                this.rdbPI.UseVisualStyleBackColor = true;
                this.rdbPI.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
                this.rdbDI.AutoSize = true;
                this.rdbDI.Location = new System.Drawing.Point(380, 88);
                this.rdbDI.Name = "rdbDI";
                this.rdbDI.Size = new System.Drawing.Size(83, 16);
                this.rdbDI.TabIndex = 85;
                this.rdbDI.Text = "直调收货单";
                this.rdbDI.UseVisualStyleBackColor = true;
                this.rdbDI.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
            }

            _SkipAutoTransItemWhenImport = false;//导入商品的时候自动转换为主商品
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sheetNo">单号</param>
        public FrmSheetRO(string sheetNo)
            : this() {
            // Runs after the parameterless constructor. InitSheetMaster looks this number up, and
            // a number that finds no master opens a new sheet instead.
            this._sheetNo = sheetNo;
        }

        #region Form基础方法
        /// <summary>
        /// 初始化主区域控件
        /// </summary>
        protected override void InitMasterComponent() {
            // Removing before adding keeps exactly one subscription per control even if the base
            // form calls this method more than once.
            this.ucunSupcut.ButtonClick -= new UControls.UCSearchCodeName.ControlClick(ucunSupcut_ButtonClick);
            this.ucunSupcut.ButtonClick += new UControls.UCSearchCodeName.ControlClick(ucunSupcut_ButtonClick);

            this.ucOrder.ButtonClick -= new UControls.UCSearchCodeName.ControlClick(ucOrder_ButtonClick);
            this.ucOrder.ButtonClick += new UControls.UCSearchCodeName.ControlClick(ucOrder_ButtonClick);
        }

        #region 事件，控件按钮选择
        /// <summary>
        /// 原始单号选择按钮连接函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ucOrder_ButtonClick(object sender, EventArgs e) {
            // With one-off return on, a source sheet that GetPOSheet reports as already referenced
            // is rejected and the field cleared before anything is copied; this check does not
            // depend on rtn_by_sheet.
            if (this._htSysVar["quit_oneoff"].Equals("1"))
            {
                if (this._pMSheetMasterBll.GetPOSheet(this.ucOrder.Value))
                {
                    MsgBox.Show("单据[" + ucOrder.Value.Trim() + "]已被引用,采购退货设置了按单退货不能多次引用原始单据！");
                    this.ucOrder.Value = string.Empty;
                    return;
                }
            }
            string strSheetNo = string.Empty;
            // Direct-transfer receipts are read through the IM sheet BLL. The purchase-receipt and
            // return-notice choices both fall to the else branch and are read through the PM sheet
            // BLL.
            if (rdbDI.Checked)
            {
                t_im_sheet_master model = _iMSheetMasterBll.GetEntity(ucOrder.Value) as t_im_sheet_master;
                if (model != null)
                {
                    // The direct-transfer path copies branch, buyer and memo but leaves the
                    // supplier control as it was.
                    ucBranchNo.RealValue = model.d_branch_no;
                    ucclOpertor.RealValue = model.order_man;
                    txtMemo.Text = model.memo;
                    strSheetNo = model.sheet_no;
                    if (!string.IsNullOrEmpty(strSheetNo))
                    {
                        #region 生成记录
                        // Replaces the whole detail grid with the source lines, so rows entered
                        // earlier are dropped.
                        this.dgvDetail.DtSource = _iMSheetMasterBll.GetDetailsBySheetNo2(strSheetNo.Trim());
                        this.dgvDetail.DataBind();
                        #endregion
                    }
                }
            }
            else
            {
                // Only the non-direct-transfer path requires a receiving branch before the lookup;
                // an empty branch clears the source number and moves focus to the branch control.
                if (ucBranchNo.Value == string.Empty) {
                    MsgBox.Show("请先选择收货分店!");
                    ucOrder.Value = "";
                    ucBranchNo.Focus();
                    return;
                }
                t_pm_sheet_master model = _pMSheetMasterBll.GetEntity(ucOrder.Value) as t_pm_sheet_master;
                if (model != null)
                {
                    ucunSupcut.RealValue = model.supcust_no;
                    ucunSupcut.ObjName = model.supcust_name;
                    // The branch chosen by the user is then overwritten by the source sheet's
                    // branch.
                    ucBranchNo.Value = model.branch_no;
                    ucclOpertor.RealValue = model.order_man;
                    txtMemo.Text = model.memo;
                    strSheetNo = model.sheet_no;
                    if (!string.IsNullOrEmpty(strSheetNo))
                    {
                        #region 生成记录
                        this.dgvDetail.DtSource = _pMSheetMasterBll.GetDataBySheetNo(strSheetNo.Trim());
                        this.dgvDetail.DataBind();
                        #endregion
                    }

                }
            }
            // Runs on every path that passed the checks, including when no source sheet was found,
            // so the unit combos match whatever rows the grid now holds.
            BindUnitNo2Combox();
        }

        /// <summary>
        /// 按钮事件，供应商编码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ucunSupcut_ButtonClick(object sender, EventArgs e) {
            // With return-by-sheet on, a supplier cannot be chosen before a source sheet; both
            // supplier fields are cleared so the half-chosen value is not kept.
            if (_htSysVar[key: "rtn_by_sheet"].Equals("1") && string.IsNullOrEmpty(ucOrder.Value.Trim())) {
                MsgBox.Show("不允许无引入单操作，请首先选择原始单号！");
                ucunSupcut.RealValue = string.Empty;
                ucunSupcut.ObjName = string.Empty;
                return;
            }
            // Lookup type "S" is passed to both supplier calls. A found supplier supplies the
            // default buyer, while a miss leaves the buyer unchanged.
            t_bd_supcust_info supcust = _supcustInfoBll.GetEntity("S", ucunSupcut.Value.Trim()) as t_bd_supcust_info;
            if (supcust != null) { ucclOpertor.RealValue = supcust.oper_id; }

            // The pay date is reset from the supplier whether or not the lookup above found it,
            // and then existing rows are repriced for the new supplier.
            ucdtValidDate.DateValue = _supcustInfoBll.AutoSetPayDate("S", ucunSupcut.Value.Trim());
            RefreshData();
        }
        #endregion

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void RefreshData() {
            // Collects the item numbers of filled rows; rows with an empty item number are skipped
            // both here and in the update loop below.
            List<string> liStrs = new List<string>();
            foreach (DataRow dr in dgvDetail.DtSource.Rows) {
                if (SIString.TryStr(dr["item_no"]) != string.Empty) {
                    liStrs.Add(SIString.TryStr(dr["item_no"]));
                }
            }
            // No filled rows, a null result or an empty result each leave the grid untouched.
            if (liStrs.Count <= 0) {
                return;
            }

            // Prices are fetched for the global GVar.BranchNo, not the branch shown in ucBranchNo,
            // and for the supplier now in the form.
            DataTable dtGen = _itemInfoBll.GetRefreshInfoByPur(GVar.BranchNo, ucunSupcut.Value, liStrs);
            if (dtGen == null) {
                return;
            }
            if (dtGen.Rows.Count <= 0) {
                return;
            }
            // Rows are matched by item number as returned by TryStr. A match with real_qty 3 and
            // new valid_price 2.5 gets sub_amt 7.5; rows with no match keep their old price and
            // amount.
            foreach (DataRow dr in dgvDetail.DtSource.Rows) {
                if (SIString.TryStr(dr["item_no"]) != string.Empty) {
                    foreach (DataRow drGen in dtGen.Rows) {
                        if (SIString.TryStr(dr["item_no"]) == SIString.TryStr(drGen["item_no"])) {
                            dr["valid_price"] = drGen["valid_price"];
                            dr["sub_amt"] = SIString.TryDec(dr["real_qty"]) * SIString.TryDec(dr["valid_price"]);
                            dr.EndEdit();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 退货单上明细列代码设置
        /// 索引根据自己的需求自己填写
        /// </summary>
        protected override List<object> SetDetailSheetColumns() {
            // Columns are returned in grid order; only the item_subno entry changes with a
            // parameter.
            List<object> list = new List<object>();
            list.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.Near, false, GlobalFormatType.String, PriceGrantType.None, true, false, true));
            DataColumnParm itemSubNoField = new DataColumnParm("item_subno", "自编码", 80, AlignmentMethod.Near, false, GlobalFormatType.String, PriceGrantType.None);
            // item_subno is made visible only when branch_order_disp_item_subno reads as integer
            // 1; otherwise it is still added, with its default visibility.
            if (_htSysVar["branch_order_disp_item_subno"].TryInt() == 1)
            {
                itemSubNoField.IsVisiable = true;
            }
            list.Add(itemSubNoField);
            list.Add(new DataColumnParm("item_rem", "助记码"));
            list.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.Near, true, true));
            list.Add(new DataColumnParm("item_size", "规格", 40, true));
            list.Add(new DataColumnParm("item_clsname", "类别", 100, true, false));
            list.Add(new DataColumnParm("unit_no2", "辅助单位", 70, ColumnControl.ComboBox, _baseInfoBll.GetDataForMuchUnit()));
            list.Add(new DataColumnParm("large_qty", "单位数量", 100, AlignmentMethod.Far, true, GlobalFormatType.Qty, PriceGrantType.None, true, false, true));
            list.Add(new DataColumnParm("real_qty", "数量", 60, AlignmentMethod.Far, true, GlobalFormatType.Qty, PriceGrantType.None, true, false, true));
            list.Add(new DataColumnParm("unit_no", "单位", 40, true));
            list.Add(new DataColumnParm("valid_price", "进价", 60, AlignmentMethod.Far, false, GlobalFormatType.Price, PriceGrantType.Buy, true, false, true));
            list.Add(new DataColumnParm("sub_amt", "进价金额", 80, AlignmentMethod.Far, true, GlobalFormatType.Money, PriceGrantType.Buy, true, true, true));
            list.Add(new DataColumnParm("send_qty", "赠送数量", 70, AlignmentMethod.Far, true, GlobalFormatType.Qty, PriceGrantType.None, true, false, true));
            // Several entries carry a formula over other columns: real_qty_sum is real_qty +
            // send_qty, sale_money is real_qty * sale_price, and dif_money is real_qty *
            // (sale_price - valid_price), so 4 units selling at 5 and bought at 3 give 8.
            list.Add(new DataColumnParm("real_qty_sum", "数量小计", 100, AlignmentMethod.Far, true, GlobalFormatType.Qty, PriceGrantType.None, true, false, true, "real_qty + send_qty", false));
            list.Add(new DataColumnParm("sale_price", "售价", 100, AlignmentMethod.Far, GlobalFormatType.Price, PriceGrantType.Sale, false));
            list.Add(new DataColumnParm("sale_money", "售价金额", 100, AlignmentMethod.Far, true, GlobalFormatType.Money, PriceGrantType.Sale, true, true, true, "real_qty * sale_price", false));
            list.Add(new DataColumnParm("dif_money", "进销差价", 100, AlignmentMethod.Far, true, GlobalFormatType.Price, PriceGrantType.Buy, true, true, true, "real_qty * (sale_price - valid_price)", false));
            list.Add(new DataColumnParm("tax", "税率", 100, AlignmentMethod.Far, false, GlobalFormatType.Rate, PriceGrantType.None, true, false, false));
            // tax_money takes the tax out of a tax-inclusive sub_amt: sub_amt 113 with tax 0.13
            // gives 113 * 0.13 / 1.13 = 13, and notax_amt is then 113 - 13 = 100.
            list.Add(new DataColumnParm("tax_money", "税额", 100, AlignmentMethod.Far, true, GlobalFormatType.Money, PriceGrantType.Buy, true, true, true, "sub_amt * tax/(1+tax)", false));
            list.Add(new DataColumnParm("notax_amt", "不含税金额", 100, AlignmentMethod.Far, true, GlobalFormatType.Money, PriceGrantType.Buy, true, true, true, "sub_amt-tax_money", false));
            list.Add(new DataColumnParm("product_date", "生产日期", 130, AlignmentMethod.Near, false, GlobalFormatType.Date, PriceGrantType.None, true, false, false));
            list.Add(new DataColumnParm("ph", "生产批号", 130, AlignmentMethod.Near, false, GlobalFormatType.String, PriceGrantType.None, true, false, false));
            list.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.Near, false, GlobalFormatType.String, PriceGrantType.None, true, false, false));
            list.Add(new DataColumnParm("item_unitcode", "单位条码", 80, AlignmentMethod.Near, true));
            return list;
        }

        /// <summary>
        /// 初始化退货单表单--主表区域
        /// </summary>
        protected override void InitSheetMaster() {
            //-----单据初始化
            t_pm_sheet_master model = _pMSheetMasterBll.GetEntity(_sheetNo) as t_pm_sheet_master;
            // A master found by _sheetNo sets the state: approve_flag "1" opens it as Check and
            // anything else as Update. No master means Create.
            if (model == null) {
                _sheetState = SheetState.Create;
            }
            else {
                _sheetNo = model.sheet_no;
                _sheetState = (model.approve_flag == "1") ? SheetState.Check : SheetState.Update;
                // Keeping the loaded model in _domainModel lets GetMasterEntityData update this
                // object on save instead of building a new one.
                _domainModel = model;
            }

            //-----单据初始化之控件状态
            switch (_sheetState) {
                case SheetState.Create://新单据的状态的初始化
                    // A new sheet gets a fresh model stamped with the current operator, time and
                    // global branch. It only feeds the controls below, because GetMasterEntityData
                    // builds its own model for Create.
                    model = new t_pm_sheet_master();
                    model.trans_no = _transNo.ToString();
                    model.oper_date = DateTime.Now;
                    model.oper_id = GOper.OperId;
                    model.sheet_no = string.Empty;
                    model.confirm_man = "";
                    model.work_date = null;
                    model.branch_no = GVar.BranchNo;
                    model.BranchName = GVar.BranchName;
                    // Only a new sheet may pick a source sheet or change its source type; Update
                    // locks both and opens the grid for cell editing, while Check makes the grid
                    // read-only with whole-row selection.
                    this.ucOrder.isButtonEnable = true;//启用订单不允许
                    this.rdbDI.Enabled = true;//启用订单不允许
                    this.rdbRT.Enabled = true;//启用订单不允许
                    this.rdbPI.Enabled = true;//启用订单不允许
                    break;
                case SheetState.Update://只能修改单据状态的初始化
                    this.ucOrder.isButtonEnable = false;
                    this.dgvDetail.ReadOnly = false;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    this.rdbDI.Enabled = false;//启用订单不允许
                    this.rdbRT.Enabled = false;//启用订单不允许
                    this.rdbPI.Enabled = false;//启用订单不允许
                    break;
                case SheetState.Check://修改、查看单据状态的初始化
                    this.dgvDetail.ReadOnly = true;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            SetSheetControlsState();

            //-----控件数值显示初始化
            if (string.IsNullOrEmpty(model.sheet_no)) { model.sheet_no = string.Empty; }
            // Null text fields become empty so the Trim calls below have a string to work on, and
            // a missing pay date shows as today.
            if (string.IsNullOrEmpty(model.branch_no)) { model.branch_no = string.Empty; }
            if (string.IsNullOrEmpty(model.supcust_no)) { model.supcust_no = string.Empty; }
            if (!model.pay_date.HasValue) {
                model.pay_date = DateTime.Today;
            }
            ucclOpertor.SearchFlag = SearchCodeFlag.Oper;
            uctlSheetNo.Value = model.sheet_no;
            ucunSupcut.RealValue = model.supcust_no.Trim();
            ucunSupcut.ObjName = model.supcust_name;
            ucBranchNo.Value = model.branch_no.Trim();
            ucBranchNo.ObjName = model.BranchName;
            ucdtValidDate.DateValue = Convert.ToDateTime(model.pay_date);
            ucclOpertor.RealValue = model.order_man;
            ucOrder.Value = model.voucher_no;
            // The source type is read back from the stored voucher number: each radio button is
            // checked when its two-letter code occurs anywhere in it, and an empty voucher number
            // falls back to purchase receipt.
            if (!string.IsNullOrEmpty(ucOrder.Value))
            {
                this.rdbDI.Checked = ucOrder.Value.IndexOf("DI") >= 0;
                this.rdbRT.Checked = ucOrder.Value.IndexOf("RT") >= 0;
                this.rdbPI.Checked = ucOrder.Value.IndexOf("PI") >= 0;
            }
            else
            {
                this.rdbDI.Checked = false;
                this.rdbRT.Checked = false;
                this.rdbPI.Checked = true;
            }
            txtOrderAmt.Text = Convert.ToDecimal(model.order_amt).ToString("0.00");
            txtMemo.Text = model.memo;
            uctvOperId.Value = model.oper_id.Trim();
            uctvOperDate.Value = model.oper_date.ToString();
            uctvConfirmMan.Value = model.confirm_man.Trim();
            uctvWorkDate.Value = model.work_date.ToString();
            // With return-by-sheet on, the item at index 2 of the detail toolbar is disabled.
            if (_htSysVar["rtn_by_sheet"].Equals("1"))
            {
                this.tlDetailList.Items[2].Enabled = false;
            }
            // Details load through the base BLL, which is _pMSheetMasterBll; for a new sheet the
            // number passed is empty.
            dgvDetail.DtSource = _baseSheetBll.GetDataBySheetNo(model.sheet_no.Trim());
            dgvDetail.DataBind();
            BindUnitNo2Combox();
            // With ro_auto_calc_price on and the sheet still editable, sub_amt is opened for
            // editing and coloured like other editable cells, so the sub_amt case in
            // dgvDetail_CellEndEdit can derive the price from it.
            if (_sheetState != SheetState.Check && _htSysVar["ro_auto_calc_price"].TryStr() == "1") {
                if (dgvDetail.Columns.Contains("sub_amt")) {
                    dgvDetail.Columns["sub_amt"].ReadOnly = false;
                    dgvDetail.Columns["sub_amt"].DefaultCellStyle.BackColor = dgvDetail.Editcolor;
                }
            }
            //-----单据初始化进入时的其他相关动作(键盘快捷键等)
            // 新建时自动添加一行数据
            if (_sheetState == SheetState.Create && !_htSysVar["rtn_by_sheet"].Equals("1")) { this.AddNewRow(); }
        }

        /// <summary>
        /// 增行
        /// </summary>
        protected override void AddNewRow() {
            // Return-by-sheet allows only lines copied from the source sheet, so manual row adding
            // stops here. InitSheetMaster skips its automatic first row under the same parameter.
            if (_htSysVar["rtn_by_sheet"].Equals("1"))
            {
                MsgBox.Show("按单退货不允许增加商品！");
                return;
            }
            base.AddNewRow();
        }

        /// <summary>
        /// 调出商品，按数量输入
        /// </summary>
        protected override void tliBtnGetInItemForQty_Click(object sender, EventArgs e) {
            // The same return-by-sheet guard applies to the item-by-quantity button before the
            // base handler runs.
            if (_htSysVar["rtn_by_sheet"].Equals("1"))
            {
                MsgBox.Show("按单退货不允许增加商品！");
                return;
            }
            base.tliBtnGetInItemForQty_Click(sender, e);
        }

        /// <summary>
        /// 退货单自定义格单元改变后事件方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            // Header-row events carry a negative row index and are ignored.
            if (e.RowIndex < 0) {
                return;
            }
            // beishu is the factor between large_qty and real_qty. It stays 1 when unit_spec is
            // zero or unreadable, so 5 large units of a row without a spec give real_qty 5.
            decimal beishu = 1;
            DataGridViewColumn col = dgvDetail.Columns[e.ColumnIndex];
            // The row is taken from the DataTable's DefaultView by the grid row index, so it is
            // the row the user sees even when the view is sorted or filtered.
            DataRowView dr = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            // Every edit first re-validates the master area. A failure restores the cell to
            // _backUpData and skips all recalculation, the footer refresh and the change flag.
            _Msg = string.Empty;
            if (!MasterDataValiad()) {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }

            switch (col.Name) {
                // Unit changes are left wholly to the base handler, followed by the common refresh
                // steps after the switch.
                case "unit_no2":
                    base.dgvDetail_CellEndEdit(sender, e);
                    break;
                case "item_no":
                case "item_subno":
                    // Under return-by-sheet an item code cannot be entered; the handler returns
                    // before any lookup, leaving the typed value in the cell.
                    if (_htSysVar["rtn_by_sheet"].Equals("1"))
                    {
                        MsgBox.Show("按单退货不允许增加商品！");
                        return;
                    }
                    string value = string.Empty;
                    // A self-code is first checked against other rows, then resolved to an item
                    // number, which the rest of the case works with; an empty self-code clears the
                    // row below.
                    if (col.Name == "item_subno") {
                        string itemSubNo = dr[col.Name].TryStr();
                        if (string.IsNullOrEmpty(itemSubNo)) {
                            value = string.Empty;
                        }
                        else {
                            // A false result restores the cell and shows any message
                            // FindSameItemSubNo put into _Msg.
                            if (!FindSameItemSubNo(itemSubNo, e.RowIndex, ref _Msg)) {
                                dr[col.Name] = _backUpData.ToString();
                                if (!string.IsNullOrEmpty(_Msg)) {
                                    MsgBox.Show(_Msg);
                                }
                                return;
                            }
                            //根据自编码查询编码
                            DataTable dtGen = _itemInfoBll.GetItemNoByItemSubNo(itemSubNo);
                            // An unknown self-code shows a message and returns, leaving the typed
                            // text in the cell.
                            if (dtGen == null || dtGen.Rows.Count == 0) {
                                string MSG = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", itemSubNo);
                                MessageBox.Show(MSG);
                                return;
                            }
                            else {
                                // When several items share a self-code, the first returned row is
                                // used.
                                value = dtGen.Rows[0]["item_no"].TryStr();
                            }
                        }
                    }
                    else {
                        value = dr[col.Name].TryStr();
                    }
                    // _backUpData holds the cell value from before the edit. Null becomes empty so
                    // the comparison below can run, and an unchanged value ends the handler with
                    // no lookup.
                    if (_backUpData == null) {
                        _backUpData = string.Empty;
                    }
                    if (value.Trim() == _backUpData.ToString().Trim()) {
                        return;
                    }
                    // An emptied item code resets the whole row to blank text, zero prices and
                    // quantities and unit_spec 1, then returns before the footer refresh below.
                    if (value == string.Empty) {
                        dr["item_no"] = string.Empty;
                        dr["item_subno"] = string.Empty;
                        dr["item_name"] = string.Empty;
                        dr["item_rem"] = string.Empty;
                        dr["item_size"] = string.Empty;
                        dr["unit_no"] = string.Empty;
                        dr["unit_no2"] = string.Empty;
                        dr["unit_spec"] = 1;
                        dr["item_subno"] = string.Empty;
                        dr["item_clsname"] = string.Empty;
                        dr["tax"] = 0;
                        dr["sale_price"] = 0;
                        dr["orgi_price"] = 0;
                        dr["valid_price"] = 0;
                        dr["real_qty"] = 0;
                        dr["large_qty"] = 0;
                        dr["send_qty"] = 0;
                        dr["sub_amt"] = 0;
                        dr["memo"] = string.Empty;
                        dr["combine_sta"] = string.Empty;
                        dr["item_stock"] = string.Empty;
                        dr["item_unitcode"] = string.Empty;
                        dr.EndEdit();
                        return;
                    }
                    if (col.Name == "item_no") {
                        // CheckInput may rewrite the typed code through its out parameter; a
                        // failed check blanks item_no and stops.
                        if (!GPubClass.CheckInput(value.Trim(), _transNo.ToString(), out value)) {
                            dr["item_no"] = string.Empty;
                            return;
                        }
                    }
                    DataTable dtInfo = null;
                    // A code that GetAutoItemNo maps to a main item is looked up as that main
                    // item, so the row ends up holding the main item's data. Otherwise the code
                    // itself is looked up for the current supplier.
                    string mainItemNo = GCommonBll.GetAutoItemNo(value);
                    if (!string.IsNullOrEmpty(mainItemNo)) {
                        dtInfo = _itemInfoBll.GetSingleInfoByPurRO(GVar.BranchNo, ucunSupcut.Value.Trim(), mainItemNo, GPubClass.GetItemWhereModel());
                    }
                    else {
                        dtInfo = _itemInfoBll.GetSingleInfoByPurRO(GVar.BranchNo, ucunSupcut.Value.Trim(), value, GPubClass.GetItemWhereModel());
                    }
                    if (dtInfo != null && dtInfo.Rows.Count > 0) {
                        DataRow dtr = dtInfo.Rows[0];
                        // Supplier flag "C" and sale_flag "2" items are refused: the old value
                        // goes back into the cell, focus returns to it, and the message names the
                        // main item when one was used.
                        if (dtr["item_sup_flag"].ToString().ToUpper() == "C") {
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                            dgvDetail.CurrentCell = dgvDetail[e.ColumnIndex, e.RowIndex];
                            MsgBox.Show(string.Format("商品[{0}]为联营商品,不允许发生业务!", value));
                            return;
                        }
                        if (dtr["sale_flag"].TryStr() == "2") {
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                            dgvDetail.CurrentCell = dgvDetail[e.ColumnIndex, e.RowIndex];
                            if (string.IsNullOrEmpty(mainItemNo)) {
                                MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许发生业务!", value));
                            }
                            else {
                                MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许发生业务!", value, mainItemNo));
                            }
                            return;
                        }
                        // FindSameItem gives a positive row number when the item already sits in
                        // another row. When the input was mapped, the check uses the main item
                        // number, so two codes of one main item cannot both be entered.
                        int i = 0;
                        string lstrMsg = string.Empty;
                        if (string.IsNullOrEmpty(mainItemNo)) {
                            i = FindSameItem(dtr["item_no"].ToString(), e.RowIndex);
                            if (i > 0) {
                                lstrMsg = string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入", dtr["item_no"].ToString().Trim(), i);
                            }
                        }
                        else {
                            i = FindSameItem(mainItemNo, e.RowIndex);
                            if (i > 0) {
                                lstrMsg = string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", value, mainItemNo, i);
                            }
                        }
                        if (i > 0) {
                            dr[col.Name] = _backUpData.ToString();
                            MsgBox.Show(lstrMsg);
                            return;
                        }
                        // The lookup's price fills both orgi_price and valid_price. Quantities and
                        // the amount start at zero and are entered next.
                        dr["item_no"] = dtr["item_no"];
                        dr["item_subno"] = dtr["item_subno"];
                        dr["item_name"] = dtr["item_name"];
                        dr["item_rem"] = dtr["item_rem"];
                        dr["unit_no"] = dtr["unit_no"];
                        dr["unit_no2"] = dtr["unit_no2"];
                        dr["unit_spec"] = dtr["unit_spec"];
                        dr["item_size"] = dtr["item_size"];
                        dr["item_subno"] = dtr["item_subno"];
                        dr["purchase_spec"] = dtr["purchase_spec"];
                        dr["item_clsname"] = dtr["item_clsname"];
                        dr["sale_price"] = dtr["sale_price"];
                        dr["orgi_price"] = dtr["price"];
                        dr["valid_price"] = dtr["price"];
                        dr["real_qty"] = 0;
                        dr["send_qty"] = 0;
                        dr["large_qty"] = 0d;
                        dr["tax"] = dtr["purchase_tax"];
                        dr["sub_amt"] = 0d;
                        dr["memo"] = string.Empty;
                        dr["combine_sta"] = dtr["combine_sta"];
                        dr["item_stock"] = dtr["item_stock"];
                        dr["item_unitcode"] = dtr["item_unitcode"];
                        // With a scale configured and the item marked as weighed ("1"), the
                        // weighing routine runs straight away.
                        if (BalanceFatory.Balance != BalanceType.None) {
                            if (_itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo, dr["item_no"].ToString().Trim()) == "1") {
                                btnWeight_Click(null, null);
                            }
                        }
                        // Finishing the last row appends a new blank row, so the user can keep
                        // entering items.
                        if (e.RowIndex == dgvDetail.RowCount - 1) {
                            tlDetailList_AddNewRow(sender, null);
                        }
                        dr.EndEdit();
                    }
                    else {
                        // A failed lookup restores the previous value, and the message says
                        // whether the main item or the code itself was not found.
                        dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                        if (!string.IsNullOrEmpty(mainItemNo)) {
                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在，或为淘汰商品!", value, mainItemNo));
                        } else {
                            MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品或为混售商品!", value));
                        }
                    }
                    break;
                case "valid_price":
                    decimal valid_price = dr[col.Name].TryDec();
                    // Both price checks only warn and keep the new price. The average price is
                    // read for GVar.StockNo and the in-price from the item record. The amount is
                    // then recomputed, e.g. real_qty 4 at 2.5 gives sub_amt 10.
                    if (_htSysVar["prompt_in_avg"].TryStr() == "1") {//提示进货价高于本单位库存加权平均价
                        string vendorNo = dr["item_no"].ToString().Trim();
                        if (!string.IsNullOrEmpty(vendorNo)) {
                            if (valid_price > _itemInfoBll.GetAvgPrice(GVar.StockNo, vendorNo)) {
                                MsgBox.Show("注意，本次输入的有效进货价格高于商品的加权平均价,\r\n本提示可在[采购设置]中关闭！");
                            }
                        }
                    }
                    if (_htSysVar["prompt_ar_inprc"].TryStr() == "1") {//提示进货价高于商品档案中的进价
                        string vendorNo = dr["item_no"].ToString().Trim();
                        if (!string.IsNullOrEmpty(vendorNo)) {
                            if (valid_price > _itemInfoBll.GetItemInPrice(vendorNo)) {
                                MsgBox.Show("注意，本次输入的有效进货价格高于商品档案中的进价,\r\n本提示可在[采购设置]中关闭！");
                            }
                        }
                    }
                    dr["sub_amt"] = dr["real_qty"].TryDec() * dr["valid_price"].TryDec();
                    break;
                case "real_qty":
                    // The quantity is capped only when both return-by-sheet and the quantity limit
                    // are on. The first source detail line for this item gives the remaining
                    // quantity as its real_qty minus order_qty: with 10 and 4 it is 6, and
                    // entering 8 shows a message and sets 6.
                    if (_htSysVar["rtn_by_sheet"].Equals("1") && _htSysVar["pi_qtylimit_byorder"].Equals("1"))
                    {
                        //当按订单退货时，退货数量限制在可退数量内
                        string strItemNo = dr["item_no"].ToString().Trim();
                        PMSheetDetailBll detailBll = new PMSheetDetailBll();
                        ListParams para = new ListParams();
                        para.Add("sheet_no", ComparOperators.Equal, ParamDataType.String, ucOrder.Value);
                        para.Add("item_no", ComparOperators.Equal, ParamDataType.String, strItemNo);
                        DataTable dtDetail = detailBll.Select(para);
                        if (dtDetail.Rows.Count > 0)
                        {
                            decimal dOrderQty = dtDetail.Rows[0]["real_qty"].ToString().TryDec() - dtDetail.Rows[0]["order_qty"].ToString().TryDec();//剩余可退数量
                            if (dr["real_qty"].TryDec() > dOrderQty)
                            {
                                MsgBox.Show(string.Format("退货数量大于引入单据数量，实际单据数量为 {0}", dOrderQty.ToString(GVar.NumberFormat)));
                                dr["real_qty"] = dOrderQty;
                            }
                        }
                    }
                    // Bundles and combine_sta 6 items skip the stock warning, as in the larger-unit
                    // path below.
                    if (dr["combine_sta"].TryInt() != 1 && dr["combine_sta"].TryStr() != "6") {
                        // Here both stock flags only show a message and keep the quantity;
                        // blocking happens later in DetailDataValiad. Stock is read for
                        // GVar.BranchNo.
                        decimal realQty = dr["real_qty"].TryDec();
                        string itemNo = dr["item_no"].TryStr();
                        if (_stockCtrl)
                        {
                            decimal stockQty = _itemInfoBll.GetItemStock(GVar.BranchNo, itemNo);
                            if (realQty > stockQty)
                            {
                                MsgBox.Show(string.Format("商品[{0}]库存量不足，不允许出库![库存量为：{1}]", itemNo, stockQty.ToString("N2")));
                            }
                        }
                        else if (_stockCheck)
                        {
                            decimal stockQty = _itemInfoBll.GetItemStock(GVar.BranchNo, itemNo);
                            if (realQty > stockQty)
                            {
                                MsgBox.Show(string.Format("商品[{0}]库存量不足！[库存量为：{1}]", itemNo, stockQty.ToString("N2")));
                            }
                        }
                    }
                    // large_qty follows real_qty divided by unit_spec: 24 pieces with unit_spec 12
                    // give 2.
                    if (dr["unit_spec"].TryDec() != 0) {
                        beishu = dr["unit_spec"].TryDec();
                    }
                    dr["large_qty"] = dr["real_qty"].TryDec() / beishu;
                    dr["sub_amt"] = dr["real_qty"].TryDec() * dr["valid_price"].TryDec();
                    break;
                case "large_qty":
                    // Editing the large quantity works the other way: 2 with unit_spec 12 sets
                    // real_qty 24 before the limit and stock checks run on it.
                    if (dr["unit_spec"].TryDec() != 0) {
                        beishu = dr["unit_spec"].TryDec();
                    }
                    dr["real_qty"] = dr["large_qty"].TryDec() * beishu;
                    if (_htSysVar["rtn_by_sheet"].Equals("1") && _htSysVar["pi_qtylimit_byorder"].Equals("1"))
                    {
                        //当按订单退货时，退货数量限制在可退数量内
                        string strItemNo = dr["item_no"].ToString().Trim();
                        PMSheetDetailBll detailBll = new PMSheetDetailBll();
                        ListParams para = new ListParams();
                        para.Add("sheet_no", ComparOperators.Equal, ParamDataType.String, ucOrder.Value);
                        para.Add("item_no", ComparOperators.Equal, ParamDataType.String, strItemNo);
                        DataTable dtDetail = detailBll.Select(para);
                        if (dtDetail.Rows.Count > 0)
                        {
                            decimal dOrderQty = dtDetail.Rows[0]["real_qty"].ToString().TryDec() - dtDetail.Rows[0]["order_qty"].ToString().TryDec();//剩余可退数量
                            // Unlike the real_qty case, an excess here sets both quantities to
                            // zero instead of capping them, so sub_amt below becomes 0.
                            if (dr["real_qty"].TryDec() > dOrderQty)
                            {
                                MsgBox.Show(string.Format("退货数量大于引入单据数量，实际单据数量为 {0}", dOrderQty.ToString(GVar.NumberFormat)));
                                dr["real_qty"] = 0;
                                dr["large_qty"] = 0;
                            }
                        }
                    }
                    if (dr["combine_sta"].TryInt() != 1 && dr["combine_sta"].TryStr() != "6") {
                        decimal realQty = dr["real_qty"].TryDec();
                        string itemNo = dr["item_no"].TryStr();
                        if (_stockCtrl)
                        {
                            decimal stockQty = _itemInfoBll.GetItemStock(GVar.BranchNo, itemNo);
                            if (realQty > stockQty)
                            {
                                MsgBox.Show(string.Format("商品[{0}]库存量不足，不允许出库![库存量为：{1}]", itemNo, stockQty.ToString("N2")));
                            }
                        }
                        else if (_stockCheck)
                        {
                            decimal stockQty = _itemInfoBll.GetItemStock(GVar.BranchNo, itemNo);
                            if (realQty > stockQty)
                            {
                                MsgBox.Show(string.Format("商品[{0}]库存量不足！[库存量为：{1}]", itemNo, stockQty.ToString("N2")));
                            }
                        }
                    }
                    dr["sub_amt"] = dr["real_qty"].TryDec() * dr["valid_price"].TryDec();
                    break;
                case "sub_amt":
                    // With ro_auto_calc_price on, an edited amount sets the price: sub_amt 30 over
                    // real_qty 12 gives valid_price 2.5. A zero quantity leaves the price
                    // unchanged. With the parameter off, the typed amount stays until save, where
                    // GetDetailEntityData recomputes it.
                    if (_htSysVar["ro_auto_calc_price"].TryStr() == "1" && dr["real_qty"].TryDec() != 0)
                    {
                        dr["valid_price"] = dr["sub_amt"].TryDec() / dr["real_qty"].TryDec();
                    }
                    break;
            }
            // Reached only by cases that did not return early; these steps rebind the unit combos,
            // mark the sheet changed and refresh the footer totals from the view.
            BindUnitNo2Combox();
            _isChange = true;
            dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            dgvDetail.Refresh();
            dr.EndEdit();
        }

        /// <summary>
        /// 校验主数据
        /// </summary>
        protected override bool MasterDataValiad() {
            // The buyer control checks its own value first. The checks below then run in order,
            // and the first failure shows its message and returns false.
            ucclOpertor.CheckData();
            if (_htSysVar["rtn_by_sheet"].Equals("1") && string.IsNullOrEmpty(ucOrder.Value.Trim()))
            {
                MsgBox.Show("不允许无引入单操作，请首先选择原始单号！");
                return false;
            }
            if (string.IsNullOrEmpty(ucunSupcut.Value)) {
                MsgBox.Show("请选择供应商！");
                return false;
            }
            // The supplier must exist and must not be frozen. A frozen supplier is also cleared
            // from the form, so the next edit fails at the empty-supplier check.
            if (!_supcustInfoBll.Exists(new t_bd_supcust_info() { supcust_no = ucunSupcut.Value })) {
                MsgBox.Show("供应商不存在！");
                return false;
            }
            if (!string.IsNullOrEmpty(ucunSupcut.Value) && _supcustInfoBll.IsOrderFlag(ucunSupcut.Value)) {
                MsgBox.Show("供应商[" + ucunSupcut.ObjName.Trim() + "]已被冻结业务，可到[供应商]中解除冻结！");
                ucunSupcut.Value = string.Empty;
                ucunSupcut.ObjName = string.Empty;
                return false;
            }
            // The branch control must be filled; the message refers to it as the warehouse.
            if (string.IsNullOrEmpty(ucBranchNo.Value)) {
                MsgBox.Show("请选择仓库！");
                return false;
            }
            // Only the date part is compared, so a pay date of today passes and yesterday fails.
            DateTime dt = ucdtValidDate.DateValue;
            if (dt.Date.CompareTo(System.DateTime.Now.Date) < 0) {
                MessageBox.Show("付款日期不能小于当前日期！", AppInfo.AppName);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 校验明细数据
        /// </summary>
        protected override bool DetailDataValiad() {
            // zar records whether the user has already agreed to drop rows with bad quantities, so
            // that question is asked at most once per call.
            bool zar = false;
            decimal realQty = 0, sendQty = 0;
            // The base row checks run first, and a failure stops before any row is changed.
            if (!base.DetailDataValiad()) {
                return false;
            }

            AcceptChanges();
            string strItemNo = string.Empty;
            // Clone copies only the schema, so dtGen starts empty and collects the component rows
            // that will replace bundle rows.
            DataTable dtGen = dgvDetail.DtSource.Clone();
            bool isCombItemChg = false;
            List<string> liCombItems = new List<string>();
            foreach (DataRow dr in dgvDetail.DtSource.Rows) {
                strItemNo = SIString.TryStr(dr["item_no"]).Trim();
                decimal qty = SIString.TryDec(dr["real_qty"]);
                decimal tax = SIString.TryDec(dr["tax"]);
                decimal price = SIString.TryDec(dr["valid_price"]);

                ListParams para = new ListParams();
                para.Add("item_no", ComparOperators.Equal, ParamDataType.String, strItemNo);
                // Each row's item is read again from the item table. combine_sta "1" marks a
                // bundle, whose line is split into its component items.
                DataTable dtGen1 = _itemInfoBll.Select(para);
                if (dtGen1 != null && dtGen1.Rows.Count > 0) {
                    DataRow drMain = dtGen1.Rows[0];
                    string combineSta = SIString.TryStr(drMain["combine_sta"]);
                    if (combineSta == "1") {
                        isCombItemChg = true;
                        liCombItems.Add(strItemNo.ToLower());
                        //1、根据捆绑商品得到成份商品
                        BDItemCombsplitBll combItemBll = new BDItemCombsplitBll();
                        ListParams paraComb = new ListParams();
                        paraComb.Add("comb_item_no", ComparOperators.Equal, ParamDataType.String, strItemNo);
                        DataTable dtCombItems = combItemBll.Select(paraComb);
                        if (dtCombItems != null && dtCombItems.Rows.Count > 0) {
                            // The bundle price is spread evenly over the summed component counts:
                            // price 10 with components of 2 A and 3 B gives a total of 5 and a
                            // unit price of 2.
                            decimal combItemDiscAmt = 0.0M;
                            foreach (DataRow drGen in dtCombItems.Rows) {
                                combItemDiscAmt += SIString.TryDec(drGen["item_qty"]);
                            }

                            decimal combItemPrice = price / combItemDiscAmt;
                            //根据成份商品得到主商品行信息
                            foreach (DataRow drGen in dtCombItems.Rows) {
                                string strCombItemNo = SIString.TryStr(drGen["item_no"]);
                                decimal combItemQty = SIString.TryDec(drGen["item_qty"]);
                                DataTable dtMainInfo = _itemInfoBll.GetSingleInfoByBas(GVar.BranchNo, strCombItemNo, GPubClass.GetItemWhereModel());
                                if (dtMainInfo != null && dtMainInfo.Rows.Count > 0) {
                                    DataRow drMainInfo = dtMainInfo.Rows[0];
                                    // A component's quantity is the bundle quantity times its
                                    // count: 4 bundles give 8 A and 12 B, priced 16 and 24, which
                                    // adds back to 4 × 10 = 40.
                                    decimal realCombQty = qty * combItemQty;

                                    // A component already on the sheet is merged. Its existing
                                    // quantity joins the new row, and its item number is marked so
                                    // its old row is removed below along with the bundle rows.
                                    DataRow[] adr = dgvDetail.DtSource.Select(string.Format("item_no='{0}'", strCombItemNo.Replace("'", "''")));
                                    if (adr != null && adr.Length > 0) {
                                        liCombItems.Add(strCombItemNo.ToLower());
                                        realCombQty = adr[0]["real_qty"].TryDec() + realCombQty;
                                    }

                                    DataRow drNew = dtGen.NewRow();
                                    drNew["item_no"] = drMainInfo["item_no"];
                                    drNew["item_subno"] = drMainInfo["item_subno"];
                                    drNew["item_rem"] = drMainInfo["item_rem"];
                                    drNew["item_name"] = drMainInfo["item_name"];
                                    drNew["unit_no"] = drMainInfo["unit_no"];
                                    drNew["unit_no2"] = drMainInfo["unit_no2"];
                                    drNew["unit_spec"] = drMainInfo["unit_spec"];
                                    drNew["item_size"] = drMainInfo["item_size"];
                                    drNew["item_clsname"] = drMainInfo["item_clsname"];
                                    drNew["real_qty"] = realCombQty;
                                    drNew["large_qty"] = realCombQty / drNew["unit_spec"].TryDec();
                                    drNew["valid_price"] = combItemPrice;
                                    drNew["sub_amt"] = realCombQty * combItemPrice;
                                    drNew["sale_price"] = drMainInfo["sale_price"];
                                    drNew["tax"] = drMainInfo["purchase_tax"];
                                    drNew["item_stock"] = drMainInfo["item_stock"];
                                    drNew["combine_sta"] = drMainInfo["combine_sta"];
                                    drNew["item_unitcode"] = drMainInfo["item_unitcode"];

                                    dtGen.Rows.Add(drNew);
                                }
                            }
                        }
                    }
                }
            }

            //删除退货单据中捆绑商品的行，
            //同时将捆绑商品对应的成份商品填充到退货单据中
            if (isCombItemChg) {
                MsgBox.Show(string.Format("捆绑商品将被转换成成份商品！"));
                if (this.dgvDetail.DtSource.Rows.Count > 0) {
                    // Rows are removed from the end so each RemoveAt leaves the indices still to
                    // visit unchanged. Matching ignores case because both sides are lower-cased.
                    for (int i = this.dgvDetail.DtSource.Rows.Count - 1; i >= 0; i--) {
                        string temp = this.dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                        if (liCombItems.Contains(temp.ToLower())) {
                            this.dgvDetail.DtSource.Rows.RemoveAt(i);
                        }
                    }
                    this.dgvDetail.DtSource.AcceptChanges();
                }
                // The component rows are appended after the remaining rows, so the sheet's row
                // order changes.
                foreach (DataRow sdr in dtGen.Rows) {
                    DataRow temp = dgvDetail.DtSource.NewRow();
                    temp["item_no"] = sdr["item_no"];
                    temp["item_subno"] = sdr["item_subno"];
                    temp["item_rem"] = sdr["item_rem"];
                    temp["item_name"] = sdr["item_name"];
                    temp["unit_no"] = sdr["unit_no"];
                    temp["unit_no2"] = sdr["unit_no2"];
                    temp["unit_spec"] = sdr["unit_spec"];
                    temp["item_size"] = sdr["item_size"];
                    temp["item_clsname"] = sdr["item_clsname"];
                    temp["real_qty"] = sdr["real_qty"];
                    temp["large_qty"] = sdr["large_qty"];
                    temp["valid_price"] = sdr["valid_price"];
                    temp["sub_amt"] = sdr["sub_amt"];
                    temp["sale_price"] = sdr["sale_price"];
                    temp["tax"] = sdr["tax"];
                    temp["combine_sta"] = sdr["combine_sta"];
                    temp["item_stock"] = sdr["item_stock"];
                    temp["item_unitcode"] = sdr["item_unitcode"];
                    dgvDetail.DtSource.Rows.Add(temp);
                }
                // Accepting here, as after the removal, leaves the table with no pending changes
                // before the row checks below.
                dgvDetail.DtSource.AcceptChanges();

                //重新绑定单位
                BindUnitNo2Combox();
            }

            // Row rules apply only while the sheet is being created or updated; in any other state
            // the rows pass without these checks.
            if (_sheetState == SheetState.Update || _sheetState == SheetState.Create) {
                if (dgvDetail.DtSource.Rows.Count <= 0) {
                    MsgBox.Show("请至少输入一笔数据！");
                    return false;
                }
                string itemNo = string.Empty;
                decimal putPrice = 0;
                // Rows are visited from last to first so bad-quantity rows can be deleted in
                // place. Messages number rows as i + 1.
                for (int i = dgvDetail.DtSource.Rows.Count - 1; i >= 0; i--) {
                    putPrice = dgvDetail.DtSource.Rows[i]["valid_price"].ToString().Trim().TryDec();
                    // A zero price blocks unless pi_zero is set to something other than "0". This
                    // check runs before the quantity check, so a zero-price row is blocked even if
                    // the quantity rule would have deleted it.
                    if (putPrice == 0 && _htSysVar["pi_zero"].Equals("0")) {
                        MsgBox.Show(string.Format("第{0}行进货价为0，请修改后再审核！", (i + 1)));
                        return false;
                    }
                    realQty = dgvDetail.DtSource.Rows[i]["real_qty"].TryDec();
                    sendQty = dgvDetail.DtSource.Rows[i]["send_qty"].TryDec();
                    if (dgvDetail.DtSource.Rows[i]["product_date"] != null && dgvDetail.DtSource.Rows[i]["product_date"] != DBNull.Value) {
                        // Only calendar dates are compared. A time later today still passes.
                        if (dgvDetail.DtSource.Rows[i]["product_date"].TryDateTime().Value.Date > System.DateTime.Today) {
                            MsgBox.Show(string.Format("第{0}行商品的生产日期不能大于当前日期！", (i + 1)));
                            return false;
                        }
                    }
                    itemNo = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                    string itemStock = dgvDetail.DtSource.Rows[i]["item_stock"].TryStr();
                    string strCombine = dgvDetail.DtSource.Rows[i]["combine_sta"].TryStr();
                    if (!string.IsNullOrEmpty(itemNo)) {
                        // An item whose IsItemNomal status reads "2" is refused as discontinued,
                        // with the grid moved to its item cell.
                        if (_itemInfoBll.IsItemNomal(GVar.BranchNo, itemNo) == "2") {
                            dgvDetail.CurrentCell = dgvDetail["item_no", i];
                            MsgBox.Show("商品[" + itemNo + "]为淘汰商品,不允许发生业务!");
                            return false;
                        }

                        // The three price controls block when the row price is below the average
                        // stock price, below the item in-price, or above it; each runs only when
                        // its parameter reads "1".
                        if (_htSysVar["in_avg_notaud"].TryStr() == "1") {//进货控制低于本单位库存加权平均价进行审核
                            if (putPrice < _itemInfoBll.GetAvgPrice(GVar.StockNo, itemNo)) {
                                MsgBox.Show(string.Format("第{0}行进货价低于商品的加权平均价,\r\n本提示可在[采购设置]中关闭！", (i + 1)));
                                return false;
                            }
                        }
                        if (_htSysVar["ar_inprc_notaud"].TryStr() == "1") {//进货控制低于商品进价进行审核
                            if (putPrice < _itemInfoBll.GetItemInPrice(itemNo)) {
                                MsgBox.Show(string.Format("第{0}行进货价低于商品的进价,\r\n本提示可在[采购设置]中关闭！", (i + 1)));
                                return false;
                            }
                        }
                        if (_htSysVar["ar_upprc_notaud"].TryStr() == "1") {//进货控制高于商品进价进行审核
                            if (putPrice > _itemInfoBll.GetItemInPrice(itemNo)) {
                                MsgBox.Show(string.Format("第{0}行进货价高于商品的进价,\r\n本提示可在[采购设置]中关闭！", (i + 1)));
                                return false;
                            }
                        }
                        // A row with a negative quantity, or with real plus free quantity of zero
                        // or less, triggers one question. No focuses the row and aborts; Yes
                        // deletes this row and each further such row without asking again.
                        if (realQty < 0 || sendQty < 0 || sendQty + realQty <= 0) {
                            if (!zar) {
                                if (MsgBox.ShowYesNo(string.Format(" 当前单据存在数量异常或为零的商品[如：{0}]，\r\n 是否继续该操作? \r\n\r\n 选择<是>--将删除数量异常或为零的商品；\r\n 选择<否>--返回该操作！", itemNo)) == DialogResult.No) {
                                    dgvDetail.CurrentCell = dgvDetail["real_qty", i];
                                    return false;
                                }
                                zar = true;
                            }
                            // The bound check keeps RemoveAt within the table; a deleted row skips
                            // the stock check below.
                            if (i < this.dgvDetail.DtSource.Rows.Count) {
                                this.dgvDetail.DtSource.Rows.RemoveAt(i);
                                this.dgvDetail.DtSource.AcceptChanges();
                                continue;
                            }
                        }
                        // Stock is checked on real plus free quantity for items that are not
                        // bundles, not combine_sta 6 and not flagged item_stock "1". _stockCtrl
                        // blocks, while _stockCheck only warns and lets the row pass.
                        if (strCombine != "1" && itemStock != "1" && strCombine != "6") {
                            if (_stockCtrl)
                            {
                                if (realQty + sendQty > _itemInfoBll.GetItemStock(GVar.BranchNo, itemNo))
                                {
                                    dgvDetail.CurrentCell = dgvDetail["real_qty", i];
                                    MsgBox.Show("商品[" + itemNo + "]库存量不足，不允许出库!");
                                    return false;
                                }
                            }
                            else if (_stockCheck)
                            {
                                decimal itemStockDec = _itemInfoBll.GetItemStock(GVar.BranchNo, itemNo);
                                if (realQty + sendQty > itemStockDec)
                                {
                                    dgvDetail.CurrentCell = dgvDetail["real_qty", i];
                                    MsgBox.Show(string.Format("商品[{0}]库存量不足！[库存量为：{1}]", itemNo, itemStockDec.ToString("N2")));
                                }
                            }
                        }
                    }
                }
                // Deleting bad-quantity rows can empty the sheet, so the count is checked again.
                if (dgvDetail.DtSource.Rows.Count <= 0) {
                    MsgBox.Show("请至少输入一笔数据！");
                    return false;
                }
            }
            AcceptChanges();
            return true;
        }

        private void CheckCombineSta() {
        }

        /// <summary>
        /// 获取实体数据
        /// </summary>        
        protected override IEntity GetMasterEntityData() {
            // Pending grid edits are accepted before the controls are read.
            AcceptChanges();
            t_pm_sheet_master model;
            // A new sheet gets a new model; otherwise the loaded master is updated in place.
            if (_sheetState == SheetState.Create) {
                model = new t_pm_sheet_master();
            }
            else {
                model = (t_pm_sheet_master)_domainModel;
            }
            model.trans_no = this._transNo.ToString();
            model.db_no = "+";
            model.branch_no = ucBranchNo.Value;
            model.voucher_no = ucOrder.Value.Trim();
            model.supcust_no = ucunSupcut.Value;
            // approve_flag is set to "0" only when empty, so an existing flag is kept.
            if (string.IsNullOrEmpty(model.approve_flag)) { model.approve_flag = "0"; }
            // The maker fields are overwritten with the current operator and time on every save,
            // the same values as the modified fields.
            model.oper_id = GOper.OperId;
            model.oper_date = System.DateTime.Now;
            model.modified_id = GOper.OperId;
            model.modified_date = System.DateTime.Now;
            model.pay_date = ucdtValidDate.DateValue;
            model.order_amt = txtOrderAmt.DecValue;
            // order_status is reset to "0" on every save.
            model.order_status = "0";
            model.order_man = ucclOpertor.Value;
            model.memo = txtMemo.Text.Trim();
            return model;
        }

        /// <summary>
        /// 获取明细列表实体
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity) {
            List<IEntity> list = new List<IEntity>();
            t_pm_sheet_master master = (t_pm_sheet_master)masterEntity;
            // sheet_amt is rebuilt from zero as the sum of the detail amounts, so calling this
            // twice does not double it.
            master.sheet_amt = 0;
            for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++) {
                // Rows with an empty item number are left out, including a trailing blank row.
                if (!string.IsNullOrEmpty(this.dgvDetail.DtSource.Rows[i]["item_no"].ToString())) {
                    t_pm_sheet_detail detail = new t_pm_sheet_detail() {
                        sheet_no = master.sheet_no,
                        flow_id = this.dgvDetail.DtSource.Rows[i]["flow_id"].ToString().TryDec(),
                        item_no = this.dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        real_qty = this.dgvDetail.DtSource.Rows[i]["real_qty"].ToString().TryDec(),
                        large_qty = this.dgvDetail.DtSource.Rows[i]["large_qty"].ToString().TryDec(),
                        send_qty = this.dgvDetail.DtSource.Rows[i]["send_qty"].ToString().TryDec(),
                        orgi_price = this.dgvDetail.DtSource.Rows[i]["orgi_price"].ToString().TryDec(),
                        sale_price = this.dgvDetail.DtSource.Rows[i]["sale_price"].ToString().TryDec(),
                        valid_price = this.dgvDetail.DtSource.Rows[i]["valid_price"].ToString().TryDec(),
                        tax = this.dgvDetail.DtSource.Rows[i]["tax"].ToString().TryDec(),
                        memo = this.dgvDetail.DtSource.Rows[i]["memo"].ToString().TryStr(),
                        product_date = this.dgvDetail.DtSource.Rows[i]["product_date"].TryDateTime(),
                        ph = this.dgvDetail.DtSource.Rows[i]["ph"].TryStr(),
                        item_unitcode = this.dgvDetail.DtSource.Rows[i]["item_unitcode"].TryStr(),
                        unit_no2 = this.dgvDetail.DtSource.Rows[i]["unit_no2"].TryStr(),
                    };
                    // The saved amount is real_qty × valid_price rather than the grid's sub_amt: 3
                    // at 2.5 saves 7.5 and adds 7.5 to sheet_amt.
                    detail.sub_amt = detail.real_qty * detail.valid_price;
                    master.sheet_amt += detail.sub_amt;
                    list.Add(detail);
                }
            }
            return list;
        }

        #region 选择
        /// <summary>
        /// 浏览商品信息
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(object sender, EVMETOR.Renbenor.Client.FormCommon.SelectItemEventArgs e) {
            // An empty selection does nothing.
            if (e.DataGridViewRows.Count <= 0)
                return;
            // A trailing blank row is dropped first, so the selected items take its place instead
            // of following it.
            if (dgvDetail.Rows.Count > 0)
            {
                if (dgvDetail.DtSource.Rows[dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
                {
                    dgvDetail.DtSource.Rows.RemoveAt(dgvDetail.Rows.Count - 1);
                }
            }
            AcceptChanges();
            string strItemNo = string.Empty;
            string mainItemNo = string.Empty;
            // Selected rows are handled from last to first and each is appended, so they land on
            // the sheet in reverse selection order.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--) {
                strItemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                string strItemName = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                string strItemRem = e.DataGridViewRows[i].Cells["item_rem"].Value.ToString();
                string strUnitNo = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                string strUnit2No = e.DataGridViewRows[i].Cells["unit_no2"].Value.ToString();
                string strUnitSpec = e.DataGridViewRows[i].Cells["unit_spec"].Value.ToString();
                string strItemSubNo = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                string strItemCls = e.DataGridViewRows[i].Cells["item_clsname"].Value.ToString();
                decimal dSalePrice = SIString.TryDec(e.DataGridViewRows[i].Cells["sale_price"].Value);
                decimal dOrgiPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["price"].Value);
                decimal dPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["price"].Value);
                string strSize = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                string strPurchaseSpec = e.DataGridViewRows[i].Cells["purchase_spec"].Value.ToString();
                decimal dTax = SIString.TryDec(e.DataGridViewRows[i].Cells["purchase_tax"].Value);
                string sale_flag = e.DataGridViewRows[i].Cells["sale_flag"].Value.ToString();
                string status = e.DataGridViewRows[i].Cells["status"].Value.ToString();
                string itemCombSta = SIString.TryStr(e.DataGridViewRows[i].Cells["combine_sta"].Value);
                string itemStock = SIString.TryStr(e.DataGridViewRows[i].Cells["item_stock"].Value);
                string itemSupFlag = SIString.TryStr(e.DataGridViewRows[i].Cells["item_sup_flag"].Value);
                string itemUnitCode = e.DataGridViewRows[i].Cells["item_unitcode"].Value.ToString();
                string newItemNo = string.Empty;
                string mainItemNoFlag = string.Empty;
                // GetAutoItemNo gives the main item for a secondary code plus a status flag. A
                // main item already on the sheet, or one with flag "2", skips this selection with
                // a message.
                mainItemNo = GCommonBll.GetAutoItemNo(strItemNo, out mainItemNoFlag);
                if (!string.IsNullOrEmpty(mainItemNo)) {
                    if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", mainItemNo)).Length > 0) {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", strItemNo, mainItemNo, FindSameItem(mainItemNo, -1)));
                        continue;
                    }
                    if (mainItemNoFlag.Trim() == "2") {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", strItemNo, mainItemNo));
                        continue;
                    }
                    // When the main item is found for the current supplier, its data replaces the
                    // selected row's, with unit_no2 and item_unitcode blank and unit_spec 1; the
                    // tax still comes from the selected row. When it is not found, the selected
                    // item is used as it is.
                    DataTable dt = _itemInfoBll.GetSingleInfoByPur(GVar.BranchNo, ucunSupcut.Value.Trim(), mainItemNo, GPubClass.GetItemWhereModel());
                    if (dt != null && dt.Rows.Count > 0) {
                        DataRow dr = dt.Rows[0];
                        newItemNo = dr["item_no"].ToString().Trim();
                        strItemName = dr["item_name"].ToString().Trim();
                        strItemRem = dr["item_rem"].ToString().Trim();
                        strUnitNo = dr["unit_no"].ToString().Trim();
                        strUnit2No = string.Empty;
                        strUnitSpec = "1";
                        strSize = dr["item_size"].ToString().Trim();
                        strItemSubNo = dr["item_subno"].ToString().Trim();
                        strPurchaseSpec = dr["purchase_spec"].ToString().Trim();
                        strItemCls = dr["item_clsname"].ToString().Trim();
                        dSalePrice = SIString.TryDec(dr["sale_price"]);
                        dOrgiPrice = SIString.TryDec(dr["price"]);
                        dPrice = SIString.TryDec(dr["price"]);
                        dTax = SIString.TryDec(e.DataGridViewRows[i].Cells["purchase_tax"].Value);
                        string sale_flag1 = dr["sale_flag"].ToString().Trim();
                        string status1 = dr["status"].ToString().Trim();
                        itemCombSta = SIString.TryStr(dr["combine_sta"]);
                        itemStock = SIString.TryStr(dr["item_stock"]);
                        itemUnitCode = string.Empty;
                    }
                    else {
                        newItemNo = string.Empty;
                    }
                }
                // The plain duplicate check runs only when no main item replaced the selection,
                // because a main item was already checked above.
                if (string.IsNullOrEmpty(newItemNo) && dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", strItemNo)).Length > 0) {
                    MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入", strItemNo, FindSameItem(strItemNo, -1)));
                    continue;
                }
                // Supplier flag "C" items are refused, and so are non-bundle items whose
                // item_stock is "1".
                if (itemSupFlag.ToUpper() == "C") {
                    MsgBox.Show(string.Format("商品[{0}]是联营商品,不允许发生业务!", strItemNo));
                    continue;
                }
                if (itemCombSta != "1" && itemStock == "1") {
                    if (string.IsNullOrEmpty(newItemNo)) {
                        MsgBox.Show(string.Format("商品[{0}]不管理库存,不允许发生业务!", strItemNo));
                    }
                    else {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不管理库存,不允许发生业务!", strItemNo, newItemNo));
                    }
                    continue;
                }
                if (!string.IsNullOrEmpty(newItemNo)) {
                    strItemNo = newItemNo;
                }
                // New rows start with zero quantities and amount, and the catalogue price as both
                // original and valid price.
                DataRow drT = dgvDetail.DtSource.NewRow();
                drT = dgvDetail.DtSource.NewRow();
                drT["item_no"] = strItemNo;
                drT["item_name"] = strItemName;
                drT["item_rem"] = strItemRem;
                drT["unit_no"] = strUnitNo;
                drT["unit_no2"] = strUnit2No;
                drT["unit_spec"] = strUnitSpec;
                drT["item_subno"] = strItemSubNo;
                drT["item_clsname"] = strItemCls;
                drT["sale_price"] = dSalePrice;
                drT["orgi_price"] = dOrgiPrice;
                drT["valid_price"] = dPrice;
                drT["item_size"] = strSize;
                drT["purchase_spec"] = strPurchaseSpec;
                drT["real_qty"] = 0;
                drT["send_qty"] = 0;
                drT["tax"] = dTax;
                drT["sub_amt"] = 0d;
                drT["large_qty"] = 0;
                drT["combine_sta"] = itemCombSta;
                drT["item_stock"] = itemStock;
                drT["item_unitcode"] = itemUnitCode;
                dgvDetail.DtSource.Rows.Add(drT);
                _isChange = true;
            }

            dgvDetail.DtSource.AcceptChanges();
            dgvDetail.DataBind();
            BindUnitNo2Combox();
            // With exactly one item chosen, focus moves to the last row's item cell, and a weighed
            // item starts the scale reading as typed entry does.
            if (e.DataGridViewRows.Count == 1   
				            && dgvDetail.Rows.Count > 0) {
                dgvDetail.CurrentCell = dgvDetail["item_no", dgvDetail.Rows.Count - 1];
                if (BalanceFatory.Balance != BalanceType.None) {
                    if (_itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo,
                        dgvDetail.CurrentRow.Cells["item_no"].Value.ToString()) == "1") {
                        btnWeight_Click(null, null);
                    }
                }
            }
        }
        #endregion

        #region 打印/标签
        /// <summary>
        /// 打印事件
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e) {
            // The report receives the grid column list for the detail area and header values as
            // named parameters.
            _printInitData.PrintSheetType = PrintSheetTypeEnum.FrmSheetRO;
            _printInitData.PrintReportName = "采购退货单";
            _printInitData.DgvCols = dgvDetail.ListColumn;
            _printInitData.ParamterValues = new Dictionary<string, object>();
            _printInitData.ParamterValues.Add("sheet_no", uctlSheetNo.Value);
            _printInitData.ParamterValues.Add("oper_date", uctvOperDate.Value);
            _printInitData.ParamterValues.Add("work_date", uctvWorkDate.Value);
            _printInitData.ParamterValues.Add("print_title", _printInitData.PrintReportName);
            _printInitData.ParamterValues.Add("memo", txtMemo.Text);
            // sheet_status prints as saved only in the Save state; every other state prints as
            // approved.
            _printInitData.ParamterValues.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");
            _printInitData.ParamterValues.Add("sup_name", ucunSupcut.ObjName);
            _printInitData.ParamterValues.Add("order_no", ucOrder.Value);
            _printInitData.ParamterValues.Add("order_amt", txtOrderAmt.Text);
            _printInitData.ParamterValues.Add("pay_date", ucdtValidDate.DateValue.ToShortDateString());
            // type carries the same source sheet number as order_no.
            _printInitData.ParamterValues.Add("type", ucOrder.Value);
            // oper_id is the operator printing now, while operatorName below is the sheet's maker
            // taken from uctvOperId.
            _printInitData.ParamterValues.Add("oper_id", string.Format("{0} {1}", GOper.OperId, GOper.OperName));
            _printInitData.ParamterValues.Add("branch_name", string.Format("{0} {1}", ucBranchNo.Value, ucBranchNo.ObjName));
            // Each person id is shown as "id name" when GetOperatorInfo finds the operator,
            // otherwise as the raw id.
            OperatorBll bll = new OperatorBll();
            t_sys_operator oper = new t_sys_operator();
            oper = bll.GetOperatorInfo(uctvOperId.Value);
            _printInitData.ParamterValues.Add("operatorName", oper == null ? uctvOperId.Value : string.Format("{0} {1}", oper.oper_id, oper.oper_name));
            oper = bll.GetOperatorInfo(uctvConfirmMan.Value);
            _printInitData.ParamterValues.Add("confirm_man", oper == null ? uctvConfirmMan.Value : string.Format("{0} {1}", oper.oper_id, oper.oper_name));
            oper = bll.GetOperatorInfo(ucclOpertor.Value);
            _printInitData.ParamterValues.Add("order_man", oper == null ? ucclOpertor.Value : string.Format("{0} {1}", oper.oper_id, oper.oper_name));
            PrintSheet2.PrintSheet(_printInitData);
        }
        #endregion

        #region POS打印信息集合
        /// <summary>
        /// POS打印信息集合
        /// </summary>
        protected override List<PrintString> GetPosPrintList() {
            // The receipt is built as fixed-width text lines sized by PrintInfo lengths: title,
            // separator, header lines, column titles, one line per row, totals and signature
            // lines.
            List<PrintString> printStringCollection = new List<PrintString>();
            printStringCollection.Add(new PrintString(this.Text, PrintInfo.PrtLen, System.Drawing.ContentAlignment.MiddleCenter));
            printStringCollection.Add(new PrintString(string.Empty.PadLeft(PrintInfo.PrtLen, '-')));
            printStringCollection.Add(new PrintString("供 应 商:" + ucunSupcut.ObjName, PrintInfo.PrtLen, System.Drawing.ContentAlignment.MiddleLeft));
            printStringCollection.Add(new PrintString("收货分店:" + ucBranchNo.ObjName, PrintInfo.PrtLen, System.Drawing.ContentAlignment.MiddleLeft));
            printStringCollection.Add(new PrintString("订 单 号:" + ucOrder.Value, PrintInfo.PrtLen, System.Drawing.ContentAlignment.MiddleLeft));
            printStringCollection.Add(new PrintString("时    间:" + System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, System.Drawing.ContentAlignment.MiddleLeft));
            GPrinter.GetDetailTitle(printStringCollection);
            string stritemRow = string.Empty;
            // sheet_posprint picks which code is shown for each item; any error while reading it
            // keeps "0", which shows the self-code.
            string flag = "0";//0-显示自编码  1-显示编码
            try {
                flag = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            } catch (Exception) { }
            string puitamname = string.Empty;
            // Each table row prints as code/name, then price, quantity and amount with two
            // decimals, each padded to its column width.
            foreach (DataRow dr in dgvDetail.DtSource.Rows) {
                stritemRow = string.Empty;
                puitamname = SIString.TryStr(dr["item_no"]) + "/" + SIString.TryStr(dr["item_name"]);
                if (flag == "0") {
                    puitamname = SIString.TryStr(dr["item_subno"]) + "/" + SIString.TryStr(dr["item_name"]);
                }
                stritemRow = PrintString.PrintStrAlignEx(puitamname, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                stritemRow += PrintString.PrintStrAlignEx(SIString.TryDec(dr["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, System.Drawing.ContentAlignment.MiddleCenter);
                stritemRow += PrintString.PrintStrAlignEx(SIString.TryDec(dr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, System.Drawing.ContentAlignment.MiddleCenter);
                stritemRow += PrintString.PrintStrAlignEx(SIString.TryDec(dr["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, System.Drawing.ContentAlignment.MiddleRight);
                printStringCollection.Add(new PrintString(stritemRow));
            }
            printStringCollection.Add(new PrintString(string.Empty.PadLeft(PrintInfo.PrtLen, '-')));
            stritemRow = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, System.Drawing.ContentAlignment.MiddleLeft);
            stritemRow += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, System.Drawing.ContentAlignment.MiddleCenter);
            // Totals come from DataTable.Compute over all rows, and the price column is left
            // blank.
            stritemRow += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, System.Drawing.ContentAlignment.MiddleCenter);
            stritemRow += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), PrintInfo.CntLen, System.Drawing.ContentAlignment.MiddleRight);
            printStringCollection.Add(new PrintString(stritemRow));
            printStringCollection.Add(new PrintString(string.Empty));
            printStringCollection.Add(new PrintString("业 务 员:"));
            printStringCollection.Add(new PrintString(string.Empty));
            printStringCollection.Add(new PrintString("收货签名:"));
            printStringCollection.Add(new PrintString(string.Empty));
            return printStringCollection;
        }
        #endregion
        #endregion

        /// <summary>
        /// Handles CheckedChanged for all three radio buttons, which fires both for the button
        /// losing the check and the one gaining it. The chain sets ucOrder's search flag from
        /// whichever is checked, and when none is checked the flag is left as it was.
        /// </summary>
        private void rdb_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbPI.Checked)
            {
                ucOrder.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.PurchaseInS3;
            }
            else if (rdbRT.Checked)
            {
                ucOrder.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.PurchaseRTS3;
            }
            else if (rdbDI.Checked)
            {
                ucOrder.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.PurchaseDIS3;
            }
        }

        #region 批量修改

        /// <summary>
        /// Returns fixed column names in a new list on each call; GetEditExprCanUseCol returns the
        /// same five plus sale_price.
        /// </summary>
        protected override System.Collections.Generic.List<string> GetEditExprEditCol()
        {
            List<string> li = new List<string>();
            li.Add("real_qty");
            li.Add("large_qty");
            li.Add("valid_price");
            li.Add("send_qty");
            li.Add("tax");
            return li;
        }

        protected override System.Collections.Generic.List<string> GetEditExprCanUseCol()
        {
            List<string> li = new List<string>();
            li.Add("real_qty");
            li.Add("large_qty");
            li.Add("valid_price");
            li.Add("send_qty");
            li.Add("tax");
            li.Add("sale_price");
            return li;
        }

        /// <summary>
        /// Replays the cell-end-edit handler for each grid row on the edited column. Bulk changes
        /// therefore get the same master check, quantity limits, stock messages and derived
        /// quantities and amounts as a manual edit.
        /// </summary>
        protected override void frm_EditExprApplyBack(string editColName)
        {
            foreach (DataGridViewRow row in dgvDetail.Rows)
            {
                DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(dgvDetail.Columns[editColName].Index, row.Index);
                dgvDetail_CellEndEdit(dgvDetail, e);
            }
        }

        #endregion

        /// <summary>
        /// 导入数据单据扩展，返回要导入的数据
        /// </summary>
        protected override void NewImportS3(System.Data.DataTable dtIn)
        {
            // A null or empty import does nothing.
            if (dtIn == null || dtIn.Rows.Count == 0)
                return;

            // One query fetches all candidates. The extra condition matches either the item number
            // or a unit barcode against the list built from the import, both compared after
            // trimming.
            string itemWhereIn = GenWhereIn(dtIn);
            var modelWhere = GPubClass.GetItemWhereModel();
            modelWhere.LastWhereSql = string.Format(" AND (RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0}) OR RTRIM(LTRIM(t_bd_item_much_unit.item_unitcode)) in ({0}))", itemWhereIn);
            av = _itemInfoBll.GetItemInfoByPur(GVar.BranchNo, ucunSupcut.Value.Trim(), modelWhere);
            foreach (DataRow drInPut in dtIn.Rows)
            {
                string itemNo = drInPut["item_no"].ToString().Trim();
                decimal itemQty = drInPut["qty"].TryDec();

                #region 商品已在单据中
                // An item already in the import result, matched by item number or unit barcode,
                // gets its quantity added instead of a second row: 5 more on 10 gives 15, with
                // large_qty and sub_amt recomputed.
                if (this._DtImprot.Columns.Contains("real_qty"))
                {
                    var drFind = this._DtImprot.Select(string.Format("item_no='{0}' OR item_unitcode='{0}'", itemNo.Replace("'", "''")));
                    if (drFind != null && drFind.Length > 0)
                    {
                        drFind[0]["real_qty"] = drFind[0]["real_qty"].TryDec() + itemQty;
                        drFind[0]["large_qty"] = drFind[0]["real_qty"].TryDec() / drFind[0]["unit_spec"].TryDec();
                        drFind[0]["sub_amt"] = drFind[0]["real_qty"].TryDec() * drFind[0]["valid_price"].TryDec();
                        continue;
                    }
                }
                #endregion

                // Among several matches, the one first by code_order is taken. Quotes in the code
                // are doubled so they stay inside the filter string.
                var dr = av.Select(string.Format("item_no='{0}' OR item_unitcode='{0}'", itemNo.Replace("'", "''")), "code_order asc");

                if (dr != null && dr.Length > 0)
                {
                    // Refused items go to _DtNotImport with a reason: supplier flag "C", sale_flag
                    // "2" or item_stock "1", and the first failing check decides the reason.
                    string strItemSup = dr[0]["item_sup_flag"].ToString().Trim();
                    if (strItemSup.ToUpper() == "C")
                    {
                        _DtNotImport.Rows.Add(new object[] { itemNo, "商品为联营商品,不允许发生业务!" });
                    }
                    else
                    {
                        string strSale = dr[0]["sale_flag"].ToString().Trim();
                        if (strSale == "2")
                        {
                            _DtNotImport.Rows.Add(new object[] { itemNo, "商品为淘汰商品!" });
                        }
                        else
                        {
                            string itemStock = dr[0]["item_stock"].ToString().Trim();
                            if (itemStock == "1")
                            {
                                _DtNotImport.Rows.Add(new object[] { itemNo, "商品不管理库存,不允许发生业务!" });
                            }
                            else
                            {
                                DataRow drTmp = this._DtImprot.NewRow();
                                drTmp["item_no"] = dr[0]["item_no"].ToString().Trim();
                                drTmp["item_name"] = dr[0]["item_name"].ToString().Trim();
                                drTmp["item_rem"] = dr[0]["item_rem"].ToString().Trim();
                                drTmp["unit_no"] = dr[0]["unit_no"];
                                drTmp["unit_no2"] = dr[0]["unit_no2"];
                                drTmp["unit_spec"] = dr[0]["unit_spec"];
                                drTmp["item_size"] = dr[0]["item_size"];
                                drTmp["item_subno"] = dr[0]["item_subno"];
                                drTmp["purchase_spec"] = dr[0]["purchase_spec"];
                                drTmp["item_clsname"] = dr[0]["item_clsname"];
                                drTmp["sale_price"] = dr[0]["sale_price"];
                                drTmp["orgi_price"] = dr[0]["price"];
                                // A zero or missing import price falls back to the catalogue
                                // price: import price 0 with price 3.2 and quantity 5 gives
                                // valid_price 3.2 and sub_amt 16.
                                drTmp["valid_price"] = SIString.TryDec(drInPut["price"]) == 0 ? dr[0]["price"] : drInPut["price"];
                                drTmp["real_qty"] = itemQty;
                                drTmp["send_qty"] = 0;
                                drTmp["large_qty"] = itemQty / SIString.TryDec(drTmp["unit_spec"]);
                                drTmp["tax"] = dr[0]["purchase_tax"];
                                drTmp["sub_amt"] = itemQty * SIString.TryDec(drTmp["valid_price"]);
                                drTmp["memo"] = string.Empty;
                                drTmp["combine_sta"] = dr[0]["combine_sta"];
                                drTmp["item_stock"] = dr[0]["item_stock"];
                                drTmp["item_unitcode"] = dr[0]["item_unitcode"];
                                this._DtImprot.Rows.Add(drTmp);
                            }
                        }
                    }
                }
                else
                {
                    // Codes with no candidate are reported as not found.
                    _DtNotImport.Rows.Add(new object[] { itemNo, "商品不存在或为淘汰商品！" });
                }
            }
        }

        protected override void InitOnceOnLoad()
        {
            EVMETOR.FOOD.Client.InitParams.InitElectronicScaleParams();
        }

        #region 窗体设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // The container is released only on explicit disposal, then the base form disposes its
            // own resources.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls at the normal layout, with the master panel 998 wide; the
        /// constructor afterwards moves and narrows some of them on small screens. The Result
        /// dictionaries of the search controls are loaded from the form's resources.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSheetRO));
            this.lbmeno = new LabelEx(this.components);
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.lbSheetNo = new LabelEx(this.components);
            this.ucdtValidDate = new UCDateTime();
            this.txtMemo = new TextBoxEx(this.components);
            this.lbOrderAmt = new LabelEx(this.components);
            this.ucOrder = new UControls.UCSearchCodeName();
            this.uctvOperId = new UControls.UCTextView();
            this.uctvOperDate = new UControls.UCTextView();
            this.uctvConfirmMan = new UControls.UCTextView();
            this.uctvWorkDate = new UControls.UCTextView();
            this.txtOrderAmt = new TextBoxEx(this.components);
            this.ucunSupcut = new UControls.UCSearchCodeName();
            this.ucBranchNo = new UControls.UCSearchCodeName();
            this.ucclOpertor = new UControls.UCSearchCodeName();
            this.rdbPI = new RadioButtonEx(this.components);
            this.rdbDI = new RadioButtonEx(this.components);
            this.rdbRT = new RadioButtonEx(this.components);
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(1014, 627);
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.rdbPI);
            this.pnlMasterInfo.Controls.Add(this.rdbRT);
            this.pnlMasterInfo.Controls.Add(this.rdbDI);
            this.pnlMasterInfo.Controls.Add(this.ucclOpertor);
            this.pnlMasterInfo.Controls.Add(this.ucBranchNo);
            this.pnlMasterInfo.Controls.Add(this.ucOrder);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.ucunSupcut);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.lbmeno);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Controls.Add(this.lbSheetNo);
            this.pnlMasterInfo.Controls.Add(this.ucdtValidDate);
            this.pnlMasterInfo.Controls.Add(this.lbOrderAmt);
            this.pnlMasterInfo.Controls.Add(this.txtOrderAmt);
            this.pnlMasterInfo.Size = new System.Drawing.Size(998, 180);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtOrderAmt, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbOrderAmt, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucdtValidDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbmeno, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucunSupcut, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucOrder, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucclOpertor, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.rdbDI, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.rdbRT, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.rdbPI, 0);
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(1014, 69);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Size = new System.Drawing.Size(1014, 24);
            // 
            // pnlRight
            // 
            this.pnlRight.Location = new System.Drawing.Point(674, 61);
            this.pnlRight.Size = new System.Drawing.Size(323, 366);
            // 
            // lbmeno
            // 
            this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbmeno.AutoSize = true;
            this.lbmeno.BackColor = System.Drawing.Color.Transparent;
            this.lbmeno.Location = new System.Drawing.Point(16, 149);
            this.lbmeno.Name = "lbmeno";
            this.lbmeno.Size = new System.Drawing.Size(59, 12);
            this.lbmeno.TabIndex = 49;
            this.lbmeno.Text = "备    注:";
            this.lbmeno.UserProperty = "";
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctlSheetNo.CtlWidth = 635;
            this.uctlSheetNo.isReadOnly = true;
            this.uctlSheetNo.Location = new System.Drawing.Point(72, 30);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(641, 22);
            this.uctlSheetNo.TabIndex = 1;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // lbSheetNo
            // 
            this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSheetNo.AutoSize = true;
            this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSheetNo.Location = new System.Drawing.Point(9, 37);
            this.lbSheetNo.Name = "lbSheetNo";
            this.lbSheetNo.Size = new System.Drawing.Size(65, 12);
            this.lbSheetNo.TabIndex = 43;
            this.lbSheetNo.Text = "单 据 号:";
            this.lbSheetNo.UserProperty = "";
            // 
            // ucdtValidDate
            // 
            this.ucdtValidDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ucdtValidDate.CtlWidth = 120;
            this.ucdtValidDate.CustomFormat = "yyyy-MM-dd";
            this.ucdtValidDate.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
            this.ucdtValidDate.EndDate = false;
            this.ucdtValidDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtValidDate.IsEnable = true;
            this.ucdtValidDate.Location = new System.Drawing.Point(13, 116);
            this.ucdtValidDate.Name = "ucdtValidDate";
            this.ucdtValidDate.Size = new System.Drawing.Size(185, 26);
            this.ucdtValidDate.TabIndex = 4;
            this.ucdtValidDate.Title = "付款日期:";
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 60;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(78, 143);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 8;
            // 
            // lbOrderAmt
            // 
            this.lbOrderAmt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbOrderAmt.AutoSize = true;
            this.lbOrderAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbOrderAmt.Location = new System.Drawing.Point(745, 146);
            this.lbOrderAmt.Name = "lbOrderAmt";
            this.lbOrderAmt.Size = new System.Drawing.Size(59, 12);
            this.lbOrderAmt.TabIndex = 56;
            this.lbOrderAmt.Text = "订货金额:";
            this.lbOrderAmt.UserProperty = "";
            this.lbOrderAmt.Visible = false;
            // 
            // ucOrder
            // 
            this.ucOrder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ucOrder.Ctl1Width = 235;
            this.ucOrder.Ctl2Width = 0;
            this.ucOrder.isButtonEnable = true;
            this.ucOrder.isEnable = false;
            this.ucOrder.IsValidate = false;
            this.ucOrder.Location = new System.Drawing.Point(380, 113);
            this.ucOrder.Name = "ucOrder";
            this.ucOrder.ObjName = "";
            this.ucOrder.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucOrder.Result")));
            this.ucOrder.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.PurchaseInS3;
            this.ucOrder.Size = new System.Drawing.Size(350, 26);
            this.ucOrder.TabIndex = 6;
            this.ucOrder.Title = "原始单号:";
            this.ucOrder.Value = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.isReadOnly = true;
            this.uctvOperId.Location = new System.Drawing.Point(736, 27);
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 60;
            this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 120;
            this.uctvOperDate.isReadOnly = true;
            this.uctvOperDate.Location = new System.Drawing.Point(736, 53);
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 61;
            this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // 
            // uctvConfirmMan
            // 
            this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.isReadOnly = true;
            this.uctvConfirmMan.Location = new System.Drawing.Point(736, 79);
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 62;
            this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";
            // 
            // uctvWorkDate
            // 
            this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.isReadOnly = true;
            this.uctvWorkDate.Location = new System.Drawing.Point(736, 106);
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 63;
            this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // txtOrderAmt
            // 
            this.txtOrderAmt.Enabled = false;
            this.txtOrderAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtOrderAmt.Location = new System.Drawing.Point(810, 142);
            this.txtOrderAmt.Name = "txtOrderAmt";
            this.txtOrderAmt.Size = new System.Drawing.Size(100, 21);
            this.txtOrderAmt.TabIndex = 7;
            this.txtOrderAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            this.txtOrderAmt.Visible = false;
            // 
            // ucunSupcut
            // 
            this.ucunSupcut.Ctl1Width = 80;
            this.ucunSupcut.Ctl2Width = 150;
            this.ucunSupcut.isButtonEnable = true;
            this.ucunSupcut.isEnable = true;
            this.ucunSupcut.IsValidate = true;
            this.ucunSupcut.Location = new System.Drawing.Point(15, 58);
            this.ucunSupcut.Name = "ucunSupcut";
            this.ucunSupcut.ObjName = "";
            this.ucunSupcut.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucunSupcut.Result")));
            this.ucunSupcut.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Supplier;
            this.ucunSupcut.Size = new System.Drawing.Size(350, 23);
            this.ucunSupcut.TabIndex = 2;
            this.ucunSupcut.Title = "供 应 商:";
            this.ucunSupcut.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.Ctl1Width = 80;
            this.ucBranchNo.Ctl2Width = 150;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.IsValidate = false;
            this.ucBranchNo.Location = new System.Drawing.Point(380, 58);
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.ObjName = "";
            this.ucBranchNo.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucBranchNo.Result")));
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            this.ucBranchNo.Size = new System.Drawing.Size(350, 23);
            this.ucBranchNo.TabIndex = 64;
            this.ucBranchNo.Tag = "";
            this.ucBranchNo.Title = "收货分店:";
            this.ucBranchNo.Value = "";
            // 
            // ucclOpertor
            // 
            this.ucclOpertor.Ctl1Width = 80;
            this.ucclOpertor.Ctl2Width = 150;
            this.ucclOpertor.isButtonEnable = true;
            this.ucclOpertor.isEnable = true;
            this.ucclOpertor.IsValidate = true;
            this.ucclOpertor.Location = new System.Drawing.Point(15, 87);
            this.ucclOpertor.Name = "ucclOpertor";
            this.ucclOpertor.ObjName = "";
            this.ucclOpertor.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucclOpertor.Result")));
            this.ucclOpertor.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Oper;
            this.ucclOpertor.Size = new System.Drawing.Size(350, 23);
            this.ucclOpertor.TabIndex = 65;
            this.ucclOpertor.Title = "采 购 员:";
            this.ucclOpertor.Value = "";
            // 
            // rdbPI
            // 
            this.rdbPI.AutoSize = true;
            this.rdbPI.Checked = true;
            this.rdbPI.Location = new System.Drawing.Point(389, 89);
            this.rdbPI.Name = "rdbPI";
            this.rdbPI.Size = new System.Drawing.Size(83, 16);
            this.rdbPI.TabIndex = 86;
            this.rdbPI.TabStop = true;
            this.rdbPI.Text = "采购收货单";
            this.rdbPI.UseVisualStyleBackColor = true;
            this.rdbPI.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
            // 
            // rdbDI
            // 
            this.rdbDI.AutoSize = true;
            this.rdbDI.Location = new System.Drawing.Point(592, 88);
            this.rdbDI.Name = "rdbDI";
            this.rdbDI.Size = new System.Drawing.Size(83, 16);
            this.rdbDI.TabIndex = 85;
            this.rdbDI.Text = "直调收货单";
            this.rdbDI.UseVisualStyleBackColor = true;
            this.rdbDI.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
            // 
            // rdbRT
            // 
            this.rdbRT.AutoSize = true;
            this.rdbRT.Location = new System.Drawing.Point(491, 89);
            this.rdbRT.Name = "rdbRT";
            this.rdbRT.Size = new System.Drawing.Size(83, 16);
            this.rdbRT.TabIndex = 85;
            this.rdbRT.Text = "退货通知单";
            this.rdbRT.UseVisualStyleBackColor = true;
            this.rdbRT.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
            // 
            // FrmSheetRO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 720);
            this.Name = "FrmSheetRO";
            this.Text = "采购退货单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
