/*
 * Drives a wholesale sale sheet: it loads a sheet or starts a new one, lets the user fill lines by
 * typing codes, scanning weighed barcodes, picking items or importing, keeps each line's amounts
 * in step, and checks and saves the result. The constructor reads system parameters into _htSysVar
 * and a few bool fields, and those flags steer most branches below: order-only selling, order
 * quantity limits, minimum price, stock control and immediate payment. Master fields move between
 * a t_wm_sheet_master entity and the header controls in InitSheetMaster and GetMasterEntityData.
 * Detail rows live in dgvDetail.DtSource, are recalculated by dgvDetail_CellEndEdit, and are
 * rechecked by DetailDataValiad, which also splits bundle items into their component items. On
 * approval, tlMain_Approve can write receipt sheets through SavePayRecord, using the deposit that
 * ucOrder_ButtonClick stored in _paid_amt.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.Properties;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Balance;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmSheetSO : Client.FormBase.FrmSheet
    {

        #region 变量
        /// <summary>
        /// The constructor also assigns this instance to _baseSheetBll, so calls made through
        /// either field reach the same business object.
        /// </summary>
        WMSheetMasterBll _wMSheetMasterBll = new WMSheetMasterBll();    //销售主表业务对象
        BDItemInfoBll _itemInfoBll = new BDItemInfoBll();   //商品信息业务对象
        BDBaseCodeBll _baseInfoBll = new BDBaseCodeBll();   //辅助单位业务对象
        BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();
        FMRecpayFlowBll _fmRecpayFlowBll = new FMRecpayFlowBll();
        /// <summary>
        /// Keys are seeded in the constructor and then filled by the parameter lookup. Checks below
        /// compare the stored value with "1", so any other value, including a missing one, counts
        /// as off.
        /// </summary>
        Hashtable _htSysVar = new Hashtable(); //参数集合,key-参数名称，value――参数value

        /// <summary>
        /// The stock flags are read once in the constructor. DetailDataValiad tests _stockCtrl
        /// first, so when both are "1" the hard block applies and the yes/no prompt is never shown.
        /// </summary>
        bool _stockCheck;   //库存不足时提示，询问是否继续出库
        bool _stockCtrl;    //库存不足时不允许出库
        bool _payAtonce;    //是否立即付款
        /// <summary>
        /// Set only in ucOrder_ButtonClick from the chosen order's paid_amt. InitSheetMaster does
        /// not reset it, so it keeps the last loaded order's value until another order is chosen.
        /// </summary>
        decimal _paid_amt;   //订金金额
        bool _priceCheck;   //是否检查价格合理性


        /// <summary>
        /// 生鲜条码解析
        /// </summary>
        BarcodeBll _barcodeBll = new BarcodeBll();
        #endregion

        #region 构造函数
        /// <summary>
        /// The order matters: transaction type, business object and an empty master entity are set
        /// first, parameters are loaded before InitializeComponent, and the small-screen layout
        /// changes can run only after InitializeComponent has created the controls.
        /// </summary>
        public FrmSheetSO()
        {
            _transNo = SheetTransNo.SO;
            _baseSheetBll = _wMSheetMasterBll;
            _domainModel = new t_wm_sheet_master();
            // Every key gets a string default before the lookup. show_message_cust is the only key
            // whose default is not "0".
            _htSysVar.Add("must_so_order", "0");//强制批发销售按单销售控制
            _htSysVar.Add("ss_qoute_one", "0");//按单销售只允许更新一次
            _htSysVar.Add("so_qtylimit_byorder", "0");
            _htSysVar.Add("show_customername", "0");    //零售客户自定义名称
            _htSysVar.Add("show_message_cust", "11111");
            _htSysVar.Add("stock_sale_min_price", "0"); //批发销售单价是否可以低于零售
            _htSysVar.Add("stock_check", "0");  //库存量为负时提示，但是允许出库
            _htSysVar.Add("stock_base_ctrl", "0");  //库存量为负时不允许保存
            _htSysVar.Add("pay_atonce", "0");   //是否立即付款
            _htSysVar.Add("branch_order_disp_item_subno", "0");//销售显示自编码
            _htSysVar.Add("wm_price_lbdctrl", "0");//单价低于档案进价控制

            // Parameters are read for branch code "000", not GVar.BranchNo. Later lookups such as
            // sh_def_pay_date and sh_purprc_with_amtn use the current branch.
            GCommonBll.GetSysParm("000", _htSysVar);
            // Each flag is true only when the value is exactly "1". Because they are taken once
            // here, a parameter changed while the form is open takes effect only in a new form.
            _stockCheck = SIString.TryStr(_htSysVar["stock_check"]) == "1" ? true : false;
            _stockCtrl = SIString.TryStr(_htSysVar["stock_base_ctrl"]) == "1" ? true : false;
            _payAtonce = SIString.TryStr(_htSysVar["pay_atonce"]) == "1" ? true : false;
            _priceCheck = SIString.TryStr(_htSysVar["wm_price_lbdctrl"]) == "1" ? true : false;
            // InitializeComponent builds the controls with the wide layout. The block below then
            // moves and resizes them for small screens.
            InitializeComponent();

            //保证两种分辨率下布局都满意
            System.Drawing.Rectangle r = Screen.PrimaryScreen.Bounds;
            // Runs when the primary screen is at most 800 pixels wide or at most 600 high. Most
            // assignments repeat the designer values. The real changes are narrower widths and
            // smaller x positions, so the header fits a narrower panel. For example, uctlSheetNo's
            // CtlWidth drops from 635 to 516, and the customer name part of ucunSupcut from 330 to
            // 100.
            if (r.Width <= 800 || r.Height <= 600)
            {
                lbmeno.Anchor = AnchorStyles.Left;
                lbmeno.AutoSize = true;
                lbmeno.BackColor = System.Drawing.Color.Transparent;
                lbmeno.Location = new System.Drawing.Point(9, 143);
                lbmeno.Name = "lbmeno";
                lbmeno.Size = new System.Drawing.Size(59, 12);
                lbmeno.TabIndex = 49;
                lbmeno.Text = "备    注:";
                lbmeno.UserProperty = "";

                uctlSheetNo.Anchor = AnchorStyles.Left;
                // CtlWidth and Size are changed together; Size stays a few pixels wider than the
                // inner control (516 inside 524).
                uctlSheetNo.CtlWidth = 516;
                uctlSheetNo.isReadOnly = true;
                uctlSheetNo.Location = new System.Drawing.Point(68, 27);
                uctlSheetNo.Name = "uctlSheetNo";
                uctlSheetNo.Size = new System.Drawing.Size(524, 22);
                uctlSheetNo.TabIndex = 1;
                uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                uctlSheetNo.Value = "";


                lbSheetNo.Anchor = AnchorStyles.Left;
                lbSheetNo.AutoSize = true;
                lbSheetNo.BackColor = System.Drawing.Color.Transparent;
                lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                lbSheetNo.Location = new System.Drawing.Point(4, 36);
                lbSheetNo.Name = "lbSheetNo";
                lbSheetNo.Size = new System.Drawing.Size(65, 12);
                lbSheetNo.TabIndex = 43;
                lbSheetNo.Text = "单 据 号:";
                lbSheetNo.UserProperty = "";

                ucdtValidDate.Anchor = AnchorStyles.Left;
                ucdtValidDate.CtlWidth = 115;
                ucdtValidDate.CustomFormat = "yyyy-MM-dd";
                // This fixed date only fills the picker until InitSheetMaster writes pay_date into
                // it.
                ucdtValidDate.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
                ucdtValidDate.EndDate = false;
                ucdtValidDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                ucdtValidDate.IsEnable = true;
                ucdtValidDate.Location = new System.Drawing.Point(303, 56);
                ucdtValidDate.Name = "ucdtValidDate";
                ucdtValidDate.Size = new System.Drawing.Size(184, 23);
                ucdtValidDate.TabIndex = 4;
                ucdtValidDate.Title = "付款日期:";


                txtMemo.Anchor = AnchorStyles.Left;
                txtMemo.ByteCount = 60;
                txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                txtMemo.Location = new System.Drawing.Point(69, 138);
                txtMemo.MaxLength = 30;
                txtMemo.Name = "txtMemo";
                txtMemo.Size = new System.Drawing.Size(519, 21);
                txtMemo.TabIndex = 8;


                ucOrder.Anchor = AnchorStyles.Left;
                ucOrder.Ctl1Width = 187;
                ucOrder.Ctl2Width = 0;
                ucOrder.isButtonEnable = true;
                ucOrder.isEnable = false;
                ucOrder.IsValidate = false;
                ucOrder.Location = new System.Drawing.Point(304, 109);
                ucOrder.Name = "ucOrder";
                ucOrder.ObjName = "";
                ucOrder.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SaleOrder;
                ucOrder.Size = new System.Drawing.Size(324, 23);
                ucOrder.TabIndex = 6;
                ucOrder.Title = "订 单 号:";
                ucOrder.Value = "";


                uctvOperId.Anchor = AnchorStyles.Left;
                uctvOperId.ByteCount = 20000;
                uctvOperId.CtlWidth = 120;
                uctvOperId.isReadOnly = true;
                // The read-only audit fields (maker, make date, reviewer, review date) move from x
                // 736 to about 591, so they sit beside the narrowed sheet-number field.
                uctvOperId.Location = new System.Drawing.Point(591, 26);
                uctvOperId.Name = "uctvOperId";
                uctvOperId.PasswordChar = '\0';
                uctvOperId.Size = new System.Drawing.Size(185, 30);
                uctvOperId.TabIndex = 60;
                uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                uctvOperId.Title = "制 单 人:";
                uctvOperId.txtEnabled = true;
                uctvOperId.Value = "";


                uctvOperDate.Anchor = AnchorStyles.Left;
                uctvOperDate.ByteCount = 20000;
                uctvOperDate.CtlWidth = 120;
                uctvOperDate.isReadOnly = true;
                uctvOperDate.Location = new System.Drawing.Point(592, 55);
                uctvOperDate.Name = "uctvOperDate";
                uctvOperDate.PasswordChar = '\0';
                uctvOperDate.Size = new System.Drawing.Size(185, 30);
                uctvOperDate.TabIndex = 61;
                uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                uctvOperDate.Title = "制单日期:";
                uctvOperDate.txtEnabled = true;
                uctvOperDate.Value = "";


                uctvConfirmMan.Anchor = AnchorStyles.Left;
                uctvConfirmMan.ByteCount = 20000;
                uctvConfirmMan.CtlWidth = 120;
                uctvConfirmMan.isReadOnly = true;
                uctvConfirmMan.Location = new System.Drawing.Point(592, 78);
                uctvConfirmMan.Name = "uctvConfirmMan";
                uctvConfirmMan.PasswordChar = '\0';
                uctvConfirmMan.Size = new System.Drawing.Size(185, 30);
                uctvConfirmMan.TabIndex = 62;
                uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                uctvConfirmMan.Title = "审 核 人:";
                uctvConfirmMan.txtEnabled = true;
                uctvConfirmMan.Value = "";


                uctvWorkDate.Anchor = AnchorStyles.Left;
                uctvWorkDate.ByteCount = 20000;
                uctvWorkDate.CtlWidth = 120;
                uctvWorkDate.isReadOnly = true;
                uctvWorkDate.Location = new System.Drawing.Point(592, 106);
                uctvWorkDate.Name = "uctvWorkDate";
                uctvWorkDate.PasswordChar = '\0';
                uctvWorkDate.Size = new System.Drawing.Size(185, 26);
                uctvWorkDate.TabIndex = 63;
                uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                uctvWorkDate.Title = "审核日期:";
                uctvWorkDate.txtEnabled = true;
                uctvWorkDate.Value = "";


                // On small screens the customer, branch, salesman and payment lookups all get the
                // same 80 plus 100 split between code and name.
                ucunSupcut.Ctl1Width = 80;
                ucunSupcut.Ctl2Width = 100;
                ucunSupcut.isButtonEnable = true;
                ucunSupcut.isEnable = true;
                ucunSupcut.IsValidate = true;
                ucunSupcut.Location = new System.Drawing.Point(6, 55);
                ucunSupcut.Name = "ucunSupcut";
                ucunSupcut.ObjName = "";
                ucunSupcut.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Customer;
                ucunSupcut.Size = new System.Drawing.Size(286, 23);
                ucunSupcut.TabIndex = 2;
                ucunSupcut.Title = "客    户:";
                ucunSupcut.Value = "";


                ucBranchNO.Ctl1Width = 80;
                ucBranchNO.Ctl2Width = 100;
                ucBranchNO.isButtonEnable = false;
                ucBranchNO.isEnable = false;
                ucBranchNO.IsValidate = true;
                ucBranchNO.Location = new System.Drawing.Point(6, 81);
                ucBranchNO.Name = "ucBranchNO";
                ucBranchNO.ObjName = "";
                ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
                ucBranchNO.Size = new System.Drawing.Size(284, 23);
                ucBranchNO.TabIndex = 64;
                ucBranchNO.Title = "分店仓库:";
                ucBranchNO.Value = "";


                ucOpertor.Ctl1Width = 80;
                ucOpertor.Ctl2Width = 100;
                ucOpertor.isButtonEnable = true;
                ucOpertor.isEnable = true;
                ucOpertor.IsValidate = true;
                ucOpertor.Location = new System.Drawing.Point(306, 80);
                ucOpertor.Name = "ucOpertor";
                ucOpertor.ObjName = "";
                ucOpertor.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Operator;
                ucOpertor.Size = new System.Drawing.Size(285, 23);
                ucOpertor.TabIndex = 65;
                ucOpertor.Title = "业 务 员:";
                ucOpertor.Value = "";


                ucPayway.Ctl1Width = 80;
                ucPayway.Ctl2Width = 100;
                ucPayway.isButtonEnable = true;
                ucPayway.isEnable = true;
                ucPayway.IsValidate = true;
                ucPayway.Location = new System.Drawing.Point(5, 109);
                ucPayway.Name = "ucPayway";
                ucPayway.ObjName = "";
                ucPayway.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.PayWayOfSale;
                ucPayway.Size = new System.Drawing.Size(284, 23);
                ucPayway.TabIndex = 66;
                ucPayway.Title = "付款方式:";
                ucPayway.Value = "";


                txtSheetAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                txtSheetAmt.Location = new System.Drawing.Point(69, 165);
                txtSheetAmt.Name = "txtSheetAmt";
                txtSheetAmt.ReadOnly = true;
                txtSheetAmt.Size = new System.Drawing.Size(73, 21);
                txtSheetAmt.TabIndex = 67;

                labelEx1.AutoSize = true;
                labelEx1.BackColor = System.Drawing.Color.Transparent;
                labelEx1.Location = new System.Drawing.Point(10, 170);
                labelEx1.Name = "labelEx1";
                labelEx1.Size = new System.Drawing.Size(59, 12);
                labelEx1.TabIndex = 68;
                labelEx1.Text = "本单金额:";
                labelEx1.UserProperty = "";

                textBoxEx2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                textBoxEx2.Location = new System.Drawing.Point(208, 165);
                textBoxEx2.Name = "textBoxEx2";
                textBoxEx2.ReadOnly = true;
                textBoxEx2.Size = new System.Drawing.Size(80, 21);
                textBoxEx2.TabIndex = 67;

                labelEx2.AutoSize = true;
                labelEx2.BackColor = System.Drawing.Color.Transparent;
                labelEx2.Location = new System.Drawing.Point(149, 170);
                labelEx2.Name = "labelEx2";
                labelEx2.Size = new System.Drawing.Size(59, 12);
                labelEx2.TabIndex = 68;
                labelEx2.Text = "本单付款:";
                labelEx2.UserProperty = "";

                textBoxEx3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                textBoxEx3.Location = new System.Drawing.Point(358, 165);
                textBoxEx3.Name = "textBoxEx3";
                textBoxEx3.ReadOnly = true;
                textBoxEx3.Size = new System.Drawing.Size(83, 21);
                textBoxEx3.TabIndex = 67;

                labelEx3.AutoSize = true;
                labelEx3.BackColor = System.Drawing.Color.Transparent;
                labelEx3.Location = new System.Drawing.Point(298, 170);
                labelEx3.Name = "labelEx3";
                labelEx3.Size = new System.Drawing.Size(59, 12);
                labelEx3.TabIndex = 68;
                labelEx3.Text = "本单欠款:";
                labelEx3.UserProperty = "";

                textBoxEx4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                textBoxEx4.Location = new System.Drawing.Point(509, 165);
                textBoxEx4.Name = "textBoxEx4";
                textBoxEx4.ReadOnly = true;
                textBoxEx4.Size = new System.Drawing.Size(78, 21);
                textBoxEx4.TabIndex = 67;

                labelEx4.AutoSize = true;
                labelEx4.BackColor = System.Drawing.Color.Transparent;
                labelEx4.Location = new System.Drawing.Point(450, 170);
                labelEx4.Name = "labelEx4";
                labelEx4.Size = new System.Drawing.Size(59, 12);
                labelEx4.TabIndex = 68;
                labelEx4.Text = "上次欠款:";
                labelEx4.UserProperty = "";

                textBoxEx5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                textBoxEx5.Location = new System.Drawing.Point(69, 192);
                textBoxEx5.Name = "textBoxEx5";
                textBoxEx5.ReadOnly = true;
                textBoxEx5.Size = new System.Drawing.Size(72, 21);
                textBoxEx5.TabIndex = 67;

                textBoxEx6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                textBoxEx6.Location = new System.Drawing.Point(209, 192);
                textBoxEx6.Name = "textBoxEx6";
                textBoxEx6.ReadOnly = true;
                textBoxEx6.Size = new System.Drawing.Size(78, 21);
                textBoxEx6.TabIndex = 67;

                txtRcAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                txtRcAmt.Location = new System.Drawing.Point(358, 192);
                txtRcAmt.Name = "txtRcAmt";
                txtRcAmt.ReadOnly = true;
                txtRcAmt.Size = new System.Drawing.Size(84, 21);
                txtRcAmt.TabIndex = 67;

                labelEx5.AutoSize = true;
                labelEx5.BackColor = System.Drawing.Color.Transparent;
                labelEx5.Location = new System.Drawing.Point(10, 197);
                labelEx5.Name = "labelEx5";
                labelEx5.Size = new System.Drawing.Size(59, 12);
                labelEx5.TabIndex = 68;
                labelEx5.Text = "信用额度:";
                labelEx5.UserProperty = "";

                labelEx6.AutoSize = true;
                labelEx6.BackColor = System.Drawing.Color.Transparent;
                labelEx6.Location = new System.Drawing.Point(150, 197);
                labelEx6.Name = "labelEx6";
                labelEx6.Size = new System.Drawing.Size(59, 12);
                labelEx6.TabIndex = 68;
                labelEx6.Text = "可用额度:";
                labelEx6.UserProperty = "";

                labelEx7.AutoSize = true;
                labelEx7.BackColor = System.Drawing.Color.Transparent;
                labelEx7.Location = new System.Drawing.Point(297, 197);
                labelEx7.Name = "labelEx7";
                labelEx7.Size = new System.Drawing.Size(59, 12);
                labelEx7.TabIndex = 68;
                labelEx7.Text = "预存金额:";
                labelEx7.UserProperty = "";

                ucSaleWay.Ctl1Width = 85;
                ucSaleWay.Ctl2Width = 0;
                ucSaleWay.isButtonEnable = true;
                ucSaleWay.isEnable = true;
                ucSaleWay.IsValidate = true;
                ucSaleWay.Location = new System.Drawing.Point(595, 136);
                ucSaleWay.Name = "ucSaleWay";
                ucSaleWay.ObjName = "";
                ucSaleWay.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SaleWay;
                ucSaleWay.Size = new System.Drawing.Size(182, 23);
                ucSaleWay.TabIndex = 69;
                ucSaleWay.Title = "销售方式:";
                ucSaleWay.Value = "";

                textBoxEx8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                textBoxEx8.Location = new System.Drawing.Point(511, 192);
                textBoxEx8.Name = "textBoxEx8";
                textBoxEx8.ReadOnly = true;
                textBoxEx8.Size = new System.Drawing.Size(76, 21);
                textBoxEx8.TabIndex = 67;

                labelEx8.AutoSize = true;
                labelEx8.BackColor = System.Drawing.Color.Transparent;
                labelEx8.Location = new System.Drawing.Point(452, 197);
                labelEx8.Name = "labelEx8";
                labelEx8.Size = new System.Drawing.Size(59, 12);
                labelEx8.TabIndex = 68;
                labelEx8.Text = "累计欠款:";
                labelEx8.UserProperty = "";

                ucRate.ByteCount = 20000;
                ucRate.CtlWidth = 85;
                ucRate.isReadOnly = true;
                ucRate.Location = new System.Drawing.Point(592, 165);
                ucRate.Name = "ucRate";
                ucRate.PasswordChar = '\0';
                ucRate.Size = new System.Drawing.Size(183, 22);
                ucRate.TabIndex = 70;
                ucRate.Title = "整单折扣:";
                ucRate.txtEnabled = true;
                ucRate.Value = "";

                // Only the position and size of the whole-sheet discount button change. Its Click
                // handler stays attached once, by InitializeComponent; this block adds no new
                // handler.
                btnRate.ForeColor = System.Drawing.Color.Transparent;
                btnRate.Location = new System.Drawing.Point(748, 164);
                btnRate.Name = "btnRate";
                btnRate.Size = new System.Drawing.Size(31, 23);
                btnRate.TabIndex = 71;
                btnRate.Text = "…";
                btnRate.UseVisualStyleBackColor = true;
            }
        }

        /// <summary>
        /// 根据单据号构造
        /// </summary>
        /// <param name="sheetNo"></param>
        public FrmSheetSO(string sheetNo)
            : this()
        {
            // Runs the default constructor first, so parameters and layout are ready, and then
            // stores the number that InitSheetMaster passes to GetEntity.
            _sheetNo = sheetNo;
        }
        #endregion

        #region 重写基类方法
        /// <summary>
        /// Each handler is removed before it is added, so calling this override more than once
        /// still leaves exactly one subscription per button.
        /// </summary>
        protected override void InitMasterComponent()
        {
            ucunSupcut.ButtonClick -= new UCSearchCodeName.ControlClick(ucunSupcut_ButtonClick);
            ucunSupcut.ButtonClick += new UCSearchCodeName.ControlClick(ucunSupcut_ButtonClick);
            ucOrder.ButtonClick -= new UCSearchCodeName.ControlClick(ucOrder_ButtonClick);
            ucOrder.ButtonClick += new UCSearchCodeName.ControlClick(ucOrder_ButtonClick);
        }


        /// <summary>
        /// Copies a chosen sales order into the sheet: header fields, the customer's credit
        /// figures, the pay date and all order lines. The order's paid_amt is kept in _paid_amt for
        /// tlMain_Approve.
        /// </summary>
        private void ucOrder_ButtonClick(Object sender, EventArgs e)
        {
            // When ss_qoute_one is "1", an order that GetPOSheet reports as already used is
            // refused with a message, and nothing on the form changes.
            if (_htSysVar["ss_qoute_one"].Equals("1") && !string.IsNullOrEmpty(ucOrder.Value) && _wMSheetMasterBll.GetPOSheet(ucOrder.Value))
            {
                MsgBox.Show("批发订单【" + ucOrder.Value.Trim() + "】已被引用,批发订单设置了订单只允许引用一次！");
                return;
            }
            // An empty order code stops here. The form keeps its current customer and lines.
            if (string.IsNullOrEmpty(ucOrder.Value))
            {
                return;
            }
            t_wm_sheet_master _mstEntity = _wMSheetMasterBll.GetEntity(ucOrder.Value) as t_wm_sheet_master;
            // Customer, branch, salesman, payment way, sale way and memo are overwritten from the
            // order, replacing anything the user had entered.
            ucunSupcut.Value = _mstEntity.supcust_no;
            ucunSupcut.ObjName = _mstEntity.supcust_name;
            ucBranchNO.RealValue = _mstEntity.branch_no;
            ucOpertor.RealValue = _mstEntity.order_man;
            ucPayway.RealValue = _mstEntity.pay_way;
            ucSaleWay.RealValue = _mstEntity.sale_way;
            txtMemo.Text = _mstEntity.memo;
            // Captured before the customer lookup, so the deposit is kept even if the customer
            // check below stops the method.
            _paid_amt = _mstEntity.paid_amt;
            // Customers are looked up with party type "C". If the record is missing, the method
            // stops after the message: the header keeps the order's values, but the credit
            // figures, pay date and lines are not loaded.
            t_bd_supcust_info cts = _supcustInfoBll.GetEntity("C", ucunSupcut.Value.Trim()) as t_bd_supcust_info;
            if (cts == null)
            {
                MsgBox.Show("客户资料被删除或资料不完整！");
                return;
            }

            if (ucunSupcut.Value != null)
            {
                textBoxEx5.Text = SIString.TryStr(cts.credit_amt);//信用额度
                // Prepaid balance, last unpaid amount and total unpaid amount each come from a
                // separate query on the customer code.
                txtRcAmt.Text = SIString.TryStr(_supcustInfoBll.GetRcAmt(ucunSupcut.Value));//预存金额
                //上次欠款
                textBoxEx4.Text = SIString.TryStr(_supcustInfoBll.GetLastNoPayAmt(cts.supcust_no, ""));
                //累计欠款
                textBoxEx8.Text = SIString.TryStr(_supcustInfoBll.GetSumNoPayAmt(cts.supcust_no));
                textBoxEx5.Text = SIString.TryStr(cts.credit_amt);
                // Available credit is the credit limit minus the total unpaid amount, never shown
                // below zero. For example, a limit of 5000 with 6200 unpaid gives -1200 and shows
                // "0"; with 3000 unpaid it shows 2000.
                decimal? rawAmt = (decimal?)(cts.credit_amt - _supcustInfoBll.GetSumNoPayAmt(cts.supcust_no));
                if (rawAmt < 0)
                {
                    textBoxEx6.Text = "0";
                }
                else
                {
                    textBoxEx6.Text = SIString.TryStr(cts.credit_amt - _supcustInfoBll.GetSumNoPayAmt(cts.supcust_no));//可用额度
                }
            }
            // The pay date is recalculated for the order's customer, replacing the date set by
            // InitSheetMaster.
            ucdtValidDate.DateValue = _supcustInfoBll.AutoSetPayDate("C", _mstEntity.supcust_no);//付款日期

            // The grid's table is replaced with the order's lines, so lines typed before the order
            // was chosen are dropped.
            dgvDetail.DtSource = _wMSheetMasterBll.GetDetailsBySheetNoByOrder(_mstEntity.sheet_no.Trim());
            dgvDetail.DataBind();
            // Called after each DataBind in this form, so the auxiliary-unit combo is set up again
            // for the new rows.
            BindUnitNo2Combox();
        }

        /// <summary>
        /// Runs after a customer is picked. It refreshes credit, prepaid and unpaid figures, makes
        /// the customer's oper_id the salesman, sets the pay date and re-prices the lines for that
        /// customer. If the customer record is missing, the figures keep their old values, but the
        /// pay date and re-pricing still run.
        /// </summary>
        private void ucunSupcut_ButtonClick(Object sender, EventArgs e)
        {
            t_bd_supcust_info cts = _supcustInfoBll.GetEntity("C", ucunSupcut.Value.Trim()) as t_bd_supcust_info;
            if (cts != null)
            {
                textBoxEx5.Text = SIString.TryStr(cts.credit_amt);//信用额度
                txtRcAmt.Text = SIString.TryStr(_supcustInfoBll.GetRcAmt(ucunSupcut.Value));//预存金额
                ucOpertor.RealValue = cts.oper_id;
                //上次欠款
                textBoxEx4.Text = SIString.TryStr(_supcustInfoBll.GetLastNoPayAmt(cts.supcust_no, ""));
                //累计欠款
                textBoxEx8.Text = SIString.TryStr(_supcustInfoBll.GetSumNoPayAmt(cts.supcust_no));
                textBoxEx5.Text = SIString.TryStr(cts.credit_amt);
                decimal? rawAmt = (decimal?)(cts.credit_amt - _supcustInfoBll.GetSumNoPayAmt(cts.supcust_no));
                if (rawAmt < 0)
                {
                    textBoxEx6.Text = "0";
                }
                else
                {
                    textBoxEx6.Text = SIString.TryStr(cts.credit_amt - _supcustInfoBll.GetSumNoPayAmt(cts.supcust_no));//可用额度
                }
            }
            ucdtValidDate.DateValue = _supcustInfoBll.AutoSetPayDate("C", ucunSupcut.Value.Trim());//付款日期
            // Prices depend on the customer, so existing lines are re-priced right after the
            // customer changes.
            RefreshData();
        }

        /// <summary>
        /// 客户改变,刷新商品价格
        /// </summary>
        public void RefreshData()
        {
            // Collects the item codes of all non-empty rows and fetches prices in one query. Each
            // row whose item comes back gets the new valid_price, and sub_amt becomes real_qty
            // times that price (12 × 3.50 = 42.00). num1, large_price and orgi_price are not
            // changed, and rows whose item is missing from the result keep their old price.
            System.Collections.Generic.List<string> ItemNoList = new System.Collections.Generic.List<string>();
            foreach (DataRow row in dgvDetail.DtSource.Rows)
            {
                //货号
                if (SIString.TryStr(row["item_no"]) != string.Empty)
                {
                    ItemNoList.Add(SIString.TryStr(row["item_no"]));
                }
            }
            // With no coded rows there is nothing to query, so the lookup is skipped.
            if (ItemNoList.Count <= 0) return;
            //按客户刷新商品信息
            DataTable DT = _itemInfoBll.GetRefreshInfoByWsm(GVar.BranchNo, ucunSupcut.Value, ItemNoList);
            // A null or empty result leaves every price as it was.
            if (DT == null) return;
            if (DT.Rows.Count <= 0) return;
            //刷新
            foreach (DataRow row in dgvDetail.DtSource.Rows)
            {
                if (SIString.TryStr(row["item_no"]) != string.Empty)
                {
                    foreach (DataRow rowq in DT.Rows)
                    {
                        // Every result row is compared with every grid row, so several lines with
                        // the same item all get the same new price.
                        if (SIString.TryStr(row["item_no"]) == SIString.TryStr(rowq["item_no"]))
                        {
                            row["valid_price"] = rowq["valid_price"];
                            row["sub_amt"] = SIString.TryDec(row["real_qty"]) * SIString.TryDec(row["valid_price"]);
                        }
                    }
                }
                // EndEdit is called on every row, matched or not, so pending edits are committed
                // before totals are read.
                row.EndEdit();
            }
        }

        /// <summary>
        /// Builds the column list for the detail grid. Several columns carry DataTable expressions
        /// instead of stored values. For example, tax_money treats tax as included in the price:
        /// sub_amt 113 at tax 0.13 gives 113 × 0.13 / 1.13 = 13, and notax_amt = 113 - 13 = 100.
        /// </summary>
        protected override List<object> SetDetailSheetColumns()
        {
            List<object> list = new List<object>();
            list.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.Left, false, GlobalFormatType.Null, PriceGrantType.Null, true, false, true));
            // Built on its own so the column can be made visible when branch_order_disp_item_subno
            // is 1. Otherwise it keeps the value given here.
            DataColumnParm item_subno = new DataColumnParm("item_subno", "自编码", 150, AlignmentMethod.Left, false, GlobalFormatType.Null, PriceGrantType.Null, false, false, false);
	        //显示自编码
            if (SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1)
                item_subno.IsVisiable = true;
            list.Add(item_subno);
            list.Add(new DataColumnParm("item_name", "商品名称", 150, AlignmentMethod.Left, true, true));
            list.Add(new DataColumnParm("item_size", "规格", 40, true));
            list.Add(new DataColumnParm("unit_no", "单位", 40, AlignmentMethod.Center, true, true));
            // The combo's data is fetched once, when the column list is built.
            list.Add(new DataColumnParm("unit_no2", "辅助单位", 70, ColumnControl.ComboBox, _baseInfoBll.GetDataForMuchUnit()));
            list.Add(new DataColumnParm("large_qty", "单位数量", 70, AlignmentMethod.Center, true, GlobalFormatType.StockQty, PriceGrantType.Null, true, false, true));
            list.Add(new DataColumnParm("large_price", "单位价格", 80, AlignmentMethod.Center, false, GlobalFormatType.Price, PriceGrantType.Price, true, true, true));
            list.Add(new DataColumnParm("real_qty", "数量", 70, AlignmentMethod.Center, true, GlobalFormatType.StockQty, PriceGrantType.Null, true, false, true));
            list.Add(new DataColumnParm("send_qty", "赠送数量", 100, AlignmentMethod.Center, true, GlobalFormatType.StockQty, PriceGrantType.Null, true, false, false));
            // Derived from the paid and free quantities: 10 sold plus 2 free gives 12.
            list.Add(new DataColumnParm("real_qty_sum", "数量小计", 100, AlignmentMethod.Center, true, GlobalFormatType.StockQty, PriceGrantType.Null, true, false, true, "real_qty + send_qty", false));
            list.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.Center, false, GlobalFormatType.Price, PriceGrantType.Price, true, false, true));
            list.Add(new DataColumnParm("num1", "折扣", 40, AlignmentMethod.Center, false, GlobalFormatType.Rate, PriceGrantType.Null, true, false, true));
            list.Add(new DataColumnParm("sub_amt", "金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Money, PriceGrantType.Price, true, true, true));
            // The discount amount counts free goods at the original price: num1 0.9, orgi_price 10
            // and 5 + 1 units give 0.1 × 10 × 6 = 6.
            list.Add(new DataColumnParm("num1_amt", "折扣金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Money, PriceGrantType.Price, true, true, true, " (1.0-num1) * orgi_price * (real_qty + send_qty)", false));
            // Free goods are valued at the current price: 2 free at 8.50 gives 17.00.
            list.Add(new DataColumnParm("send_amt", "赠送金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Money, PriceGrantType.Price, true, true, true, "send_qty * valid_price", false));
            list.Add(new DataColumnParm("orgi_price", "原价", 100, AlignmentMethod.Center, false, GlobalFormatType.Price, PriceGrantType.Price, true, true, false));
            list.Add(new DataColumnParm("orgi_money", "原价金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Money, PriceGrantType.Price, true, true, true, "orgi_price * (real_qty + send_qty)", false));
            list.Add(new DataColumnParm("sale_price", "零售价", 100, AlignmentMethod.Center, false, GlobalFormatType.Price, PriceGrantType.SalePrice, true, false, false));
            list.Add(new DataColumnParm("sale_money", "零售价金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Money, PriceGrantType.SalePrice, true, true, true, "(real_qty + send_qty) * sale_price", false));
            list.Add(new DataColumnParm("cost_price", "成本价", 100, AlignmentMethod.Center, GlobalFormatType.Price, PriceGrantType.CostPrice, false));
            list.Add(new DataColumnParm("cost_money", "成本金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Money, PriceGrantType.CostPrice, true, true, true, "(real_qty + send_qty) * cost_price", false));
            list.Add(new DataColumnParm("product_date", "生产日期", 130, AlignmentMethod.Left, false, GlobalFormatType.DateTime, PriceGrantType.Null, true, false, false));
            list.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.Left, false, GlobalFormatType.Null, PriceGrantType.Null, true, false, false));
            list.Add(new DataColumnParm("main_supcust", "主供应商编号", 100, AlignmentMethod.Left, false, GlobalFormatType.Null, PriceGrantType.Null, false, true, false));
            list.Add(new DataColumnParm("sup_name", "主供应商", 100, AlignmentMethod.Left, false, GlobalFormatType.Null, PriceGrantType.Null, false, true, false));
            list.Add(new DataColumnParm("tax", "税率", 100, AlignmentMethod.Center, false, GlobalFormatType.Rate, PriceGrantType.Null, true, false, false));
            list.Add(new DataColumnParm("tax_money", "税额", 100, AlignmentMethod.Center, true, GlobalFormatType.Money, PriceGrantType.Price, true, true, true, "sub_amt * tax/(1+tax)", false));
            list.Add(new DataColumnParm("notax_amt", "不含税金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Money, PriceGrantType.Price, true, true, true, "sub_amt-tax_money", false));
            // The stock-management combo takes its values from the item_stock field of
            // t_bd_item_info. DetailDataValiad runs its stock checks when this value is not "1".
            list.Add(new DataColumnParm("item_stock", "管理库存", 100, ColumnControl.ComboBox, GPubClass.GetComboTableData("t_bd_item_info", "item_stock")));
            list.Add(new DataColumnParm("item_unitcode", "单位条码", 80, AlignmentMethod.Left, true));
            return list;
        }
        /*批发销售单编辑框*/
        protected override void InitSheetMaster()
        {
            // Loads the sheet named by _sheetNo, or prepares a new one, then fills every header
            // control, the credit figures and the detail grid. tlMain_Approve calls it again to
            // reload after approval.
            t_wm_sheet_master _mstEntity = _wMSheetMasterBll.GetEntity(_sheetNo) as t_wm_sheet_master;
            if (_mstEntity == null)
            {
                // For a new sheet _domainModel is left as it was. GetMasterEntityData creates a
                // fresh entity for the New state anyway.
                _sheetState = SheetState.New;
            }
            else
            {
                _sheetNo = _mstEntity.sheet_no;
                // approve_flag "1" means the sheet is reviewed, and the grid is then read-only.
                // Any other flag is treated as a saved sheet that can still be edited.
                _sheetState = (_mstEntity.approve_flag == "1" ? SheetState.Review : SheetState.Save);
                _domainModel = _mstEntity;
            }

            switch (_sheetState)
            {
                case SheetState.New:
                    // Only this local entity gets the defaults for a new sheet: today's time, the
                    // current operator and the login branch. They reach the controls through the
                    // assignments below.
                    _mstEntity = new t_wm_sheet_master();
                    _mstEntity.trans_no = _transNo.ToString();
                    _mstEntity.oper_date = DateTime.Now;
                    _mstEntity.oper_id = GOper.OperId;
                    _mstEntity.sheet_no = string.Empty;
                    _mstEntity.confirm_man = "";
                    _mstEntity.work_date = null;
                    _mstEntity.branch_no = GVar.BranchNo;
                    _mstEntity.branch_name = GVar.BranchName;
                    // An order can be chosen only while the sheet is new. Saved sheets keep the
                    // order they were built from.
                    ucOrder.isEnable = true;
                    ucRate.Value = "";
                    btnRate.Enabled = true;
                    break;
                case SheetState.Save:
                    ucOrder.isEnable = false;
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    btnRate.Enabled = true;
                    break;
                case SheetState.Review:
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    btnRate.Enabled = false;
                    break;
            }
            // Runs after _sheetState is decided, since the control states depend on it.
            SetSheetControlsState();
            // Null codes become empty strings, so the Trim calls on sheet_no and branch_no below
            // cannot fail on null.
            if (string.IsNullOrEmpty(_mstEntity.sheet_no))
            {
                _mstEntity.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(_mstEntity.branch_no))
            {
                _mstEntity.branch_no = string.Empty;
            }
            if (string.IsNullOrEmpty(_mstEntity.supcust_no))
            {
                _mstEntity.supcust_no = string.Empty;
            }
            // A missing pay date defaults to today plus the branch parameter sh_def_pay_date,
            // which defaults to "1". For example, a value of 7 gives a date one week ahead.
            if (_mstEntity.pay_date == null)
            {
                int iDay = SIString.TryInt(GCommonBll.GetSysParm(GVar.BranchNo, "sh_def_pay_date", "1"));
                _mstEntity.pay_date = DateTime.Today.AddDays(iDay);
            }

            uctlSheetNo.Value = _mstEntity.sheet_no;
            ucunSupcut.Value = _mstEntity.supcust_no;
            ucunSupcut.ObjName = _mstEntity.supcust_name;
            (ucBranchNO).Value = _mstEntity.branch_no.Trim();
            ucBranchNO.ObjName = _mstEntity.branch_name;
            ucPayway.RealValue = _mstEntity.pay_way;
            ucSaleWay.Value = _mstEntity.sale_way;
            (ucdtValidDate).DateValue = Convert.ToDateTime(_mstEntity.pay_date);
            ucOpertor.RealValue = _mstEntity.order_man;
            (ucOrder).Value = _mstEntity.voucher_no;
            txtMemo.Text = _mstEntity.memo;
            // sheet_dct holds the text written by btnRate_Click, such as a discount rate or amount
            // with its caption, and not a number.
            ucRate.Value = _mstEntity.sheet_dct;
            txtSheetAmt.Text = SIString.TryStr(_mstEntity.sheet_amt);
            textBoxEx2.Text = SIString.TryStr(_mstEntity.already_amt);
            textBoxEx3.Text = SIString.TryStr(_mstEntity.no_pay_amt);
            // This call passes the current sheet number where the customer handlers pass an empty
            // string.
            textBoxEx4.Text = SIString.TryStr(_supcustInfoBll.GetLastNoPayAmt(_mstEntity.supcust_no, _sheetNo));
            t_bd_supcust_info cts = _supcustInfoBll.GetEntity("C", ucunSupcut.Value.Trim()) as t_bd_supcust_info;
            if (cts != null)
            {
                textBoxEx5.Text = SIString.TryStr(cts.credit_amt);
                // The same clamp as in the customer handlers: a limit below the unpaid total shows
                // "0".
                if ((decimal?)(cts.credit_amt - _supcustInfoBll.GetSumNoPayAmt(_mstEntity.supcust_no)) < 0)
                {
                    textBoxEx6.Text = "0";
                }
                else
                {
                    textBoxEx6.Text = SIString.TryStr(cts.credit_amt - _supcustInfoBll.GetSumNoPayAmt(_mstEntity.supcust_no));
                }
            }
            else
            {
                // Without a customer record, both credit boxes show zero rather than keeping
                // values from an earlier sheet.
                textBoxEx5.Text = "0";
                textBoxEx6.Text = "0";
            }
            // The stored rc_amt is shown with its sign reversed.
            txtRcAmt.Text = SIString.TryStr(-_mstEntity.rc_amt);
            textBoxEx8.Text = SIString.TryStr(_supcustInfoBll.GetSumNoPayAmt(_mstEntity.supcust_no));
            uctvOperId.Value = _mstEntity.oper_id;
            uctvOperDate.Value = _mstEntity.oper_date.ToString();
            uctvConfirmMan.Value = _mstEntity.confirm_man;
            uctvWorkDate.Value = _mstEntity.work_date.ToString();
            // In order-only mode, the third item of the detail toolbar is disabled by its
            // position. Reordering the toolbar items changes which one is turned off.
            if (_htSysVar["must_so_order"].Equals("1"))
            {
                ((ToolStrip)tlDetailList).Items[2].Enabled = false;
            }
            // The current cell is remembered so the cursor can return to it after the rebind. It
            // is restored only if that column and row still exist.
            int col = 0;
            int row = 0;
            if (dgvDetail.CurrentCell != null)
            {
                col = dgvDetail.CurrentCell.ColumnIndex;
                row = dgvDetail.CurrentCell.RowIndex;
            }
            // Goes through _baseSheetBll, which the constructor set to _wMSheetMasterBll. A new
            // sheet passes an empty number.
            dgvDetail.DtSource = _baseSheetBll.GetDataBySheetNo(_mstEntity.sheet_no.Trim());
            dgvDetail.DataBind();
            if (dgvDetail.Columns.Count > col && dgvDetail.Rows.Count > row)
            {
                dgvDetail.CurrentCell = dgvDetail[col, row];
            }
            BindUnitNo2Combox();


            //控制批发参数，是否允许修改商品中价方式是价格含税
            if (_sheetState != SheetState.Review && GCommonBll.GetSysParm(GVar.BranchNo, "sh_purprc_with_amtn", "1") == "1")
            {
                if (dgvDetail.Columns.Contains("item_sub_amt"))
                {
                    dgvDetail.Columns["item_sub_amt"].ReadOnly = false;
                    dgvDetail.Columns["item_sub_amt"].DefaultCellStyle.BackColor = dgvDetail.Editcolor;
                }
            }

            //新增且非按单销售时立即新增一行
            if (_sheetState == SheetState.New && !_htSysVar["must_so_order"].Equals("1"))
            {
                AddNewRow();
            }
        }
        /// <summary>
        /// In order-only mode, adding blank lines is blocked here as well as in the item-code cell
        /// and in scanning.
        /// </summary>
        protected override void AddNewRow()
        {
            if (_htSysVar["must_so_order"].Equals("1"))
            {
                MsgBox.Show("按单销售不允许增加商品！");
                return;
            }
            base.AddNewRow();
        }
        /// <summary>
        /// Recalculates a detail row after one cell is edited. The header is checked first. A
        /// failure writes _backUpData back into the cell, so with no customer chosen, every cell
        /// edit is undone. The method then branches on the edited column, and at the end always
        /// refreshes the footer and sets the sheet total to Sum(sub_amt) with two decimals. It also
        /// calls itself for real_qty after an item is chosen, and frm_EditExprApplyBack calls it
        /// once per row.
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row events carry a negative index and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewColumn col = dgvDetail.Columns[e.ColumnIndex];
            // The row is taken from the table's DefaultView by the grid row index, so it follows
            // the view's sort and filter.
            DataRowView curRow = (DataRowView)((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            _Msg = string.Empty;
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }
            switch (col.Name)
            {
                // Changing the auxiliary unit is left entirely to the base handler.
                case "unit_no2":
                    base.dgvDetail_CellEndEdit(sender, e);
                    break;
                case "item_no":
                case "item_subno":
                    // In order-only mode, an item-code edit is undone and refused, so only the
                    // order's items stay on the sheet.
                    if (_htSysVar["must_so_order"].Equals("1"))
                    {
                        dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                        MsgBox.Show("按订单批发销售不允许添加商品！");
                        return;
                    }
                    string inputNo = string.Empty;
                    bool isFresh = false;   //是否生鲜条码
                    string freshItemNo = string.Empty;
                    decimal freshQty = 0;
                    decimal freshAmt = 0;
                    // An item_subno edit is turned into an item number: a duplicate sub-number is
                    // refused through FindSameItemSubNo, and the first item returned by
                    // GetItemNoByItemSubNo is used. An empty sub-number falls through to the
                    // row-clearing branch below.
                    if (col.Name == "item_subno")
                    {
                        string itemSubNo = SIString.TryStr(curRow[col.Name]);
                        if (string.IsNullOrEmpty(itemSubNo))
                        {
                            inputNo = string.Empty;
                        }
                        else
                        {
                            if (!FindSameItemSubNo(itemSubNo, e.RowIndex, ref _Msg))
                            {
                                curRow[col.Name] = _backUpData.ToString();
                                if (!string.IsNullOrEmpty(_Msg))
                                {
                                    MsgBox.Show(_Msg);
                                }
                                return;
                            }
                            DataTable dtSubNo = _itemInfoBll.GetItemNoByItemSubNo(itemSubNo);
                            if (dtSubNo == null || dtSubNo.Rows.Count == 0)
                            {
                                MessageBox.Show(string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", itemSubNo));
                                return;
                            }
                            inputNo = SIString.TryStr(dtSubNo.Rows[0]["item_no"]);
                        }
                    }
                    else
                    {
                        // Each typed item code is first tried as a fresh-goods barcode, using the
                        // GParam prefix, check-digit, weight-length and amount settings. On
                        // success, freshItemNo, freshQty and freshAmt are filled through the ref
                        // parameters.
                        inputNo = SIString.TryStr(curRow[col.Name]);
                        t_rm_saleflow saleFlow = null;
                        //生鲜条码解析
                        try
                        {
                            isFresh = _barcodeBll.ParseBarcode(inputNo, GParam.PluFreshNo, GParam.PluFreshEan13Chk, GParam.IsPluBarWght, GParam.WeightLen, GParam.PluFreshAmt, ref freshItemNo, ref freshQty, ref freshAmt);
                        }
                        catch (Exception ex)
                        {
                            // If parsing throws, the user sees the parser's message and the row is
                            // left unchanged.
                            MsgBox.Show("生鲜条码异常，详细信息：\r\n" + ex.Message);
                            return;
                        }
                        if (isFresh)
                        {
                            saleFlow = new ItemBll().GetItemInfo(GSale.StoreNo, freshItemNo, freshQty, GParam.IsShowItemFullName, GParam.ItemDisplayUnit);
                            // If the parsed item code does not exist, the input is treated as an
                            // ordinary item code.
                            if (saleFlow == null)
                            {
                                isFresh = false;
                            }
                            else
                            {
                                // Only weight barcodes are accepted. When the barcode carries an
                                // amount instead (IsPluBarWght false), the cell is restored and
                                // the entry is refused.
                                if (!GParam.IsPluBarWght)
                                {
                                    MsgBox.Show("暂不支持金额码解码！");
                                    curRow[col.Name] = _backUpData.ToString();
                                    return;
                                }
                                // The raw barcode quantity is scaled by the item's measure type:
                                // WeightDec for weighed items (doubled when IsQtyMultiply is set),
                                // NumberDec for counted ones. For example, a parsed 1250 with a
                                // WeightDec of 0.001 becomes 1.25, or 2.5 when doubled.
                                if (saleFlow.measure_flag == 1)
                                {
                                    freshQty *= GParam.WeightDec;
                                    if (GParam.IsQtyMultiply)
                                    {
                                        freshQty *= 2;
                                    }
                                }
                                else if (saleFlow.measure_flag == 2)
                                {
                                    freshQty *= GParam.NumberDec;
                                }
                                // From here on, the barcode is replaced by the item code it
                                // contains.
                                inputNo = freshItemNo;
                            }
                        }
                    }
                    if (_backUpData == null)
                    {
                        _backUpData = string.Empty;
                    }
                    // Re-entering the same code changes nothing. A fresh barcode always goes on,
                    // because it carries a new quantity.
                    if (inputNo.Trim() == _backUpData.ToString().Trim() && !isFresh)
                    {
                        return;
                    }
                    // Clearing the code resets the whole row to blanks and zeros. unit_spec is set
                    // to 1 and num1 to 1, so later divisions and discount ratios stay defined.
                    if (inputNo == string.Empty)
                    {
                        curRow["item_no"] = string.Empty;
                        curRow["item_subno"] = string.Empty;
                        curRow["item_name"] = string.Empty;
                        curRow["item_size"] = string.Empty;
                        curRow["unit_no"] = string.Empty;
                        curRow["unit_no2"] = string.Empty;
                        curRow["unit_spec"] = 1m;
                        curRow["tax"] = 0m;
                        curRow["sup_name"] = string.Empty;
                        curRow["sale_price"] = 0m;
                        curRow["orgi_price"] = 0m;
                        curRow["valid_price"] = 0m;
                        curRow["cost_price"] = 0m;
                        curRow["real_qty"] = 0m;
                        curRow["large_qty"] = 0m;
                        curRow["send_qty"] = 0m;
                        curRow["sub_amt"] = 0m;
                        curRow["num1"] = 1m;
                        curRow["memo"] = string.Empty;
                        curRow["item_stock"] = "0";
                        curRow["large_price"] = 0m;
                        curRow["item_unitcode"] = string.Empty;
                        curRow.EndEdit();
                        return;
                    }
                    // Only typed item codes go through CheckInput, which may swap inputNo for a
                    // normalised code through its out parameter. If it rejects the input, the code
                    // cell is cleared.
                    if (col.Name == "item_no" && !GPubClass.CheckInput(inputNo.Trim(), _transNo.ToString(), out inputNo))
                    {
                        curRow["item_no"] = string.Empty;
                        return;
                    }
                    // The lookup includes the customer code, so the price returned is the one for
                    // that customer.
                    DataTable dtItem = _itemInfoBll.GetSingleInfoByWsm(GVar.BranchNo, ucunSupcut.Value, inputNo, GPubClass.GetItemWhereModel());
                    if (dtItem.Rows.Count <= 0)
                    {
                        dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                        MsgBox.Show("没有找到相应的商品[" + inputNo + "]或商品为混售商品!");
                        return;
                    }
                    DataRow itemRow = dtItem.Rows[0];
                    // Any sale_flag other than "0" blocks manual entry. NewImportS3 rejects only
                    // "2".
                    if (SIString.TryStr(itemRow["sale_flag"]) != "0")
                    {
                        dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                        dgvDetail.CurrentCell = dgvDetail[e.ColumnIndex, e.RowIndex];
                        MsgBox.Show("商品[" + inputNo + "]为淘汰或停售商品,不允许销售!");
                        return;
                    }
                    // The row is filled only when InputSameItem returns true. Otherwise the cell
                    // is restored and any message it set in _Msg is shown.
                    if (InputSameItem(itemRow["item_no"].ToString().Trim(), e.RowIndex, ref _Msg))
                    {
                        curRow["item_no"] = itemRow["item_no"];
                        curRow["item_subno"] = itemRow["item_subno"];
                        curRow["item_name"] = itemRow["item_name"];
                        curRow["item_size"] = itemRow["item_size"];
                        curRow["unit_no"] = itemRow["unit_no"];
                        curRow["unit_no2"] = itemRow["unit_no2"];
                        curRow["unit_spec"] = itemRow["unit_spec"];
                        curRow["tax"] = itemRow["sale_tax"];
                        curRow["sup_name"] = itemRow["sup_name"];
                        curRow["main_supcust"] = itemRow["main_supcust"];
                        curRow["purchase_spec"] = itemRow["purchase_spec"];
                        curRow["sale_price"] = SIString.TryDec(itemRow["sale_price"], 0);
                        // Original and current price both start at the item's valid_price, so num1
                        // starts at 1.
                        curRow["orgi_price"] = SIString.TryDec(itemRow["valid_price"], 0);
                        curRow["valid_price"] = SIString.TryDec(itemRow["valid_price"], 0);
                        curRow["cost_price"] = SIString.TryDec(itemRow["cost_price"]);
                        curRow["large_qty"] = 0.0;
                        curRow["send_qty"] = 0.0;
                        curRow["sub_amt"] = 0.0;
                        // freshQty is still 0 for an ordinary code, so only a weighed barcode
                        // fills the quantity here.
                        curRow["real_qty"] = freshQty;
                        curRow["num1"] = 1.0;
                        curRow["item_unitcode"] = itemRow["item_unitcode"];
                        curRow["item_stock"] = SIString.TryDec(itemRow["item_stock"]);
                        // The unit price is the base price times the pack size: 2.50 × 12 = 30.00.
                        curRow["large_price"] = SIString.TryDec(curRow["valid_price"]) * SIString.TryDec(itemRow["unit_spec"]);//数量*有效价格
                        // With a balance configured, a weighed item (measure value "1") with no
                        // quantity yet opens weighing. Without a balance, the method calls itself
                        // as a real_qty edit to fill large_qty and sub_amt. When a balance is
                        // configured but weighing is not needed, that call does not happen.
                        if (BalanceFatory.Balance != BalanceType.NoBalance)
                        {
                            if (SIString.TryDec(curRow["real_qty"]) == 0 && _itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo, curRow["item_no"].ToString().Trim()) == "1")
                            {
                                btnWeight_Click(null, null);
                            }
                        }
                        else
                        {
                            dgvDetail_CellEndEdit(sender, new DataGridViewCellEventArgs(dgvDetail.Columns.IndexOf(dgvDetail.Columns["real_qty"]), e.RowIndex));
                        }
                        curRow.EndEdit();
                        // Editing the last row appends a blank row, so typing can go on down the
                        // grid.
                        if (e.RowIndex == dgvDetail.RowCount - 1)
                        {
                            tlDetailList_AddNewRow(sender, null);
                        }
                    }
                    else
                    {
                        curRow[col.Name] = _backUpData.ToString();
                        if (!string.IsNullOrEmpty(_Msg))
                        {
                            MsgBox.Show(_Msg);
                        }
                    }
                    break;
                // When stock_sale_min_price is "1", a price below the item's minimum sale price
                // stops with a message before the recalculation and total refresh below. The
                // entered value is still in the cell.
                case "valid_price":
                    decimal dValidPrice = SIString.TryDec(curRow[col.Name]);
                    if (SIString.TryStr(_htSysVar["stock_sale_min_price"]) == "1")  //批发销售单价不可低于零售最低价
                    {
                        string itemNo = curRow["item_no"].ToString().Trim();
                        if (!string.IsNullOrEmpty(itemNo) && dValidPrice < _itemInfoBll.GetItemISaleMinPrice(itemNo))
                        {
                            MsgBox.Show("注意，本次输入的有效批发单价低于最低售价,不允许出库！\r\n本提示可在[采购设置]中关闭！");
                            return;
                        }
                    }
                    // The discount ratio follows the new price: 9 against an original 10 gives
                    // num1 0.9. With no original price, the ratio is set to 1.
                    if (curRow["orgi_price"] != null && SIString.TryDec(curRow["orgi_price"]) != 0)
                    {
                        curRow["num1"] = SIString.TryDec(curRow["valid_price"]) / SIString.TryDec(curRow["orgi_price"]);
                    }
                    else
                    {
                        curRow["num1"] = 1;
                    }
                    curRow["sub_amt"] = SIString.TryDec(curRow["real_qty"]) * SIString.TryDec(curRow["valid_price"]);
                    // large_price is kept in step with the base price and pack size, as in the
                    // item branch.
                    curRow["large_price"] = SIString.TryDec(curRow["valid_price"]) * SIString.TryDec(curRow["unit_spec"]);//数量*有效价格

                    break;
                case "real_qty":
                    // When order-only selling and the order quantity limit are both on, the line
                    // is capped at the order line's real_qty minus its order_qty. For example, 100
                    // and 60 allow 40, so entering 50 shows the message and sets 40.
                    if (_htSysVar["must_so_order"].Equals("1") && _htSysVar["so_qtylimit_byorder"].Equals("1"))
                    {
                        string itemNo2 = curRow["item_no"].ToString().Trim();
                        WMSheetDetailBll wsd = new WMSheetDetailBll();
                        ListParams listParams = new ListParams();
                        listParams.Add("sheet_no", ComparOperators.Equal, ParamDataType.String, ucOrder.Value);
                        listParams.Add("item_no", ComparOperators.Equal, ParamDataType.String, itemNo2);
                        DataTable orderDetail = wsd.Select(listParams);
                        if (orderDetail.Rows.Count > 0)
                        {
                            decimal unshippedQty = SIString.TryDec(orderDetail.Rows[0]["real_qty"].ToString()) - SIString.TryDec(orderDetail.Rows[0]["order_qty"].ToString());
                            if (SIString.TryDec(curRow["real_qty"]) > unshippedQty)
                            {
                                MsgBox.Show(string.Format("本单销售数量大于订单未发货数量，实际未发货数量为 {0}", unshippedQty.ToString(GVar.NumberFormat)));
                                curRow["real_qty"] = unshippedQty;
                            }
                        }
                    }
                    // The unit quantity is derived from the base quantity: 72 with a unit_spec of
                    // 24 gives 3.
                    curRow["large_qty"] = SIString.TryDec(curRow["real_qty"]) / SIString.TryDec(curRow["unit_spec"]);
                    curRow["sub_amt"] = SIString.TryDec(curRow["real_qty"]) * SIString.TryDec(curRow["valid_price"]);
                    break;
                case "large_qty":
                    // Here the unit quantity is the input: 3 units of 24 become 72 before the
                    // order cap is checked. A capped value is written back to both quantities.
                    curRow["real_qty"] = SIString.TryDec(curRow["large_qty"]) * SIString.TryDec(curRow["unit_spec"]);
                    if (_htSysVar["must_so_order"].Equals("1") && _htSysVar["so_qtylimit_byorder"].Equals("1"))
                    {
                        string itemNo1 = curRow["item_no"].ToString().Trim();
                        WMSheetDetailBll wsd1 = new WMSheetDetailBll();
                        ListParams listParams1 = new ListParams();
                        listParams1.Add("sheet_no", ComparOperators.Equal, ParamDataType.String, ucOrder.Value);
                        listParams1.Add("item_no", ComparOperators.Equal, ParamDataType.String, itemNo1);
                        DataTable orderDetail = wsd1.Select(listParams1);
                        if (orderDetail.Rows.Count > 0)
                        {
                            decimal unshippedQty = SIString.TryDec(orderDetail.Rows[0]["real_qty"].ToString()) - SIString.TryDec(orderDetail.Rows[0]["order_qty"].ToString());
                            if (SIString.TryDec(curRow["real_qty"]) > unshippedQty)
                            {
                                MsgBox.Show(string.Format("本单销售数量大于订单未发货数量，实际未发货数量为 {0}", unshippedQty.ToString(GVar.NumberFormat)));
                                curRow["real_qty"] = unshippedQty;
                                curRow["large_qty"] = unshippedQty / SIString.TryDec(curRow["unit_spec"]);
                            }
                        }
                    }
                    curRow["sub_amt"] = SIString.TryDec(curRow["real_qty"]) * SIString.TryDec(curRow["valid_price"]);
                    break;

                case "num1":
                    // With an original price, the new price is original times the ratio, so
                    // repeated edits do not compound: 10 × 0.85 = 8.50. Without one, the current
                    // price is multiplied by the ratio, so entering 0.9 twice leaves 0.81 of the
                    // starting price.
                    if (SIString.TryDec(curRow["orgi_price"]) == 0)
                    {
                        MsgBox.Show("商品原价为0\r\n 商品单价= 单价 * 折扣");
                        curRow["valid_price"] = SIString.TryDec(curRow["valid_price"]) * SIString.TryDec(curRow["num1"]);
                        curRow["large_price"] = SIString.TryDec(curRow["valid_price"]) * SIString.TryDec(curRow["unit_spec"]);//数量*有效价格
                    }
                    else
                    {
                        curRow["valid_price"] = SIString.TryDec(curRow["orgi_price"]) * SIString.TryDec(curRow["num1"]);
                        curRow["large_price"] = SIString.TryDec(curRow["valid_price"]) * SIString.TryDec(curRow["unit_spec"]);//数量*有效价格
                    }
                    curRow["sub_amt"] = SIString.TryDec(curRow["real_qty"]) * SIString.TryDec(curRow["valid_price"]);
                    break;


                default:
                    break;
            }

            // Every branch that reaches this point marks the sheet changed and refreshes the
            // combo, the footer and the sheet total, including columns handled only by the default
            // branch.
            BindUnitNo2Combox();

            _isChange = true;
            dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            dgvDetail.Refresh();
            txtSheetAmt.Text = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00");
            curRow.EndEdit();
        }


        /// <summary>
        /// Checks the header before any line edit and before saving. Order-only mode requires an
        /// order. A customer is required, and a frozen customer is refused and cleared. A branch is
        /// required. The pay date may be today but not earlier, since only the date parts are
        /// compared.
        /// </summary>
        protected override bool MasterDataValiad()
        {
            // CheckData on the salesman lookup runs first, but its result does not decide this
            // method's return value.
            ucOpertor.CheckData();
            if (_htSysVar["must_so_order"].Equals("1") && (string.IsNullOrEmpty(ucOrder.Value.Trim())))
            {
                MsgBox.Show("不允许无订单销售，请首先选择订单号！");
                return false;
            }
            if (string.IsNullOrEmpty(ucunSupcut.Value))
            {
                MsgBox.Show("请选择客户！");
                return false;
            }
            //根据客户编码来判断是否被冻结业务
            if (!string.IsNullOrEmpty(ucunSupcut.Value) && _supcustInfoBll.IsOrderFlag(ucunSupcut.Value))
            {
                MsgBox.Show("客户[" + ucunSupcut.ObjName.Trim() + "]已被冻结业务，可到[客户]中解除冻结！");
                // Clearing the customer makes the next validation stop at the missing-customer
                // check until another customer is chosen.
                ucunSupcut.Value = string.Empty;
                ucunSupcut.ObjName = string.Empty;
                return false;
            }
            if (string.IsNullOrEmpty(ucBranchNO.Value))
            {
                MsgBox.Show("请选择仓库！");
                return false;
            }
            //收款日期验证
            DateTime dtValiaddate = ucdtValidDate.DateValue;
            if (DateTime.Compare(dtValiaddate.Date, DateTime.Now.Date) < 0)
            {
                MsgBox.Show("付款日期不能小于当前日期！");
                return false;
            }

            return true;
        }
        /// <summary>
        /// Runs the line checks before saving, in three stages. First, rows with bad or zero
        /// quantities are removed after confirmation. Then, after MergeAllRows, order limits,
        /// minimum price and stock are checked. Finally, bundle items are replaced by their
        /// components. Returning false leaves any rows removed so far deleted.
        /// </summary>
        protected override bool DetailDataValiad()
        {

            string _itemNo;
            decimal valid_price;
            decimal real_qty;
            decimal send_qty;
            bool deleteZeroQty = false;//是否已询问过，要删除数量异常或为零的商品
            bool noLimit = false;
            if (_htSysVar["must_so_order"].Equals("1") && (string.IsNullOrEmpty(ucOrder.Value.Trim())))
            {
                MsgBox.Show("不允许无订单销售，请首先选择订单号！");
                return false;
            }
            // This call is used here only to count rows with an item code. As a side effect, it
            // also recomputes sheet_amt on _domainModel.
            if (GetDetailEntityData(_domainModel).Count <= 0)
            {
                MsgBox.Show("没有明细数据，不能保存");
                return false;
            }

            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                valid_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"]);
                real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"]);
                send_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["send_qty"]);
                _itemNo = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                if (!string.IsNullOrEmpty(_itemNo))
                {
                    // A line is bad when either quantity is negative or the two together are not
                    // positive: real 0 and free 0 fails, real 0 and free 2 passes.
                    if (real_qty < 0 || send_qty < 0 || (send_qty + real_qty) <= 0)//如果数量异常或为零
                    {
                        // The user is asked once. After a Yes, later bad rows are removed without
                        // asking, and a No puts the cursor on that row's quantity and cancels the
                        // save.
                        if (!deleteZeroQty)
                        {
                            if (MsgBox.ShowYesNo(string.Format(" 当前单据存在数量异常或为零的商品[如：{0}]，" +
                                    "\r\n 是否继续该操作? \r\n\r\n 选择<是>--将删除数量异常或为零的商品；\r\n"+ 
                                    " 选择<否>--返回该操作！", _itemNo)) == DialogResult.No)
                            {
                                dgvDetail.CurrentCell = dgvDetail["real_qty", i];
                                return false;
                            }
                            else
                            {
                                deleteZeroQty = true;
                            }
                        }
                        if (i < dgvDetail.DtSource.Rows.Count)
                        {
                            // AcceptChanges follows each removal, and i is stepped back, so the
                            // row that moves into slot i is still checked.
                            dgvDetail.DtSource.Rows.RemoveAt(i);
                            dgvDetail.DtSource.AcceptChanges();
                            i--;
                        }
                    }
                }
            }

            MergeAllRows();
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                valid_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"]);
                real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"]);
                send_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["send_qty"]);
                _itemNo = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                if (!string.IsNullOrEmpty(_itemNo))
                {
                    // Unlike the clamp applied during editing, this recheck refuses the save when
                    // a merged line exceeds the order line's open quantity.
                    if (_htSysVar["must_so_order"].Equals("1") && _htSysVar["so_qtylimit_byorder"].Equals("1"))
                    {
                        //按订单销售则数量不能超过订单未发货数量
                        WMSheetDetailBll wsd = new WMSheetDetailBll();
                        ListParams listParams = new ListParams();
                        listParams.Add("sheet_no", ComparOperators.Equal, ParamDataType.String, ucOrder.Value);
                        listParams.Add("item_no", ComparOperators.Equal, ParamDataType.String, _itemNo);
                        DataTable dt = wsd.Select(listParams);
                        if (dt.Rows.Count > 0)
                        {
                            decimal qty = SIString.TryDec(dt.Rows[0]["real_qty"].ToString()) - SIString.TryDec(dt.Rows[0]["order_qty"].ToString());
                            if (real_qty > qty)
                            {
                                MsgBox.Show(string.Format("本单货号【"+ _itemNo + "】销售数量大于订单未发货数量，实际未发货数量为 {0}", qty.ToString(GVar.NumberFormat)));
                                return false;
                            }
                        }

                    }
                    if (SIString.TryStr(_htSysVar["stock_sale_min_price"]) == "1" && !string.IsNullOrEmpty(_itemNo) && valid_price < _itemInfoBll.GetItemISaleMinPrice(_itemNo))
                    {
                        dgvDetail.CurrentCell = dgvDetail["valid_price", i];
                        MsgBox.Show("批发销售单价小于最低售价不允许库存出库！");
                        return false;
                    }
                    // The stock checks run when item_stock is not "1". Free quantity counts toward
                    // stock: 8 sold plus 2 free against 9 in stock is short.
                    if (SIString.TryStr(dgvDetail.DtSource.Rows[i]["item_stock"]) != "1")//不管理库存的
                    {//判断库存量是否为负
                        if (_stockCtrl)//库存不足不允许出库
                        {
                            if (real_qty + send_qty > _itemInfoBll.GetItemStock(GVar.BranchNo, _itemNo))
                            {
                                MsgBox.Show("商品[" + _itemNo + "]库存量不足，不允许出库!");
                                return false;
                            }
                        }
                        else if (_stockCheck && real_qty + send_qty > _itemInfoBll.GetItemStock(GVar.BranchNo, _itemNo) && !noLimit)//库存不足仅提示，询问是否继续
                        {
                            if (MsgBox.ShowYesNo("商品[" + _itemNo + "]库存量不足，是否继续出库?") == DialogResult.Yes)
                            {
                                noLimit = true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            #region -----捆绑商品处理-----
            // DtClone has the grid table's columns but no rows, and collects the component lines
            // built below.
            DataTable DtClone = dgvDetail.DtSource.Clone();

            bool itemIsCombine = false;//数据列是否有捆绑商品存在标记
            List<string> combList = new List<string>();
            foreach (DataRow row in dgvDetail.DtSource.Rows)
            {
                //是否捆绑标记
                string itemNo = SIString.TryStr(row["item_no"]).Trim();
                decimal unitValidPrice = SIString.TryDec(row["valid_price"]);
                decimal number = SIString.TryDec(row["real_qty"]);//单据中的商品数量
                decimal dNum = SIString.TryDec(row["num1"]);
                ListParams Params = new ListParams();
                Params.Add("item_no", ComparOperators.Equal, ParamDataType.String, itemNo);
                DataTable DT = _itemInfoBll.Select(Params);//查询商品信息
                if (DT != null && DT.Rows.Count > 0)
                {
                    DataRow curItemRow = DT.Rows[0];
                    string combineInfo = SIString.TryStr(curItemRow["combine_sta"]);//捆绑商品或成份商品标记
                    // combine_sta "1" marks a bundle. Its code is recorded in lower case, so the
                    // removal below matches regardless of letter case.
                    if (combineInfo == "1")
                    {
                        itemIsCombine = true;
                        combList.Add(itemNo.ToLower());//记录捆绑商品编号
                        //查询捆绑表信息
                        BDItemCombsplitBll _itemCombsplitBll = new BDItemCombsplitBll();
                        ListParams Params1 = new ListParams();
                        Params1.Add("comb_item_no", ComparOperators.Equal, ParamDataType.String, itemNo);
                        DataTable DT1 = _itemCombsplitBll.Select(Params1);
                        if (DT1 != null && DT1.Rows.Count > 0)
                        {
                            #region ---*****-----

                            #region ****计算数量倍数*****

                            // The bundle price is spread evenly over the total component count. A
                            // bundle at 30 made of 2 of A and 1 of B gives combQty 3 and a price
                            // of 10 per component unit. Selling 4 bundles yields 8 of A (80) and 4
                            // of B (40), so the total stays 120 = 4 × 30.
                            decimal combQty = 0;
                            foreach (DataRow curCombRow in DT1.Rows)
                            {
                                combQty += SIString.TryDec(curCombRow["item_qty"]);
                            }
                            decimal Price = unitValidPrice/combQty;
                            #endregion

                            foreach (DataRow curCombRow in DT1.Rows)
                            {
                                string compItemNo = SIString.TryStr(curCombRow["item_no"]);//成份商品编码
                                decimal subNumber = SIString.TryDec(curCombRow["item_qty"]);//需要增加的成份数量
                                // Component details are looked up with the customer's pricing.
                                // Only orgi_price, sale_price and cost_price come from that
                                // result; valid_price is the split bundle price.
                                DataTable ItemInfo = _itemInfoBll.GetSingleInfoByWsm(GVar.BranchNo, ucunSupcut.Value, compItemNo, GPubClass.GetItemWhereModel());//获取成份商品信息

                                if (ItemInfo != null && ItemInfo.Rows.Count > 0)
                                {
                                    DataRow itemInfoRow = ItemInfo.Rows[0];
                                    decimal qty = number * subNumber;
                                    //遍历当前销售单明细中的商品进行累加

                                    DataRow[] existCompRow = dgvDetail.DtSource.Select(string.Format("item_no='{0}'",
                                            compItemNo.Replace("'", "''")));
                                    // If the component is already on the sheet, its quantity is
                                    // added to the new line, and the existing line is queued for
                                    // removal, so the two merge into one line at the split price.
                                    // Only the first matching line is counted.
                                    if (existCompRow != null && existCompRow.Length > 0)
                                    {
                                        combList.Add(compItemNo.ToLower());//组件单销售单中的成份商品添加至已捆绑商品进行移除
                                        qty += SIString.TryDec(existCompRow[0]["real_qty"]);//对捆绑拆分表中的成份商品重新赋值，累加计算商品数量
                                    }
                                    //获取商单据表中商品信息，不存在则新增
                                    DataRow newRow = DtClone.NewRow();
                                    newRow["item_no"] = itemInfoRow["item_no"];
                                    newRow["item_subno"] = itemInfoRow["item_subno"];
                                    newRow["item_name"] = itemInfoRow["item_name"];
                                    newRow["unit_no"] = itemInfoRow["unit_no"];
                                    newRow["unit_no2"] = itemInfoRow["unit_no2"];
                                    newRow["unit_spec"] = itemInfoRow["unit_spec"];
                                    newRow["item_size"] = itemInfoRow["item_size"];
                                    newRow["real_qty"] = qty;
                                    newRow["large_qty"] = qty / SIString.TryDec(newRow["unit_spec"]);
                                    newRow["valid_price"] = Price;
                                    newRow["sub_amt"] = qty * Price;
                                    // The component lines take the bundle's discount ratio.
                                    newRow["num1"] = dNum;
                                    newRow["orgi_price"] = itemInfoRow["valid_price"];
                                    newRow["sale_price"] = itemInfoRow["sale_price"];
                                    newRow["cost_price"] = itemInfoRow["cost_price"];
                                    newRow["tax"] = itemInfoRow["sale_tax"];
                                    newRow["item_unitcode"] = itemInfoRow["item_unitcode"];
                                    DtClone.Rows.Add(newRow);
                               }
                            }

                            #endregion
                        }
                    }
                }
            }

            // When the sheet has a bundle, the user is told on every run of this check. Queued
            // lines are removed from the bottom up, so the remaining indexes stay valid, and then
            // the component lines are appended. Columns not copied, such as send_qty, memo and
            // item_stock, are left at the table's defaults on the new lines.
            if (itemIsCombine)
            {

                MsgBox.Show("捆绑商品将被转换成成份商品！");
                //1、将明细中已转化的捆绑商品移除
                if (dgvDetail.DtSource.Rows.Count > 0)
                {
                    for (int i = dgvDetail.DtSource.Rows.Count - 1; i >= 0; i--)
                    {
                        string currItemNo = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                        if (combList.Contains(currItemNo.ToLower()))
                        {
                            dgvDetail.DtSource.Rows.RemoveAt(i);
                        }
                    }
                    dgvDetail.DtSource.AcceptChanges();
                }
                //2、将新增的关系转换的成份添加到明细中
                foreach (DataRow rowz in DtClone.Rows)
                {
                    DataRow newRowz = dgvDetail.DtSource.NewRow();
                    newRowz["item_no"] = rowz["item_no"];
                    newRowz["item_subno"] = rowz["item_subno"];
                    newRowz["item_name"] = rowz["item_name"];
                    newRowz["unit_no"] = rowz["unit_no"];
                    newRowz["unit_no2"] = rowz["unit_no2"];
                    newRowz["unit_spec"] = rowz["unit_spec"];
                    newRowz["item_size"] = rowz["item_size"];
                    newRowz["real_qty"] = rowz["real_qty"];
                    newRowz["large_qty"] = rowz["large_qty"];
                    newRowz["valid_price"] = rowz["valid_price"];
                    newRowz["sub_amt"] = rowz["sub_amt"];
                    newRowz["num1"] = rowz["num1"];
                    newRowz["orgi_price"] = rowz["orgi_price"];
                    newRowz["sale_price"] = rowz["sale_price"];
                    newRowz["cost_price"] = rowz["cost_price"];
                    newRowz["tax"] = rowz["tax"];
                    newRowz["item_unitcode"] = rowz["item_unitcode"];
                    dgvDetail.DtSource.Rows.Add(newRowz);
                }
                dgvDetail.DtSource.AcceptChanges();
                BindUnitNo2Combox();
            }
            #endregion
            return true;
        }

        /// <summary>
        /// When wm_price_lbdctrl is "1", approval stops at the first line whose valid_price is
        /// below its price column. The message shows a 1-based line number.
        /// </summary>
        protected override bool LastCheckBeforeApprove()
        {
            //小于档案进价不允许审核
            if (_priceCheck)
            {
                for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
                {
                    decimal validPrice = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"]);
                    decimal price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["price"]);
                    if (validPrice < price)
                    {
                        dgvDetail.CurrentCell = dgvDetail["valid_price", i];
                        MsgBox.Show(string.Format("第{0}行商品单价低于档案进价，审核失败！", i + 1));
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the master entity for saving. A new sheet gets a fresh entity. Otherwise the
        /// loaded _domainModel is updated in place, so fields not set here keep their loaded
        /// values. oper_id and oper_date are overwritten with the current operator and time on
        /// every save, including edits of existing sheets.
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            // AcceptChanges runs first, so pending grid edits are committed before the controls
            // and rows are read.
            AcceptChanges();
            t_wm_sheet_master _mstEntity;
            if (_sheetState == SheetState.New)
            {
                _mstEntity = new t_wm_sheet_master();
            }
            else // 编辑和复制都使用模版的单号来新增
            {
                _mstEntity = (t_wm_sheet_master)_domainModel;
            }
            _mstEntity.trans_no = _transNo.ToString();
            _mstEntity.db_no = "+";
            _mstEntity.branch_no = ucBranchNO.Value;
            _mstEntity.voucher_no = ucOrder.Value.Trim();
            _mstEntity.supcust_no = ucunSupcut.Value;
            _mstEntity.pay_way = ucPayway.Value;
            _mstEntity.sale_way = ucSaleWay.Value;
            // An existing approve_flag is kept. Only an empty one becomes "0".
            if (string.IsNullOrEmpty(_mstEntity.approve_flag))
            {
                _mstEntity.approve_flag = "0";
            }
            _mstEntity.oper_id = GOper.OperId;
            _mstEntity.oper_date = DateTime.Now;
            _mstEntity.modified_id = GOper.OperId;
            _mstEntity.modified_date = DateTime.Now;
            _mstEntity.pay_date = ucdtValidDate.DateValue;
            _mstEntity.order_status = "0";
            _mstEntity.order_man = ucOpertor.Value;
            _mstEntity.memo = txtMemo.Text.Trim();
            _mstEntity.sheet_dct = ucRate.Value.Trim();

            return _mstEntity;
        }

        /// <summary>
        /// Turns every row with an item code into a detail entity and totals them into the master's
        /// sheet_amt. sub_amt is recalculated as real_qty times valid_price instead of being read
        /// from the grid, so free quantity adds nothing: 10 × 2.50 plus 4 × 3.00 gives a sheet_amt
        /// of 37.00.
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_wm_sheet_master _mstEntity = (t_wm_sheet_master)masterEntity;

            List<IEntity> entityArray = new List<IEntity>();

            // The total is reset before summing, so calling this more than once, as
            // DetailDataValiad does, does not add the amounts twice.
            _mstEntity.sheet_amt = 0;
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {

                    t_wm_sheet_detail _detailEntity = new t_wm_sheet_detail()
                    {
                        sheet_no = _mstEntity.sheet_no,
                        flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                        item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"].ToString()),
                        large_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["large_qty"].ToString()),
                        send_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["send_qty"].ToString()),
                        sale_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sale_price"].ToString()),
                        orgi_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["orgi_price"].ToString()),
                        valid_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"].ToString()),
                        num1 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["num1"].ToString()),
                        cost_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["cost_price"].ToString()),
                        memo = dgvDetail.DtSource.Rows[i]["memo"].ToString().Trim(),
                        tax = SIString.TryDec(dgvDetail.DtSource.Rows[i]["tax"].ToString().Trim()),
                        product_date = SIString.TryDateTime(dgvDetail.DtSource.Rows[i]["product_date"].ToString().Trim()),
                        item_unitcode = SIString.TryStr(dgvDetail.DtSource.Rows[i]["item_unitcode"]),
                        unit_no2 = SIString.TryStr(dgvDetail.DtSource.Rows[i]["unit_no2"]),
                    };
                    _detailEntity.sub_amt = _detailEntity.real_qty * _detailEntity.valid_price;
                    _mstEntity.sheet_amt += _detailEntity.sub_amt;
                    entityArray.Add(_detailEntity);
                }
            }
            return entityArray;
        }

        /// <summary>
        /// Adds the rows chosen in the item picker. A trailing blank line is dropped first. Items
        /// already on the sheet need a Yes to be repeated, and discontinued items are skipped. Each
        /// new line starts with zero quantity and num1 1. When exactly one item was picked, the
        /// cursor moves to the last row, and weighing opens for measured items when a balance
        /// exists.
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            if (e.DataGridViewRows.Count <= 0) return;
            // Uses the grid row count to index the table, which assumes the grid rows and table
            // rows line up one to one.
            if (dgvDetail.Rows.Count > 0 && dgvDetail.DtSource.Rows[dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
            {
                dgvDetail.DtSource.Rows.RemoveAt(dgvDetail.Rows.Count - 1);
            }
            AcceptChanges();
            String itemNo = string.Empty;

            // Selected rows are read from the last to the first.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                itemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);

                //查询是否存在相同的商品
                if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", itemNo.Replace("'", "''"))).Length > 0
                    && MsgBox.ShowYesNo(string.Format("编码为{0}的商品已存在第[{1}]行，是否允许重复输入？", itemNo, FindSameItem(itemNo, -1))) == DialogResult.No)
                {
                    continue;
                }
                if (SIString.TryStr(e.DataGridViewRows[i].Cells["sale_flag"].Value) != "0")
                {
                    //停售不能销售
                    MsgBox.Show("商品[" + itemNo + "]为淘汰或停售商品,不允许销售!");
                    continue;
                }
                DataRow newRow = dgvDetail.DtSource.NewRow();
                newRow["item_no"] = e.DataGridViewRows[i].Cells["item_no"].Value.ToString();
                newRow["item_name"] = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                newRow["item_rem"] = e.DataGridViewRows[i].Cells["item_rem"].Value.ToString();
                newRow["unit_no"] = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                newRow["unit_no2"] = e.DataGridViewRows[i].Cells["unit_no2"].Value.ToString();
                newRow["unit_spec"] = e.DataGridViewRows[i].Cells["unit_spec"].Value.ToString();
                newRow["tax"] = e.DataGridViewRows[i].Cells["sale_tax"].Value.ToString();
                newRow["item_subno"] = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                newRow["item_clsname"] = e.DataGridViewRows[i].Cells["item_clsname"].Value.ToString();
                newRow["sale_price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["sale_price"].Value, 0);
                newRow["orgi_price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["valid_price"].Value, 0);
                newRow["valid_price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["valid_price"].Value, 0);
                newRow["cost_price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["cost_price"].Value, 0);
                newRow["main_supcust"] = e.DataGridViewRows[i].Cells["main_supcust"].Value.ToString();
                newRow["sup_name"] = e.DataGridViewRows[i].Cells["sup_name"].Value.ToString();
                newRow["item_size"] = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                newRow["purchase_spec"] = e.DataGridViewRows[i].Cells["purchase_spec"].Value.ToString();
                newRow["real_qty"] = 0.0;
                newRow["send_qty"] = 0.0;
                newRow["sub_amt"] = 0.0;
                newRow["num1"] = 1.0;
                newRow["num1_amt"] = 0.0;
                newRow["large_qty"] = 0;
                // large_price is base price times pack size, as in the manual-entry branch.
                newRow["large_price"] = SIString.TryDec(newRow["valid_price"]) * SIString.TryDec(newRow["unit_spec"]);//数量*有效价格
                newRow["item_stock"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_stock"].Value);
                newRow["item_unitcode"] = e.DataGridViewRows[i].Cells["item_unitcode"].Value.ToString();
                _isChange = true;
                dgvDetail.DtSource.Rows.Add(newRow);
            }
            dgvDetail.DtSource.AcceptChanges();
            dgvDetail.DataBind();
            BindUnitNo2Combox();
            if (e.DataGridViewRows.Count == 1 && dgvDetail.Rows.Count > 0)
            {
                dgvDetail.CurrentCell = dgvDetail["item_no", dgvDetail.Rows.Count - 1];
                if (BalanceFatory.Balance != BalanceType.NoBalance)
                    if (_itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo, dgvDetail.CurrentRow.Cells["item_no"].Value.ToString()) == "1")
                        btnWeight_Click(null, null);
            }
        }

        /// <summary>
        /// Adds payment steps after the base approval. If _isApproveAftSave is set, it returns
        /// right away. When the sheet is now reviewed, came from an order and carries a deposit,
        /// the deposit is booked as a receipt against the order. With pay_atonce on, the user may
        /// then collect the rest: a sheet of 1200 with a 200 deposit offers 1000. Every later path
        /// reloads the sheet through InitSheetMaster.
        /// </summary>
        protected override void tlMain_Approve(object sender, EventArgs e)
        {
            // 对父类的基础审核方法加以扩充
            base.tlMain_Approve(sender, e);

            if (this._isApproveAftSave)
            {
                return;
            }

            //审核时，如果是按订单审核，则删除订金，并新增收款单
            if (_sheetState == SheetState.Review && ucOrder.Value != string.Empty && _paid_amt > 0)
            {
                // A failed deposit booking only shows a message. The payment prompt below still
                // runs.
                if (!SavePayRecord(_sheetNo, ucOrder.Value.Trim(), ucunSupcut.Value, _paid_amt))
                {
                    MsgBox.Show("更新订金金额失败，请重试！");
                }
            }

            //审核完成后提示收款
            if (_sheetState == SheetState.Review && _payAtonce && SIString.TryDec(txtSheetAmt.Text) - _paid_amt > 0)
            {
                if (MsgBox.ShowYesNo(" 您是否现在对当前销售单进行收款处理？ \r\n"
                    + " 单据号： [" + _sheetNo + "] 客户编码： [" + ucunSupcut.Value + "] \r\n"
                    + " 收款金额：" + SIString.TryStr(SIString.TryDec(txtSheetAmt.Text) - _paid_amt)
                    + "元(单据金额[" + txtSheetAmt.Text + "]-订金金额[" + SIString.TryStr(_paid_amt) + "])。\r\n"
                    + " \r\n"
                    + " 选择<是>--执行审核收款动作; \r\n"
                    + " 选择<否>--取消收款动作。\r\n"
                    + " \r\n"
                    + " 您也可以在[结算单]中处理该销售单的收款业务！") == DialogResult.No)
                {
                    InitSheetMaster();
                    return;
                }

                // The payment dialog starts with the outstanding amount. Its RetAmt is what the
                // user confirmed, and 0 means no collection.
                FrmAtoncePay atoncePay = new FrmAtoncePay(SIString.TryDec(txtSheetAmt.Text) - _paid_amt);
                atoncePay.ShowDialog();
                decimal retAmt = atoncePay.RetAmt;
                atoncePay.Dispose();
                if (retAmt == 0)//金额为0
                {
                    InitSheetMaster();
                    return;
                }

                // The immediate payment is booked with no order number. If booking fails, the form
                // reloads without showing the success message.
                if (!SavePayRecord(_sheetNo, null, ucunSupcut.Value, retAmt))
                {
                    InitSheetMaster();
                    return;
                }
                MsgBox.Show("该笔销售单[" + _sheetNo + "]收款审核成功！");
            }

            InitSheetMaster();
        }

        /// <summary>
        /// Creates and approves a receipt sheet of type RP for payAmt against sheetNo. The order
        /// number VouCherNo goes into the detail memo. Any exception from numbering, insert or
        /// approval is caught and returned as false.
        /// </summary>
        private bool SavePayRecord(string sheetNo, string VouCherNo, string CustNo, decimal payAmt)
        {
            //新增收款单
            try
            {
                // The new receipt number is requested before the argument check below, so a number
                // is fetched even when the method then returns false.
                string paySheetNo = _baseSheetBll.GetSheetNo("RP", "t_fm_recpay_master", GVar.BranchNo);
                if (string.IsNullOrEmpty(sheetNo))
                {
                    return false;
                }

                t_fm_recpay_master entity = new t_fm_recpay_master();
                entity.sheet_no = paySheetNo;
                entity.trans_no = "RP";
                entity.ralvibex_type = "2";
                entity.supcust_no = CustNo;
                // The settle date is the sheet's pay date from the form, not today.
                entity.settle_date = ucdtValidDate.DateValue;
                if (!string.IsNullOrEmpty(ucPayway.Value))
                {
                    entity.pay_way = ucPayway.Value;
                }
                else
                {
                    // Without a payment way on the sheet, the receipt uses "RMB".
                    entity.pay_way = "RMB";
                }
                entity.sheet_amt = payAmt;
                entity.is_bysheet = "1";
                entity.approve_flag = "0";
                entity.flag_post = "0";
                entity.branch_no = GVar.BranchNo;
                entity.memo = string.Empty;
                entity.oper_id = GOper.OperId;
                entity.oper_date = DateTime.Now;
                entity.confirm_man = GOper.OperId;
                entity.work_date = DateTime.Now;
                List<IEntity> mdtArray = new List<IEntity>();
                // There is exactly one detail line, in currency "RMB" with discount 1, so the
                // native amount equals payAmt.
                mdtArray.Add(new t_fm_recpay_detail()
                {
                    sheet_no = paySheetNo,
                    voucher_no = sheetNo,
                    discount = 1,
                    coin_no = "RMB",
                    sheet_amt = payAmt,
                    sheet_amt_native = payAmt,
                    other_amt = 0,
                    memo = VouCherNo,
                });
                BaseSheetBll baseSheetBll = new FMRecpayMasterBll();
                //新增
                baseSheetBll.InsertSheet(entity, mdtArray);
                //审核
                GCommonBll.SetEntityFieldValue(entity, "sheet_no", paySheetNo);//主键
                GCommonBll.SetEntityFieldValue(entity, "confirm_man", GOper.OperId);
                baseSheetBll.Approve(entity);
                return true;

            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// Fills the print parameters from the form and prints. Any state other than Save,
        /// including a new sheet, prints the reviewed status text. Operator fields print as "id
        /// name" when the operator is found and fall back to the raw code when not.
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            _printInitData.PrintSheetType = Template.PrintSheetTypeEnum.FrmSheetSO;
            _printInitData.PrintReportName = "批发销售单";
            _printInitData.DgvCols = dgvDetail.ListColumn;
            _printInitData.ParamterValues = new Dictionary<string, object>();
            _printInitData.ParamterValues.Add("sheet_no", uctlSheetNo.Value);
            _printInitData.ParamterValues.Add("oper_date", uctvOperDate.Value);
            _printInitData.ParamterValues.Add("work_date", uctvWorkDate.Value);
            _printInitData.ParamterValues.Add("print_title", _printInitData.PrintReportName);
            _printInitData.ParamterValues.Add("memo", txtMemo.Text);
            _printInitData.ParamterValues.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");
            _printInitData.ParamterValues.Add("sup_name", ucunSupcut.ObjName);
            _printInitData.ParamterValues.Add("order_no", ucOrder.Value);
            _printInitData.ParamterValues.Add("pay_date", ucdtValidDate.DateValue.ToShortDateString());
            string payway = string.Empty;
            //付款方式打印 
            ListParams para = new ListParams();
            // The LIKE pattern "%%%" matches every payment way. The chosen code is then looked up
            // in memory to print its name, and an unknown code prints as empty.
            para.Add("pay_way", ComparOperators.Like, ParamDataType.String, "%%%");
            DataTable payWay = GCommonBll.GetPayWaySearchFormData(para);                         
            if (!string.IsNullOrEmpty(ucPayway.Value)&& payWay !=null &&payWay.Rows.Count>0)
                {
                    DataRow[] rows = payWay.Select(string.Format("pay_way='{0}'", ucPayway.Value));
                       if (rows.Length > 0)
                           payway= rows[0]["pay_name"].ToString();
                }
            
            _printInitData.ParamterValues.Add("pay_way", payway);
            _printInitData.ParamterValues.Add("oper_id", string.Format("{0} {1}", GOper.OperId, GOper.OperName));
            _printInitData.ParamterValues.Add("branch_name", string.Format("{0} {1}", ucBranchNO.Value, ucBranchNO.ObjName));
            OperatorBll operBll = new OperatorBll();
            t_sys_operator oper = new t_sys_operator();
            oper = operBll.GetOperatorInfo(uctvOperId.Value);
            _printInitData.ParamterValues.Add("operatorName", oper == null ? uctvOperId.Value : string.Format("{0} {1}", oper.oper_id, oper.oper_name));
            oper = operBll.GetOperatorInfo(uctvConfirmMan.Value);
            _printInitData.ParamterValues.Add("confirm_man", oper == null ? uctvConfirmMan.Value : string.Format("{0} {1}", oper.oper_id, oper.oper_name));
            oper = operBll.GetOperatorInfo(ucOpertor.Value);
            _printInitData.ParamterValues.Add("order_man", oper == null ? ucOpertor.Value : string.Format("{0} {1}", oper.oper_id, oper.oper_name));
            PrintSheet2.PrintSheet(_printInitData);
        }
        #endregion

        #region 重写工具栏扫描按键事件
        /// <summary>
        /// Scanning adds lines, so it is blocked in order-only mode, as typing and blank-row adds
        /// are.
        /// </summary>
        protected override void tlDetailList_Scan(object sender, EventArgs e)
        {
            //当按订单销售时,不允许增加商品
            if (_htSysVar["must_so_order"].Equals("1"))
            {
                MsgBox.Show("按订单批发销售不允许添加商品！");
                return;
            }
            base.tlDetailList_Scan(sender, e);
        }
        #endregion

        #region POS打印
        /// <summary>
        /// 打印POS摘要单
        /// </summary>
        /// <returns></returns>
        protected override List<PrintString> GetPosPrintList()
        {
            // Builds the receipt-printer summary: a title, customer, branch and print time, one
            // fixed-width line per grid row, a total line, then payment way, salesman and a
            // signature line. Column widths come from PrintInfo.
            List<PrintString> printList = new List<PrintString>();
            printList.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            printList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));

            printList.Add(new PrintString("客户:" + ucunSupcut.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            printList.Add(new PrintString("分店:" + ucBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            printList.Add(new PrintString("时间:" + System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));

            GPrinter.GetDetailTitle(printList);
            //明细
            string tempStr = string.Empty;
            string subItemNo = "0";
            try
            {
                // A failed read of sheet_posprint is ignored, and the default "0" is kept.
                subItemNo = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception)
            {
            }
            string fieldName = string.Empty;
            // Every row in the table is printed, including a trailing row with no item code.
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                tempStr = string.Empty;
                fieldName = SIString.TryStr(dr["item_no"]) + "/" + SIString.TryStr(dr["item_name"]);
                // When sheet_posprint is "0", the line shows item_subno instead of item_no before
                // the name.
                if (subItemNo == "0")
                {
                    fieldName = SIString.TryStr(dr["item_subno"]) + "/" + SIString.TryStr(dr["item_name"]);
                }
                tempStr = PrintString.PrintStrAlignEx(fieldName, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                tempStr += PrintString.PrintStrAlignEx(SIString.TryDec(dr["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                tempStr += PrintString.PrintStrAlignEx(SIString.TryDec(dr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                tempStr += PrintString.PrintStrAlignEx(SIString.TryDec(dr["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                printList.Add(new PrintString(tempStr));
            }
            printList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));

            tempStr = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            tempStr += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // The totals are computed over the whole table: quantities exclude free goods, and
            // amounts are the summed sub_amt.
            tempStr += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00")
                , PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            tempStr += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"),
                PrintInfo.CntLen, ContentAlignment.MiddleRight);
            printList.Add(new PrintString(tempStr));

            //付款方式打印
            ListParams para = new ListParams();
            para.Add("pay_way", ComparOperators.Like, ParamDataType.String, "%%%");
            DataTable payWay = GCommonBll.GetPayWaySearchFormData(para);
            if (!string.IsNullOrEmpty(ucPayway.Value) && payWay != null && payWay.Rows.Count > 0)
            {
                DataRow[] rows = payWay.Select(string.Format("pay_way='{0}'", ucPayway.Value));
                if (rows.Length > 0)
                    printList.Add(new PrintString("付款方式:" + rows[0]["pay_name"]));
            }
            printList.Add(new PrintString(string.Empty));
            printList.Add(new PrintString("业 务 员:" + ucOpertor.ObjName));
            printList.Add(new PrintString(string.Empty));
            printList.Add(new PrintString("客户签名:"));
            printList.Add(new PrintString(string.Empty));
            return printList;
        }
        #endregion

        #region 整单折扣
        /// <summary>
        /// Applies a discount to the whole sheet. The base amount is the original-price total, or
        /// the current total when that is not positive. The dialog returns either a rate or a
        /// target amount, which is turned into a rate. Each coded line then gets price = original
        /// price × rate (or current price × rate when it has no original price), num1 = rate and
        /// sub_amt = price × real_qty. With a base of 1000 and a target of 900, the rate is 0.9, so
        /// a line at 10 × 5 becomes 9 × 5 = 45.
        /// </summary>
        private void btnRate_Click(object sender, EventArgs e)
        {
            if (dgvDetail.DtSource.Rows.Count <= 0)
            {
                MsgBox.Show("无有效数据");
                return;
            }
            //如果该单据已经审核则不允许进行折扣
            if (_sheetState == SheetState.Review)
            {
                MsgBox.Show("该单据已经审核，不允许进行折扣!");
                return;
            }
            decimal dAmt = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(orgi_money)", ""));
            if (dAmt <= 0)
            {
                dAmt = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", ""));
            }
            // With no positive base amount, nothing is changed and no dialog is shown.
            if (dAmt <= 0)
            {
                return;
            }
            FrmDctBySheet dctBySheet = new FrmDctBySheet(dAmt);
            dctBySheet.ShowDialog();
            if (dctBySheet.RetAmt == 0)
            {
                dctBySheet.Dispose();
                return;
            }
            decimal rate = dctBySheet.RetAmt;
            // DctTyep true means RetAmt is already a rate. Otherwise RetAmt is an amount, and the
            // rate becomes amount over base: 900 / 1000 = 0.9. The caption text saved as sheet_dct
            // records which kind was used.
            if (dctBySheet.DctTyep)
            {
                ucRate.Value = "折扣度:" + rate.ToString();
            }
            else
            {
                ucRate.Value = "折扣金额:" + rate.ToString();
                rate = rate / dAmt;
            }
            string _itemNo = string.Empty;
            decimal valid_price = 0;
            decimal orgi_price = 0;
            decimal real_qty = 0;
            decimal orgi_num1 = 0;
            int lastInedx = -1;
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                valid_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"]);
                orgi_num1 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["orgi_price"]);
                real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"]);

                _itemNo = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                if (!string.IsNullOrEmpty(_itemNo))
                {
                    // The last coded line with a non-zero quantity and price is remembered, to
                    // absorb any rounding remainder.
                    if (real_qty != 0 && valid_price != 0)
                    {
                        lastInedx = i;
                    }
                    orgi_price = orgi_num1 * rate;
                    if (orgi_price == 0)
                    {
                        orgi_price = valid_price * rate;
                    }
                    // Cells are written through the grid row with the same index as the table row,
                    // which assumes the two orders match.
                    this.dgvDetail.Rows[i].Cells["valid_price"].Value = orgi_price;
                    this.dgvDetail.Rows[i].Cells["num1"].Value = rate;
                    this.dgvDetail.Rows[i].Cells["sub_amt"].Value = orgi_price * real_qty;
                }
            }
            // Only in amount mode, when the lines add up to more than the target, the excess is
            // taken off the remembered line, and that line's price becomes its new amount divided
            // by its quantity. A total that falls short of the target is left as it is.
            if (!dctBySheet.DctTyep && lastInedx >= 0)
            {
                decimal diff = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")) - dctBySheet.RetAmt;
                if (diff > 0)
                {
                    this.dgvDetail.Rows[lastInedx].Cells["sub_amt"].Value = SIString.TryDec(dgvDetail.DtSource.Rows[lastInedx]["sub_amt"]) - diff;
                    this.dgvDetail.Rows[lastInedx].Cells["valid_price"].Value = SIString.TryDec(dgvDetail.DtSource.Rows[lastInedx]["sub_amt"]) / SIString.TryDec(dgvDetail.DtSource.Rows[lastInedx]["real_qty"]);
                }
            }
            dctBySheet.Dispose();
            this.dgvDetail.EndEdit();
            this.dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            this.dgvDetail.Refresh();
            txtSheetAmt.Text = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00");

        }
        #endregion
        /// <summary>
        /// Of these six columns, real_qty, large_qty, valid_price and num1 have their own branch in
        /// dgvDetail_CellEndEdit. send_qty and tax fall to its default branch, which only runs the
        /// common total refresh.
        /// </summary>
        protected override List<string> GetEditExprEditCol()
        {
            List<string> list = new List<string>();
            list.Add("real_qty");
            list.Add("large_qty");
            list.Add("valid_price");
            list.Add("num1");
            list.Add("send_qty");
            list.Add("tax");
            return list;
        }
        /// <summary>
        /// Adds sale_price, orgi_price and cost_price to the editable columns, making nine names in
        /// all.
        /// </summary>
        protected override List<string> GetEditExprCanUseCol()
        {
            List<string> list = new List<string>();
            list.Add("real_qty");
            list.Add("large_qty");
            list.Add("valid_price");
            list.Add("num1");
            list.Add("send_qty");
            list.Add("tax");
            list.Add("sale_price");
            list.Add("orgi_price");
            list.Add("cost_price");
            return list;
        }
        /// <summary>
        /// Replays the cell-edit handler for editColName on every grid row, so each row's derived
        /// values are recalculated. Each call also checks the header again, and when that fails,
        /// each call shows the message and writes _backUpData into that row's cell.
        /// </summary>
        protected override void frm_EditExprApplyBack(string editColName)
        {

            foreach (DataGridViewRow row in this.dgvDetail.Rows)
            {
                DataGridViewCellEventArgs newe = new DataGridViewCellEventArgs(dgvDetail.Columns[editColName].Index, row.Index);
                this.dgvDetail_CellEndEdit(this.dgvDetail, newe);
            }
        }

        #region 新建导入

        /// <summary>
        /// Turns an imported table of item_no, qty and price into lines in _DtImprot. One query
        /// fetches, with customer pricing, every item whose code or unit barcode is in the import.
        /// Repeated codes add to an existing line: 5 then 3 of one barcode give 8, or large_qty 2
        /// at a unit_spec of 4. Unknown codes and items with sale_flag "2" go to _DtNotImport with
        /// a reason.
        /// </summary>
        protected override void NewImportS3(DataTable dtIn)
        {
            if (dtIn == null || dtIn.Rows.Count == 0)
            {
                return;
            }
            string sqlWhere = GenWhereIn(dtIn);
            BDItemInfoBll ial = _itemInfoBll;
            t_bd_item_info_select listParams = GPubClass.GetItemWhereModel();
            // Both the item code and the unit barcode are compared with spaces trimmed, so either
            // kind of code in the import finds the item.
            listParams.LastWhereSql = string.Format(" AND (RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0})"
                + " OR RTRIM(LTRIM(t_bd_item_much_unit.item_unitcode)) in ({0}))"
            , sqlWhere);
            av = ial.GetItemInfoByWsm(GVar.BranchNo, ucunSupcut.Value, listParams);
            #region 

            List<string> notExsItems = new List<string>();
            string itemBarCode = string.Empty;
            decimal qty = 0;
            DataRow[] ImportRows;
            DataRow[] rows;
            string saleFlag = string.Empty;
            foreach (DataRow dr in dtIn.Rows)
            {
                itemBarCode = dr["item_no"].ToString().Trim();
                qty = SIString.TryDec(dr["qty"]);
                // Merging works only when _DtImprot already has a real_qty column. Otherwise every
                // input row goes through the lookup below, even when its code repeats.
                if (_DtImprot.Columns.Contains("real_qty"))
                {
                    ImportRows = _DtImprot.Select(
                        string.Format(" item_no='{0}' OR item_unitcode='{0}' "
                        , itemBarCode.Replace("'", "''")));
                    if (ImportRows != null && ImportRows.Length > 0)
                    {
                        ImportRows[0]["real_qty"] = SIString.TryDec(ImportRows[0]["real_qty"]) + qty;
                        ImportRows[0]["large_qty"] = SIString.TryDec(ImportRows[0]["real_qty"]) / SIString.TryDec(ImportRows[0]["unit_spec"]);
                        ImportRows[0]["sub_amt"] = SIString.TryDec(ImportRows[0]["real_qty"]) * SIString.TryDec(ImportRows[0]["valid_price"]);
                        continue;
                    }
                }
                // When a code matches several rows, the one with the lowest code_order is used.
                rows = av.Select(
                    string.Format(" item_no='{0}' OR item_unitcode='{0}' "
                    , itemBarCode.Replace("'", "''"))
                    , "code_order asc");
                if (rows != null && rows.Length > 0)
                {
                    saleFlag = rows[0]["sale_flag"].ToString().Trim();
                    // Only sale_flag "2" is refused here. Other non-zero flags, which manual entry
                    // rejects, are imported.
                    if (saleFlag == "2")
                    {
                        this._DtNotImport.Rows.Add(itemBarCode, "商品为淘汰商品!");
                        continue;
                    }
                    else
                    {
                        DataRow row = _DtImprot.NewRow();
                        row["item_no"] = rows[0]["item_no"];
                        row["item_subno"] = rows[0]["item_subno"];
                        row["item_name"] = rows[0]["item_name"];
                        row["item_size"] = rows[0]["item_size"];
                        row["unit_no"] = rows[0]["unit_no"];
                        row["unit_no2"] = rows[0]["unit_no2"];
                        row["unit_spec"] = rows[0]["unit_spec"];
                        row["tax"] = rows[0]["sale_tax"];
                        row["sup_name"] = rows[0]["sup_name"];
                        row["main_supcust"] = rows[0]["main_supcust"];
                        row["purchase_spec"] = rows[0]["purchase_spec"];
                        row["sale_price"] = SIString.TryDec(rows[0]["sale_price"], 0);
                        row["orgi_price"] = SIString.TryDec(rows[0]["valid_price"], 0);
                        // An imported price of 0 falls back to the item's valid_price. Any other
                        // imported price is used as given, while num1 stays 1 even when that price
                        // differs from orgi_price.
                        row["valid_price"] = 
                            SIString.TryDec(dr["price"]) == 0 ? SIString.TryDec(rows[0]["valid_price"], 0): dr["price"];
                        row["cost_price"] = SIString.TryDec(rows[0]["cost_price"]);
                        row["real_qty"] = qty;
                        row["large_qty"] = qty / SIString.TryDec(row["unit_spec"]);
                        row["send_qty"] = 0;
                        row["sub_amt"] = qty * SIString.TryDec(row["valid_price"]);
                        row["num1"] = 1;
                        row["item_stock"] = SIString.TryDec(rows[0]["item_stock"]);
                        row["item_unitcode"] = rows[0]["item_unitcode"];
                        row["large_price"] = SIString.TryDec(row["valid_price"]) * SIString.TryDec(row["unit_spec"]);//数量*有效价格
                        _DtImprot.Rows.Add(row);
                    }
                }
                else
                {
                    this._DtNotImport.Rows.Add(itemBarCode, "商品不存在或为淘汰商品！");
                    continue;
                }
            }


            #endregion


        }
        #endregion
    }
}
