/*
 * Shows a report of cashier payment flow records by filling in hooks of the FrmRptQuery base form:
 * it defines the grid columns, sets default filter values, turns the condition controls into a
 * SheetQueryParamsEntity, and colours the result rows. An extra toolbar button and a double-click
 * on a grid row both call PrintView. PrintView opens a receipt print preview for the flow number
 * of the current row.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Model;
namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorPayFlow : FrmRptQuery
    {
        public FrmMivotorPayFlow() {
            InitializeComponent();
            // The grid's double-click event is wired here to the print preview.
            this.dgvSearch.CellDoubleClick += new DataGridViewCellEventHandler(dgvSearch_CellDoubleClick);
        }

        void dgvSearch_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header click, so double-clicking a column header does not open
            // a preview.
            if (e.RowIndex < 0) return;
            PrintView();
        }

        /// 打印小票，单据
        private void PrintView() {
            // A preview needs at least one row and a current row; otherwise a "no print
            // information" message is shown.
            if (dgvSearch.Rows.Count > 0 && dgvSearch.CurrentRow!=null)
            {
                // The current row is read as a DataRowView, so the grid must be bound to a data
                // view. A blank flow_no returns silently without any message.
                string flowNo = (dgvSearch.CurrentRow.DataBoundItem as DataRowView)["flow_no"].ToString().Trim();
                if (flowNo.Length == 0)
                {
                    return;
                }
                // The using block disposes the modal preview form once ShowDialog returns.
                using (EVMETOR.FOOD.Client.Modules.FrmPOSPrintView frm = new EVMETOR.FOOD.Client.Modules.FrmPOSPrintView(flowNo))
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                MsgBox.Show("无打印信息!");
            }
        }

        protected void tlMain_Print1(object sender, EventArgs e)
        {
            PrintView();
        }

        protected override void LoadToolBar() {
            base.LoadToolBar();
            // The button is added after the base toolbar items. Its name, tliPrint1, is what the
            // permission check below uses to find it.
            ToolStripItem pt1 = tlMain.Items.Add("小票打印(&O)", global::EVMETOR.FOOD.Client.Properties.Resources.sheet_master_posprint, tlMain_Print1);
            pt1.Name = "tliPrint1";
            // The button is disabled only when a menu model exists and denies print rights; a null
            // MenuModel leaves it enabled.
            if (this.MenuModel != null && !this.MenuModel.GrantPrint)
            {
                tlMain.Items["tliPrint1"].Enabled = false;
            }
        }

        protected override void InitGridViewColumns()
        {
            // The column list is cleared first so that rebuilding the columns does not duplicate
            // entries.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("flow_no", "单号", 150);
            dgvSearch.Add("oper_date", "销售时间", 120, AlignmentMethod.Left, false, GlobalFormatType.DateTimeSeconds);
            dgvSearch.Add("sell_way", "销售方式", 100);
            dgvSearch.Add("sale_amount", "单据金额", 100, AlignmentMethod.Right, false, GlobalFormatType.Commercial_With4Dec);
            dgvSearch.Add("pay_way", "付款方式", 100);
            dgvSearch.Add("coin_rate", "汇率", 100, AlignmentMethod.Right, false, GlobalFormatType.Currency);
            dgvSearch.Add("pay_amount", "付款金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Commercial_With4Dec);
            dgvSearch.Add("RMB_amount", "RMB金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Commercial_With4Dec);
            dgvSearch.Add("card_no", "付款卡(券)号", 100);
            dgvSearch.Add("vip_no", "会员卡号", 100);
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("vip_name", "会员姓名", 100);
            dgvSearch.Add("oper_id", "收银员", 100);
            dgvSearch.Add("oper_name", "收银员名称", 100);
            dgvSearch.Add("sale_man", "营业员", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("voucher_no", "退货单号", 100);
            dgvSearch.Add("memo", "备注", 100);
            dgvSearch.Add("remark", "结算备注", 100);
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            this.ucdtStart.DateValue = System.DateTime.Today.Date;
            // By default the range covers the whole current day, from midnight to 23:59:59.
            this.ucdtEnd.DateValue = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59");
            ucBranchNo.Value = GVar.BranchNo;
            string isEdit = "0";
            // The branch picker is disabled in the designer, so queries stay on GVar.BranchNo
            // unless the system parameter flow_qry_oth_branch, looked up under "000" with a
            // default of "0", is exactly "1".
            isEdit = EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "flow_qry_oth_branch", "0");
            if (isEdit == "1")
            {
                this.ucBranchNo.isButtonEnable = true;
                this.ucBranchNo.isEnable = true;
            }

        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            ucCardID.Focus();
            var parameters = new SheetQueryParamsEntity();
            // Both dates are formatted with seconds, so the default end time of 23:59:59 keeps the
            // last second of the day in range.
            parameters.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            parameters.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            parameters.ItemNo = ucscitemNo.Value.Trim();
            parameters.VipNo = ucVipNo.Value.Trim();
            parameters.CardID = ucCardID.Value.Trim();
            parameters.ItemClsNo = ucscClsNo.Value.Trim();
            parameters.OperID = ucscOperId.Value.Trim();
            parameters.SaleMan = ucscSaleman.Value.Trim();
            parameters.FlowNo = ucSheetNo.Value.Trim();
            parameters.BrandNo = ucscPPNo.Value.Trim();
            parameters.PosNo = ucPosNo.Value.Trim();
            parameters.PayWay = ucscPayWay.Value.Trim();
            parameters.SupcustNo = ucscPayWay.Value.Trim();
            parameters.BranchNo = ucBranchNo.Value.Trim();
            // The combo text maps to TransNo as follows: "销售" gives "A", "退货" gives "B", and "全部"
            // or any other text, including an empty selection, gives "%".
            if (cbSellWay.Text.Trim() == "全部")
            {
                parameters.TransNo = "%";
            }
            else if (cbSellWay.Text.Trim() == "销售")
            {
                parameters.TransNo = "A";
            }
            else if (cbSellWay.Text.Trim() == "退货")
            {
                parameters.TransNo = "B";
            }
            else {
                parameters.TransNo = "%";
            }
            return parameters;
        }

        public override void CustomDataGridViewStyle()
        {
            foreach (DataGridViewRow row in this.dgvSearch.Rows)
            {
                // Return rows ("退货") get a red sell way and a red payment amount.
                string sale_cate = row.Cells["sell_way"].Value.ToString();
                if (sale_cate == "退货")
                {
                    row.Cells["sell_way"].Style.ForeColor = Color.Red;
                    row.Cells["pay_amount"].Style.ForeColor = Color.Red;
                }
            }

            // Duplicate remarks are cleared only when the remark column exists and is visible.
            if (this.dgvSearch.Columns.Contains("remark") && dgvSearch.Columns["remark"].Visible)
            {
                // 去掉重复的remark
                for (int i = 0; i < dgvSearch.DtSource.Rows.Count; i++)
                {
                    // Each row is compared with every later row by lower-cased flow_no. When they
                    // match, the later row's remark is blanked in the underlying table. For
                    // example, with flow numbers "F1", "f1" and "F2", only the second row loses
                    // its remark, so each flow keeps its remark once, on its first row.
                    string flnoKey = dgvSearch.DtSource.Rows[i]["flow_no"].ToString().ToLower();
                    for (int j = i + 1; j < dgvSearch.DtSource.Rows.Count; j++)
                    {
                        string flnoKey2 = dgvSearch.DtSource.Rows[j]["flow_no"].ToString().ToLower();
                        if (flnoKey == flnoKey2)
                        {
                            dgvSearch.DtSource.Rows[j]["remark"] = string.Empty;
                        }
                    }
                }
            }
        }
    }
}
