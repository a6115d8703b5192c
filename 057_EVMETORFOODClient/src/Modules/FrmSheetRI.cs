/*
 * Runs a return sheet form built on FrmSheet. The constructor sets the sheet type, the empty
 * master model and the shared BLL, loads system parameters into _htSysVar and, on small screens,
 * moves the header controls into a narrower layout. InitSheetMaster either starts a blank sheet or
 * loads one by _sheetNo, fills the header controls and binds the detail grid through the same BLL.
 * Cell edits recompute each row's price, quantity and amount fields, and the validation overrides
 * run before saving; they can drop zero-quantity rows or replace bundle items with their
 * components. GetMasterEntityData and GetDetailEntityData turn the controls and rows into
 * entities, and the print overrides read the same controls.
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
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.Template;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmSheetRI : FrmSheet
    {
        /// <summary>
        /// The constructor also assigns this instance to _baseSheetBll, so base-class calls and
        /// this class's own calls such as GetEntity and GetDataBySheetNo reach the same object.
        /// </summary>
        private WMSheetMasterBll _wMSheetMasterBll = new WMSheetMasterBll();

        /// <summary>
        /// Used for every item lookup here: single-item fetch on cell edit, price refresh for a
        /// customer, weighted average price, bundle detection and the import query.
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        private BDBaseCodeBll _baseInfoBll = new BDBaseCodeBll();
        private BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();

        /// <summary>
        /// Holds parameter name to value pairs. The constructor seeds the keys this class reads
        /// before GCommonBll.GetSysParm fills the table, so later reads such as
        /// _htSysVar["rtn_by_sheet"].Equals("1") find an entry instead of null.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();
        /// <summary>
        /// Computed once in the constructor from wm_price_lbdctrl; only LastCheckBeforeApprove
        /// reads it.
        /// </summary>
        bool _priceCheck;


        /// <summary>
        /// 构造方法
        /// </summary>
        public FrmSheetRI()
        {
            // These three assignments give the FrmSheet base the sheet type, a master model to
            // start from and the BLL it uses, including the _baseSheetBll.GetDataBySheetNo call in
            // InitSheetMaster.
            _transNo = SheetTransNo.RI;
            _domainModel = new t_wm_sheet_master();
            _baseSheetBll = _wMSheetMasterBll;

            // Defaults as the code reads them: rtn_by_sheet "1" demands an order number and blocks
            // manual item entry; prompt_out_avg "0" turns on the above-average price warning;
            // branch_order_disp_item_subno "0" leaves the item_subno column hidden;
            // wm_price_lbdctrl "0" leaves the approval price check off.
            _htSysVar.Add("rtn_by_sheet", "1");
            _htSysVar.Add("prompt_out_avg", "0");
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            _htSysVar.Add("wm_price_lbdctrl", "0");
            // Reads the stored values for the "000" code into the seeded table.
            GCommonBll.GetSysParm("000", _htSysVar);
            // Only the exact string "1" turns the check on; any other stored value leaves
            // _priceCheck false.
            _priceCheck = _htSysVar["wm_price_lbdctrl"].TryStr() == "1";

            // InitializeComponent has to run before the block below, because that block changes
            // properties of the controls it creates.
            InitializeComponent();
            // 低分辨率下重新布局主表控件
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            // Either dimension at or below the limit picks the compact layout. A 1024x600 screen
            // qualifies because its height equals 600; a 1280x720 screen does not.
            if (bounds.Width <= 800 || bounds.Height <= 600)
            {
                // The compact layout repeats the designer settings and changes only widths and
                // positions, so a property added in the designer for these controls should also be
                // checked here.
                lbmeno.Anchor = AnchorStyles.Left;
                lbmeno.AutoSize = true;
                lbmeno.BackColor = Color.Transparent;
                lbmeno.Location = new System.Drawing.Point(12, 143);
                lbmeno.Name = "lbmeno";
                lbmeno.Size = new System.Drawing.Size(59, 12);
                lbmeno.TabIndex = 49;
                lbmeno.Text = "备    注:";
                lbmeno.UserProperty = "";

                // uctlSheetNo
                this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
                // The sheet number box shrinks from 635 to 515 wide, so it ends before the
                // right-hand read-only column, which moves from x 736 to x 596 in this layout.
                this.uctlSheetNo.CtlWidth = 515;
                this.uctlSheetNo.isReadOnly = true;
                this.uctlSheetNo.Location = new System.Drawing.Point(69, 30);
                this.uctlSheetNo.Name = "uctlSheetNo";
                this.uctlSheetNo.Size = new System.Drawing.Size(522, 22);
                this.uctlSheetNo.TabIndex = 1;
                this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.uctlSheetNo.Value = "";
                // lbSheetNo
                lbSheetNo.Anchor = AnchorStyles.Left;
                this.lbSheetNo.AutoSize = true;
                this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
                this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.lbSheetNo.Location = new System.Drawing.Point(8, 38);
                this.lbSheetNo.Name = "lbSheetNo";
                this.lbSheetNo.Size = new System.Drawing.Size(65, 12);
                this.lbSheetNo.TabIndex = 43;
                this.lbSheetNo.Text = "单 据 号:";
                this.lbSheetNo.UserProperty = "";

                // ucdtValidDate
                this.ucdtValidDate.Anchor = AnchorStyles.Left;
                // The pay date picker moves left from x 525 to x 314 and its input narrows from
                // 120 to 89, so it fits beside the narrower customer picker.
                this.ucdtValidDate.CtlWidth = 89;
                this.ucdtValidDate.CustomFormat = "yyyy-MM-dd";
                this.ucdtValidDate.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
                this.ucdtValidDate.EndDate = false;
                this.ucdtValidDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                this.ucdtValidDate.IsEnable = true;
                this.ucdtValidDate.Location = new System.Drawing.Point(314, 56);
                this.ucdtValidDate.Name = "ucdtValidDate";
                this.ucdtValidDate.Size = new System.Drawing.Size(201, 23);
                this.ucdtValidDate.TabIndex = 4;
                this.ucdtValidDate.Title = "付款日期:";
                // txtMemo
                this.txtMemo.Anchor = AnchorStyles.Left;
                this.txtMemo.ByteCount = 60;
                this.txtMemo.ImeMode = ImeMode.NoControl;
                this.txtMemo.Location = new System.Drawing.Point(72, 137);
                this.txtMemo.MaxLength = 30;
                this.txtMemo.Name = "txtMemo";
                this.txtMemo.Size = new System.Drawing.Size(516, 21);
                this.txtMemo.TabIndex = 8;

                // ucOrder
                this.ucOrder.Anchor = AnchorStyles.Left;
                // The order picker narrows from 205 to 175 and moves to x 316 to line up with the
                // pay date picker above it.
                this.ucOrder.Ctl1Width = 175;
                this.ucOrder.Ctl2Width = 0;
                this.ucOrder.isButtonEnable = true;
                this.ucOrder.isEnable = false;
                this.ucOrder.IsValidate = false;
                this.ucOrder.Location = new System.Drawing.Point(316, 111);
                this.ucOrder.Name = "ucOrder";
                this.ucOrder.ObjName = "";
                this.ucOrder.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SI_PROMOTE_ORDER;
                this.ucOrder.Size = new System.Drawing.Size(274, 23);
                this.ucOrder.TabIndex = 6;
                this.ucOrder.Title = "订 单 号:";
                this.ucOrder.Value = "";

                // uctvOperId
                this.uctvOperId.Anchor = AnchorStyles.Left;
                this.uctvOperId.ByteCount = 20000;
                this.uctvOperId.CtlWidth = 120;
                this.uctvOperId.isReadOnly = true;
                // The four read-only fields for creator, creation date, approver and approval date
                // stack at x 596, at y 30, 56, 83 and 111.
                this.uctvOperId.Location = new System.Drawing.Point(596, 30);
                this.uctvOperId.Name = "uctvOperId";
                this.uctvOperId.PasswordChar = '\0';
                this.uctvOperId.Size = new System.Drawing.Size(187, 30);
                this.uctvOperId.TabIndex = 60;
                this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvOperId.Title = "制 单 人:";
                this.uctvOperId.txtEnabled = true;
                this.uctvOperId.Value = "";
                // uctvOperDate
                this.uctvOperDate.Anchor = AnchorStyles.Left;
                this.uctvOperDate.ByteCount = 20000;
                this.uctvOperDate.CtlWidth = 120;
                this.uctvOperDate.isReadOnly = true;
                this.uctvOperDate.Location = new System.Drawing.Point(596, 56);
                this.uctvOperDate.Name = "uctvOperDate";
                this.uctvOperDate.PasswordChar = '\0';
                this.uctvOperDate.Size = new System.Drawing.Size(185, 30);
                this.uctvOperDate.TabIndex = 61;
                this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvOperDate.Title = "制单日期:";
                this.uctvOperDate.txtEnabled = true;
                this.uctvOperDate.Value = "";
                // uctvConfirmMan
                this.uctvConfirmMan.Anchor = AnchorStyles.Left;
                this.uctvConfirmMan.ByteCount = 20000;
                this.uctvConfirmMan.CtlWidth = 120;
                this.uctvConfirmMan.isReadOnly = true;
                this.uctvConfirmMan.Location = new System.Drawing.Point(596, 83);
                this.uctvConfirmMan.Name = "uctvConfirmMan";
                this.uctvConfirmMan.PasswordChar = '\0';
                this.uctvConfirmMan.Size = new System.Drawing.Size(185, 30);
                this.uctvConfirmMan.TabIndex = 62;
                this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvConfirmMan.Title = "审 核 人:";
                this.uctvConfirmMan.txtEnabled = true;
                this.uctvConfirmMan.Value = "";
                // uctvWorkDate
                this.uctvWorkDate.Anchor = AnchorStyles.Left;
                this.uctvWorkDate.ByteCount = 20000;
                this.uctvWorkDate.CtlWidth = 120;
                this.uctvWorkDate.isReadOnly = true;
                this.uctvWorkDate.Location = new System.Drawing.Point(596, 111);
                this.uctvWorkDate.Name = "uctvWorkDate";
                this.uctvWorkDate.PasswordChar = '\0';
                this.uctvWorkDate.Size = new System.Drawing.Size(185, 26);
                this.uctvWorkDate.TabIndex = 63;
                this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvWorkDate.Title = "审核日期:";
                this.uctvWorkDate.txtEnabled = true;
                this.uctvWorkDate.Value = "";

                // ucunSupcut
                this.ucunSupcut.Ctl1Width = 70;
                // The customer picker's name part shrinks from 330 to 120 wide, which is what
                // frees the space the pay date picker moves into.
                this.ucunSupcut.Ctl2Width = 120;
                this.ucunSupcut.isButtonEnable = true;
                this.ucunSupcut.isEnable = true;
                this.ucunSupcut.IsValidate = true;
                this.ucunSupcut.Location = new System.Drawing.Point(12, 56);
                this.ucunSupcut.Name = "ucunSupcut";
                this.ucunSupcut.ObjName = "";
                this.ucunSupcut.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SI_SUPCUST_C;
                this.ucunSupcut.Size = new System.Drawing.Size(294, 23);
                this.ucunSupcut.TabIndex = 2;
                this.ucunSupcut.Title = "客    户:";
                this.ucunSupcut.Value = "";

                // ucBranchNO
                this.ucBranchNO.Ctl1Width = 70;
                // The branch picker stays disabled in both layouts; its value comes from the
                // loaded or new master or from a chosen order.
                this.ucBranchNO.Ctl2Width = 120;
                this.ucBranchNO.isButtonEnable = false;
                this.ucBranchNO.isEnable = false;
                this.ucBranchNO.IsValidate = true;
                this.ucBranchNO.Location = new System.Drawing.Point(11, 82);
                this.ucBranchNO.Name = "ucBranchNO";
                this.ucBranchNO.ObjName = "";
                this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SI_BASE_BRANCH;
                this.ucBranchNO.Size = new System.Drawing.Size(294, 23);
                this.ucBranchNO.TabIndex = 64;
                this.ucBranchNO.Title = "分店仓库:";
                this.ucBranchNO.Value = "";

                // ucOpertor
                this.ucOpertor.Ctl1Width = 70;
                // The salesperson picker narrows to 275 wide at x 317, in the same column as the
                // order and pay date pickers.
                this.ucOpertor.Ctl2Width = 100;
                this.ucOpertor.isButtonEnable = true;
                this.ucOpertor.isEnable = true;
                this.ucOpertor.IsValidate = true;
                this.ucOpertor.Location = new System.Drawing.Point(317, 83);
                this.ucOpertor.Name = "ucOpertor";
                this.ucOpertor.ObjName = "";
                this.ucOpertor.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SI_BASE_BUYERS;
                this.ucOpertor.Size = new System.Drawing.Size(275, 23);
                this.ucOpertor.TabIndex = 65;
                this.ucOpertor.Title = "业 务 员:";
                this.ucOpertor.Value = "";

                // ucPayWay
                this.ucPayWay.Ctl1Width = 70;
                // The pay way picker takes the same 294 width as the customer and branch pickers,
                // so the left column lines up.
                this.ucPayWay.Ctl2Width = 120;
                this.ucPayWay.isButtonEnable = true;
                this.ucPayWay.isEnable = true;
                this.ucPayWay.IsValidate = true;
                this.ucPayWay.Location = new System.Drawing.Point(10, 110);
                this.ucPayWay.Name = "ucPayWay";
                this.ucPayWay.ObjName = "";
                this.ucPayWay.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SI_PAY_WAY_INFORMATION;
                this.ucPayWay.Size = new System.Drawing.Size(294, 23);
                this.ucPayWay.TabIndex = 66;
                this.ucPayWay.Title = "付款方式:";
                this.ucPayWay.Value = "";
            }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="sheetNo">单号</param>
        public FrmSheetRI(string sheetNo) : this()
        {
            // this() runs first, so the system parameters and layout are ready. InitSheetMaster
            // later looks this number up; if GetEntity finds nothing, the form starts a new sheet.
            _sheetNo = sheetNo;
        }

        #region basefrm's abstract

        /// <summary>
        /// Each handler is removed before it is added, so calling this method more than once still
        /// leaves one subscription per button.
        /// </summary>
        protected override void InitMasterComponent()
        {
            ucunSupcut.ButtonClick -= ucunSupcut_ButtonClick;
            ucunSupcut.ButtonClick += ucunSupcut_ButtonClick;
            ucOrder.ButtonClick -= ucOrder_ButtonClick;
            ucOrder.ButtonClick += ucOrder_ButtonClick;
        }

        /// <summary>
        /// Copies the chosen order's header fields into the header controls and replaces the detail
        /// grid with that order's lines. It does nothing if no order number is entered or none is
        /// found.
        /// </summary>
        private void ucOrder_ButtonClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ucOrder.Value))
                return;

            // The as-cast yields null both when no entity is found and when the entity has another
            // type; both cases leave the form unchanged.
            t_wm_sheet_master sheetMaster = _wMSheetMasterBll.GetEntity(ucOrder.Value) as t_wm_sheet_master;
            if (sheetMaster == null)
                return;
            ucunSupcut.Value = sheetMaster.supcust_no;
            ucunSupcut.ObjName = sheetMaster.supcust_name;
            ucBranchNO.Value = sheetMaster.branch_no;
            ucOpertor.RealValue = sheetMaster.order_man;
            ucPayWay.RealValue = sheetMaster.pay_way;
            txtMemo.Text = sheetMaster.memo;

            // Replaces the whole detail table, so rows typed in before picking the order are
            // discarded.
            dgvDetail.DtSource = _wMSheetMasterBll.GetDataBySheetNo(sheetMaster.sheet_no.Trim());
            dgvDetail.DataBind();
            // Each place in this class that rebinds or rebuilds the detail rows calls
            // BindUnitNo2Combox afterwards.
            BindUnitNo2Combox();
        }

        /// <summary>
        /// After a customer is picked, fills the salesperson from the customer record, sets the pay
        /// date from the customer's terms and reprices the existing rows for that customer.
        /// </summary>
        private void ucunSupcut_ButtonClick(object sender, EventArgs e)
        {
            // When returns must follow an order, choosing a customer before an order is refused
            // and nothing below runs.
            if(_htSysVar["rtn_by_sheet"].Equals("1") && string.IsNullOrEmpty(ucOrder.Value.Trim()))
            {
                MsgBox.Show("不允许无订单退货，请首先选择订单号！");
                return;
            }

            // An unknown customer code leaves the salesperson unchanged, but the pay date and
            // repricing below still run.
            t_bd_supcust_info supInfo = _supcustInfoBll.GetEntity("C", ucunSupcut.Value.Trim()) as t_bd_supcust_info;
            if (supInfo != null)
            {
                ucOpertor.RealValue = supInfo.oper_id;
            }
            // The same "C" code and trimmed customer number passed to GetEntity go to
            // AutoSetPayDate.
            ucdtValidDate.DateValue = _supcustInfoBll.AutoSetPayDate("C", ucunSupcut.Value.Trim());
            // RefreshData runs last, after ucunSupcut.Value is final, because it reads the
            // customer code for the price query.
            RefreshData();
        }

        /// <summary>
        /// Gathers the item numbers of all non-blank rows, fetches their current prices for this
        /// branch and customer in one query, and rewrites valid_price and sub_amt on each matching
        /// row. For example, real_qty 3 with a new valid_price 2.5 gives sub_amt 7.5. large_price
        /// and num1 are left as they were.
        /// </summary>
        public void RefreshData()
        {
            List<string> items = new List<string>();
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                if (dr["item_no"].TryStr() != string.Empty)
                    items.Add(dr["item_no"].TryStr());
            }

            // No items means no query; a null or empty result also returns before any row is
            // touched.
            if (items.Count <= 0)
                return;
            DataTable dt = _itemInfoBll.GetRefreshInfoByWsm(GVar.BranchNo, ucunSupcut.Value, items);
            if (dt == null)
                return;
            if (dt.Rows.Count <= 0)
                return;
            // Each grid row is compared with every result row; if the result held two rows for one
            // item, the later one's price would win.
            foreach (DataRow drIn in dgvDetail.DtSource.Rows)
            {
                if (drIn["item_no"].TryStr() != string.Empty)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (drIn["item_no"].TryStr() == dr["item_no"].TryStr())
                        {
                            drIn["valid_price"] = dr["valid_price"];
                            drIn["sub_amt"] = drIn["real_qty"].TryDec() * drIn["valid_price"].TryDec();
                        }
                    }
                }
                // EndEdit is called on every row, including blank ones, so pending edits are
                // committed before the grid redraws.
                drIn.EndEdit();
            }
        }
        /// <summary>
        /// 绑定明显可以选择的项目
        /// </summary>
        /// <returns></returns>
        protected override List<object> SetDetailSheetColumns()
        {
            // Each DataColumnParm describes one detail column. Several carry a formula string made
            // of other column names, for example sub_amt from "valid_price*real_qty" and tax_money
            // from "sub_amt * tax/(1+tax)". Read as written, sub_amt 113 with tax 0.13 gives
            // tax_money 13 and notax_amt 100.
            List<object> list = new List<object>();

            list.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.MiddleLeft, false, GlobalFormatType.None, PriceGrantType.None, true, false, true));
            DataColumnParm itemSub = new DataColumnParm("item_subno", "自编码", 150, AlignmentMethod.MiddleLeft, false, GlobalFormatType.None, PriceGrantType.None, false, false, false);
            // TryInt means a stored "1" turns on the self-code column; any other value, or one
            // that cannot be parsed, keeps it hidden.
            if (_htSysVar["branch_order_disp_item_subno"].TryInt() == 1)
                itemSub.IsVisiable = true;
            list.Add(itemSub);
            list.Add(new DataColumnParm("item_name", "商品名称", 150, AlignmentMethod.MiddleLeft, true, true));
            list.Add(new DataColumnParm("item_size", "规格", 40, true));
            list.Add(new DataColumnParm("unit_no", "单位", 40, true));
            // The combo's list is loaded once, when the columns are built; BindUnitNo2Combox is
            // then called after each rebinding.
            list.Add(new DataColumnParm("unit_no2", "辅助单位", 70, ColumnControl.COMBO, _baseInfoBll.GetDataForMuchUnit()));

            list.Add(new DataColumnParm("large_qty", "单位数量", 70, AlignmentMethod.MiddleRight, true, GlobalFormatType.Number_3, PriceGrantType.None, true, false, true));
            list.Add(new DataColumnParm("large_price", "单位价格", 80, AlignmentMethod.MiddleRight, false, GlobalFormatType.Number_5, PriceGrantType.Number_4, true, true, true));

            list.Add(new DataColumnParm("real_qty", "数量", 70, AlignmentMethod.MiddleRight, true, GlobalFormatType.Number_3, PriceGrantType.None, true, false, true));
            list.Add(new DataColumnParm("send_qty", "赠送数量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Number_3, PriceGrantType.None, true, false, false));
            // real_qty_sum adds the gift quantity to the paid quantity, e.g. 10 + 2 = 12. The
            // discount, original, retail and cost money formulas below use this sum.
            list.Add(new DataColumnParm("real_qty_sum", "数量小计", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Number_3, PriceGrantType.None, true, false, true, "real_qty+send_qty", false));

            list.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.MiddleRight, false, GlobalFormatType.Number_5, PriceGrantType.Number_4, true, false));
            list.Add(new DataColumnParm("num1", "折扣", 40, AlignmentMethod.MiddleRight, false, GlobalFormatType.Number_7, PriceGrantType.None, true, false));
            // The amount formula uses real_qty, not real_qty_sum, so gift units add nothing to
            // sub_amt. CellEndEdit and GetDetailEntityData compute sub_amt the same way.
            list.Add(new DataColumnParm("sub_amt", "金额", 80, AlignmentMethod.MiddleRight, true, GlobalFormatType.Number_4, PriceGrantType.Number_4, true, true, true, "valid_price*real_qty", true));
            // With num1 0.9, orgi_price 10 and real_qty_sum 12, the formula gives (1.0 - 0.9) * 10
            // * 12 = 12 as the discount amount.
            list.Add(new DataColumnParm("num1_amt", "折扣金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Number_4, PriceGrantType.Number_4, true, true, true, "(1.0-num1) * orgi_price * real_qty_sum", false));
            list.Add(new DataColumnParm("send_amt", "赠送金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Number_4, PriceGrantType.Number_4, true, true, true, "send_qty*valid_price", false));

            list.Add(new DataColumnParm("orgi_price", "原价", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.Number_5, PriceGrantType.Number_4, true, true, false));
            list.Add(new DataColumnParm("orgi_money", "原价金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Number_4, PriceGrantType.Number_4, true, true, true, "orgi_price*real_qty_sum", false));

            list.Add(new DataColumnParm("sale_price", "零售价", 100, AlignmentMethod.MiddleRight, PriceGrantType.Number_3, false));
            list.Add(new DataColumnParm("sale_money", "零售价金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Number_4, PriceGrantType.Number_3, true, true, true, "real_qty_sum * sale_price", false));
            list.Add(new DataColumnParm("cost_price", "成本价", 100, AlignmentMethod.MiddleRight, GlobalFormatType.Number_5, PriceGrantType.Number_2, false));
            list.Add(new DataColumnParm("cost_money", "成本金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Number_4, PriceGrantType.Number_2, true, true, true, "real_qty_sum * cost_price", false));

            list.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.MiddleLeft, false, GlobalFormatType.None, PriceGrantType.None, true, false, false));
            list.Add(new DataColumnParm("main_supcust", "主供应商编号", 100, AlignmentMethod.MiddleLeft, false, GlobalFormatType.None, PriceGrantType.None, false, true, false));
            list.Add(new DataColumnParm("sup_name", "主供应商", 100, AlignmentMethod.MiddleLeft, false, GlobalFormatType.None, PriceGrantType.None, false, true, false));
            list.Add(new DataColumnParm("tax", "税率", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.Number_7, PriceGrantType.None, true, false, false));
            list.Add(new DataColumnParm("tax_money", "税额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Number_4, PriceGrantType.Number_4, true, true, true, "sub_amt * tax/(1+tax)", false));
            list.Add(new DataColumnParm("notax_amt", "不含税金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Number_4, PriceGrantType.Number_4, true, true, true, "sub_amt-tax_money", false));

            // The unit barcode column is filled from item lookups, picker rows and imports, and
            // GetDetailEntityData copies it to each detail entity.
            list.Add(new DataColumnParm("item_unitcode", "单位条码", 80, AlignmentMethod.MiddleLeft, true));
            return list;
        }

        /// <summary>
        /// 初始化主表
        /// </summary>
        protected override void InitSheetMaster()
        {
            // A null result here, whether the number is empty or unknown, is what selects the
            // Create state below.
            t_wm_sheet_master tWMSheetMaster = _wMSheetMasterBll.GetEntity(_sheetNo) as t_wm_sheet_master;
            if (tWMSheetMaster == null )
            {
                _sheetState = SheetState.Create;
            }
            else
            {
                _sheetNo = tWMSheetMaster.sheet_no;
                // Only approve_flag "1" counts as approved; any other value, including empty,
                // loads the sheet as saved and editable.
                _sheetState = tWMSheetMaster.approve_flag == "1" ? SheetState.Approved : SheetState.Saved;
                _domainModel = tWMSheetMaster;
            }

            switch (_sheetState)
            {
                // The fresh entity built here only feeds the controls below; _domainModel keeps
                // its earlier value, and GetMasterEntityData builds yet another new entity while
                // the state is Create.
                case SheetState.Create:
                    // 用户新创建的单据
                    tWMSheetMaster = new t_wm_sheet_master();
                    tWMSheetMaster.trans_no = _transNo.ToString();
                    tWMSheetMaster.oper_date = DateTime.Now;
                    tWMSheetMaster.oper_id = GOper.OperId;
                    tWMSheetMaster.sheet_no = string.Empty;
                    tWMSheetMaster.confirm_man = "";
                    tWMSheetMaster.work_date = null;
                    tWMSheetMaster.branch_no = GVar.BranchNo;
                    tWMSheetMaster.branch_name = GVar.BranchName;
                    // The order picker is enabled for new sheets and disabled for saved ones, so a
                    // saved return cannot be moved to another order from this screen.
                    ucOrder.isEnable = true;
                    break;
                case SheetState.Saved:
                    ucOrder.isEnable = false;
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Approved:
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            // Runs after _sheetState is final, because the control states it sets depend on that
            // value.
            SetSheetControlsState();

            // Turning null into empty matters because sheet_no.Trim() is called when the details
            // are loaded below, and a null would throw there.
            if (string.IsNullOrEmpty(tWMSheetMaster.sheet_no))
            {
                tWMSheetMaster.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(tWMSheetMaster.branch_no))
            {
                tWMSheetMaster.branch_no = string.Empty;
            }
            if(string.IsNullOrEmpty(tWMSheetMaster.supcust_no))
            {
                tWMSheetMaster.supcust_no = string.Empty;
            }
            // A sheet without a pay date defaults to today plus the configured day offset.
            if (!tWMSheetMaster.pay_date.HasValue)
            {
                // The parameter defaults to "1", so with nothing stored the pay date becomes
                // tomorrow; a stored "0" makes it today.
                int day = GCommonBll.GetSysParm(GVar.BranchNo, "sh_def_pay_date", "1").TryInt();
                tWMSheetMaster.pay_date = DateTime.Today.AddDays(day);
            }

            uctlSheetNo.Value = tWMSheetMaster.sheet_no;
            ucunSupcut.Value = tWMSheetMaster.supcust_no;
            ucunSupcut.ObjName = tWMSheetMaster.supcust_name;
            ucBranchNO.Value = tWMSheetMaster.branch_no;
            ucBranchNO.ObjName = tWMSheetMaster.branch_name;
            // pay_date has a value at this point because the step above fills it when empty.
            ucdtValidDate.DateValue = Convert.ToDateTime(tWMSheetMaster.pay_date);
            ucOpertor.RealValue = tWMSheetMaster.order_man;
            ucOrder.Value = tWMSheetMaster.voucher_no;
            ucPayWay.RealValue = tWMSheetMaster.pay_way;
            txtMemo.Text = tWMSheetMaster.memo;

            uctvOperId.Value = tWMSheetMaster.oper_id;
            // work_date is nullable and is set to null for new sheets; a Nullable with no value
            // returns an empty string from ToString, so an unapproved sheet shows a blank approval
            // date.
            uctvOperDate.Value = tWMSheetMaster.oper_date.ToString();
            uctvConfirmMan.Value = tWMSheetMaster.confirm_man;
            uctvWorkDate.Value = tWMSheetMaster.work_date.ToString();

            // 若按订单退货，不许添加商品
            if(_htSysVar["rtn_by_sheet"].Equals("1"))
            {
                // Disables the toolbar item at index 2; this method does not enable it again when
                // the setting is off.
                tlDetailList.Items[2].Enabled = false;
            }


            // dgvTemp refers to the same grid as dgvDetail. The current cell's column and row are
            // saved so the selection can be restored after the data is reloaded.
            DataGridView dgvTemp = dgvDetail;
            int cellIndex = 0;
            int rowIndex = 0;
            if (dgvTemp.CurrentCell != null)
            {
                cellIndex = dgvTemp.CurrentCell.ColumnIndex;
                rowIndex = dgvTemp.CurrentCell.RowIndex;
            }

            dgvDetail.DtSource = _baseSheetBll.GetDataBySheetNo(tWMSheetMaster.sheet_no.Trim());
            dgvDetail.DataBind();

            // The saved position is restored only if it still exists; for example, cell (3, 5) is
            // dropped when the reloaded sheet has only four rows.
            if (dgvTemp.Columns.Count > cellIndex && dgvTemp.Rows.Count > rowIndex)
            {
                dgvTemp.CurrentCell = dgvTemp[cellIndex, rowIndex];
            }
            BindUnitNo2Combox();
            // For non-approved sheets, and while sh_purprc_with_amtn is "1" (the default), the
            // item_sub_amt column is made editable and shown in the edit colour.
            if(_sheetState != SheetState.Approved && GCommonBll.GetSysParm(GVar.BranchNo, "sh_purprc_with_amtn", "1") == "1")
            {
                // The Contains check covers grids without this column; it is not among the columns
                // that SetDetailSheetColumns builds.
                if(dgvDetail.Columns.Contains("item_sub_amt"))
                {
                    dgvDetail.Columns["item_sub_amt"].ReadOnly = false;
                    dgvDetail.Columns["item_sub_amt"].DefaultCellStyle.BackColor = dgvDetail.Editcolor;
                }
            }
            if (_sheetState == SheetState.Create)
            {
                // Only new sheets get this call, after the empty detail table has been bound.
                AddNewRow();
            }

        }
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row events (row index below zero) are ignored.
            if (e.RowIndex < 0)
                return;

            DataGridViewColumn col = dgvDetail.Columns[e.ColumnIndex];
            // The row comes from the table's DefaultView, which is what a DataGridView shows when
            // bound to a DataTable, so e.RowIndex counts rows in view order.
            DataRowView dr = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            _Msg = string.Empty;
            // The header is checked on every cell edit; if it fails, the cell is set back to
            // _backUpData and no derived field is recomputed. The early return also skips the
            // footer refresh and _isChange below.
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }
            switch (col.Name)
            {
                case "unit_no2":
                    // Unit changes are left entirely to the base class handler.
                    base.dgvDetail_CellEndEdit(sender, e);
                    break;
                case "item_no":
                case "item_subno":
                    // When returns must follow an order, any edit of the item code or self-code
                    // column stops here with a message.
                    if (_htSysVar["rtn_by_sheet"].Equals("1"))
                    {
                        MsgBox.Show("按订单退货不允许添加商品！");
                        return;
                    }
                    string itemNO = string.Empty;


                    // A self-code edit is turned into an item number: the duplicate check runs
                    // first, then the first matching item from GetItemNoByItemSubNo is used.
                    if (col.Name == "item_subno")
                    {
                        string itemSubNo = dr[col.Name].TryStr();
                        // 输入自编码
                        if (string.IsNullOrEmpty(itemSubNo))
                            itemNO = string.Empty;
                        else
                        {
                            // If the duplicate check fails, the cell is reset to its previous
                            // value and the message it set, if any, is shown.
                            if (!FindSameItemSubNo(itemSubNo, e.RowIndex, ref _Msg))
                            {
                                dr[col.Name] = _backUpData.ToString();
                                if (!string.IsNullOrEmpty(_Msg))
                                    MsgBox.Show(_Msg);
                                return;
                            }
                            DataTable dtItem = _itemInfoBll.GetItemNoByItemSubNo(itemSubNo);
                            if (dtItem == null || dtItem.Rows.Count == 0)
                            {
                                string strTemp = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", itemSubNo);
                                MessageBox.Show(strTemp);
                                return;
                            }
                            itemNO = dtItem.Rows[0]["item_no"].TryStr();
                        }
                    }
                    else
                    {
                        itemNO = dr[col.Name].TryStr();
                    }

                    // A null backup is made empty so the comparison below can call ToString on it.
                    if (_backUpData == null)
                        _backUpData = string.Empty;

                    // Re-entering the same item as before changes nothing and returns early, which
                    // also skips the footer refresh.
                    if (itemNO.Trim() == _backUpData.ToString().Trim())
                        return;
                    // Clearing the item resets the row to neutral values: unit_spec 1 and num1 1,
                    // so later divisions and discount maths start from 1, with all quantities,
                    // prices and amounts at 0.
                    if (itemNO == string.Empty)
                    {
                        dr["item_no"] = string.Empty;
                        dr["item_subno"] = string.Empty;
                        dr["item_name"] = string.Empty;
                        dr["item_size"] = string.Empty;
                        dr["unit_no"] = string.Empty;
                        dr["unit_no2"] = string.Empty;
                        dr["unit_spec"] = 1.ToDecimal();
                        dr["tax"] = 0.ToDecimal();
                        dr["sup_name"] = string.Empty;
                        dr["sale_price"] = 0.ToDecimal();
                        dr["orgi_price"] = 0.ToDecimal();
                        dr["valid_price"] = 0.ToDecimal();
                        dr["cost_price"] = 0.ToDecimal();
                        dr["real_qty"] = 0.ToDecimal();
                        dr["large_qty"] = 0.ToDecimal();
                        dr["send_qty"] = 0.ToDecimal();
                        dr["sub_amt"] = 0.ToDecimal();
                        dr["num1"] = 1.ToDecimal();
                        dr["memo"] = string.Empty;
                        dr["large_price"] = 0.ToDecimal();
                        dr["item_unitcode"] = string.Empty;

                        dr.EndEdit();
                        return;
                    }
                    else if (col.Name == "item_no" && !GPubClass.CheckInput(itemNO.Trim(), _transNo.ToString(), out itemNO))
                    {
                        dr["item_no"] = string.Empty;
                        return;
                    }

                    // The lookup uses the current customer, so the price filled in depends on
                    // which customer is chosen when the item is entered.
                    DataTable dtItemInfo = _itemInfoBll.GetSingleInfoByWsmRI(GVar.BranchNo, ucunSupcut.Value, itemNO, GPubClass.GetItemWhereModel());
                    // 已存在商品
                    if (dtItemInfo.Rows.Count > 0)
                    {
                        DataRow drItem = dtItemInfo.Rows[0];
                        // InputSameItem decides whether the item may be entered on this row; when
                        // it refuses, the cell goes back to its previous value below.
                        if (InputSameItem(drItem["item_no"].ToString().Trim(), e.RowIndex, ref _Msg))
                        {

                            dr["item_no"] = drItem["item_no"];
                            dr["item_subno"] = drItem["item_subno"];
                            dr["item_name"] = drItem["item_name"];
                            dr["item_size"] = drItem["item_size"];
                            dr["unit_no"] = drItem["unit_no"];
                            dr["unit_no2"] = drItem["unit_no2"];
                            dr["unit_spec"] = drItem["unit_spec"];
                            dr["tax"] = drItem["purchase_tax"];
                            dr["sup_name"] = drItem["sup_name"];
                            dr["main_supcust"] = drItem["main_supcust"];
                            dr["sale_price"] = drItem["sale_price"];
                            dr["purchase_spec"] = drItem["purchase_spec"];
                            // orgi_price and valid_price both start from the item's valid_price,
                            // so the discount num1 starts at 1 and only changes when one of the
                            // two is edited.
                            dr["orgi_price"] = drItem["valid_price"];
                            dr["valid_price"] = drItem["valid_price"];
                            dr["cost_price"] = drItem["cost_price"];
                            dr["real_qty"] = 0D;
                            dr["large_qty"] = 0D;
                            dr["send_qty"] = 0D;
                            dr["sub_amt"] = 0D;
                            dr["num1"] = 1.00D;
                            dr["memo"] = string.Empty;
                            dr["item_unitcode"] = drItem["item_unitcode"];
                            // For example, valid_price 2.5 with unit_spec 12 gives large_price 30.
                            dr["large_price"] = dr["valid_price"].TryDec() * drItem["unit_spec"].TryDec();
                            // Weighing starts only when a scale is configured and the item's
                            // measure flag is "1".
                            if (BalanceFatory.Balance != BalanceType.None && _itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo, dr["item_no"].ToString().Trim()) == "1")
                            {
                                btnWeight_Click(null, null);
                            }

                            dr.EndEdit();
                            // Entering an item on the last row appends a fresh empty row for the
                            // next entry.
                            if (e.RowIndex == dgvDetail.RowCount - 1)
                            {
                                tlDetailList_AddNewRow(sender, null);
                            }
                        }
                        else
                        {
                            dr[col.Name] = _backUpData.ToString();
                            if (!string.IsNullOrEmpty(_Msg))
                                MsgBox.Show(_Msg);
                        }
                    }
                    else
                    {
                        // An unknown item restores the previous cell text and returns before the
                        // footer refresh.
                        dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                        MsgBox.Show("没有找到相应的商品[" + itemNO + "]或商品为混售商品!");
                        return;
                    }
                    break;
                case "valid_price":// 单价高于库存均价时提示
                    decimal validPrice = dr[col.Name].TryDec();
                    // The warning is shown only while prompt_out_avg is "0" and the row has an
                    // item; it warns but does not block the price.
                    if (_htSysVar["prompt_out_avg"].TryStr() == "0")
                    {
                        string itemNo = dr["item_no"].ToString().Trim();
                        if (!String.IsNullOrEmpty(itemNo) && validPrice > _itemInfoBll.GetAvgPrice(GVar.StockNo, itemNo))
                        {
                            MsgBox.Show("注意，本次输入的有效退货价格高于商品的加权平均价,\r\n本提示可在[批发设置]中关闭！");
                        }
                    }

                    // After a price edit, the amount and discount follow it. For example,
                    // valid_price 9 with orgi_price 10 gives num1 0.9, and with unit_spec 12 gives
                    // large_price 108. An original price of 0 sets num1 to 1.
                    dr["sub_amt"] = dr["real_qty"].TryDec() * dr["valid_price"].TryDec();
                    if (dr["orgi_price"].TryDec() != 0)
                        dr["num1"] = dr["valid_price"].TryDec() / dr["orgi_price"].TryDec();
                    else
                        dr["num1"] = 1;

                    dr["large_price"] = dr["valid_price"].TryDec() * dr["unit_spec"].TryDec();
                    break;
                case "real_qty":
                    // Editing the base quantity recomputes the unit quantity, e.g. real_qty 24
                    // with unit_spec 12 gives large_qty 2, and the amount from real_qty.
                    dr["large_qty"] = dr["real_qty"].TryDec() / dr["unit_spec"].TryDec();
                    dr["sub_amt"] = dr["real_qty"].TryDec() * dr["valid_price"].TryDec();
                    break;
                case "large_qty":
                    // The inverse of the case above: large_qty 2 with unit_spec 12 gives real_qty
                    // 24, then sub_amt from real_qty and valid_price.
                    dr["real_qty"] = dr["large_qty"].TryDec() * dr["unit_spec"].TryDec();
                    dr["sub_amt"] = dr["real_qty"].TryDec() * dr["valid_price"].TryDec();
                    break;
                case "num1":
                    // With no original price, the discount multiplies the current valid_price (10
                    // with num1 0.9 gives 9). Otherwise the price is rebuilt from the original
                    // price (orgi_price 10 with num1 0.8 gives 8).
                    if (dr["orgi_price"].TryDec() == 0)
                    {
                        MsgBox.Show("商品原价为0\r\n 商品单价= 单价 * 折扣");
                        dr["valid_price"] = dr["valid_price"].TryDec() * dr["num1"].TryDec();
                        dr["large_price"] = dr["valid_price"].TryDec() * dr["unit_spec"].TryDec();
                    }
                    else
                    {
                        dr["valid_price"] = dr["orgi_price"].TryDec() * dr["num1"].TryDec();
                        dr["large_price"] = dr["valid_price"].TryDec() * dr["unit_spec"].TryDec();
                    }
                    dr["sub_amt"] = dr["real_qty"].TryDec() * dr["valid_price"].TryDec();
                    break;
            }
            // Reached only on paths that did not return early; marks the sheet as changed and
            // refreshes the footer totals and the grid.
            BindUnitNo2Combox();
            _isChange = true;
            dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            dgvDetail.Refresh();
            dr.EndEdit();
        }


        /// <summary>
        /// 数据验证
        /// </summary>
        /// <returns></returns>
        protected override bool MasterDataValiad()
        {
            // Checks run in a fixed order and stop at the first failure: order required, customer
            // chosen, customer not frozen, branch chosen, pay date not before today.
            ucOpertor.CheckData();

            if(_htSysVar["rtn_by_sheet"].Equals("1") && string.IsNullOrEmpty(ucOrder.Value.Trim()))
            {
                MsgBox.Show("不允许无订单退货，请首先选择订单号！");
                return false;
            }

            if (string.IsNullOrEmpty(ucunSupcut.Value))
            {
                MsgBox.Show("请选择客户！");
                return false;
            }
            // When IsOrderFlag reports the customer as frozen, the customer selection is cleared,
            // so the user has to pick another customer.
            if (!string.IsNullOrEmpty(ucunSupcut.Value) && _supcustInfoBll.IsOrderFlag(ucunSupcut.Value))
            {
                MsgBox.Show("客户[" + ucunSupcut.ObjName.Trim() + "]已被冻结业务，可到[客户]中解除冻结！");
                ucunSupcut.Value = string.Empty;
                ucunSupcut.ObjName = string.Empty;
                return false;
            }
            if (string.IsNullOrEmpty(ucBranchNO.Value))
            {
                MsgBox.Show("请选择仓库！");
                return false;
            }
            DateTime dt = ucdtValidDate.DateValue;
            // Only the date parts are compared, so a pay date of today passes and yesterday fails.
            if (DateTime.Compare(dt.Date, DateTime.Now.Date) < 0)
            {
                MsgBox.Show("付款日期不能小于当前日期！");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 明显验证
        /// </summary>
        /// <returns></returns>
        protected override bool DetailDataValiad()
        {
            string itemNo = string.Empty;
            decimal price = 0.00M;
            decimal realty = 0.00M;
            decimal sendqty = 0.00M;
            bool removeConfirmed = false;
            // GetDetailEntityData is called only to count rows that have an item number; it also
            // calls MergeAllRows and resets and recomputes sheet_amt on _domainModel.
            if (GetDetailEntityData(_domainModel).Count <= 0)
            {
                MsgBox.Show("没有明细数据，不能保存");
                return false;
            }
            for (int row = 0; row < dgvDetail.DtSource.Rows.Count; row++)
            {
                price = dgvDetail.DtSource.Rows[row]["valid_price"].TryDec();
                realty = dgvDetail.DtSource.Rows[row]["real_qty"].TryDec();
                sendqty = dgvDetail.DtSource.Rows[row]["send_qty"].TryDec();
                itemNo = dgvDetail.DtSource.Rows[row]["item_no"].ToString().Trim();
                if (!string.IsNullOrEmpty(itemNo))
                {
                    // A row is invalid if either quantity is negative or their sum is zero or
                    // less: real_qty 0 with send_qty 0 fails, real_qty 0 with send_qty 2 passes,
                    // real_qty -1 fails.
                    if (realty < 0 || sendqty < 0 || sendqty + realty <= 0)
                    {
                        // The question is asked once; after a Yes, every later invalid row is
                        // removed without asking. A No moves focus to the quantity cell and stops
                        // the save.
                        if (!removeConfirmed)
                        {
                            if (MsgBox.ShowYesNo(string.Format(" 当前单据存在数量异常或为零的商品[如：{0}]，\r\n 是否继续该操作? \r\n\r\n 选择<是>--将删除数量异常或为零的商品；\r\n 选择<否>--返回该操作！", itemNo)) == DialogResult.No)
                            {
                                dgvDetail.CurrentCell = dgvDetail["real_qty", row];
                                return false;
                            }
                            else
                            {
                                removeConfirmed = true;
                            }
                        }
                        if (row < dgvDetail.DtSource.Rows.Count)
                        {
                            dgvDetail.DtSource.Rows.RemoveAt(row);
                            dgvDetail.DtSource.AcceptChanges();
                            // RemoveAt shifts later rows up one index, so row-- makes the next
                            // pass look at the row that moved into this slot.
                            row--;
                        }
                    }
                }
            }

            //处理捆绑商品，增加对捆绑子商品的影响
            DataTable dtTemp = dgvDetail.DtSource.Clone();
            // Second pass: each bundle item (combine_sta "1") is replaced by its component items.
            // Replacement rows go into dtTemp first, and removals are collected by lower-case item
            // number.
            bool isChange = false;
            List<string> removeRowList = new List<string>();
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                string item_no = dr["item_no"].TryStr().Trim();
                decimal real_qty = dr["real_qty"].TryDec();
                decimal discount = dr["num1"].TryDec();
                decimal valid_price = dr["valid_price"].TryDec();
                ListParams para = new ListParams();
                para.Add("item_no", ComparOperators.Equal, ParamDataType.String, item_no);
                DataTable item = _itemInfoBll.Select(para);
                if (item != null && item.Rows.Count > 0)
                {
                    DataRow drItem = item.Rows[0];
                    string _combine_sta = drItem["combine_sta"].TryStr(); //1.捆绑商品
                    if (_combine_sta == "1")
                    {
                        isChange = true;
                        // Item numbers are stored in lower case so the removal loop can match them
                        // without regard to case.
                        removeRowList.Add(item_no.ToLower());
                        BDItemCombsplitBll combsplitbll = new BDItemCombsplitBll();
                        ListParams csp = new ListParams();
                        csp.Add("comb_item_no", ComparOperators.Equal, ParamDataType.String, item_no);
                        DataTable csptab = combsplitbll.Select(csp);
                        if (csptab != null && csptab.Rows.Count > 0)
                        {
                            //求成分商品总均价
                            decimal allindprice = 0.00M;
                            // allindprice is the sum of the component quantities, and aaa is the
                            // bundle price spread over those units. For example, bundle price 30
                            // with components of quantity 2 and 1 gives 30 / 3 = 10 per unit;
                            // returning 4 bundles gives component quantities 8 and 4 and amounts
                            // 80 and 40, total 120 = 4 × 30.
                            foreach (DataRow indrow in csptab.Rows)
                            {
                                allindprice += indrow["item_qty"].TryDec();
                            }
                            //均价比例
                            decimal aaa = valid_price / allindprice;
                            foreach (DataRow indrow in csptab.Rows)
                            {
                                string indItemNo = indrow["item_no"].TryStr();
                                decimal indItemQty = indrow["item_qty"].TryDec();
                                // A component that this lookup does not find is skipped, so its
                                // share of the bundle amount is not added to the sheet.
                                DataTable itemTmp = _itemInfoBll.GetSingleInfoByWsm(GVar.BranchNo, ucunSupcut.Value, indItemNo, GPubClass.GetItemWhereModel());
                                if (itemTmp != null && itemTmp.Rows.Count > 0)
                                {
                                    DataRow drItemTmp = itemTmp.Rows[0];
                                    decimal indQty = real_qty * indItemQty;
                                    // If the component already has a row, that row's quantity is
                                    // added to the new row and the old row is marked for removal;
                                    // only the first matching row is merged.
                                    DataRow[] drtmplist = dgvDetail.DtSource.Select(string.Format("item_no='{0}'", indItemNo.Replace("'", "''")));
                                    if (drtmplist != null && drtmplist.Length > 0)
                                    {
                                        removeRowList.Add(indItemNo.ToLower());
                                        indQty = drtmplist[0]["real_qty"].TryDec() + indQty;
                                    }
                                    // dtTemp has the same columns as the detail table (via Clone),
                                    // so the new rows can be copied field by field below.
                                    DataRow newRow = dtTemp.NewRow();
                                    newRow["item_no"] = drItemTmp["item_no"];
                                    newRow["item_subno"] = drItemTmp["item_subno"];
                                    newRow["item_name"] = drItemTmp["item_name"];
                                    newRow["unit_no"] = drItemTmp["unit_no"];
                                    newRow["unit_no2"] = drItemTmp["unit_no2"];
                                    newRow["unit_spec"] = drItemTmp["unit_spec"];
                                    newRow["item_size"] = drItemTmp["item_size"];
                                    newRow["real_qty"] = indQty;
                                    newRow["large_qty"] = indQty / newRow["unit_spec"].TryDec();
                                    newRow["valid_price"] = aaa;
                                    newRow["sub_amt"] = indQty * aaa;
                                    newRow["num1"] = discount;
                                    newRow["orgi_price"] = drItemTmp["valid_price"];
                                    newRow["sale_price"] = drItemTmp["sale_price"];
                                    newRow["cost_price"] = drItemTmp["cost_price"];
                                    newRow["tax"] = drItemTmp["sale_tax"];
                                    newRow["item_unitcode"] = drItemTmp["item_unitcode"];
                                    dtTemp.Rows.Add(newRow);
                                }
                            }
                        }
                    }
                }
            }
            if (isChange)
            {
                // The message is shown once, however many bundles were found, before any row is
                // changed.
                MsgBox.Show("捆绑商品将被转换成成份商品！");
                //删除捆绑商品和已存在的成份商品
                if (dgvDetail.DtSource.Rows.Count > 0)
                {
                    // Removal runs from the last row back, so removing a row does not shift the
                    // rows still to be checked.
                    for (int n = dgvDetail.DtSource.Rows.Count - 1; n >= 0; n--)
                    {
                        string item_no = dgvDetail.DtSource.Rows[n]["item_no"].ToString().Trim();
                        if (removeRowList.Contains(item_no.ToLower()))
                        {
                            dgvDetail.DtSource.Rows.RemoveAt(n);
                        }
                    }
                    dgvDetail.DtSource.AcceptChanges();
                }
                //增加的成份商品
                foreach (DataRow dr in dtTemp.Rows)
                {
                    // Each staged row is copied into a new row of the detail table, since a
                    // DataRow belongs to one table; only the fields listed here are carried over.
                    DataRow row = dgvDetail.DtSource.NewRow();
                    row["item_no"] = dr["item_no"];
                    row["item_subno"] = dr["item_subno"];
                    row["item_name"] = dr["item_name"];
                    row["unit_no"] = dr["unit_no"];
                    row["unit_no2"] = dr["unit_no2"];
                    row["unit_spec"] = dr["unit_spec"];
                    row["item_size"] = dr["item_size"];
                    row["real_qty"] = dr["real_qty"];
                    row["large_qty"] = dr["large_qty"];
                    row["valid_price"] = dr["valid_price"];
                    row["sub_amt"] = dr["sub_amt"];
                    row["num1"] = dr["num1"];
                    row["orgi_price"] = dr["orgi_price"];
                    row["sale_price"] = dr["sale_price"];
                    row["cost_price"] = dr["cost_price"];
                    row["tax"] = dr["tax"];
                    row["item_unitcode"] = dr["item_unitcode"];
                    dgvDetail.DtSource.Rows.Add(row);
                }
                dgvDetail.DtSource.AcceptChanges();
                BindUnitNo2Combox();
            }
            return true;
        }

        /// <summary>
        /// 审核前最后检查
        /// </summary>
        /// <returns></returns>
        protected override bool LastCheckBeforeApprove()
        {
            // With the check on, the first row whose valid_price is below its price column stops
            // approval and gets focus. The message uses a 1-based row number, so index 0 is shown
            // as row 1.
            if (_priceCheck)
            {
                for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
                {
                    decimal price = dgvDetail.DtSource.Rows[i]["valid_price"].TryDec();
                    decimal operPrice = dgvDetail.DtSource.Rows[i]["price"].TryDec();
                    if (price < operPrice)
                    {
                        dgvDetail.CurrentCell = dgvDetail["valid_price", i];
                        MsgBox.Show(string.Format("第{0}行商品单价低于档案进价，审核失败！", (i + 1)));
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 获取主表的数据实体
        /// </summary>
        /// <returns></returns>
        protected override IEntity GetMasterEntityData()
        {
            // Pending edits are committed first, so the values read below come from the controls
            // and grid as they are now.
            AcceptChanges();
            t_wm_sheet_master sheetMaster;
            if (_sheetState == SheetState.Create)
            {
                sheetMaster = new t_wm_sheet_master();
            }
            else
            {
                // A loaded sheet reuses _domainModel, so fields not set below, such as sheet_no
                // and approve_flag when already set, keep their loaded values.
                sheetMaster = _domainModel as t_wm_sheet_master;
            }
            sheetMaster.trans_no = _transNo.ToString();
            sheetMaster.db_no = "+";
            sheetMaster.branch_no = ucBranchNO.Value;
            sheetMaster.voucher_no = ucOrder.Value;
            sheetMaster.supcust_no = ucunSupcut.Value;

            sheetMaster.pay_way = ucPayWay.Value;
            // A new sheet starts with approve_flag "0"; an existing flag is kept.
            if (string.IsNullOrEmpty(sheetMaster.approve_flag))
                sheetMaster.approve_flag = "0";
            // The creator and creation time are overwritten with the current operator and time on
            // every save, not only the first.
            sheetMaster.oper_id = GOper.OperId;
            sheetMaster.oper_date = DateTime.Now;
            sheetMaster.modified_id = GOper.OperId;
            sheetMaster.modified_date = DateTime.Now;
            sheetMaster.pay_date = ucdtValidDate.DateValue;
            sheetMaster.order_status = "0";
            sheetMaster.order_man = ucOpertor.Value;
            sheetMaster.memo = txtMemo.Text.Trim();

            return sheetMaster;
        }

        /// <summary>
        /// 获取明细的数据实体
        /// </summary>
        /// <param name="masterEntity">主表数据实体</param>
        /// <returns></returns>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            // MergeAllRows runs before the rows are read. sheet_amt is reset to zero and rebuilt
            // from the rows, so the master total matches the details returned.
            MergeAllRows();
            t_wm_sheet_master sheetMaster = (t_wm_sheet_master)masterEntity;
            List<IEntity> details = new List<IEntity>();
            sheetMaster.sheet_amt = 0;
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                // Rows with no item number, such as the trailing blank row, produce no detail
                // entity and add nothing to the total.
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    t_wm_sheet_detail _detail = new t_wm_sheet_detail
                    {
                        sheet_no = sheetMaster.sheet_no,

                        flow_id = dgvDetail.DtSource.Rows[i]["flow_id"].ToString().TryDec(),
                        item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        real_qty = dgvDetail.DtSource.Rows[i]["real_qty"].ToString().TryDec(),
                        large_qty = dgvDetail.DtSource.Rows[i]["large_qty"].ToString().TryDec(),
                        send_qty = dgvDetail.DtSource.Rows[i]["send_qty"].ToString().TryDec(),
                        sale_price = dgvDetail.DtSource.Rows[i]["sale_price"].ToString().TryDec(),
                        orgi_price = dgvDetail.DtSource.Rows[i]["orgi_price"].ToString().TryDec(),
                        valid_price = dgvDetail.DtSource.Rows[i]["valid_price"].ToString().TryDec(),
                        num1 = dgvDetail.DtSource.Rows[i]["num1"].ToString().TryDec(),
                        cost_price = dgvDetail.DtSource.Rows[i]["cost_price"].ToString().TryDec(),
                        memo = dgvDetail.DtSource.Rows[i]["memo"].ToString().Trim(),
                        tax = dgvDetail.DtSource.Rows[i]["tax"].ToString().Trim().TryDec(),
                        item_unitcode = dgvDetail.DtSource.Rows[i]["item_unitcode"].TryStr(),
                        unit_no2 = dgvDetail.DtSource.Rows[i]["unit_no2"].TryStr()
                    };

                    // sub_amt is recomputed here rather than taken from the grid: real_qty 3 at
                    // 2.5 gives 7.5, and two such rows make sheet_amt 15. Gift quantities are not
                    // included.
                    _detail.sub_amt = _detail.real_qty * _detail.valid_price;
                    sheetMaster.sheet_amt += _detail.sub_amt;

                    details.Add(_detail);
                }
            }
            return details;
        }

        /// <summary>
        /// 插入明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // Adds the rows chosen in the item picker to the detail table; an empty selection
            // returns at once.
            if (e.DataGridViewRows.Count <= 0)
                return;
            // A trailing blank row is removed first, so the new items are not added after an empty
            // line.
            if (dgvDetail.Rows.Count > 0 && dgvDetail.DtSource.Rows[dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
            {
                dgvDetail.DtSource.Rows.RemoveAt(dgvDetail.Rows.Count - 1);
            }
            AcceptChanges();

            string item_no = string.Empty;
            // The selection is walked from last to first, so the items are appended in reverse of
            // their order in the picker.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                item_no = e.DataGridViewRows[i].Cells["item_no"].Value.TryStr();
                // For an item already on the sheet, the user is asked whether to add it again;
                // FindSameItem gives the existing row number for the message, and a No skips only
                // that item.
                if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", item_no)).Length > 0 && MsgBox.ShowYesNo(string.Format("编码为{0}的商品已存在第[{1}]行，是否允许重复输入？", item_no, FindSameItem(item_no, -1))) == DialogResult.No)
                {
                    continue;
                }

                DataRow dr = dgvDetail.DtSource.NewRow();
                dr["item_no"] = e.DataGridViewRows[i].Cells["item_no"].Value.ToString();
                dr["item_name"] = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                dr["item_rem"] = e.DataGridViewRows[i].Cells["item_rem"].Value.ToString();
                dr["unit_no"] = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                dr["unit_no2"] = e.DataGridViewRows[i].Cells["unit_no2"].Value.ToString();
                dr["unit_spec"] = e.DataGridViewRows[i].Cells["unit_spec"].Value.ToString();
                dr["item_subno"] = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                dr["item_clsname"] = e.DataGridViewRows[i].Cells["item_clsname"].Value.ToString();
                dr["sale_price"] = e.DataGridViewRows[i].Cells["sale_price"].Value.TryDec();
                dr["orgi_price"] = e.DataGridViewRows[i].Cells["valid_price"].Value.TryDec();
                dr["valid_price"] = e.DataGridViewRows[i].Cells["valid_price"].Value.TryDec();
                dr["main_supcust"] = e.DataGridViewRows[i].Cells["main_supcust"].Value.ToString();
                dr["sup_name"] = e.DataGridViewRows[i].Cells["sup_name"].Value.ToString();
                dr["item_size"] = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                dr["purchase_spec"] = e.DataGridViewRows[i].Cells["purchase_spec"].Value.ToString();
                // Picked items start with zero quantities and amounts and num1 1, with orgi_price
                // and valid_price both taken from the picker's valid_price.
                dr["real_qty"] = 0.00;
                dr["send_qty"] = 0.00;
                dr["large_qty"] = 0.00;
                dr["large_price"] = dr["valid_price"].TryDec() * dr["unit_spec"].TryDec();
                dr["num1"] = 1.00;
                dr["sub_amt"] = 0.00;
                dr["cost_price"] = e.DataGridViewRows[i].Cells["cost_price"].Value.ToString();
                dr["item_unitcode"] = e.DataGridViewRows[i].Cells["item_unitcode"].Value.ToString();
                _isChange = true;
                dgvDetail.DtSource.Rows.Add(dr);

            }
            dgvDetail.DtSource.AcceptChanges();
            dgvDetail.DataBind();
            BindUnitNo2Combox();
            // When exactly one item was picked, focus moves to the last row's item cell, and
            // weighing starts for weighed items if a scale is configured.
            if (e.DataGridViewRows.Count == 1 && dgvDetail.Rows.Count > 0)
            {
                dgvDetail.CurrentCell = dgvDetail["item_no", dgvDetail.Rows.Count - 1];
                if (BalanceFatory.Balance != BalanceType.None && _itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo, dgvDetail.CurrentRow.Cells["item_no"].Value.ToString()) == "1")
                {
                    btnWeight_Click(null, null);
                }
            }
        }

        #endregion basefrm's abstract

        /// <summary>
        /// 打印时的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            // Fills the report settings and named parameters from the header controls, then hands
            // them to PrintSheet2.
            _printInitData.PrintSheetType = PrintSheetTypeEnum.FrmSheetRI;
            _printInitData.PrintReportName = "批发退货单";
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
            _printInitData.ParamterValues.Add("oper_id", string.Format("{0} {1}", GOper.OperId, GOper.OperName));
            _printInitData.ParamterValues.Add("branch_name", string.Format("{0} {1}", ucBranchNO.Value, ucBranchNO.ObjName));
            // The same variable is reused for three lookups; each one falls back to the raw id
            // when GetOperatorInfo returns null.
            OperatorBll operBll = new OperatorBll();
            t_sys_operator operator1 = new t_sys_operator();
            operator1 = operBll.GetOperatorInfo(uctvOperId.Value);
            // A found operator prints as "id name"; an unknown id prints as entered.
            _printInitData.ParamterValues.Add("operatorName", operator1 == null ? uctvOperId.Value : string.Format("{0} {1}", operator1.oper_id, operator1.oper_name));
            operator1 = operBll.GetOperatorInfo(uctvConfirmMan.Value);
            _printInitData.ParamterValues.Add("confirm_man", operator1 == null ? uctvConfirmMan.Value : string.Format("{0} {1}", operator1.oper_id, operator1.oper_name));
            operator1 = operBll.GetOperatorInfo(ucOpertor.Value);
            _printInitData.ParamterValues.Add("order_man", operator1 == null ? ucOpertor.Value : string.Format("{0} {1}", operator1.oper_id, operator1.oper_name));
            PrintSheet2.PrintSheet(_printInitData);
        }

        /// <summary>
        /// Builds a receipt as a list of lines: title, separator, customer, branch and print time,
        /// a detail header, one line per detail row, totals, then salesperson and signature lines.
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> ps = new List<PrintString>();
            ps.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            ps.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            ps.Add(new PrintString("客户:" + ucunSupcut.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            ps.Add(new PrintString("分店:" + ucBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            ps.Add(new PrintString("时间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            GPrinter.GetDetailTitle(ps);

            string temp = string.Empty;
            string strName = string.Empty;
            string glsz = "0";
            try
            {
                // If reading the parameter throws, the exception is ignored and glsz stays "0".
                glsz = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception)
            {
            }
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                temp = string.Empty;
                strName = dr["item_no"].TryStr() + "/" + dr["item_name"].TryStr();
                // With sheet_posprint "0", the default, the receipt shows the self code before the
                // name; any other value shows the item number.
                if (glsz == "0")
                {
                    strName = dr["item_subno"].TryStr() + "/" + dr["item_name"].TryStr();
                }
                temp = PrintString.PrintStrAlignEx(strName, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                temp += PrintString.PrintStrAlignEx(dr["valid_price"].TryDec().ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                temp += PrintString.PrintStrAlignEx(dr["real_qty"].TryDec().ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                temp += PrintString.PrintStrAlignEx(dr["sub_amt"].TryDec().ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                ps.Add(new PrintString(temp));
            }
            ps.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));

            temp = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            temp += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // The totals are sums over all detail rows of real_qty and sub_amt, so gift quantities
            // do not appear in the quantity total.
            temp += PrintString.PrintStrAlignEx(dgvDetail.DtSource.Compute("Sum(real_qty)", "").TryDec().ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            temp += PrintString.PrintStrAlignEx(dgvDetail.DtSource.Compute("Sum(sub_amt)", "").TryDec().ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
            ps.Add(new PrintString(temp));

            ps.Add(new PrintString(string.Empty));
            ps.Add(new PrintString("业 务 员:" + ucOpertor.ObjName));
            ps.Add(new PrintString(string.Empty));
            ps.Add(new PrintString("客户签名:"));
            ps.Add(new PrintString(string.Empty));
            return ps;
        }

        protected override List<string> GetEditExprEditCol()
        {
            // Columns the expression editor may write to; frm_EditExprApplyBack then replays the
            // cell-edit logic for the written column.
            return new List<string>() { "real_qty", "large_qty", "valid_price", "num1", "send_qty", "tax" };
        }

        protected override List<string> GetEditExprCanUseCol()
        {
            // Columns an expression may read, which adds the sale, original and cost prices to the
            // editable set above.
            return new List<string>() { "real_qty", "large_qty", "valid_price", "num1", "send_qty", "tax", "sale_price", "orgi_price", "cost_price" };
        }

        /// <summary>
        /// Applying an expression fires CellEndEdit for the edited column on every grid row, so
        /// derived fields such as sub_amt and large_price are recomputed as if each cell had been
        /// edited by hand.
        /// </summary>
        protected override void frm_EditExprApplyBack(string editColName)
        {
            foreach (DataGridViewRow dgRow in dgvDetail.Rows)
            {
                DataGridViewCellEventArgs cellEvent = new DataGridViewCellEventArgs(dgvDetail.Columns[editColName].Index, dgRow.Index);
                // Each replayed call runs MasterDataValiad first, so an invalid header can show
                // its message once per row.
                dgvDetail_CellEndEdit(dgvDetail, cellEvent);
            }
        }

        /// <summary>
        /// 新版导入S3验证函数
        /// </summary>
        /// <param name="dtIn"></param>
        protected override void NewImportS3(DataTable dtIn)
        {
            // An empty or null import table returns before the item query runs.
            if (dtIn == null || dtIn.Rows.Count == 0)
            {
                return;
            }
            // All imported codes are fetched in one query, matching either the trimmed item number
            // or the trimmed unit barcode; each imported row is then matched against that result.
            string whereIn = GenWhereIn(dtIn);
            t_bd_item_info_select tmpParam = GPubClass.GetItemWhereModel();
            tmpParam.LastWhereSql = string.Format(" AND (RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0}) OR RTRIM(LTRIM(t_bd_item_much_unit.item_unitcode)) in ({0}))", whereIn);
            av = _itemInfoBll.GetItemInfoByWsm(GVar.BranchNo, ucunSupcut.Value, tmpParam);
            foreach (DataRow drIn in dtIn.Rows)
            {
                string itemNo = drIn["item_no"].ToString().Trim();
                decimal qty = SIString.TryDec(drIn["qty"]);
                // A code already in the import table has its quantity merged into that row instead
                // of getting a new row; for example, 5 + 3 = 8, unit_spec 4 gives large_qty 2, and
                // at price 1.5 the amount is 12.
                if (this._DtImprot.Columns.Contains("real_qty"))
                {
                    DataRow[] existRows = this._DtImprot.Select(string.Format("item_no='{0}' OR item_unitcode='{0}'", itemNo.Replace("'", "''")));
                    if (existRows != null && existRows.Length > 0)
                    {
                        existRows[0]["real_qty"] = SIString.TryDec(existRows[0]["real_qty"]) + qty;
                        existRows[0]["large_qty"] = SIString.TryDec(existRows[0]["real_qty"]) / SIString.TryDec(existRows[0]["unit_spec"]);
                        existRows[0]["sub_amt"] = SIString.TryDec(existRows[0]["real_qty"]) * SIString.TryDec(existRows[0]["valid_price"]);
                        continue;
                    }
                }
                // If several item rows match a code, the one that sorts first by code_order is
                // used.
                DataRow[] itemRows = this.av.Select(string.Format("item_no='{0}' OR item_unitcode='{0}'", itemNo.Replace("'", "''")), "code_order asc");
                if (itemRows != null && itemRows.Length > 0)
                {
                    string saleFlag = itemRows[0]["sale_flag"].ToString().Trim();
                    // sale_flag "2" sends the code to the not-imported list with the reason shown
                    // to the user instead of adding it.
                    if (saleFlag == "2")
                    {
                        this._DtNotImport.Rows.Add(new object[]
                        {
                            itemNo,
                            "商品为淘汰商品!"
                        });
                    }
                    else
                    {
                        DataRow newRow = this._DtImprot.NewRow();
                        newRow["item_no"] = itemRows[0]["item_no"];
                        newRow["item_subno"] = itemRows[0]["item_subno"];
                        newRow["item_name"] = itemRows[0]["item_name"];
                        newRow["item_size"] = itemRows[0]["item_size"];
                        newRow["unit_no"] = itemRows[0]["unit_no"];
                        newRow["unit_no2"] = itemRows[0]["unit_no2"];
                        newRow["unit_spec"] = itemRows[0]["unit_spec"];
                        newRow["tax"] = itemRows[0]["sale_tax"];
                        newRow["sup_name"] = itemRows[0]["sup_name"];
                        newRow["main_supcust"] = itemRows[0]["main_supcust"];
                        newRow["purchase_spec"] = itemRows[0]["purchase_spec"];
                        newRow["sale_price"] = SIString.TryDec(itemRows[0]["sale_price"], 0.ToDecimal());
                        newRow["orgi_price"] = SIString.TryDec(itemRows[0]["valid_price"], 0.ToDecimal());
                        // An import price of zero falls back to the item's valid_price; for
                        // example, an imported price of 0 with a stored valid_price of 4 uses 4,
                        // while an imported price of 3.5 is kept.
                        newRow["valid_price"] = (SIString.TryDec(drIn["price"]) == 0.ToDecimal()) ? SIString.TryDec(itemRows[0]["valid_price"], 0.ToDecimal()) : drIn["price"];
                        newRow["cost_price"] = SIString.TryDec(itemRows[0]["cost_price"]);
                        newRow["real_qty"] = qty;
                        newRow["large_qty"] = qty / SIString.TryDec(newRow["unit_spec"]);
                        newRow["send_qty"] = 0D;
                        newRow["sub_amt"] = qty * SIString.TryDec(newRow["valid_price"]);
                        newRow["num1"] = 1D;
                        newRow["item_stock"] = SIString.TryDec(itemRows[0]["item_stock"]);
                        newRow["item_unitcode"] = itemRows[0]["item_unitcode"];
                        newRow["large_price"] = SIString.TryDec(newRow["valid_price"]) * SIString.TryDec(newRow["unit_spec"]);
                        this._DtImprot.Rows.Add(newRow);
                    }
                }
                else
                {
                    // Codes with no matching item go to the not-imported list with their reason,
                    // so the user can see which lines were skipped.
                    this._DtNotImport.Rows.Add(new object[]
                    {
                        itemNo,
                        "商品不存在或为淘汰商品！"
                    });
                }
            }
        }
    }
}
