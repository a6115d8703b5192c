/*
 * Maintains a branch's list of best-selling items in the dgvItem grid on the POS settings form,
 * along with handlers that keep related POS setting checkboxes consistent. InitPluKey defines the
 * grid columns and loads the branch's rows. Rows are then added in four ways: a blank-row button,
 * typing an item code (checked against item info and against other rows in dgvItem_CellEndEdit),
 * bulk loading top sellers for a day window, or picking from an item selector dialog. The bulk
 * load, the selector and the typed-code check all write into dgvItem.DtSource and skip item codes
 * already present. SaveParm checks the edit permission and bottle parameters, then runs a chain of
 * save steps whose last step, SavePluKey, writes the non-blank rows and reloads the grid.
 */
using System;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// POS系统参数配置
    /// </summary>
    public partial class FrmMivotorSettingForPOS : FrmSetting
    {
        /// <summary>
        /// Builds the column definitions for dgvItem; the order of the Add calls below is the
        /// column order, with item_no editable and item_name read-only so the name only arrives
        /// from lookups.
        /// </summary>
        public List<DataColumnParm> GetSelectItemColums()
        {
            List<DataColumnParm> ret = new List<DataColumnParm>();
            //--图例
            DataColumnParm di = new DataColumnParm(); di.ColumnName = "item_no"; di.HeadText = "货号"; di.Width = 200; di.IsReadonly = false;
            //--图例
            DataColumnParm dn = new DataColumnParm(); dn.ColumnName = "item_name"; dn.HeadText = "品名"; dn.Width = 220; dn.IsReadonly = true;
            //--图例
            DataColumnParm dm = new DataColumnParm(); dm.ColumnName = "memo"; dm.HeadText = "备注"; dm.Width = 95; di.IsReadonly = false;
            ret.Add(di);
            ret.Add(dn);
            ret.Add(dm);
            return ret;
        }

        #region 畅销商品-上角码
        /// <summary>
        /// 初始化明细
        /// </summary>
        /// <returns></returns>
        public bool InitPluKey()
        {
            // Columns are set before DataSource is assigned so the bound table's item_no,
            // item_name and memo fields land in the defined columns; SavePluKey calls this method
            // again to reload after saving.
            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();

            // Rows are fetched for GVar.BranchNo only, and SavePluKey saves under the same branch
            // number, so each branch reads and writes its own list.
            SYSPlukeyBll bzBll = new SYSPlukeyBll();
            //带分店参数，门店调用
            DataTable dtResult = bzBll.GetItemKey(GVar.BranchNo);
            dgvItem.DataSource = dtResult;

            return true;
        }
        /// <summary>
        /// 框里增行
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // AddNew followed by EndEdit commits an empty row straight into DtSource; it stays
            // blank until an item code is entered and is skipped by SavePluKey if left empty.
            DataRowView dr = dgvItem.DtSource.DefaultView.AddNew();
            dr.EndEdit();
        }
        /// <summary>
        ///  保存商品关键码中
        /// </summary>
        public bool SavePluKey()
        {
            //检验
            List<t_sys_plukey> lstIdKey = new List<t_sys_plukey>();
            // Every grid row is read, including blank ones; a row is kept only when both item_no
            // and item_name are non-empty after trimming, so blank or half-filled rows are dropped
            // without a message rather than rejected.
            foreach (DataGridViewRow dr in dgvItem.Rows)
            {
                string itemno = SIString.TryStr(dr.Cells["item_no"].Value).Trim();
                string itemname = SIString.TryStr(dr.Cells["item_name"].Value).Trim();
                string memo = SIString.TryStr(dr.Cells["memo"].Value).Trim();

                if (itemno == string.Empty || itemname == string.Empty)
                {
                    continue;
                }

                t_sys_plukey plu = new t_sys_plukey();
                plu.item_no =itemno;
                plu.item_name = itemname;
                plu.memo = memo;
                plu.branch_no = GVar.BranchNo;
                lstIdKey.Add(plu);
            }
            // The whole list is passed together with the branch number; after that, the day window
            // and top-N count used by the bulk load are stored as branch parameters.
            SYSPlukeyBll bll = new SYSPlukeyBll();
            bll.SaveData(GVar.BranchNo, lstIdKey);

            SaveValueForBranch("cx_item_days", txtDays.Text);
            SaveValueForBranch("cx_item_topn", upTop.Value);
            // Reloading rebuilds the grid from storage, so the user sees what was saved and the
            // dropped blank rows disappear.
            InitPluKey();
            return true;
        }
        private void dgvItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header edits report a negative row index and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn dgvColumn = dgvItem.Columns[e.ColumnIndex];
            // The row is taken from the table's DefaultView at the grid index, the same view
            // FindItemNoFromList scans, so the row numbers in duplicate messages refer to the same
            // ordering.
            DataRowView row = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            switch (dgvColumn.Name)
            {
                // Only item_no edits are handled; every other column falls to the default case and
                // returns.
                case "item_no":
                    string itemNo = SIString.TryStr(row[dgvColumn.Name]).Trim();
                    // Clearing the code blanks the whole row, including plu_key, so SavePluKey
                    // will skip it.
                    if (itemNo == string.Empty)
                    {
                        row["item_no"] = string.Empty;
                        row["item_name"] = string.Empty;
                        row["memo"] = string.Empty;
                        row["plu_key"] = string.Empty;
                        row.EndEdit();
                        return;
                    }
                    //通过商品输入查询出一条唯一的商品基本信息
                    BDItemInfoBll myBll = new BDItemInfoBll();
                    t_bd_item_info_select whereModel_Item = new t_bd_item_info_select();
                    //查询商品，至少根据上次销售有零售价，不然这里没有价格
                    whereModel_Item = GPubClass.GetItemWhereModel();
                    whereModel_Item.SheetTransNo = "BS";
                    //带专柜 181226
                    DataTable dtSelect = myBll.GetSingleInfoByBas(GVar.StockNo, itemNo, whereModel_Item);

                    if (dtSelect.Rows.Count > 0)
                    {
                        DataRow drDes = dtSelect.Rows[0];
                        string retMsg = string.Empty;
                        // FindSameItem returns true when no other row holds the code, so this
                        // branch accepts the item and fills its name from the first lookup row.
                        if (this.FindSameItem(itemNo, e.RowIndex, ref retMsg))
                        {
                            row["item_no"] = itemNo;
                            row["item_name"] = drDes["item_name"];
                            row["memo"] = string.Empty;
                            row.EndEdit();
                            return;
                        }
                        // Duplicate path: the typed code is cleared, so the row is not saved, and the
                        // message names the first other row that holds it, for example row 3 when
                        // the match is at view index 2.
                        row[dgvColumn.Name] = string.Empty;
                        if (!string.IsNullOrEmpty(retMsg))
                        {
                            MsgBox.Show(retMsg);
                            return;
                        }
                    }
                    else
                    {
                        // For an unknown code the message is shown, the typed cell is cleared and
                        // BackFocusIfCheckFail is set on the grid.
                        MsgBox.Show("该商品不存在!");
                        ((DataGridView)dgvItem)[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                        dgvItem.BackFocusIfCheckFail = true;
                    }
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// 发现明细中是相同的情况 
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        protected bool FindSameItem(string itemNo, int curRow, ref string retMsg)
        {
            // Returns true when the code is unique and false with a row message when another row
            // has it; for example, a match at view index 4 gives a message naming row 5.
            int rowId = 0;
            if (FindItemNoFromList(dgvItem.DtSource.DefaultView, itemNo.Trim(), curRow, ref rowId))
            {
                retMsg = "第" + (rowId + 1).ToString() + "行存在相同项[" + itemNo.Trim() + "]，单据不允许重复项，请重新输入！";
                return false;
            }
            return true;
        }
        /// <summary>
        /// 从单据商品里面查找商品编码
        /// </summary>
        /// <param name="TBindingData"></param>
        /// <param name="itemNo"></param>
        /// <param name="rowId"></param>
        /// <returns></returns>
        private bool FindItemNoFromList(DataView TBindingData, string itemNo, int curRow, ref int rowId)
        {
            // An empty code never counts as a duplicate, so several blank rows can coexist.
            if (String.IsNullOrEmpty(itemNo))
            {
                return false;
            }
            for (int i = 0; i < TBindingData.Count; i++)
            {
                string tmpItemNo = TBindingData[i]["item_no"].ToString().Trim();
                if (String.IsNullOrEmpty(tmpItemNo))
                {
                    tmpItemNo = string.Empty;
                }
                // Matching ignores case and surrounding spaces: "ab01 " in one row and "AB01"
                // typed in another count as the same code.
                if (tmpItemNo.ToUpper() == itemNo.ToUpper())
                {
                    //循环找出第一个相同的，但是不能跟本行相同！
                    if (curRow != i)
                    {
                        // The row being edited is skipped, so re-entering a row's own code is not
                        // a duplicate; the first other match found is returned.
                        rowId = i;
                        return true;
                    }
                }
            }
            return false;
        }
        private void btnKeyDelete_Click(object sender, EventArgs e)
        {
            DataTable dtBindData = dgvItem.DataSource as DataTable;
            if (dgvItem.CurrentRow != null)
            {
                // The table row is taken from the grid row's bound item, so sorting does not change which row is removed.
                dtBindData.Rows.Remove(((DataRowView)dgvItem.CurrentRow.DataBoundItem).Row);
            }
        }
        private void btnKeyAdd_Click(object sender, EventArgs e)
        {
            try
            {
                string ss = "新加载的畅销商品将会覆盖原有畅销商品，是否覆盖？";
                DialogResult ds = MsgBox.ShowYesNo(ss);
                // Existing rows are cleared only when the user answers Yes and the grid has rows;
                // on No the query still runs and its results are merged into the current list.
                if (ds == DialogResult.Yes && dgvItem.Rows.Count > 0)
                {

                    //先删除配置表中所有数据s
                    int countRow = dgvItem.Rows.Count;
                    // Rows are removed from the last index down so the remaining lower indices
                    // stay valid as the table shrinks.
                    for (int i = countRow - 1; i >= 0; i--)
                    {
                        dgvItem.DtSource.Rows.RemoveAt(i);
                        dgvItem.DtSource.AcceptChanges();
                    }
                }
                //查找
                DataTable dtSource = GCommonBll.GetCXItem(GVar.StockNo, Convert.ToInt32(txtDays.Text), Convert.ToInt32(upTop.Value));
                if (dtSource != null)
                {
                    foreach (DataRow dr in dtSource.Rows)
                    {

                        // Each result is imported only if no row already has the same item_no;
                        // single quotes are doubled for the Select filter, so a code A'1 is
                        // matched as 'A''1'.
                        if (dgvItem.DtSource.Select(string.Format("item_no='{0}' ", SIString.TryStr(dr["item_no"]).Trim().Replace("'", "''"))).Length <= 0)
                        {
                            dgvItem.DtSource.ImportRow(dr);
                        }
                    }
                }
                // AcceptChanges marks the imported rows unchanged; SavePluKey reads the grid rows
                // themselves, so the rows are still saved.
                dgvItem.DtSource.AcceptChanges();

            }
            catch (Exception ex)
            {
                MsgBox.Show("加载异常：" + ex.Message);
            }

        }
        /// <summary>
        /// 查 询 ： 按条件查询畅销商品列表
        /// </summary>
        private void btnKeySelect_Click(object sender, EventArgs e)
        {
            //开启商品查询SELECT
            t_rm_balance_branch entity = new t_rm_balance_branch();
            //filterModel  0：all  1:cls 2:itemNo
            FrmItemSelect frmItemSelect = new FrmItemSelect(SheetTransNo.PluKey, entity, FilterMode.Cls, string.Empty, false);
            // The callback is attached before ShowDialog so selections made while the modal
            // selector is open are delivered to frmItemSelect_SelectItemsCallback.
            frmItemSelect.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(frmItemSelect_SelectItemsCallback);
            frmItemSelect.ShowDialog();
        }
        /// <summary>
        /// 查询后的回调
        /// </summary>
        private void frmItemSelect_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // An empty selection leaves the grid untouched.
            if (e.DataGridViewRows.Count <= 0)
                return;

            //添加前要删除倒数第二行中没有输入内容的项
            if ((dgvItem.Rows.Count > 0) && dgvItem.DtSource.Rows[dgvItem.Rows.Count - 1]["item_no"].ToString().Trim() == "")
            {
                // A trailing row with a blank item_no, such as one added by btnAdd_Click, is
                // dropped first so the picked items do not follow an empty line.
                dgvItem.DtSource.Rows.RemoveAt(dgvItem.Rows.Count - 1);
                dgvItem.DtSource.AcceptChanges();
            }
            //获取选择的商品
            string itemNo = string.Empty;
            RMBalanceBranchBll cx_bll = new RMBalanceBranchBll();
            // Selections are walked from last to first; any code already in the table is skipped
            // using the same quote-doubled filter as the bulk load, and new rows get an empty memo
            // and plu_key.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)//取得选择的行，并循环到单据详细中
            {   //取得格子的编码，判断是否已经存在单据中，存在，则不加入单据中国
                itemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value).Trim();
                if (dgvItem.DtSource.Select(string.Format("  item_no = '{0}'", itemNo.Replace("'", "''"))).Length <= 0)
                {
                    DataRow drNew = dgvItem.DtSource.NewRow();
                    drNew["item_no"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value).Trim();
                    drNew["item_name"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_name"].Value);
                    drNew["memo"] = string.Empty;

                    drNew["plu_key"] = string.Empty;
                    dgvItem.DtSource.Rows.Add(drNew);
                }
            }
            dgvItem.DtSource.AcceptChanges();
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存参数
        /// </summary>
        /// <returns></returns>
        protected override bool SaveParm()
        {
            //检验有无权限
            //==验证操作员是否有权限:编辑系统通用参数 4102
            string grantData = GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, "4102");//POS参数配置
            // The second character of the grant string decides edit rights: for "01", it is '1'
            // and saving continues, while any other value stops here with a message.
            bool canEdit = grantData.Substring(1, 1) == "1";
            if (!canEdit)
            {
                MsgBox.Show("没有编辑权限！");
                return false;
            }

            // Validation runs before any save step; the steps after it are joined with &&, so the
            // first one returning false stops the rest, and SavePluKey, which is last, runs only
            // when every earlier step succeeded.
            if (!ValidParam())
            {
                return false;
            }

            //基本参数保存
            return SaveGeneralParm()
                && SaveHighParm()
                && SaveLogParm()
                && SaveOtherParm()
                && SaveFuncKey()
                && SaveFuncKey2()
                && SavePluKey();
        }

        /// <summary>
        /// 恢复默认值操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnDefault_Click(object sender, EventArgs e)
        {
            base.btnDefault_Click(sender, e);
        }
        #endregion

        #region 员工标识验证
        /// <summary>
        /// 验密方式改变时，级联处理相关内容
        /// </summary>
        private void chk_pos_zjm_CheckedChanged(object sender, EventArgs e)
        {
            // The two match-mode options are usable only while chk_pos_zjm is checked; unchecking
            // it also clears both.
            if (this.chk_pos_zjm.Checked)
            {
                this.chk_pos_zjm_like.Enabled = true;
                this.chk_pos_zjm_equal.Enabled = true;
            }
            else
            {
                this.chk_pos_zjm_like.Enabled = false;
                this.chk_pos_zjm_like.Checked = false;
                this.chk_pos_zjm_equal.Enabled = false;
                this.chk_pos_zjm_equal.Checked = false;
            }
        }
        #endregion

        private void chk_pos_cx_ma_NoMultiple_CheckedChanged(object sender, EventArgs e)
        {
            // While the no-multiple option is checked, the gift count is locked at 1; unchecking
            // restores the stored value, read through the control's Tag with "1" as the default.
            if (this.chk_pos_cx_ma_NoMultiple.Checked)
            {
                this.updownGift.Enabled = false;
                this.updownGift.Value = 1;
            }
            else
            {
                this.updownGift.Enabled = true;
                this.updownGift.Value = SIString.TryInt(GetParmValue(updownGift.Tag, "1"));
            }
        }

        private bool ValidParam()
        {
            //当系统版本为18时，判断瓶子货号、押金参数
            if (!string.IsNullOrEmpty(GVar.SysVerNo) && GVar.SysVerNo == "18" && !string.IsNullOrEmpty(this.txtBottleItemNo.Text.Trim()))
            {
                // Bottle checks apply only when the system version is 18 and a bottle item code is
                // entered; otherwise validation passes.
                BDItemInfoBll bll = new BDItemInfoBll();
                ListParams par = new ListParams();
                par.Add("item_no", ComparOperators.Eq, ParamDataType.String, this.txtBottleItemNo.Text.Trim());
                DataTable dt = bll.Select(par);
                if (dt == null || dt.Rows.Count == 0)
                {
                    MsgBox.Show("瓶子货号不存在！");
                    return false;
                }

                decimal num = 0;
                // The deposit must parse as a decimal and be at least 0: "abc" fails here, "-1"
                // fails below, and "0" or "2.5" pass.
                if (!decimal.TryParse(this.txtBottleDeposit.Text, out num))
                {
                    MsgBox.Show("瓶子押金须是数字！");
                    return false;
                }
                if (num < 0)
                {
                    MsgBox.Show("瓶子押金不能小于0！");
                    return false;
                }
            }
            return true;
        }

        private void chk_pos_gwj_amout_CheckedChanged(object sender, EventArgs e)
        {
            // This option and chk_pos_check_gwj exclude each other; chk_pos_check_gwj_xj is
            // cleared on every change and is enabled only while chk_pos_check_gwj is checked.
            if (this.chk_pos_gwj_amout.Checked)
            {
                chk_pos_check_gwj.Checked = false;
                chk_pos_check_gwj_xj.Checked = false;
                chk_pos_check_gwj_xj.Enabled = false;
            }
            else
            {
                chk_pos_check_gwj_xj.Checked = false;
                chk_pos_check_gwj_xj.Enabled = chk_pos_check_gwj.Checked;
            }
        }

        private void chk_pos_check_gwj_CheckedChanged(object sender, EventArgs e)
        {
            // Checking this clears chk_pos_gwj_amout and enables the sub-option unchecked;
            // unchecking it disables the sub-option.
            if (this.chk_pos_check_gwj.Checked)
            {
                chk_pos_gwj_amout.Checked = false;
                chk_pos_check_gwj_xj.Checked = false;
                chk_pos_check_gwj_xj.Enabled = true;
            }
            else
            {
                chk_pos_check_gwj_xj.Checked = false;
                chk_pos_check_gwj_xj.Enabled = false;
            }
        }

        private void chk_item_price_order_CheckedChanged(object sender, EventArgs e)
        {
            // Turning price ordering on forces the sale price to be shown; turning it off leaves
            // that option as it is.
            if (this.chk_item_price_order.Checked)
            {
                this.chk_show_saleprice.Checked = true;
            }
        }
    }
}
