/*
 * Lets the cashier pick gift promotions from a table of matching special-price rows. The
 * constructor defines the grid columns and disables sorting. It then binds a reshaped copy of the
 * input in which every select_flag starts at "0". Rows are toggled between "1" and "0" by clicking
 * the checkbox cell, by Space or F3, or by the select-all button. When isNotPosCxMultiple is true,
 * at most one row may be checked and select-all is disabled. OK, from the button, F4 or Enter,
 * copies the checked rows into ListPromotePFSelected, optionally checking gift stock first, then
 * hands off to the base OK. If nothing was taken, it asks whether to exit.
 */
using ColumnType = EVMETOR.ExControls.ColumnControl;
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using EVMETOR.Renbenor.BLL;
using DataGridViewEx = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.POS.Promote
{
    public class FrmSpecPF : FrmChild
    {
        /// <summary>
        /// Cleared and refilled on every OK, and read by callers through ListPromotePFSelected.
        /// </summary>
        private List<t_rm_spec_price> _listResultPF = new List<t_rm_spec_price>();
        public List<t_rm_spec_price> ListPromotePFSelected
        {
            get
            {
                return _listResultPF;
            }
        }
        #region Init

        BDItemInfoBll itemBll = new BDItemInfoBll();

        /// <summary>
        /// True means the next select-all press checks every row. It flips on each press while the
        /// grid has rows.
        /// </summary>
        private bool _isSelectAll = true;

        /// <summary>
        /// Columns are defined and created before the data source is bound, so the handlers can
        /// find cells such as select_flag and gift_item by name.
        /// </summary>
        public FrmSpecPF(DataTable dtSpecPF, bool isNotPosCxMultiple)
        {
            InitializeComponent();
            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();
            _isNotPosCxMaMultiple = isNotPosCxMultiple;
            foreach (DataGridViewColumn item in dgvItem.Columns)
            {
                item.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dgvItem.DataSource = GetDataSource(dtSpecPF);
            if (isNotPosCxMultiple)
            {
                btnSelectAll.Enabled = false;
            }
        }

        /// <summary>
        /// Every input row must carry gift_item, gift_itemname, gift_price, gift_qty, sheet_no,
        /// item_no, sale_qty and item_name. The DataRow indexer throws on a missing column. An
        /// input with no rows gives an empty table that still has all ten columns. Only sale_qty is
        /// typed decimal, and the rest are strings.
        /// </summary>
        private DataTable GetDataSource(DataTable dtSpecPF)
        {
            DataTable dtSource = new DataTable();
            dtSource.Columns.Add("select_flag", typeof(string));
            dtSource.Columns.Add("gift_item", typeof(string));
            dtSource.Columns.Add("gift_itemname", typeof(string));
            dtSource.Columns.Add("gift_price", typeof(string));
            dtSource.Columns.Add("gift_qty", typeof(string));
            dtSource.Columns.Add("spec_memo", typeof(string));
            dtSource.Columns.Add("sheet_no", typeof(string));
            dtSource.Columns.Add("item_no", typeof(string));
            dtSource.Columns.Add("sale_qty", typeof(decimal));
            dtSource.Columns.Add("item_name", typeof(string));
            // The placeholders are filled as {0} sale item name, {1} sale_qty, {2} gift_qty and
            // {3} gift item name. For example, item "A", sale_qty 2, gift_qty 1 and gift "B" give
            // a note about buying A in steps of 2 and getting 1 of B.
            string memo = "商品[{0}]销售每买满{1}赠送{2}个商品[{3}]!";
            DataRow newRow;
            foreach (DataRow row in dtSpecPF.Rows)
            {
                newRow = dtSource.NewRow();
                // Selection is stored as the strings "1" and "0", and every row starts unchecked.
                newRow["select_flag"] = "0";
                newRow["gift_item"] = row["gift_item"];
                newRow["gift_itemname"] = row["gift_itemname"];
                newRow["gift_price"] = row["gift_price"];
                newRow["gift_qty"] = row["gift_qty"];
                newRow["spec_memo"] = string.Format(memo, row["item_name"], row["sale_qty"], row["gift_qty"], row["gift_itemname"]);
                newRow["sheet_no"] = row["sheet_no"];
                newRow["item_no"] = row["item_no"];
                newRow["sale_qty"] = row["sale_qty"];
                newRow["item_name"] = row["item_name"];
                dtSource.Rows.Add(newRow);
            }

            return dtSource;
        }

        #endregion

        #region Event

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            _listResultPF.Clear();
            bool isCheck = false;
            for (int row = 0; row < dgvItem.RowCount; row++)
            {
                object obj = dgvItem.Rows[row].Cells["select_flag"].Value;
                // Only rows whose trimmed select_flag is "1" become results.
                if (SIString.TryStr(obj).Trim() == "1")
                {
                    t_rm_spec_price promotePF = new t_rm_spec_price();

                    promotePF.item_no = SIString.TryStr(dgvItem.Rows[row].Cells["item_no"].Value);
                    promotePF.sale_qty = SIString.TryDec(dgvItem.Rows[row].Cells["sale_qty"].Value);
                    promotePF.gift_item = SIString.TryStr(dgvItem.Rows[row].Cells["gift_item"].Value);
                    promotePF.gift_price = SIString.TryStr(dgvItem.Rows[row].Cells["gift_price"].Value);
                    promotePF.gift_qty = SIString.TryStr(dgvItem.Rows[row].Cells["gift_qty"].Value);
                    promotePF.sheet_no = SIString.TryStr(dgvItem.Rows[row].Cells["sheet_no"].Value);
                    // Stock is checked only when connected to the server and either the stock
                    // alert is on or selling without stock is not allowed. If non-stock sale is
                    // allowed and the alert is off, no check runs.
                    if (GConn.IsConnectServer)
                    {
                        if (GParam.IsNonStockAlert || (!GParam.IsNonStockSale))
                        {
                            string giftItem = SIString.TryStr(dgvItem.Rows[row].Cells["gift_item"].Value);
                            decimal giftItemQty = SIString.TryDec(dgvItem.Rows[row].Cells["gift_qty"].Value);
                            // Stock is queried once per checked row, for the current store and the
                            // gift item.
                            decimal stockQty = itemBll.GetItemStock(GSale.StoreNo, giftItem);
                            // This is the stock left after giving the gift. For example, stock 3
                            // minus gift 3 gives 0, which is still enough; only below 0 is
                            // insufficient.
                            decimal shengyu = stockQty - giftItemQty;
                            string msg = string.Empty;
                            if (shengyu < 0)
                            {
                                // When non-stock sale is not allowed, a shortfall aborts the whole
                                // OK. The base OK is not called, so the dialog stays open, and
                                // rows added so far stay in the list until the next OK clears it.
                                if (!GParam.IsNonStockSale)
                                {
                                    msg = string.Format("当前商品[{0}]赠送后的库存为[{1}],不允许赠送！", giftItem, shengyu.ToString("0.00"));
                                    MsgBox.Show(msg);
                                    return;
                                }
                                else if (GParam.IsNonStockAlert)
                                {
                                    // Example: stock 1 and gift 3 give -2, and the cashier is
                                    // asked. Answering No skips only this row, so it is neither
                                    // added nor counted toward isCheck.
                                    msg = string.Format("当前商品[{0}]赠送后的库存为[{1}]！,是否赠送？", giftItem, shengyu.ToString("0.00"));
                                    if (MsgBox.ShowYesNo(msg) == DialogResult.No)
                                    {
                                        continue;
                                    }
                                }
                            }
                        }
                    }

                    _listResultPF.Add(promotePF);
                    isCheck = true;
                }
            }

            // This branch is also reached when every checked row was declined at the stock prompt.
            // Yes closes the dialog through the Esc handler, and No leaves it open.
            if (!isCheck)
            {
                if (MsgBox.ShowYesNo("没有选择赠品，是否退出？") == DialogResult.Yes)
                {
                    this.btnEsc_Click(sender, e);
                }
            }
            else
            {
                base.btnOK_Click(sender, e);
            }
        }

        private void dgvItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row, where RowIndex is -1, and on any column other than
            // select_flag are ignored. The column name is compared case-insensitively.
            if (e.RowIndex < 0) return;
            if (!dgvItem.Columns[e.ColumnIndex].Name.ToLower().Equals("select_flag")) return;

            // Counts checked rows, leaving out the clicked row if it is already checked, so
            // unchecking is never refused. Example: row 0 is checked. Clicking row 2 gives a count
            // of 1 and is refused. Clicking row 0 gives 1 - 1 = 0 and unchecks it.
            if (_isNotPosCxMaMultiple)
            {
                //当前选中的
                decimal currentCount = 0;
                foreach (DataGridViewRow row in dgvItem.Rows)
                {
                    if (SIString.TryStr(row.Cells["select_flag"].Value) == "1")
                        currentCount++;
                }
                if (SIString.TryStr(dgvItem.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) == "1")
                    currentCount--;

                if (_isNotPosCxMaMultiple && currentCount >= 1)
                {
                    MsgBox.Show("不允许多选");
                    return;
                }
            }
            // The flag is flipped in code because the grid is read-only.
            if (SIString.TryStr(dgvItem[e.ColumnIndex, e.RowIndex].Value) == "1")
            {
                dgvItem[e.ColumnIndex, e.RowIndex].Value = "0";
                return;
            }
            else
                dgvItem[e.ColumnIndex, e.RowIndex].Value = "1";
        }

        /// <summary>
        /// Each name here must match a column built in GetDataSource and the cell names read by the
        /// handlers. The first entry is the checkbox column.
        /// </summary>
        private List<DataColumnParm> GetSelectItemColums()
        {
            return new List<DataColumnParm>() 
            { 
                 new DataColumnParm("select_flag","是否赠送",80,ColumnType.CheckBox,null)
                ,new DataColumnParm("gift_item","货号",100,AlignmentMethod.Left,true)
                ,new DataColumnParm("gift_itemname","品名",120,AlignmentMethod.Left,true)
                ,new DataColumnParm("gift_price","赠送价格",80,AlignmentMethod.Right,true)
                ,new DataColumnParm("gift_qty","赠送数量",80,AlignmentMethod.Right,true)
                ,new DataColumnParm("spec_memo","促销说明",200,AlignmentMethod.Right,true)
                ,new DataColumnParm("sheet_no","促销单号",80,false)
                ,new DataColumnParm("item_no","销售商品",10,false)
                ,new DataColumnParm("sale_qty","销售数量",10,false)
                ,new DataColumnParm("item_name","销售商品名称",10,false)
            };
        }

        /// <summary>
        /// The action alternates purely on _isSelectAll, not on the current checks. If every row
        /// was checked by hand, the next press still sets them all to "1". With no rows, nothing
        /// changes and the flag does not flip.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            if (dgvItem.Rows.Count > 0)
            {
                if (_isSelectAll)
                {
                    _isSelectAll = !_isSelectAll;
                    foreach (DataGridViewRow row in dgvItem.Rows)
                        row.Cells["select_flag"].Value = "1";
                }
                else if (!_isSelectAll)
                {
                    _isSelectAll = !_isSelectAll;
                    foreach (DataGridViewRow row in dgvItem.Rows)
                        row.Cells["select_flag"].Value = "0";
                }
            }
        }

        private void dgvItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.F3)
            {
                // Returns before touching CurrentRow when the grid is empty.
                if (dgvItem.Rows.Count == 0) return;

                // Uses the same single-select count as the click handler, measured on the current
                // row.
                if (_isNotPosCxMaMultiple)
                {
                    //当前选中的
                    decimal currentCount = 0;
                    foreach (DataGridViewRow row in dgvItem.Rows)
                    {
                        if (SIString.TryStr(row.Cells["select_flag"].Value) == "1")
                            currentCount++;
                    }
                    if (SIString.TryStr(dgvItem.CurrentRow.Cells["select_flag"].Value) == "1")
                        currentCount--;

                    if (_isNotPosCxMaMultiple && currentCount >= 1)
                    {
                        MsgBox.Show("不允许多选");
                        return;
                    }
                }
                // Space pressed on the select_flag cell itself is excluded from this toggle. F3
                // toggles from any column, and Space from any other column. The single-select
                // check above still runs even in the excluded case.
                if (!(dgvItem.CurrentCell.OwningColumn.Name == "select_flag" && e.KeyCode == Keys.Space))
                {
                    if (SIString.TryStr(dgvItem.CurrentRow.Cells["select_flag"].Value) == "1")
                        dgvItem.CurrentRow.Cells["select_flag"].Value = "0";
                    else
                        dgvItem.CurrentRow.Cells["select_flag"].Value = "1";
                }
            }
        }

        private void FrmSend_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || e.KeyCode == Keys.Return)
            {
                // Passes null sender and args, which also reach the base OK handler.
                this.btnOK_Click(null, null);
            }
        }

        #endregion

        #region Disposer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Places the button panel near the top and the grid inside a panel docked to the bottom.
        /// The grid is read-only and in virtual mode, with its click and key handlers wired here.
        /// The form's KeyDown goes to FrmSend_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lbInfo = new System.Windows.Forms.Label();
            this.dgvItem = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.btnSelectAll = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(721, 35);
            this.lbTitle.Text = "促销提示：收银员请提醒顾客！";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(635, 14);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(548, 14);
            // 
            // plBottom
            // 
            this.plBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.plBottom.Controls.Add(this.label2);
            this.plBottom.Controls.Add(this.btnSelectAll);
            this.plBottom.Controls.Add(this.lbInfo);
            this.plBottom.Dock = System.Windows.Forms.DockStyle.None;
            this.plBottom.Location = new System.Drawing.Point(0, 38);
            this.plBottom.Size = new System.Drawing.Size(719, 45);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.lbInfo, 0);
            this.plBottom.Controls.SetChildIndex(this.btnSelectAll, 0);
            this.plBottom.Controls.SetChildIndex(this.label2, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.dgvItem);
            this.plMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plMain.Location = new System.Drawing.Point(0, 82);
            this.plMain.Size = new System.Drawing.Size(721, 339);
            // 
            // lbInfo
            // 
            this.lbInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInfo.ForeColor = System.Drawing.Color.Blue;
            this.lbInfo.Location = new System.Drawing.Point(24, 10);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(173, 31);
            this.lbInfo.TabIndex = 10;
            this.lbInfo.Text = "注：可以选择多个赠品";
            this.lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvItem
            // 
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvItem.BackFocusIfCheckFail = false;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvItem.CellEnterMode = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewRowCellEnterMode.Next_Cell_In_Row;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvItem.ColumnHeadersHeight = 20;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvItem.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.Location = new System.Drawing.Point(0, 0);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.ReadOnly = true;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.Size = new System.Drawing.Size(721, 339);
            this.dgvItem.SortName = null;
            this.dgvItem.TabIndex = 5;
            this.dgvItem.VirtualMode = true;
            this.dgvItem.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItem_CellContentClick);
            this.dgvItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvItem_KeyDown);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.ForeColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.Location = new System.Drawing.Point(446, 14);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(93, 23);
            this.btnSelectAll.TabIndex = 11;
            this.btnSelectAll.Text = "全选/全消(&A)";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(240, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 12);
            this.label2.TabIndex = 26;
            this.label2.Text = "F3或空格选中，F4或回车确定";
            // 
            // FrmSpecPF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(721, 421);
            this.Name = "FrmSpecPF";
            this.Text = "赠品促销";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSend_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plBottom.PerformLayout();
            this.plMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbInfo;
        private DataGridViewEx dgvItem;
        private ButtonEx btnSelectAll;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Copied from the constructor's isNotPosCxMultiple. When true, at most one gift row may be
        /// checked.
        /// </summary>
        private bool _isNotPosCxMaMultiple;
        #endregion




    }
}
