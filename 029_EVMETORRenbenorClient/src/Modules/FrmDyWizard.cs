/*
 * Runs a three-step replenishment wizard that builds one transfer-request sheet. Step one
 * (panelFrameEx1) picks a mode: items below their stock-level reorder point, items below a safety
 * stock computed from four-week sales, or items entered by hand. The Next button fills the detail
 * grid for the chosen mode and shows step two (panelFrameEx2). There the user edits quantities,
 * picks items, or imports and exports text files. Pressing Next again validates the rows, gets a
 * sheet number, inserts master and detail through the sheet business object, and shows the new
 * sheet in step three (panelFrameEx3). The file pmwizard.txt carries a manual item list between
 * runs.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System.IO;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 调货向导，出自老软件的apgwizar功能，此模块也是根据老软件设计拖拉过来的,改动不大.
    /// </summary>
    public partial class FrmDyWizard : Client.FormBase.FrmPopup
    {
        /// <summary>
        /// Business object for transfer-request sheets; the constructor also assigns it to
        /// _baseSheetBll, which is the reference actually used for numbering and inserting.
        /// </summary>
        private readonly PMSheetMasterBll _pMSheetMasterBll = new PMSheetMasterBll();
        /// <summary>
        /// 单据类型;
        /// </summary>
        public SheetTransNo TransNo
        {
            // Set to SheetTransNo.Dyb in the constructor; it becomes the master's trans_no and is
            // passed to GetSheetNo.
            get { return this._transNo; }
        }
        private SheetTransNo _transNo = SheetTransNo.NULL;
        /// <summary>
        /// Read once, when the form is constructed, from system parameter MoneyMask of branch
        /// "000", with "N1" as the fallback.
        /// </summary>
        private String _amountFormat = GCommonBll.GetSysParm("000", "MoneyMask", "N1");

        /// <summary>
        /// 调出分店表
        /// </summary>
        private DataTable _branch_no;

        /// <summary>
        /// Shared message buffer: CheckDetailRows writes the prompt text into it by ref, and
        /// DetailDataValiad shows it.
        /// </summary>
        private String _Msg = string.Empty;

        /// <summary>
        /// Must be non-null before btnDown_Click saves; the constructor assigns it.
        /// </summary>
        private BaseSheetBll _baseSheetBll = null;
        /// <summary>
        /// 生成主单后的单号;
        /// </summary>
        private String _sheetNo = string.Empty;
        /// <summary>
        /// 系统参数;
        /// </summary>
        private System.Collections.Hashtable _htSysVar = new System.Collections.Hashtable();


        /// <summary>
        /// The order matters: SetDetailSheetColumns loads _branch_no as a side effect, so it must
        /// run before any code picks a default dispatch branch from that table.
        /// </summary>
        public FrmDyWizard()
        {
            InitializeComponent();
            // The number of days a new sheet stays valid; GetMasterEntityData adds this to today's
            // date, for example today plus 30.
            _htSysVar.Add("Dy_Order_Valid_Day", "30");
            dgItem.ListColumn = this.SetDetailSheetColumns();   //赋值明细Grid
            DgvDy.ListColumn = this.SetDetailSheetColumns2();
            if (dgItem != null)
            {
                // Applies per-form column settings keyed by the form name; the null checks only
                // guard these calls.
                SetDataGridViewColumns(dgItem, this.Name, 1);
            }
            if (DgvDy != null)
            {
                SetDataGridViewColumns(DgvDy, this.Name, 1);
            }
            this._transNo = SheetTransNo.Dyb;
            this._baseSheetBll = _pMSheetMasterBll;
            cbxBranch.Text = AppInfo.BranchNo;
            // Binds the lazily built empty item table, so the grid has all twelve columns before
            // any mode adds rows.
            dgItem.DataSource = DgItemSet;

            LabelTitle.Text = "选择补货方式";
        }

        #region 数据集

        /// <summary>
        /// 调货向导明细项目数据集
        /// </summary>
        private DataTable mDgItemSet;
        /// <summary>
        /// 调货向导明细项目数据集
        /// </summary>
        private DataTable DgItemSet
        {
            // Builds the table on first access only; later reads return the same instance, so rows
            // survive between wizard steps until cleared.
            get
            {
                if (mDgItemSet == null)
                {
                    mDgItemSet = new DataTable();
                    this.mDgItemSet.Columns.Add("item_no", typeof(String));
                    this.mDgItemSet.Columns.Add("item_name", typeof(String));
                    this.mDgItemSet.Columns.Add("purchase_spec", typeof(String));
                    // Dispatch branch for the row; GetMasterEntityData takes the sheet's
                    // d_branch_no from the first row of this column.
                    this.mDgItemSet.Columns.Add("branch_no", typeof(String)); //发货分店
                    this.mDgItemSet.Columns.Add("large_qty", typeof(Decimal));   //箱数
                    this.mDgItemSet.Columns.Add("real_qty", typeof(Decimal));
                    this.mDgItemSet.Columns.Add("stock_qty", typeof(Decimal));
                    this.mDgItemSet.Columns.Add("supcust_no", typeof(String));
                    this.mDgItemSet.Columns.Add("sup_name", typeof(String));
                    this.mDgItemSet.Columns.Add("valid_price", typeof(Decimal));
                    this.mDgItemSet.Columns.Add("sub_amt", typeof(Decimal));
                    // Distribution price, filled from scheme_price; it is kept apart from
                    // valid_price, which drives sub_amt.
                    this.mDgItemSet.Columns.Add("orgi_price", typeof(Decimal));  //配送价
                }
                return mDgItemSet;
            }
        }
        private DataTable mDgvDySet;
        /// <summary>
        /// Backing table for the step-three grid; Dgvdybinding appends one row to it per saved
        /// sheet.
        /// </summary>
        private DataTable DgvDySet
        {
            get
            {
                if (mDgvDySet == null)
                {
                    mDgvDySet = new DataTable();
                    this.mDgvDySet.Columns.Add("sheet_no", typeof(String));
                    this.mDgvDySet.Columns.Add("branch_no", typeof(String));
                    this.mDgvDySet.Columns.Add("oper_date", typeof(String));
                    this.mDgvDySet.Columns.Add("oper_id", typeof(String));
                }
                return mDgvDySet;
            }
        }
        #endregion 数据集

        /// <summary>
        /// 根据选择判断按钮是否可用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonEx3_CheckedChanged(object sender, EventArgs e)
        {
            // Only radManualRestock is wired to this handler. Because the three radio buttons
            // share one group box, choosing either automatic mode unchecks it and fires the
            // handler, which turns the filter controls back on. Manual mode turns off the
            // category, brand and dispatch-branch filters, which only the automatic queries read.
            if (radManualRestock.Checked == true)
            {
                ucSearchCodeCls.Enabled = false;
                ucSearchCodeD_branch_no.Enabled = false;
                ucscBrand.Enabled = false;
            }
            else
            {
                ucSearchCodeCls.Enabled = true;
                ucSearchCodeD_branch_no.Enabled = true;
                ucscBrand.Enabled = true;
            }
        }
        /// <summary>
        /// 下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            // The save path runs only while step two is visible and the rows pass validation.
            // Validation can delete rows after asking the user.
            if (panelFrameEx2.Visible && this.DetailDataValiad()) //当前是第二个向导界面，则单击下一步就是保存
            {
                IEntity masterEntity = this.GetMasterEntityData();
                if (masterEntity == null)
                {
                    // An exception here is raised outside the try block below, so it is not turned
                    // into the "save failed" message.
                    throw new ArgumentNullException("masterEntity不能为空!");
                }
                List<IEntity> detailEntityData = this.GetDetailEntityData(masterEntity);
                if (detailEntityData == null || detailEntityData.Count < 1)
                {
                    MsgBox.ShowError("保存失败，必须选择明细数据！");
                    return;
                }
                try
                {
                    // Asks for a new sheet number, keyed by transaction type, master entity type
                    // name and current branch. An empty result stops the save before anything is
                    // inserted.
                    this._sheetNo = this._baseSheetBll.GetSheetNo(this._transNo.ToString(), masterEntity.GetType().Name, GVar.BranchNo);;
                    if (String.IsNullOrEmpty(this._sheetNo))
                    {
                        MsgBox.ShowError("单号获取失败！");
                        return;
                    }
                    GCommonBll.SetEntityFieldValue(masterEntity, "sheet_no", _sheetNo);
                    // Rebuilt now that the master carries sheet_no, so every detail gets the same
                    // number. This call also recomputes master.sheet_amt.
                    detailEntityData = this.GetDetailEntityData(masterEntity);
                    this._baseSheetBll.InsertSheet(masterEntity, detailEntityData);
                    
                    // The count shown is the number of rows in the grid table, including any row
                    // without an item number that the detail build skipped.
                    MsgBox.Show(string.Format("自动生成调货申请单1张，调货{0}种。",(this.dgItem.DtSource.Rows.Count)));
                    
                    this.panelFrameEx3.Visible = true;
                    this.LabelTitle.Text = "调货申请单列表";
                    this.panelFrameEx2.Visible = false;
                    btnDown.Visible = false;
                    btnUp.Visible = false;
                    DgvDy.DataSource = DgvDySet;
                    Dgvdybinding();
                    // The table is cleared before btnSave_Click writes it to pmwizard.txt. That
                    // leaves the file empty, so the next manual run does not reload the items just
                    // saved.
                    dgItem.DtSource.Clear();

                    this.btnSave_Click(null, null);
                }
                catch (Exception e1)
                {
                    MsgBox.ShowError("保存失败！" + e1.Message);
                    return;
                }
            }
            // Reorder-point mode. For every item the query returns, in the current branch and
            // within the chosen category and brand, it adds a row when stock plus in-transit
            // quantity is below min_qty and the top-up to max_qty is positive.
            if (radAutoStock.Checked == true)
            {
                DataTable dtGoodsLowerStock;
                BDItemInfoBll bDItemInfoBll = new BDItemInfoBll();
                dtGoodsLowerStock = bDItemInfoBll.GetItemInfoByAutoStock(GVar.BranchNo, ucSearchCodeCls.Value, ucscBrand.Value);
                if (dtGoodsLowerStock != null && dtGoodsLowerStock.Rows.Count > 0)
                {
                    for (int Row = 0; Row < dtGoodsLowerStock.Rows.Count; Row++)
                    {
                        // Items already in the grid are skipped, so going Next again does not add
                        // duplicates.
                        if (dgItem.DtSource.Select(string.Format("item_no = '{0}'", dtGoodsLowerStock.Rows[Row]["item_no"])).Length <= 0)
                        {
                            // Example: branch_stock 5, route_qty 3, min_qty 10, max_qty 30. Then 8
                            // < 10 and 30 - 8 = 22 > 0, so the item is added.
                            if (SIString.TryDec(dtGoodsLowerStock.Rows[Row]["branch_stock"]) + SIString.TryDec(dtGoodsLowerStock.Rows[Row]["route_qty"])
                                < SIString.TryDec(dtGoodsLowerStock.Rows[Row]["min_qty"])
                                &&
                                SIString.TryDec(dtGoodsLowerStock.Rows[Row]["max_qty"])
                                - SIString.TryDec(dtGoodsLowerStock.Rows[Row]["branch_stock"])
                                - SIString.TryDec(dtGoodsLowerStock.Rows[Row]["route_qty"])
                                > 0M)
                            {
                                DataRow dataRow = dgItem.DtSource.NewRow();
                                dataRow["item_no"] = dtGoodsLowerStock.Rows[Row]["item_no"].ToString().Trim();
                                dataRow["item_name"] = SIString.TryStr(dtGoodsLowerStock.Rows[Row]["item_name"]);
                                dataRow["purchase_spec"] = SIString.TryStr(dtGoodsLowerStock.Rows[Row]["purchase_spec"]);
                                // The top-up quantity is max_qty minus stock minus in transit,
                                // which is 22 in the example above.
                                dataRow["real_qty"] = SIString.TryDec(dtGoodsLowerStock.Rows[Row]["max_qty"])
                                - SIString.TryDec(dtGoodsLowerStock.Rows[Row]["branch_stock"])
                                - SIString.TryDec(dtGoodsLowerStock.Rows[Row]["route_qty"]);
                                // Cases are real_qty divided by purchase_spec, with no rounding.
                                // For spec "6", 22 / 6 gives about 3.67.
                                dataRow["large_qty"] = SIString.TryDec(dataRow["real_qty"]) / SIString.TryDec(dataRow["purchase_spec"]);
                                // The dispatch branch is the one chosen in the search control,
                                // else the first row of _branch_no, else null.
                                dataRow["branch_no"] = this.ucSearchCodeD_branch_no.Value != "" ? this.ucSearchCodeD_branch_no.Value : (this._branch_no != null && this._branch_no.Rows.Count > 0 ? this._branch_no.Rows[0]["branch_no"].ToString() : null);
                                dataRow["stock_qty"] = SIString.TryDec(dtGoodsLowerStock.Rows[Row]["branch_stock"]);
                                dataRow["supcust_no"] = SIString.TryDec(dtGoodsLowerStock.Rows[Row]["main_supcust"]);
                                dataRow["sup_name"] = SIString.TryStr(dtGoodsLowerStock.Rows[Row]["sup_name"]);
                                dataRow["valid_price"] = SIString.TryDec(dtGoodsLowerStock.Rows[Row]["price"]);
                                // The line amount is quantity times unit price, here 22 times
                                // price.
                                dataRow["sub_amt"] = SIString.TryDec(dataRow["real_qty"]) * SIString.TryDec(dataRow["valid_price"]);
                                dataRow["orgi_price"] = SIString.TryDec(dtGoodsLowerStock.Rows[Row]["scheme_price"]);
                                dgItem.DtSource.Rows.Add(dataRow);
                            }
                        }
                    }
                    dgItem.DtSource.AcceptChanges();
                }

                // An empty grid means nothing met the rule. The method then returns and the wizard
                // stays on step one.
                if (dgItem.Rows.Count <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("目前没有缺货数据");
                    return;
                }
            }

            // Safety-stock mode. The target is po_cycle times sale_qty_4wk, and an item is added
            // when that target exceeds stock plus in-transit quantity.
            if (radSafeStock.Checked == true)
            {
                DataTable dtGoodsLowerist;
                BDItemInfoBll bDItemInfoBll = new BDItemInfoBll();
                dtGoodsLowerist = bDItemInfoBll.GetItemInfoBySafeStock(GVar.BranchNo, ucSearchCodeCls.Value, ucscBrand.Value);
                if (dtGoodsLowerist != null && dtGoodsLowerist.Rows.Count > 0)
                {
                    for (int Row = 0; Row < dtGoodsLowerist.Rows.Count; Row++)
                    {
                        if (dgItem.DtSource.Select(string.Format("item_no = '{0}'", dtGoodsLowerist.Rows[Row]["item_no"])).Length <= 0)
                        {
                            // Example: po_cycle 2 and sale_qty_4wk 15 give a target of 30. That is
                            // above 5 + 3 = 8, so the item qualifies.
                            if (SIString.TryDec(dtGoodsLowerist.Rows[Row]["po_cycle"]) * SIString.TryDec(dtGoodsLowerist.Rows[Row]["sale_qty_4wk"]) >
                                SIString.TryDec(dtGoodsLowerist.Rows[Row]["branch_stock"])
                                + SIString.TryDec(dtGoodsLowerist.Rows[Row]["route_qty"]))
                            {
                                DataRow dataRow = dgItem.DtSource.NewRow();
                                dataRow["item_no"] = dtGoodsLowerist.Rows[Row]["item_no"].ToString().Trim();
                                dataRow["item_name"] = SIString.TryStr(dtGoodsLowerist.Rows[Row]["item_name"]);
                                dataRow["purchase_spec"] = SIString.TryStr(dtGoodsLowerist.Rows[Row]["purchase_spec"]);

                                // The shortfall is rounded to a whole number by the "0" format and
                                // parsed back: 30 - 8 gives 22.
                                dataRow["real_qty"] = SIString.TryDec((SIString.TryDec(dtGoodsLowerist.Rows[Row]["po_cycle"]) * SIString.TryDec(dtGoodsLowerist.Rows[Row]["sale_qty_4wk"]) - SIString.TryDec(dtGoodsLowerist.Rows[Row]["branch_stock"]) - SIString.TryDec(dtGoodsLowerist.Rows[Row]["route_qty"])).ToString("0"));
                                // Cases are rounded to a whole number in the same way: 22 / 6,
                                // about 3.67, is stored as 4.
                                dataRow["large_qty"] = SIString.TryDec((SIString.TryDec(dataRow["real_qty"]) / SIString.TryDec(dataRow["purchase_spec"])).ToString("0"));
                                dataRow["branch_no"] = this.ucSearchCodeD_branch_no.Value != "" ? this.ucSearchCodeD_branch_no.Value : (this._branch_no != null && this._branch_no.Rows.Count > 0 ? this._branch_no.Rows[0]["branch_no"].ToString() : null);
                                dataRow["stock_qty"] = SIString.TryDec(dtGoodsLowerist.Rows[Row]["branch_stock"]);
                                dataRow["supcust_no"] = SIString.TryDec(dtGoodsLowerist.Rows[Row]["main_supcust"]);
                                dataRow["sup_name"] = SIString.TryStr(dtGoodsLowerist.Rows[Row]["sup_name"]);
                                dataRow["valid_price"] = SIString.TryDec(dtGoodsLowerist.Rows[Row]["price"]);
                                dataRow["sub_amt"] = SIString.TryDec(dataRow["real_qty"]) * SIString.TryDec(dataRow["valid_price"]);
                                dataRow["orgi_price"] = SIString.TryDec(dtGoodsLowerist.Rows[Row]["scheme_price"]);
                                // A row is added only if the rounded quantity is still positive. A
                                // shortfall below 0.5 rounds to 0 and is dropped.
                                if (SIString.TryDec(dataRow["real_qty"]) > 0)
                                {
                                    dgItem.DtSource.Rows.Add(dataRow);
                                }
                            }
                        }
                    }
                    dgItem.DtSource.AcceptChanges();
                }
                if (dgItem.Rows.Count <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("目前没有缺货数据");
                    return;
                }
            }
            // Manual mode reloads the last saved list from pmwizard.txt in the working directory,
            // but only when the grid is empty and the file exists.
            if (radManualRestock.Checked == true)
            {
                if (dgItem.DtSource.Rows.Count == 0 )
                {
                    if (System.IO.File.Exists("pmwizard.txt") == true)
                    {
                        // This replaces the grid's DataSource with the table GetTextData returns,
                        // filled from the file and shaped by DgItemSet.
                        this.dgItem.DataSource = GPubClass.GetTextData(this.DgItemSet, "pmwizard.txt");
                    }

                }
            }
            // Moves from step one to step two. When step two is already showing, the panels are
            // left as they are.
            if (panelFrameEx1.Visible == true)
            {
                this.panelFrameEx1.Visible = false;
                this.panelFrameEx2.Visible = true;
                this.LabelTitle.Text = "录入补货商品";
                this.panelFrameEx3.Visible = false;
            }
        }
        /// <summary>
        /// 上一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Going back clears the item table, so the next Next runs the chosen mode's query or
            // file load from scratch.
            this.panelFrameEx2.Visible = false;
            this.panelFrameEx1.Visible = true;
            LabelTitle.Text = "选择补货方式";
            dgItem.DtSource.Clear();
        }
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose2_Click(object sender, EventArgs e)
        {
            // Step three is visible only after a successful save. Before that, closing asks for
            // confirmation, and answering No keeps the form open.
            if (this.panelFrameEx3.Visible == false)
            {
                if (MsgBox.ShowYesNo("要货向导还没完成，是否确认退出？") == DialogResult.Yes)
                {
                    this.Close();
                    return;
                }
            }
            else
            {
                this.Close();
            }

        }
        /// <summary>
        /// 第二个向导界面的grid赋值   --- 明细表
        /// </summary>
        /// <returns></returns>
        private List<DataColumnParm> SetDetailSheetColumns()
        {
            // Builds the step-two column list. It also loads the dispatch-branch list into
            // _branch_no, filtered on branch_no "000", and that list serves as the lookup for the
            // branch column.
            List<DataColumnParm> columns = new List<DataColumnParm>();
            ListParams lp = new ListParams();
            lp.Add("branch_no", ComparOperators.Equal, ParamDataType.Char, "000");
            _branch_no = GCommonBll.GetBranchListToDY(lp);
            columns.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.Center, false, GlobalFormatType.String, PriceGrantType.Null, true, true));
            columns.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.Center, true));
            columns.Add(new DataColumnParm("purchase_spec", "进货规格", 80, AlignmentMethod.Center, true));
            // The dispatch-branch column is a lookup bound to _branch_no, so cell values are
            // expected to be branch_no codes from that table.
            columns.Add(new DataColumnParm("branch_no", "发货分店", 80, ColumnType.BasicData, this._branch_no, false));
            columns.Add(new DataColumnParm("large_qty", "箱数", 60, AlignmentMethod.Right, false));
            columns.Add(new DataColumnParm("real_qty", "补货数量", 80, AlignmentMethod.Right, false));
            columns.Add(new DataColumnParm("stock_qty", "库存", 60, AlignmentMethod.Right, true));
            columns.Add(new DataColumnParm("supcust_no", "供应商", 80, false));
            columns.Add(new DataColumnParm("sup_name", "供应商", 80, AlignmentMethod.Center, true));
            columns.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.Right, false, GlobalFormatType.PRICE, PriceGrantType.NORMAL, false, false, false));
            columns.Add(new DataColumnParm("sub_amt", "金额", 80, AlignmentMethod.Right, true, GlobalFormatType.MONEY, PriceGrantType.NORMAL, false, true, false));
            // The distribution price column uses PriceGrantType.Jxj, while the unit price and
            // amount columns use PriceGrantType.NORMAL.
            columns.Add(new DataColumnParm("orgi_price", "配送价", 100, AlignmentMethod.Right, false, GlobalFormatType.MONEY, PriceGrantType.Jxj, false, true, false));
            return columns;
        }
        /// <summary>
        /// 第三个向导界面的grid赋值   --- 主表
        /// </summary>
        /// <returns></returns>
        private List<DataColumnParm> SetDetailSheetColumns2()
        {
            // All four step-three columns are passed true for the same flag, where most editable
            // step-two columns pass false.
            List<DataColumnParm> columns = new List<DataColumnParm>();
            columns.Add(new DataColumnParm("sheet_no", "单号", 150, AlignmentMethod.Center, true));
            columns.Add(new DataColumnParm("branch_no", "仓库", 150, AlignmentMethod.Center, true));
            columns.Add(new DataColumnParm("oper_date", "日期", 150, AlignmentMethod.Center, true));
            columns.Add(new DataColumnParm("oper_id", "操作员", 80, AlignmentMethod.Center, true));
            return columns;
        }
        /// <summary>
        /// 添加新行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // When the grid is sorted ascending, the view sort is switched to descending on
            // SortName before the blank row is added.
            if (this.dgItem.SortedColumn != null && this.dgItem.SortOrder == System.Windows.Forms.SortOrder.Ascending)
            {
                this.dgItem.DtSource.DefaultView.Sort = this.dgItem.SortName + " DESC";
            }
            DataRowView newRow = this.dgItem.DtSource.DefaultView.AddNew();
            // EndEdit commits the blank row from the view into the table. CheckDetailRows later
            // deletes such rows if their item_name is still empty.
            newRow.EndEdit();
        }

        /// <summary>
        /// 删除选中行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (MsgBox.ShowYesNo("确定删除当前记录吗") == DialogResult.Yes)
            {
                if (this.dgItem.CurrentRow != null)
                {
                    // The loop body leaves Index at 0 each pass and cuts deleteCount by one. So it
                    // removes SelectedRows[0] once for each row that was selected, as the
                    // selection shrinks after each removal.
                    int deleteCount = this.dgItem.SelectedRows.Count;
                    for (int Index = 0; Index >= 0 && Index < deleteCount; Index--, deleteCount--, Index++)
                    {
                        this.dgItem.Rows.Remove(this.dgItem.SelectedRows[Index]);

                    }

                }
             // Runs even when there is no current row, committing the removals so they are not
             // kept as pending deletes.
             this.dgItem.DtSource.AcceptChanges();
            }

        }
        /// <summary>
        /// 选择商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            t_bd_item_info item = new t_bd_item_info();
            // The selector opens modally; chosen rows come back through SelectItemsCallback, which
            // runs before ShowDialog returns.
            FrmItemSelect frmItemSelect = new FrmItemSelect(SheetTransNo.NULL, item, FilterMode.None, string.Empty, false);
            frmItemSelect.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(frmItemSelect_SelectItemsCallback);
            frmItemSelect.ShowDialog();
        }
        private void frmItemSelect_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // A selection with no rows leaves the grid as it was.
            if (e.DataGridViewRows.Count <= 0) return;
            if (this.dgItem.Rows.Count > 0)
            {
                // A trailing blank row, for example one left by btnAdd_Click, is dropped first.
                // The grid row count is used as the table index, so this assumes the grid shows
                // the table's rows in order.
                if (this.dgItem.DtSource.Rows[this.dgItem.Rows.Count - 1]["item_no"].ToString() == "")
                {
                    this.dgItem.DtSource.Rows.RemoveAt(this.dgItem.Rows.Count - 1);
                    this.dgItem.DtSource.AcceptChanges();
                }
            }
            string vItemNo = String.Empty;
            for (int i = 0; i < e.DataGridViewRows.Count; i++)
            {
                vItemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                // Items already in the grid are skipped, so picking the same item twice keeps one
                // row.
                if (dgItem.DtSource.Select(string.Format(" item_no = '{0}'", vItemNo)).Length <= 0)
                {
                    DataRow dataRow = dgItem.DtSource.NewRow();
                    dataRow = dgItem.DtSource.NewRow();
                    dataRow["item_no"] = e.DataGridViewRows[i].Cells["item_no"].Value.ToString().Trim();
                    dataRow["item_name"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_name"].Value); ;
                    dataRow["purchase_spec"] = SIString.TryStr(e.DataGridViewRows[i].Cells["purchase_spec"].Value);
                    // Picked items start at quantity 0. CheckDetailRows will ask to delete them
                    // unless the user enters a quantity.
                    dataRow["large_qty"] = 0;
                    dataRow["real_qty"] = 0;
                    // Picked items always get the first dispatch branch from _branch_no; the
                    // branch search control is not consulted here.
                    dataRow["branch_no"] = (this._branch_no != null && this._branch_no.Rows.Count > 0) ? this._branch_no.Rows[0]["branch_no"].ToString() : null;
                    // Stock is copied only when the operator is not set to hide stock, or when
                    // manage_oper_stock is "0". Otherwise stock_qty stays empty.
                    if (!GOper.Is_Hide_Stock || GCommonBll.GetSysParm("000", "manage_oper_stock", "0") == "0")
                    {
                        dataRow["stock_qty"] = SIString.TryDec(e.DataGridViewRows[i].Cells["stock_qty"].Value);
                    }
                    dataRow["supcust_no"] = SIString.TryDec(e.DataGridViewRows[i].Cells["main_supcust"].Value);
                    dataRow["sup_name"] = SIString.TryStr(e.DataGridViewRows[i].Cells["sup_name"].Value);
                    dataRow["valid_price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["price"].Value);
                    dataRow["sub_amt"] = 0;
                    dataRow["orgi_price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["scheme_price"].Value);
                    dgItem.DtSource.Rows.Add(dataRow);
                }
            }
            dgItem.DtSource.AcceptChanges();
        }
        private void Dgvdybinding()
        {
            // Adds one result row with the new sheet number, the current branch name, the operator
            // and the current time. It must run after _sheetNo is set and after DgvDy is bound to
            // DgvDySet.
            DataRow dataRow = DgvDy.DtSource.NewRow();
            dataRow = DgvDy.DtSource.NewRow();
            dataRow["sheet_no"] = _sheetNo;
            dataRow["branch_no"] = GVar.BranchName;
            dataRow["oper_id"] = GOper.OperId;
            dataRow["oper_date"] = DateTime.Now;
            DgvDy.DtSource.Rows.Add(dataRow);
            DgvDy.DtSource.AcceptChanges();

        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string vPath = "";
            SaveFileDialog dl = new SaveFileDialog();
            dl.DefaultExt = "txt";
            vPath = "pmwizard.txt";
            // Always writes to the fixed file pmwizard.txt, the same one the manual mode in
            // btnDown_Click reads back.
            GPubClass.SetTxtData(this.dgItem.DtSource, vPath);
            MsgBox.Show("保存成功！");
        }
        /// <summary>
        /// 主表赋值
        /// </summary>
        /// <returns></returns>
        private IEntity GetMasterEntityData()
        {
            // Builds the master from a fresh entity, so the valid_date and approve_flag checks
            // below always find them unset and apply the defaults.
            t_pm_sheet_master masterEntity = new t_pm_sheet_master();
            masterEntity.trans_no = this._transNo.ToString()   ;
            masterEntity.db_no = "+";
            masterEntity.branch_no = GVar.BranchNo;
            // Reads row 0 of the table, so at least one row must exist. On the save path
            // DetailDataValiad has already made sure of that.
            masterEntity.d_branch_no = this.dgItem.DtSource.Rows[0]["branch_no"].ToString();
            if (masterEntity.valid_date == null)
            {
                Int32 Dy_Order_Valid_Day = SIString.TryInt(this._htSysVar["Dy_Order_Valid_Day"]);
                // With the value stored in the constructor, this is today plus 30 days.
                masterEntity.valid_date = System.DateTime.Today.AddDays(Dy_Order_Valid_Day);
            }
            if (String.IsNullOrEmpty(masterEntity.approve_flag) == true)
            {
                masterEntity.approve_flag = "0";
            }
            masterEntity.oper_id = GOper.OperId;
            masterEntity.oper_date = System.DateTime.Now;
            masterEntity.modified_id = GOper.OperId;
            masterEntity.modified_date = System.DateTime.Now;
            masterEntity.memo = "自动订单";
            masterEntity.order_status = "0";
            return masterEntity;
        }
        /// <summary>
        /// 明细表赋值
        /// </summary>
        /// <returns></returns>
        private List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_pm_sheet_master master = (t_pm_sheet_master)masterEntity;
            List<IEntity> lstDetailEntity = new List<IEntity>();
            t_pm_sheet_detail entity;
            Decimal sheetAmt = 0;
            for (int i = 0; i < this.dgItem.DtSource.Rows.Count; i++)
            {
                // Rows without an item number are skipped, so they neither become details nor add
                // to the total.
                if (!String.IsNullOrEmpty(this.dgItem.DtSource.Rows[i]["item_no"].ToString()))
                {
                    entity = new t_pm_sheet_detail()
                    {
                        sheet_no = master.sheet_no,
                        item_no = this.dgItem.DtSource.Rows[i]["item_no"].ToString(),
                        real_qty = SIString.TryDec(this.dgItem.DtSource.Rows[i]["real_qty"].ToString()),
                        large_qty = SIString.TryDec(this.dgItem.DtSource.Rows[i]["large_qty"].ToString()),
                        orgi_price = SIString.TryDec(this.dgItem.DtSource.Rows[i]["orgi_price"].ToString()),
                        valid_price = SIString.TryDec(this.dgItem.DtSource.Rows[i]["valid_price"].ToString()),
                        sub_amt = SIString.TryDec(this.dgItem.DtSource.Rows[i]["sub_amt"].ToString())

                    };
                    lstDetailEntity.Add(entity);
                    // The running total of line amounts becomes the master's sheet_amt below,
                    // which is a side effect on the passed master.
                    sheetAmt += SIString.TryDec(entity.sub_amt);
                }
            }
            master.sheet_amt = sheetAmt;
            return lstDetailEntity;
        }
        /// <summary>
        /// 删除没有商品名的行
        /// </summary>
        /// <param name="retMsg"></param>
        private bool CheckDetailRows(ref String retMsg, ref Int32 intDelRow)
        {
            int i = 0;
            bool isDelRow = false;
            String item_no = "";
            // Walks the default view with its own index: removing a blank row does not advance i,
            // so the row that slides into place is checked next.
            while (i < this.dgItem.DtSource.DefaultView.Count)
            {
                isDelRow = false;
                DataRowView rowView = this.dgItem.DtSource.DefaultView[i];
                // Rows with no item name are deleted silently; only named rows are checked for
                // quantity.
                if (String.IsNullOrEmpty(rowView["item_name"].ToString()) == true)
                {
                    isDelRow = true;
                }
                else
                {
                    if (SIString.TryDec(rowView["real_qty"]) <= 0)
                    {
                        // Stops at the first named row whose quantity is zero or less. It returns
                        // that row's view index and a prompt, for example "第3行商品[...]数量为“0”是否要删除？"
                        // for the third row.
                        intDelRow = i;
                        item_no = rowView["item_no"].ToString();
                        retMsg = "第" + (i + 1).ToString() + "行商品[" + SIString.TryStr(item_no).Trim() + "]数量为“0”是否要删除？";
                        return false;
                    }
                }
                if (isDelRow)
                {
                    rowView.Delete();
                    this.dgItem.DtSource.AcceptChanges();
                }
                else
                {
                    i++;
                }
            }
            // When every row has been removed, it returns -1 with an empty-sheet message, which
            // the caller treats as a hard stop.
            if (this.dgItem.DtSource.DefaultView.Count <= 0)
            {
                retMsg = "单据明细不能为空，请输入明细！";
                intDelRow = -1;
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查数据是否正确
        /// </summary>
        /// <returns></returns>
        private bool DetailDataValiad()
        {
            int iDelRow = 0;
            // Keeps rechecking until the rows pass. Each Yes deletes the named zero-quantity row
            // and checks again; No, or an empty sheet, returns false.
            while (!CheckDetailRows(ref this._Msg, ref iDelRow))
            {
                if (iDelRow < 0)
                {
                    MsgBox.Show(this._Msg);
                    return false;
                }
                if (MsgBox.ShowYesNo(this._Msg) == DialogResult.Yes)
                {
                    // Deletes by the view index that CheckDetailRows returned; this works because
                    // nothing changes the view between the check and this call.
                    this.dgItem.DtSource.DefaultView.Delete(iDelRow);
                    this.dgItem.DtSource.AcceptChanges();
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        private void btnOut_Click(object sender, EventArgs e)
        {
            if (this.dgItem.RowCount > 0)
            {
                string vPath = "";
                SaveFileDialog dl = new SaveFileDialog();
                dl.DefaultExt = "txt";
                dl.Filter = "文本文件|*.txt";
                // The default name is "wizard" plus a timestamp. Its hour part "hh" is in 12-hour
                // form.
                dl.FileName = "wizard" + System.DateTime.Now.ToString("yyyyMMddhhmmss");
                dl.ShowDialog();
                vPath = dl.FileName;
                // If the dialog is cancelled, FileName keeps the preset name, which has no drive
                // colon, so nothing is written.
                if (vPath.IndexOf(":") < 0)
                {
                    return;
                }
                GPubClass.SetTxtData(this.dgItem.DtSource, vPath);

                MsgBox.Show("导出成功!");

            }
            else
            {
                MsgBox.Show("没有数据需要导出!");
            }

        }

        private void btnIn_Click(object sender, EventArgs e)
        {
            OpenFileDialog dl = new OpenFileDialog();
            dl.Filter = "文本文件|*.txt";
            dl.FilterIndex = 0;
            dl.RestoreDirectory = true;
            dl.Title = "请选择要导入的文件";
            if (dl.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Fills the grid's current table from the chosen file; the value GetTextData returns
            // is not used here.
            GPubClass.GetTextData(this.dgItem.DtSource, dl.FileName);


        }
        /// <summary>
        /// 数量转为箱
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewColumn sortColumn = this.dgItem.Columns[e.ColumnIndex];
            // Maps the grid row to the bound table's default view by index, so this assumes the
            // grid shows that view's order.
            DataRowView rowView = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            switch (sortColumn.Name)
            {
                case "real_qty"://数量转为箱
                    // An empty purchase_spec counts as 1. Example: real_qty 24 with spec "6" gives
                    // large_qty 4, and sub_amt is 24 times valid_price.
                    rowView["large_qty"] = SIString.TryDec(rowView["real_qty"]) / SIString.TryDec(rowView["purchase_spec"].ToString() == "" ? 1 : rowView["purchase_spec"]);
                    rowView["sub_amt"] = SIString.TryDec(rowView["real_qty"]) * SIString.TryDec(rowView["valid_price"]);
                    break;
                case "large_qty"://箱转为数量
                    // The reverse conversion: 4 cases at spec "6" give real_qty 24, and sub_amt is
                    // recomputed from the new quantity.
                    rowView["real_qty"] = SIString.TryDec(rowView["large_qty"]) * SIString.TryDec(rowView["purchase_spec"].ToString() == "" ? 1 : rowView["purchase_spec"]);
                    rowView["sub_amt"] = SIString.TryDec(rowView["real_qty"]) * SIString.TryDec(rowView["valid_price"]);
                    break;
                default:
                    break;
            }
        }

        private void dgItem_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int columnIndex = this.dgItem.CurrentCell.ColumnIndex;
                int rowIndex = this.dgItem.CurrentCell.RowIndex;
                // Clears custom selection colors on every cell except column 0, so only one
                // highlighted cell remains after the step below.
                for (int Row = 0; Row < this.dgItem.RowCount; Row++)
                {
                    for (int Column = 1; Column < this.dgItem.ColumnCount; Column++)
                    {
                        DataGridViewCell gridViewCell = this.dgItem.Rows[Row].Cells[Column];

                        gridViewCell.Style.SelectionBackColor = System.Drawing.Color.Empty;
                    }
                }
                // The cell that was current when Enter was released is grayed only if it is still
                // selected.
                if (this.dgItem.Rows[rowIndex].Cells[columnIndex].Selected == true)
                {
                    DataGridViewCell gridViewCell = this.dgItem.Rows[rowIndex].Cells[columnIndex];
                    gridViewCell.Style.SelectionBackColor = System.Drawing.Color.Gray;
                }
            }
        }

    }

}
