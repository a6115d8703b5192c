/*
 * Shows the list of hung bills and lets the operator pick or delete one. The constructor builds
 * both grids' columns and fills the left grid from HungBillBll. Entering a left-grid row loads
 * that bill's sale lines into the right grid and into _dtHungBill. OK stores the chosen flow_no in
 * SheetNo before the base handler closes the form with DialogResult.OK. Delete checks the
 * operator's grant and asks for confirmation, then removes the bill, logs its lines from
 * _dtHungBill and reloads the list.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    public partial class FrmHungBill : FrmChild
    {
        HungBillBll _hbBll = new HungBillBll();
        /// <summary>
        /// Stays empty unless OK ran with a row selected, so callers should read SheetNo only after
        /// an OK result.
        /// </summary>
        private string _sheetNo = string.Empty;

        public string SheetNo
        {
            get { return _sheetNo; }
        }

        /// <summary>
        /// Holds the sale lines of the row entered last; btnDel_Click reads it to log what it
        /// deletes, so it must stay in step with RowEnter.
        /// </summary>
        private DataTable _dtHungBill = new DataTable();
        public FrmHungBill()
        {
            InitializeComponent();

            //销售单明细
            dgvSaleFlow.ListColumn = GetSelectItemColums();
            dgvSaleFlow.SetDataGridViewColumns();
            dgvSaleFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            //挂单
            dgvFlow.ListColumn = GetSelectMasterColums();
            dgvFlow.SetDataGridViewColumns();
            dgvFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // With single selection, CurrentRow is the only bill that OK or Delete acts on.
            dgvFlow.MultiSelect = false;

            //得到所有挂单数据
            dgvFlow.DtSource = _hbBll.GetHungBill();
            dgvFlow.DataBind();
        }

        /// <summary>
        /// 得到主表字段
        /// </summary>
        /// <returns></returns>
        public List<object> GetSelectMasterColums()
        {
            return new List<object>()
            {
                new DataColumnParm("flow_no", "挂单号", 60)
            };


        }

        /// <summary>
        /// 得到从表字段
        /// </summary>
        /// <returns></returns>
        public List<object> GetSelectItemColums()
        {
            return new List<object>()
            {
                new DataColumnParm("item_name", "品名", 150),
                new DataColumnParm("item_no", "货号", 150),
                new DataColumnParm("sale_qnty", "数量", 40, AlignmentMethod.MiddleRight),
                new DataColumnParm("source_price", "原价", 60, AlignmentMethod.MiddleRight),
                new DataColumnParm("sale_price", "零售价", 60, AlignmentMethod.MiddleRight),
                new DataColumnParm("vip_price", "会员价", 60, AlignmentMethod.MiddleRight),
                new DataColumnParm("sale_money", "小计金额", 60, AlignmentMethod.MiddleRight),
            };
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // With no current row the dialog stays open and SheetNo keeps its old value.
            if (dgvFlow.CurrentRow == null)
            {
                return;
            }
            this._sheetNo = SIString.TryStr(dgvFlow.CurrentRow.Cells["flow_no"].Value).Trim();
            base.btnOK_Click(sender, e);//销毁窗体并且返回DialogResult.OK
        }

        /// <summary>
        /// 根据挂单号查询销售单信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvFlow_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index means no data row was entered, so there is nothing to load.
            if (e.RowIndex < 0)
            {
                return;
            }
            string flowNo = SIString.TryStr(dgvFlow["flow_no", e.RowIndex].Value).Trim();
            // An empty flow_no leaves the right grid showing the previous bill's lines.
            if (flowNo == string.Empty)
            {
                return;
            }
            _dtHungBill = _hbBll.GetHungBillSaleRow(flowNo);
            dgvSaleFlow.DtSource = _dtHungBill;
            dgvSaleFlow.DataBind();
        }

        private void FrmHungBill_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so these keys reach it before the focused grid; a
            // plain D with no modifier also triggers Delete.
            if (e.KeyCode == Keys.Enter)//显示挂单信息，视为选中该挂单单号
            {
                btnOK.PerformClick();
            }
            else if (e.KeyCode == Keys.D)
            {
                btnDel.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnEsc.PerformClick();
            }
        }

        /// <summary>
        /// 挂单删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            string flowNo = dgvFlow.CurrentRow == null ? string.Empty : SIString.TryStr(dgvFlow.CurrentRow.Cells["flow_no"].Value).Trim();
            if (flowNo == string.Empty)
            {
                MsgBox.Show("请选择需要删除的挂单号！");
                return;
            }

            // PosCheckGrant takes the operator by ref, so a copy is passed to keep GSale.Operator
            // unchanged whatever the check does to it.
            t_sys_operator copyOper = GSale.Operator.Clone() as t_sys_operator;//深拷贝一个操作员
            if (!GFunc.PosCheckGrant(ref copyOper, PosGrant.HB_Del))//询问权限
            {
                return;
            }
            if (MsgBox.ShowYesNo("是否删除挂单号[" + flowNo + "]?") == System.Windows.Forms.DialogResult.Yes)
            {
                // Lines are logged and the list reloaded only when the delete reports at least one
                // affected row.
                if (_hbBll.DelHungBill(flowNo) > 0)
                {
                    // Single quotes are doubled for the DataTable filter syntax, so a number A'1
                    // becomes the filter flow_no = 'A''1'.
                    DataRow[] rowsItem = _dtHungBill.Select("flow_no = '" + flowNo.Replace("'", "''") + "'");
                    if (rowsItem.Length > 0)
                    {
                        foreach (DataRow row in rowsItem)
                        {
                            // Writes one log entry per sale line, carrying its item_no, sale_money
                            // and sale_price.
                            GLog.WritePosOperLog("GDJ", false, SIString.TryStr(row["item_no"]), SIString.TryDec(row["sale_money"])
                                           , SIString.TryDec(row["sale_price"]), string.Empty, string.Empty, "挂单删除",
                                           string.Empty);
                        }
                    }
                    dgvFlow.DtSource = _hbBll.GetHungBill();
                    dgvFlow.DataBind();
                }

                // This runs even when the delete affected no rows; once no bills remain, the
                // detail grid is emptied and the dialog closes.
                if (dgvFlow.RowCount <= 0)
                {
                    dgvSaleFlow.DtSource.Clear();
                    dgvSaleFlow.DataBind();
                    this.Close();
                }
            }
        }
    }
}
