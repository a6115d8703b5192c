/*
 * Shows the held (suspended) sales in the left grid and the items of the selected one in the right
 * grid, and hands the chosen bill number back through SheetNo. The constructor lays out both
 * grids, binds the held-bill list from HungBillBll and disables delete without the grant. Entering
 * a row loads that bill's items, OK records its number before the base handling runs, and delete
 * removes it, reloads the list and closes the form once none remain. Enter, D and Escape are
 * routed to the three buttons.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// 挂单列表窗体
    /// </summary>
    public partial class FrmHungBill : EVMETOR.FOOD.Base.FrmChild
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string SheetNo
        {
            // Stays empty unless OK is pressed with a current row, so callers should read it only
            // after a confirmed close.
            get { return _sheetNo; }
        }

        /// <summary>
        /// One instance serves the list load, the item lookup and the delete.
        /// </summary>
        private Bll.Base.HungBillBll _hbBll = new HungBillBll();

        private string _sheetNo = string.Empty; 
        /// <summary>
        /// 初始化挂单窗体
        /// </summary>
        public FrmHungBill()
        {
            InitializeComponent();

            // ListColumn must be set before SetDataGridViewColumns, which builds the grid's
            // columns from it.
            dgvSaleFlow.ListColumn = GetSelectItemColums();
            dgvSaleFlow.SetDataGridViewColumns();
            dgvSaleFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            dgvFlow.ListColumn = GetSelectMasterColums();
            dgvFlow.SetDataGridViewColumns();
            dgvFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Single selection keeps CurrentRow as the one bill that OK and delete act on.
            dgvFlow.MultiSelect = false;

            dgvFlow.DataSource = _hbBll.GetHungBill();

            // The grant check takes the operator by ref, so it is given a clone and the global
            // operator is not reassigned.
            var tOperator = Global.GSale.Operator.Clone() as Model.t_sys_operator;
            if (!GFunc.PosCheckGrantOnly(ref tOperator, Model.Pos.Enums.PosGrant.HungBillDel))
            {
                // A disabled button ignores PerformClick, so the D shortcut is blocked too.
                btnDel.Enabled = false;
            }
        }

        /// <summary>
        /// 获取挂单列表
        /// </summary>
        /// <returns></returns>
        public List<DataColumnParm> GetSelectMasterColums()
        {
            // flow_no is the cell name read by RowEnter, OK and delete.
            List<DataColumnParm> result = new List<DataColumnParm>
                {
                    new DataColumnParm("flow_no", "挂单号", 60) 
                };

            return result;
        }

        /// <summary>
        /// 获取挂单商品信息列表
        /// </summary>
        /// <returns></returns>
        public List<DataColumnParm> GetSelectItemColums()
        {
            List<DataColumnParm> result = new List<DataColumnParm>
                {
                    new DataColumnParm("item_name", "品名", 150),
                    new DataColumnParm("item_no", "货号", 150),
                    new DataColumnParm("sale_qnty", "数量", 40, AlignmentMethod.RightAlignment),
                    new DataColumnParm("source_price", "原价", 60, AlignmentMethod.RightAlignment),
                    new DataColumnParm("sale_price", "零售价", 60, AlignmentMethod.RightAlignment),
                    new DataColumnParm("vip_price", "会员价", 60, AlignmentMethod.RightAlignment),
                    new DataColumnParm("sale_money", "小计金额", 60, AlignmentMethod.RightAlignment)
                };

            return result;
        }

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            if (dgvFlow.CurrentRow == null)
            {
                // Returning before the base call leaves the dialog open and SheetNo empty.
                return;
            }
            _sheetNo = dgvFlow.CurrentRow.Cells["flow_no"].Value.TryStr().Trim();
            base.btnOK_Click(sender, e);
        }

        private void dgvFlow_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index is not a data row.
            if (e.RowIndex < 0)
            {
                return;
            }
            string sheetNo = dgvFlow["flow_no", e.RowIndex].Value.TryStr().Trim();
            // A blank number leaves the item grid showing the previous bill.
            if (sheetNo == string.Empty)
            {
                return;
            }

            dgvSaleFlow.DataSource = _hbBll.GetHungBillSaleRow(sheetNo);
        }

        private void FrmHungBill_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so these keys reach the form even while a grid has
            // focus.
            if (e.KeyCode == Keys.Enter)
            {
                btnOK.PerformClick();
                return;
            }
            if (e.KeyCode == Keys.D)
            {
                btnDel.PerformClick();
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                btnEsc.PerformClick();
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // A missing row and a blank number both become empty, giving one prompt.
            string sheetNo = dgvFlow.CurrentRow == null ? string.Empty : dgvFlow.CurrentRow.Cells["flow_no"].Value.TryStr().Trim();
            if (sheetNo == string.Empty)
            {
                MsgBox.Show("请选择需要删除的挂单号！");
                return;
            }

            if (MsgBox.ShowYesNo("是否删除挂单号[" + sheetNo + "]?") == DialogResult.Yes)
            {
                // The list is reloaded only when rows were deleted, but the empty check below runs
                // either way.
                if (_hbBll.DelHungBill(sheetNo) > 0)
                {
                    dgvFlow.DataSource = _hbBll.GetHungBill();
                }

                if (dgvFlow.RowCount <= 0)
                {
                    // Items are cleared and the form closed, so SheetNo stays empty after the last
                    // bill is deleted.
                    dgvSaleFlow.DtSource.Clear();
                    Close();
                }
            }
        }   
    }
}
