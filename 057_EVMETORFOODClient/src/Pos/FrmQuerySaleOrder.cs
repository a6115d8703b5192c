/*
 * A keyword search dialog that lists deposit or on-account sale orders for the current store and
 * returns the flow number of the order the user picks. The constructor builds both grids' columns
 * and runs a first query, so the list is already filled when Load adjusts titles and layout for
 * the mode. Each query clears the detail grid, refills the order grid and moves to its first row;
 * in on-account mode with details enabled, entering a row loads that order's lines. A
 * double-click, F5 or OK stores the chosen flow number, clears the cancel flag and closes the
 * form.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Base;

namespace EVMETOR.FOOD.Client.Pos
{
    public partial class FrmQuerySaleOrder : FrmChild
    {
        /// <summary>
        /// Stays null until a row is chosen, so callers should read RetFlwoNo only after the dialog
        /// closes without cancelling.
        /// </summary>
        private string _ret_flowno;

        #region Public
        /// <summary>
        /// 返回选中的单号
        /// </summary>
        public string RetFlwoNo
        {
            get { return _ret_flowno; }
        }
        #endregion

        #region Private
        /// <summary>
        /// One business-logic instance serves both the order query and the detail query for the
        /// life of the form.
        /// </summary>
        private SaleSpeInfoBll _itemBll = new SaleSpeInfoBll();
        /// <summary>
        /// Only the value "DJ" selects deposit mode; every other value, not just "QR", is handled
        /// as an on-account query.
        /// </summary>
        private string _state = string.Empty;
        #endregion

        #region 构造器
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="state">DJ:定金查询    QR:挂账查询</param>
        public FrmQuerySaleOrder(string state)
        {
            this.InitializeComponent();
            this._state = state;
            // KeyPreview lets the form's KeyDown see F5, Enter and Escape even while the filter
            // box or a grid has focus.
            this.KeyPreview = true;

            this.dgvItem.ListColumn = this.GetSelectItemColums();
            this.dgvItem.SetDataGridViewColumns();

            this.dgvItemEx.ListColumn = this.GetSelectItemColumsEx();
            this.dgvItemEx.SetDataGridViewColumns();

            // The first query runs here, before Load, so the list opens already filled using an
            // empty keyword.
            this.btnQuery_Click(null, null);
        }
        #endregion

        #region 页面事件
        private void FrmQuerySaleOrder_Load(object sender, EventArgs e)
        {
            this.dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.MultiSelect = false;
            this.dgvItem.CellDoubleClick += new DataGridViewCellEventHandler(dgvItem_CellDoubleClick);
            this.dgvItem.ShowCellToolTips = false;

            this.dgvItemEx.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItemEx.MultiSelect = false;
            this.pnlItemEx.Visible = false;

            // Filling is the default layout, with the detail panel hidden; the on-account branch
            // below may undo this.
            this.pnlItem.Dock = DockStyle.Fill;

            if (this._state == "DJ")
            {
                this.lbTitle.Text = "订金查询";
                this.pnlSearch.Text = "订金查询";
                this.pneClsInfo.Text = "订金列表";
            }
            else
            {
                this.lbTitle.Text = "挂账查询";
                this.pnlSearch.Text = "挂账查询";
                this.pneClsInfo.Text = "挂账列表";
                //增加单据明细的动态显示
                if (GParam.IsGshShowDetail)
                {
                    this.pnlItem.Dock = DockStyle.None;
                    this.pnlItemEx.Visible = true;
                    // The order panel is cut off where the detail panel begins. With the designer
                    // positions, 159 minus 21 gives 138 pixels.
                    this.pnlItem.Height = this.pnlItemEx.Location.Y - this.pnlItem.Location.Y;
                }
            }
        }

        private void FrmQuerySaleOrder_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F5:
                    this.btnOK_Click(null, null);
                    break;
                case Keys.Enter:
                    this.btnQuery_Click(null, null);
                    break;
                case Keys.Escape:
                    this.btnEsc_Click(null, null);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 查询
        private void btnQuery_Click(object sender, EventArgs e)
        {
            string val = this.txtFilter.GetText();//获取关键字

            // While the box still shows its hint text, which equals StrDescription, the search
            // runs with an empty keyword instead of the hint.
            if (val == this.txtFilter.StrDescription)
            {
                val = "";
            }
            // The button is off only while the synchronous fetch and bind run, so it cannot start
            // a second query during that time.
            this.btnQuery.Enabled = false;

            //清空明细
            this.dgvItemEx.DtSource = this._itemBll.GetOrderSaleDetailData(string.Empty);
            this.dgvItemEx.DataBind();

            this.dgvItem.DtSource = this._itemBll.GetOrderSaleQureyData(GSale.StoreNo, val, this._state);
            this.dgvItem.DataBind();

            this.btnQuery.Enabled = true;

            if (this.dgvItem.Rows.Count > 0)
            {
                // Column 1 of row 0 becomes the current cell, so the first order is selected and
                // GetData has a current row to read.
                this.dgvItem.CurrentCell = this.dgvItem[1, 0];
            }
            this.dgvItem.Focus();
        }

        private void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header was clicked, and there is no order to return.
            if (e.RowIndex < 0)
            {
                return;
            }
            string str_flow_no = SIString.TryStr(this.dgvItem["flow_no", e.RowIndex].Value).Trim();
            if (str_flow_no == string.Empty)
            {
                // A row with a blank flow number is ignored and the dialog stays open.
                return;
            }
            this._ret_flowno = str_flow_no;
            this._isCancel = false;
            this.Close();
        }
        #endregion

        #region 公共按钮事件

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // OK and F5 both go through GetData, which checks the selection before it closes the
            // form.
            this.GetData();
        }

        /// <summary>
        /// 列集合
        /// </summary>
        public List<object> GetSelectItemColums()
        {
            List<object> lstField = new List<object>();
            lstField.Add(new DataColumnParm("flow_no", "单号", 150));
            lstField.Add(new DataColumnParm("oper_date", "销售日期", 150));
            lstField.Add(new DataColumnParm("oper_id", "收银员"));
            lstField.Add(new DataColumnParm("sale_amt", "金额", 100, AlignmentMethod.RIGHT));
            lstField.Add(new DataColumnParm("cust_name", "客户名称"));
            lstField.Add(new DataColumnParm("cust_man", "联系人", 60));
            lstField.Add(new DataColumnParm("cust_addr", "客户地址"));
            lstField.Add(new DataColumnParm("cust_tel", "客户电话", 60));
            lstField.Add(new DataColumnParm("cust_other1", "客户备注1", 150));
            lstField.Add(new DataColumnParm("cust_other2", "客户备注2", 150));

            return lstField;
        }

        /// <summary>
        /// 明细表头
        /// </summary>
        /// <returns></returns>
        public List<object> GetSelectItemColumsEx()
        {
            List<object> lstField = new List<object>();
            lstField.Add(new DataColumnParm("item_no", "货号", 150));
            lstField.Add(new DataColumnParm("item_name", "品名", 150));
            lstField.Add(new DataColumnParm("sale_qnty", "销售数量", 100, AlignmentMethod.RIGHT));
            lstField.Add(new DataColumnParm("source_price", "原价", 100, AlignmentMethod.RIGHT));
            lstField.Add(new DataColumnParm("sale_price", "销售价", 100, AlignmentMethod.RIGHT));
            lstField.Add(new DataColumnParm("sell_way", "销售方式"));
            lstField.Add(new DataColumnParm("sale_amt", "小计金额", 100, AlignmentMethod.RIGHT));

            return lstField;
        }
        /// <summary>
        /// 获取选择的项
        /// </summary>
        private void GetData()
        {
            // Without a current row the user is told to pick an order, and the dialog stays open.
            if (this.dgvItem.CurrentRow == null)
            {
                MsgBox.Show("您好，请选择对应单号！");
                return;
            }
            string str_flow_no = SIString.TryStr(this.dgvItem.CurrentRow.Cells["flow_no"].Value).Trim();
            if (str_flow_no == string.Empty)
            {
                return;
            }
            this._ret_flowno = str_flow_no;
            this._isCancel = false;
            this.Close();
        }
        #endregion

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a plain Up or Down arrow moves the
            // selection, for example Shift+Down does nothing.
            switch (e.KeyData)
            {
                case Keys.Down:
                    // The arrows move the grid's current row while typing stays in the filter box,
                    // and movement stops at the first and last rows instead of wrapping around.
                    if (this.dgvItem.Rows.Count <= 0)
                    {
                        return;
                    }
                    if (this.dgvItem.CurrentRow == null)
                    {
                        // When nothing is selected yet, either arrow selects the first row instead
                        // of moving by one.
                        this.dgvItem.CurrentCell = this.dgvItem[1, 0];
                        return;
                    }
                    if (this.dgvItem.Rows.Count == this.dgvItem.CurrentRow.Index + 1)
                    {
                        return;
                    }
                    this.dgvItem.CurrentCell = this.dgvItem[1, this.dgvItem.CurrentRow.Index + 1];
                    break;

                case Keys.Up:
                    if (this.dgvItem.Rows.Count <= 0)
                    {
                        return;
                    }
                    if (this.dgvItem.CurrentRow == null)
                    {
                        this.dgvItem.CurrentCell = this.dgvItem[1, 0];
                        return;
                    }
                    if (this.dgvItem.CurrentRow.Index == 0)
                    {
                        return;
                    }
                    this.dgvItem.CurrentCell = this.dgvItem[1, this.dgvItem.CurrentRow.Index - 1];
                    break;
                default:
                    break;
            }
        }

        private void dgvItem_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Details show only for on-account (QR) queries with IsBririrenShowDetail on, the same
            // rule Load uses to show pnlItemEx. Without this check, DJ or disabled queries would
            // still fetch lines into a hidden grid.
            if (this._state == "DJ")
            {
                return;
            }
            if (!GParam.IsGshShowDetail)
            {
                return;
            }
            // Handlers called directly may pass null arguments, so a null event stops here before
            // e.RowIndex is read.
            if (e == null)
            {
                return;
            }
            // RowEnter gives the row being entered, so the details follow each change of
            // selection, including the one set after a query binds the list.
            this.dgvItemEx.DtSource = this._itemBll.GetOrderSaleDetailData(SIString.TryStr(this.dgvItem["flow_no", e.RowIndex].Value));
            this.dgvItemEx.DataBind();
        }
    }
}
