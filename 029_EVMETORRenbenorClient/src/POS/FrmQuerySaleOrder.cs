/*
 * A lookup dialog that lists the current store's deposit orders (state "DJ") or on-account orders
 * (any other state), filtered by a keyword, and hands back the chosen order number through
 * RetFlwoNo. The constructor builds the columns of both grids and runs the first query. Load then
 * sets the titles and decides whether the detail grid under the main list is shown. Entering a
 * main row reloads that detail grid when it applies. A double-click, F5 or OK copies the row's
 * flow_no into _ret_flowno, sets _isCancel to false and closes the form, so RetFlwoNo stays null
 * until a row is actually chosen.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Common.Global;


namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// 订金查询
    /// </summary>
    public partial class FrmQuerySaleOrder : FrmChild
    {
        /// <summary>
        /// One instance supplies both the order list and the per-order detail rows.
        /// </summary>
        private SaleSpeInfoBll _itemBll = new SaleSpeInfoBll();
        /// <summary>
        /// Only "DJ" selects deposit mode; any other value, including empty, is treated as
        /// on-account mode in Load and RowEnter, and the raw value is also passed to the list
        /// query.
        /// </summary>
        private string _state = string.Empty;
        private string _ret_flowno;//返回的单号
        public string RetFlwoNo { get { return _ret_flowno; } }

        #region 构造函数相关
        /// <summary>
        /// _state is stored before btnQuery_Click runs because the query passes it on, and the
        /// columns are set up first so the returned data lands in the defined columns; the grids
        /// therefore already hold data before Load runs.
        /// </summary>
        public FrmQuerySaleOrder(string state)
        {
            InitializeComponent();
            this._state = state;
            // KeyPreview lets FrmQuerySaleOrder_KeyDown see F5, Enter and Escape even while the
            // grid or filter box has focus.
            this.KeyPreview = true;
            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();///设置DataGridView中的列
            dgvItemEx.ListColumn = GetSelectItemColumsEx();
            dgvItemEx.SetDataGridViewColumns();///设置DataGridView中的列  
            btnQuery_Click(null, null);
        }

        private void FrmQuerySaleOrder_Load(object sender, EventArgs e)
        {
            //表格设置
            dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvItem.MultiSelect = false;
            dgvItem.CellDoubleClick += new DataGridViewCellEventHandler(dgvItem_CellDoubleClick);
            dgvItem.ShowCellToolTips = false;

            dgvItemEx.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvItemEx.MultiSelect = false;

            //默认隐藏附加表格
            pnlItemEx.Visible = false;
            pnlItem.Dock = DockStyle.Fill;
            if (_state == "DJ")
            {
                lbTitle.Text = "订金查询";
                pnlSearch.Text = "订金查询";
                pneClsInfo.Text = "订金列表";
            }
            else
            {
                lbTitle.Text = "挂账查询";
                pnlSearch.Text = "挂账查询";
                pneClsInfo.Text = "挂账列表";
                // On-account mode with IsGshShowDetail splits the list area: the main panel is
                // undocked and shrunk to end where the detail panel begins, e.g. 159 - 21 = 138
                // pixels with the designer positions.
                if (GParam.IsGshShowDetail)
                {
                    //显示附加表格且设置Height(显示两条)
                    pnlItem.Dock = DockStyle.None;
                    pnlItemEx.Visible = true;
                    pnlItem.Height = pnlItemEx.Location.Y - pnlItem.Location.Y;
                }
            }
        }

        private void FrmQuerySaleOrder_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F5:        ///确定
                    btnOK_Click(null,null);
                    break;
                // Enter always reruns the query, even with the grid focused, so picking a row is
                // done with F5 or a double-click.
                case Keys.Enter:            ///查询
                    btnQuery_Click(null, null);
                    break;
                case Keys.Escape:        ///退出
                    this.btnEsc_Click(null, null);
                    break;
            }
        }
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // When the connection check fails, nothing is queried and both grids keep their
            // previous rows.
            if (GConn.CheckDBConnectForOperate("订金查询") == false)
                return;
            string key = txtFilter.GetText();
            // The hint text shown in txtFilter is compared literally, so an untouched box searches
            // with an empty key.
            if (key == "可输入单号，客户编号，客户名称，联系人作为关键字进行搜索")
                key = "";
            btnQuery.Enabled = false;
            // The detail grid is queried with an empty order number before the main list is
            // replaced; rows for a real order come later from dgvItem_RowEnter.
            dgvItemEx.DataSource = _itemBll.GetOrderSaleDetailData(string.Empty);
            dgvItem.DataSource = _itemBll.GetOrderSaleQureyData(GSale.StoreNo, key, _state);
            //默认选中第一行
            btnQuery.Enabled = true;
            if (dgvItem.Rows.Count > 0)
            {
                // Making cell [1,0] current selects the first row, which raises RowEnter and so
                // loads its details in on-account mode.
                dgvItem.CurrentCell = dgvItem[1, 0];
            }
            dgvItem.Focus();
        }

        private void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks arrive with RowIndex -1 and are ignored; a row with a blank
            // flow_no also leaves the form open.
            if (e.RowIndex < 0)
            {
                return;
            }
            string flw_no = SIString.TryStr(dgvItem["flow_no", e.RowIndex].Value).Trim();//获取单号
            if (flw_no == string.Empty)
            {
                return;
            }
            this._ret_flowno = flw_no;
            this._isCancel = false;
            this.Close();
        }

        /// <summary>
        /// OK and F5 both go through GetData, which uses the current row rather than a clicked one.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            GetData();
        }
        
        #endregion
        public List<DataColumnParm> GetSelectItemColums()
        {
            List<DataColumnParm> lstCol = new List<DataColumnParm>() 
                {
                    new DataColumnParm("flow_no","单号",150),
                    new DataColumnParm("oper_date", "销售日期", 150),
                    new DataColumnParm("oper_id", "收银员"),
                    new DataColumnParm("sale_amt", "金额", 100, AlignmentMethod.RightDataTypeIsNumber),
                    new DataColumnParm("cust_name", "客户名称"), 
                    new DataColumnParm("cust_man", "联系人",60), 
                    new DataColumnParm("cust_addr", "客户地址"),
                    new DataColumnParm("cust_tel", "客户电话",60),
                    new DataColumnParm("cust_other1", "客户备注1",150), 
                    new DataColumnParm("cust_other2", "客户备注2",150)
                };
            return lstCol;
        }
        public List<DataColumnParm> GetSelectItemColumsEx()
        {
            List<DataColumnParm> lstCol = new List<DataColumnParm>()
                {
                    new DataColumnParm("item_no", "货号", 150),
                    new DataColumnParm("item_name", "品名",150), 
                    new DataColumnParm("sale_qnty", "销售数量",100,AlignmentMethod.RightDataTypeIsNumber), 
                    new DataColumnParm("source_price", "原价", 100, AlignmentMethod.RightDataTypeIsNumber), 
                    new DataColumnParm("sale_price", "销售价", 100, AlignmentMethod.RightDataTypeIsNumber),
                    new DataColumnParm("sell_way", "销售方式"), 
                    new DataColumnParm("sale_amt", "小计金额", 100, AlignmentMethod.RightDataTypeIsNumber)
                };
            return lstCol;
        }

        private void GetData()
        {
            // With no current row, for example after an empty result, the user is told to pick an
            // order and the form stays open.
            if (dgvItem.CurrentRow == null)
            {
                MsgBox.Show("您好，请选择对应单号！");
                return;
            }
            string flw_no = SIString.TryStr(dgvItem.CurrentRow.Cells["flow_no"].Value).Trim();//获取单号
            if (flw_no == string.Empty)
            {
                return;
            }
            this._ret_flowno = flw_no;
            this._isCancel = false;
            this.Close();
        }
        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            //查询栏按上下键，选择表格
            switch (e.KeyData)
            {
                case Keys.Down:
                    if (dgvItem.Rows.Count <= 0)
                        return;
                    if (dgvItem.CurrentRow == null)
                    {
                        dgvItem.CurrentCell = dgvItem[1, 0];
                        return;
                    }
                    if (dgvItem.Rows.Count == dgvItem.CurrentRow.Index + 1)
                        return;
                    dgvItem.CurrentCell = dgvItem[1, dgvItem.CurrentRow.Index + 1];
                    break;

                case Keys.Up:
                    if (dgvItem.Rows.Count <= 0)
                        return;
                    if (dgvItem.CurrentRow == null)
                    {
                        dgvItem.CurrentCell = dgvItem[1, 0];
                        return;
                    }
                    if (dgvItem.CurrentRow.Index == 0)
                        return;
                    dgvItem.CurrentCell = dgvItem[1, dgvItem.CurrentRow.Index - 1];
                    break;
            }
        }

        /// <summary>
        /// Each row entered triggers a fresh detail query for that row's flow_no, but only in
        /// on-account mode with IsGshShowDetail on, which is also the only case where Load shows
        /// the detail grid.
        /// </summary>
        private void dgvItem_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            //订金查询时附加表格不显示数据
            if (this._state == "DJ")
            {
                return;
            }
            if (!GParam.IsGshShowDetail)
            {
                return;
            }
            if (e == null)
            {
                return;
            }
            dgvItemEx.DataSource = _itemBll.GetOrderSaleDetailData(SIString.TryStr(dgvItem["flow_no", e.RowIndex].Value));
        }
    }
}
