/*
 * Shows a promotion plan's gift items in a grid so the cashier can tick gifts, and hands the
 * ticked rows back as PromoteGift objects through LstPromoteGift. The constructor decides whether
 * the plan allows multiplied gifts, loads the gift rows through PromoteBll, and warns when the
 * plan has none; the Load handler then closes a form with no rows. Clicking toggles select_flag
 * unless the item has sale_flag "2" at this branch, and in multiple mode CellEndEdit keeps
 * real_qty a whole multiple of base_real_qty up to maxMultiCount. btnOK_Click, also reached by
 * Enter, reads grid rows and DataTable rows by the same index, which is why sorting is turned off.
 */
namespace EVMETOR.FOOD.Promote
{
    using EVMETOR.FOOD.Base;
    using DataGridViewEx = EVMETOR.ExControls.DataGridViewEx;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
    using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
    using EVMETOR.FOOD.Common;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.Renbenor.Util;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    public class FrmSend : FrmChild
    {
        /// <summary>
        /// True only when the plan's Multiple_Flag is "1" and its trimmed rule_no is FI or MI; it
        /// adds the base_real_qty column and makes btnOK_Click record Base_Gift_Qty.
        /// </summary>
        private bool _FImultipleFlag;
        private IContainer components;
        private DataGridViewEx dgvItem;
        private PromoteBll _promoteBll = new PromoteBll();
        private ItemBll _itemBll = new ItemBll();
        /// <summary>
        /// Filled only by btnOK_Click and read by the caller through LstPromoteGift.
        /// </summary>
        private List<PromoteGift> _lstPromoteGift = new List<PromoteGift>();
        private Label lbInfo;
        /// <summary>
        /// Upper bound for entered quantity divided by base quantity; stays 1 unless multiple mode
        /// applies and both plan amounts are positive.
        /// </summary>
        private int maxMultiCount = 1;

        public FrmSend(t_rm_plan_master master, int multiCount)
        {
            this.InitializeComponent();
            this._FImultipleFlag = (master.Multiple_Flag.Equals("1") && ((master.rule_no.Trim() == "FI") || (master.rule_no.Trim() == "MI"))) ? true : false;
            if (this._FImultipleFlag)
            {
                if ((master.SaleAmt > 0M) && (master.Buy_Qty_Money > 0M))
                {
                    // The int cast truncates: SaleAmt 350 over Buy_Qty_Money 100 is 3.5, stored as
                    // 3. When either amount is zero or negative the division is skipped and the
                    // bound stays 1.
                    this.maxMultiCount = (int)(master.SaleAmt / master.Buy_Qty_Money);
                }
                this.lbInfo.Text = "最多允许赠送[" + this.maxMultiCount + "]倍。可修改数量实现。";
                this.lbInfo.Visible = true;
            }
            this.dgvItem.ListColumn = this.GetSelectItemColums();
            this.dgvItem.SetDataGridViewColumns();
            // With sorting off, grid row i stays DataTable row i, which CellEndEdit and
            // btnOK_Click rely on when they read base_real_qty by row index.
            foreach (DataGridViewColumn column in this.dgvItem.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvItem.DtSource = this.GetDataSource(master, multiCount);
            this.dgvItem.DataBind();
            // A null source skips this warning; an empty one names the range and rule so the plan
            // can be checked. In both cases the Load handler closes the form because the grid has
            // no rows.
            if ((this.dgvItem.DtSource != null) && (this.dgvItem.DtSource.Rows.Count == 0))
            {
                string ruleInfo = string.Empty;
                string rangeName = "全场";
                switch (master.range_flag)
                {
                    case "B":
                        rangeName = "品牌";
                        break;
                    case "C":
                        rangeName = "类别";
                        break;
                    case "I":
                        rangeName = "商品";
                        break;
                    case "M":
                        rangeName = "类别/品牌";
                        break;
                }
                string itemName = this._itemBll.GetItemName(master.Buy_Item);
                // rule_no is upper-cased here; rules other than FG, MG, FI and MI leave ruleInfo
                // empty, and the message still shows plan_no.
                switch (master.rule_no.ToUpper())
                {
                    case "FG":
                    case "MG":
                        ruleInfo = string.Format("{0} {1} 买满数量{2}个送商品", rangeName, itemName, master.Buy_Qty_Money.ToString("0.00"));
                        break;
                    case "FI":
                    case "MI":
                        ruleInfo = string.Format("{0} {1} 买满金额{2}元加{3}元送商品", rangeName, itemName, master.Buy_Qty_Money.ToString("0.00"), master.Add_Qty_Money.ToString("0.00"));
                        break;
                }
                MsgBox.Show(string.Format("您选择的{0}促销，缺少赠品明细\r\r请联系管理员核实编号为[{1}]的促销方案", ruleInfo, master.plan_no));
            }
        }

        /// <summary>
        /// Builds the hint from the range part (ticket, category, brand or item name looked up from
        /// Buy_Item) followed by the rule part (quantity for FG, amount plus extra payment for FI)
        /// and a fixed one-gift-only ending; an unrecognised range or rule simply leaves its part
        /// out.
        /// </summary>
        private void DisplayMsg(t_rm_plan_master master)
        {
            StringBuilder builder = new StringBuilder();
            if (master.range_flag == "A")
            {
                builder.Append("当前小票已买满");
            }
            else if (master.range_flag == "C")
            {
                builder.AppendFormat("当前类别[{0}]已买满", this._itemBll.GetItemClsName(master.Buy_Item).Trim());
            }
            else if (master.range_flag == "B")
            {
                builder.AppendFormat("当前品牌[{0}]已买满", this._itemBll.GetItemBrandName(master.Buy_Item).Trim());
            }
            else if (master.range_flag == "I")
            {
                builder.AppendFormat("当前商品[{0}]已买满", this._itemBll.GetItemName(master.Buy_Item).Trim());
            }
            if (master.rule_no == "FG")
            {
                builder.AppendFormat("{0}个商品，", master.Buy_Qty_Money);
            }
            else if (master.rule_no == "FI")
            {
                builder.AppendFormat("{0}元，如果顾客增加{1}元，", master.Buy_Qty_Money, master.Add_Qty_Money);
            }
            builder.AppendFormat("可以赠送以上商品[只限一种]。", new object[0]);
            this.lbInfo.Text = builder.ToString();
        }

        private void dgvItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                string str = "0";
                if (this.dgvItem.Columns[e.ColumnIndex].Name == "select_flag")
                {
                    // The branch price row is looked up by the current row's item_no; sale_flag
                    // "2" blocks the tick, while a missing price row lets the toggle go ahead.
                    DataTable branchPrice = this._itemBll.GetBranchPrice(AppInfo.BranchNo, SIString.TryStr(this.dgvItem.CurrentRow.Cells["item_no"].Value));
                    if (branchPrice.Rows.Count > 0)
                    {
                        str = SIString.TryStr(branchPrice.Rows[0]["sale_flag"]);
                        if (str.Trim() == "2")
                        {
                            MsgBox.Show(string.Format("选择商品[{0}]在本门店已淘汰，不允许选择！", SIString.TryStr(this.dgvItem.CurrentRow.Cells["item_name"].Value)));
                            return;
                        }
                    }
                    // The flag is stored as the strings "1" and "0", the values btnOK_Click tests;
                    // several rows can be ticked at once.
                    if (SIString.TryStr(this.dgvItem[e.ColumnIndex, e.RowIndex].Value) == "1")
                    {
                        this.dgvItem[e.ColumnIndex, e.RowIndex].Value = "0";
                    }
                    else
                    {
                        this.dgvItem[e.ColumnIndex, e.RowIndex].Value = "1";
                    }
                }
            }
        }

        private void dgvItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dgvItem.Columns[e.ColumnIndex].Name.ToLower().Equals("real_qty") && (e.RowIndex >= 0))
            {
                decimal enteredQty = SIString.TryDec(this.dgvItem.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                decimal baseQty = SIString.TryDec(((DataTable) this.dgvItem.DataSource).Rows[e.RowIndex]["base_real_qty"]);
                // A non-positive base quantity cannot be divided into, so the cell is reset and no
                // further check runs.
                if (baseQty <= 0M)
                {
                    MsgBox.Show("促销方案数据异常，请检查！");
                    this.dgvItem.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = baseQty;
                }
                else
                {
                    // With base 2 and maxMultiCount 3: 6 gives 3 and is kept; 8 gives 4 and is
                    // rejected as too large; 5 gives 2.5 and is rejected as not whole; 0 or
                    // negative is rejected as wrong. Every rejection puts the base quantity back.
                    decimal qtyMultiple = enteredQty / baseQty;
                    if (qtyMultiple <= 0M)
                    {
                        MsgBox.Show("输入的数量错误！");
                        this.dgvItem.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = baseQty;
                    }
                    else if (qtyMultiple > this.maxMultiCount)
                    {
                        MsgBox.Show("输入的数量超出了允许赠送的最大值！");
                        this.dgvItem.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = baseQty;
                    }
                    else
                    {
                        // A fractional quotient differs from every int, so this comparison rejects
                        // fractions whatever rounding TryInt applies.
                        int wholeMultiple = SIString.TryInt(qtyMultiple);
                        if (wholeMultiple != qtyMultiple)
                        {
                            MsgBox.Show("输入的数量必需是[" + baseQty + "]的整数倍！");
                            this.dgvItem.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = baseQty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks every grid row, reading cells by column name and base_real_qty from the bound
        /// DataTable at the same index.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            bool flag = false;
            DataTable dataSource = (DataTable)this.dgvItem.DataSource;
            for (int i = 0; i < this.dgvItem.RowCount; i++)
            {
                if (SIString.TryStr(this.dgvItem.Rows[i].Cells["select_flag"].Value).Trim() == "1")
                {
                    PromoteGift item = new PromoteGift();
                    item.Item_No = SIString.TryStr(this.dgvItem.Rows[i].Cells["item_no"].Value);
                    item.Sale_Price = SIString.TryDec(this.dgvItem.Rows[i].Cells["sale_price"].Value);
                    item.Gift_Qty = SIString.TryDec(this.dgvItem.Rows[i].Cells["real_qty"].Value);
                    // Item_Stock is true when item_stock reads "0", with "0" also used as the
                    // TryStr fallback.
                    item.Item_Stock = SIString.TryStr(this.dgvItem.Rows[i].Cells["item_stock"].Value, "0") == "0";
                    if (this._FImultipleFlag)
                    {
                        item.Base_Gift_Qty = SIString.TryDec(dataSource.Rows[i]["base_real_qty"]);
                    }
                    this._lstPromoteGift.Add(item);
                    flag = true;
                }
            }
            // With nothing ticked, Yes leaves through the cancel path and No keeps the form open
            // for another choice.
            if (!flag)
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

        /// <summary>
        /// Only Enter is handled; it calls the OK handler with null sender and arguments, which are
        /// passed on to the base handlers unchanged.
        /// </summary>
        protected override void KeyDownEvent(object sender, KeyEventArgs e)
        {
            Keys keyData = e.KeyData;
            if (keyData == Keys.Return)
            {
                this.btnOK_Click(null, null);
            }
        }

        /// <summary>
        /// MI and MG plans load their gift rows by plan_no alone; every other rule also passes
        /// row_id. Both calls pass multiCount and the multiple flag.
        /// </summary>
        private DataTable GetDataSource(t_rm_plan_master master, int multiCount)
        {
            DataTable sendDetail = new DataTable();
            if (master.rule_no.Equals("MI") || master.rule_no.Equals("MG"))
            {
                return this._promoteBll.GetSendDetail(master.plan_no, multiCount, this._FImultipleFlag);
            }
            return this._promoteBll.GetSendDetail(master.plan_no, master.row_id, multiCount, this._FImultipleFlag);
        }

        /// <summary>
        /// The list is consumed by SetDataGridViewColumns in the constructor; select_flag is a
        /// CheckBox column toggled by the click handler, and base_real_qty is added only in
        /// multiple mode.
        /// </summary>
        private List<object> GetSelectItemColums()
        {
            List<object> list = new List<object>();
            list.Add(new DataColumnParm("select_flag", "选择", 80, ColumnControl.CheckBox, (DataTable) null));
            list.Add(new DataColumnParm("item_no", "货号", 0x91, AlignmentMethod.CenterLeft, true));
            list.Add(new DataColumnParm("item_name", "品名", 200, AlignmentMethod.CenterLeft, true));
            list.Add(new DataColumnParm("unit_no", "单位", 80, AlignmentMethod.CenterLeft, true));
            list.Add(new DataColumnParm("sale_price", "价格", 80, AlignmentMethod.CenterRight, true));
            list.Add(new DataColumnParm("item_stock", "管理库存", 80, false));
            if (this._FImultipleFlag)
            {
                list.Add(new DataColumnParm("real_qty", "数量", 80, AlignmentMethod.CenterRight, false));
                list.Add(new DataColumnParm("base_real_qty", "赠送基数", 80, false));
            }
            else
            {
                list.Add(new DataColumnParm("real_qty", "数量", 80, AlignmentMethod.CenterRight, true));
            }
            return list;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it also wires CellContentClick, CellEndEdit and Load, and leaves lbInfo
        /// hidden with sample text until the constructor fills it in multiple mode.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            this.lbInfo = new Label();
            this.dgvItem = new DataGridViewEx();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            ((ISupportInitialize) this.dgvItem).BeginInit();
            base.SuspendLayout();
            this.lbTitle.Size = new Size(0x2c0, 0x23);
            this.lbTitle.Text = "促销提示：收银员请提醒顾客！";
            this.btnEsc.Location = new Point(0x1e7, 15);
            this.btnOK.Location = new Point(390, 15);
            this.btnOK.Size = new Size(0x5b, 0x17);
            this.btnOK.Text = "确定(Enter)";
            this.plBottom.Controls.Add(this.lbInfo);
            this.plBottom.Location = new Point(0, 0x153);
            this.plBottom.Size = new Size(0x2c0, 50);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.lbInfo, 0);
            this.plMain.Controls.Add(this.dgvItem);
            this.plMain.Size = new Size(0x2c0, 0x130);
            this.lbInfo.Font = new Font("宋体", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lbInfo.Location = new Point(3, 3);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new Size(0x16f, 0x31);
            this.lbInfo.TabIndex = 10;
            this.lbInfo.Text = "当前小票已买满100元,增加2元,可以赠送以上商品[只限一种]";
            this.lbInfo.TextAlign = ContentAlignment.MiddleLeft;
            this.lbInfo.Visible = false;
            this.dgvItem.AllowPaging = false;
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle.BackColor = Color.WhiteSmoke;
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
            this.dgvItem.BackgroundColor = Color.White;
            this.dgvItem.BorderStyle = BorderStyle.Fixed3D;
            style2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style2.BackColor = Color.FromArgb(0xe7, 0xea, 0xed);
            style2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style2.ForeColor = SystemColors.WindowText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.True;
            this.dgvItem.ColumnHeadersDefaultCellStyle = style2;
            this.dgvItem.ColumnHeadersHeight = 20;
            this.dgvItem.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = SystemColors.Window;
            style3.Font = new Font("宋体", 10f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style3.ForeColor = SystemColors.ControlText;
            style3.SelectionBackColor = SystemColors.Highlight;
            style3.SelectionForeColor = SystemColors.HighlightText;
            style3.WrapMode = DataGridViewTriState.False;
            this.dgvItem.DefaultCellStyle = style3;
            this.dgvItem.Direction = null;
            this.dgvItem.Dock = DockStyle.Fill;
            this.dgvItem.DtSource = null;
            this.dgvItem.Editcolor = Color.Snow;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.ListColumn = null;
            this.dgvItem.Location = new Point(0, 0);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.PageCount = 0;
            this.dgvItem.PageIndex = 1;
            this.dgvItem.PageSize = 20;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 0x17;
            this.dgvItem.Size = new Size(0x2c0, 0x130);
            this.dgvItem.SortName = null;
            this.dgvItem.SummaryRowSpace = 0;
            this.dgvItem.TabIndex = 5;
            this.dgvItem.TotalCount = 0;
            this.dgvItem.UserKeyDowns = false;
            this.dgvItem.CellContentClick += new DataGridViewCellEventHandler(this.dgvItem_CellContentClick);
            this.dgvItem.CellEndEdit += new DataGridViewCellEventHandler(this.dgvItem_CellEndEdit);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2c0, 0x185);
            base.Name = "FrmSend";
            this.Text = "FrmSend";
            base.Load += new EventHandler(this.FrmSend_Load);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            ((ISupportInitialize) this.dgvItem).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Focuses the item_no cell of the first row; with no rows the form closes as soon as it
        /// loads.
        /// </summary>
        private void FrmSend_Load(object sender, EventArgs e)
        {
            if (this.dgvItem.RowCount > 0)
            {
                this.dgvItem.CurrentCell = this.dgvItem[1, 0];
            }
            else
            {
                base.Close();
            }
        }

        /// <summary>
        /// Holds gifts only after OK was pressed with at least one row ticked; otherwise the list
        /// is empty.
        /// </summary>
        public List<PromoteGift> LstPromoteGift
        {
            get
            {
                return this._lstPromoteGift;
            }
        }
    }
}
