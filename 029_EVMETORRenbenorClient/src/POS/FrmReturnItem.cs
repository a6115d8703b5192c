/*
 * Lets the cashier choose which lines of an original sale to return and how many of each, then
 * hands the chosen rows and any card-paid amount back to the caller. The constructor binds the
 * passed table to the grid, adding a select_flag column if it is missing, and keeps a copy as the
 * reference for sold quantities. Quantity edits are checked against that copy, clicks toggle the
 * flag between "1" and "0", and OK copies the flagged rows into RetDt. If the sale had an SAC
 * payment, its amount goes into RetSacAmt and OK is disabled, so "return all" is the remaining way
 * to confirm.
 */
using ColumnType = EVMETOR.ExControls.ColumnControl;
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmReturnItem : EVMETOR.FOOD.Base.FrmChild
    {
        /// <summary>
        /// 原单传人的数据集
        /// </summary>
        private DataTable _sourceDt;

        /// <summary>
        /// 退货商品集合
        /// </summary>
        private DataTable _retDt;

        /// <summary>
        /// 退货商品集合
        /// </summary>
        public DataTable RetDt
        {
            // Stays null until OK passes the database connection check; after that it holds only
            // the flagged rows, and it may be empty if nothing was selected.
            get { return _retDt; }
        }

        /// <summary>
        /// 退款卡金
        /// </summary>
        private decimal _retSacAmt = 0;

        /// <summary>
        /// 退款卡金
        /// </summary>
        public decimal RetSacAmt
        {
            // Zero unless the original sale has an SAC payflow, in which case it is the pay_amount
            // of the first such entry found.
            get { return _retSacAmt;}
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="dt"></param>
        public FrmReturnItem(DataTable dt)
        {
            InitializeComponent();

            dgvItem.ListColumn = GetSelectItemColums();
            global::EVMETOR.Renbenor.Client.POS.FrmBase.FrmPos.SetGridColumns(dgvItem, "FrmReturnItem", 1);

            // The column is added to the caller's own table, not a copy, so the caller's DataTable
            // gains select_flag too.
            if (!dt.Columns.Contains("select_flag"))
            {
                dt.Columns.Add(new DataColumn("select_flag", typeof(string)));
            }

            dgvItem.DataSource = dt;
            dgvItem.MultiSelect = true;
            dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            
            // The copy is taken after select_flag is added and before any edits, so it keeps the
            // sold quantities as the upper bound and reset value; lookups into it go by row index,
            // which is why sorting is turned off below.
            _sourceDt = dt.Copy();

            //去除手动排序功能
            foreach (DataGridViewColumn col in dgvItem.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            //查询是否由卡金付款
            SaleBillBll billBll = new SaleBillBll();
            // The first row's flow_no is used as the sale's flow number, so dt must contain at
            // least one row.
            List<t_rm_payflow> payflowList = billBll.GetPayflowListOrg(Global.GSale.StoreNo, dt.Rows[0]["flow_no"].ToString());
            if (payflowList != null && payflowList.Any(item => item.pay_way.Equals("SAC")))
            {
                t_rm_payflow sacPayFlow = payflowList.Find(item => item.pay_way.Equals("SAC"));

                _retSacAmt = sacPayFlow.pay_amount;
                // btnAllRet_Click calls btnOK_Click directly, so it still confirms while this
                // button is disabled.
                btnOK.Enabled = false;//由卡金付款的需要在调用退货窗口后直接进行退货处理
            }
        }

        /// <summary>
        /// 获得选择列
        /// </summary>
        /// <returns></returns>
        public List<DataColumnParm> GetSelectItemColums()
        {
            return new List<DataColumnParm> 
            {
                new DataColumnParm("select_flag", "选择",40,ColumnType.CheckBoxColumn),
                new DataColumnParm("item_no", "货号", 120),
                new DataColumnParm("item_name", "品名", 160),
                new DataColumnParm("sale_price", "售价",80,AlignmentMethod.LEFT,GlobalFormatType.MONEY),
                new DataColumnParm("sale_qnty", "退货数量", 80, AlignmentMethod.LEFT,GlobalFormatType.CNT5,false),
                new DataColumnParm("sale_money", "小计金额", 80, AlignmentMethod.LEFT,GlobalFormatType.CNT5)
            };
        }

        private void dgvItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            if (dgvItem.Columns[e.ColumnIndex].Name == "sale_qnty")
            {
                // Example: sold 3, entered 5 resets the cell to 3; entered 2 is kept.
                decimal qnty = dgvItem[e.ColumnIndex, e.RowIndex].Value.TryDec();

                // Zero is rejected as well as negatives, and the cell is then reset to the sold quantity.
                if (qnty <= 0)
                {
                    MsgBox.Show("数量必须大于等于0.00!");
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = _sourceDt.Rows[e.RowIndex]["sale_qnty"].TryDec();
                    return;
                }

                if (qnty > _sourceDt.Rows[e.RowIndex]["sale_qnty"].TryDec())
                {
                    MsgBox.Show("退货数量不能大于原单销售数量!");
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = _sourceDt.Rows[e.RowIndex]["sale_qnty"].TryDec();
                }
            }
        }

        private void btnAllRet_Click(object sender, EventArgs e)
        {
            //全退
            foreach (DataGridViewRow row in dgvItem.Rows)
            {
                // Every row is flagged, then the normal OK path runs, so all lines are returned
                // with their current quantities.
                row.Cells["select_flag"].Value = "1";
            }

            btnOK_Click(null, null);
        }

        /// <summary>确定</summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Commits any open cell edit, which also runs the CellEndEdit check, before the flags
            // and quantities are read.
            dgvItem.EndEdit();
            if (!GConn.CheckDBConnectForOperate("退货"))
                return;
            // Clone copies only the schema, so the result starts empty.
            _retDt = _sourceDt.Clone();
            for (int j = 0; j < dgvItem.Rows.Count; j++)
            {
                object val = dgvItem.Rows[j].Cells["select_flag"].Value;
                if (val.TryStr().Trim() == "1")
                {
                    // Rows come from the bound table rather than _sourceDt so edited return
                    // quantities carry over; index j matches because rows cannot be added, deleted
                    // or sorted.
                    _retDt.ImportRow((dgvItem.DataSource as DataTable).Rows[j]);
                }
            }
            if (_retDt.Rows.Count == 0)
            {
                MsgBox.Show("请选择需要退货商品！");
                return;
            }

            // Reached only when at least one row is flagged.
            base.btnOK_Click(sender, e);
        }

        private void dgvItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // Any value other than "1", including null, becomes "1".
            if (dgvItem.Columns[e.ColumnIndex].Name == "select_flag")
            {
                if (dgvItem[e.ColumnIndex, e.RowIndex].Value.TryStr() == "1")
                {
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = "0";
                }
                else
                {
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = "1";
                }
            }
        }
    }
}
