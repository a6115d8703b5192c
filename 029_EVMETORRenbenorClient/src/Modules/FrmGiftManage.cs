/*
 * Loads gift rows for the current branch, plus rows whose vg_branch_no is "ALL", into an editable
 * grid, where they can be added, edited, deleted, checked and saved. On load the form reads the
 * jf_change_zero parameter and fires the query button; QueryData builds the branch and keyword
 * filter and rebinds dgvMaster. CellBeginEdit stores the cell's old value in _backUpData, and
 * CellEndEdit uses it to spot a change, revert it or fill a row from the item tables. Saving
 * commits edits, runs DetailDataValiad over CheckDetailRows, then passes the whole table to
 * BatchSave. _IsChange tracks unsaved edits, and _isSuccess tells FormClosing whether a save
 * triggered on exit went through.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Windows.Forms;
using System.ComponentModel;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.ExControls;
using System.Collections.Generic;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common;
using System.Data;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 礼品管理
    /// </summary>
    public partial class FrmGiftManage : FrmSheetList
    {

        /// <summary>
        /// The caption is set after InitializeComponent, so it replaces the designer's Text value
        /// "FrmGiftManage".
        /// </summary>
        public FrmGiftManage()
        {
            InitializeComponent();
            this.Text = "礼品管理";
        }
        /// <summary>
        /// Value of the current cell when editing began, written by dgvMaster_CellBeginEdit;
        /// CellEndEdit compares against it and writes it back when an edit is refused or an item
        /// lookup is rejected.
        /// </summary>
        object _backUpData;
        /// <summary>
        /// Used for loading (GetBindData), deleting (DeleteGift) and saving (BatchSave) gift rows;
        /// _itemInfoBll below serves the item lookups in CellEndEdit.
        /// </summary>
        protected RMVipGoodBll _rmVipGoodBll = new RMVipGoodBll();
        BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        BDBranchInfoBll _branchInfoBll = new BDBranchInfoBll();
        //有效期单据状态
        private class DataTimeModel
        {
            public DateTime BeginTime { get; set; }
            public DateTime EndTime { get; set; }
        }

        /// <summary>
        /// Shared message buffer: FindSameItem and CheckDetailRows fill it, and the callers show it
        /// through MsgBox.
        /// </summary>
        private string _retMsg;
        /// <summary>
        /// Set true by delete, add item and edits of the item or points columns; cleared by a
        /// successful save and by every query. FormClosing uses it to decide whether to offer a
        /// save.
        /// </summary>
        private bool _IsChange;
        /// <summary>
        /// Reset to true at the start of each save that gets past the head-office check and set
        /// false when validation rejects the rows, so FormClosing can cancel the close.
        /// </summary>
        private bool _isSuccess = true;
        /// <summary>
        /// Filled from the jf_change_zero parameter on load. While it is "0", any row with exchange
        /// points &lt;= 0 fails validation; any other value lets zero points through.
        /// </summary>
        private string _P_jf_change_zero = "0";

        #region "主方法"

        /// <summary>
        /// Switches the grid to in-place, cell-by-cell editing and wires the begin/end edit pair
        /// that carries _backUpData between the two events.
        /// </summary>
        protected override void InitSheetComponent()
        {
            this.dgvMaster.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvMaster.ReadOnly = false;
            this.dgvMaster.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgvMaster_CellBeginEdit);
            this.dgvMaster.CellEndEdit += new DataGridViewCellEventHandler(dgvMaster_CellEndEdit);
            
        }

        /// <summary>
        /// The permission checks below only ever disable buttons, so a button stays off once any
        /// check that covers it fails. For example, GrantEdit true with GrantDelete false still
        /// leaves delete disabled, and GrantOpen false disables all six.
        /// </summary>
        protected override void LoadToolBar()
        {
            ToolStripItem menuItem;
            menuItem = this.tlMain.Items.Add("新增(&N)", Properties.Resources.sheet_master_new, new EventHandler(tlMain_New));
            // These names are the keys used by tlMain.Items[...] in the permission checks, so they
            // must stay in step.
            menuItem.Name = "tliNew";

            menuItem = this.tlMain.Items.Add("删除(&D)", Properties.Resources.sheet_master_delete, new EventHandler(tlMain_Del));
            menuItem.Name = "tliDelete";

            menuItem = this.tlMain.Items.Add("添加商品(&B)", Properties.Resources.sheet_detail_item, new EventHandler(tlMain_AddItem));
            menuItem.Name = "tliAdd";

            menuItem = this.tlMain.Items.Add("保存(&S)", Properties.Resources.sheet_detail_save, new EventHandler(tlMain_Save));
            menuItem.Name = "tliSave";

            menuItem = this.tlMain.Items.Add("设置(&H)", Properties.Resources.sheet_detail_set, new EventHandler(tlMain_Setting));
            menuItem.Name = "tliSet";

            menuItem = this.tlMain.Items.Add("打印(&P)", Properties.Resources.sheet_detail_print, new EventHandler(tlMain_Print));
            menuItem.Name = "tliPrint";

            if (!MenuModel.GrantOpen)
            {
                this.tlMain.Items["tliNew"].Enabled = false;
                this.tlMain.Items["tliDelete"].Enabled = false;
                this.tlMain.Items["tliAdd"].Enabled = false;
                this.tlMain.Items["tliSave"].Enabled = false;
                this.tlMain.Items["tliSet"].Enabled = false;
                this.tlMain.Items["tliPrint"].Enabled = false;
            }
            if (!MenuModel.GrantEdit)
            {
                this.tlMain.Items["tliNew"].Enabled = false;
                this.tlMain.Items["tliDelete"].Enabled = false;
                this.tlMain.Items["tliAdd"].Enabled = false;
                this.tlMain.Items["tliSave"].Enabled = false;
            }
            if (!MenuModel.GrantSetting)
            {
                this.tlMain.Items["tliSet"].Enabled = false;
            }
            if (!MenuModel.GrantDelete)
            {
                this.tlMain.Items["tliDelete"].Enabled = false;
            }
            if (!MenuModel.GrantPrint)
            {
                this.tlMain.Items["tliPrint"].Enabled = false;
            }
        }

        /// <summary>
        /// Column names must match the DataTable fields read and written throughout the form
        /// (vg_no, vg_bdate, vg_branch_no and so on). The same list is handed to FrmSet by
        /// tlMain_Setting.
        /// </summary>
        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            //（数据库字段名，显示名称，列宽，【对齐方式】，【只读】，【全局格式化】，【价格权限】，【是否显示】，【是否导入/导出】）
            return new List<DataColumnParm>
            {
                //礼品编码（物品编码）
                new DataColumnParm("vg_no", "礼品编码", 120, AlignmentMethod.Center, false, EVMETOR.ExControls.GlobalFormatType.None, EVMETOR.ExControls.PriceGrantType.None, true, false),
                //自编码
                new DataColumnParm("item_subno", "自编码", 120,AlignmentMethod.Center,false,EVMETOR.ExControls.GlobalFormatType.None,EVMETOR.ExControls.PriceGrantType.None,true,true),
                //品名
                new DataColumnParm("item_name","品名",120),
                //数量
                new DataColumnParm("vg_num","数量",100,AlignmentMethod.Right),
                //兑换积分
                new DataColumnParm("vg_vip_num", "兑换积分", 100, AlignmentMethod.Right, false, EVMETOR.ExControls.GlobalFormatType.DecimalFormat, EVMETOR.ExControls.PriceGrantType.None, true, false),
                //有效期始
                new DataColumnParm("vg_bdate", "有效期始", 100,AlignmentMethod.Center,false,EVMETOR.ExControls.GlobalFormatType.DateFormat,EVMETOR.ExControls.PriceGrantType.None,true,false),
                //有效期止
                new DataColumnParm("vg_edate", "有效期止", 100,AlignmentMethod.Center,false,EVMETOR.ExControls.GlobalFormatType.DateFormat,EVMETOR.ExControls.PriceGrantType.None,true,false),
                //对应分店编码
                new DataColumnParm("vg_branch_no", "对应分店", 100),
                //对应分店名称
                new DataColumnParm("vg_branch_name", "分店名称", 120),
                new DataColumnParm("vg_limit_num", "每会员限换数量", 100, AlignmentMethod.Right, false, EVMETOR.ExControls.GlobalFormatType.None, EVMETOR.ExControls.PriceGrantType.None, true, false)
            };
        }
        #endregion

        #region "事件"

        /// <summary>
        /// Adds a row through the DefaultView and commits it at once with EndEdit, so a blank row
        /// stays in DtSource. Blank rows (empty vg_no) are dropped later by CheckDetailRows during
        /// save.
        /// </summary>
        protected void AddNewRow()
        {
            DataRowView currentView = this.dgvMaster.DtSource.DefaultView.AddNew();
            currentView.EndEdit();
        }
        
        /// <summary>
        /// 新增
        /// </summary>
        protected void tlMain_New(object sender, EventArgs e)
        {
            AddNewRow();
        }
        /// <summary>
        /// 删除
        /// </summary>
        protected void tlMain_Del(object sender, EventArgs e)
        {
            try
            {
                if (!this.dgvMaster.Focused)
                {
                    this.dgvMaster.Focus();
                }
                if (this.dgvMaster.CurrentCell != null)
                {
                    // While the current cell is in edit mode the method returns without asking or
                    // removing anything.
                    if (this.dgvMaster.CurrentCell.IsInEditMode)
                    {
                        return;
                    }
                    DialogResult result = MsgBox.ShowYesNo("是否删除当前礼品？");
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                    // The branch, item code and both dates form the key sent to DeleteGift. An
                    // empty date cell (a DBNull value prints as "") is replaced by the current
                    // time, formatted as yyyy-MM-dd HH:mm:ss.
                    string shopNo = this.dgvMaster.CurrentRow.Cells["vg_branch_no"].Value.ToString();
                    string itemNo = this.dgvMaster.CurrentRow.Cells["vg_no"].Value.ToString();
                    string beginDate = Convert.ToDateTime(this.dgvMaster.CurrentRow.Cells["vg_bdate"].Value.ToString() == "" ? DateTime.Now : (this.dgvMaster.CurrentRow.Cells["vg_bdate"].Value)).ToString("yyyy-MM-dd HH:mm:ss");
                    string endDate = Convert.ToDateTime(this.dgvMaster.CurrentRow.Cells["vg_edate"].Value.ToString() == "" ? DateTime.Now : (this.dgvMaster.CurrentRow.Cells["vg_edate"].Value)).ToString("yyyy-MM-dd HH:mm:ss");
                    // Rows of another branch are refused; a row with an empty branch, such as a
                    // fresh blank row, passes the check.
                    if (!GVar.BranchNo.Equals(shopNo) && shopNo != "")
                    {
                        MsgBox.Show("不能删除非本分店的礼品！");
                        return;
                    }
                    // The database delete runs before the grid row is removed; if it throws, the
                    // catch shows the error and the row stays. The grid row index is used as a
                    // DefaultView index, so the grid must show rows in view order.
                    this._rmVipGoodBll.DeleteGift(itemNo, shopNo, beginDate, endDate);
                    this.dgvMaster.DtSource.DefaultView.Delete(this.dgvMaster.CurrentRow.Index);
                }
                // After a delete, focus moves to the vg_no cell of the last row when more than one
                // row remains.
                if (this.dgvMaster.RowCount > 1)
                {
                    this.dgvMaster.CurrentCell = this.dgvMaster["vg_no", this.dgvMaster.RowCount - 1];
                }
                this.dgvMaster.RecalculateSummary();
                _IsChange = true;
            }
            catch (Exception ex)
            {
                MsgBox.Show("删除失败" + ex.Message);
            }
        }
        /// <summary>
        /// 增加物品
        /// </summary>
        protected void tlMain_AddItem(object sender, EventArgs e)
        {
            // The picker is modal; chosen items arrive through tlMain_SelectItemsCallback while
            // ShowDialog is still open. _IsChange is set after the dialog closes, whether or not
            // anything was picked.
            FrmItemSelect FrmItemSelect = new FrmItemSelect(SheetTransNo.None, null, FilterMode.None, string.Empty, false);
            FrmItemSelect.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(tlMain_SelectItemsCallback);
            FrmItemSelect.ShowDialog();
            _IsChange = true;
        }
        /// <summary>
        /// 批量增加物品
        /// </summary>
        protected void tlMain_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // An empty selection leaves the table untouched.
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }

            // A trailing blank row, such as the one AddNewRow appends, is removed first, so the
            // picked items are not left sitting after an empty line.
            if (this.dgvMaster.RowCount > 0 && this.dgvMaster.Rows[this.dgvMaster.RowCount - 1].Cells["vg_no"].Value.ToString().Trim() == string.Empty)
            {
                this.dgvMaster.DtSource.Rows.Remove(this.dgvMaster.DtSource.Rows[this.dgvMaster.RowCount - 1]);
            }

            //默认值
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                DataRow newRow = this.dgvMaster.DtSource.NewRow();
                newRow["vg_no"] = e.DataGridViewRows[i].Cells["item_no"].Value.ToString().Trim();
                // FindSameItem always returns true in this class. A derived form can override it
                // to reject a code; the message is then shown and that pick is skipped.
                if (!FindSameItem(newRow["vg_no"].TryStr(), -1, ref _retMsg))
                {
                    MsgBox.Show(_retMsg);
                    newRow["vg_no"] = string.Empty;
                    continue;
                }
                else
                {
                    newRow["item_name"] = e.DataGridViewRows[i].Cells["item_name"].Value.ToString().Trim();
                }
                newRow["item_subno"] = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString().Trim();
                // Defaults: quantity 1, points 0, per-member limit 0, valid from today to the same
                // day next year, owned by the current branch. While jf_change_zero is "0", the 0
                // points must be changed before a save will pass.
                newRow["vg_num"] = 1;
                newRow["vg_vip_num"] = 0d;
                newRow["vg_limit_num"] = 0;
                newRow["vg_bdate"] = DateTime.Today.ToString(Global.GVar.DateFormat);
                newRow["vg_edate"] = DateTime.Now.AddYears(1).ToString(Global.GVar.DateFormat);
                newRow["vg_branch_no"] = GVar.BranchNo;
                newRow["vg_branch_name"] = GVar.BranchName;
                this.dgvMaster.DtSource.Rows.Add(newRow);
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        protected void tlMain_Save(object sender, EventArgs e)
        {
            // Parameter vip_stock_all of "000", default "0". When it is "1", nothing is checked or
            // saved.
            bool stockAll = GCommonBll.GetSysParm("000", "vip_stock_all", "0") == "1";
            if (stockAll)
            {
                MsgBox.Show("总部已设置统一管理会员礼品，不能保存！");
                return;
            }
            _isSuccess = true;
            // Commits the cell being edited so its value is in the table before validation reads
            // it.
            dgvMaster.EndEdit();
            // After this AcceptChanges, rows deleted by CheckDetailRows are marked Deleted and
            // leave the DefaultView. The second AcceptChanges removes them from the table, so
            // BatchSave receives only the surviving rows.
            this.dgvMaster.DtSource.AcceptChanges();
            if (!DetailDataValiad())
            {
                _isSuccess = false;
                return;
            }
            this.dgvMaster.DtSource.AcceptChanges();
            // The whole table is passed with the current branch number, not just the changed rows.
            this._rmVipGoodBll.BatchSave(this.dgvMaster.DtSource, GVar.BranchNo);
            MsgBox.Show("保存成功!");
            _IsChange = false;
        }
        /// <summary>
        /// 设置
        /// </summary>
        protected void tlMain_Setting(object sender, EventArgs e)
        {
            // Commits any open edit before the column settings dialog opens; after it closes,
            // SetDataGridViewColumns reapplies the layout stored under this form's Name.
            dgvMaster.EndEdit();
            List<DataColumnParm> columnParm = SetMasterSheetColumns();
            FrmSet Frm = new FrmSet(false, columnParm, null, this.Name, this.Text, false);
            Frm.ShowDialog();
            SetDataGridViewColumns(this.dgvMaster, this.Name, 1);
        }

        protected void tlMain_Print(object sender, EventArgs e)
        {
            // The report uses template "BaseInfo", the grid's table as data, the grid's column
            // list as objects, and title and operator parameters.
            if (this.dgvMaster.Rows.Count > 0)
            {
                ReportParameterEntity retReport = new ReportParameterEntity();
                retReport.ReportName = this.Text;
                retReport.TemplateName = "BaseInfo";

                //传递报表标题参数
                List<Microsoft.Reporting.WinForms.ReportParameter> rps = new List<Microsoft.Reporting.WinForms.ReportParameter>();
                rps.Add(new Microsoft.Reporting.WinForms.ReportParameter("print_title", retReport.ReportName));//当前报表标题
                rps.Add(new Microsoft.Reporting.WinForms.ReportParameter("inoper_id", GOper.OperId));//操作员
                retReport.ReportParams = rps.ToArray();
                //列的名称 中文名称 宽度 列的类型  本地化类型
                retReport.DataSource = dgvMaster.DtSource;
                retReport.ListColumn = dgvMaster.ListColumn.ConvertAll<object>(c => c);
                if (retReport != null)
                {
                    FrmReportPrint frm = new FrmReportPrint(retReport);
                    frm.ShowDialog();
                }
            }
            else
            {
                MsgBox.Show("无打印信息!");
            }
        }

        /// <summary>
        /// 单元格开始编辑，记录当前的值
        /// </summary>
        private void dgvMaster_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // With no current cell, the backup from the previous edit is left in place.
            if (this.dgvMaster.CurrentCell == null)
            {
                return;
            }

            _backUpData = this.dgvMaster.CurrentCell.Value;
        }
        /// <summary>
        /// 单元格编辑完成，存在问题：CellEndEdit事件会在编辑完成 和 单元格失去焦点时双次引发。可采用EditingControlShowing事件或者DataBindError事件来解决以上问题。
        /// </summary>
        private void dgvMaster_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Negative row indexes are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn dgvColR = this.dgvMaster.Columns[e.ColumnIndex];
            // Assumes the grid is bound directly to a DataTable, as QueryData does, and that grid
            // row index equals DefaultView index.
            DataRowView rowView = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            //不能dgvMaster.Rows[e.RowIndex].Cells[dgvColR.Name].Value 替代inrowView[dgvColR.Name],dgvMaster.Rows[e.RowIndex].Cells[dgvColR.Name].Value 会引起CellBeginEdit的二次引发。

            if (Convert.ToString(this.dgvMaster.CurrentCell.Value) != Convert.ToString(_backUpData) && this.dgvMaster.CurrentRow.Cells["vg_branch_no"].Value.ToString() != GVar.BranchNo && this.dgvMaster.CurrentRow.Cells["vg_branch_no"].Value.ToString() != "")
            {
                this.dgvMaster.CurrentCell.Value = _backUpData;
                MsgBox.Show("不能修改非本分店的礼品！");
            }

            // Cleared so a message left by an earlier call is not shown by the lookup branch.
            _retMsg = string.Empty;
            // 物品相关的列处理
            switch (dgvColR.Name)
            {
                case "item_subno":
                case "vg_no":
                    {
                        string itemNo = rowView[dgvColR.Name].ToString().Trim();
                        // A null backup (empty cell) becomes "" so the trimmed comparison works.
                        // When the code did not change, the method returns early and skips the
                        // summary recalculation and refresh.
                        if (_backUpData == null)
                        {
                            _backUpData = string.Empty;
                        }

                        if (itemNo.Trim() == _backUpData.ToString().Trim())
                        {
                            return;
                        }

                        //物品编码，通过物品编码找到物品名称
                        DataTable dt = null;
                        // An own code (item_subno) is looked up by exact match through Select; an
                        // item code goes through GetSingleInfoByBas with the branch and item
                        // filter. Only the first row found is used.
                        if (dgvColR.Name.Equals("item_subno"))
                        {
                            ListParams lp = new ListParams();
                            lp.Add("item_subno", ComparOperators.Equal, ParamDataType.Str, itemNo);
                            dt = _itemInfoBll.Select(lp);
                        }
                        else
                        {
                            dt = _itemInfoBll.GetSingleInfoByBas(GVar.BranchNo, itemNo, GPubClass.GetItemWhereModel());
                        }

                        if (dt.Rows.Count > 0)
                        {
                            DataRow row = dt.Rows[0];
                            // On acceptance the whole row is rebuilt with the new item and the
                            // default values. Changing the code of an existing row therefore
                            // resets its quantity, points, limit, dates and branch.
                            if (FindSameItem(itemNo, e.RowIndex, ref _retMsg))
                            {
                                rowView["vg_no"] = row["item_no"];
                                rowView["item_name"] = row["item_name"];
                                rowView["item_subno"] = row["item_subno"];
                                rowView["vg_num"] = 1;
                                rowView["vg_vip_num"] = 0d;
                                rowView["vg_limit_num"] = 0;
                                rowView["vg_bdate"] = DateTime.Today.ToString(Global.GVar.DateFormat);
                                rowView["vg_edate"] = DateTime.Now.AddYears(1).ToString(Global.GVar.DateFormat);
                                rowView["vg_branch_no"] = GVar.BranchNo;
                                rowView["vg_branch_name"] = GVar.BranchName;
                                //在最后一行赋完值就增加一行
                                if (e.RowIndex == this.dgvMaster.RowCount - 1)
                                {
                                    AddNewRow();
                                }
                                rowView.EndEdit();
                            }
                            else
                            {
                                // The rejected code is replaced by the previous text; a message is
                                // shown only if FindSameItem set one.
                                rowView[dgvColR.Name] = _backUpData.ToString();
                                if (!string.IsNullOrEmpty(_retMsg))
                                {
                                    MsgBox.Show(_retMsg);
                                }
                            }
                        }
                        else
                        {
                            //增加物品
                            tlMain_AddItem(sender, e);
                        }
                        _IsChange = true;
                    }
                    break;
                case "vg_vip_num":
                    {
                        // The typed value is written back as the decimal returned by TryDec.
                        rowView["vg_vip_num"] = rowView["vg_vip_num"].TryDec();
                        _IsChange = true;
                    }
                    break;
            }
            // Runs after every edit that does not return early above.
            dgvMaster.RecalculateSummary();
            this.dgvMaster.Refresh();
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the query directly, without going through the query button.
            if (e.KeyCode == Keys.Return)
            {
                QueryData();
            }
        }

        private void FrmGiftManage_Load(object sender, EventArgs e)
        {
            // The parameter is read once per form load; later changes take effect only after
            // reopening the form.
            _P_jf_change_zero = GCommonBll.GetSysParm("000", "jf_change_zero", "0");
            this.btnQuery.PerformClick();
        }

        #endregion

        #region "方法"
        /// <summary>
        /// 检查明细行数据是否有问题
        /// </summary>
        /// <returns>true:数据没有问题,false:数据有问题</returns>
        private bool CheckDetailRows(ref string retMsg, ref int intDelRow)
        {
            // The DefaultView is walked with a manual index and the method stops at the first
            // problem. intDelRow is the row index for zero points (deletion can be offered), -2
            // for errors that must be fixed, and -1 for an empty list. Checks run in this order:
            // points, quantity, dates, overlap. For example, with jf_change_zero "0" and zero
            // points on the third row, intDelRow is 2 and the message says row 3.
            int i = 0;
            bool ifDiscardRow = false;
            while (i < this.dgvMaster.DtSource.DefaultView.Count)
            {
                ifDiscardRow = false;
                DataRowView inrowView = this.dgvMaster.DtSource.DefaultView[i];

                if (string.IsNullOrEmpty(inrowView["vg_no"].ToString()))
                {
                    ifDiscardRow = true;
                }
                else
                {
                    decimal vg_num = inrowView["vg_num"].TryDec();
                    decimal vg_limit_num = inrowView["vg_limit_num"].TryDec();
                    decimal vg_vip_num = inrowView["vg_vip_num"].TryDec();
                    // Missing dates are read with DateTime.Now passed as the fallback value.
                    DateTime startDate = inrowView["vg_bdate"].TryDateTime(DateTime.Now);
                    DateTime endDate = inrowView["vg_edate"].TryDateTime(DateTime.Now);
                    string vg_no = inrowView["vg_no"].TryStr();

                    if (_P_jf_change_zero == "0" && vg_vip_num <= 0)//兑换积分是否为0判断
                    {
                        intDelRow = i;
                        retMsg = string.Format("第{0}行商品[{1}]兑换积分为0无法保存，是否删除？", i + 1, vg_no.TryStr().Trim());
                        return false;
                    }

                    if (vg_num <= 0)//数量是否为0判断
                    {
                        intDelRow = -2;
                        retMsg = string.Format("第{0}行商品[{1}]兑换数量为0无法保存！", i + 1, vg_no);
                        return false;
                    }

                    // TimeSpan.Days truncates toward zero, so an end earlier than the start by
                    // less than a full day passes. Start 10:00 and end 09:00 on the same day gives
                    // -1 hour, Days 0.
                    if ((endDate - startDate).Days < 0)
                    {
                        intDelRow = -2;
                        retMsg = string.Format("第{0}行商品[{1}]的起始日期大于结束日期，无法保存，请检查！", i + 1, vg_no);
                        return false;
                    }
                    
                    //相同商品有效期不能时间交叉
                    int checkRow = i;
                    DataRowView rowView = null;
                    // Each row is compared only with later rows that have the same vg_no, so every
                    // pair is checked once. The pair is rejected when the later row's start or end
                    // date falls inside this row's range, or when its range encloses this row's
                    // range. For example, this row runs from the 1st
                    // to the 10th and a later row runs from the 5th to the 20th; the later start
                    // is inside, so the save is refused.
                    while (true)
                    {
                        // The search resumes one past the previous match; GetCheckRow moves
                        // checkRow onto the next row with the same code.
                        checkRow = checkRow + 1;
                        rowView = GetCheckRow(this.dgvMaster.DtSource.DefaultView, vg_no, ref checkRow);
                        if (rowView == null)
                        {
                            break;
                        }
                        DateTime tempStartDate = rowView["vg_bdate"].TryDateTime(DateTime.Now);
                        DateTime tempEndDate = rowView["vg_edate"].TryDateTime(DateTime.Now);

                        if ((tempStartDate >= startDate && tempStartDate <= endDate) || (tempEndDate >= startDate && tempEndDate <= endDate) || (tempStartDate <= startDate && tempEndDate >= endDate))
                        {
                            intDelRow = -2;
                            retMsg = string.Format("第{0}行商品[{1}]与第{2}行商品[{1}]日期重叠，无法保存，请检查！", i + 1, vg_no, checkRow + 1);
                            return false;
                        }
                    }
                }

                // A deleted row leaves the DefaultView, so the next row slides into index i and i
                // is not advanced.
                if (ifDiscardRow)
                {
                    inrowView.Delete();
                }
                else
                {
                    i++;
                }
            }

            // Reached when every row was blank and has been deleted; -1 tells the caller to ask
            // whether an empty list should be saved.
            if (this.dgvMaster.DtSource.DefaultView.Count <= 0)
            {
                retMsg = "单据明细为空，是否保存?";
                intDelRow = -1;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取下一个序号物品账的检查行数
        /// </summary>
        /// <param name="dv"></param>
        /// <param name="itemNo">物品账时的物品编码</param>
        /// <param name="checkRow">checkRow计算的行数，用此变量返回找到的行数</param>
        /// <returns></returns>
        public DataRowView GetCheckRow(DataView dv, string itemNo, ref int checkRow)
        {
            // Linear scan from checkRow using an exact, case-sensitive string match. On a match
            // checkRow is left at that row's index; otherwise it ends at dv.Count and null is
            // returned.
            while (checkRow < dv.Count)
            {
                DataRowView rowView = dv[checkRow];
                if (itemNo == dv[checkRow]["vg_no"].TryStr())
                {
                    return rowView;
                }
                checkRow = checkRow + 1;
            }
            return null;
        }

        /// <summary>
        /// 明细验证
        /// </summary>
        /// <returns>true:验证通过,false:验证未通过</returns>
        protected virtual bool DetailDataValiad()
        {
            //检查行数据是否符合逻辑3
            int intDelRow = 0;
            // Each failure is handled in turn. -2 shows the message and fails. -1 asks whether to
            // save anyway: Yes returns true, so BatchSave then receives an empty table. A row
            // index asks whether to delete that row; Yes deletes it and reruns the whole check
            // from the top. Two zero-point rows therefore give two prompts, the second one for the
            // row that moved up to index 0.
            while (!CheckDetailRows(ref _retMsg, ref intDelRow))
            {
                // 返回-1 显示无法删除记录，是否保存单据，判断保存不空单据
                if (intDelRow < 0)
                {
                    if (intDelRow == -2)
                    {
                        MsgBox.Show(_retMsg);
                        return false;
                    }
                    if (MsgBox.ShowYesNo(_retMsg) == DialogResult.Yes)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                if (MsgBox.ShowYesNo(_retMsg) == DialogResult.Yes)
                {
                    this.dgvMaster.DtSource.DefaultView.Delete(intDelRow);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 检查是否与其他需要验证条件的商品重复
        /// </summary>
        protected virtual bool FindSameItem(string itemNo, int curRow, ref string retMsg)
        {
            // Hook for derived forms; here every code is accepted, both from the picker (curRow
            // -1) and from CellEndEdit (the edited row).
            return true;
        }
        /// <summary>
        /// Finds the first other row (index different from curRow) with the same trimmed,
        /// case-insensitive code that is owned by the current branch, and writes its index to
        /// rowId. An empty code returns false; when nothing matches, rowId is left unchanged.
        /// </summary>
        private bool FindItemNoFromList(DataView TBindingData, string itemNo, int curRow, ref int rowId)
        {
            string tmpItemNo, tmpbranchNo = string.Empty;
            if (string.IsNullOrEmpty(itemNo))
            {
                return false;
            }
            for (int i = 0; i < TBindingData.Count; i++)
            {
                tmpItemNo = TBindingData[i]["vg_no"].ToString().Trim();
                tmpbranchNo = TBindingData[i]["vg_branch_no"].ToString().Trim();
                if (string.IsNullOrEmpty(tmpItemNo))
                {
                    tmpItemNo = string.Empty;
                }
                if (tmpItemNo.ToUpper() == itemNo.ToUpper() && tmpbranchNo == GVar.BranchNo)
                {
                    if (curRow != i)
                    {
                        rowId = i;
                        return true;
                    }
                }
            }
            return false;
        }



        #endregion

        #region "查询"
        /// <summary>
        /// 得到查询SQL条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Returns an empty entity; QueryData builds its own ListParams instead.
            SheetQueryParamsEntity retEntity = new SheetQueryParamsEntity();

            return retEntity;
        }

        protected override void QueryData()
        {
            // Skipped while the form is shown in the designer.
            if (!this.DesignMode)
            {
                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                this.Cursor = Cursors.WaitCursor;

                string searchValue = string.Empty;
                // Placeholder text equal to StrDescription counts as no keyword, giving the
                // patterns "%%".
                if (this.txtSearch.Text != this.txtSearch.StrDescription)
                {
                    searchValue = this.txtSearch.Text;
                }

                ListParams lp = new ListParams();
                // Two bracketed groups: branch number matching the current branch as a prefix
                // pattern, or equal to "ALL"; then item code, own code or name containing the
                // keyword. A prefix pattern of branch "01" also matches "010".
                lp.Add("vg_branch_no", ComparOperators.Like, ParamDataType.Str, GVar.BranchNo + "%", LogicalOperator.Or, BracketPart.Left);
                lp.Add("vg_branch_no", ComparOperators.Equal, ParamDataType.Str, "ALL", LogicalOperator.Or, BracketPart.Right);
                //通过单据状态以及关键字查询单据抬头
                lp.Add("item_no", ComparOperators.Like, ParamDataType.Str, "%" + searchValue.Trim() + "%", LogicalOperator.And, BracketPart.Left);
                lp.Add("item_subno", ComparOperators.Like, ParamDataType.Str, "%" + searchValue.Trim() + "%", LogicalOperator.Or);
                lp.Add("item_name", ComparOperators.Like, ParamDataType.Str, "%" + searchValue.Trim() + "%", LogicalOperator.Or, BracketPart.Right);
                
                // Rebinding replaces the table, so unsaved edits are discarded; _IsChange is
                // cleared to match.
                this.dgvMaster.DataSource = this._rmVipGoodBll.GetBindData(lp);
                if (this.dgvMaster.RowCount > 0)
                {
                    this.dgvMaster.Rows[0].Selected = true;
                }
                this.Cursor = Cursors.Default;
                sw.Stop();
                // Shows the elapsed query time in milliseconds in the list title.
                this.lblSheetListTitle.Text = "查询结果[耗时:" + sw.ElapsedMilliseconds.ToString() + "毫秒]";
                _IsChange = false;
            }
        }

        #endregion

        /// <summary>
        /// A save is offered only when there are changes and the operator holds the edit grant.
        /// When the save on exit fails validation, the close is cancelled so the rows can be fixed;
        /// answering No closes without saving.
        /// </summary>
        private void FrmGiftManage_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_IsChange && MenuModel.GrantEdit)
            {
                DialogResult result = MsgBox.Show("数据已改变，退出是否保存？", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    tlMain_Save(null, null);
                    if (!_isSuccess)
                    {
                        e.Cancel = true;
                        return;
                    }
                    e.Cancel = false;
                    return;
                }
                e.Cancel = false;
            }
        }

    }
}
