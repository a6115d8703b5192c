/*
 * Pick-up dialog for orders placed on a tablet, limited to the current store. The left grid lists
 * order numbers with card IDs. Selecting a row loads that order's items into the right grid. OK
 * (or Enter) publishes the selected order number as SheetNo and a copy of the item table as
 * DtChoice, then closes through the base handler. Delete removes an order from the store and from
 * the grid, and closes the form once no orders remain.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Client.POS.Bll.Base;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmPadGetOrder : FrmChild
    {

        #region 属性
        /// <summary>
        /// SheetNo and DtChoice are assigned only in btnOK_Click.
        /// </summary>
        public string SheetNo { get; set; }
        public DataTable DtChoice { get; set; }
        #endregion

        #region 变量
        private PadGetOrderBill _pgoBill = new PadGetOrderBill();
        #endregion


        public FrmPadGetOrder()
        {
            InitializeComponent();
        }

        private void FrmPadGetOrder_Load(object sender, EventArgs e)
        {
            dgvSaleFlow.ListColumn = GetSelectItemColums();
            this.dgvSaleFlow.SetDataGridViewColumns();
            dgvSaleFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            dgvFlow.ListColumn = GetSelectMasterColums();
            this.dgvFlow.SetDataGridViewColumns();
            dgvFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Single selection keeps CurrentRow as the one order whose items are shown and
            // returned.
            dgvFlow.MultiSelect = false;
                        
            //数据加载
            dgvFlow.DataSource = _pgoBill.GetPadOrderFlowNo(Global.GSale.StoreNo);

        }

        /// <summary>
        /// Columns for the order list; flow_no is the key read by the selection, OK and delete
        /// handlers.
        /// </summary>
        public List<DataColumnParm> GetSelectMasterColums()
        {
            List<DataColumnParm> list = new List<DataColumnParm>();
            list.Add(new DataColumnParm("flow_no", "单号", 120));
            list.Add(new DataColumnParm("card_id", "卡号ID", 120));
            return list;
        }

        /// <summary>
        /// 数据列
        /// </summary>
        /// <returns></returns>
        public List<DataColumnParm> GetSelectItemColums()
        {
            List<DataColumnParm> list = new List<DataColumnParm>();
            list.Add(new DataColumnParm("item_name", "品名", 150));
            list.Add(new DataColumnParm("item_no", "货号", 150));
            list.Add(new DataColumnParm("sale_qnty", "数量", 40, AlignmentMethod.Right));
            list.Add(new DataColumnParm("source_price", "原价", 60, AlignmentMethod.Right));
            return list;
        }

        #region 事件
        private void dgvFlow_SelectionChanged(object sender, EventArgs e)
        {
            // A blank flow_no returns early, so the right grid keeps the items of the previously
            // selected order.
            if (dgvFlow.Rows.Count <= 0) return;
            string sheetNo = SIString.TryStr(this.dgvFlow["flow_no", this.dgvFlow.CurrentRow.Index].Value).Trim();
            if (sheetNo == string.Empty) return;
            dgvSaleFlow.DataSource = _pgoBill.GetPadOrderSaleRow(Global.GSale.StoreNo, sheetNo);
        }

        private void FrmPadGetOrder_KeyDown(object sender, KeyEventArgs e)
        {
            // PerformClick routes Enter through the btnOK_Click override below.
            if (e.KeyCode == Keys.Return)
                btnOK.PerformClick();
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // With no current row nothing happens and the dialog stays open.
            if (dgvFlow.CurrentRow == null )
                return;

            SheetNo = SIString.TryStr(dgvFlow.CurrentRow.Cells["flow_no"].Value).Trim();
            // DtChoice holds whatever items were last loaded. After a blank flow_no this can be
            // another order's items.
            DtChoice = dgvSaleFlow.DtSource.Copy();

            base.btnOK_Click(sender, e);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (dgvFlow.Rows.Count == 0)
            {
                MsgBox.Show("没有任何单号！");
                return;
            }

            string flowNo = SIString.TryStr(this.dgvFlow.CurrentRow.Cells["flow_no"].Value).Trim();
            if (flowNo == string.Empty)
            {
                MsgBox.Show("请选择需要删除的单号！");
                return;
            }

            if (MsgBox.ShowYesNo("是否删除单号[" + flowNo + "]?") == DialogResult.Yes)
            {
                //不存在时也同样进行删除
                _pgoBill.DeletePadOrder(Global.GSale.StoreNo, flowNo);

                dgvFlow.Rows.RemoveAt(this.dgvFlow.CurrentRow.Index);
                if (dgvFlow.RowCount >= 1)
                {
                    // The selection moves to the first remaining row, so the item grid follows a
                    // valid order.
                    dgvFlow.CurrentCell = dgvFlow.Rows[0].Cells["flow_no"];
                    dgvFlow.Rows[0].Selected = true;
                }

                // After the last order is removed, the items are cleared and the form closes
                // without setting SheetNo or DtChoice.
                if (dgvFlow.RowCount <= 0)
                {
                    dgvSaleFlow.DtSource.Clear();
                    this.Close();
                }
            }           
        }

        #endregion
    }
}
