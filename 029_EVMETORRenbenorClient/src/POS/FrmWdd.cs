/*
 * Shows the current branch's orders in the left grid and, whenever a row becomes current, loads
 * that order's item lines into the right grid. Pressing OK copies the selected row's order number
 * and customer fields into public properties before the base form's OK handling runs, so the
 * caller reads them after the form closes. Two download buttons first check the database
 * connection, then fetch orders through WxFunc and rebuild the order list from _WddBll. Enter and
 * Escape act as the OK and cancel buttons.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;
using Newtonsoft.Json;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmWdd : EVMETOR.FOOD.Base.FrmChild
    {
        /// <summary>
        /// Supplies both the order list and each order's item rows, always filtered by the current
        /// branch number.
        /// </summary>
        WddBll _WddBll = new WddBll();
        /// <summary>
        /// Stays empty until OK is pressed with a current row, so a caller reading SheetNo after a
        /// cancel gets an empty string.
        /// </summary>
        string _sheetNo = string.Empty;
        public string SheetNo
        {
            get { return _sheetNo; }
        }
        /// <summary>
        /// These five properties stay null until btnOK_Click fills them all from the same selected
        /// row.
        /// </summary>
        public string WddCusName { get; set; }
        public string WddCusTel { get; set; }
        public string WddCusAddr { get; set; }
        public string WxShopID { get; set; }
        public string WxOpenID { get; set; }

        public FrmWdd()
        {
            InitializeComponent();

            // Both grids get their columns before the order list is bound, so a RowEnter raised by
            // that binding finds the item grid ready.
            dgvSaleFlow.ListColumn = GetSelectItemColums();
            dgvSaleFlow.SetDataGridViewColumns();
            dgvSaleFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            dgvFlow.ListColumn = GetSelectMasterColums();
            dgvFlow.SetDataGridViewColumns();
            dgvFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Single selection keeps CurrentRow as the one order that OK hands back.
            dgvFlow.MultiSelect = false;

            dgvFlow.DataSource = _WddBll.GetWdd(Global.GSale.BranchNo);
        }

        public List<DataColumnParm> GetSelectMasterColums()
        {
            // These column names must match the cell names read in btnOK_Click and
            // dgvFlow_RowEnter; the last two take an extra false argument, yet btnOK_Click still
            // reads them.
            return new List<DataColumnParm>()
            {
                new DataColumnParm("sheet_no","微订单号",100),
				new DataColumnParm("orderman","客户姓名",80),
                new DataColumnParm("ordertel","客户电话",100),
                new DataColumnParm("address","地址",200),
                new DataColumnParm("oper_date","日期",120),
                new DataColumnParm("shopid","商户ID",120,false),
				new DataColumnParm("openid","客户微信号",120,false),
            };
        }
        public List<DataColumnParm> GetSelectItemColums()
        {
            return new List<DataColumnParm>()
            {
                new DataColumnParm("item_name","品名",100),
                new DataColumnParm("real_qty","数量",60,AlignmentMethod.Right),
                new DataColumnParm("price","价格",60,AlignmentMethod.Right),
                new DataColumnParm("item_no","货号",100),
            };
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            if (dgvFlow.CurrentRow == null)
                return;

            // All fields are set before the base call, so they are ready for the code that handles
            // the form's closing.
            _sheetNo = dgvFlow.CurrentRow.Cells["sheet_no"].Value.TryStr().Trim();
            WddCusName = dgvFlow.CurrentRow.Cells["orderman"].Value.TryStr().Trim();//客户
            WddCusTel = dgvFlow.CurrentRow.Cells["ordertel"].Value.TryStr().Trim();//电话号码
            WddCusAddr = dgvFlow.CurrentRow.Cells["address"].Value.TryStr().Trim();//地址
            WxShopID = dgvFlow.CurrentRow.Cells["shopid"].Value.TryStr().Trim();//商户ID
            WxOpenID = dgvFlow.CurrentRow.Cells["openid"].Value.TryStr().Trim();//客户微信的openID

            base.btnOK_Click(sender, e);
        }

        private void dgvFlow_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index means no data row; an empty order number also returns early,
            // leaving the previous order's items on screen.
            if (e.RowIndex < 0)
                return;

            string sheetno = dgvFlow["sheet_no", e.RowIndex].Value.TryStr().Trim();
            if (sheetno == string.Empty)
                return;

            dgvSaleFlow.DataSource = _WddBll.GetWddSaleRow(Global.GSale.BranchNo, sheetno);
        }

        private void FrmWdd_KeyDown(object sender, KeyEventArgs e)
        {
            // PerformClick routes the keys through the buttons' own handlers, so OK keeps its
            // null-row check.
            if (e.KeyCode == Keys.Enter)
            {
                btnOK.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnEsc.PerformClick();
            }

        }

        private void btnDownloadOrder_Click(object sender, EventArgs e)
        {
            // Both download paths need a live database connection and stop with a message when
            // there is none.
            if (!GConn.CheckDbConnect2())
            {
                MessageBox.Show("只有在联网状态下才可使用订单下载功能！", AppInfo.AppName);
                return;
            }

            string txt = txtInput.Text.Trim();

            if (string.IsNullOrEmpty(txt))
            {
                MessageBox.Show("请输入订单号或手机号！", AppInfo.AppName);
                return;
            }

            try
            {
                // The returned string is matched against sheet_no; after reloading, the first
                // matching row is made current, which raises RowEnter and loads its items, and
                // with no match the default current row stays.
                string reStr = WxFunc.getOrderBillByOrderNo(txt);
                if (!string.IsNullOrEmpty(reStr))
                {
                    dgvFlow.DataSource = _WddBll.GetWdd(Global.GSale.BranchNo);
                    for (var i = 0; i < dgvFlow.Rows.Count; i++)
                    {
                        if (dgvFlow.Rows[i].Cells["sheet_no"].Value.ToString().Trim() == reStr)
                        {
                            dgvFlow.CurrentCell = dgvFlow.Rows[i].Cells["sheet_no"];
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("订单下载失败：" + ex.Message, AppInfo.AppName);
            }
        }

        /// <summary>
        /// Selecting all on focus and on click lets a newly typed number replace the old one.
        /// </summary>
        private void txtInput_Enter(object sender, EventArgs e)
        {
            txtInput.SelectAll();
        }

        private void txtInput_Click(object sender, EventArgs e)
        {
            txtInput.SelectAll();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
        }

        private void btnDownNew_Click(object sender, EventArgs e)
        {

            if (!GConn.CheckDbConnect2())
            {
                MessageBox.Show("只有在联网状态下才可使用订单下载功能！", AppInfo.AppName);
                return;
            }

            try
            {
                // The list is reloaded only when the call returns exactly "F"; any other result
                // leaves the grid unchanged, and an exception only shows a message.
                string reStr =WxFunc.getNewOrder();
                if (!string.IsNullOrEmpty(reStr) && reStr == "F")
                {
                    dgvFlow.DataSource = _WddBll.GetWdd(Global.GSale.BranchNo);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("订单下载失败：" + ex.Message, AppInfo.AppName);
            }
        }

    }
}
