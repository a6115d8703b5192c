/*
 * Handles the end of a cell edit in the detail grid for five sheet types. For an item code it
 * looks up the item, rejects items that are eliminated or of the wrong kind for the sheet, and
 * copies the item's fields into the row's bound model. For quantities and prices it recalculates
 * the row amounts. Shared form state drives the whole path: _transNo picks the rules, _backUpData
 * is the value restored on rejection, and _isChange is raised after every completed edit.
 * MasterDataValiad is the gate in front of that path. VerfiyDetailData separately resets negative
 * numbers and future dates in any grid.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using DataGridViewEx = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Model.Mft;
using EVMETOR.Renbenor.ExControls;
using System.Data.SqlClient;
using EVMETOR.Renbenor.DAL.EF;

namespace EVMETOR.Renbenor.Client.FormBase
{
    public partial class FrmSheet : FrmBase
    {
        #region 事件

        /// <summary>
        /// 单元格编辑完毕。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only these five sheet types are handled. For every other type the handler does
            // nothing, and it does not even set _isChange.
            if (_transNo == SheetTransNo.ME
                || _transNo == SheetTransNo.MC
                || _transNo == SheetTransNo.MB
                || _transNo == SheetTransNo.RE
                || _transNo == SheetTransNo.MK)
            {
                // The backup value as a string, or an empty string when there is none. It is
                // compared with the bound item code to detect an unchanged code.
                string oldValue = _backUpData == null ? string.Empty : _backUpData.ToString();

                // Header-row events return before validation, so no summary recalculation happens
                // for them.
                if (e.RowIndex < 0)
                {
                    return;
                }

                // In this class MasterDataValiad returns false only for the two stock-check types,
                // which never reach this branch. A false result here can therefore only come from
                // an override. On failure the cell is put back to _backUpData and nothing else
                // changes.
                if (!this.MasterDataValiad())
                {
                    dgvDetail.CurrentCell.Value = this._backUpData;

                    return;
                }

                // Rows whose bound object is not a SheetDetailEditModel_ME are left alone and the
                // method returns early.
                SheetDetailEditModel_ME item = dgvDetail.CurrentRow.DataBoundItem as SheetDetailEditModel_ME;

                if (item == null)
                {
                    return;
                }

                // The raw cell value is used only by the overflow guards in the numeric cases. The
                // calculations below read the bound model instead.
                object newValue = dgvDetail.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                switch (dgvDetail.Columns[e.ColumnIndex].Name)
                {
                    #region 商品
                    case "item_no":
                        {
                            // An unchanged code returns early when it is blank or the row already
                            // has a name. An unchanged code with no name yet falls through and is
                            // looked up again.
                            if (oldValue == item.item_no)
                            {
                                if (string.IsNullOrWhiteSpace(item.item_no)) { return; }
                                if (!string.IsNullOrEmpty(item.item_name)) { return; }
                            }
                            // An exact key lookup is tried first. The prefix search below runs
                            // only when it finds nothing.
                            var model = _itemRepository.GetById(item.item_no);
                            if (model == null)
                            {
                                //忽略状态为：已淘汰的数据
                                var result = _itemRepository.Table.Where(i => i.item_subno.StartsWith(item.item_no) || i.item_rem.StartsWith(item.item_no)).ToList();
                                // Exactly one match is used directly. Zero matches or several
                                // matches both open the selection dialog in the else branch.
                                if (result.Count == 1)
                                {
                                    // Status "2" is refused with a message. The break keeps the
                                    // typed code and leaves the row's other fields as they were.
                                    if (result[0].status.Equals("2"))
                                    {
                                        MsgBox.Show(string.Format("商品:[{0}],已淘汰,不能发生业务。", result[0].item_name));
                                        break;
                                    }
                                    string msg = string.Empty;
                                    // The duplicate check blocks only when the row has no
                                    // item_name yet. A row already filled passes even if
                                    // FindSameItem reports a clash. On a block the cell is
                                    // cleared.
                                    if (!FindSameItem(item.item_no, e.RowIndex + 1, ref msg, "item_no") && string.IsNullOrEmpty(item.item_name))
                                    {
                                        MsgBox.Show(msg);
                                        dgvDetail.CurrentCell.Value = null;
                                        break;
                                    }

                                    // Set when the item's type is not allowed for this sheet. It
                                    // decides between clearing the row and filling it.
                                    bool needReSet = false;
                                    //领料
                                    if (_transNo == SheetTransNo.ME || _transNo == SheetTransNo.RE)
                                    {
                                        // ME and RE sheets accept only GoodsZ, GoodsY and GoodsB
                                        // items.
                                        if (result[0].ItemType != ItemType.GoodsZ && result[0].ItemType != ItemType.GoodsY && result[0].ItemType != ItemType.GoodsB)
                                        {
                                            dgvDetail.CurrentCell.Value = null;
                                            dgvDetail.BackFocusIfCheckFail = true;
                                            if (_transNo == SheetTransNo.RE)
                                            {
                                                MsgBox.Show("领料退回单只能录入半成品、原辅料或包装材料。");
                                            }
                                            else
                                            {
                                                MsgBox.Show("领料单只能录入半成品、原辅料或包装材料。");
                                            }
                                            needReSet = true;
                                        }
                                    }
                                    //裱花 
                                    else if (_transNo == SheetTransNo.MC)
                                    {
                                        // MC sheets accept only GoodsY and GoodsB items.
                                        if (result[0].ItemType != ItemType.GoodsY && result[0].ItemType != ItemType.GoodsB)
                                        {
                                            dgvDetail.CurrentCell.Value = null;
                                            dgvDetail.BackFocusIfCheckFail = true;
                                            MsgBox.Show("裱花入库单只能录入原辅料或包装材料。");
                                            needReSet = true;
                                        }
                                    }
                                    //现烤
                                    else if (_transNo == SheetTransNo.MB || _transNo == SheetTransNo.MK)
                                    {
                                        // MB and MK sheets accept only GoodsZ and GoodsC items.
                                        if (result[0].ItemType != ItemType.GoodsZ && result[0].ItemType != ItemType.GoodsC)
                                        {
                                            dgvDetail.CurrentCell.Value = null;
                                            dgvDetail.BackFocusIfCheckFail = true;
                                            if (_transNo == SheetTransNo.MB)
                                            {
                                                MsgBox.Show("现烤入库单只能录入半成品、成品。");
                                            }
                                            else
                                            {
                                                MsgBox.Show("现烤退回单只能录入半成品、成品。");
                                            }

                                            needReSet = true;
                                        }

                                    }
                                    //清空数据

                                    if (needReSet)
                                    {
                                        // The chained assignment sets every text field to an empty
                                        // string and the four price fields to zero. Quantity and
                                        // amount fields keep their current values.
                                        item.item_no = item.item_subno = item.item_name = item.item_clsname = item.item_size = item.unit_no = item.item_supcust = item.pur_unit
                                      = string.Empty;
                                        item.valid_price = item.tax = item.sale_price = item.valid_price_notax = 0;
                                    }
                                    else
                                    {
                                        //赋值
                                        item.item_no = result[0].item_no.Trim();
                                        item.item_size = result[0].item_size;
                                        item.item_subno = result[0].item_subno;
                                        // A missing category yields an empty class name instead of
                                        // a null dereference.
                                        item.item_clsname = result[0].ItemCls == null ? "" : result[0].ItemCls.item_clsname;
                                        item.item_name = result[0].item_name;
                                        item.item_supcust = result[0].item_supcust;
                                        item.pur_unit = result[0].pur_unit;
                                        // The valid price comes from _itemBll.GetAvgPrice for the
                                        // sheet's branch, not from a price stored on the item.
                                        item.valid_price = _itemBll.GetAvgPrice(_sheetData.Branch_no, result[0].item_no.Trim());
                                        item.tax = result[0].sale_tax;
                                        item.sale_price = result[0].sale_price;
                                        item.unit_no = result[0].unit_no;
                                        // Worked example: a valid_price of 11.3 with a tax of 0.13
                                        // gives 11.3 / 1.13 = 10 as the price without tax.
                                        item.valid_price_notax = item.valid_price / (item.tax + 1);
                                    }

                                }
                                else
                                {
                                    // The dialog receives the typed text, the sheet data and the
                                    // current stock number. Chosen items come back through
                                    // tlDetailList_SelectItemsCallback. The cell is cleared before
                                    // the modal opens, and the dialog is disposed once it closes.
                                    var selectItemFrom = new FrmItemSelect(_transNo, _sheetData, FilterMode.Cls, string.Empty, false, item.item_no) { Stock_no = _currentStockNo };
                                    selectItemFrom.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(tlDetailList_SelectItemsCallback);
                                    dgvDetail.CurrentCell.Value = "";
                                    selectItemFrom.ShowDialog();
                                    selectItemFrom.Dispose();
                                }
                            }
                            else
                            {
                                // This branch repeats the single-prefix-match branch step for
                                // step, using the exact-key model. Any change to the status,
                                // duplicate or type rules has to be made in both places.
                                if (model.status.Equals("2"))
                                {
                                    MsgBox.Show(string.Format("商品:[{0}],已淘汰,不能发生业务。", model.item_name));
                                    break;
                                }
                                string msg = string.Empty;
                                if (!FindSameItem(item.item_no, e.RowIndex + 1, ref msg, "item_no") && string.IsNullOrEmpty(item.item_name))
                                {
                                    MsgBox.Show(msg);
                                    dgvDetail.CurrentCell.Value = null;
                                    break;
                                }
                                bool needReSet = false;
                                //领料
                                if (_transNo == SheetTransNo.ME || _transNo == SheetTransNo.RE)
                                {
                                    if (model.ItemType != ItemType.GoodsZ && model.ItemType != ItemType.GoodsY && model.ItemType != ItemType.GoodsB)
                                    {
                                        dgvDetail.CurrentCell.Value = null;
                                        dgvDetail.BackFocusIfCheckFail = true;
                                        if (_transNo == SheetTransNo.RE)
                                        {
                                            MsgBox.Show("领料退回单只能录入半成品、原辅料或包装材料。");
                                        }
                                        else
                                        {
                                            MsgBox.Show("领料单只能录入半成品、原辅料或包装材料。");
                                        }
                                        needReSet = true;
                                    }
                                }
                                //裱花 
                                else if (_transNo == SheetTransNo.MC)
                                {
                                    if (model.ItemType != ItemType.GoodsY && model.ItemType != ItemType.GoodsB)
                                    {
                                        dgvDetail.CurrentCell.Value = null;
                                        dgvDetail.BackFocusIfCheckFail = true;
                                        MsgBox.Show("裱花入库单只能录入原辅料或包装材料。");
                                        needReSet = true;
                                    }
                                }
                                //现烤
                                else if (_transNo == SheetTransNo.MB || _transNo == SheetTransNo.MK)
                                {
                                    if (model.ItemType != ItemType.GoodsZ && model.ItemType != ItemType.GoodsC)
                                    {
                                        dgvDetail.CurrentCell.Value = null;
                                        dgvDetail.BackFocusIfCheckFail = true;
                                        if (_transNo == SheetTransNo.MB)
                                        {
                                            MsgBox.Show("现烤入库单只能录入半成品、成品。");
                                        }
                                        else
                                        {
                                            MsgBox.Show("现烤退回单只能录入半成品、成品。");
                                        }

                                        needReSet = true;
                                    }

                                }
                                if (needReSet)
                                {
                                    // Same reset as in the prefix-match branch. Only the text
                                    // fields and the four price fields are cleared.
                                    item.item_no = item.item_subno = item.item_name = item.item_clsname = item.item_size = item.unit_no = item.item_supcust = item.pur_unit
                                  = string.Empty;
                                    item.valid_price = item.tax = item.sale_price = item.valid_price_notax = 0;
                                }
                                else
                                {
                                    //赋值
                                    item.item_no = model.item_no.Trim();
                                    item.item_size = model.item_size;
                                    item.item_subno = model.item_subno;
                                    item.item_clsname = model.ItemCls == null ? "" : model.ItemCls.item_clsname;
                                    item.item_name = model.item_name;
                                    item.item_supcust = model.item_supcust;
                                    item.pur_unit = model.pur_unit;
                                    // The average branch price again replaces the item's own price
                                    // as the row's valid price.
                                    item.valid_price = _itemBll.GetAvgPrice(_sheetData.Branch_no, model.item_no.Trim());
                                    item.tax = model.sale_tax;
                                    item.sale_price = model.sale_price;
                                    item.unit_no = model.unit_no;
                                    item.valid_price_notax = item.valid_price / (item.tax + 1);
                                }
                            }
                        }
                        break;
                    #endregion
                    #region 采购规格
                    case "large_qty":
                        {
                            // Overflow guard. With four decimals, 123456789.0000 is 14 characters
                            // and passes, while 1234567890.0000 is 15 and restores the backup.
                            var newStr = newValue == null ? "0.00" : Convert.ToDecimal(newValue).ToString("0.0000");
                            if (newStr.Length > 14)
                            {
                                // The restore happens only when a backup exists. Without one,
                                // execution goes on with the oversized value already in the model.
                                if (_backUpData != null)
                                {
                                    item.large_qty = Convert.ToDecimal(_backUpData);
                                    break;
                                }
                            }

                            var itemData = _itemRepository.GetById(item.item_no);

                            // A missing item, a missing purchase_spec or an empty large_qty ends
                            // the case without touching the other row fields or refreshing.
                            if (itemData == null) break; ;
                            if (!itemData.purchase_spec.HasValue) break;
                            if (item.large_qty == null) break;

                            // Worked example: a purchase_spec of 12 with a large_qty of 2 gives a
                            // real_qty of 24.
                            item.real_qty = itemData.purchase_spec * item.large_qty; //收货数量

                            item.sub_amt = item.real_qty * item.valid_price;//收货数量 * 有效价格
                            item.sale_price_sum = item.real_qty * item.sale_price;
                            // Tax is taken out of the tax-inclusive amount. Example: 10 × 11.3 =
                            // 113, then 113 × 0.13 / 1.13 = 13.
                            item.total_tax = item.sub_amt * item.tax / (item.tax + 1);//收货数量 * 销售税收
                            item.valid_price_notax = item.valid_price / (item.tax + 1);//无税有效价格=有效价格/(1+税价)
                            // Refresh the grid so the recalculated amounts appear at once.
                            DgvDetailRefresh(dgvDetail);
                        }
                        break;
                    #endregion
                    #region Real_qty
                    case "real_qty":
                        {
                            // Same 14-character overflow guard as for large_qty, restoring
                            // real_qty from the backup.
                            var newStr = newValue == null ? "0.00" : Convert.ToDecimal(newValue).ToString("0.0000");
                            if (newStr.Length > 14)
                            {
                                if (_backUpData != null)
                                {
                                    item.real_qty = Convert.ToDecimal(_backUpData);
                                    break;
                                }
                            }

                            var itemData = _itemRepository.GetById(item.item_no);

                            if (itemData == null) break; ;
                            if (!itemData.purchase_spec.HasValue) break;
                            if (!item.real_qty.HasValue) break;
                            // A zero spec is skipped to avoid dividing by zero in the line below.
                            if (itemData.purchase_spec == 0) break;
                            // Worked example: a real_qty of 30 with a purchase_spec of 12 gives a
                            // large_qty of 2.5.
                            item.large_qty = item.real_qty / itemData.purchase_spec; //收货数量 

                            item.sub_amt = item.real_qty * item.valid_price;//收货数量 * 有效价格
                            item.sale_price_sum = item.real_qty * item.sale_price;
                            item.total_tax = item.sub_amt * item.tax / (item.tax + 1);//收货数量 * 销售税收
                            item.valid_price_notax = item.valid_price / (item.tax + 1);//无税有效价格=有效价格/(1+税价)
                            DgvDetailRefresh(dgvDetail);
                        }
                        break;
                    #endregion
                    #region 有效价格
                    case "valid_price":
                        {
                            //收货数量 有效价格 销售价格
                            var newStr = newValue == null ? "0.00" : Convert.ToDecimal(newValue).ToString("0.0000");
                            if (newStr.Length > 14)
                            {
                                if (_backUpData != null)
                                {
                                    item.valid_price = Convert.ToDecimal(_backUpData);
                                    break;
                                }
                            }
                            // Amounts use the row's existing real_qty. Nullable arithmetic leaves
                            // sub_amt and total_tax null while real_qty is null.
                            item.sub_amt = item.real_qty * item.valid_price;//收货数量 * 有效价格
                            item.sale_price_sum = item.real_qty * item.sale_price;
                            item.total_tax = item.sub_amt * item.tax / (item.tax + 1);//收货数量 * 销售税收
                            item.valid_price_notax = item.valid_price / (item.tax + 1);//无税有效价格=有效价格/(1+税价)
                            DgvDetailRefresh(dgvDetail);
                        }
                        break;
                    #endregion
                    #region 制单日期
                    case "produce_date":
                        {

                            // The production date triggers no calculation, only a grid refresh.
                            DgvDetailRefresh(dgvDetail);
                        }
                        break;
                        #endregion
                }

                // Runs after every case, including the item-code cases that broke off early. It
                // does not run after the early returns above.
                this._isChange = true;
                // The summary is recalculated before the repaint, so the totals match the edited
                // row.
                dgvDetail.RecalculateSummary();
                dgvDetail.Refresh();
            }
        }


        /// <summary>
        /// 单元格双击。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void dgvDetail_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// 单击单元格。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void dgvDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        #endregion

        #region 校验主单数据

        /// <summary>
        /// 主单据数据有效性。
        /// </summary>
        /// <returns></returns>
        protected virtual bool MasterDataValiad()
        {
            #region 查询并校验盘点批号是否已经被删除

            // Only the two stock-check sheet types are validated here. Every other type passes
            // straight through to true.
            if (_transNo == SheetTransNo.IMCheckRenbenor
                || _transNo == SheetTransNo.IMCheckIcon)
            {
                // A sheet without a number cannot be matched to a check batch, so it fails without
                // a message.
                if (string.IsNullOrEmpty(_sheetNo)) { return false; }
                var bll = new IMCheckInitBll();
                // The batch is fetched by sheet number. A null result means the batch is gone, and
                // the edit or action is refused.
                var model = bll.GetEntity(_sheetNo);
                //审核时发现盘点批号已经被删除了,则给出提示,并刷新条件
                if (model == null)
                {
                    MsgBox.Show("单据对应的盘点批号已经删除,请刷新确认!");
                    return false;
                }
            }

            #endregion
            return true;
        }

        #endregion

        #region 明细
        /// <summary>
        ///所有数值类型的值为负数时，设置为0；日期类型的日期大于当前日期时，设置为null；
        /// </summary>
        /// <returns></returns>
        private bool VerfiyDetailData(DataGridViewEx dgv)
        {
            // Starts as true, so a grid with no rows reports true.
            bool result = true;

            GetErrorMSG(dgv);
            //计算大于0的字段
            var filterCols = dgv.ListColumn.Where(r => r.GlobalFormat == GlobalFormatType.Number2 || r.GlobalFormat == GlobalFormatType.Number
                || r.GlobalFormat == GlobalFormatType.Price || r.GlobalFormat == GlobalFormatType.Price2).Select(r => r.ColumnName).ToList();
            // SingleOrDefault gives null when there is no date column and throws
            // InvalidOperationException when two or more date columns exist. At most one is
            // checked.
            string dtColName = dgv.ListColumn.Where(r => r.GlobalFormat == GlobalFormatType.Datetime || r.GlobalFormat == GlobalFormatType.Date).Select(r => r.ColumnName).SingleOrDefault();

            // The row count is read from the dgvDetail field, while the rows examined come from
            // the dgv parameter.
            if (dgvDetail.Rows.Count > 0)
            {
                // The query is deferred. The per-row lambda, with its cell changes, runs only when
                // ToArray enumerates it. Rows where it returns true are the ones selected.
                var query = from r in dgv.Rows.OfType<DataGridViewRow>()
                            where
                            //1 判断大于0
                            new Func<bool>(() =>
                            {
                                decimal outValue;
                                DateTime date = DateTime.MinValue;
                                bool needSet = false;


                                foreach (string s in filterCols)
                                {
                                    string value = r.Cells[s].Value == null ? "" : r.Cells[s].Value.ToString();
                                    // A failed parse sets outValue to 0, so empty or non-numeric
                                    // cells are left as they are.
                                    decimal.TryParse(value, out outValue);
                                    if (outValue < 0)
                                    {
                                        if (!needSet)
                                            needSet = outValue < 0;//是否需要提示

                                        // The negative number is replaced by the string "0.00",
                                        // not by a decimal zero.
                                        r.Cells[s].Value = "0.00";
                                    }

                                }


                                //2 判断 如果有日期时间列，判断>当前时间
                                if (!string.IsNullOrEmpty(dtColName))
                                {
                                    object tempDate = r.Cells[dtColName].Value;
                                    if (tempDate != null)
                                    {

                                        // A failed parse leaves date at DateTime.MinValue, which
                                        // is never in the future, so the cell is kept.
                                        DateTime.TryParse(tempDate.ToString(), out date);
                                        // Only date parts are compared. A value later today is
                                        // kept, while any time tomorrow is cleared.
                                        var currentNeedSet = date.Date > DateTime.Now.Date;
                                        if (currentNeedSet)
                                        {
                                            if (!needSet)
                                                needSet = currentNeedSet;//是否需要提示

                                            r.Cells[dtColName].Value = null;
                                        }
                                    }

                                }


                                // True when this row had at least one cell corrected, so the row
                                // is counted in the result.
                                return needSet;
                            })()
                            select r.Cells["item_name"].ToString();


                // Forces the enumeration, which applies all the corrections across every row.
                var list = query.ToArray();

                // True only when at least one row was corrected. A grid where nothing changed
                // gives false.
                result = list.Length != 0;


            }

            return result;
        }
        #endregion
    }
}
