/*
 * Validates and manages the detail grid of a document-entry form before it is saved, and sets up
 * its toolbar. DetailDataValiad runs first on a DataTable source: it offers a bulk removal of
 * non-positive quantity rows, then loops CheckDetailRows, which stops at the first bad row so the
 * user can delete it or abort. For a generic list source it checks for emptiness and defers to
 * VerfiyDetailData, while AlertWarnToSave checks list items against the item table and zero
 * quantities. LoadToolBar names the buttons that SetSheetControlsState later enables or disables
 * from the sheet state and the user's grants. Both skip the editing buttons for SheetTransNo.FP82.
 */
namespace EVMETOR.Renbenor.Client.FormBase
{
    using NPOI.HSSF.Record.Chart;
    using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
    using DataGridViewEx = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx;
    using NPOI.SS.Util;
    using EVMETOR.Renbenor.BLL;
    using EVMETOR.Renbenor.Client;
    using EVMETOR.Renbenor.Client.Properties;
    using EVMETOR.Renbenor.Common;
    using EVMETOR.Renbenor.Common.UI;
    using EVMETOR.Renbenor.DAL.EF;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.Renbenor.ExControls.DataGrid;
    using EVMETOR.Renbenor.Model;
    using EVMETOR.Renbenor.Util;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public partial class FrmSheet : FrmBase
    {
        /// <summary>
        /// Builds one message per numeric-format cell that is null or does not parse as decimal. It
        /// checks only columns whose GlobalFormat is amount, price or non-negative number. An empty
        /// list means every checked cell held a number.
        /// </summary>
        private List<string> GetErrorMSG(DataGridViewEx dgv)
        {
            Regex regex = new Regex("[^\\x00-\\xff]", RegexOptions.IgnoreCase);
            List<string> rtList = new List<string>();
            var filterCols = (from r in dgv.ListColumn
                              where r.GlobalFormat == GlobalFormatType.en_amount || r.GlobalFormat == GlobalFormatType.en_price || r.GlobalFormat == GlobalFormatType.en_nonnegativeNumber
                              select new { key = r.ColumnName, name = r.HeadText }).ToList();

            // Row numbers in messages are 1-based and count only the rows that get checked. With
            // rows [new row, A, totals, B], A is reported as row 1 and B as row 2.
            var index = 1;

            dgv.Rows.OfType<DataGridViewRow>().ToList().ForEach(row =>
                {
                    // The grid's placeholder row, rows without an item number and the totals row
                    // are skipped before index is incremented, so they never shift the numbering.
                    if (row.IsNewRow) return;
                    if (row.Cells["item_no"].Value == null) return;
                    if (row.Cells["item_no"].Value.ToString() == "合计") return;

                    filterCols.ForEach(col =>
                    {
                        // A null cell gets only the "cannot be empty" message. The parse check
                        // below requires a non-null value, so one cell never yields both messages.
                        if (row.Cells[col.key].Value == null)
                            rtList.Add(string.Format("第{0}行，{1}不能为空", index, SIString.TryStr(col.name)));
                        decimal intTemp;
                        if (row.Cells[col.key].Value != null && !decimal.TryParse(row.Cells[col.key].Value.ToString(), out intTemp))
                            rtList.Add(string.Format("第{0}行，{1}格式应为数值，\"{2}\"", index, SIString.TryStr(col.name), row.Cells[col.key].Value));
                    });

                    index++;

                });

            return rtList;
        }

        /// <summary>
        /// Walks the DataTable's DefaultView and stops at the first row with a bad quantity or
        /// price. It returns false with the message in retMsg and the row's view index in
        /// intDelRow, so the caller can ask the user and delete that row. It returns true only when
        /// every row passes and at least one row remains.
        /// </summary>
        private bool CheckDetailRows(ref string retMsg, ref int intDelRow)
        {
            int i = 0;
            bool blDel = false;
            string strItemNo = "";
            // The row count is re-read on every pass because rows with no item number are deleted
            // inside the loop.
            while (i < this.dgvDetail.DtSource.DefaultView.Count)
            {
                blDel = false;
                DataRowView drTemp = this.dgvDetail.DtSource.DefaultView[i];
                // A row with an empty item number is removed silently instead of being reported.
                if (string.IsNullOrEmpty(drTemp["item_no"].ToString()))
                {
                    blDel = true;
                }
                else
                {
                    if (this.dgvDetail.DtSource.Columns.Contains("real_qty"))
                    {
                        // Zero and negative quantities produce different wording, but both return
                        // immediately. With real_qty = -2 on view row 3, retMsg reports row 4 and
                        // its quantity as below zero.
                        if (SIString.TryDec(drTemp["real_qty"]) <= 0M)
                        {
                            intDelRow = i;
                            strItemNo = drTemp["item_no"].ToString();
                            if (SIString.TryDec(drTemp["real_qty"]) == 0M)
                            {
                                retMsg = "第" + Convert.ToString((int) (i + 1)) + "行商品[" + SIString.TryStr(strItemNo).Trim() + "]数量为:" + drTemp["real_qty"];
                                retMsg = retMsg + ",是否要删除？";
                                this.bDelItem = true;
                            }
                            else
                            {
                                retMsg = "第" + Convert.ToString((int) (i + 1)) + "行商品[" + SIString.TryStr(strItemNo).Trim() + "]数量为:" + drTemp["real_qty"];
                                retMsg = retMsg + ",小于0,是否要删除？";
                                this.bDelItem = true;
                            }
                            return false;
                        }
                        // Quantities above dMaxAmount are also offered for deletion. For example,
                        // with dMaxAmount = 10000, a row with real_qty 12000 is reported. Unlike
                        // the non-positive case, this branch does not set bDelItem.
                        if (SIString.TryDec(drTemp["real_qty"]) > this.dMaxAmount)
                        {
                            intDelRow = i;
                            strItemNo = drTemp["item_no"].ToString();
                            retMsg = "第" + Convert.ToString((int) (i + 1)) + "行商品[" + SIString.TryStr(strItemNo).Trim() + "]数量大于系统默认的最大数量：" + this.dMaxAmount.ToString() + "，是否要删除？";
                            return false;
                        }
                    }
                    // The price check runs only when a valid_price column exists and _IsPriceEmpty
                    // is false. It follows the same zero versus below-zero wording as the quantity
                    // check.
                    if (!(!this.dgvDetail.DtSource.Columns.Contains("valid_price") || this._IsPriceEmpty))
                    {
                        if (SIString.TryDec(drTemp["valid_price"]) <= 0M)
                        {
                            intDelRow = i;
                            strItemNo = drTemp["item_no"].ToString();
                            if (SIString.TryDec(drTemp["valid_price"]) == 0M)
                            {
                                retMsg = "第" + Convert.ToString((int) (i + 1)) + "行商品[" + SIString.TryStr(strItemNo).Trim() + "]单价为:" + drTemp["valid_price"];
                                retMsg = retMsg + ",是否要删除？";
                                return false;
                            }
                            retMsg = "第" + Convert.ToString((int) (i + 1)) + "行商品[" + SIString.TryStr(strItemNo).Trim() + "]单价为:" + drTemp["valid_price"];
                            retMsg = retMsg + ",小于0,是否要删除？";
                            return false;
                        }
                    }
                }
                // After Delete and AcceptChanges the next row shifts into position i, so i is
                // advanced only for kept rows. For example, [A, blank, B] checks A at 0, deletes
                // the blank at 1, then checks B at 1.
                if (blDel)
                {
                    drTemp.Delete();
                    this.dgvDetail.DtSource.AcceptChanges();
                }
                else
                {
                    i++;
                }
            }
            // _IsPriceEmpty is cleared only when the whole view passes the row checks. An early
            // return leaves it set for the next call.
            this._IsPriceEmpty = false;
            if (this.dgvDetail.DtSource.DefaultView.Count <= 0)
            {
                retMsg = "单据明细不能为空，请输入明细！";
                // intDelRow = -1 tells DetailDataValiad that there is no row to delete, so it
                // shows the message and fails rather than asking yes or no.
                intDelRow = -1;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when the user declines a deletion, when the details end up empty, or when
        /// VerfiyDetailData returns true for a list source. Otherwise it returns true, including
        /// when the source is neither a DataTable nor a generic list.
        /// </summary>
        protected virtual bool DetailDataValiad()
        {
            int intDelRow = 0;
            if ((this.dgvDetail.DataSource is DataTable) && (this.dgvDetail.DtSource != null))
            {
                DataTable tblNow = this.dgvDetail.DataSource as DataTable;
                // The select filter uses real_qty <= 0, so the bulk prompt also covers negative
                // quantities. Declining it still lets CheckDetailRows ask about each such row one
                // at a time.
                DataRow[] drDelList = tblNow.Columns.Contains("real_qty") ? tblNow.Select("real_qty <= 0") : new DataRow[0];
                if ((drDelList.Length > 0) && (MsgBox.ShowYesNo("存在数量为0的行，是否全部删除？") == DialogResult.Yes))
                {
                    foreach (DataRow drDel in drDelList)
                    {
                        tblNow.Rows.Remove(drDel);
                    }
                }
                // Assigning the table back and accepting changes commits the bulk removals before
                // CheckDetailRows indexes the view.
                this.dgvDetail.DataSource = tblNow;
                this.dgvDetail.DtSource.AcceptChanges();
                
                // Each false result either ends validation or deletes the reported row. The loop
                // reruns the check from the first row until it passes, the user answers No, or the
                // details are empty.
                while (!this.CheckDetailRows(ref this._Msg, ref intDelRow))
                {
                    if (intDelRow < 0)
                    {
                        MsgBox.Show(this._Msg);
                        return false;
                    }
                    if (MsgBox.ShowYesNo(this._Msg) == DialogResult.Yes)
                    {
                        // intDelRow is an index into DefaultView, matching how CheckDetailRows
                        // counted it, so the same view is used for the delete.
                        this.dgvDetail.DtSource.DefaultView.Delete(intDelRow);
                        this.dgvDetail.DtSource.AcceptChanges();
                    }
                    else
                    {
                        return false;
                    }
                }

            }
            // List-backed grids bypass the DataTable checks and rely on the emptiness test and
            // VerfiyDetailData. A true result from VerfiyDetailData blocks validation.
            if (this.dgvDetail.DataSource is IList && dgvDetail.DataSource .GetType().IsGenericType)
            {
                var list = this.dgvDetail.DataSource as IList;
                if(list==null ||list.Count==0)
                {
                    MsgBox.Show("单据明细不能为空，请输入明细！");
                        return false;
                }
                else if (VerfiyDetailData(dgvDetail))
                {
                    return false;
                }
            }


            return true;
        }

        /// <summary>
        /// Works on a generic list bound to the grid and reads item_no and real_qty by reflection,
        /// matching property names case-insensitively. If either property is absent it returns true
        /// with no checks. It blocks the save when any item has status "2", then removes blank and
        /// confirmed zero-quantity items from the bound list.
        /// </summary>
        protected bool AlertWarnToSave(bool isAlert)
        {
            IList lst = dgvDetail.DataSource as IList;
            Type type = dgvDetail.DataSource.GetType().GetGenericArguments().FirstOrDefault();
            // SingleOrDefault throws if two properties differ only by case. That cannot happen for
            // a single C# type, so at most one match is found.
            var itemProp = type.GetProperties().SingleOrDefault(prop => prop.Name.Equals("item_no", StringComparison.CurrentCultureIgnoreCase));
            var qtyProp = type.GetProperties().SingleOrDefault(prop => prop.Name.Equals("real_qty", StringComparison.CurrentCultureIgnoreCase));

            if (itemProp == null || qtyProp == null)
                return true;

            EfRepository<t_bd_item_info> service = new EfRepository<t_bd_item_info>(EvmetorObjectContext.Instance);
            // Item numbers come from the grid cells, not from the list, so only rows with a
            // non-null item_no cell are looked up in the database.
            var itemNoList = dgvDetail.Rows.OfType<DataGridViewRow>().Where(r => r.Cells["item_no"].Value != null).Select(r => r.Cells["item_no"].Value.ToString()).ToArray();
            var items = service.Table.Where(item => itemNoList.Contains(item.item_no)).ToList();

            StringBuilder builer = new StringBuilder();
            // The Select lambda appends to the builder as a side effect. ToArray forces it to run,
            // so the message text is complete before the Length check below.
            string[] invalidItems = items.Where(d => d.status.Equals("2")).Select(d =>
            {
                if (builer.Length > 0)
                    builer.Append("\r\n");
                builer.AppendFormat("商品编码:【{0}】,商品名称:【{1}】", d.item_no.Trim(), d.item_name);

                return d.item_no.Trim();
            }).ToArray();

            if (invalidItems.Length > 0)
            {
                MessageBox.Show(string.Format("单据明细存在淘汰商品，明细信息如下\r\n{0}\r\n请核查后再进行保存！", builer));
                return false;
            }

            // Items to remove are collected first and removed after the loop, because removing
            // from lst while enumerating it with foreach would break the enumeration.
            IList<object> errItems = new List<object>();
            int lineNum = 1;
            foreach (object item in lst)
            {
                var itemNo_ = SIString.TryStr(itemProp.GetValue(item, null));
                // Items with a blank item number are always queued for removal, with no prompt.
                // lineNum is not incremented for them, so prompt row numbers count only items that
                // have an item number.
                if (string.IsNullOrWhiteSpace(itemNo_)) //商品编码为空跳出本次循环
                {
                    errItems.Add(item);//提前识别空的商品，在后续的操作中就可以直接处理
                    continue;
                }

                decimal qty = SIString.TryDec(qtyProp.GetValue(item, null));
                // A zero quantity prompts only when isAlert is true, and answering No cancels the
                // whole save. With isAlert false, zero-quantity items stay in the list, and
                // negative quantities are never flagged here.
                if (qty == 0)
                {
                    if (isAlert)
                    {
                        var result = MsgBox.ShowYesNo(string.Format("第{0}行商品[{1}]数量为“0”是否要删除？", lineNum.ToString(), itemNo_));

                        if (result == DialogResult.Yes)
                        {
                            errItems.Add(item);
                        }
                        else
                            return false;
                    }
                }

                lineNum++;
            }

            if (errItems.Count > 0)
            {
                var lstd = errItems.ToList();
                lstd.ForEach(item => lst.Remove(item));
            }
            return true;
        }

        /// <summary>
        /// Each button gets a Name, because SetSheetControlsState looks the buttons up by these
        /// keys. Add returns the created item, so it is captured in the assignment to set
        /// TextImageRelation and Name.
        /// </summary>
        protected virtual void LoadToolBar()
        {
            ToolStripItem toolItem;
            // FP82 documents get only the print, receipt print and exit buttons. The new, save,
            // approve and delete buttons are not created for them.
            if (this._transNo != EVMETOR.Renbenor.Model.SheetTransNo.FP82)
            {
                (toolItem = this.tlMain.Items.Add("新建(&N)", Resources.sheet_master_new, new EventHandler(this.tlMain_NewSheet))).TextImageRelation = TextImageRelation.ImageAboveText;
                toolItem.Name = "tliNew";
                (toolItem = this.tlMain.Items.Add("保存(&S)", Resources.sheet_master_save, new EventHandler(this.tlMain_SaveData))).TextImageRelation = TextImageRelation.ImageAboveText;
                toolItem.Name = "tliSave";
                (toolItem = this.tlMain.Items.Add("审核(&V)", Resources.sheet_master_approve, new EventHandler(this.tlMain_Approve))).TextImageRelation = TextImageRelation.ImageAboveText;
                toolItem.Name = "tliApprove";
                this.tlMain.Items.Add(new ToolStripSeparator());
                (toolItem = this.tlMain.Items.Add("删除单据(&D)", Resources.sheet_master_delete, new EventHandler(this.tlMain_DelSheet))).TextImageRelation = TextImageRelation.ImageAboveText;
                toolItem.Name = "tliDel";
                this.tlMain.Items.Add(new ToolStripSeparator());
            }
            (toolItem = this.tlMain.Items.Add("打印(&P)", Resources.sheet_master_print, new EventHandler(this.tlMain_Print))).TextImageRelation = TextImageRelation.ImageAboveText;
            toolItem.Name = "tliPrint";
            (toolItem = this.tlMain.Items.Add("小票打印(&K)", Resources.sheet_master_posprint, new EventHandler(this.tlMain_PosPrint))).TextImageRelation = TextImageRelation.ImageAboveText;
            toolItem.Name = "tliPosPrint";
            (toolItem = this.tlMain.Items.Add("退出(Esc)", Resources.sheet_master_exit, new EventHandler(this.btnClose_Click))).TextImageRelation = TextImageRelation.ImageAboveText;
            toolItem.Name = "btnClose";
            toolItem.Alignment = ToolStripItemAlignment.Right;
        }

        /// <summary>
        /// The state switch sets the baseline. The permission checks afterwards only disable
        /// controls, so a missing grant always overrides the state. The whole method is skipped for
        /// FP82, whose tliNew, tliSave, tliApprove and tliDel buttons were never created by
        /// LoadToolBar and could not be looked up by name.
        /// </summary>
        protected virtual void SetSheetControlsState()
        {
            if (this._transNo != EVMETOR.Renbenor.Model.SheetTransNo.FP82)
            {
                switch (this._sheetState)
                {
                    case EVMETOR.Renbenor.Model.SheetState.Add:
                        this.tlMain.Items["tliNew"].Enabled = true;
                        this.tlMain.Items["tliSave"].Enabled = true;
                        this.tlMain.Items["tliApprove"].Enabled = false;
                        this.tlMain.Items["tliDel"].Enabled = false;
                        this.tlMain.Items["tliPrint"].Enabled = false;
                        this.tlMain.Items["tliPosPrint"].Enabled = false;
                        this.tlDetailList.Items["detail_add"].Enabled = true;
                        this.tlDetailList.Items["detail_del"].Enabled = true;
                        this.tlDetailList.Items["detail_additem"].Enabled = true;
                        this.tlDetailList.Items["detail_scan"].Enabled = true;
                        this.tlDetailList.Items["detail_copy"].Enabled = true;
                        this.tlDetailList.Items["detail_getin"].Enabled = true;
                        this.tlDetailList.Items["detail_getout"].Enabled = true;
                        this.tlDetailList.Items["detail_setting"].Enabled = true;
                        this.tlDetailList.Items["detail_edit"].Enabled = true;
                        this.pnlMasterInfo.Enabled = true;
                        this.dgvDetail.ReadOnly = false;
                        this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                        this.lblAppr.Visible = false;
                        break;

                    case EVMETOR.Renbenor.Model.SheetState.Edit:
                        this.tlMain.Items["tliNew"].Enabled = true;
                        this.tlMain.Items["tliSave"].Enabled = true;
                        this.tlMain.Items["tliApprove"].Enabled = true;
                        this.tlMain.Items["tliDel"].Enabled = true;
                        // The system parameter PrtAfterApprove defaults to "1". With that value,
                        // printing stays disabled while a sheet is only being edited and becomes
                        // available in the Approved state.
                        if (GCommonBll.GetSysParm("000", "PrtAfterApprove", "1").Equals("1"))
                        {
                            this.tlMain.Items["tliPrint"].Enabled = false;
                            this.tlMain.Items["tliPosPrint"].Enabled = false;
                        }
                        else
                        {
                            this.tlMain.Items["tliPrint"].Enabled = true;
                            this.tlMain.Items["tliPosPrint"].Enabled = true;
                        }
                        this.tlDetailList.Items["detail_add"].Enabled = true;
                        this.tlDetailList.Items["detail_del"].Enabled = true;
                        this.tlDetailList.Items["detail_additem"].Enabled = true;
                        this.tlDetailList.Items["detail_scan"].Enabled = true;
                        this.tlDetailList.Items["detail_copy"].Enabled = true;
                        this.tlDetailList.Items["detail_getin"].Enabled = true;
                        this.tlDetailList.Items["detail_getout"].Enabled = true;
                        this.tlDetailList.Items["detail_setting"].Enabled = true;
                        this.pnlMasterInfo.Enabled = true;
                        this.dgvDetail.ReadOnly = false;
                        this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                        this.lblAppr.Visible = false;
                        break;

                    case EVMETOR.Renbenor.Model.SheetState.Approved:
                        this.tlMain.Items["tliNew"].Enabled = true;
                        this.tlMain.Items["tliSave"].Enabled = false;
                        this.tlMain.Items["tliApprove"].Enabled = false;
                        this.tlMain.Items["tliDel"].Enabled = false;
                        this.tlMain.Items["tliPrint"].Enabled = true;
                        this.tlMain.Items["tliPosPrint"].Enabled = true;
                        this.tlDetailList.Items["detail_add"].Enabled = false;
                        this.tlDetailList.Items["detail_del"].Enabled = false;
                        this.tlDetailList.Items["detail_additem"].Enabled = false;
                        this.tlDetailList.Items["detail_scan"].Enabled = false;
                        this.tlDetailList.Items["detail_copy"].Enabled = true;
                        this.tlDetailList.Items["detail_getin"].Enabled = false;
                        this.tlDetailList.Items["detail_getout"].Enabled = true;
                        this.tlDetailList.Items["detail_setting"].Enabled = true;
                        this.tlDetailList.Items["detail_edit"].Enabled = false;
                        //设置此也明细状态不再锁定主表
                        if (this.GetType().GetCustomAttribute<ModelBindAttribute>(false) == null)
                        {
                            this.pnlMasterInfo.Enabled = false;
                        }
                        this.dgvDetail.ReadOnly = true;
                        this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        this.lblAppr.Visible = true;
                        this.lblAppr.BringToFront();
                        break;

                    // AbortAdd locks the sheet like Approved, with one difference: it rewrites the
                    // status label text, while Approved shows the label with whatever text it
                    // already holds.
                    case EVMETOR.Renbenor.Model.SheetState.AbortAdd:
                        this.tlMain.Items["tliNew"].Enabled = true;
                        this.tlMain.Items["tliSave"].Enabled = false;
                        this.tlMain.Items["tliApprove"].Enabled = false;
                        this.tlMain.Items["tliDel"].Enabled = false;
                        this.tlMain.Items["tliPrint"].Enabled = true;
                        this.tlMain.Items["tliPosPrint"].Enabled = true;
                        this.tlDetailList.Items["detail_add"].Enabled = false;
                        this.tlDetailList.Items["detail_del"].Enabled = false;
                        this.tlDetailList.Items["detail_additem"].Enabled = false;
                        this.tlDetailList.Items["detail_scan"].Enabled = false;
                        this.tlDetailList.Items["detail_copy"].Enabled = true;
                        this.tlDetailList.Items["detail_getin"].Enabled = false;
                        this.tlDetailList.Items["detail_getout"].Enabled = true;
                        this.tlDetailList.Items["detail_setting"].Enabled = true;
                        this.tlDetailList.Items["detail_edit"].Enabled = false;
                        this.pnlMasterInfo.Enabled = false;
                        this.dgvDetail.ReadOnly = true;
                        this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        this.lblAppr.Text = "已终止";
                        this.lblAppr.Visible = true;
                        this.lblAppr.BringToFront();
                        break;
                }
                // These checks run after the state switch, so a missing grant disables a button
                // even when the current state had just enabled it.
                if (!MenuModel.GrantOpen)
                {
                    this.tlMain.Items["tliNew"].Enabled = false;
                    this.tlMain.Items["tliSave"].Enabled = false;
                    this.tlMain.Items["tliApprove"].Enabled = false;
                    this.tlMain.Items["tliDel"].Enabled = false;
                    this.tlMain.Items["tliPrint"].Enabled = false;
                    this.tlDetailList.Items["detail_add"].Enabled = false;
                    this.tlDetailList.Items["detail_del"].Enabled = false;
                    this.tlDetailList.Items["detail_additem"].Enabled = false;
                    this.tlDetailList.Items["detail_scan"].Enabled = false;
                    this.tlDetailList.Items["detail_getin"].Enabled = false;
                    this.tlDetailList.Items["detail_getout"].Enabled = false;
                    this.tlDetailList.Items["detail_setting"].Enabled = false;
                    this.pnlMasterInfo.Enabled = false;
                }
                if (!MenuModel.GrantEdit)
                {
                    this.tlMain.Items["tliSave"].Enabled = false;
                    this.tlDetailList.Items["detail_del"].Enabled = false;
                    this.tlDetailList.Items["detail_additem"].Enabled = false;
                    this.tlDetailList.Items["detail_scan"].Enabled = false;
                    this.tlDetailList.Items["detail_getout"].Enabled = false;
                }
                if (!MenuModel.GrantDelete)
                {
                    this.tlMain.Items["tliDel"].Enabled = false;
                }
                if (!MenuModel.GrantPrint)
                {
                    this.tlMain.Items["tliPrint"].Enabled = false;
                    this.tlMain.Items["tliPosPrint"].Enabled = false;
                }
                if (!MenuModel.GrantSetting)
                {
                    this.tlDetailList.Items["detail_setting"].Enabled = false;
                }
                if (!MenuModel.GrantApprove)
                {
                    this.tlMain.Items["tliApprove"].Enabled = false;
                }
                if (!MenuModel.GrantExcel)
                {
                    this.tlDetailList.Items["detail_getout"].Enabled = false;
                    this.tlDetailList.Items["detail_getin"].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Cached import tables are cleared before anything else, so leftovers from a previous
        /// import never carry into the new sheet, even when the user then cancels.
        /// </summary>
        protected virtual void tlMain_NewSheet(object sender, EventArgs e)
        {
            if (this._DtNotImport != null)
            {
                this._DtNotImport.Rows.Clear();
            }
            if (this._DtImprot != null)
            {
                this._DtImprot.Rows.Clear();
            }
            if (this._DtImportInput != null)
            {
                this._DtImportInput.Rows.Clear();
            }
            // EndEdit commits any cell being edited, so a pending change is counted before the
            // details are checked for rows.
            this.dgvDetail.EndEdit();
            IList lstDetail = this.dgvDetail.DataSource as IList;
            // The save prompt appears only when there are detail rows, _isChange is set, the state
            // is Add or Edit and the user has GrantEdit. In every other case the current sheet is
            // discarded without asking.
            if (((this.dgvDetail.DtSource != null) && (this.dgvDetail.DtSource.DefaultView.Count > 0)) || ((lstDetail != null) && (lstDetail.Count > 0)))
            {
                if (this._isChange)
                {
                    switch (this._sheetState)
                    {
                        case EVMETOR.Renbenor.Model.SheetState.Approved:
                            break;

                        case EVMETOR.Renbenor.Model.SheetState.Add:
                        case EVMETOR.Renbenor.Model.SheetState.Edit:
                        {
                            if (MenuModel.GrantEdit)
                            {
                                DialogResult hd = MsgBox.ShowYesNoCancel(("单据明细已修改，是否保存单据? \r\n \r\n" + "[是]--保存，[否]--新建，[取消]--继续. "));
                                if (hd == DialogResult.Yes)
                                {
                                    // Yes saves and returns without starting a new sheet. Cancel
                                    // returns with nothing changed. No falls through and starts a
                                    // new sheet, discarding the edits.
                                    this.tlMain_SaveData(null, null);
                                    return;
                                }
                                if (hd == DialogResult.Cancel)
                                {
                                    return;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            // Clearing _sheetNo before InitSheet sets up the form for a new sheet rather than
            // reloading the current one.
            this._sheetNo = string.Empty;
            this.InitSheet();
        }

        /// <summary>
        /// Returns null here. Being virtual, it lets a derived form supply the master entity.
        /// </summary>
        protected virtual EVMETOR.Renbenor.Model.IEntity GetMasterEntityData()
        {
            return null;
        }

        /// <summary>
        /// Returns null here. Being virtual, it lets a derived form build the detail entities for
        /// the given master.
        /// </summary>
        protected virtual List<EVMETOR.Renbenor.Model.IEntity> GetDetailEntityData(EVMETOR.Renbenor.Model.IEntity masterEntity)
        {
            return null;
        }
    }
}
