/*
 * Builds and tidies the detail grid of a sheet form. GetDetailYLMC looks up the bill of materials
 * of a combination item and passes each component row to AddYLRow, which fills the current row, a
 * blank row or a new row from the item master. MergeAllRows folds rows with the same item into one
 * by summing their quantity columns, and ReCalcSubAmt recomputes line amounts. The report helpers
 * add company name and address parameters, and the import button handler runs ReadData3700 with
 * GPubClass.IsSingle raised.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL.EF;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Mft;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common.Global;
using Microsoft.Reporting.WinForms;
using EVMETOR.Renbenor.ExControls.DataGrid;

namespace EVMETOR.Renbenor.Client.FormBase
{
    public partial class FrmSheet : FrmBase
    {
        public DataGridViewEx dgvDetail;
        /// <summary>
        /// Created on demand as an IMCheckMasterBll by GetDetailYLMC when still null, and used
        /// there only to run a raw SQL query.
        /// </summary>
        protected BaseSheetBll _baseSheetBll;
        
        /// <summary>
        /// MergeAllRows sets this to true whenever it removes a duplicate row.
        /// </summary>
        protected bool _isChange;

        /// <summary>
        /// Used by AddYLRow to look up items by item number, both the component being added and the
        /// item already on the current row.
        /// </summary>
        protected IRepository<t_bd_item_info> _itemRepository;

        private BDItemInfoBll _itemBll;

        /// <summary>
        /// Read only when the sheet type is MC, to copy Bom_branch_no onto each added detail row.
        /// </summary>
        protected t_ms_sheet_master _sheetData;
        protected SheetTransNo _transNo;
        
        /// <summary>
        /// Stock number passed to GetAvgPrice, so the purchase price filled into each line is the
        /// average for this stock.
        /// </summary>
        protected string _currentStockNo;
        /// <summary>
        /// 获取原料组合(配料单使用)
        /// </summary>
        /// <param name="comm"></param>
        public void GetDetailYLMC(t_bd_item_info comm)
        {
            // This is null when the grid is bound to something other than this list type. In that
            // case the replace prompt and the duplicate check are both skipped.
            var Details = dgvDetail.DataSource as IList<SheetDetailEditModel_ME>;//当前页面数据源，用于判断是否有原料组合

            //原料组合：如果是商品组合，明细列表是否已经充组合内容，如果充则不再充入
            if (_baseSheetBll == null)
            {
                _baseSheetBll = new IMCheckMasterBll();
            }
            // The item number is trimmed and its single quotes are doubled before it goes into the
            // SQL literal. Only components of BOMs whose comb_item_no equals this item are
            // returned.
            var ItemBomDS = _baseSheetBll.GetDataTable(@"SELECT  *
                                                    FROM    t_bd_item_bom_detail
                                                    WHERE   bom_no IN ( SELECT  bom_no
                                                                        FROM    t_bd_item_bom_master
                                                                        WHERE   comb_item_no = '" + comm.item_no.Trim().Replace("'", "''") + "' )");//组合内容

            if (ItemBomDS == null || ItemBomDS.Rows.Count == 0)//不是商品组合
                return;

            if (null != Details) //创建页面已经产生明细列表，并且当前供应商有组合项
            {
                // Only lines with an item number are counted, so a list of blank lines does not
                // trigger the replace prompt.
                if (Details.Where(x => !string.IsNullOrEmpty(x.item_no))
                    .Count() > 0) //是否有一行明细非空
                {
                    // Answering No keeps the existing lines. The components are still added below,
                    // but any item already on the sheet is skipped with a message.
                    if (MsgBox.ShowYesNo("该商品[" + comm.item_no.Trim() + "]存在配方，是否将商品明细替换为该配方原料？") ==
                        DialogResult.Yes)
                        Details.Clear();
                }
            }


            // Each component is either reported as already present or handed to AddYLRow. AddYLRow
            // may still drop it silently if the item is missing, or with a message if it is
            // retired.
            foreach (DataRow row in ItemBomDS.Rows)
            {
                // With no list-typed data source there is nothing to compare against; otherwise the
                // first existing line holding this item number counts as a match.
                var eRow = Details == null ? null : Details.FirstOrDefault(a => a.item_no != null && a.item_no.Equals(row["item_no"].ToString().Trim()));

                if (eRow != null)
                {
                    MsgBox.Show("商品:" + row["item_no"].ToString().Trim() + "已经存在，将不再重复添加！");
                    continue;
                }
                AddYLRow(row);
            }

            
            // Ends any pending cell edit and redraws the grid so the rows filled through the bound
            // objects become visible. It then focuses the grid.
            dgvDetail.EndEdit();
            dgvDetail.Refresh();
            dgvDetail.Select();
        }

        public void AddYLRow(DataRow row)
        {
            // SingleOrDefault returns null when no item matches, and the method then adds nothing.
            // It throws if more than one item shares this number.
            string itemno = row["item_No"].ToString().Trim();
            var item = _itemRepository.Table.Where(i => i.item_no.Equals(itemno)).SingleOrDefault();
            if (item == null)
            {
                return;
            }
            // Status "2" marks the item as retired. No row is added for it.
            if (item.status.Equals("2"))
            {
                MsgBox.Show(string.Format("商品:[{0}],已淘汰,不能发生业务。", item.item_name));
                return;
            }

            // With no current row, a new one is appended and the code falls through to the
            // blank-row search. The search will normally find that new row.
            if (dgvDetail.CurrentRow == null)
            {
                dgvDetail.AddNewRow(false);
            }
            else
            {
                var editRow = dgvDetail.CurrentCell.OwningRow.DataBoundItem as SheetDetailEditModel_ME;
                // A current row whose item number matches no item, for example a blank one, is
                // overwritten in place and the method returns. A row that already holds a real
                // item is kept, and the component goes to a blank or new row instead.
                var itemIsForCheck = _itemRepository.Table.Where(i => i.item_no.Equals(editRow.item_no)).SingleOrDefault();
                if (itemIsForCheck == null)
                {
                    editRow.item_no = item.item_no.Trim();
                    editRow.item_size = item.item_size;
                    editRow.item_subno = item.item_subno;
                    editRow.item_clsname = item.ItemCls == null ? "" : item.ItemCls.item_clsname;
                    editRow.item_name = item.item_name;
                    editRow.item_supcust = item.item_supcust;
                    editRow.pur_unit = item.pur_unit;
                    editRow.valid_price = _itemBll.GetAvgPrice(_currentStockNo, item.item_no.Trim());
                    editRow.tax = item.sale_tax;
                    editRow.unit_no = item.unit_no;
                    editRow.sale_price = item.sale_price;
                    // Decimal.Parse throws on an empty or non-numeric quantity and follows the
                    // current culture. The same quantity is used as both large_qty and real_qty.
                    editRow.large_qty = Decimal.Parse(row["item_qty"].ToString());
                    editRow.real_qty = editRow.large_qty;
                    editRow.sale_price_sum = editRow.sale_price * editRow.real_qty; 
                    // Prices are tax-inclusive and tax is a fraction. For example, valid_price
                    // 11.3 with tax 0.13 gives 11.3 / 1.13 = 10 without tax.
                    editRow.valid_price_notax = editRow.valid_price / (editRow.tax + 1);//不含税进货价
                    editRow.sub_amt = editRow.real_qty * editRow.valid_price;//修改数量和单价后需变动金额
                    // This extracts the tax share of a tax-inclusive amount. For example, qty 2 at
                    // 11.3 gives sub_amt 22.6, and 22.6 × 0.13 / 1.13 = 2.6 of tax.
                    editRow.total_tax = (editRow.sub_amt * editRow.tax) / (editRow.tax + 1);//修改金额和税率后需变动不含税金额
                    dgvDetail.EndEdit();
                    return;
                }

            }

            // Reuses the first row whose item_no cell is null or whitespace. Only if there is none
            // is a new row appended and taken as the current row.
            var nullRow = dgvDetail.Rows.OfType<DataGridViewRow>()
                   .FirstOrDefault(r => r.Cells["item_no"].Value == null || string.IsNullOrWhiteSpace(r.Cells["item_no"].Value.ToString()));
            if (nullRow == null)
            {
                dgvDetail.AddNewRow(false);
                nullRow = dgvDetail.CurrentRow;
            }

            if (nullRow == null)
            {
                return;
            }
            var detailData = nullRow.DataBoundItem as SheetDetailEditModel_ME;
            detailData.item_no = item.item_no.Trim();
            detailData.item_size = item.item_size;
            detailData.item_subno = item.item_subno;
            detailData.item_clsname = item.ItemCls == null ? "" : item.ItemCls.item_clsname;
            detailData.item_name = item.item_name;
            detailData.item_supcust = item.item_supcust;
            detailData.pur_unit = item.pur_unit;
            detailData.valid_price = _itemBll.GetAvgPrice(_currentStockNo, item.item_no.Trim());
            detailData.tax = item.sale_tax;
            detailData.unit_no = item.unit_no;
            detailData.sale_price = item.sale_price;
            // Same parsing and calculations as the in-place path above.
            detailData.large_qty = Decimal.Parse(row["item_qty"].ToString());
            detailData.real_qty = detailData.large_qty;
            detailData.sale_price_sum = detailData.sale_price * detailData.real_qty; 
            detailData.valid_price_notax = detailData.valid_price / (detailData.tax + 1);//不含税进货价
            detailData.sub_amt = detailData.real_qty * detailData.valid_price;//修改数量和单价后需变动金额
            detailData.total_tax = (detailData.sub_amt * detailData.tax) / (detailData.tax + 1);//修改金额和税率后需变动不含税金额
            // Only MC sheets take their branch from the sheet's BOM branch.
            if (_transNo == SheetTransNo.MC)
            {
               detailData.branch_no = _sheetData.Bom_branch_no;
            }
        }
       
        

        /// <summary>
        /// 归一化明细
        /// </summary>
        protected virtual void MergeAllRows()
        {
            // The loop walks the view from the last row to the first. Deleting row i then leaves
            // the indexes of the rows still to be visited unchanged.
            var n = dgvDetail.DtSource.DefaultView.Count - 1;
            for (int i = n; i >= 0; i--)
            {
                var itemNo = dgvDetail.DtSource.DefaultView[i]["item_no"].ToString().Trim();
                // The value from FindSameItem, minus one, is used as the view index of the row
                // that absorbs row i. A negative result means no merge. For example, item A with
                // qty 2 at index 0 and qty 3 at index 2 leaves one row of 5 at index 0, provided
                // FindSameItem returns 1 for i = 2.
                var iTemp = FindSameItem(itemNo, i) - 1;
                if (iTemp >= 0)
                {
                    // Each quantity column is summed only if the table has it, so sheet types with
                    // fewer columns still merge.
                    if (ExistColumn("real_qty"))
                    {
                        dgvDetail.DtSource.DefaultView[iTemp]["real_qty"] =
                          SIString.TryDec(dgvDetail.DtSource.DefaultView[iTemp]["real_qty"].ToString().Trim())
                          + SIString.TryDec(dgvDetail.DtSource.DefaultView[i]["real_qty"].ToString().Trim());
                    }
                    if (ExistColumn("large_qty"))
                    {
                        dgvDetail.DtSource.DefaultView[iTemp]["large_qty"] =
                            SIString.TryDec(dgvDetail.DtSource.DefaultView[iTemp]["large_qty"].ToString().Trim())
                            + SIString.TryDec(dgvDetail.DtSource.DefaultView[i]["large_qty"].ToString().Trim());
                    }
                    if (ExistColumn("send_qty"))
                    {
                        dgvDetail.DtSource.DefaultView[iTemp]["send_qty"] =
                           SIString.TryDec(dgvDetail.DtSource.DefaultView[iTemp]["send_qty"].ToString().Trim())
                           + SIString.TryDec(dgvDetail.DtSource.DefaultView[i]["send_qty"].ToString().Trim());
                    }
                    // The duplicate is removed only after its quantities have been added to the
                    // kept row. The summary is recalculated after every merge, not once at the
                    // end.
                    dgvDetail.DtSource.DefaultView.Delete(i);
                    AcceptChanges();
                    dgvDetail.RecalculateSummary();
                    _isChange = true;
                }

            }
        }

        /// <summary>
        /// 判断字段是否存在
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private bool ExistColumn(string columnName)
        {
            foreach (DataColumn c in dgvDetail.DtSource.Columns)
            {
                // Names are compared after trimming and upper-casing, so a difference in case
                // still counts as a match.
                if (c.ColumnName.ToUpper().Trim() == columnName.ToUpper().Trim())
                    return true;
            }
            return false;
        }

        protected virtual void ReCalcSubAmt()
        {
            // Nothing happens unless the table exists and has all three columns.
            if (dgvDetail.DtSource != null
                && dgvDetail.DtSource.Columns.Contains("real_qty")
               && dgvDetail.DtSource.Columns.Contains("valid_price")
               && dgvDetail.DtSource.Columns.Contains("sub_amt"))
            {
                AcceptChanges();
                // This walks the table's Rows rather than its DefaultView, so rows hidden by a
                // view filter are recalculated too.
                foreach (DataRow dr in dgvDetail.DtSource.Rows)
                {
                    dr["sub_amt"] = SIString.TryDec(dr["real_qty"])*SIString.TryDec(dr["valid_price"]);
                }
                AcceptChanges();
            }
        }

        /// <summary>
        /// 将公司名称和公司地址添加到报表参数中
        /// </summary>
        /// <param name="lstParams">报表参数集合</param>
        protected void ReportAddCompanyNameAddr(List<ReportParameter> lstParams)
        {
            string companyName = string.Empty;
            string companyAddr = string.Empty;

            var branch = new BDBranchInfoBll();
            ListParams lp = new ListParams();
            // Looks up the branch whose number equals the global StockNo. The first matching row
            // supplies the name and address.
            lp.Add("branch_no", ComparOperators.等于, ParamDataType.String, Global.GVar.StockNo);
            var dtBranch = branch.Select(lp);
            if (dtBranch != null && dtBranch.Rows.Count > 0)
            {
                companyName = SIString.TryStr(dtBranch.Rows[0]["branch_name"]);
                companyAddr = SIString.TryStr(dtBranch.Rows[0]["address"]);
            }

            // Both parameters are always added. They are empty strings when no branch row is
            // found.
            lstParams.Add(new ReportParameter("companyName", companyName));
            lstParams.Add(new ReportParameter("companyAddr", companyAddr));
        }
        protected void ReportAddCompanyNameAddr2(List<ReportParameter> lstParams)
        {
            string companyName = string.Empty;
            string companyAddr = string.Empty;

            var sys = new SYSCustomerBll();
            // Takes the name and address from the first row of the company info. Empty strings are
            // used when there is none.
            DataTable dtCompant = sys.GetCompanyInfo();
            if (dtCompant != null && dtCompant.Rows.Count > 0)
            {
                companyName = SIString.TryStr(dtCompant.Rows[0]["name"]);
                companyAddr = SIString.TryStr(dtCompant.Rows[0]["address"]);
            }

            // The "2" suffix keeps these parameters apart from the branch-based pair, so a report
            // can take both.
            lstParams.Add(new ReportParameter("companyName2", companyName));
            lstParams.Add(new ReportParameter("companyAddr2", companyAddr));
        }

        private void tliBtnGetPdj3700ItemForQty_Click(object sender, EventArgs e)
        {
            try
            {
                // Purchase orders and transfer sheets skip CheckImportData. All other sheet types
                // import only when that check returns true.
                if (!_transNo.Equals(SheetTransNo.A采购订单) && !_transNo.Equals(SheetTransNo.T调拨单) && !CheckImportData())
                {
                    return;
                }
                // IsSingle is raised only for the duration of ReadData3700 and lowered afterwards.
                // The totals and display are then refreshed.
                GPubClass.IsSingle = true;
                ReadData3700();
                GPubClass.IsSingle = false;
                dgvDetail.RecalculateSummary();
                dgvDetail.Refresh();
            }
            catch (Exception ex)
            {
                // Any exception from the check, the import or the refresh is shown to the user
                // with its message and not rethrown.
                MsgBox.ShowError("导入数据错误！" + ex.Message);
            }
        }
    }
}
