/*
 * Drives the price-adjustment sheet form on top of FrmSheet: it fills the master panel from a
 * stored t_pc_price_flow_master or from fresh defaults, lets the user pick which of nine price
 * kinds to change through check boxes, and fills each detail row with the item's current prices as
 * both old and new values, so only edited columns differ. The check-box state travels as a
 * nine-character "0"/"1" string: GetBranchList writes it into branch_list on save, and
 * InitSheetMaster reads it back to re-check the boxes, whose CheckedChanged handlers show or hide
 * the matching grid columns. Saving runs DetailPriceContrast before the base save and then makes
 * sure a t_pc_branch_data row exists for the sheet and current branch; deleting removes that row
 * once no master remains. _htSysVar holds system parameters loaded in the constructor and read
 * later for column and check-box visibility.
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
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.Template;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 商品调价单
    /// </summary>
    public partial class FrmSheetPX : FrmSheet
    {
        #region 变量和属性

        //单据模型
        private PCPriceFlowMasterBll _pcPriceFlowMasterBll = new PCPriceFlowMasterBll();
        /// <summary>
        /// Looks up item rows by number or sub-number, reads stock quantities and item status, and
        /// loads the import item table used by NewImportS3.
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();//商品资料
        /// <summary>
        /// Source of an item's current prices; queried first by item and branch, then through
        /// SelectBranchPrice when that query returns nothing.
        /// </summary>
        private PCBranchPriceBll _pcBranchPriceBill = new PCBranchPriceBll();//门店信息表
        /// <summary>
        /// Tracks one t_pc_branch_data row per sheet number and branch; inserted after a save and
        /// deleted after the sheet is removed.
        /// </summary>
        private PCBranchDataBll _pcBranchDataBill = new PCBranchDataBll();//单据信息表
        /// <summary>
        /// System parameters keyed by name. Every value is filled in by the constructor, so later
        /// reads such as _htSysVar["num_vip_price"].ToString() find a key.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();
        #endregion

        #region 构造
        /// <summary>
        /// Sets up the sheet type, an empty domain model and the BLL the base form uses for loading
        /// and saving, then loads parameters. The sheet number is not known yet here; the overload
        /// below sets it after this runs.
        /// </summary>
        public FrmSheetPX()
        {
            // Builds the designer controls first, because later steps such as InitSheetMaster
            // write to the check boxes and text views it creates.
            InitializeComponent();
            // The transaction type is later written into trans_no of every master this form saves
            // and passed to GPubClass.CheckInput when an item number is checked.
            this._transNo = SheetTransNo.PX;
            this._domainModel = new t_pc_price_flow_master();
            // The base form loads detail rows through _baseSheetBll.GetDataBySheetNo, so it must
            // point at the price-flow master BLL.
            this._baseSheetBll = this._pcPriceFlowMasterBll;
            // Defaults go in before GCommonBll.GetSysParm is handed the table, so each key holds a
            // value even when that call leaves it untouched. With num_vip_price at "1" only the
            // first member-price box stays visible.
            this._htSysVar.Add("num_vip_price", "1");
            this._htSysVar.Add("num_base_price", "1");
            // Nine zeros mean no price kind is pre-selected on a new sheet; the position order is
            // the one GetBranchList writes.
            this._htSysVar.Add("px_use_string", "000000000");
            // Any value other than 1 keeps the item sub-number column hidden in
            // SetDetailSheetColumns.
            this._htSysVar.Add("branch_order_disp_item_subno", "0");
            // Reads the parameters for scope "000" into the same table, so the keys above can take
            // their stored values.
            GCommonBll.GetSysParm("000", this._htSysVar);
        }
        /// <summary>
        /// Opens an existing sheet: the chained constructor runs first, then the number is stored
        /// for InitSheetMaster to look up.
        /// </summary>
        public FrmSheetPX(string sheetNo)
            : this()
        {
            // An empty or unknown number makes GetEntity return null in InitSheetMaster, which
            // then treats the sheet as new.
            this._sheetNo = sheetNo;
        }
        #endregion

        /// <summary>
        /// 初始化主表控件
        /// </summary>
        protected override void InitMasterComponent()
        {
            // Each toolbar item is tested with ContainsKey before it is hidden, so a toolbar
            // without that entry is left as it is instead of failing on the indexer.
            if (this.tlDetailList.Items.ContainsKey("detail_setting"))
                this.tlDetailList.Items["detail_setting"].Visible = false;

            // Only the quantity-copy entry of the copy drop-down is hidden; the other copy entries
            // stay available on this sheet.
            if (this.tlDetailList.Items.ContainsKey("detail_copy"))
            {
                // The cast assumes detail_copy is a ToolStripSplitButton; any other item type
                // throws InvalidCastException here.
                ToolStripSplitButton tssbMoreCopy = (ToolStripSplitButton)this.tlDetailList.Items["detail_copy"];
                if (tssbMoreCopy.DropDownItems.ContainsKey("detail_copy_qty"))
                    tssbMoreCopy.DropDownItems["detail_copy_qty"].Visible = false;
            }

            // Hides the two stocktaking import entries under the import drop-down, leaving the
            // other import entries visible.
            if (this.tlDetailList.Items.ContainsKey("detail_getin"))
            {
                ToolStripSplitButton tsGetinList = (ToolStripSplitButton)this.tlDetailList.Items["detail_getin"];
                if (tsGetinList.DropDownItems.ContainsKey("detail_pdj_3300_import"))
                    tsGetinList.DropDownItems["detail_pdj_3300_import"].Visible = false;

                if (tsGetinList.DropDownItems.ContainsKey("detail_pdj_3500_import"))
                    tsGetinList.DropDownItems["detail_pdj_3500_import"].Visible = false;

            }
            // Unlike the items above, this one is reached without a ContainsKey test, so the main
            // toolbar is expected to hold tliPosPrint.
            this.tlMain.Items["tliPosPrint"].Visible = false;

        }
        /// <summary>
        /// 设置明细表信息，和类型
        /// </summary>
        /// <returns></returns>
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            // Defines every detail column in display order. Price pairs share a PriceGrantType so
            // columns of one price kind can be treated together, and the old-price columns differ
            // from the new-price ones only in the last constructor flag.
            List<DataColumnParm> lstColumns = new List<DataColumnParm>();
            lstColumns.Add(new DataColumnParm("item_no", "货号", 150, AlignmentMethod.Left, false, GlobalFormatType.No, PriceGrantType.无控制, true, false));
            // Built separately so its visibility can be switched by a parameter before the column
            // is added.
            DataColumnParm itemSubNoColumn = new DataColumnParm("item_subno", "自编码", 150, AlignmentMethod.Left, false, GlobalFormatType.No, PriceGrantType.无控制, false, false);
            // TryInt turns a missing or non-numeric value into something other than 1 in these
            // checks, which keeps the column hidden; only "1" shows it.
            if (SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1)
            {
                itemSubNoColumn.IsVisiable = true;
            }
            lstColumns.Add(itemSubNoColumn);
            lstColumns.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.Left));
            lstColumns.Add(new DataColumnParm("unit_no", "单位"));
            lstColumns.Add(new DataColumnParm("item_size", "规格"));
            // old_price and new_price start equal when an item is entered, so a price kind counts
            // as changed only after the user edits the new column.
            lstColumns.Add(new DataColumnParm("old_price", "原进价", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.进价, false, true));
            lstColumns.Add(new DataColumnParm("new_price", "现进价", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.进价, false, false));
            lstColumns.Add(new DataColumnParm("old_price2", "原批发价", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.批发价, false, true));
            lstColumns.Add(new DataColumnParm("new_price2", "现批发价", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.批发价, false, false));
            lstColumns.Add(new DataColumnParm("old_price3", "原零售价", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.零售价, false, true));
            lstColumns.Add(new DataColumnParm("new_price3", "现零售价", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.零售价, false, false));
            lstColumns.Add(new DataColumnParm("old_price4", "原配送价", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.配送价, false, true));
            lstColumns.Add(new DataColumnParm("new_price4", "现配送价", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.配送价, false, false));
            // Stock quantity is shown for reference and copied into each detail entity on save.
            lstColumns.Add(new DataColumnParm("stock_qty", "库存数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.无控制, true, true));
            // Computed column from the expression "new_price - old_price": old 10.00 and new 12.50
            // show 2.50, and a price cut shows a negative value.
            lstColumns.Add(new DataColumnParm("inprice_difamt", "进价差额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtTwo, PriceGrantType.进价, true, true, true, "new_price - old_price"));
            // Same pattern for retail price: old 8.00 and new 7.20 give -0.80.
            lstColumns.Add(new DataColumnParm("saleprice_difamt", "售价差额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtTwo, PriceGrantType.零售价, true, true, true, "new_price3 - old_price3"));
            // Five member-price pairs follow; their check boxes beyond the count in num_vip_price
            // are hidden by InitSheetMaster.
            lstColumns.Add(new DataColumnParm("old_vip1", "原会员价1", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.会员价, false, true));
            lstColumns.Add(new DataColumnParm("new_vip1", "现会员价1", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.会员价, false, false));
            lstColumns.Add(new DataColumnParm("old_vip2", "原会员价2", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.会员价, false, true));
            lstColumns.Add(new DataColumnParm("new_vip2", "现会员价2", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.会员价, false, false));
            lstColumns.Add(new DataColumnParm("old_vip3", "原会员价3", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.会员价, false, true));
            lstColumns.Add(new DataColumnParm("new_vip3", "现会员价3", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.会员价, false, false));
            lstColumns.Add(new DataColumnParm("old_vip4", "原会员价4", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.会员价, false, true));
            lstColumns.Add(new DataColumnParm("new_vip4", "现会员价4", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.会员价, false, false));
            lstColumns.Add(new DataColumnParm("old_vip5", "原会员价5", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.会员价, false, true));
            lstColumns.Add(new DataColumnParm("new_vip5", "现会员价5", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.会员价, false, false));
            return lstColumns;
        }
        /// <summary>
        /// 初始化单据数据
        /// </summary>
        protected override void InitSheetMaster()
        {
            // Starts from the system default flag string; an existing sheet replaces it below with
            // its own stored branch_list.
            string branchList = SIString.TryStr(this._htSysVar["px_use_string"].ToString());
            // A null result, for an empty number or one not found, selects the new-sheet path.
            t_pc_price_flow_master recModel = this._pcPriceFlowMasterBll.GetEntity(this._sheetNo) as t_pc_price_flow_master;
            if (recModel == null)
            {
                this._sheetState = SheetState.New;
            }
            else
            {
                this._sheetNo = recModel.sheet_no;
                // Only approve_flag "1" counts as approved; any other value, including empty,
                // opens the sheet as saved and editable.
                this._sheetState = recModel.approve_flag == "1" ? SheetState.Approved : SheetState.Save;
                // Keeps the loaded entity so GetMasterEntityData can update it in place instead of
                // creating a new one.
                this._domainModel = recModel;
                branchList = recModel.branch_list;
            }
            switch (this._sheetState)
            {
                // A new sheet gets the current operator, time and branch; its number stays empty
                // until the base save assigns one.
                case SheetState.New:
                    recModel = new t_pc_price_flow_master();
                    recModel.trans_no = this._transNo.ToString();
                    recModel.oper_date = DateTime.Now;
                    recModel.oper_id = GOper.OperId;
                    recModel.sheet_no = string.Empty;
                    recModel.confirm_man = "";
                    // No approver or approval date yet, so the approval-date view further down
                    // shows an empty string.
                    recModel.work_date = null;
                    recModel.branch_no = GVar.BranchNo;
                    recModel.valid_date = DateTime.Now;
                    // branch_list2 is prefixed with "|"; for branch "01" the hidden text box holds
                    // "|01" and is saved back unchanged.
                    recModel.branch_list2 = "|" + GVar.BranchNo;
                    break;
                case SheetState.Save:
                    // Saved sheets stay editable cell by cell, while approved ones are read-only
                    // with whole-row selection.
                    this.dgvDetail.ReadOnly = false;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Approved:
                    this.dgvDetail.ReadOnly = true;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            // Runs after _sheetState is settled, so the base form can enable or disable its
            // controls for the chosen state.
            base.SetSheetControlsState();

            // Empty defaults for these strings keep the Trim calls below from throwing on a record
            // with null fields.
            if (string.IsNullOrEmpty(recModel.sheet_no))
                recModel.sheet_no = string.Empty;
            if (string.IsNullOrEmpty(recModel.branch_no))
                recModel.branch_no = string.Empty;
            if (string.IsNullOrEmpty(recModel.supcust_no))
                recModel.supcust_no = string.Empty;

            // From here on recModel is either the stored record or the defaults built above, so
            // both paths fill the panel the same way.
            this.uctlSheetNo.Value = recModel.sheet_no;// 赋值单据号
            this.ucscBranch.Value = recModel.branch_no.Trim();//分店
            // valid_date is converted here; for a new sheet it is the current moment, so
            // MasterDataValiad accepts it.
            this.ucdtValidDate.DateValue = Convert.ToDateTime(recModel.valid_date);
            this.txtBranchList2.Text = recModel.branch_list2;
            this.txtMemo.Text = recModel.memo;// 备注
            this.uctvOperId.Value = recModel.oper_id.Trim();//制单人
            // oper_date is shown as a string; tlMain_Print later parses this text back with
            // DateTime.Parse.
            this.uctvOperDate.Value = recModel.oper_date.ToString();//制单日期
            this.uctvConfirmMan.Value = SIString.TryStr(recModel.confirm_man).Trim();//审核人
            // A null work_date formats as an empty string, which tlMain_Print checks before
            // parsing.
            this.uctvWorkDate.Value = recModel.work_date.ToString();//审核日期      
            // A new sheet has an empty number, so this query returns the table layout the grid
            // binds to, which AddNewRow then extends.
            this.dgvDetail.DataSource = this._baseSheetBll.GetDataBySheetNo(recModel.sheet_no.Trim());
            // 新增状态 添加空行
            if (this._sheetState == SheetState.New)
            {
                // A new sheet starts with one blank row ready for an item number.
                this.AddNewRow();
            }
            // Hides member-price boxes above the configured count: with counts 3, cbVip4 and
            // cbVip5 are hidden and cbVip1 to cbVip3 stay; cbVip1 is never hidden by this block. A
            // value that fails TryInt hides cbVip2 to cbVip5.
            int counts = SIString.TryInt(this._htSysVar["num_vip_price"].ToString());
            if (counts < 5)
            {
                this.cbVip5.Visible = false;
            }
            if (counts < 4)
            {
                this.cbVip4.Visible = false;
            }
            if (counts < 3)
            {
                this.cbVip3.Visible = false;
            }
            if (counts < 2)
            {
                this.cbVip2.Visible = false;
            }
            //序列表专用。序列化要求，进行调价浏览是需要把check项去掉
            foreach (Control ctrl in this.pnlMasterInfo.Controls)
            {
                // Every check box is cleared first, so the flag string below alone decides which
                // are checked. Each change of Checked fires the box's handler, which shows or
                // hides that price kind's grid columns.
                if (ctrl is CheckBoxEx)
                {
                    ((CheckBoxEx)ctrl).Checked = false;
                }
            }
            // The flags are read position by position. A string shorter than nine characters
            // throws at the first missing position; the error is logged and boxes already checked
            // stay checked, e.g. "101" checks the purchase and retail boxes before failing at
            // position 3.
            try
            {
                // Position 0 is purchase price, 1 wholesale, 2 retail, 3 distribution, 4 to 8
                // member prices 1 to 5, matching GetBranchList.
                if (branchList.Substring(0, 1) == "1")
                {
                    this.cbInPrice.Checked = true;                    
                }
                if (branchList.Substring(1, 1) == "1")
                {
                    this.cbWsPrice.Checked = true;
                }
                if (branchList.Substring(2, 1) == "1")
                {
                    this.cbSalePrice.Checked = true;
                }
                if (branchList.Substring(3, 1) == "1")
                {
                    this.cbDcmPrice.Checked = true;
                }
                if (branchList.Substring(4, 1) == "1")
                {
                    this.cbVip1.Checked = true;
                }
                if (branchList.Substring(5, 1) == "1")
                {
                    this.cbVip2.Checked = true;
                }
                if (branchList.Substring(6, 1) == "1")
                {
                    this.cbVip3.Checked = true;
                }
                if (branchList.Substring(7, 1) == "1")
                {
                    this.cbVip4.Checked = true;
                }
                if (branchList.Substring(8, 1) == "1")
                {
                    this.cbVip5.Checked = true;
                }            
            }
            catch (Exception ex)
            {
                // Logged rather than shown, so the form still opens with whatever boxes were set
                // before the failure.
                Logger.Instance.Error(ex);
            }
            //进行价格控制，启动时采销系统里，对操作员进行设置
            if (GOper.OperId.Trim() != "1001")
            {
                // PriceRight order is purchase, retail, wholesale, member, which differs from the
                // flag-string order; position 1 here guards cbSalePrice, not cbWsPrice.
                if (GOper.PriceRight.Substring(0, 1).Equals("0"))
                {
                    // Clearing Checked after disabling also fires the handler, hiding the columns
                    // the operator may not change.
                    this.cbInPrice.Enabled = false;
                    this.cbInPrice.Checked = false;
                }
                if (GOper.PriceRight.Substring(1, 1).Equals("0"))
                {
                    this.cbSalePrice.Enabled = false;
                    this.cbSalePrice.Checked = false;
                }
                if (GOper.PriceRight.Substring(2, 1).Equals("0"))
                {
                    this.cbWsPrice.Enabled = false;
                    this.cbWsPrice.Checked = false;
                }
                // One member-price right controls all five member-price boxes at once.
                if (GOper.PriceRight.Substring(3, 1).Equals("0"))
                {
                    this.cbVip1.Enabled = false;
                    this.cbVip1.Checked = false;

                    this.cbVip2.Enabled = false;
                    this.cbVip2.Checked = false;

                    this.cbVip3.Enabled = false;
                    this.cbVip3.Checked = false;

                    this.cbVip4.Enabled = false;
                    this.cbVip4.Checked = false;

                    this.cbVip5.Enabled = false;
                    this.cbVip5.Checked = false;
                }
            }
            // Trade type "4" turns off purchase and distribution price. Both boxes are cleared,
            // whose handlers hide both price4 columns, and the lines below then show old_price4
            // again while keeping new_price4 hidden.
            if (GVar.TradeType == "4")//彩票行业
            {
                this.cbInPrice.Enabled = false;
                this.cbInPrice.Checked = false;

                this.cbDcmPrice.Enabled = false;
                this.cbDcmPrice.Checked = false;

                // Runs after the check-box handlers, so this visibility is the final one; the grid
                // column and ListColumn entry are both set so they stay in step.
                this.dgvDetail.Columns["old_price4"].Visible = true;
                this.SetListColumnVisible("old_price4", true);
                this.dgvDetail.Columns["new_price4"].Visible = false;
                this.SetListColumnVisible("new_price4", false);
              
            }

        }

        /// <summary>
        /// Delegates to the base handler with no extra behaviour for this sheet.
        /// </summary>
        protected override void tliBtnGetInItemForQty_Click(object sender, EventArgs e)
        {
            base.tliBtnGetInItemForQty_Click(sender, e);

        }
        /// <summary>
        /// 表体数据编辑，编辑单元格触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header row events carry a negative row index and are ignored.
            if (e.RowIndex < 0)
                return;
            DataGridViewColumn column = this.dgvDetail.Columns[e.ColumnIndex];
            // Reads the record through the table's DefaultView, so e.RowIndex is taken as the
            // row's position in that view.
            DataRowView currRecord = (((DataGridView)sender).DataSource as DataTable).DefaultView[e.RowIndex];

            // Cleared so a message from an earlier validation is not shown again for this edit.
            _Msg = string.Empty;
            //主表进行验证
            if (!MasterDataValiad())
            {
                // A failed master check, such as a past valid date or no price kind checked, puts
                // back the cell's value saved in _backUpData and stops.
                this.dgvDetail[e.ColumnIndex, e.RowIndex].Value = this._backUpData;
                return;
            }

            switch (column.Name)
            {
                // Both item-number and sub-number edits end in one itemNo that drives the same
                // lookup below.
                case "item_no":
                case "item_subno":
                    string itemNo = string.Empty;
                    if (column.Name == "item_subno")
                    {
                        // An empty sub-number gives an empty itemNo, which further down deletes
                        // the row.
                        string currItemsubno = SIString.TryStr(currRecord[column.Name]);
                        if (string.IsNullOrEmpty(currItemsubno))
                        {
                            itemNo = string.Empty;
                        }
                        else
                        {
                            // A sub-number already used on another row restores the old value and
                            // shows the message FindSameItemSubNo filled in, if any.
                            if (!FindSameItemSubNo(currItemsubno, e.RowIndex, ref _Msg))
                            {
                                currRecord[column.Name] = this._backUpData.ToString();
                                if (!string.IsNullOrEmpty(_Msg))
                                    MsgBox.Show(_Msg);
                                return;
                            }
                            //通过自编码查找出GoodsNo
                            DataTable dtLSubNoToNo = this._itemInfoBll.GetItemNoByItemSubNo(currItemsubno);
                            // When no item matches the sub-number the message is shown and the
                            // method returns without restoring the cell or marking the sheet
                            // changed.
                            if (dtLSubNoToNo == null || dtLSubNoToNo.Rows.Count == 0)
                            {
                                string errMsg = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", currItemsubno);
                                MessageBox.Show(errMsg);
                                return;
                            }
                            // Only the first match is used when several items share the
                            // sub-number.
                            itemNo = SIString.TryStr(dtLSubNoToNo.Rows[0]["item_no"]);
                        }
                    }
                    else
                    {
                        itemNo = SIString.TryStr(currRecord[column.Name]);
                    }

                    // Null is replaced so the ToString and Trim calls below work for a row that
                    // had no previous value.
                    if (_backUpData == null)
                        _backUpData = string.Empty;
                    //如果当前货号与原货号一致，则不处理
                    if (itemNo.Trim() == _backUpData.ToString().Trim())
                        return;
                    //如果该行的货号为空，则删除这一行记录
                    if (itemNo == string.Empty)
                    {
                        // Clearing the item number deletes the current row through the toolbar's
                        // delete action.
                        this.tlDetailList_DelRow(null, null);
                        return;
                    }
                    //检查货号格式
                    if (column.Name == "item_no" && !GPubClass.CheckInput(itemNo.Trim(), this._transNo.ToString(), out itemNo))
                    {
                        currRecord["item_no"] = string.Empty;
                        return;
                    }

                    // Fetches the item for the current branch and stock location using the shared
                    // item filter; an empty result lands in the "does not exist" branch.
                    DataTable dtItem = this._itemInfoBll.GetSingleInfoByPur(GVar.BranchNo, GVar.StockNo, "", itemNo, Common.GPubClass.GetItemWhereModel());
                    if (dtItem.Rows.Count > 0)
                    {
                        DataRow recordItemRow = dtItem.Rows[0];
                        // Status "2" blocks the item: the old value is restored and the cursor
                        // returns to the cell.
                        if (SIString.TryStr(recordItemRow["status"]) == "2")
                        {
                            //返回原值
                            this.dgvDetail[e.ColumnIndex, e.RowIndex].Value = this._backUpData.ToString().Trim();
                            this.dgvDetail.CurrentCell = this.dgvDetail[e.ColumnIndex, e.RowIndex];
                            MsgBox.Show("商品[" + itemNo + "]为淘汰商品,不允许发生业务!");
                            return;
                        }
                        // FindSameItem returns true when the item may be added; on false the old
                        // value is restored and its message, if any, shown.
                        if (this.FindSameItem(itemNo, e.RowIndex, ref _Msg, ""))
                        {
                            //取得价格
                            ListParams lparam = new ListParams();
                            lparam.Add("item_no", ComparOperators.Equal, ParamDataType.String, itemNo);
                            lparam.Add("branch_no", ComparOperators.Equal, ParamDataType.String, GVar.BranchNo);
                            // Branch-specific price first; SelectBranchPrice is the second source
                            // when this branch has no row.
                            DataTable dtLocalPriceInfo = this._pcBranchPriceBill.Select(lparam);
                            if (dtLocalPriceInfo == null || dtLocalPriceInfo.Rows.Count < 1)
                                dtLocalPriceInfo = this._pcBranchPriceBill.SelectBranchPrice(itemNo);

                            // When neither source returns a row, nothing is written to the record,
                            // so the row keeps the typed number without prices.
                            if (dtLocalPriceInfo != null && dtLocalPriceInfo.Rows.Count > 0)
                            {
                                DataRow localPriceInfo = dtLocalPriceInfo.Rows[0];
                                currRecord["item_no"] = recordItemRow["item_no"].ToString().Trim();
                                currRecord["item_subno"] = recordItemRow["item_subno"];
                                currRecord["item_name"] = recordItemRow["item_name"].ToString().Trim();
                                currRecord["unit_no"] = recordItemRow["unit_no"];
                                currRecord["item_size"] = recordItemRow["item_size"];
                                // Old and new values start from the same stored price, so a price
                                // kind the user does not edit keeps a zero difference and is not
                                // treated as a change.
                                currRecord["old_price"] = SIString.TryDec(localPriceInfo["price"]);
                                currRecord["new_price"] = SIString.TryDec(localPriceInfo["price"]);


                                currRecord["old_price2"] = SIString.TryDec(localPriceInfo["base_price"]);
                                currRecord["new_price2"] = SIString.TryDec(localPriceInfo["base_price"]);

                                currRecord["old_price3"] = SIString.TryDec(localPriceInfo["sale_price"]);
                                currRecord["new_price3"] = SIString.TryDec(localPriceInfo["sale_price"]);

                                currRecord["old_price4"] = SIString.TryDec(localPriceInfo["scheme_price"]);
                                currRecord["new_price4"] = SIString.TryDec(localPriceInfo["scheme_price"]);

                                decimal stockQty = 0;
                                // Stock is read for the current branch; it is saved as stock_qty
                                // but plays no part in the price checks.
                                stockQty = this._itemInfoBll.GetItemStock(GVar.BranchNo, itemNo);
                                currRecord["stock_qty"] = stockQty;

                                currRecord["old_vip1"] = SIString.TryDec(localPriceInfo["vip_price"]);
                                currRecord["new_vip1"] = SIString.TryDec(localPriceInfo["vip_price"]);

                                currRecord["old_vip2"] = SIString.TryDec(localPriceInfo["vip_price2"]);
                                currRecord["new_vip2"] = SIString.TryDec(localPriceInfo["vip_price2"]);

                                currRecord["old_vip3"] = SIString.TryDec(localPriceInfo["vip_price3"]);
                                currRecord["new_vip3"] = SIString.TryDec(localPriceInfo["vip_price3"]);

                                currRecord["old_vip4"] = SIString.TryDec(localPriceInfo["vip_price4"]);
                                currRecord["new_vip4"] = SIString.TryDec(localPriceInfo["vip_price4"]);

                                currRecord["old_vip5"] = SIString.TryDec(localPriceInfo["vip_price5"]);
                                currRecord["new_vip5"] = SIString.TryDec(localPriceInfo["vip_price5"]);

                                // Filling the last row appends a fresh blank row so the next item
                                // can be typed straight away.
                                if (e.RowIndex == this.dgvDetail.RowCount - 1)
                                {
                                    this.tlDetailList_AddNewRow(sender, null);
                                }
                                currRecord.EndEdit();
                            }
                        }
                        else 
                        {
                            currRecord[column.Name] = this._backUpData.ToString();
                            if (!string.IsNullOrEmpty(_Msg))
                                MsgBox.Show(_Msg);
                        }


                    }
                    else
                    {
                        //返回原值
                        this.dgvDetail[e.ColumnIndex, e.RowIndex].Value = this._backUpData.ToString().Trim() ;
                        MsgBox.Show("该商品[" + itemNo + "]不存在!");
                    }
                    break;
            }

            // Reached after a successful fill and after most rejected entries, so the sheet is
            // marked changed and summaries refreshed in both cases.
            this._isChange = true;
            this.dgvDetail.RecalculateSummary();
            this.dgvDetail.Refresh();
            currRecord.EndEdit();

        }
        /// <summary>
        /// 选货代入之后，返回的商品的货号，进行明细添加
        /// </summary>
        /// <param name="sender">源</param>
        /// <param name="e">在选货代入传过来的表</param>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // An empty selection leaves the grid untouched.
            if (e.DataGridViewRows.Count <= 0)
                return;
            // A trailing blank row is removed so the new items are appended after real data
            // instead of after an empty line.
            if (this.dgvDetail.Rows.Count > 0
                && dgvDetail.DtSource.Rows[this.dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
            {
                dgvDetail.DtSource.Rows.RemoveAt(this.dgvDetail.Rows.Count - 1);
            }
            this.AcceptChanges();
            string slectedNos = string.Empty;
            // Walks the selection from last to first; every chosen item that passes the checks is
            // appended.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                slectedNos = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                // An item already in the grid is reported and skipped, so picking it twice never
                // adds a duplicate row.
                if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", slectedNos)).Length > 0)
                {
                    MsgBox.Show("商品[" + slectedNos + "]已经存在!");
                    continue;
                }
                // Blocked items with status "2" are reported and skipped one by one, without
                // stopping the rest of the selection.
                if (SIString.TryStr(e.DataGridViewRows[i].Cells["status"].Value) == "2")
                {
                    MsgBox.Show("商品[" + slectedNos + "]为淘汰商品,不允许发生业务!");
                    continue;
                }
                string itemno = e.DataGridViewRows[i].Cells["item_no"].Value.ToString();
                //取得价格
                ListParams lparam = new ListParams();
                lparam.Add("item_no", ComparOperators.Equal, ParamDataType.String, itemno);
                lparam.Add("branch_no", ComparOperators.Equal, ParamDataType.String, GVar.BranchNo);
                DataTable dtLocalPriceInfo = this._pcBranchPriceBill.Select(lparam);
                // The fallback query uses slectedNos, read from the same cell as itemno, so both
                // lookups use one item number.
                if (dtLocalPriceInfo == null || dtLocalPriceInfo.Rows.Count < 1)
                    dtLocalPriceInfo = this._pcBranchPriceBill.SelectBranchPrice(slectedNos);

                // Items with no price row in either source are skipped without a message.
                if (dtLocalPriceInfo != null && dtLocalPriceInfo.Rows.Count > 0)
                {
                    DataRow localPriceInfo = dtLocalPriceInfo.Rows[0];

                    // Old and new values are seeded from the same stored prices, the same way as
                    // in dgvDetail_CellEndEdit.
                    DataRow newRow = this.dgvDetail.DtSource.NewRow();
                    newRow = this.dgvDetail.DtSource.NewRow();
                    newRow["item_no"] = e.DataGridViewRows[i].Cells["item_no"].Value.ToString();
                    newRow["item_subno"] = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                    newRow["item_name"] = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                    newRow["unit_no"] = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                    newRow["item_size"] = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                    newRow["old_price"] = SIString.TryDec(localPriceInfo["price"]);
                    newRow["new_price"] = SIString.TryDec(localPriceInfo["price"]);
                    newRow["old_price2"] = SIString.TryDec(localPriceInfo["base_price"]);
                    newRow["new_price2"] = SIString.TryDec(localPriceInfo["base_price"]);
                    newRow["old_price3"] = SIString.TryDec(localPriceInfo["sale_price"]);
                    newRow["new_price3"] = SIString.TryDec(localPriceInfo["sale_price"]);
                    newRow["old_price4"] = SIString.TryDec(localPriceInfo["scheme_price"]);
                    newRow["new_price4"] = SIString.TryDec(localPriceInfo["scheme_price"]);
                    decimal stockQty = 0;
                    stockQty = this._itemInfoBll.GetItemStock(GVar.BranchNo, itemno);
                    newRow["stock_qty"] = stockQty;
                    newRow["old_vip1"] = SIString.TryDec(localPriceInfo["vip_price"]);
                    newRow["new_vip1"] = SIString.TryDec(localPriceInfo["vip_price"]);
                    newRow["old_vip2"] = SIString.TryDec(localPriceInfo["vip_price2"]);
                    newRow["new_vip2"] = SIString.TryDec(localPriceInfo["vip_price2"]);
                    newRow["old_vip3"] = SIString.TryDec(localPriceInfo["vip_price3"]);
                    newRow["new_vip3"] = SIString.TryDec(localPriceInfo["vip_price3"]);
                    newRow["old_vip4"] = SIString.TryDec(localPriceInfo["vip_price4"]);
                    newRow["new_vip4"] = SIString.TryDec(localPriceInfo["vip_price4"]);
                    newRow["old_vip5"] = SIString.TryDec(localPriceInfo["vip_price5"]);
                    newRow["new_vip5"] = SIString.TryDec(localPriceInfo["vip_price5"]);
                    this.dgvDetail.DtSource.Rows.Add(newRow);
                    this._isChange = true;
                }
            }
            // Commits the added rows so the table holds no pending changes once the callback
            // returns.
            this.dgvDetail.DtSource.AcceptChanges();
        }
        /// <summary>
        /// 主表数据验证
        /// </summary>
        /// <returns></returns>
        protected override bool MasterDataValiad()
        {
            // TimeSpan.Days truncates toward zero, so only a date a full day or more in the past
            // fails: valid date today 00:00 with now at 15:00 gives -15 hours, Days 0, accepted;
            // yesterday 00:00 gives -39 hours, Days -1, rejected.
            TimeSpan r = this.ucdtValidDate.DateValue - System.DateTime.Now;
            if (r.Days < 0)
            {
                MessageBox.Show("生效日期不能小于当前日期！", AppInfo.AppName);
                return false;
            }
            // Counts every checked CheckBoxEx on the master panel; the nine price-kind boxes are
            // the only check boxes placed there.
            int qsbm = 0;
            foreach (Control ctrl in this.pnlMasterInfo.Controls)
            {
                if (ctrl is CheckBoxEx)
                {
                    if (((CheckBoxEx)ctrl).Checked)
                        qsbm++;
                }
            }
            // A sheet with no price kind selected is refused.
            if (qsbm == 0)
            {
                MessageBox.Show("没有任何调价被选中！", AppInfo.AppName);
                return false;
            }
            //验证成功
            return true;
        }
        /// <summary>
        /// 明细数据验证
        /// </summary>
        /// <returns></returns>
        protected override bool DetailDataValiad()
        {
            // Pending grid changes are committed before the rows are scanned.
            this.AcceptChanges();
            //只有新增和更改时才进行验证
            if (this._sheetState == SheetState.Save || this._sheetState == SheetState.New)
            {
                string itemNo = string.Empty;
                for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
                {
                    string itemno = SIString.TryStr(dgvDetail.DtSource.Rows[i]["item_no"]);
                    // Rows with a blank item number are marked deleted instead of being reported
                    // as errors.
                    if (string.IsNullOrEmpty(itemno.Trim()))
                    {
                        dgvDetail.DtSource.Rows[i].Delete();
                        continue;
                    }
                    itemNo = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                    if (!string.IsNullOrEmpty(itemNo))
                    {
                        // Status "2" from IsItemNomal stops validation at the first blocked item,
                        // with the cursor placed on its row.
                        if (this._itemInfoBll.IsItemNomal(GVar.BranchNo, itemNo) == "2")
                        {
                            this.dgvDetail.CurrentCell = this.dgvDetail["item_no", i];
                            MsgBox.Show("商品[" + itemNo + "]为淘汰商品,不允许发生业务!");
                            return false;
                        }
                    }
                }
                // Select() leaves out rows marked deleted, so a grid holding only blank rows fails
                // with "enter at least one row".
                if (dgvDetail.DtSource.Select().Length <= 0)
                {
                    MsgBox.Show("请至少输入一笔数据！");
                    return false;
                }
            }
            this.AcceptChanges();
            //验证成功
            return true;
        }
        /// <summary>
        /// 获取主表数据信息
        /// </summary>
        /// <returns></returns>
        protected override IEntity GetMasterEntityData()
        {
            // Ends any open cell edit and commits the table so the values read here and in
            // GetDetailEntityData are the ones on screen.
            this.dgvDetail.EndEdit();
            this.dgvDetail.DtSource.AcceptChanges();
            t_pc_price_flow_master master;
            if (this._sheetState == SheetState.New)
            {
                master = new t_pc_price_flow_master();
            }
            else
            {
                // An existing sheet reuses the loaded entity, so fields this method does not set,
                // such as sheet_no and confirm_man, keep their stored values.
                master = this._domainModel as t_pc_price_flow_master;
            }
            master.branch_no = ucscBranch.Value;
            master.trans_no = this._transNo.ToString();
            master.valid_date = ucdtValidDate.DateValue;
            // branch_list stores the nine check-box flags, not a list of branches.
            master.branch_list = GetBranchList();
            master.branch_list2 = this.txtBranchList2.Text;
            // A new master starts unapproved with flag "0"; an existing flag is kept.
            if (string.IsNullOrEmpty(master.approve_flag))
                master.approve_flag = "0";
            // The operator and time are overwritten on each save with the current operator and the
            // current moment.
            master.oper_id = GOper.OperId;
            master.oper_date = DateTime.Now;
            master.memo = this.txtMemo.Text.Trim();
            return master;
        }
        /// <summary>
        /// Builds one character per price kind in the order purchase, wholesale, retail,
        /// distribution, member 1 to 5. Purchase and retail checked give "101000000"; nothing
        /// checked gives "000000000". InitSheetMaster reads the string back in the same order.
        /// </summary>
        private string GetBranchList()
        {
            string branchList = string.Empty;
            if (this.cbInPrice.Checked)
            {
                branchList += "1";
            }
            else
            {
                branchList += "0";
            }

            if (this.cbWsPrice.Checked)
            {
                branchList += "1";
            }
            else
            {
                branchList += "0";
            }

            if (this.cbSalePrice.Checked)
            {
                branchList += "1";
            }
            else
            {
                branchList += "0";
            }

            if (this.cbDcmPrice.Checked)
            {
                branchList += "1";
            }
            else
            {
                branchList += "0";
            }

            if (this.cbVip1.Checked)
            {
                branchList += "1";
            }
            else
            {
                branchList += "0";
            }

            if (this.cbVip2.Checked)
            {
                branchList += "1";
            }
            else
            {
                branchList += "0";
            }

            if (this.cbVip3.Checked)
            {
                branchList += "1";
            }
            else
            {
                branchList += "0";
            }

            if (this.cbVip4.Checked)
            {
                branchList += "1";
            }
            else
            {
                branchList += "0";
            }

            if (this.cbVip5.Checked)
            {
                branchList += "1";
            }
            else
            {
                branchList += "0";
            }
            return branchList;
        }
        /// <summary>
        /// 获取带表主表
        /// </summary>
        /// <param name="masterEntity">主表</param>
        /// <returns>带表</returns>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            // Turns each grid row with an item number into a detail entity that carries the
            // master's sheet number.
            t_pc_price_flow_master master = masterEntity as t_pc_price_flow_master;
            List<IEntity> list = new List<IEntity>();
            t_pc_price_flow_detail recModel;
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                string itemno = dgvDetail.DtSource.Rows[i]["item_no"].ToString();
                // Only a null or empty item number is skipped; a number of spaces still produces
                // an entity.
                if (string.IsNullOrEmpty(itemno)) continue;
                // Start and end dates take the current time and buy_qty the fixed 99999; the
                // prices and stock come from the grid cells through TryDec.
                recModel = new t_pc_price_flow_detail()
                {
                    sheet_no = master.sheet_no,
                    flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                    item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                    start_date = System.DateTime.Now,
                    end_date = System.DateTime.Now,
                    buy_qty = 99999.0000M,
                    old_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_price"].ToString()),
                    new_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_price"].ToString()),
                    old_price2 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_price2"].ToString()),
                    new_price2 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_price2"].ToString()),
                    old_price3 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_price3"].ToString()),
                    new_price3 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_price3"].ToString()),
                    old_price4 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_price4"].ToString()),
                    new_price4 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_price4"].ToString()),
                    stock_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["stock_qty"].ToString()),
                    old_vip1 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_vip1"].ToString()),
                    new_vip1 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_vip1"].ToString()),
                    old_vip2 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_vip2"].ToString()),
                    new_vip2 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_vip2"].ToString()),
                    old_vip3 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_vip3"].ToString()),
                    new_vip3 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_vip3"].ToString()),
                    old_vip4 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_vip4"].ToString()),
                    new_vip4 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_vip4"].ToString()),
                    old_vip5 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_vip5"].ToString()),
                    new_vip5 = SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_vip5"].ToString())
                };
                list.Add(recModel);
            }
            return list;
        }
        /// <summary>
        /// Returns false when the user declines any zero new price. For each row the nine new
        /// prices are paired with the nine old ones; a pair asks only when the new value is 0 and
        /// differs from the old one, e.g. old 5.00 and new 0 asks, while old 0 and new 0 does not.
        /// </summary>
        private bool DetailPriceContrast()
        {
            bool rtn = true;
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    decimal[] newPrice = {
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_price"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_price2"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_price3"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_price4"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_vip1"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_vip2"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_vip3"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_vip4"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["new_vip5"].ToString())
                                         };

                    decimal[] oldPrice = {
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_price"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_price2"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_price3"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_price4"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_vip1"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_vip2"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_vip3"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_vip4"].ToString()),
                                             SIString.TryDec(dgvDetail.DtSource.Rows[i]["old_vip5"].ToString())
                                         };
                    // Labels in the same order as the two price arrays, naming the price in the
                    // question shown to the user.
                    string[] msg ={
                                     "现进价",
                                     "现批发价",
                                     "现零售价",
                                     "现配送价",
                                     "现会员价1",
                                     "现会员价2",
                                     "现会员价3",
                                     "现会员价4",
                                     "现会员价5"
                                 };
                    for (int j = 0; j < newPrice.Length; j++)
                    {
                        if (newPrice[j] != oldPrice[j] && newPrice[j] == 0)
                        {
                            if (MsgBox.ShowYesNo(dgvDetail.DtSource.Rows[i]["item_name"].ToString() + "的" + msg[j] + "为0，是否进行调价") != DialogResult.Yes)
                            {
                                rtn = false;
                                // The first "No" ends the inner loop, and the check after it ends
                                // the row loop, so no further questions are asked.
                                break;
                            }
                        }
                    }
                }
                if (!rtn)
                    break;
            }
            return rtn;
        }
        #region POS打印小票
        /// <summary>
        /// Builds the receipt lines: title, separator, print time, the shared detail header, one
        /// line per detail row, a separator, a quantity total and two labelled signature lines.
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> dataList = new List<PrintString>();
            //表头数据
            dataList.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            dataList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            dataList.Add(new PrintString(string.Format("时    间:{0}", DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss")), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            GPrinter.GetDetailTitle(dataList);
            //数据部分
            string str = string.Empty;
            // Defaults to "0"; an exception while reading the parameter is swallowed and keeps
            // that value.
            string posPrintMode = "0";
            try
            {
                posPrintMode = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            foreach (DataRow row in this.dgvDetail.DtSource.Rows)
            {
                str = string.Empty;
                string itemNo = SIString.TryStr(row["item_no"]) + "/" + SIString.TryStr(row["item_name"]);
                // Mode "0" prints the sub-number with the name; any other value prints the item
                // number with the name.
                if (posPrintMode == "0")
                {
                    itemNo = SIString.TryStr(row["item_subno"]) + "/" + SIString.TryStr(row["item_name"]);
                }

                // Each line is the item text, then price and quantity with two decimals, padded to
                // the item, price and quantity widths from PrintInfo.
                str = PrintString.PrintStrAlignEx(itemNo, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                str += PrintString.PrintStrAlignEx(SIString.TryDec(row["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                str += PrintString.PrintStrAlignEx(SIString.TryDec(row["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                dataList.Add(new PrintString(str));
            }

            dataList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            str = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            str += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // The total row leaves the price field blank and sums real_qty across the table with
            // DataTable.Compute.
            str += PrintString.PrintStrAlignEx(SIString.TryDec(this.dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            dataList.Add(new PrintString(str));
            dataList.Add(new PrintString(string.Empty));
            dataList.Add(new PrintString("业 务 员:"));
            dataList.Add(new PrintString(string.Empty));
            dataList.Add(new PrintString("收货签名:"));
            dataList.Add(new PrintString(string.Empty));

            return dataList;
        }
        #endregion
        /// <summary>
        /// 可以编辑公式的字段
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetEditExprEditCol()
        {
            // Names the fields the base form treats as editable by formula.
            return new List<string> { "real_qty", "large_qty", "valid_price", "send_qty", "tax" };
        }
        /// <summary>
        /// 可以将本字段的值取代编辑公式不能修改的字段值
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetEditExprCanUseCol()
        {
            // Same list with sale_price added; per the summary, values from these fields may stand
            // in for fields a formula cannot change.
            return new List<string> { "real_qty", "large_qty", "valid_price", "send_qty", "tax", "sale_price" };
        }

        #region Function
        /// <summary>
        /// Updates the grid's ListColumn entries as well as the grid column, matching names after
        /// trimming and lower-casing, so "Old_Price " matches "old_price".
        /// </summary>
        private void SetListColumnVisible(string colName, bool bVisible)
        {
            if (this.dgvDetail.ListColumn != null)
            {
                // Every matching entry is updated, not only the first.
                foreach (object obj in this.dgvDetail.ListColumn)
                {
                    try
                    {
                        // An entry that is not a DataColumnParm makes param null; the exception
                        // that follows is caught and the loop moves on.
                        DataColumnParm param = obj as DataColumnParm;
                        if (param.ColumnName.Trim().ToLower() == colName.Trim().ToLower())
                        {
                            param.IsVisiable = bVisible;
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Message.ToString();
                    }
                }
            }
        }
        #endregion

        #region 选定价格查看事件

        /// <summary>
        /// Purchase price also controls the purchase difference column, so all three columns appear
        /// or disappear together.
        /// </summary>
        private void cbInPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (cbInPrice.Checked)
            {
                this.dgvDetail.Columns["old_price"].Visible = true;
                this.dgvDetail.Columns["new_price"].Visible = true;
                this.dgvDetail.Columns["inprice_difamt"].Visible = true;
                SetListColumnVisible("old_price", true);
                SetListColumnVisible("new_price", true);
                SetListColumnVisible("inprice_difamt", true);
                
            }
            else
            {
                this.dgvDetail.Columns["old_price"].Visible = false;
                this.dgvDetail.Columns["new_price"].Visible = false;
                this.dgvDetail.Columns["inprice_difamt"].Visible = false;
                SetListColumnVisible("old_price", false);
                SetListColumnVisible("new_price", false);
                SetListColumnVisible("inprice_difamt", false);
            }
        }

        /// <summary>
        /// Wholesale price has no difference column, only its old and new pair.
        /// </summary>
        private void cbWsPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWsPrice.Checked)
            {
                this.dgvDetail.Columns["old_price2"].Visible = true;
                this.dgvDetail.Columns["new_price2"].Visible = true;
                SetListColumnVisible("old_price2", true);
                SetListColumnVisible("new_price2", true);
            }
            else
            {
                this.dgvDetail.Columns["old_price2"].Visible = false;
                this.dgvDetail.Columns["new_price2"].Visible = false;
                SetListColumnVisible("old_price2", false);
                SetListColumnVisible("new_price2", false);
            }
        }

        /// <summary>
        /// Retail price toggles its difference column along with the pair, like purchase price.
        /// </summary>
        private void cbSalePrice_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSalePrice.Checked)
            {
                this.dgvDetail.Columns["old_price3"].Visible = true;
                this.dgvDetail.Columns["new_price3"].Visible = true;
                this.dgvDetail.Columns["saleprice_difamt"].Visible = true;
                SetListColumnVisible("old_price3", true);
                SetListColumnVisible("new_price3", true);
                SetListColumnVisible("saleprice_difamt", true);


                
            }
            else
            {
                this.dgvDetail.Columns["old_price3"].Visible = false;
                this.dgvDetail.Columns["new_price3"].Visible = false;
                this.dgvDetail.Columns["saleprice_difamt"].Visible = false;
                
                SetListColumnVisible("old_price3", false);
                SetListColumnVisible("new_price3", false);
                SetListColumnVisible("saleprice_difamt", false);
            }
        }

        /// <summary>
        /// Distribution price toggles only its pair; the trade-type rule in InitSheetMaster
        /// re-shows old_price4 after this handler has hidden it.
        /// </summary>
        private void cbDcmPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDcmPrice.Checked)
            {
                this.dgvDetail.Columns["old_price4"].Visible = true;
                this.dgvDetail.Columns["new_price4"].Visible = true;
                SetListColumnVisible("old_price4", true);
                SetListColumnVisible("new_price4", true);
            }
            else
            {
                this.dgvDetail.Columns["old_price4"].Visible = false;
                this.dgvDetail.Columns["new_price4"].Visible = false;
                SetListColumnVisible("old_price4", false);
                SetListColumnVisible("new_price4", false);
               
            }
        }

        /// <summary>
        /// Member price 1 is shown or hidden in both the grid and ListColumn; the four handlers
        /// below repeat this for member prices 2 to 5.
        /// </summary>
        private void cbVip1_CheckedChanged(object sender, EventArgs e)
        {
            if (cbVip1.Checked)
            {
                this.dgvDetail.Columns["old_vip1"].Visible = true;
                this.dgvDetail.Columns["new_vip1"].Visible = true;
                SetListColumnVisible("old_vip1", true);
                SetListColumnVisible("new_vip1", true);
            }
            else
            {
                this.dgvDetail.Columns["old_vip1"].Visible = false;
                this.dgvDetail.Columns["new_vip1"].Visible = false;
                SetListColumnVisible("old_vip1", false);
                SetListColumnVisible("new_vip1", false);
            }
        }

        /// <summary>
        /// Member price 2; its box can also be hidden by the num_vip_price count.
        /// </summary>
        private void cbVip2_CheckedChanged(object sender, EventArgs e)
        {
            if (cbVip2.Checked)
            {
                this.dgvDetail.Columns["old_vip2"].Visible = true;
                this.dgvDetail.Columns["new_vip2"].Visible = true;
                SetListColumnVisible("old_vip2", true);
                SetListColumnVisible("new_vip2", true);
            }
            else
            {
                this.dgvDetail.Columns["old_vip2"].Visible = false;
                this.dgvDetail.Columns["new_vip2"].Visible = false;
                SetListColumnVisible("old_vip2", false);
                SetListColumnVisible("new_vip2", false);
            }
        }

        /// <summary>
        /// Member price 3; hidden as a box when num_vip_price is below 3.
        /// </summary>
        private void cbVip3_CheckedChanged(object sender, EventArgs e)
        {
            if (cbVip3.Checked)
            {
                this.dgvDetail.Columns["old_vip3"].Visible = true;
                this.dgvDetail.Columns["new_vip3"].Visible = true;
                SetListColumnVisible("old_vip3", true);
                SetListColumnVisible("new_vip3", true);
            }
            else
            {
                this.dgvDetail.Columns["old_vip3"].Visible = false;
                this.dgvDetail.Columns["new_vip3"].Visible = false;
                SetListColumnVisible("old_vip3", false);
                SetListColumnVisible("new_vip3", false);
            }
        }

        /// <summary>
        /// Member price 4; hidden as a box when num_vip_price is below 4.
        /// </summary>
        private void cbVip4_CheckedChanged(object sender, EventArgs e)
        {
            if (cbVip4.Checked)
            {
                this.dgvDetail.Columns["old_vip4"].Visible = true;
                this.dgvDetail.Columns["new_vip4"].Visible = true;
                SetListColumnVisible("old_vip4", true);
                SetListColumnVisible("new_vip4", true);
            }
            else
            {
                this.dgvDetail.Columns["old_vip4"].Visible = false;
                this.dgvDetail.Columns["new_vip4"].Visible = false;
                SetListColumnVisible("old_vip4", false);
                SetListColumnVisible("new_vip4", false);
            }
        }

        /// <summary>
        /// Member price 5; hidden as a box when num_vip_price is below 5.
        /// </summary>
        private void cbVip5_CheckedChanged(object sender, EventArgs e)
        {
            if (cbVip5.Checked)
            {
                this.dgvDetail.Columns["old_vip5"].Visible = true;
                this.dgvDetail.Columns["new_vip5"].Visible = true;
                SetListColumnVisible("old_vip5", true);
                SetListColumnVisible("new_vip5", true);
            }
            else
            {
                this.dgvDetail.Columns["old_vip5"].Visible = false;
                this.dgvDetail.Columns["new_vip5"].Visible = false;
                SetListColumnVisible("old_vip5", false);
                SetListColumnVisible("new_vip5", false);
            }
        }

        #endregion

        #region 保存事件重载
        /// <summary>
        /// Moving focus to the memo box first takes focus off the grid so a cell still in edit is
        /// finished before prices are compared.
        /// </summary>
        protected override void tlMain_SaveData(object sender, EventArgs e)
        {
            this.txtMemo.Focus();
            //先验证价格
            bool pr;
            pr = DetailPriceContrast();          
            // A declined zero-price question stops the save before the base save is called.
            if (pr)
            {
                base.tlMain_SaveData(sender, e);
                // When no sheet number is set after the base save, the branch record step is
                // skipped.
                if (string.IsNullOrEmpty(this._sheetNo))
                {
                    return;
                }
                ListParams lstParam = new ListParams();
                lstParam.Add("sheet_no", ComparOperators.Equal, ParamDataType.String, this._sheetNo);
                lstParam.Add("branch_no", ComparOperators.Equal, ParamDataType.String, GVar.BranchNo);
                DataTable dt = this._pcBranchDataBill.Select(lstParam);
                // The branch record is inserted only when none exists for this sheet and branch,
                // so saving the same sheet again adds no second row.
                if (dt == null || dt.Rows.Count <= 0)
                {
                    t_pc_branch_data tmpBranchData = new t_pc_branch_data();
                    tmpBranchData.branch_no = GVar.BranchNo;
                    tmpBranchData.sheet_no = this._sheetNo;
                    this._pcBranchDataBill.Insert(tmpBranchData);
                }
            }
        }
        #endregion

        protected override void tlMain_DelSheet(object sender, EventArgs e)
        {
            // The base deletion runs first; the master is then looked up again to see whether it
            // is gone.
            base.tlMain_DelSheet(sender, e);
            ListParams lstParam = new ListParams();
            lstParam.Add("sheet_no", ComparOperators.Equal, ParamDataType.String, this._sheetNo);
            lstParam.Add("branch_no", ComparOperators.Equal, ParamDataType.String, GVar.BranchNo);
            DataTable dt = this._pcPriceFlowMasterBll.Select(lstParam);
            // The branch record is removed only when no master row remains for this sheet and
            // branch.
            if (dt == null || dt.Rows.Count <= 0)
            {
                this._pcBranchDataBill.DelData(this._sheetNo, GVar.BranchNo);
            }
        }

        /// <summary>
        /// 重载扫描成功之后的回调事件()
        /// </summary>
        /// <param name="item_no"></param>
        protected override ScanModel FindCurrentRow(string item_no, decimal item_qty)
        {
            // Searches the grid for the scanned item by exact string match on item_no; FindRow
            // stays null when no row matches, and the first match wins.
            ScanModel sModel = new ScanModel();
            sModel.ItemNoColName = "item_no";
            sModel.ItemNo = item_no;
            sModel.QtyColName = "real_qty";
            sModel.ItemQty = item_qty;
            foreach (DataGridViewRow row in this.dgvDetail.Rows)
            {
                if (SIString.TryStr(row.Cells[sModel.ItemNoColName].Value) == sModel.ItemNo)
                {
                    sModel.FindRow = row;
                    break;
                }
            }
            return sModel;
        }

        protected override void _frmScan_ScanEevent(string item_no, decimal item_qty)
        {
            ScanModel sModel = FindCurrentRow(item_no, item_qty);
            DataGridViewRow currRow = null;
            // Only an item not yet in the grid is handled; scanning an item already listed changes
            // nothing here.
            if (sModel.FindRow == null)
            {
                if (this.dgvDetail.Rows.Count > 0)
                {
                    // A blank last row is reused; otherwise a new row is added so the scanned
                    // number never overwrites an existing item.
                    if (this.dgvDetail.DtSource.Rows[this.dgvDetail.Rows.Count - 1][sModel.ItemNoColName].ToString() != "")
                    {
                        this.AddNewRow();
                    }
                }
                else
                {
                    this.AddNewRow();
                }
                this.AcceptChanges();
                try
                {
                    // When the grid has no rows the indexer throws and the scan is dropped.
                    currRow = this.dgvDetail.Rows[this.dgvDetail.RowCount - 1];
                }
                catch (Exception)
                {
                    return;
                }
                this.dgvDetail.CurrentCell = currRow.Cells[sModel.ItemNoColName];
                // The number is written inside an edit so that ending the edit raises
                // dgvDetail_CellEndEdit, which fills the name and prices.
                this.dgvDetail.BeginEdit(true);
                currRow.Cells[sModel.ItemNoColName].Value = sModel.ItemNo;
                this.dgvDetail.EndEdit();
            }
        }
        protected override void NewImportS3(DataTable dtIn)
        {
            // Empty or null input imports nothing.
            if (dtIn == null || dtIn.Rows.Count == 0)
            {
                return;
            }
            string str = GenWhereIn(dtIn);

            //进行过滤条件转换
            t_bd_item_info_select modelFilter = Common.GPubClass.GetItemWhereModel();
            // Restricts the shared item filter to the item numbers in the import table, compared
            // after trimming both sides.
            modelFilter.LastWhereSql = string.Format(" AND RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0})", str);


            //获得该门店下面所有的商品信息
            _DtPreItem = this._itemInfoBll.GetItemInfoByPX(GVar.BranchNo, modelFilter);
            // Each input row becomes an import row or a not-imported entry with its reason.
            foreach (DataRow row in dtIn.Rows)
            {
                string itemNo = row["item_no"].ToString().Trim();
                DataRow[] rows = _DtPreItem.Select(string.Format("item_no='{0}'", itemNo));
                if (rows != null && rows.Length > 0)
                {
                    string status = rows[0]["status"].ToString().Trim();
                    // Blocked items with status "2" are listed as not imported instead of being
                    // added.
                    if (status == "2")
                    {
                        _DtNotImport.Rows.Add(new object[] { itemNo, "商品为淘汰商品!" });
                        continue;
                    }
                    DataRow ir = this._DtImprot.NewRow();
                    ir["item_no"] = rows[0]["item_no"].ToString().Trim();
                    ir["item_subno"] = rows[0]["item_subno"];
                    ir["item_name"] = rows[0]["item_name"].ToString().Trim();
                    ir["unit_no"] = rows[0]["unit_no"];
                    ir["item_size"] = rows[0]["item_size"];
                    // Prices and stock come from the loaded item row, with old and new values
                    // equal as in the other entry paths.
                    ir["old_price"] = SIString.TryDec(rows[0]["price"]);
                    ir["new_price"] = SIString.TryDec(rows[0]["price"]);
                    ir["old_price2"] = SIString.TryDec(rows[0]["base_price"]);
                    ir["new_price2"] = SIString.TryDec(rows[0]["base_price"]);
                    ir["old_price3"] = SIString.TryDec(rows[0]["sale_price"]);
                    ir["new_price3"] = SIString.TryDec(rows[0]["sale_price"]);
                    ir["old_price4"] = SIString.TryDec(rows[0]["scheme_price"]);
                    ir["new_price4"] = SIString.TryDec(rows[0]["scheme_price"]);
                    ir["stock_qty"] = SIString.TryDec(rows[0]["stock_qty"]);
                    ir["old_vip1"] = SIString.TryDec(rows[0]["vip_price"]);
                    ir["new_vip1"] = SIString.TryDec(rows[0]["vip_price"]);
                    ir["old_vip2"] = SIString.TryDec(rows[0]["vip_price2"]);
                    ir["new_vip2"] = SIString.TryDec(rows[0]["vip_price2"]);
                    ir["old_vip3"] = SIString.TryDec(rows[0]["vip_price3"]);
                    ir["new_vip3"] = SIString.TryDec(rows[0]["vip_price3"]);
                    ir["old_vip4"] = SIString.TryDec(rows[0]["vip_price4"]);
                    ir["new_vip4"] = SIString.TryDec(rows[0]["vip_price4"]);
                    ir["old_vip5"] = SIString.TryDec(rows[0]["vip_price5"]);
                    ir["new_vip5"] = SIString.TryDec(rows[0]["vip_price5"]);

                    _DtImprot.Rows.Add(ir);
                }
                else
                {
                    // Items missing from the loaded table are reported with a combined not-found
                    // or blocked message.
                    this._DtNotImport.Rows.Add(new object[] { itemNo, "商品不存在或为淘汰商品！" });
                }
            }
        }
        #region 打印
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            //创建基本数据
            this._printInitData.PrintReportFileName = "";
            this._printInitData.PrintSheetType = EVMETOR.Renbenor.Client.Template.PrintSheetTypeEnum.SheetPx;

            //自定义参数
            Dictionary<string, object> custParams = new Dictionary<string, object>();
            custParams.Add("sheet_no", this.uctlSheetNo.Value);
            custParams.Add("print_title", "调价单");
            custParams.Add("operatorName", this.uctvOperId.Value);
            // The operator date is parsed from the text view, so that view must hold a date string
            // when printing.
            custParams.Add("oper_date", System.DateTime.Parse(this.uctvOperDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            custParams.Add("branch_no", this.ucscBranch.Value);
            custParams.Add("memo", this.txtMemo.Text);
            custParams.Add("confirm_man", this.uctvConfirmMan.Value);
            custParams.Add("ValidDate", this.ucdtValidDate.DateValue.ToString("yyyy-MM-dd HH:mm:ss"));
            // An empty approval date prints as empty; otherwise it is re-formatted like the other
            // dates.
            custParams.Add("work_date", this.uctvWorkDate.Value == "" ? "" : System.DateTime.Parse(this.uctvWorkDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));            
            // Saved sheets print "已保存"; every other state, new ones included, prints "已审核".
            custParams.Add("sheet_status", this._sheetState == SheetState.Save ? "已保存" : "已审核");
            this._printInitData.ParamterValues = custParams;
            PrintSheet2.PrintSheet(this._printInitData);
        }
        #endregion
    }
}
