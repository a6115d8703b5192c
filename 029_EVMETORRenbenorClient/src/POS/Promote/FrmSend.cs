/*
 * Shows a promotion's gift items in a read-only grid with a check-box column, lets the cashier
 * tick gifts by mouse, by Space or F3, or with a select-all toggle, and on confirmation collects
 * the ticked rows into a list of PromoteGift. The constructor builds the columns, binds the data,
 * writes a hint built from the plan master and disables select-all when the choice is limited. The
 * mouse and key handlers share one counting rule driven by _IsNotPosCxMaMultiple and _gift_num.
 * Every handler finds cells by the column names declared in GetSelectItemColums. btnOK_Click, also
 * reached by F4 or Enter, fills _lstPromoteGift before handing over to the base form's OK or Esc
 * handling.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.POS.Bll.Promote;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using ColumnType = EVMETOR.ExControls.ColumnControl;
namespace EVMETOR.Renbenor.Client.POS.Promote
{
    public partial class FrmSend : EVMETOR.FOOD.Base.FrmChild
    {
        private PromoteBll _promoteBll = new PromoteBll(PromotionHelper.IsItemQLocal);
        /// <summary>
        /// Used only by DisplayMsg, to look up the class, brand or item name behind
        /// master.Buy_Item.
        /// </summary>
        private ItemBll _itemBll = new ItemBll(PromotionHelper.IsItemQLocal, PromotionHelper.IsShowColorSize);

        /// <summary>
        /// Returns the backing list itself rather than a copy, so it reflects every gift that
        /// btnOK_Click has appended.
        /// </summary>
        public List<PromoteGift> LstPromoteGift { get { return _lstPromoteGift; } }
        private List<PromoteGift> _lstPromoteGift = new List<PromoteGift>();
        /// <summary>
        /// Starts true, so the first select-all click ticks every row and the next one clears them
        /// all; it flips on each click whatever the rows' current flags are.
        /// </summary>
        private bool _isSelectAll = true;

        private bool _IsNotPosCxMaMultiple;
        /// <summary>
        /// When positive, this is the most gift rows that may be ticked; the constructor always
        /// replaces the default of 1.
        /// </summary>
        private decimal _gift_num=1;

        public FrmSend(t_rm_plan_master master, int multiCount, bool IsNotPosCxMaMultiple,decimal gift_num)
        {
            InitializeComponent();
            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();
            this._IsNotPosCxMaMultiple = IsNotPosCxMaMultiple;
            _gift_num = gift_num;
            foreach (DataGridViewColumn col in dgvItem.Columns)
            {
                // Sorting is turned off on every column so that header clicks cannot reorder the
                // gift rows.
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
           
            dgvItem.DataSource = GetDataSource(master, multiCount);
            
            DisplayMsg(master);
            // btnSelectAll_Click applies no limit, so it is disabled whenever one gift or at most
            // gift_num gifts are allowed; the counted toggles in the click and key handlers then
            // stay the only way to tick rows.
            if (IsNotPosCxMaMultiple || gift_num > 0)
            {
                btnSelectAll.Enabled = false; //全选／全消不可用               
            }
        }

        private DataTable GetDataSource(t_rm_plan_master master, int multiCount)
        {
            var dtSource = new DataTable();            
            return dtSource;
        }

        private void DisplayMsg(t_rm_plan_master master)
        {
            var sb = new StringBuilder();
            if (master.range_flag == "A")//全部商品不限
            {
                sb.Append("当前小票已买满");
            }
            else if (master.range_flag == "C")//按类别商品
            {
                sb.AppendFormat("当前类别[{0}]已买满", this._itemBll.GetItemClsName(master.Buy_Item).Trim());
            }
            else if (master.range_flag == "B")//按品牌
            {
                sb.AppendFormat("当前品牌[{0}]已买满", this._itemBll.GetItemBrandName(master.Buy_Item).Trim());
            }
            else if (master.range_flag == "I")//按特定商品
            {
                sb.AppendFormat("当前商品[{0}]已买满", this._itemBll.GetItemName(master.Buy_Item).Trim());
            }

            //num, money条件显示            
            if (master.rule_no == "FG")//买一百送一百
            {
                // FG states the condition as an item count, while FI states an amount plus the
                // extra sum the customer would add; any other rule_no writes no amount.
                sb.AppendFormat("{0}个商品，", master.Buy_Qty_Money);
            }
            else if (master.rule_no == "FI")//满一百送一百增加二元
            {
                sb.AppendFormat("{0}元，如果顾客增加{1}元，", master.Buy_Qty_Money, master.Add_Qty_Money);
            }
            // Example: range_flag C, rule_no FI, Buy_Qty_Money 100 and Add_Qty_Money 2 give
            // 当前类别[name]已买满100元，如果顾客增加2元，可以赠送以上商品[只限一种]。
            sb.AppendFormat("可以赠送以上商品[只限一种]。");

            //先显示提示
            lbInfo.Text = sb.ToString();
            // lbInfo starts hidden in the designer and is shown only after its text is built here.
            lbInfo.Visible = true;
            
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            bool is_selected = false;//是否有勾选赠品
            // Each row whose trimmed select_flag reads "1" becomes one PromoteGift, built from its
            // item_no, sale_price and real_qty cells through SIString conversions.
            for (int i = 0; i < dgvItem.RowCount; i++)
            {
                object select_flag = dgvItem.Rows[i].Cells["select_flag"].Value;
                if (SIString.TryStr(select_flag).Trim() == "1")
                {
                    PromoteGift g = new PromoteGift();
                    g.Item_No = SIString.TryStr(dgvItem.Rows[i].Cells["item_no"].Value);
                    g.Sale_Price = SIString.TryDec(dgvItem.Rows[i].Cells["sale_price"].Value);
                    g.Gift_Qty = SIString.TryDec(dgvItem.Rows[i].Cells["real_qty"].Value);
                    _lstPromoteGift.Add(g);
                    is_selected = true;
                }
            }

            // With nothing ticked, the cashier chooses between leaving through the base Esc path
            // and staying; answering No keeps the form open with the list still empty.
            if (!is_selected)
            {
                if (MsgBox.ShowYesNo("没有选择赠品，是否退出？") == DialogResult.Yes)
                {
                    base.btnEsc_Click(sender, e);
                }
            }
            else
            {
                base.btnOK_Click(sender, e);
            }
        } 
        
        private void dgvItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report row -1, and clicks outside the select_flag column are ignored.
            if(e.RowIndex<0)
            {
                return;
            }

            if(!dgvItem.Columns[e.ColumnIndex].Name.ToLower().Equals("select_flag"))
            {
                return;
            }
            
            
            //所选赠品项数
            if (this._IsNotPosCxMaMultiple || !this._IsNotPosCxMaMultiple && this._gift_num>0)
            {
                decimal selected_qty = 0;                                
                foreach (DataGridViewRow dr in dgvItem.Rows)
                {
                    if (SIString.TryStr(dr.Cells["select_flag"].Value) == "1")
                    {
                        selected_qty++;
                    }
                }
                //不管提示不允许多选，或是数量超过gift_num
                //所选数量必须减1
                if (SIString.TryStr(dgvItem.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) == "1")
                {
                    // The clicked row's own tick is left out of the count, so unticking is never
                    // blocked. With gift_num 2 and two rows ticked, clicking a third row counts 2
                    // and is refused, while clicking a ticked row counts 1 and clears it.
                    selected_qty--;
                }

                //IsNotPosCxMaMultiple赠品限品
                if (this._IsNotPosCxMaMultiple)
                {
                    // In single-gift mode, one other ticked row is enough to refuse, whatever
                    // _gift_num is.
                    if (selected_qty >= 1)
                    {
                        MsgBox.Show("不允许多选");
                        return;
                    }
                }
                else if (this._gift_num > 0 && selected_qty>=this._gift_num)
                {
                    MsgBox.Show(string.Format("所选赠品项数不能超过{0}项", this._gift_num));
                    return;
                }
            }

            // The grid is read-only, so the flag is flipped here in code between "1" and "0".
            if (SIString.TryStr(dgvItem[e.ColumnIndex, e.RowIndex].Value) == "1")
            {
                dgvItem[e.ColumnIndex, e.RowIndex].Value = "0";
            }
            else
            {
                dgvItem[e.ColumnIndex, e.RowIndex].Value = "1";
            }
        }

        /// <summary>
        /// 获取赠送列表的栏目集合
        /// </summary>
        /// <returns>赠送列表的栏目集合</returns>
        private List<DataColumnParm> GetSelectItemColums()
        {
            // The names given here are the keys that btnOK_Click and the select handlers use to
            // read cells, so renaming one breaks those lookups.
            List<DataColumnParm> columns = new List<DataColumnParm>();
            #region 栏目
            columns.Add(new DataColumnParm("select_flag", "选择", 80, ColumnType.CheckBox, null));
            columns.Add(new DataColumnParm("item_no", "货号",145,AlignmentMethod.Left, true));
            columns.Add(new DataColumnParm("item_name", "品名", 200, AlignmentMethod.Left, true));
            columns.Add(new DataColumnParm("unit_no", "单位", 80, AlignmentMethod.Left, true));
            columns.Add(new DataColumnParm("sale_price", "价格", 80, AlignmentMethod.Right, true));
            columns.Add(new DataColumnParm("real_qty", "数量", 80, AlignmentMethod.Right, true));
            return columns;
            #endregion
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            if (dgvItem.Rows.Count > 0)
            {
                if (_isSelectAll)
                {
                    _isSelectAll = !_isSelectAll;
                    foreach (DataGridViewRow row in dgvItem.Rows)
                    {
                        row.Cells["select_flag"].Value = "1";
                    }
                }
                else if (!_isSelectAll)
                {
                    _isSelectAll = !_isSelectAll;
                    foreach (DataGridViewRow row in dgvItem.Rows)
                    {
                        row.Cells["select_flag"].Value = "0";
                    }
                }
            }
        }

        private void dgvItem_KeyDown(object sender, KeyEventArgs e)
        {
            // Applies the same counting rule as the mouse handler, but to the current row instead
            // of the clicked cell.
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.F3)
            {
                if (dgvItem.Rows.Count == 0)
                {
                    return;
                }

                //所选赠品项数
                if (this._IsNotPosCxMaMultiple || !this._IsNotPosCxMaMultiple && this._gift_num > 0)
                {
                    decimal selected_qty = 0;
                    foreach (DataGridViewRow dr in dgvItem.Rows)
                    {
                        if (SIString.TryStr(dr.Cells["select_flag"].Value) == "1")
                        {
                            selected_qty++;
                        }
                    }
                    //不管提示不允许多选，或是数量超过gift_num
                    //所选数量必须减1
                    if (SIString.TryStr(dgvItem.CurrentRow.Cells["select_flag"].Value) == "1")
                    {
                        selected_qty--;
                    }

                    //IsNotPosCxMaMultiple赠品限品
                    if (this._IsNotPosCxMaMultiple)
                    {
                        if (selected_qty >= 1)
                        {
                            MsgBox.Show("不允许多选");
                            return;
                        }
                    }
                    else if (this._gift_num > 0 && selected_qty >= this._gift_num)
                    {
                        MsgBox.Show(string.Format("所选赠品项数不能超过{0}项", this._gift_num));
                        return;
                    }
                }

                // F3 on any cell, or Space on any cell other than select_flag, toggles the flag;
                // Space on the select_flag cell itself makes no change here.
                if (dgvItem.CurrentCell.OwningColumn.Name != "select_flag" || e.KeyCode != Keys.Space)
                {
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
        }

        private void FrmSend_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || e.KeyCode == Keys.Return)
            {
                // F4 and Enter run the same confirmation as the OK button, passing a null sender
                // and null arguments straight on to the base OK or Esc handler.
                btnOK_Click(null, null);
            }
        }
    }
}
