/*
 * Runs the purchase receiving sheet. The header is filled from a stored sheet, from a chosen
 * purchase order or from a chosen supplier. Detail rows are built in a grid from typed codes,
 * scanned weigh barcodes, picked items or an imported table, and the grid is then turned into
 * master and detail entities. Behaviour depends on the purchase parameters in _htSysVar, which the
 * constructor seeds with defaults before the stored values are loaded, so every later rule reads
 * that one table. Each cell edit goes through dgvDetail_CellEndEdit: it validates the header
 * first, then resolves and screens the item, and keeps real_qty, large_qty, valid_price and
 * sub_amt consistent. DetailDataValiad cleans the grid and splits bundle items into their
 * component rows. GetMasterEntityData builds the header that GetDetailEntityData takes as its
 * argument, and the print methods read the same controls and rows.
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
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Client.Template;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 采购收货单
    /// </summary>
    public partial class FrmSheetPI : FrmSheet
    {
        /// <summary>
        /// Used for this sheet's header and for purchase-order lookups by sheet number. The
        /// constructor also assigns it to _baseSheetBll, so the grid load in InitSheetMaster goes
        /// through this same object.
        /// </summary>
        private PMSheetMasterBll _pMSheetMasterBll = new PMSheetMasterBll();

        /// <summary>
        /// Handles item lookups for the grid: a single item by code for a supplier and branch,
        /// batch repricing, average and archive in-prices, bundle detection, and the bulk query
        /// behind table import.
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        private BDBaseCodeBll _baseInfoBll = new BDBaseCodeBll();

        /// <summary>
        /// Handles supplier lookups. It is used to find the supplier's buyer, to compute the
        /// default pay date, and to check in MasterDataValiad that the supplier exists and is not
        /// frozen.
        /// </summary>
        private BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();

        /// <summary>
        /// Holds purchase parameters by name. Most checks call Equals("1") or Equals("0") on the
        /// stored object, so they match only when the stored value is a string. A few checks go
        /// through SIString.TryStr or TryInt first.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();

        /// <summary>
        /// Used only to split a scanned weigh barcode into its PLU code, quantity and amount when
        /// an item_no cell is edited.
        /// </summary>
        private BarcodeBll _barcodeBll = new BarcodeBll();
        /// <summary>
        /// Seeds the parameter defaults, loads the stored parameters over them, builds the designer
        /// layout, and then rebuilds a compact layout for small screens.
        /// </summary>
        public FrmSheetPI()
        {
            // The PI transaction type is what InitSheetMaster writes into trans_no for a new
            // sheet, what GetMasterEntityData stamps on every saved header, and what
            // GPubClass.CheckInput receives when an item code is typed.
            _transNo = SheetTransNo.PI;
            _domainModel = new t_pm_sheet_master();
            _baseSheetBll = _pMSheetMasterBll;
            // Every key read later is added here with a default before GetSysParm receives the
            // table, so the checks always have an entry to index. order_valid_day is the only
            // non-zero default: with 30, a new sheet gets a pay date and a valid date 30 days from
            // today.
            _htSysVar.Add("must_order", "0");                                       //按单采购
            _htSysVar.Add("po_stock_one-off", "0");                                 //销售订单一次性出货
            _htSysVar.Add("prompt_in_avg", "0");									//进货价大于商品加权平均价时提示
            _htSysVar.Add("pi_zero", "0");                                          //进货价可以为零
            _htSysVar.Add("prompt_ar_inprc", "0");                                  //进货价大于商品档案进价时提示
            _htSysVar.Add("in_avg_notaud", "0");                                    //进货价小于商品加权平均单价时不允许审核
            _htSysVar.Add("ar_inprc_notaud", "0");                                  //进货价小于商品档案进价时不允许审核
            _htSysVar.Add("ar_upprc_notaud", "0");                                  //进货价大于商品档案进价时不允许审核
            _htSysVar.Add("order_valid_day", "30");                                 //订单明细有效期
            _htSysVar.Add("ro_auto_calc_price", "0");                               //自动从实付金额计算进货价
            _htSysVar.Add("pi_qtylimit_byorder", "0");                              //订单收货输入数量不能大于未到货
            _htSysVar.Add("branch_order_disp_item_subno", "0");                     // 分店订货时商品列表是否显示自编码
            _htSysVar.Add("pm_pay_date_notip", "0");                                // 付款日期小于系统当前日期
            // The stored parameters are read under the code "000" into the same Hashtable.
            // Anything that changes _htSysVar must therefore happen after this call, or GetSysParm
            // may overwrite it.
            GCommonBll.GetSysParm("000", _htSysVar);
            InitializeComponent();

            // Only the primary screen's full bounds are checked. A 1024x768 screen keeps the
            // designer layout, while 800x600, or any screen at most 800 wide or at most 600 high,
            // gets the narrower layout below.
            Rectangle rect;
            // 获取主屏幕信息          
            rect = Screen.PrimaryScreen.Bounds;
            if (rect.Width <= 800 || rect.Height <= 600)
            {
                // 
                // lbmeno
                // 
                this.lbmeno.Anchor = AnchorStyles.Left;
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
                this.uctlSheetNo.Anchor = AnchorStyles.Left;
                // The compact layout keeps every control and its tab order, but narrows the
                // widths: the sheet number box shrinks from 635 to 472 and the memo box from 635
                // to 472, so both fit a smaller window.
                this.uctlSheetNo.CtlWidth = 472;
                this.uctlSheetNo.isReadOnly = true;
                this.uctlSheetNo.Location = new System.Drawing.Point(72, 30);
                this.uctlSheetNo.Name = "uctlSheetNo";
                this.uctlSheetNo.Size = new System.Drawing.Size(479, 22);
                this.uctlSheetNo.TabIndex = 1;
                this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.uctlSheetNo.Value = "";
                // 
                // lbSheetNo
                // 
                this.lbSheetNo.Anchor = AnchorStyles.Left;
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
                this.ucdtValidDate.Anchor = AnchorStyles.Left;
                this.ucdtValidDate.CtlWidth = 120;
                this.ucdtValidDate.CustomFormat = "yyyy-MM-dd";
                this.ucdtValidDate.DateValue = new DateTime(2011, 9, 21, 0, 0, 0, 0);
                this.ucdtValidDate.EndDate = false;
                this.ucdtValidDate.Format = DateTimePickerFormat.Custom;
                this.ucdtValidDate.IsEnable = true;
                this.ucdtValidDate.Location = new System.Drawing.Point(13, 116);
                this.ucdtValidDate.Name = "ucdtValidDate";
                this.ucdtValidDate.Size = new System.Drawing.Size(185, 26);
                this.ucdtValidDate.TabIndex = 4;
                this.ucdtValidDate.Title = "付款日期:";
                // 
                // txtMemo
                // 
                this.txtMemo.Anchor = AnchorStyles.Left;
                this.txtMemo.ByteCount = 60;
                this.txtMemo.ImeMode = ImeMode.NoControl;
                this.txtMemo.Location = new System.Drawing.Point(78, 143);
                this.txtMemo.MaxLength = 30;
                this.txtMemo.Name = "txtMemo";
                this.txtMemo.Size = new System.Drawing.Size(472, 21);
                this.txtMemo.TabIndex = 8;
                //
                // lbOrderAmt
                //
                this.lbOrderAmt.Anchor = AnchorStyles.Left;
                this.lbOrderAmt.AutoSize = true;
                this.lbOrderAmt.BackColor = System.Drawing.Color.Transparent;
                this.lbOrderAmt.Location = new System.Drawing.Point(378, 120);
                this.lbOrderAmt.Name = "lbOrderAmt";
                this.lbOrderAmt.Size = new System.Drawing.Size(59, 12);
                this.lbOrderAmt.TabIndex = 56;
                this.lbOrderAmt.Text = "订货金额:";
                this.lbOrderAmt.UserProperty = "";
                this.lbOrderAmt.Visible = false;
                //
                // ucOrder
                //
                this.ucOrder.Anchor = AnchorStyles.Left;
                // In the compact layout the order selector moves left from x 380 to 288 and its
                // code box narrows from 235 to 165, so it sits beside the narrowed supplier and
                // buyer selectors.
                this.ucOrder.Ctl1Width = 165;
                this.ucOrder.Ctl2Width = 0;
                this.ucOrder.isButtonEnable = true;
                this.ucOrder.isEnable = false;
                this.ucOrder.IsValidate = false;
                this.ucOrder.Location = new System.Drawing.Point(288, 87);
                this.ucOrder.Name = "ucOrder";
                this.ucOrder.ObjName = "";
                this.ucOrder.SearchFlag = SearchCodeFlag.PoSheetNo;
                this.ucOrder.Size = new System.Drawing.Size(263, 24);
                this.ucOrder.TabIndex = 6;
                this.ucOrder.Title = "订 单 号:";
                this.ucOrder.Value = "";
                // 
                // uctvOperId
                // 
                this.uctvOperId.Anchor = AnchorStyles.Left;
                this.uctvOperId.ByteCount = 20000;
                this.uctvOperId.CtlWidth = 120;
                this.uctvOperId.isReadOnly = true;
                // The read-only column for maker, make date, approver and approval date moves from
                // x 736 to about x 561, so it stays inside an 800-pixel-wide window.
                this.uctvOperId.Location = new System.Drawing.Point(561, 27);
                this.uctvOperId.Name = "uctvOperId";
                this.uctvOperId.PasswordChar = '\0';
                this.uctvOperId.Size = new System.Drawing.Size(188, 22);
                this.uctvOperId.TabIndex = 60;
                this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvOperId.Title = "制 单 人:";
                this.uctvOperId.txtEnabled = true;
                this.uctvOperId.Value = "";
                // 
                // uctvOperDate
                // 
                this.uctvOperDate.Anchor = AnchorStyles.Left;
                this.uctvOperDate.ByteCount = 20000;
                this.uctvOperDate.CtlWidth = 120;
                this.uctvOperDate.isReadOnly = true;
                this.uctvOperDate.Location = new System.Drawing.Point(561, 53);
                this.uctvOperDate.Name = "uctvOperDate";
                this.uctvOperDate.PasswordChar = '\0';
                this.uctvOperDate.Size = new System.Drawing.Size(186, 21);
                this.uctvOperDate.TabIndex = 61;
                this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvOperDate.Title = "制单日期:";
                this.uctvOperDate.txtEnabled = true;
                this.uctvOperDate.Value = "";
                // 
                // uctvConfirmMan
                // 
                this.uctvConfirmMan.Anchor = AnchorStyles.Left;
                this.uctvConfirmMan.ByteCount = 20000;
                this.uctvConfirmMan.CtlWidth = 120;
                this.uctvConfirmMan.isReadOnly = true;
                this.uctvConfirmMan.Location = new System.Drawing.Point(561, 79);
                this.uctvConfirmMan.Name = "uctvConfirmMan";
                this.uctvConfirmMan.PasswordChar = '\0';
                this.uctvConfirmMan.Size = new System.Drawing.Size(186, 22);
                this.uctvConfirmMan.TabIndex = 62;
                this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvConfirmMan.Title = "审 核 人:";
                this.uctvConfirmMan.txtEnabled = true;
                this.uctvConfirmMan.Value = "";
                // 
                // uctvWorkDate
                // 
                this.uctvWorkDate.Anchor = AnchorStyles.Left;
                this.uctvWorkDate.ByteCount = 20000;
                this.uctvWorkDate.CtlWidth = 120;
                this.uctvWorkDate.isReadOnly = true;
                this.uctvWorkDate.Location = new System.Drawing.Point(560, 106);
                this.uctvWorkDate.Name = "uctvWorkDate";
                this.uctvWorkDate.PasswordChar = '\0';
                this.uctvWorkDate.Size = new System.Drawing.Size(186, 21);
                this.uctvWorkDate.TabIndex = 63;
                this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvWorkDate.Title = "审核日期:";
                this.uctvWorkDate.txtEnabled = true;
                this.uctvWorkDate.Value = "";
                //
                // txtOrderAmt
                //
                this.txtOrderAmt.Enabled = false;
                this.txtOrderAmt.ImeMode = ImeMode.NoControl;                
                this.txtOrderAmt.Location = new System.Drawing.Point(443, 116);
                this.txtOrderAmt.Name = "txtOrderAmt";
                this.txtOrderAmt.Size = new System.Drawing.Size(107, 21);
                this.txtOrderAmt.TabIndex = 7;
                this.txtOrderAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
                this.txtOrderAmt.Visible = false;
                //
                // ucunSupcut
                //
                this.ucunSupcut.Ctl1Width = 60;
                this.ucunSupcut.Ctl2Width = 100;
                this.ucunSupcut.isButtonEnable = true;
                this.ucunSupcut.isEnable = true;
                this.ucunSupcut.IsValidate = true;
                this.ucunSupcut.Location = new System.Drawing.Point(15, 58);
                this.ucunSupcut.Name = "ucunSupcut";
                this.ucunSupcut.ObjName = "";
                this.ucunSupcut.SearchFlag = SearchCodeFlag.SupNo;
                this.ucunSupcut.Size = new System.Drawing.Size(266, 23);
                this.ucunSupcut.TabIndex = 2;
                this.ucunSupcut.Title = "供 应 商:";
                this.ucunSupcut.Value = "";
                //
                // ucBranchNo
                //
                this.ucBranchNo.Ctl1Width = 60;
                this.ucBranchNo.Ctl2Width = 100;
                this.ucBranchNo.isButtonEnable = false;
                this.ucBranchNo.isEnable = false;
                this.ucBranchNo.IsValidate = false;
                this.ucBranchNo.Location = new System.Drawing.Point(286, 59);
                this.ucBranchNo.Name = "ucBranchNo";
                this.ucBranchNo.ObjName = "";
                this.ucBranchNo.SearchFlag = SearchCodeFlag.BranchNo;
                this.ucBranchNo.Size = new System.Drawing.Size(266, 23);
                this.ucBranchNo.TabIndex = 64;
                this.ucBranchNo.Title = "收货分店:";
                this.ucBranchNo.Value = "";
                //
                // ucclOpertor
                //
                this.ucclOpertor.Ctl1Width = 60;
                this.ucclOpertor.Ctl2Width = 100;
                this.ucclOpertor.isButtonEnable = true;
                this.ucclOpertor.isEnable = true;
                this.ucclOpertor.IsValidate = true;
                this.ucclOpertor.Location = new System.Drawing.Point(15, 87);
                this.ucclOpertor.Name = "ucclOpertor";
                this.ucclOpertor.ObjName = "";
                this.ucclOpertor.SearchFlag = SearchCodeFlag.Buyer;
                this.ucclOpertor.Size = new System.Drawing.Size(264, 23);
                this.ucclOpertor.TabIndex = 65;
                this.ucclOpertor.Title = "采 购 员:";
                this.ucclOpertor.Value = "";
                //
                // ucValid
                //
                this.ucValid.Anchor = AnchorStyles.Left;
                this.ucValid.CtlWidth = 120;
                this.ucValid.CustomFormat = "yyyy-MM-dd";
                this.ucValid.DateValue = new DateTime(2011, 9, 21, 0, 0, 0, 0);
                this.ucValid.EndDate = false;
                this.ucValid.Format = DateTimePickerFormat.Custom;
                this.ucValid.IsEnable = true;
                this.ucValid.Location = new System.Drawing.Point(560, 143);
                this.ucValid.Name = "ucValid";
                this.ucValid.Size = new System.Drawing.Size(186, 24);
                this.ucValid.TabIndex = 66;
                this.ucValid.Title = "有效日期:";
                this.ucValid.Visible = false;
            }
            _SkipAutoTransItemWhenImport = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor so the parameters and layout are ready, then
        /// stores the sheet number. InitSheetMaster looks that number up, and a number that finds
        /// no sheet opens the form as a new, empty sheet.
        /// </summary>
        public FrmSheetPI(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }

        /// <summary>
        /// Each handler is removed before it is added. If this runs more than once, a single button
        /// click still calls each handler only once.
        /// </summary>
        protected override void InitMasterComponent()
        {
            ucunSupcut.ButtonClick -= new UCSearchCodeName.ControlClick(ucunSupcut_ButtonClick);
            ucunSupcut.ButtonClick += new UCSearchCodeName.ControlClick(ucunSupcut_ButtonClick);

            ucOrder.ButtonClick -= new UCSearchCodeName.ControlClick(ucOrder_ButtonClick);
            ucOrder.ButtonClick += new UCSearchCodeName.ControlClick(ucOrder_ButtonClick);
        }

        /// <summary>
        /// Fills the receipt from the chosen purchase order: header fields, dates and the order's
        /// detail lines. The one-off parameter can refuse an order that has already been
        /// referenced.
        /// </summary>
        private void ucOrder_ButtonClick(object sender, EventArgs e)
        {
            // With po_stock_one-off set to "1", GetPOSheet returning true means the order has
            // already been used, and the user is told that it may be referenced only once.
            if (_htSysVar["po_stock_one-off"].Equals("1"))
            {
                if (_pMSheetMasterBll.GetPOSheet(ucOrder.Value))
                {
                    MsgBox.Show("采购订单[" + ucOrder.Value.Trim() + "]已被引用,采购订单设置了订单只允许引用一次！");
                    return;
                }
            }
            // The order's supplier, branch, buyer and memo replace what is on screen. The supplier
            // box is disabled so that the receipt stays with the order's supplier.
            t_pm_sheet_master masterEntity = _pMSheetMasterBll.GetEntity(ucOrder.Value) as t_pm_sheet_master;
            ucunSupcut.RealValue = masterEntity.supcust_no;
            ucunSupcut.ObjName = masterEntity.supcust_name;
            ucunSupcut.Enabled = false;
            ucBranchNo.Value = masterEntity.branch_no;
            ucclOpertor.RealValue = masterEntity.order_man;
            txtMemo.Text = masterEntity.memo;
            // When the order has no pay date, the pay-date picker shows valid_date instead.
            if (masterEntity.pay_date != null)
                ucdtValidDate.DateValue = Convert.ToDateTime(masterEntity.pay_date);
            if (masterEntity.valid_date != null)
            {
                if (masterEntity.pay_date == null)
                    ucdtValidDate.DateValue = masterEntity.valid_date.Value;
                // The hidden valid-date picker always takes the order's valid_date when the order
                // has one. The visible pay-date picker takes it only as a fallback.
                ucValid.DateValue = masterEntity.valid_date.Value;
            }
            // The grid is replaced with the order's detail lines, and any rows already typed are
            // discarded. The unit combo is then rebound to the new rows.
            dgvDetail.DtSource = _pMSheetMasterBll.GetDetailsBySheetNoByOrder(masterEntity.sheet_no.Trim());
            dgvDetail.DataBind();
            BindUnitNo2Combox();
        }

        /// <summary>
        /// Runs after a supplier is chosen. It sets the buyer and pay date from that supplier and
        /// reprices the rows already in the grid for the new supplier.
        /// </summary>
        private void ucunSupcut_ButtonClick(object sender, EventArgs e)
        {
            // When receipts must follow an order, a supplier cannot be picked on its own until an
            // order number has been chosen.
            if (_htSysVar["must_order"].Equals("1") && string.IsNullOrEmpty(ucOrder.Value.Trim()))
            {
                MsgBox.Show("不允许无订单进货，请首先选择订单号！");
                return;
            }
            ////供应商变动后,原来输入的商品要重新检验
            t_bd_supcust_info supcutInfo = _supcustInfoBll.GetEntity("S", ucunSupcut.Value.Trim()) as t_bd_supcust_info;
            // A supplier that cannot be loaded leaves the buyer as it was. Otherwise the
            // supplier's oper_id becomes the buyer.
            if (supcutInfo != null)
            {
                ucclOpertor.RealValue = supcutInfo.oper_id;
            }
            // The supplier's default pay date replaces whatever date was on screen, including one
            // taken from an order.
            ucdtValidDate.DateValue = _supcustInfoBll.AutoSetPayDate("S", ucunSupcut.Value.Trim());
            RefreshData();
        }

        /// <summary>
        /// 不提示已存在的商品-刷新
        /// </summary>
        public void RefreshData()
        {
            // Re-reads valid_price for every coded row at the current branch and supplier, without
            // the duplicate prompts that item entry shows. Rows that have no match in the result
            // keep their old price.
            List<string> ItemList = new List<string>();

            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                if (SIString.TryStr(dr["item_no"]) != string.Empty)
                {
                    ItemList.Add(SIString.TryStr(dr["item_no"]));
                }
            }
            // With no coded rows, or with an empty or null result, the method returns and changes
            // nothing.
            if (ItemList.Count <= 0) { return; }
            DataTable dt = _itemInfoBll.GetRefreshInfoByPur(GVar.BranchNo, ucunSupcut.Value, ItemList);

            if (dt == null) { return; }
            if (dt.Rows.Count <= 0) { return; }
            // Each grid row is compared with each result row by item_no. The cost grows with rows
            // times results, and a code that appears twice in the result is applied twice, with
            // the last match winning.
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                if (SIString.TryStr(dr["item_no"]) != string.Empty)
                {
                    foreach (DataRow d in dt.Rows)
                    {
                        if (SIString.TryStr(dr["item_no"]) == SIString.TryStr(d["item_no"]))
                        {
                            dr["valid_price"] = d["valid_price"];
                            // The line amount follows the new price. For example, real_qty 3 at a
                            // new valid_price of 2.5 gives sub_amt 7.5.
                            dr["sub_amt"] = SIString.TryDec(dr["real_qty"]) * SIString.TryDec(dr["valid_price"]);
                            dr.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Defines the grid's columns in display order. Some columns carry an expression string,
        /// such as real_qty_sum, sale_money, dif_money, tax_money and notax_amt, and those values
        /// come from other columns rather than from typing.
        /// </summary>
        protected override List<object> SetDetailSheetColumns()
        {
            List<Object> dgvList = new List<Object>();
            dgvList.Add(new DataColumnParm("item_no", "货号", 150, AlignmentMethod.Left,
                    false, GlobalFormatType.String, PriceGrantType.Null, true, false, true));
            DataColumnParm dcpSubno = new DataColumnParm("item_subno", "自编码", 150, AlignmentMethod.Left,
                    false, GlobalFormatType.String, PriceGrantType.Null, false, false);
            // The item_subno column is hidden by default and shown only when
            // branch_order_disp_item_subno parses to 1.
            if (SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1) dcpSubno.IsVisiable = true;
            dgvList.Add(dcpSubno);
            dgvList.Add(new DataColumnParm("item_rem", "助记码", false));
            dgvList.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.Left, true, true));
            dgvList.Add(new DataColumnParm("item_size", "规格", 100, true));
            dgvList.Add(new DataColumnParm("item_clsname", "类别", 100, true, false));
            // The secondary unit is chosen from a combo box filled with multi-unit data. Edits to
            // it are handled by the base class through the unit_no2 case in dgvDetail_CellEndEdit.
            dgvList.Add(new DataColumnParm("unit_no2", "辅助单位", 70, ColumnControl.ComboBox, _baseInfoBll.GetDataForMuchUnit()));
            dgvList.Add(new DataColumnParm("large_qty", "单位数量", 100, AlignmentMethod.Right,
                    true, GlobalFormatType.Decimal3, PriceGrantType.Null, true, false, false));
            dgvList.Add(new DataColumnParm("real_qty", "数量", 100, AlignmentMethod.Right,
                    true, GlobalFormatType.Decimal3, PriceGrantType.Null, true, false, true));
            dgvList.Add(new DataColumnParm("unit_no", "单位", true));
            dgvList.Add(new DataColumnParm("valid_price", "进价", 100, AlignmentMethod.Right,
                    false, GlobalFormatType.Decimal4, PriceGrantType.C3, true, false, false));
            dgvList.Add(new DataColumnParm("sub_amt", "进价金额", 100, AlignmentMethod.Right,
                    true, GlobalFormatType.Decimal2, PriceGrantType.C3, true, true, false));
            dgvList.Add(new DataColumnParm("send_qty", "赠送数量", 100, AlignmentMethod.Right,
                    true, GlobalFormatType.Decimal3, PriceGrantType.Null, true, false, false));
            // This quantity subtotal adds the gift quantity to the purchased quantity. For
            // example, real_qty 10 plus send_qty 2 shows 12.
            dgvList.Add(new DataColumnParm("real_qty_sum", "数量小计", 100, AlignmentMethod.Right,
                true, GlobalFormatType.Decimal3, PriceGrantType.Null, true, false, true, "real_qty + send_qty"));
            dgvList.Add(new DataColumnParm("sale_price", "售价", 100, AlignmentMethod.Right, GlobalFormatType.Decimal4, PriceGrantType.C4, false));
            dgvList.Add(new DataColumnParm("sale_money", "售价金额", 100, AlignmentMethod.Right, true,
                    GlobalFormatType.Decimal2, PriceGrantType.C4, true, true, true, "real_qty * sale_price"));
            // The margin column is qty × (sale price − in-price). For example, 10 × (5 − 3.5) =
            // 15.
            dgvList.Add(new DataColumnParm("dif_money", "进销差价", 100, AlignmentMethod.Right, true,
                GlobalFormatType.Decimal4, PriceGrantType.C3, true, true, true, "real_qty * (sale_price - valid_price)"));
            dgvList.Add(new DataColumnParm("tax", "税率", 100, AlignmentMethod.Right,
                false, GlobalFormatType.Decimal6, PriceGrantType.Null, true, false, false));
            // The tax amount treats sub_amt as tax-inclusive. For sub_amt 113 and tax 0.13,
            // tax_money is 113 × 0.13 / 1.13 = 13, and notax_amt on the next column is 113 − 13 =
            // 100.
            dgvList.Add(new DataColumnParm("tax_money", "税额", 100, AlignmentMethod.Right,
                true, GlobalFormatType.Decimal2, PriceGrantType.C3, true, true, true, "sub_amt * tax/(1+tax)"));
            dgvList.Add(new DataColumnParm("notax_amt", "不含税金额", 100, AlignmentMethod.Right,
                true, GlobalFormatType.Decimal2, PriceGrantType.C3, true, true, true, "sub_amt-tax_money"));
            dgvList.Add(new DataColumnParm("product_date", "生产日期", 130, AlignmentMethod.Left,
                false, GlobalFormatType.DateTime, PriceGrantType.Null, true, false, false));
            dgvList.Add(new DataColumnParm("ph", "生产批号", 130, AlignmentMethod.Left,
                false, GlobalFormatType.String, PriceGrantType.Null, true, false, false));
            dgvList.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.Left,
                false, GlobalFormatType.String, PriceGrantType.Null, true, false, false));
            // The unit barcode is filled whenever an item is resolved. NewImportS3 also matches on
            // it as an alternative to item_no.
            dgvList.Add(new DataColumnParm("item_unitcode", "单位条码", 80, AlignmentMethod.Left, true));

            return dgvList;
        }

        /// <summary>
        /// Loads the sheet named by _sheetNo, or prepares a new one. It then sets the sheet state,
        /// copies the header into the controls with defaults for missing values, and binds the
        /// detail grid.
        /// </summary>
        protected override void InitSheetMaster()
        {
            t_pm_sheet_master masterEntity = _pMSheetMasterBll.GetEntity(_sheetNo) as t_pm_sheet_master;
            // A missing sheet becomes state Null, which means a new sheet. A found sheet becomes
            // _domainModel, so that GetMasterEntityData later updates this same object instead of
            // creating a new one.
            if (masterEntity == null)
            {
                _sheetState = SheetState.Null;
            }
            else
            {
                _sheetNo = masterEntity.sheet_no;
                // Only approve_flag "1" counts as approved. Any other value, including null, opens
                // the sheet in the editable Save state.
                _sheetState = masterEntity.approve_flag == "1" ? SheetState.Approved : SheetState.Save;
                _domainModel = masterEntity;
            }

            // A new sheet gets a fresh header stamped with the current operator, time and branch,
            // and may pick an order. A saved sheet keeps its order but allows cell editing. An
            // approved sheet's grid is read-only with whole-row selection.
            switch (_sheetState)
            {
                case SheetState.Null:
                    masterEntity = new t_pm_sheet_master();
                    masterEntity.trans_no = _transNo.ToString();
                    masterEntity.oper_date = DateTime.Now;
                    masterEntity.oper_id = GOper.OperId;
                    masterEntity.sheet_no = string.Empty;
                    masterEntity.confirm_man = "";
                    masterEntity.work_date = null;
                    masterEntity.branch_no = GVar.BranchNo;
                    masterEntity.BranchName = GVar.BranchName;
                    ucOrder.isButtonEnable = true;
                    break;
                case SheetState.Save:
                    ucOrder.isButtonEnable = false;
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Approved:
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }

            // Control states are set by the base class only after _sheetState is known, because it
            // reads that state.
            base.SetSheetControlsState();

            // Null or empty key fields are set to empty strings so that the Trim calls below can
            // run on any sheet.
            if (string.IsNullOrEmpty(masterEntity.sheet_no))
                masterEntity.sheet_no = string.Empty;
            if (string.IsNullOrEmpty(masterEntity.branch_no))
                masterEntity.branch_no = string.Empty;
            if (string.IsNullOrEmpty(masterEntity.supcust_no))
                masterEntity.supcust_no = string.Empty;
            // A sheet with no pay date gets today plus order_valid_day. With the default of 30, a
            // sheet opened on any day shows a pay date 30 days later. The valid date below follows
            // the same rule.
            if (!masterEntity.pay_date.HasValue)
            {
                Int32 orderValidDate = SIString.TryInt(_htSysVar["order_valid_day"]);
                masterEntity.pay_date = DateTime.Today.AddDays(orderValidDate);
            }
            if (!masterEntity.valid_date.HasValue)
            {
                Int32 orderValidDate = SIString.TryInt(_htSysVar["order_valid_day"]);
                masterEntity.valid_date = DateTime.Today.AddDays(orderValidDate);
            }

            uctlSheetNo.Value = masterEntity.sheet_no;
            ucunSupcut.RealValue = masterEntity.supcust_no.Trim();
            ucunSupcut.ObjName = masterEntity.supcust_name;
            ucBranchNo.Value = masterEntity.branch_no.Trim();
            ucBranchNo.ObjName = masterEntity.BranchName;
            ucdtValidDate.DateValue = Convert.ToDateTime(masterEntity.pay_date);
            ucValid.DateValue = masterEntity.valid_date.Value;
            ucclOpertor.RealValue = masterEntity.order_man;
            // The linked order number is shown. When an order is linked, the supplier box is
            // locked, matching the lock applied in ucOrder_ButtonClick.
            ucOrder.Value = masterEntity.voucher_no;
            if (!string.IsNullOrEmpty(ucOrder.Value))
            {
                ucunSupcut.Enabled = false;
            }
            else
            {
                ucunSupcut.Enabled = true;
            }
            // The order amount is shown with two decimals. For example, 1234.5 shows as "1234.50",
            // and a null amount converts to 0 and shows "0.00".
            txtOrderAmt.Text = Convert.ToDecimal(masterEntity.order_amt).ToString("0.00");
            txtMemo.Text = masterEntity.memo;
            uctvOperId.Value = masterEntity.oper_id.Trim();
            uctvOperDate.Value = masterEntity.oper_date.ToString();
            uctvConfirmMan.Value = SIString.TryStr(masterEntity.confirm_man).Trim();
            uctvWorkDate.Value = masterEntity.work_date.ToString();

            // On order-bound receipts, the third toolbar item of the detail list is disabled, in
            // addition to the refusal checks in AddNewRow and the cell edit.
            if (_htSysVar["must_order"].Equals("1"))
            {
                //不允许增加商品
                tlDetailList.Items[2].Enabled = false;
            }
            // The grid is loaded by sheet number. A new sheet passes an empty number, so the grid
            // starts with whatever that query returns for an empty key.
            dgvDetail.DtSource = _baseSheetBll.GetDataBySheetNo(masterEntity.sheet_no.Trim());
            dgvDetail.DataBind();
            BindUnitNo2Combox();
            // When ro_auto_calc_price is "1" and the sheet is not approved, the sub_amt column
            // becomes editable and takes the edit colour, so that a typed amount can drive the
            // price in the sub_amt case of the cell edit.
            if (_sheetState != SheetState.Approved)
            {
                if (SIString.TryStr(_htSysVar["ro_auto_calc_price"]) == "1")
                {
                    if (dgvDetail.Columns.Contains("sub_amt"))
                    {
                        dgvDetail.Columns["sub_amt"].ReadOnly = false;
                        dgvDetail.Columns["sub_amt"].DefaultCellStyle.BackColor = dgvDetail.Editcolor;
                    }
                }
            }
            // A new sheet gets one blank row to type into, except on order-bound receipts, where
            // rows come only from the order.
            if (_sheetState == SheetState.Null && !_htSysVar["must_order"].Equals("1"))
            {
                //新增加一行
                base.AddNewRow();
            }
        }

        /// <summary>
        /// Order-bound receipts refuse manual rows here as well, so every path that adds rows
        /// through this override is blocked.
        /// </summary>
        protected override void AddNewRow()
        {
            if (_htSysVar["must_order"].Equals("1"))
            {
                MsgBox.Show("按单采购不允许增加商品！");
                return;
            }
            base.AddNewRow();
        }
        /// <summary>
        /// Adding items by quantity is refused on order-bound receipts, the same way as AddNewRow.
        /// </summary>
        protected override void tliBtnGetInItemForQty_Click(object sender, EventArgs e)
        {
            if (_htSysVar["must_order"].Equals("1"))
            {
                MsgBox.Show("按单采购不允许增加商品！");
                return;
            }
            base.tliBtnGetInItemForQty_Click(sender, e);
        }

        /// <summary>
        /// Handles the end of every detail-cell edit. After the header check, item-code columns are
        /// resolved, screened and copied into the row, and the quantity, price and amount columns
        /// are kept consistent. The footer totals are then refreshed.
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row events carry a negative row index and are ignored.
            if (e.RowIndex < 0)
                return;

            // The divisor 标准数量 starts at 1 and is replaced by unit_spec only when unit_spec is
            // non-zero, so the quantity conversions below never divide by zero.
            decimal 标准数量 = 1;
            DataGridViewColumn column = dgvDetail.Columns[e.ColumnIndex];
            // The row is reached through the bound table's DefaultView at the grid's row index, so
            // writes through dataRowView go straight into DtSource.
            DataRowView dataRowView = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            _Msg = string.Empty;
            // The header must be valid before any cell edit is accepted. If it is not, the cell
            // goes back to _backUpData, the value saved before the edit, so no row holds data for
            // a sheet with no valid supplier or branch.
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }
            switch (column.Name)
            {
                // Edits to the secondary unit are handled entirely by the base implementation.
                case "unit_no2":
                    base.dgvDetail_CellEndEdit(sender, e);                   
                    break;
                case "item_no":
                case "item_subno":
                    if (_htSysVar["must_order"].Equals("1"))
                    {
                        MsgBox.Show("按单采购不允许增加商品！");
                        return;
                    }

                    string sRealItemNo = string.Empty;
                    bool isByw = false;
                    string byWhPlu = string.Empty;
                    decimal byWhAmt = 0;
                    decimal byWhQty = 0;
                    //商品编码解析
                    if (column.Name == "item_subno")
                    {
                        // An empty self-code clears the resolved code. The empty-code branch
                        // further down then deletes the row.
                        string sItemNo = SIString.TryStr(dataRowView[column.Name]);
                        if (string.IsNullOrEmpty(sItemNo))
                        {
                            sRealItemNo = string.Empty;
                        }
                        else
                        {
                            // A self-code already used on another row is refused. The cell is
                            // restored and any message that FindSameItemSubNo filled in is shown.
                            if (!FindSameItemSubNo(sItemNo, e.RowIndex, ref _Msg))
                            {
                                dataRowView[column.Name] = _backUpData.ToString();
                                if (!string.IsNullOrEmpty(_Msg))
                                {
                                    MsgBox.Show(_Msg);
                                }
                                return;
                            }
                            // The self-code is translated to its item_no through the first
                            // matching row. A code with no match shows an error and leaves the
                            // cell as typed.
                            DataTable dtItem = _itemInfoBll.GetItemNoByItemSubNo(sItemNo);

                            if (dtItem == null || dtItem.Rows.Count == 0)
                            {
                                string msg = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", sItemNo);
                                System.Windows.Forms.MessageBox.Show(msg);
                                return;
                            }
                            sRealItemNo = SIString.TryStr(dtItem.Rows[0]["item_no"]);
                        }
                    }
                    else
                    {
                        sRealItemNo = SIString.TryStr(dataRowView[column.Name]);
                        //称重条码
                        t_rm_saleflow DtSaleFlow = null;
                        try
                        {
                            // ParseBarcode returns true when the code is a weigh barcode built
                            // under the fresh-PLU parameters. In that case it returns the PLU
                            // code, the quantity and the amount through the ref arguments.
                            isByw = _barcodeBll.ParseBarcode(sRealItemNo,
                                                               GParam.PluFreshNo,
                                                               GParam.PluFreshEan13Chk,
                                                               GParam.IsPluBarWght,
                                                               GParam.WeightLen,
                                                               GParam.PluFreshAmt,
                                                               ref byWhPlu, ref byWhQty, ref byWhAmt);
                        }
                        catch (Exception exx)
                        {
                            // A parse failure shows the exception text and restores the previous
                            // cell value, so an unreadable barcode never reaches the item lookup.
                            MsgBox.Show("生鲜条码异常，详细信息：\r\n" + exx.Message);
                            dataRowView[column.Name] = _backUpData.ToString();
                            return;
                        }

                        if (isByw)
                        {
                            // The PLU is looked up at the current store with the parsed quantity.
                            // A PLU that is not on file clears isByw, and the typed code is then
                            // treated as an ordinary item code.
                            DtSaleFlow = new ItemBll().GetItemInfo(GSale.StoreNo,
                                                                   byWhPlu,
                                                                   byWhQty,
                                                                   GParam.IsShowItemFullName,
                                                                   GParam.ItemDisplayUnit);
                            if (DtSaleFlow == null)
                            {
                                isByw = false;//没有维护的商品按照普通商品处理                    
                            }
                            else
                            {
                                // Only weight-coded barcodes are handled. When IsPluBarWght is
                                // off, the code is taken to carry an amount, which is refused and
                                // the cell is restored.
                                if (!GParam.IsPluBarWght)
                                {
                                    MsgBox.Show("暂不支持金额码解码！");
                                    dataRowView[column.Name] = _backUpData.ToString();
                                    return;
                                }
                                // Past the previous check IsPluBarWght is true, so the scaling
                                // always runs. For measure_flag 1 the raw quantity is multiplied
                                // by WeightDec; for example, 1250 × 0.001 gives 1.25, and 2.5 if
                                // IsQtyMultiply is on. For measure_flag 2 it is multiplied by
                                // NumberDec.
                                if (GParam.IsPluBarWght || sRealItemNo.Length == 18)
                                {
                                    if (DtSaleFlow.measure_flag == 1)
                                    {
                                        byWhQty = byWhQty * GParam.WeightDec;
                                        if (GParam.IsQtyMultiply)
                                        {
                                            byWhQty = byWhQty * 2;
                                        }
                                    }
                                    else if (DtSaleFlow.measure_flag == 2)
                                    {
                                        byWhQty = byWhQty * GParam.NumberDec;
                                    }
                                }
                                // The PLU code replaces the scanned barcode, so the lookups and
                                // duplicate checks below work on the item code, not on the
                                // barcode.
                                sRealItemNo = byWhPlu;
                            }
                        }
                    }

                    // A null backup is treated as empty, so that the comparison below and later
                    // restores never call ToString on null.
                    if (_backUpData == null) { _backUpData = string.Empty; }
                    // An unchanged code is left alone, so re-committing a cell does not reload the
                    // row or reset its quantity. A weigh barcode is still processed even if it
                    // repeats, because it carries a new quantity.
                    if (sRealItemNo.Trim() == _backUpData.ToString().Trim() && !isByw)
                        return;


                    // Clearing the code deletes the current row through the base handler instead
                    // of keeping a blank line.
                    if (sRealItemNo == string.Empty)
                    {
                        base.tlDetailList_DelRow(null, null);
                        return;
                    }
                      
                    // Typed item numbers pass through GPubClass.CheckInput for this transaction
                    // type, which may replace sRealItemNo. A rejected code empties the cell.
                    if (column.Name == "item_no" && !GPubClass.CheckInput(sRealItemNo.Trim(), _transNo.ToString(), out sRealItemNo))
                    {
                        dataRowView["item_no"] = string.Empty;
                        return;
                    }
                    DataTable dtItemContent = null;
                    // GetAutoItemNo returns the main item behind a derived code, or an empty
                    // string. When it returns a main item, that item is looked up and used, and
                    // the messages name both codes.
                    string sZzItemNo = GCommonBll.GetAutoItemNo(sRealItemNo);
                    //虚拟商品的查询操作
                    if (!string.IsNullOrEmpty(sZzItemNo))
                    {
                        dtItemContent = _itemInfoBll.GetSingleInfoByPur(GVar.BranchNo, ucunSupcut.Value.Trim(), sZzItemNo, GPubClass.GetItemWhereModel());
                    }
                    else
                    {
                        dtItemContent = _itemInfoBll.GetSingleInfoByPur(GVar.BranchNo, ucunSupcut.Value.Trim(), sRealItemNo, GPubClass.GetItemWhereModel());
                    }

                    if (dtItemContent != null && dtItemContent.Rows.Count > 0)
                    {
                        // The first returned row is screened in order: joint-operation items
                        // (item_sup_flag "C"), items with sale_flag "2", items with item_stock
                        // "1", and items with status "0". Each refusal restores the old cell
                        // value, puts focus back on the cell and stops.
                        DataRow row = dtItemContent.Rows[0];

                        //联营商品
                        if (row["item_sup_flag"].ToString().ToUpper() == "C")
                        {
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                            dgvDetail.CurrentCell = dgvDetail[e.ColumnIndex, e.RowIndex];
                            MsgBox.Show(string.Format("商品[{0}]为联营商品,不允许发生业务!",
                                    sRealItemNo));
                            return;
                        }
                        //淘汰商品
                        if (SIString.TryStr(row["sale_flag"]) == "2")//系统为两个开关，淘汰属性，主商品属性
                        {
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                            dgvDetail.CurrentCell = dgvDetail[e.ColumnIndex, e.RowIndex];
                            if (string.IsNullOrEmpty(sZzItemNo))
                            {
                                MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许发生业务!",
                                    sRealItemNo));
                            }
                            else
                            {
                                MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许发生业务!",
                                    sRealItemNo, sZzItemNo));
                            }
                            return;
                        }
                        //不管理库存
                        if (SIString.TryStr(row["item_stock"]) == "1"
                            && !(SIString.TryStr(row["status"]) == "1" && SIString.TryStr(row["sale_flag"]) == "1"))
                        {
                            // A row with item_stock "1" is refused unless it also has status "1"
                            // and sale_flag "1". For example, status 1 with sale_flag 1 passes,
                            // while status 1 with sale_flag 0 is blocked.
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                            dgvDetail.CurrentCell = dgvDetail[e.ColumnIndex, e.RowIndex];
                            if (string.IsNullOrEmpty(sZzItemNo))
                            {
                                MsgBox.Show(string.Format("商品[{0}]不管理库存,不允许发生业务!",
                                    sRealItemNo));
                            }
                            else
                            {
                                MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不管理库存,不允许发生业务!",
                                    sRealItemNo, sZzItemNo));
                            }
                            return;
                        }
                        //停购商品
                        if (SIString.TryStr(row["status"]) == "0")
                        {
                            // An item with status "0" cannot be received. The message names the
                            // main item when the typed code was a derived one.
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                            dgvDetail.CurrentCell = dgvDetail[e.ColumnIndex, e.RowIndex];
                            if (string.IsNullOrEmpty(sZzItemNo))
                            {
                                MsgBox.Show(string.Format("商品[{0}]为停购商品,不允许发生业务!",
                                    sRealItemNo));
                            }
                            else
                            {
                                MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为停购商品,不允许发生业务!",
                                    sRealItemNo, sZzItemNo));
                            }
                            return;
                        }                      

                        // FindSameItem returns the row number where the same item already appears,
                        // or 0 when it is new. A derived code is checked through its main item, so
                        // two different codes for one main item cannot both be entered.
                        int count = 0;
                        string sMsg=string.Empty;
                        if (string.IsNullOrEmpty(sZzItemNo))
                        {
                            count = FindSameItem(row["item_no"].ToString(), e.RowIndex);
                            if (count > 0) {
                                sMsg = string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入", row["item_no"].ToString().Trim(), count);
                            }
                         }
                        else
                        {
                            count = FindSameItem(sZzItemNo, e.RowIndex);
                            if (count > 0)
                            {
                                sMsg = string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入",
                                sRealItemNo, sZzItemNo,
                                        count);                            
                            }
                        }
                        if (count > 0)
                        {              
                            dataRowView[column.Name] = _backUpData.ToString();
                            MsgBox.Show(sMsg);
                            return;
                        }
                        // The row is overwritten from the item record, so fields left from an
                        // earlier item on this row do not survive. item_no becomes the resolved
                        // code even when a self-code or barcode was typed.
                        dataRowView["item_no"] = row["item_no"];
                        dataRowView["item_name"] = row["item_name"];
                        dataRowView["item_rem"] = row["item_rem"];
                        dataRowView["unit_no"] = row["unit_no"];
                        dataRowView["unit_no2"] = row["unit_no2"];
                        dataRowView["unit_spec"] = row["unit_spec"];
                        dataRowView["item_size"] = row["item_size"];
                        dataRowView["item_subno"] = row["item_subno"];
                        dataRowView["purchase_spec"] = row["purchase_spec"];
                        dataRowView["item_clsname"] = row["item_clsname"];

                        dataRowView["sale_price"] = row["sale_price"];
                        // orgi_price and valid_price both start from the archive price for this
                        // supplier. Only valid_price is edited later, which leaves orgi_price as
                        // the starting point.
                        dataRowView["orgi_price"] = row["price"];
                        dataRowView["valid_price"] = row["price"];//原始价格未用 方便扩展
                        //默认的附送
                        dataRowView["send_qty"] = 0;
                        // Gift quantity, unit quantity and amount start at zero. real_qty is set
                        // only for a weigh barcode; otherwise it keeps whatever the row held
                        // before.
                        dataRowView["large_qty"] = 0;
                        dataRowView["tax"] = row["purchase_tax"];
                        dataRowView["sub_amt"] = 0;
                        dataRowView["memo"] = string.Empty;
                        dataRowView["item_unitcode"] = row["item_unitcode"];

                        if (isByw)
                        {
                            dataRowView["real_qty"] = byWhQty;
                        }

                        // With a scale attached, a measured item whose quantity is still zero
                        // opens the weighing action. Without a scale, the handler calls itself for
                        // the real_qty column, which recomputes large_qty and sub_amt from the new
                        // price.
                        if (BalanceFatory.Balance != BalanceType.None)
                        {
                            if (SIString.TryDec(dataRowView["real_qty"]) == 0 &&
                                _itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo, dataRowView["item_no"].ToString().Trim()) == "1")
                            {
                                btnWeight_Click(null, null);
                            }
                        }
                        else
                        {
                            // This recursive call runs the header check, the real_qty branch, the
                            // footer refresh and EndEdit a second time for the same row.
                            dgvDetail_CellEndEdit(sender, new DataGridViewCellEventArgs
                                        (dgvDetail.Columns.IndexOf(dgvDetail.Columns["real_qty"]), e.RowIndex));
                        }

                        // Resolving an item on the last grid row appends a blank row, so entry can
                        // continue without a separate add step.
                        if (e.RowIndex == dgvDetail.RowCount - 1)
                        {
                            tlDetailList_AddNewRow(sender, null);
                        }
                        dataRowView.EndEdit();
                        break;
                    }
                    else
                    {
                        // An unknown code puts back the previous value and names both codes when a
                        // main item was involved.
                        dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                        if (!string.IsNullOrEmpty(sZzItemNo))
                        {
                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在，或为淘汰商品!", sRealItemNo, sZzItemNo));
                        }
                        else {
                            MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品或为混售商品!", sRealItemNo));
                        }
                    }
                    break;
                // A typed price is only compared against the weighted average price and the
                // archive in-price, and only when the prompt parameters are "1". Blocking checks
                // happen later in DetailDataValiad, so any price is kept here.
                case "valid_price":
                    decimal validPrice = SIString.TryDec(dataRowView[column.Name]);
                    if (SIString.TryStr(_htSysVar["prompt_in_avg"]) == "1")
                    {
                        string itemno = dataRowView["item_no"].ToString().Trim();
                        if (!string.IsNullOrEmpty(itemno) && validPrice > _itemInfoBll.GetAvgPrice(GVar.StockNo, itemno))
                        {
                            MsgBox.Show("注意，本次输入的有效进货价格高于商品的加权平均价,\r\n本提示可在[采购设置]中关闭！");
                        }
                    }
                    if (SIString.TryStr(_htSysVar["prompt_ar_inprc"]) == "1")
                    {
                        string itemno = dataRowView["item_no"].ToString().Trim();
                        if (!string.IsNullOrEmpty(itemno) && validPrice > _itemInfoBll.GetItemInPrice(itemno))
                        {
                            MsgBox.Show("注意，本次输入的有效进货价格高于商品档案中的进价,\r\n本提示可在[采购设置]中关闭！");
                        }
                    }
                    // The amount follows the new price. For example, real_qty 4 at 2.25 gives
                    // sub_amt 9.
                    dataRowView["sub_amt"] = SIString.TryDec(dataRowView["real_qty"]) * SIString.TryDec(dataRowView["valid_price"]);
                    break;
                // On order-bound receipts with pi_qtylimit_byorder, the quantity cannot exceed
                // what is still open on the order's line for this item.
                case "real_qty":
                    if (_htSysVar["must_order"].Equals("1") && _htSysVar["pi_qtylimit_byorder"].Equals("1"))
                    {
                        string itemno = dataRowView["item_no"].ToString().Trim();
                        PMSheetDetailBll pMSheetDetailBll = new PMSheetDetailBll();
                        ListParams parm = new ListParams();
                        parm.Add("sheet_no", ComparOperators.Equal, ucOrder.Value);
                        parm.Add("item_no", ComparOperators.Equal, itemno);
                        DataTable item = pMSheetDetailBll.Select(parm);
                        if (item.Rows.Count > 0)
                        {
                            // The open quantity is ordered minus already received. For example,
                            // 100 ordered with 60 received leaves 40, so typing 50 shows a message
                            // and sets the quantity to 40.
                            decimal qty = SIString.TryDec(item.Rows[0]["real_qty"].ToString()) - SIString.TryDec(item.Rows[0]["input_real_qty"].ToString());
                            if (SIString.TryDec(dataRowView["real_qty"]) > qty)
                            {

                                MsgBox.Show(string.Format("收货入库数量大于可收货数量，实际可收货数量为 {0}", qty.ToString(GVar.NumberFormat)));
                                dataRowView["real_qty"] =qty ;

                            }
                        }
                    }
                    if (SIString.TryDec(dataRowView["unit_spec"]) != 0)
                    {
                        标准数量 = SIString.TryDec(dataRowView["unit_spec"]);
                    }
                    // The unit quantity comes from the possibly clamped quantity. For example,
                    // real_qty 24 with unit_spec 12 gives large_qty 2, and with unit_spec 0
                    // large_qty equals real_qty.
                    dataRowView["large_qty"] = SIString.TryDec(dataRowView["real_qty"]) / 标准数量;
                    dataRowView["sub_amt"] = SIString.TryDec(dataRowView["real_qty"]) * SIString.TryDec(dataRowView["valid_price"]);
                    break;
                // Typing unit quantities converts to base quantity first. For example, 2 ×
                // unit_spec 12 gives real_qty 24.
                case "large_qty":
                    if (SIString.TryDec(dataRowView["unit_spec"]) != 0)
                    {
                        标准数量 = SIString.TryDec(dataRowView["unit_spec"]);
                    }
                    dataRowView["real_qty"] = SIString.TryDec(dataRowView["large_qty"]) * 标准数量;
                    // The open-quantity limit is applied after the conversion. Here an excess sets
                    // both real_qty and large_qty to zero instead of to the open quantity.
                    if (_htSysVar["must_order"].Equals("1") && _htSysVar["pi_qtylimit_byorder"].Equals("1"))
                    {
                        string itemno = dataRowView["item_no"].ToString().Trim();
                        PMSheetDetailBll pMSheetDetailBll = new PMSheetDetailBll();
                        ListParams parm = new ListParams();
                        parm.Add("sheet_no", ComparOperators.Equal, ucOrder.Value);
                        parm.Add("item_no", ComparOperators.Equal, itemno);
                        DataTable item = pMSheetDetailBll.Select(parm);
                        if (item.Rows.Count > 0)
                        {
                            decimal qty = SIString.TryDec(item.Rows[0]["real_qty"].ToString()) - SIString.TryDec(item.Rows[0]["input_real_qty"].ToString());
                            if (SIString.TryDec(dataRowView["real_qty"]) > qty)
                            {

                                MsgBox.Show(string.Format("收货入库数量大于可收货数量，实际可收货数量为 {0}", qty.ToString(GVar.NumberFormat)));
                                dataRowView["real_qty"] = 0;
                                dataRowView["large_qty"] = 0;

                            }
                        }
                    }
                    dataRowView["sub_amt"] = SIString.TryDec(dataRowView["real_qty"]) * SIString.TryDec(dataRowView["valid_price"]);
                    break;
                // With ro_auto_calc_price on, a typed amount sets the price as amount ÷ quantity.
                // For example, 120 ÷ 8 gives 15. A zero quantity leaves the price unchanged;
                // otherwise the typed amount is kept as it is.
                case "sub_amt":
                    if (SIString.TryStr(_htSysVar["ro_auto_calc_price"]) == "1")
                    {
                        decimal subQty = SIString.TryDec(dataRowView["real_qty"]);
                        if (subQty != 0)
                        {
                            dataRowView["valid_price"] = SIString.TryDec(dataRowView["sub_amt"]) / subQty;
                        }
                    }
                    break;
                default:
                    break;
            }
            // Every accepted edit marks the sheet as changed and refreshes the footer totals from
            // the view, including edits that fall to the default case.
            BindUnitNo2Combox();
            _isChange = true;

            dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);

            if (dgvDetail.TabIndex == 3 && e.ColumnIndex == 6)
            {
                dataRowView.EndEdit();
                dgvDetail.Refresh();
            }
            dataRowView.EndEdit();
            dgvDetail.Refresh();
        }

        #region ValiadData
        /// <summary>
        /// Checks the header before any cell edit and before saving, in order: required order,
        /// supplier given, supplier exists, supplier not frozen, branch given, and pay date not in
        /// the past. It stops at the first failure.
        /// </summary>
        protected override bool MasterDataValiad()
        {
            ucclOpertor.CheckData();          
            if (_htSysVar["must_order"].Equals("1") && string.IsNullOrEmpty(ucOrder.Value.Trim()))
            {
                MsgBox.Show("不允许无订单进货，请首先选择订单号！");
                return false;
            }
            if (string.IsNullOrEmpty(ucunSupcut.Value))
            {
                MsgBox.Show("请选择供应商！");
                return false;
            }
            // Existence is checked by supplier number alone, so a code typed in the box must be on
            // file even if it was never picked from the list.
            if (!_supcustInfoBll.Exists(new t_bd_supcust_info
            {
                supcust_no = ucunSupcut.Value
            }))
            {
                MsgBox.Show("供应商不存在！");
                return false;
            }
            // When IsOrderFlag reports the supplier as frozen, the code and name are cleared, so
            // the next attempt starts with no supplier.
            if (!string.IsNullOrEmpty(ucunSupcut.Value) && _supcustInfoBll.IsOrderFlag(ucunSupcut.Value))
            {
                MsgBox.Show("供应商[" + ucunSupcut.ObjName.Trim() + "]已被冻结业务，可到[供应商]中解除冻结！");
                ucunSupcut.Value = string.Empty;
                ucunSupcut.ObjName = string.Empty;
                return false;
            }
            // The branch box is required even though it is disabled in the designer; its value
            // comes from the sheet or the order.
            if (string.IsNullOrEmpty(ucBranchNo.Value))
            {
                MsgBox.Show("请选择仓库！");
                return false;
            }
            // TimeSpan.Days truncates toward zero. With the picker at today's midnight and the
            // time now 10:00, the difference is −10 hours, Days is 0 and the check passes.
            // Yesterday gives −34 hours, Days is −1, and the check fails unless pm_pay_date_notip
            // is not "0".
            if ((ucdtValidDate.DateValue - DateTime.Now).Days < 0 && _htSysVar["pm_pay_date_notip"].Equals("0"))
            {
                MessageBox.Show("付款日期不能小于当前日期！", AppInfo.AppName);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Cleans and checks the grid before saving. Row checks run only for new or saved sheets.
        /// Bundle splitting runs for every state.
        /// </summary>
        protected override bool DetailDataValiad()
        {
            bool isAsk = false;
            decimal BqQty = 0;
            decimal ZsQty = 0;
            // Approved sheets skip the row checks, since their grid is read-only.
            if (_sheetState == SheetState.Save || _sheetState == SheetState.Null)
            {
                string itemNo = string.Empty;
                decimal validPrice = 0;
                for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
                {
                    string sItemNo = SIString.TryStr(dgvDetail.DtSource.Rows[i]["item_no"]);
                    // Rows with no item code are marked deleted and skipped, so they are neither
                    // price-checked nor counted as bad quantities.
                    if (string.IsNullOrEmpty(sItemNo.Trim()))
                    {
                        dgvDetail.DtSource.Rows[i].Delete();
                        continue;
                    }
                    validPrice = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"].ToString().Trim());
                    // When pi_zero is "0", a zero price blocks the sheet and the message gives the
                    // 1-based row number. This check comes before the quantity check, so a row
                    // with zero quantity and zero price reports the price first.
                    if (validPrice == 0 && _htSysVar["pi_zero"].Equals("0"))
                    {
                        MsgBox.Show(string.Format("第{0}行进货价为0，请修改后再审核！", i + 1));
                        return false;
                    }
                    BqQty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"]);
                    ZsQty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["send_qty"]);
                    // An empty production date is skipped. Any date that is present must not be
                    // later than today.
                    if(dgvDetail.DtSource.Rows[i]["product_date"]!=null&&dgvDetail.DtSource.Rows[i]["product_date"]!=System.DBNull.Value)
                    {
                        // Only calendar dates are compared. A time later today still passes.
                        if (SIString.TryDateTime(dgvDetail.DtSource.Rows[i]["product_date"]).Value.Date > DateTime.Today)
                        {
                            MsgBox.Show(string.Format("第{0}行商品的生产日期不能大于当前日期！", i + 1));
                            return false;
                        }
                    }
                    itemNo = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                    if (!string.IsNullOrEmpty(itemNo))
                    {
                        // An item whose IsItemNomal result is "2" at this branch is refused, and
                        // the cursor moves to its code cell.
                        if (_itemInfoBll.IsItemNomal(GVar.BranchNo, itemNo) == "2")
                        {
                            dgvDetail.CurrentCell = dgvDetail["item_no", i];
                            MsgBox.Show("商品[" + itemNo + "]为淘汰商品,不允许发生业务!");
                            return false;
                        }
                        // The in_avg_notaud and ar_inprc_notaud rules block a price below the
                        // average or archive price, and ar_upprc_notaud blocks one above the
                        // archive price. For example, a price of 9 against an archive price of 10
                        // stops the save only when ar_inprc_notaud is "1".
                        if (SIString.TryStr(_htSysVar["in_avg_notaud"]) == "1" && validPrice < _itemInfoBll.GetAvgPrice(GVar.StockNo, itemNo))
                        {
                            MsgBox.Show(string.Format("第{0}行进货价低于商品的加权平均价,\r\n本提示可在[采购设置]中关闭！", i + 1));
                            return false;
                        }
                        if (SIString.TryStr(_htSysVar["ar_inprc_notaud"]) == "1" && validPrice < _itemInfoBll.GetItemInPrice(itemNo))
                        {
                            MsgBox.Show(string.Format("第{0}行进货价低于商品的进价,\r\n本提示可在[采购设置]中关闭！", i + 1));
                            return false;
                        }
                        if (SIString.TryStr(_htSysVar["ar_upprc_notaud"]) == "1" && validPrice > _itemInfoBll.GetItemInPrice(itemNo))
                        {
                            MsgBox.Show(string.Format("第{0}行进货价高于商品的进价,\r\n本提示可在[采购设置]中关闭！", i + 1));
                            return false;
                        }
                        // A row is bad when either quantity is negative or their sum is not
                        // positive. For example, 5 plus 0 passes, 0 plus 0 fails, and −1 plus 3
                        // fails.
                        if (BqQty < 0 || ZsQty < 0 || ZsQty + BqQty <= 0)
                        {
                            // The user is asked only once. Answering No focuses the first bad row
                            // and stops. Answering Yes removes that row and every later bad row
                            // without asking again.
                            if (!isAsk)
                            {
                                if (MsgBox.ShowYesNo(string.Format(" 当前单据存在数量异常或为零的商品[如：{0}]，\r\n 是否继续该操作? \r\n\r\n 选择<是>--将删除数量异常或为零的商品；\r\n 选择<否>--返回该操作！", itemNo))
                                    == DialogResult.No)
                                {
                                    dgvDetail.CurrentCell = dgvDetail["real_qty", i];
                                    return false;
                                }
                                isAsk = true;
                            }
                            if (i < dgvDetail.DtSource.Rows.Count)//注意,操作可能导致商品全部删光,dr.items_no[index] 就不能正常使用了
                            {
                                // After a removal, i is decremented so that the row which moves
                                // into slot i is checked next. For example, removing row 2 of 5
                                // means the old row 3 is checked as the new row 2.
                                dgvDetail.DtSource.Rows.RemoveAt(i);
                                dgvDetail.DtSource.AcceptChanges();
                                i--;
                            }
                        }
                        // If removals empty the grid, the save is refused with a request for at
                        // least one line.
                        if (dgvDetail.DtSource.Rows.Count <= 0)
                        {
                            MsgBox.Show("请至少输入一笔数据！");
                            return false;
                        }
                    }
                }
            }
            // The grid's pending row changes are settled before the bundle pass reads
            // DtSource.Rows.
            AcceptChanges();


            //捆绑商品拆分转换成成份商品,捆绑商品价格重新分配
            DataTable DtSplit = dgvDetail.DtSource.Clone();
            // Split rows are built in a clone of the grid's table, so they have the same columns.
            // They are only added to the grid once every row has been examined.
            bool haveSplit = false;
            //保存捆绑商品的主商品编号
            List<string> CombItemNo = new List<string>();
            // Each row's item is re-read by code. Only items whose combine_sta is "1" are split;
            // other rows pass through unchanged.
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                string sItemNo = SIString.TryStr(dr["item_no"]).Trim();
                decimal fQty = SIString.TryDec(dr["real_qty"]);
                decimal fTax = SIString.TryDec(dr["tax"]);
                decimal fValidPrice = SIString.TryDec(dr["valid_price"]);
                ListParams parms = new ListParams();
                parms.Add("item_no", ComparOperators.Equal, sItemNo);

                DataTable DtItem = _itemInfoBll.Select(parms);
                if (DtItem != null && DtItem.Rows.Count > 0)
                {
                    DataRow drItem = DtItem.Rows[0];
                    string itemComb = SIString.TryStr(drItem["combine_sta"]);

                    // The bundle's code is recorded in lower case, so that the removal pass can
                    // match codes regardless of case.
                    if (itemComb == "1")
                    {//捆绑商品拆分
                        haveSplit = true;
                        CombItemNo.Add(sItemNo.ToLower());
                        //加载拆分数据
                        BDItemCombsplitBll itemCombSplitBll = new BDItemCombsplitBll();
                        ListParams paramsCmb = new ListParams();
                        paramsCmb.Add("comb_item_no", ComparOperators.Equal, sItemNo);
                        DataTable dtCmb = itemCombSplitBll.Select(paramsCmb);
                        if (dtCmb != null && dtCmb.Rows.Count > 0)
                        {
                            // Component quantities are added up so that the bundle price can be
                            // shared per component unit.
                            decimal qtyRatioAll = new decimal(0);
                            foreach (DataRow item in dtCmb.Rows)
                            {
                                qtyRatioAll += SIString.TryDec(item["item_qty"]);
                            }

                            // The price per component unit is the bundle price ÷ the summed
                            // component quantities. For example, a bundle at 30 with components of
                            // quantity 2 and 1 gives 10 each. Five bundles then become 10 and 5
                            // units, worth 100 + 50 = 150 = 5 × 30.
                            decimal SpliterValidPrice = fValidPrice / qtyRatioAll;//成分商品的有效价格
                            foreach (DataRow item in dtCmb.Rows)
                            {
                                string itemNo = SIString.TryStr(item["item_no"]);
                                decimal BalanceQty = SIString.TryDec(item["item_qty"]);

                                //查询商品的详细信息
                                DataTable DtItemContent = _itemInfoBll.GetSingleInfoByBas(GVar.BranchNo, itemNo
                                                                                    , GPubClass.GetItemWhereModel());
                                if (DtItemContent != null && DtItemContent.Rows.Count > 0)
                                {
                                    DataRow RowContent = DtItemContent.Rows[0];
                                    //join
                                    decimal SplitQty = fQty * BalanceQty;
                                    // A component already on the sheet is merged: its existing
                                    // quantity is added to the split quantity, and its code is
                                    // listed so that its old row is removed. Quotes in the code
                                    // are doubled for the row filter.
                                    DataRow[] drs = dgvDetail.DtSource.Select(string.Format("item_no='{0}'", itemNo.Replace("'", "''")));
                                    if (drs != null && drs.Length > 0)
                                    {
                                        CombItemNo.Add(itemNo.ToLower());
                                        SplitQty = SIString.TryDec(drs[0]["real_qty"]) + SplitQty;
                                    }

                                    DataRow newdr = DtSplit.NewRow();
                                    newdr["item_no"] = RowContent["item_no"];
                                    newdr["item_subno"] = RowContent["item_subno"];
                                    newdr["item_rem"] = RowContent["item_rem"];
                                    newdr["item_name"] = RowContent["item_name"];
                                    newdr["unit_no"] = RowContent["unit_no"];
                                    newdr["unit_no2"] = RowContent["unit_no2"];
                                    newdr["unit_spec"] = RowContent["unit_spec"];
                                    newdr["item_size"] = RowContent["item_size"];
                                    newdr["item_clsname"] = RowContent["item_clsname"];
                                    newdr["real_qty"] = SplitQty;
                                    // The unit quantity uses the component's unit_spec, or equals
                                    // the quantity when unit_spec is 0. For example, 10 units with
                                    // unit_spec 5 gives 2.
                                    newdr["large_qty"] = SIString.TryDec(newdr["unit_spec"]) == 0 ? SplitQty : SplitQty / SIString.TryDec(newdr["unit_spec"]);
                                    newdr["valid_price"] = SpliterValidPrice;
                                    newdr["sub_amt"] = SplitQty * SpliterValidPrice;
                                    newdr["sale_price"] = RowContent["sale_price"];
                                    newdr["tax"] = RowContent["purchase_tax"];
                                    newdr["item_unitcode"] = RowContent["item_unitcode"];
                                    DtSplit.Rows.Add(newdr);
                                }
                            }
                        }
                    }
                }
            }

            // The user is told about the conversion. Bundle rows and merged component rows are
            // removed, and the split rows are then appended.
            if (haveSplit)
            {
                MsgBox.Show("捆绑商品将被转换成成份商品！");
                if (dgvDetail.DtSource.Rows.Count > 0)
                {
                    // Rows are removed from the end backwards, so that removing one does not shift
                    // the indexes still to be visited.
                    for (int i = dgvDetail.DtSource.Rows.Count - 1; i >= 0; i--)
                    {
                        string item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                        if (CombItemNo.Contains(item_no.ToLower()))
                        {
                            dgvDetail.DtSource.Rows.RemoveAt(i);
                        }
                    }
                    dgvDetail.DtSource.AcceptChanges();
                }

                // Only the listed fields are copied to the new rows. send_qty, orgi_price, memo,
                // product_date and ph are not set on split rows.
                foreach (DataRow item in DtSplit.Rows)
                {
                    DataRow newdr = dgvDetail.DtSource.NewRow();
                    newdr["item_no"] = item["item_no"];
                    newdr["item_subno"] = item["item_subno"];
                    newdr["item_rem"] = item["item_rem"];
                    newdr["item_name"] = item["item_name"];
                    newdr["unit_no"] = item["unit_no"];
                    newdr["unit_no2"] = item["unit_no2"];
                    newdr["unit_spec"] = item["unit_spec"];
                    newdr["item_size"] = item["item_size"];
                    newdr["item_clsname"] = item["item_clsname"];
                    newdr["real_qty"] = item["real_qty"];
                    newdr["large_qty"] = item["large_qty"];
                    newdr["valid_price"] = item["valid_price"];
                    newdr["sub_amt"] = item["sub_amt"];
                    newdr["sale_price"] = item["sale_price"];
                    newdr["tax"] = item["tax"];
                    newdr["item_unitcode"] = item["item_unitcode"];
                    dgvDetail.DtSource.Rows.Add(newdr);
                }
                dgvDetail.DtSource.AcceptChanges();
                BindUnitNo2Combox();
            }
           
            return true;
        }
        #endregion

        /// <summary>
        /// Builds the header entity from the controls. A new sheet gets a fresh entity; otherwise
        /// the loaded _domainModel is updated in place.
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            AcceptChanges();

            t_pm_sheet_master masterEntity;
            if (_sheetState == SheetState.Null)
            {
                masterEntity = new t_pm_sheet_master();
            }
            else
            {
                masterEntity = (t_pm_sheet_master)_domainModel;
            }

            masterEntity.trans_no = _transNo.ToString();
            masterEntity.db_no = "+";//UNIONSPX区分收入，付出
            masterEntity.branch_no = ucBranchNo.Value;
            masterEntity.voucher_no = ucOrder.Value.Trim();//关联订单
            masterEntity.supcust_no = ucunSupcut.Value;
            // approve_flag is defaulted to "0" only when it is empty, so saving an existing sheet
            // keeps its stored approval flag.
            if (string.IsNullOrEmpty(masterEntity.approve_flag))
            {
                masterEntity.approve_flag = "0";
            }
            // oper_id and oper_date are overwritten with the current operator and time on every
            // save, not only when the sheet is created.
            masterEntity.oper_id = GOper.OperId;
            masterEntity.oper_date = DateTime.Now;
            masterEntity.modified_id = GOper.OperId;
            masterEntity.modified_date = DateTime.Now;
            masterEntity.pay_date = ucdtValidDate.DateValue;//付款日期
            masterEntity.valid_date = ucValid.DateValue;
            // order_amt is read from the hidden order-amount box, which InitSheetMaster fills from
            // the stored sheet.
            masterEntity.order_amt = txtOrderAmt.DecValue;
            masterEntity.order_status = "0";//正常使用
            masterEntity.order_man = ucclOpertor.Value;
            masterEntity.memo = txtMemo.Text.Trim();

            return masterEntity;
        }

        /// <summary>
        /// Builds one detail entity per coded row and totals sheet_amt on the master. The amounts
        /// are recomputed here rather than taken from the grid.
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_pm_sheet_master pmSheetMaster = (t_pm_sheet_master)masterEntity;
            List<IEntity> entities = new List<IEntity>();
            // sheet_amt is reset before summing, so repeated calls on the same master do not add
            // twice.
            pmSheetMaster.sheet_amt = 0;
            t_pm_sheet_detail pmSheetDetail;
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                // Rows with an empty item code are skipped, and so add nothing to sheet_amt.
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    // flow_id is carried over from the grid row, so existing lines keep their ids.
                    // Numeric fields go through TryDec.
                    pmSheetDetail = new t_pm_sheet_detail
                    {
                        sheet_no = pmSheetMaster.sheet_no,
                        flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                        item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"].ToString()),
                        large_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["large_qty"].ToString()),
                        send_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["send_qty"].ToString()),
                        orgi_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["orgi_price"].ToString()),
                        sale_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sale_price"].ToString()),
                        valid_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"].ToString()),
                        tax = SIString.TryDec(dgvDetail.DtSource.Rows[i]["tax"].ToString()),
                        memo = SIString.TryStr(dgvDetail.DtSource.Rows[i]["memo"].ToString()),

                        //history 20090409 增加生产日期与批号
                        product_date = SIString.TryDateTime(dgvDetail.DtSource.Rows[i]["product_date"]),
                        ph = SIString.TryStr(dgvDetail.DtSource.Rows[i]["ph"]),
                        item_unitcode = SIString.TryStr(dgvDetail.DtSource.Rows[i]["item_unitcode"]),
                        unit_no2 = SIString.TryStr(dgvDetail.DtSource.Rows[i]["unit_no2"])
                    };

                    //原来存储过程中,未存储此项,因此添加.
                    pmSheetDetail.sub_amt = pmSheetDetail.real_qty * pmSheetDetail.valid_price;
                    // The total uses the recomputed line amounts. For example, lines of 3 × 2.5
                    // and 4 × 1 give sheet_amt 11.5, even if a grid sub_amt was edited to a
                    // different value.
                    pmSheetMaster.sheet_amt += pmSheetDetail.sub_amt;
                    entities.Add(pmSheetDetail);
                }
            }
            return entities;
        }

        #region 按框导入商品的数据准备
        /// <summary>
        /// 商品选择窗体返回事件
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // Adds the items chosen in the item picker as zero-quantity rows, with the same
            // main-item mapping, duplicate checks and screening as typed entry.
            if (e.DataGridViewRows.Count <= 0)
                return;

            // A trailing blank row is removed first, so that picked items are appended after the
            // real rows and not below an empty one.
            if (dgvDetail.Rows.Count > 0 && (dgvDetail.DtSource.Rows[dgvDetail.Rows.Count - 1]["item_no"].ToString() == ""))
            {
                dgvDetail.DtSource.Rows.RemoveAt(dgvDetail.Rows.Count - 1);
            }
            AcceptChanges();
            string sItemNo = string.Empty;
            // The picker rows are walked from last to first, so they are appended in that reverse
            // order.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                sItemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                string itemName = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                string itemRem = e.DataGridViewRows[i].Cells["item_rem"].Value.ToString();
                string unitNo = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                string unitNo2 = e.DataGridViewRows[i].Cells["unit_no2"].Value.ToString();
                string unitSpec = e.DataGridViewRows[i].Cells["unit_spec"].Value.ToString();
                string itemSubNo = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                string itemClass = e.DataGridViewRows[i].Cells["item_clsname"].Value.ToString();
                decimal salePrice = SIString.TryDec(e.DataGridViewRows[i].Cells["sale_price"].Value);
                decimal orgiPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["price"].Value);
                decimal validPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["price"].Value);
                string itemsize = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                string purchasespec = e.DataGridViewRows[i].Cells["purchase_spec"].Value.ToString();
                decimal tax = SIString.TryDec(e.DataGridViewRows[i].Cells["purchase_tax"].Value);
                string saleFlag = e.DataGridViewRows[i].Cells["sale_flag"].Value.ToString();
                string status = e.DataGridViewRows[i].Cells["status"].Value.ToString();
                string supFlag = SIString.TryStr(e.DataGridViewRows[i].Cells["item_sup_flag"].Value);
                string itemUnitCode = e.DataGridViewRows[i].Cells["item_unitcode"].Value.ToString();

                string sCodeOrder = string.Empty;
                // GetAutoItemNo also reports the main item's code order in sCodeOrder. The value
                // "2" is refused below as an eliminated main item.
                string zzitemNo = GCommonBll.GetAutoItemNo(sItemNo, out sCodeOrder);
                if (!string.IsNullOrEmpty(zzitemNo))
                {
                    // A main item already on the sheet is skipped with a message that gives its
                    // row.
                    if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", zzitemNo)).Length > 0)
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入",
                                    sItemNo, zzitemNo, FindSameItem(zzitemNo, -1)));
                        continue;
                    }
                    if (sCodeOrder.Trim() == "2")
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", sItemNo, zzitemNo));
                        continue;
                    }

                    // For a derived code, the row data is replaced with the main item's record at
                    // this branch and supplier. The secondary unit and unit code are cleared and
                    // unit_spec becomes "1"; tax is still read from the picked row.
                    DataTable dtItemContent = _itemInfoBll.GetSingleInfoByPur(GVar.BranchNo, ucunSupcut.Value.Trim(), zzitemNo, GPubClass.GetItemWhereModel());
                    if (dtItemContent != null && dtItemContent.Rows.Count > 0)
                    {
                        DataRow row = dtItemContent.Rows[0];

                        zzitemNo = row["item_no"].ToString().Trim();
                        itemName = row["item_name"].ToString().Trim();
                        itemRem = row["item_rem"].ToString().Trim();
                        unitNo = row["unit_no"].ToString().Trim();
                        unitNo2 = string.Empty;
                        unitSpec = "1";
                        itemsize = row["item_size"].ToString().Trim();
                        itemSubNo = row["item_subno"].ToString().Trim();
                        purchasespec = row["purchase_spec"].ToString().Trim();
                        itemClass = row["item_clsname"].ToString().Trim();
                        salePrice = SIString.TryDec(row["sale_price"]);
                        orgiPrice = SIString.TryDec(row["price"]);
                        validPrice = SIString.TryDec(row["price"]);
                        tax = SIString.TryDec(e.DataGridViewRows[i].Cells["purchase_tax"].Value);
                        saleFlag = row["sale_flag"].ToString().Trim();
                        status = row["status"].ToString().Trim();
                        itemUnitCode = string.Empty;
                    }
                    else
                    {
                        // A main item that is not found clears zzitemNo, so the picked code is
                        // then handled as an ordinary item.
                        zzitemNo = string.Empty;
                    }
                }
                // A plain code already on the sheet is skipped with its row number.
                if (string.IsNullOrEmpty(zzitemNo) && dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", sItemNo)).Length > 0)
                {
                    MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入",
                               sItemNo, FindSameItem(sItemNo, -1)));
                    continue;
                }

                // Picked items are refused for the joint-operation flag, sale_flag "2" and status
                // "0". Stock management is not checked here, and refusals only show a message and
                // add nothing.
                if (supFlag.ToUpper() == "C")
                {
                    MsgBox.Show(string.Format("商品[{0}]是联营商品,不允许发生业务!",
                            sItemNo));
                }
                else if (saleFlag == "2")
                {
                    if (string.IsNullOrEmpty(zzitemNo))
                    {
                        MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许发生业务!",
                                sItemNo));
                    }
                    else
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许发生业务!",
                                sItemNo, zzitemNo));
                    }
                }
                else if (status == "0")
                {
                    if (string.IsNullOrEmpty(zzitemNo))
                    {
                        MsgBox.Show(string.Format("商品[{0}]为停购商品,不允许发生业务!",
                                sItemNo));
                    }
                    else
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为停购商品,不允许发生业务!",
                                sItemNo, zzitemNo));
                    }
                }
                else
                {
                    // An accepted item is added with zero quantity, gift and amount, and with its
                    // archive price as both orgi_price and valid_price.
                    if (!string.IsNullOrEmpty(zzitemNo))
                    {
                        sItemNo = zzitemNo;
                    }
                    DataRow newdr = dgvDetail.DtSource.NewRow();
                    newdr = dgvDetail.DtSource.NewRow();
                    newdr["item_no"] = sItemNo;
                    newdr["item_name"] = itemName;
                    newdr["item_rem"] = itemRem;
                    newdr["unit_no"] = unitNo;
                    newdr["unit_no2"] = unitNo2;
                    newdr["unit_spec"] = unitSpec;
                    newdr["item_subno"] = itemSubNo;
                    newdr["item_clsname"] = itemClass;
                    newdr["sale_price"] = salePrice;
                    newdr["orgi_price"] = orgiPrice;
                    newdr["valid_price"] = validPrice;
                    newdr["item_size"] = itemsize;
                    newdr["purchase_spec"] = purchasespec;
                    newdr["real_qty"] = 0;
                    newdr["send_qty"] = 0;
                    newdr["tax"] = tax;
                    newdr["sub_amt"] = 0;
                    newdr["large_qty"] = 0;
                    newdr["item_unitcode"] = itemUnitCode;
                    dgvDetail.DtSource.Rows.Add(newdr);
                    _isChange = true;
                }
            }
            dgvDetail.DtSource.AcceptChanges();
            dgvDetail.DataBind();
            BindUnitNo2Combox();
            //添加单行商品-自动聚焦到此行
            if (e.DataGridViewRows.Count == 1 && dgvDetail.Rows.Count > 0)
            {
                // When a single item was picked, focus moves to the last grid row's code cell. If
                // a scale is attached and that item is measured, the weighing action starts.
                dgvDetail.CurrentCell = dgvDetail["item_no", dgvDetail.Rows.Count - 1];
                #region 计量秤套驱
                if (BalanceFatory.Balance != BalanceType.None
                    && _itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo, dgvDetail.CurrentRow.Cells["item_no"].Value.ToString()) == "1")
                {
                    btnWeight_Click(null, null);
                }
                #endregion
            }
        }
        #endregion

        #region 打印处理(Excel和报表)
        /// <summary>
        /// Fills the print parameters from the header controls and prints through PrintSheet2.
        /// Operator codes are printed with names when they can be looked up.
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            _printInitData.PrintSheetType = PrintSheetTypeEnum.FrmSheetPI;
            _printInitData.PrintReportName = "采购收货单";
            _printInitData.DgvCols = dgvDetail.ListColumn;
            // sheet_status prints the saved label only for state Save. Any other state, including
            // a new unsaved sheet, prints the approved label.
            _printInitData.ParamterValues = new Dictionary<string, object>();
            //单据号_
            _printInitData.ParamterValues.Add("sheet_no", uctlSheetNo.Value);
            //操作日期_
            _printInitData.ParamterValues.Add("oper_date", uctvOperDate.Value);
            //审核日期_
            _printInitData.ParamterValues.Add("work_date", uctvWorkDate.Value);

            _printInitData.ParamterValues.Add("print_title", _printInitData.PrintReportName);
            //备注
            _printInitData.ParamterValues.Add("memo", txtMemo.Text);
            //单据状态
            _printInitData.ParamterValues.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");
            //供应商名称
            _printInitData.ParamterValues.Add("sup_name", ucunSupcut.ObjName);
            //订单号
            _printInitData.ParamterValues.Add("order_no", ucOrder.Value);
            //采购金额
            _printInitData.ParamterValues.Add("order_amt", txtOrderAmt.Text);
            //付款日期
            _printInitData.ParamterValues.Add("pay_date", ucdtValidDate.DateValue.ToShortDateString());

            // oper_id is the operator logged in now, while operatorName below comes from the maker
            // shown on the sheet, so the two can differ.
            _printInitData.ParamterValues.Add("oper_id", string.Format("{0} {1}", GOper.OperId, GOper.OperName));
            _printInitData.ParamterValues.Add("branch_name", string.Format("{0} {1}", ucBranchNo.Value, ucBranchNo.ObjName));
            OperatorBll operBll = new OperatorBll();
            t_sys_operator _opertor = new t_sys_operator();
            // Each lookup falls back to the raw code when GetOperatorInfo returns null, so an
            // unknown or empty code still prints as typed.
            _opertor = operBll.GetOperatorInfo(uctvOperId.Value);
            _printInitData.ParamterValues.Add("operatorName",
                _opertor == null ? uctvOperId.Value : string.Format("{0} {1}", _opertor.oper_id, _opertor.oper_name));

            _opertor = operBll.GetOperatorInfo(uctvConfirmMan.Value);
            _printInitData.ParamterValues.Add("confirm_man",
                _opertor == null ? uctvConfirmMan.Value : string.Format("{0} {1}", _opertor.oper_id, _opertor.oper_name));

            _opertor = operBll.GetOperatorInfo(ucclOpertor.Value);
            _printInitData.ParamterValues.Add("order_man",
            _opertor == null ? ucclOpertor.Value : string.Format("{0} {1}", _opertor.oper_id, _opertor.oper_name));
            PrintSheet2.PrintSheet(_printInitData);
        }
        #endregion

        /// <summary>
        /// Builds a receipt-printer layout: a title, header lines, one line per grid row with
        /// price, quantity and amount, totals, and signature lines. Every field is padded to the
        /// PrintInfo column widths.
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> _printList = new List<PrintString>();

            _printList.Add(new PrintString(Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            _printList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            _printList.Add(new PrintString("供 应 商:" + ucunSupcut.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            _printList.Add(new PrintString("收货分店:" + ucBranchNo.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            _printList.Add(new PrintString("订 单 号:" + ucOrder.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            _printList.Add(new PrintString("时    间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            GPrinter.GetDetailTitle(_printList);
            string sLine = string.Empty;
            string sPrintFlag = "0";
            try
            {
                // If the parameter read fails, the exception is ignored and the flag stays "0".
                sPrintFlag = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception) { }
            string sTrstr;
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                sLine = string.Empty;
                sTrstr = SIString.TryStr(dr["item_no"]) + "/" + SIString.TryStr(dr["item_name"]);
                // With sheet_posprint "0", the self-code is printed before the name; any other
                // value prints the item number.
                if (sPrintFlag == "0")
                {
                    sTrstr = SIString.TryStr(dr["item_subno"]) + "/" + SIString.TryStr(dr["item_name"]);
                }
                sLine = PrintString.PrintStrAlignEx(sTrstr, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                //单价
                sLine += PrintString.PrintStrAlignEx(SIString.TryDec(dr["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                //数量
                sLine += PrintString.PrintStrAlignEx(SIString.TryDec(dr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                //金额
                sLine += PrintString.PrintStrAlignEx(SIString.TryDec(dr["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);

                _printList.Add(new PrintString(sLine));
            }
            _printList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            // The totals line sums real_qty and sub_amt over the grid table and leaves the price
            // column blank.
            sLine = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            sLine += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            sLine += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            sLine += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
            _printList.Add(new PrintString(sLine));
            _printList.Add(new PrintString(string.Empty));
            _printList.Add(new PrintString("业 务 员:"));
            _printList.Add(new PrintString(string.Empty));
            _printList.Add(new PrintString("收货签名:"));
            _printList.Add(new PrintString(string.Empty));
            return _printList;
        }


        #region 导出信息到Excel 相关函数重写
        /// <summary>
        /// Columns the expression editor may write to. sale_price can be used in expressions but is
        /// not in this list, so it cannot be a target.
        /// </summary>
        protected override List<string> GetEditExprEditCol()
        {
            return new List<string>() { "real_qty", "large_qty", "valid_price", "send_qty", "tax" };
        }
        /// <summary>
        /// Columns that may appear inside an expression: the editable ones plus sale_price.
        /// </summary>
        protected override List<string> GetEditExprCanUseCol()
        {
            return new List<string>() 
            { "real_qty", "large_qty", "valid_price", "send_qty", "tax", "sale_price" };
        }
        /// <summary>
        /// After an expression changes a column, the cell-end handler is replayed for every grid
        /// row in that column. Derived fields such as large_qty and sub_amt are recomputed the same
        /// way as for a hand edit.
        /// </summary>
        protected override void frm_EditExprApplyBack(string editColName)
        {
            foreach (DataGridViewRow row in dgvDetail.Rows)
            {
                DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(
                            dgvDetail.Columns[editColName].Index, row.Index);
                dgvDetail_CellEndEdit(dgvDetail, e);
            }
        }
        #endregion

        /// <summary>
        /// 采购收货单按框导入的商品数据，
        /// 方便这个商品的数据进入这张单据
        /// 考虑到很多类都是一样的，所以写为虚函数
        /// 在_BaseSheet中重写即可
        /// </summary>
        /// <param name="dtIn">用于导入的商品数据</param>
        protected override void NewImportS3(DataTable dtIn)
        {
            // Converts an imported code-and-quantity table into rows of _DtImprot. Lines that
            // cannot be used go to _DtNotImport with a reason. An empty or null table does
            // nothing.
            if (dtIn == null || dtIn.Rows.Count == 0)
            {
                return;
            }
            // All imported codes go into one IN list, so av is fetched by a single query.
            string sCds = GenWhereIn(dtIn);
            //获取查询条件，调用新的函数获取数据
            t_bd_item_info_select pModel = GPubClass.GetItemWhereModel();
            // A line matches on either the item number or a unit barcode, with surrounding spaces
            // trimmed on both sides of the comparison.
            pModel.LastWhereSql = string.Format(" AND (RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0}) OR RTRIM(LTRIM(t_bd_item_much_unit.item_unitcode)) in ({0}))", sCds);
            av = _itemInfoBll.GetItemInfoByPur(GVar.BranchNo, ucunSupcut.Value.Trim(), pModel);
            foreach (DataRow drIn in dtIn.Rows)
            {
                //根据数量及货号，查询需要放入的数据
                string sItemNo = drIn["item_no"].ToString().Trim();
                decimal real_qty = SIString.TryDec(drIn["qty"]);

                // A code already in _DtImprot adds to the existing quantity instead of creating a
                // new row. For example, lines of 5 and 3 give 8; with unit_spec 4, large_qty is 2,
                // and at 1.5 sub_amt is 12.
                if (_DtImprot.Columns.Contains("real_qty"))
                {//如果商品重复，那么数量叠加
                    DataRow[] rowsZd = _DtImprot.Select(string.Format("item_no='{0}' OR item_unitcode='{0}'", sItemNo.Replace("'", "''")));
                    if (rowsZd != null && rowsZd.Length > 0)
                    {
                        rowsZd[0]["real_qty"] = SIString.TryDec(rowsZd[0]["real_qty"]) + real_qty;
                        rowsZd[0]["large_qty"] = SIString.TryDec(rowsZd[0]["unit_spec"]) == 0 ? SIString.TryDec(rowsZd[0]["real_qty"]) : SIString.TryDec(rowsZd[0]["real_qty"]) / SIString.TryDec(rowsZd[0]["unit_spec"]);
                        rowsZd[0]["sub_amt"] = SIString.TryDec(rowsZd[0]["real_qty"]) * SIString.TryDec(rowsZd[0]["valid_price"]);
                        continue;
                    }
                }                
                // When a code matches several records, the one with the lowest code_order is used.
                DataRow[] rows = av.Select(string.Format("item_no='{0}' OR item_unitcode='{0}'", sItemNo.Replace("'", "''")), "code_order asc");

                if (rows != null && rows.Length > 0)
                {
                    string SupFlag = rows[0]["item_sup_flag"].ToString().Trim();

                    if (SupFlag.ToUpper() == "C")
                    {
                        _DtNotImport.Rows.Add(new Object[] { sItemNo, "商品为联营商品,不允许发生业务!" });
                        continue;
                    }

                    string saleFlag = rows[0]["sale_flag"].ToString().Trim();
                    if (saleFlag == "2")
                    {
                        _DtNotImport.Rows.Add(new Object[] { sItemNo, "商品为淘汰商品!" });
                        continue;
                    }

                    // Here item_stock "1" rejects the line without the status and sale_flag
                    // exception used for typed entry.
                    string itemStock = rows[0]["item_stock"].ToString().Trim();
                    if (itemStock == "1")
                    {
                        _DtNotImport.Rows.Add(new Object[] { sItemNo, "商品不管理库存,不允许发生业务!" });
                        continue;
                    }

                    string itemStatus = rows[0]["status"].ToString().Trim();

                    if (itemStatus == "0")
                    {
                        _DtNotImport.Rows.Add(new Object[] { sItemNo, "商品为停购商品,不允许发生业务!" });
                        continue;
                    }

                    DataRow dr = _DtImprot.NewRow();
                    dr["item_no"] = rows[0]["item_no"].ToString().Trim();
                    dr["item_name"] = rows[0]["item_name"].ToString().Trim();
                    dr["item_rem"] = rows[0]["item_rem"].ToString().Trim();
                    dr["unit_no"] = rows[0]["unit_no"];
                    dr["unit_no2"] = rows[0]["unit_no2"];
                    dr["unit_spec"] = rows[0]["unit_spec"];
                    dr["item_size"] = rows[0]["item_size"];
                    dr["item_subno"] = rows[0]["item_subno"];
                    dr["purchase_spec"] = rows[0]["purchase_spec"];
                    dr["item_clsname"] = rows[0]["item_clsname"];
                    dr["sale_price"] = rows[0]["sale_price"];
                    dr["orgi_price"] = rows[0]["price"];
                    // A non-zero imported price is used as valid_price; a zero or missing one
                    // falls back to the archive price. orgi_price is always the archive price.
                    dr["valid_price"] = SIString.TryDec(drIn["price"]) == 0 ? rows[0]["price"] : drIn["price"];
                    dr["real_qty"] = real_qty;
                    dr["send_qty"] = 0;
                    // The unit quantity divides by unit_spec, or equals real_qty when unit_spec is
                    // 0.
                    dr["large_qty"] = SIString.TryDec(dr["unit_spec"]) == 0 ? real_qty : real_qty / SIString.TryDec(dr["unit_spec"]);
                    dr["tax"] = rows[0]["purchase_tax"];
                    dr["sub_amt"] = real_qty * SIString.TryDec(dr["valid_price"]);
                    dr["memo"] = string.Empty;
                    dr["item_unitcode"] = rows[0]["item_unitcode"];
                    _DtImprot.Rows.Add(dr);
                }
                else
                {
                    // A code with no match in av is listed as not imported with a single combined
                    // reason.
                    _DtNotImport.Rows.Add(new Object[] { sItemNo, "商品不存在或为淘汰商品！" });
                }
            }
        }

        /// <summary>
        /// Scale parameters are set up once when the form loads, before any weighing action can
        /// run.
        /// </summary>
        protected override void InitOnceOnLoad()
        {
            //初始化电子秤参数
            InitParams.InitElectronicScaleParams();
        }

        /// <summary>
        /// Sets the supplier code on the supplier selector, for callers that choose the supplier
        /// from outside the form.
        /// </summary>
        protected override void SetSupplyValue(string supplyNo)
        {
            ucunSupcut.RealValue = supplyNo;
        }
    }
}
