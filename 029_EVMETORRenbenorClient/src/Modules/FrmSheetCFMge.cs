/*
 * Looks up stored-value cards and maintains the consumption items attached to each card. A search
 * builds a SQL condition fragment from the type combo, the operator combo and the search box, and
 * the result fills dgvMaster. The current master row's card_id then loads dgvDetail. The detail
 * toolbar adds blank or picked item rows, deletes items that have no uses left, and batch-saves
 * the detail table for the current card. The cell edit handlers share _backUpData: begin-edit
 * stores the cell's old value, and end-edit uses it to detect a change or to put an item code
 * back.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.ExControls.DataGrid;
using System.Drawing.Printing;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetCFMge : FrmBase
    {
        /// <summary>
        /// Raw value of dgvDetail's current cell, captured in dgvDetail_CellBeginEdit.
        /// dgvDetail_CellEndEdit compares the edited item code against it and writes it back when
        /// the new code duplicates another row. It can be null or DBNull, so readers normalise it
        /// before calling ToString.
        /// </summary>
        private object _backUpData;

        public FrmSheetCFMge()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the master combos and grid are bound first, then the detail columns and
        /// source, then the toolbar items. InitGrant runs last, so it disables a toolbar that is
        /// already populated. Binding the type combo selects its first entry, which configures
        /// ucSchValue; only the search box title is hidden afterwards.
        /// </summary>
        private void FrmSheetCFMge_Load(object sender, EventArgs e)
        {
            InitSheetMaster();
            InitSheetDetail();
            LoadToolBar();
            ucSchValue.TitleIsVisble = false;
            InitGrant();
        }

        /// <summary>
        /// Without edit rights the whole detail toolbar is disabled, which blocks new, delete,
        /// add-item and save. Cell editing in dgvDetail is not restricted here.
        /// </summary>
        private void InitGrant()
        {
            if (!MenuModel.GrantEdit)
            {
                tlDetailList.Enabled = false;
            }
        }
        

        #region 主信息

        /// <summary>
        /// The combos are bound before the columns. Master columns come from SetMasterSheetColumns
        /// and are handed to SetDataGridViewColumns with the form name and 1, the same arguments
        /// the detail grid uses.
        /// </summary>
        private void InitSheetMaster()
        {
           
            BindCmbSchType();
            BindCmbSchCondition();
            dgvMaster.ListColumn = SetMasterSheetColumns();
            SetDataGridViewColumns(dgvMaster, this.Name, 1);
        }

        /// <summary>
        /// These column names must match the fields returned by GetVipInfo, because other methods
        /// read the "card_id" and "card_no" cells by name.
        /// </summary>
        private List<DataColumnParm> SetMasterSheetColumns()
        {
            List<DataColumnParm> list = new List<DataColumnParm>
                                            {
                                                new DataColumnParm("card_id", "卡ID", 100),
                                                new DataColumnParm("card_no", "卡号", 100),
                                                new DataColumnParm("vip_name", "姓名", 150 )
                                            };
            return list;
        }

        /// <summary>
        /// The ID column is typed as CombListFlag, so SelectedValue can be cast straight to the
        /// enum in QueryMasterData. Row order sets the dropdown order, and index 0 (card ID) is the
        /// default.
        /// </summary>
        private void BindCmbSchType()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(CombListFlag));
            dt.Columns.Add("NAME", typeof(string));
            dt.Rows.Add(new object[] { CombListFlag.CardId, "卡ID" });
            dt.Rows.Add(new object[] { CombListFlag.CardNo, "卡号" });
            dt.Rows.Add(new object[] { CombListFlag.VipName, "姓名" });
            dt.Rows.Add(new object[] { CombListFlag.VipStartDate, "开始有效期" });
            dt.Rows.Add(new object[] { CombListFlag.VipEndDate, "结束有效期" });

            cmbSchType.DataSource = dt;
            cmbSchType.DisplayMember = "NAME";
            cmbSchType.ValueMember = "ID";
            cmbSchType.SelectedIndex = 0;
        }

        /// <summary>
        /// The operator list is built the same way as the type list: the ID column holds
        /// ComparOperators values, and Equal at index 0 is the default.
        /// </summary>
        private void BindCmbSchCondition()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(ComparOperators));
            dt.Columns.Add("NAME", typeof(string));
            dt.Rows.Add(new object[] { ComparOperators.Equal, "等于" });
            dt.Rows.Add(new object[] { ComparOperators.Greater, "大于" });
            dt.Rows.Add(new object[] { ComparOperators.Less, "小于" });
            dt.Rows.Add(new object[] { ComparOperators.GreaterEqual, "大于等于" });
            dt.Rows.Add(new object[] { ComparOperators.LessEqual, "小于等于" });
            dt.Rows.Add(new object[] { ComparOperators.Like, "含有" });
            dt.Rows.Add(new object[] { ComparOperators.NotLike, "不含有" });
            dt.Rows.Add(new object[] { ComparOperators.NotEqual, "不等于" });
            
            cmbSchCondition.DataSource = dt;
            cmbSchCondition.DisplayMember = "NAME";
            cmbSchCondition.ValueMember = "ID";
            cmbSchCondition.SelectedIndex = 0;
        }

        /// <summary>
        /// The master query runs first, so QueryDetailData reads the refreshed current row. If the
        /// master query stops early, the detail grid reloads for whichever master row is still
        /// current.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            QueryMasterData();

            QueryDetailData();
        }

        /// <summary>
        /// Builds a fragment that starts with " and". For example, type CardNo, Equal and value A01
        /// gives " and card_no " + " = " + "'A01' ", which becomes " and card_no  = 'A01' ". That
        /// fragment is passed to GetVipInfo and the result is bound to dgvMaster.
        /// </summary>
        private void QueryMasterData()
        {
            
            // An empty search value shows a message and returns before any query, so both grids
            // keep their previous data.
            if (string.IsNullOrEmpty(ucSchValue.Value))
            {
                MsgBox.Show("请输入查询条件值！");
                return;
            }
            // Only the two date search types reject Like and NotLike; every other type and
            // operator pairing goes through.
            if ((CombListFlag)cmbSchType.SelectedValue == CombListFlag.VipStartDate || (CombListFlag)cmbSchType.SelectedValue == CombListFlag.VipEndDate)
            {
                if ((ComparOperators)cmbSchCondition.SelectedValue == ComparOperators.Like || (ComparOperators)cmbSchCondition.SelectedValue == ComparOperators.NotLike)
                {
                    MsgBox.Show("有效期不能匹配含有或不含有条件");
                    return;
                }
            }

            string strSql = string.Empty;
            // Single quotes are doubled, so a value such as O'Neil becomes the single literal
            // 'O''Neil' inside the quoted text.
            string schValue = ucSchValue.Value.Replace("'", "''");

            // Each search type maps to exactly one column name, and the fragment keeps a trailing
            // space for the operator that follows.
            switch ((CombListFlag)cmbSchType.SelectedValue)
            {
                case CombListFlag.CardId:
                    strSql = " and card_id ";
                    break;
                case CombListFlag.CardNo:
                    strSql = " and card_no ";
                    break;
                case CombListFlag.VipStartDate:
                    strSql = " and vip_start_date ";
                    break;
                case CombListFlag.VipEndDate:
                    strSql = " and vip_end_date ";
                    break;
                case CombListFlag.VipName:
                    strSql = " and vip_name ";
                    break;
            }
            // Like and NotLike wrap the value in % signs for a substring match. For example, abc
            // under NotLike gives " and vip_name not like '%abc%' "; the space before "not" comes
            // from the column text.
            switch ((ComparOperators)cmbSchCondition.SelectedValue)
            {
                case ComparOperators.Equal:
                    strSql += " = ";
                    strSql += string.Format("'{0}' ", schValue);
                    break;
                case ComparOperators.Greater:
                    strSql += " > ";
                    strSql += string.Format("'{0}' ", schValue);

                    break;
                case ComparOperators.Less:
                    strSql += " < ";
                    strSql += string.Format("'{0}' ", schValue);
                    break;
                case ComparOperators.GreaterEqual:
                    strSql += " >= ";
                    strSql += string.Format("'{0}' ", schValue);
                    break;
                case ComparOperators.LessEqual:
                    strSql += " <= ";
                    strSql += string.Format("'{0}' ", schValue);
                    break;
                case ComparOperators.NotEqual:
                    strSql += " != ";
                    strSql += string.Format("'{0}' ", schValue);
                    break;
                case ComparOperators.Like:
                    strSql += " like ";
                    strSql += string.Format("'%{0}%' ", schValue);
                    break;
                case ComparOperators.NotLike:
                    strSql += "not like ";
                    strSql += string.Format("'%{0}%' ", schValue);
                    break;
            }

            // The query result replaces dgvMaster's source outright; no rows are merged.
            RMTendVipConverMasterBll bll = new RMTendVipConverMasterBll();
            dgvMaster.DataSource = bll.GetVipInfo(strSql);
        }

        private void QueryDetailData()
        {
            // When a master row is current, its card_id selects the detail rows to load.
            if (dgvMaster != null && dgvMaster.CurrentRow != null)
            {
                string cardId = dgvMaster.CurrentRow.Cells["card_id"].Value.ToString();

                RMTendVipConverMasterBll bll = new RMTendVipConverMasterBll();
                dgvDetail.DataSource = bll.GetTendVipInfo(cardId);
               
            }
            else
            {
                // When there is no current master row, for example after an empty search result,
                // the bound detail table's rows are cleared in place. The grid keeps its columns
                // and DtSource.
                if (dgvDetail != null && dgvDetail.DtSource != null)
                {
                    dgvDetail.DtSource.Rows.Clear();
                }
            }
        }

        /// <summary>
        /// Sets the search box title and SearchFlag from the selected type. Card ID, card number
        /// and name enable the box; the two date types disable it. drv[0] is the ID column,
        /// converted through Convert.ToInt32 before the enum cast.
        /// </summary>
        private void cmbSchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRowView drv = cmbSchType.SelectedItem as DataRowView;
            var schType = (CombListFlag)Convert.ToInt32(drv[0]);
            switch (schType)
            {
                case CombListFlag.CardId:
                    ucSchValue.isEnable = true;
                    ucSchValue.Title = "卡ID：";
                    ucSchValue.SearchFlag = SearchCodeFlag.CardId;
                    break;
                case CombListFlag.CardNo:
                    ucSchValue.isEnable = true;
                    ucSchValue.Title = "卡号：";
                    ucSchValue.SearchFlag = SearchCodeFlag.CardNo;
                    break;
                case CombListFlag.VipName:
                    ucSchValue.isEnable = true;
                    ucSchValue.Title = "姓名：";
                    ucSchValue.SearchFlag = SearchCodeFlag.VipName;
                    break;
                case CombListFlag.VipStartDate:
                    ucSchValue.isEnable = false;
                    ucSchValue.Title = "有效期：";
                    ucSchValue.SearchFlag = SearchCodeFlag.VipStartDate;
                    break;
                case CombListFlag.VipEndDate:
                    ucSchValue.isEnable = false;
                    ucSchValue.Title = "有效期：";
                    ucSchValue.SearchFlag = SearchCodeFlag.VipEndDate;
                    break;
            }
        }

        #endregion 

        #region 详细信息

        /// <summary>
        /// After the columns are set, the detail source is loaded from SYSColumnsBll with the
        /// operator id, the form name and 1. This gives dgvDetail a bound table before any card is
        /// searched, which AddNewRow and Rows.Clear depend on.
        /// </summary>
        private void InitSheetDetail()
        {
            dgvDetail.ListColumn = SetDetailSheetColumns();
            SetDataGridViewColumns(dgvDetail, this.Name, 1);

            SYSColumnsBll bll = new SYSColumnsBll();
            dgvDetail.DataSource = bll.SelectTableColumn(Global.GOper.OperId, this.Name, 1);
        }

        /// <summary>
        /// These names are the ones read by the handlers: item_no, limit_qty, real_qty and
        /// comments. sale_price is formatted as money and tagged with the SalePrice grant type.
        /// </summary>
        private List<DataColumnParm> SetDetailSheetColumns()
        {
            var list = new List<DataColumnParm>
                                   {
                                       new DataColumnParm("item_no", "消费项目编码", 100, AlignmentMethod.MiddleLeft, false),
                                       new DataColumnParm("item_name", "消费项目名称", 150, AlignmentMethod.MiddleLeft),
                                       new DataColumnParm("sale_price", "消费价格", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.Money,PriceGrantType.SalePrice),
                                       new DataColumnParm("limit_qty", "限定次数", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.Quantity,PriceGrantType.None),
                                       new DataColumnParm("real_qty", "已消费次数", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.Quantity,PriceGrantType.None),
                                       new DataColumnParm("limit_amt", "金额", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.Amount,PriceGrantType.None),
                                       new DataColumnParm("comments", "备注", 250, AlignmentMethod.MiddleLeft,false)
                                   };
            return list;
           
        }

        /// <summary>
        /// The toolbar handlers are wired here rather than in the designer. Item names let items be
        /// found by key, and the &amp;-letters give Alt shortcuts. The add order sets the button
        /// order.
        /// </summary>
        private void LoadToolBar()
        {
            var item = tlDetailList.Items.Add("新增(&N)", Resources.sheet_master_new, tlDetailList_New);
            item.Name = "tliNew";
            item = tlDetailList.Items.Add("删除(&D)", Resources.sheet_master_delete, tlDetailList_Del);
            item.Name = "tliDelete";
            item = tlDetailList.Items.Add("添加商品(&B)", Resources.sheet_detail_item, tlDetailList_AddItem);
            item.Name = "tliAdd";
            item = tlDetailList.Items.Add("保存(&S)", Resources.sheet_detail_save, tlDetailList_Save);
            item.Name = "tliSave";
        }

        /// <summary>
        /// Picking a value in the search box reruns the same master-then-detail sequence as the
        /// search button.
        /// </summary>
        private void ucSchValue_SelectRetBack(object sender, EventArgs e)
        {
            QueryMasterData();

            QueryDetailData();
        }

        /// <summary>
        /// A key press reported by the search box also reruns the master query followed by the
        /// detail query.
        /// </summary>
        private void ucSchValue_evtKeyDownDgt()
        {
            QueryMasterData();

            QueryDetailData();
        }

        /// <summary>
        /// Each master selection change rebinds the detail grid to that card's rows, so unsaved
        /// detail rows from the previous card are not kept.
        /// </summary>
        private void dgvMaster_SelectionChanged(object sender, EventArgs e)
        {
            QueryDetailData();
        }

        private void tlDetailList_New(object sender, EventArgs e)
        {
            AddNewRow();
        }

        /// <summary>
        /// Keeps at most one trailing blank row. A new row is appended only when the grid is empty
        /// or the last view row already holds an item code. For example, a last row with item_no "
        /// " trims to empty, so nothing is added.
        /// </summary>
        private void AddNewRow()
        {
            if (dgvDetail != null && dgvDetail.Rows.Count > 0)
            {
                var curRow = dgvDetail.DtSource.DefaultView[dgvDetail.DtSource.DefaultView.Count - 1];
                string itemNo = curRow["item_no"].TryStr().Trim();

                if (string.IsNullOrEmpty(itemNo))
                {
                    return;
                }
            }
            // EndEdit commits the pending AddNew row into the bound table so it shows as an
            // ordinary row.
            DataRowView drv = dgvDetail.DtSource.DefaultView.AddNew();
            drv.EndEdit();
          
        }

        private void tlDetailList_Del(object sender, EventArgs e)
        {
            // Focusing the grid first makes CurrentCell refer to dgvDetail before it is checked.
            if (!dgvDetail.Focused)
            {
                dgvDetail.Focus();
            }
            if (dgvDetail.CurrentCell != null)
            {
                // A cell still in edit mode blocks the delete, so an uncommitted value is never
                // removed along with its row.
                if (dgvDetail.CurrentCell.IsInEditMode)
                {
                    return;
                }

                DialogResult dr = MsgBox.ShowYesNo("是否删除当前项目？");
                if (dr == DialogResult.No)
                {
                    return;
                }

                var curRow = dgvDetail.CurrentRow;
                decimal LimitQty = curRow.Cells["limit_qty"].Value.TryDec();
                decimal realQty = curRow.Cells["real_qty"].Value.TryDec();
                string itemNo = curRow.Cells["item_no"].Value.TryStr().Trim();

                string cardId = dgvMaster.CurrentRow.Cells["card_id"].Value.TryStr().Trim();

                // Only items with no uses left can be deleted. For example, limit 5 and used 3
                // leaves 2, so the delete is refused; limit 0 and used 0 is allowed.
                if (LimitQty - realQty > 0)
                {
                    MsgBox.Show("消费项目剩余次数不为零，不允许删除！");
                    return;
                }

                try
                {
                    // The server-side delete runs before the local row is removed. If it throws,
                    // the row stays in the grid and the message is shown.
                    RMTendVipConverMasterBll bll = new RMTendVipConverMasterBll();
                    bll.DeleteItem(itemNo,cardId);

                    dgvDetail.DtSource.DefaultView.Delete(dgvDetail.CurrentRow.Index);

                }
                catch (Exception ex)
                {
                    MsgBox.Show(ex.Message);
                    return;
                }
            }
            // After a delete, when more than one row remains, the current cell moves to item_no in
            // the last row.
            if (dgvDetail.RowCount > 1)
            {
                dgvDetail.CurrentCell = dgvDetail["item_no", dgvDetail.RowCount - 1];
            }
        }

        /// <summary>
        /// Opens the item picker modally; the chosen rows arrive through
        /// frmItemSelect_SelectItemsCallback. dgvDetail_CellEndEdit also opens it when a typed code
        /// is not found.
        /// </summary>
        private void tlDetailList_AddItem(object sender, EventArgs e)
        {
            FrmItemSelect itemSel = new FrmItemSelect(SheetTransNo.ItemChoice, null, FilterMode.None, string.Empty, false);
            itemSel.SelectItemsCallback += frmItemSelect_SelectItemsCallback;
            itemSel.ShowDialog();

        }

        /// <summary>
        /// Receives the picked items and appends them to the detail table.
        /// </summary>
        private void frmItemSelect_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }
            // A trailing blank row is removed first, so picked items append without a gap. The
            // last grid row index is used as a DefaultView index.
            if (dgvDetail.RowCount > 0)
            {
                if (dgvDetail.Rows[dgvDetail.RowCount - 1].Cells["item_no"].Value.ToString().Trim() == string.Empty)
                {
                    dgvDetail.DtSource.Rows.Remove(dgvDetail.DtSource.DefaultView[dgvDetail.RowCount - 1].Row);
                }
            }
            string retMsg = string.Empty;
            // Picked rows are walked from last to first. Each code is checked against the existing
            // rows with curRow -1, so no row is exempt. A duplicate shows its own message and is
            // skipped; the other picks are still added.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                DataRow row = dgvDetail.DtSource.NewRow();
                row["item_no"] = e.DataGridViewRows[i].Cells["item_no"].Value.ToString().Trim();

                if (!FindSameItem(row["item_no"].TryStr(), -1, ref retMsg))
                {
                    MsgBox.Show(retMsg);
                    row["item_no"] = string.Empty;
                    continue;
                }

                row["item_name"] = e.DataGridViewRows[i].Cells["item_name"].Value.ToString().Trim();
                row["sale_price"] = e.DataGridViewRows[i].Cells["sale_price"].Value.ToString().Trim();

                dgvDetail.DtSource.Rows.Add(row);
            }

             
        }

        /// <summary>
        /// Commits the current cell edit, validates the detail rows, then batch-saves them for the
        /// current master card.
        /// </summary>
        private void tlDetailList_Save(object sender, EventArgs e)
        {
            try
            {
                dgvDetail.EndEdit();
                // AcceptChanges marks every row unchanged before validation. Blank rows deleted by
                // CheckDetailRows then stay in the table marked Deleted and drop out of the view.
                dgvDetail.DtSource.AcceptChanges();
                if (!DetailDataValiad()) return;

                // The second AcceptChanges removes those deleted rows from the table, so BatchSave
                // receives only the rows the grid still shows.
                dgvDetail.DtSource.AcceptChanges();
                string cardId = dgvMaster.CurrentRow.Cells["card_id"].Value.TryStr().Trim();
                string cardNo = dgvMaster.CurrentRow.Cells["card_no"].Value.TryStr().Trim();
                RMTendVipConverMasterBll bll = new RMTendVipConverMasterBll();

                // The table is saved against the current master row's card id and number; any
                // exception from the save is shown as a message.
                bll.BatchSave(dgvDetail.DtSource, cardId, cardNo);
                
                MsgBox.Show("保存成功!");
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Walks the view, deleting rows with a blank item code. Rows with a code and limit_qty 0
        /// are checked for existence, and the first missing one stops the walk with a 1-based row
        /// message. For example, rows [A limit 0, blank, B limit 3] check A, delete the blank row
        /// and skip the check for B.
        /// </summary>
        private bool CheckDetailRows(ref string retMsg)
        {
            bool isEmptyRow = false;
            for (int i = 0; i < dgvDetail.DtSource.DefaultView.Count; i++)
            {
                isEmptyRow = false;
                DataRowView drv = dgvDetail.DtSource.DefaultView[i];
                string itemNo = drv["item_no"].TryStr().Trim();
                decimal limitQty = drv["limit_qty"].TryDec();
                if (string.IsNullOrEmpty(itemNo))
                {
                    isEmptyRow = true;
                }
                else
                {
                    if (limitQty == 0)//若是不限制次数，直接判断储值项目的消费项目是否存在
                    {
                        RMTendVipConverMasterBll bll = new RMTendVipConverMasterBll();
                        bool isExists = bll.IsExistsItem(itemNo);
                        if (!isExists)
                        {
                            retMsg = string.Format("第{0}行的储值项目[{1}]不存在，不能保存！",
                                i + 1, itemNo);
                            return false;
                        }
                    }
                }

                // A deleted row drops out of the view and the next row moves into index i, so i is
                // decremented to visit it.
                if (isEmptyRow) { drv.Delete(); i--; }
               
            }

            // The check fails when every row was blank or the view was empty to begin with.
            if (dgvDetail.DtSource.DefaultView.Count <= 0)
            {
                retMsg = "储值项目明细为空，不能保存！";
                return false;
            }
           
            return true;
        }

        /// <summary>
        /// Shows the message set by CheckDetailRows and returns false when a row fails; otherwise
        /// returns true.
        /// </summary>
        private bool DetailDataValiad()
        {
            //判断空行

            string retMsg = string.Empty;
            if (!CheckDetailRows(ref retMsg))
            {
                MsgBox.Show(retMsg);
                return false;
            }

           
            return true;
        }

        /// <summary>
        /// Handles item_no and comments edits; other columns pass through unchanged.
        /// </summary>
        private void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn dgvColumn = dgvDetail.Columns[e.ColumnIndex];
            DataRowView drv = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            string retMsg = string.Empty;
            switch (dgvColumn.Name)
            {
                case "item_no":
                    {
                        string itemNoTemp = drv[dgvColumn.Name].ToString().Trim();
                        // A null backup is treated as empty text, so typing a code into a fresh
                        // row counts as a change.
                        if (_backUpData == null) _backUpData = string.Empty;

                        //检查项目是否变更
                        if (itemNoTemp.Trim() == (_backUpData.ToString().Trim()))
                        {
                            return;
                        }
                        //检查项目是否存在
                        BDItemInfoBll itemBll = new BDItemInfoBll();
                        // The typed code is looked up for the current branch. On a match the code,
                        // name and price are copied from the item record, so the stored code comes
                        // from the lookup result.
                        DataTable dtItem = itemBll.GetSingleInfoByBas(
                            Global.GVar.BranchNo, itemNoTemp, GPubClass.GetItemWhereModel());
                        if (dtItem != null && dtItem.Rows.Count > 0)
                        {
                            DataRow itemRow = dtItem.Rows[0];
                            if (FindSameItem(itemNoTemp, e.RowIndex, ref retMsg))
                            {
                                drv["item_no"] = itemRow["item_no"];
                                drv["item_name"] = itemRow["item_name"];
                                drv["sale_price"] = itemRow["sale_price"];

                                // Filling the last row appends a new blank row, so the user can
                                // keep entering codes.
                                if (e.RowIndex == dgvDetail.RowCount - 1)
                                {
                                    AddNewRow();
                                }

                                drv.EndEdit();
                            }
                            else
                            {
                                // On a duplicate the backed-up code is written back before the
                                // message, so the row returns to its previous item.
                                drv[dgvColumn.Name] = _backUpData.ToString();
                                if (!string.IsNullOrEmpty(retMsg))
                                {
                                    MsgBox.Show(retMsg);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // An unknown code opens the item picker; the typed text stays in the
                            // cell.
                            tlDetailList_AddItem(sender, e);
                            return;
                        }
                        break;
                    }
                case "comments":
                    {
                        //检查备注 超出20个字母截取
                        string errCharacter = "";
                        string comments = ((DataGridView)sender)["comments", e.RowIndex].Value.ToString();
                        // When IsOverChar reports the text over the limit passed as 40, the cell
                        // is cut to its first 20 characters.
                        if (SICommonFun.IsOverChar(comments, "", 40, ref errCharacter))
                        {
                            ((DataGridView)sender)["comments", e.RowIndex].Value = comments.Substring(0, 20);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns true when no other row holds the code. Returns false with a 1-based row message
        /// when one does. For example, typing "a01" in row index 2 while row index 0 holds "A01"
        /// reports row 1.
        /// </summary>
        private bool FindSameItem(string itemNo, int curRow, ref string retMsg)
        {
            int findedRow = 0;
            if (FindItemNoFromList(dgvDetail.DtSource.DefaultView, itemNo.Trim(), curRow, ref findedRow))
            {
                retMsg = string.Format("第{0}行存在相同项[{1}]，请重新输入！",
                    (findedRow + 1), itemNo.Trim());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the first view row whose trimmed item_no matches itemNo, ignoring case and
        /// skipping index curRow. An empty itemNo never matches, so blank codes are never treated
        /// as duplicates.
        /// </summary>
        private bool FindItemNoFromList(DataView TBindingData, string itemNo, int curRow, ref int rowId)
        {
            string ItemNoTemp = string.Empty;

            if (string.IsNullOrEmpty(itemNo)) return false;

            for (int i = 0; i < TBindingData.Count; i++)
            {
                ItemNoTemp = TBindingData[i]["item_no"].ToString().Trim();

                if (string.IsNullOrEmpty(ItemNoTemp))
                {
                    ItemNoTemp = string.Empty;
                }

                // ToUpper makes "a01" and "A01" equal. With curRow -1 every row is compared,
                // because no index equals -1.
                if ((ItemNoTemp.ToUpper() == itemNo.ToUpper()) && (curRow != i))
                {
                    rowId = i;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs before a detail cell enters edit mode: locks item_no on rows with a use limit and
        /// backs up the cell's current value.
        /// </summary>
        private void dgvDetail_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (dgvDetail.CurrentCell != null)
            {
                var dgvColumn = dgvDetail.Columns[e.ColumnIndex];
                DataRowView drv = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
                
                // Rows whose limit_qty is not zero cannot have their item_no edited; every other
                // column and every unlimited row stays editable.
                if (drv["limit_qty"].TryDec()!=0 && dgvColumn.Name.Trim().ToLower() == "item_no")
                {
                    e.Cancel = true;
                }
                
                // The backup is taken even when the edit is cancelled, so _backUpData always holds
                // the value from the most recent begin-edit.
                _backUpData = dgvDetail.CurrentCell.Value;
            }
        }
        #endregion
    }
}
