/*
 * Shows the add-price promotion items passed in by the caller in a checkbox grid and returns the
 * rows the cashier confirms. The constructor builds the grid columns, fills a DataTable from the
 * list and sets the message text. Each row's selection is kept as the string "0" or "1" in its
 * select_flag cell, toggled by mouse click, Space or F3, or the select-all button. When the
 * single-choice flag is set, clicks and keys refuse a second checked row and select-all is
 * disabled. On OK, checked rows are copied into ListPromoteSelected, with an optional store stock
 * check when connected to the server.
 */
using ColumnType = EVMETOR.ExControls.ColumnControl;
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Client.POS.Bll.Promote;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.POS.Promote
{
    /// <summary>
    /// 加价购
    /// </summary>
    public partial class FrmSpecPH : FrmChild
    {
        PromoteBll _promoteBll = new PromoteBll(PromotionHelper.IsItemQLocal);
        /// <summary>
        /// This keeps the list given to the constructor. The grid itself is built directly from
        /// that argument.
        /// </summary>
        List<t_rm_spec_price_ph> _listSpecPH = new List<t_rm_spec_price_ph>();
        /// <summary>
        /// The same list instance is exposed by ListPromoteSelected. Each OK clears and refills it,
        /// so callers should read it after the dialog is done.
        /// </summary>
        List<t_rm_spec_price> _listResultPH = new List<t_rm_spec_price>();
        public List<t_rm_spec_price> ListPromoteSelected
        {
            get { return _listResultPH; }
        }
        BDItemInfoBll itemBll = new BDItemInfoBll();
        /// <summary>
        /// True means the next select-all click checks every row. Each click with rows present
        /// flips it.
        /// </summary>
        bool _isSelectAll = true;
        string _special_type = string.Empty;
        // 当是满赠的时候，不允许多选
        bool _isNotPosCxMaMultiple = false;
        /// <summary>
        /// Only read by DisplayMsg, so it must be assigned before that call in the constructor.
        /// </summary>
        decimal _totAmt = 0;
        // 当前小票有金额的商品总计
        #region 构造
        public FrmSpecPH(List<t_rm_spec_price_ph> listPH, string special_type,bool isNotPosCxMultiple,decimal totAmt)
        {
            InitializeComponent();
            // The column definitions must be set before SetDataGridViewColumns builds the columns
            // from them.
            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();
            _isNotPosCxMaMultiple = isNotPosCxMultiple;
            _listSpecPH = listPH;
            _special_type = special_type;
            _totAmt = totAmt;
            foreach (DataGridViewColumn dgvc in dgvItem.Columns)
            {
                dgvc.SortMode = DataGridViewColumnSortMode.NotSortable; // 表格中的列排序不可用
            }
            // Each row starts unchecked. An empty list gives an empty grid, and OK then goes
            // straight to the exit prompt.
            dgvItem.DataSource = GetDataSource(listPH);
            // Runs after _totAmt is set, because the message for type "9" formats that amount.
            DisplayMsg(_special_type);
            // 当为满赠和买赠的时候，不允许多选
            if (isNotPosCxMultiple)
            {
                btnSelectAll.Enabled = false;
            }
        }
        #endregion
        /// <summary>
        /// 得到数据源
        /// </summary>
        /// <param name="listSpecPrice"></param>
        /// <returns></returns>
        private DataTable GetDataSource(List<t_rm_spec_price_ph> listSpecPrice)
        {
            // Column names here must match those in GetSelectItemColums and the cell names read in
            // btnOK_Click. select_flag is stored as a string, "0" or "1", not a bool.
            DataTable _dt = new DataTable();
            _dt.Columns.Add("select_flag", typeof(string));
            _dt.Columns.Add("item_no", typeof(string));
            _dt.Columns.Add("item_name", typeof(string));
            _dt.Columns.Add("spe_price", typeof(decimal));
            _dt.Columns.Add("sale_qty", typeof(string));
            _dt.Columns.Add("reach_vip", typeof(decimal));
            _dt.Columns.Add("sheet_no", typeof(string));
            _dt.Columns.Add("spec_memo", typeof(string));

            string memoFmt = "本次销售买满{0}元，加{1}元可购买该商品!";
            foreach (var item in listSpecPrice)
            {
                DataRow Newrow = _dt.NewRow();
                Newrow["select_flag"] = "0";
                Newrow["item_no"] = item.item_no;
                Newrow["item_name"] = item.item_name;
                Newrow["spe_price"] = item.spe_price;
                Newrow["sale_qty"] = item.sale_qty;
                Newrow["reach_vip"] = item.reach_vip;
                Newrow["sheet_no"] = item.sheet_no;
                // With reach_val 100 and spe_price 5, this gives "本次销售买满100元，加5元可购买该商品!".
                Newrow["spec_memo"] = string.Format(memoFmt, item.reach_val, item.spe_price);
                _dt.Rows.Add(Newrow);
            }
            return _dt;
        }

        private void DisplayMsg(string special_type)
        {
            StringBuilder sb = new StringBuilder();
            // Only type "9" produces text. Any other type leaves lbInfo with an empty string.
            switch (special_type)
            {
                case "9":
                    sb.AppendFormat("当前小票已买满[ {0} ] 元，可以以相应的优惠价格购买以下商品。",_totAmt);
                    break;
            }
            lbInfo.Text = sb.ToString();
        }
        #region 操作
        /// <summary>
        /// 确认按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            bool isSelect = false;
            // Clearing first means rows from an earlier, aborted OK are not carried over.
            _listResultPH.Clear();
            for (int rowIndex = 0; rowIndex < dgvItem.RowCount; rowIndex ++)
            {
                object ovSelect = dgvItem.Rows[rowIndex].Cells["select_flag"].Value;
                // Only rows whose flag is exactly "1" count. Item name and memo are not copied
                // into the result.
                if (SIString.TryStr(ovSelect).Trim() == "1")
                {
                    t_rm_spec_price item = new t_rm_spec_price();
                    item.item_no = SIString.TryStr(dgvItem.Rows[rowIndex].Cells["item_no"].Value);
                    item.spe_price = SIString.TryDec(dgvItem.Rows[rowIndex].Cells["spe_price"].Value);
                    item.sale_qty = SIString.TryDec(dgvItem.Rows[rowIndex].Cells["sale_qty"].Value);
                    item.reach_vip = SIString.TryDec(dgvItem.Rows[rowIndex].Cells["reach_vip"].Value);
                    item.sheet_no = SIString.TryStr(dgvItem.Rows[rowIndex].Cells["sheet_no"].Value);
                    //如果连接的是总部DB
                    if (GConn.IsConnectServer)
                    {
                        //检验判断商品负库存
                        //只有当设置“是否控制门店库存”，或设置“是否允许门店负库存销售”并提示时，才需查询库存数
                        if (GParam.IsNonStockSale == false || GParam.IsNonStockAlert)
                        {
                            string itemNo = item.item_no;
                            decimal saleQty = item.sale_qty;
                            // Stock for the current store and item, compared against the quantity
                            // this promotion adds.
                            decimal initInv_4 = itemBll.GetItemStock(GSale.StoreNo, itemNo);
                            string errMsg = string.Empty;
                            if (saleQty > initInv_4)
                            {
                                //计算销售差额  
                                if (GParam.IsNonStockSale == false)
                                {
                                    // With sale_qty 2 and stock 1.5, the message shows -0.50.
                                    errMsg = string.Format("当前商品[{0}]加送后的库存为[{1}]！,不允许为负", itemNo, (initInv_4 - saleQty).ToString("0.00"));
                                    MsgBox.Show(errMsg);
                                    // Negative stock is not allowed, so one short row aborts the
                                    // whole confirmation. Rows already added to the result list
                                    // stay there until the next OK, which clears the list first.
                                    return;
                                }
                                else if (GParam.IsNonStockAlert)
                                {
                                    errMsg = string.Format("当前商品[{0}]加送后的库存为[{1}]！,是否继续？", itemNo, (initInv_4 - saleQty).ToString("0.00"));
                                    if (MsgBox.ShowYesNo(errMsg) == DialogResult.No)
                                    {
                                        // Answering No skips only this row. It is not added and
                                        // does not set isSelect, so other rows can still be
                                        // confirmed.
                                        continue;
                                    }
                                }
                            }
                        }
                    }

                    _listResultPH.Add(item);
                    isSelect = true;
                }
            }
            // This is reached when nothing was checked, or when every checked row was declined at
            // the stock prompt.
            if (isSelect == false)
            {
                // Answering No leaves the dialog open with an empty result list.
                if (MsgBox.ShowYesNo("没有选择加送商品，是否退出？") == DialogResult.Yes)
                {
                    btnEsc_Click(sender, e);
                    return;
                }
            }
            else
            {
                base.btnOK_Click(sender, e);
            }
        }

        private void dgvItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is the header row, which has no selection cell to toggle.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (!dgvItem.Columns[e.ColumnIndex].Name.ToLower().Equals("select_flag"))
            {
                return;
            }
            // 当是满赠或买赠的时候，不允许多选
            if (_isNotPosCxMaMultiple)
            {
                // This counts the checked rows, leaving out the clicked row if it is already
                // checked. That way unchecking the one chosen row is still allowed. For example,
                // with one other row checked, clicking an unchecked row gives 1 and is refused.
                decimal selectCount = 0;
                foreach (DataGridViewRow row in dgvItem.Rows)
                {
                    if (SIString.TryStr(row.Cells["select_flag"].Value) == "1")
                    {
                        selectCount += 1;
                    }
                }
                if (SIString.TryStr(dgvItem.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) == "1")
                {
                    selectCount -= 1;
                }
                if (_isNotPosCxMaMultiple && selectCount >= 1)
                {
                    MsgBox.Show("不允许多选");
                    return;
                }
            }
            // The grid is read-only, so the checkbox state changes only through this assignment.
            if (SIString.TryStr(dgvItem[e.ColumnIndex, e.RowIndex].Value) == "1")
            {
                dgvItem[e.ColumnIndex, e.RowIndex].Value = "0";
            }
            else
            {
                dgvItem[e.ColumnIndex, e.RowIndex].Value = "1";
            }

        }
        private List<DataColumnParm> GetSelectItemColums()
        {
            // The names must match the DataTable columns built in GetDataSource. The checkbox
            // column carries select_flag.
            var result = new List<DataColumnParm>()
            {                
                new DataColumnParm("select_flag" ,"是否选择"  ,80 , ColumnType.CheckBoxColumn ),
                new DataColumnParm("item_no" ,"货号"    ,145, AlignmentMethod.Left),
                new DataColumnParm("item_name" ,"品名"  ,200, AlignmentMethod.Left),
                new DataColumnParm("spe_price" ,"价格"  ,80, AlignmentMethod.Right),
                new DataColumnParm("sale_qty" ,"销售数量"  ,80, AlignmentMethod.Right, false),
                new DataColumnParm("reach_vip" ,"所需积分",80, false, false),
                new DataColumnParm("sheet_no" ,"促销单号",80, false),
                new DataColumnParm("spec_memo" ,"促销说明"  ,200, AlignmentMethod.Right),
            };


            return result;
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            if (dgvItem.Rows.Count > 0)
            {
                // The flag flips before the rows are set. With an empty grid nothing happens and
                // the flag stays as it was.
                if (_isSelectAll == true)
                {
                    //控制全选/取消
                    _isSelectAll = !_isSelectAll;
                    foreach (DataGridViewRow dgvRow in dgvItem.Rows)
                    {
                        dgvRow.Cells["select_flag"].Value = "1";
                    }
                }
                else if (_isSelectAll == false)
                {
                    //取消全选
                    _isSelectAll = !_isSelectAll;
                    foreach (DataGridViewRow dgvRow in dgvItem.Rows)
                    {
                        dgvRow.Cells["select_flag"].Value = "0";
                    }
                }
            }
        }
        #endregion
        #region 事件
        /// <summary>
        /// 表格相关按键控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.F3)
            {
                // An empty grid has no current row to toggle.
                if (dgvItem.Rows.Count == 0)
                {
                    return;
                }

                // This uses the same single-choice count as a mouse click, based on the current
                // row.
                if (_isNotPosCxMaMultiple)
                {
                    decimal selectCount = 0;
                    foreach (DataGridViewRow row in dgvItem.Rows)
                    {
                        if (SIString.TryStr(row.Cells["select_flag"].Value) == "1")
                        {
                            selectCount += 1;
                        }
                    }
                    if (SIString.TryStr(dgvItem.CurrentRow.Cells["select_flag"].Value) == "1")
                    {
                        selectCount -= 1;
                    }
                    if (_isNotPosCxMaMultiple && selectCount >= 1)
                    {
                        MsgBox.Show("不允许多选");
                        return;
                    }
                }

                //按空格时，如果当前栏为选择列则退出
                if (dgvItem.CurrentCell.OwningColumn.Name == "select_flag" && e.KeyCode == Keys.Space)
                {
                    // Space on the checkbox column stops here without toggling. F3 still toggles
                    // from any column.
                    return;
                }
                // The current row is toggled wherever the cursor sits in it, not only in the
                // checkbox cell.
                if (SIString.TryStr(dgvItem.CurrentRow.Cells["select_flag"].Value) == "1")
                {
                    dgvItem.CurrentRow.Cells["select_flag"].Value = "0";
                }
                else
                {
                    dgvItem.CurrentRow.Cells["select_flag"].Value = "1";
                }
            }
        }

        private void FrmSend_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || e.KeyCode == Keys.Return)
            {
                // Passes null sender and args. btnOK_Click forwards them unchanged to the base or
                // escape handler.
                btnOK_Click(null, null);
            }
        }
        #endregion
    }
}
