/*
 * Drives a cashier payment-flow report built on FrmRptQuery, with one grid row per payment line of
 * a sale. The overrides supply the grid columns, the start-up values of the condition controls, a
 * SheetQueryParamsEntity built from the condition panel, and row styling for the loaded results. A
 * toolbar button or a double-click on a data row opens the receipt print view for the selected
 * row's flow_no. The start date depends on one system parameter, and whether the branch can be
 * changed depends on another.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorPayFlow : FrmRptQuery
    {
        public FrmMivotorPayFlow()
        {
            InitializeComponent();
            // Double-clicking a row is a shortcut for the same receipt preview as the toolbar
            // button.
            this.dgvSearch.CellDoubleClick += new DataGridViewCellEventHandler(dgvSearch_CellDoubleClick);
        }

        void dgvSearch_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex means the column header was clicked, so there is no row to
            // print.
            if (e.RowIndex < 0)
            {
                return;
            }
            PrintView();
        }
        /// <summary>
        /// 打印小票视图
        /// </summary>
        private void PrintView()
        {
            if (dgvSearch.Rows.Count > 0 && dgvSearch.CurrentRow != null)
            {
                // The sheet number comes from the bound DataRowView rather than the cell, so it
                // works even if the flow_no column is hidden or moved.
                string sSheet = ((dgvSearch.CurrentRow.DataBoundItem as DataRowView)["flow_no"]).ToString().Trim();
                // A row with a blank flow_no returns silently, without the "no print information"
                // message.
                if (sSheet.Length == 0)
                {
                    return;
                }
                // The preview is modal, and the using block disposes it once it closes.
                using (FrmPOSPrintView f = new FrmPOSPrintView(sSheet))//打开小票打印视图
                {
                    f.ShowDialog();
                }
            }
            else
            {
                MsgBox.Show("无打印信息!");
            }
        }
        /// <summary>
        /// 打印小票快捷方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void tlMain_Print1(object sender, EventArgs e)
        {
            PrintView();
        }
        /// <summary>
        /// 增加打印快捷方式按钮
        /// </summary>
        protected override void LoadToolBar()
        {
            // The base toolbar is built first, so this button is added after the inherited items.
            base.LoadToolBar();
            ToolStripItem tliPrint1 = this.tlMain.Items.Add("小票打印(&O)", global::EVMETOR.Renbenor.Client.Properties.Resources.sheet_master_posprint, tlMain_Print1);
            tliPrint1.Name = "tliPrint1";
            // The button is disabled only when a menu model exists and lacks the print grant; with
            // no menu model it stays enabled.
            if (this.MenuModel != null && !MenuModel.GrantPrint)
            {
                this.tlMain.Items["tliPrint1"].Enabled = false;
            }
        }
        //列
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("flow_no", "单号", 150);
            dgvSearch.Add("oper_date", "销售时间", 120, AlignmentMethod.Center, false, GlobalFormatType.DateTime);
            dgvSearch.Add("sell_way", "销售方式", 100);
            dgvSearch.Add("sale_amount", "单据金额", 100, AlignmentMethod.Right, false, GlobalFormatType.AmtCno);
            dgvSearch.Add("pay_way", "付款方式", 100);
            dgvSearch.Add("coin_rate", "汇率", 100, AlignmentMethod.Right, false, GlobalFormatType.Rate);
            dgvSearch.Add("pay_amount", "付款金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtCno);
            dgvSearch.Add("RMB_amount", "RMB金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmtCno);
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

            // This runs after the column list is filled, using the form name and 1, so it sees the
            // full list defined above.
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // Overrides the designer's ShowName = true for the pay-way picker.
            this.ucscPayWay.ShowName = false;
            base.btnExtQuery.Visible = true;
            // The start date reaches back Report_Query_day days, defaulting to "30". For example,
            // on the 31st with 30 days it starts on the 1st at midnight.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            this.ucdtEnd.DateValue = DateTime.Today;
            this.ucBranchNo.Value = GVar.BranchNo;
            string flow_qry_oth_branch = "0";
            flow_qry_oth_branch = GCommonBll.GetSysParm("000", "flow_qry_oth_branch", "0");
            // The designer leaves the branch picker disabled, so users see only their own branch
            // (GVar.BranchNo) unless flow_qry_oth_branch is "1".
            if (flow_qry_oth_branch == "1")
            {
                this.ucBranchNo.isButtonEnable = true;
                this.ucBranchNo.isEnable = true;
            }
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Moves focus off the other condition controls before their values are read.
            this.ucCardID.Focus();
            SheetQueryParamsEntity ep = new SheetQueryParamsEntity();
            //日期
            ep.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            ep.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss");

            ep.ItemNo = ucscitemNo.Value.Trim();
            ep.VipNo = ucVipNo.Value.Trim();
            ep.CardID = ucCardID.Value.Trim();
            ep.ItemClsNo = ucscClsNo.Value.Trim();
            ep.OperID = ucscOperId.Value.Trim();
            ep.SaleMan = ucscSaleman.Value.Trim();
            ep.FlowNo = ucSheetNo.Value.Trim();
            ep.BrandNo = ucscPPNo.Value.Trim();
            ep.PosNo = ucPosNo.Value.Trim();
            ep.PayWay = ucscPayWay.Value.Trim();
            // SupcustNo receives the pay-way code, the same value as PayWay.
            ep.SupcustNo = ucscPayWay.Value.Trim();
            ep.BranchNo = ucBranchNo.Value.Trim();
            // Maps the sell-way choice to a transaction code: 销售 gives "A" and 退货 gives "B". 全部,
            // an empty selection or any other text gives "%".
            if (this.cbSellWay.Text.Trim() == "全部")
                ep.TransNo = "%";
            else if (this.cbSellWay.Text.Trim()=="销售")
                ep.TransNo = "A";
            else if (this.cbSellWay.Text.Trim()=="退货")
                ep.TransNo ="B";
            else 
              ep.TransNo = "%";
            return ep;
        }

        public override void CustomDataGridViewStyle()
        {
            foreach (DataGridViewRow dr in dgvSearch.Rows)
            {
                string sellway = dr.Cells["sell_way"].Value.ToString();
                // For return rows, the sell-way and payment-amount cells are shown in red.
                if (sellway == "退货")
                {
                    dr.Cells["sell_way"].Style.ForeColor = System.Drawing.Color.Red;
                    dr.Cells["pay_amount"].Style.ForeColor = System.Drawing.Color.Red;
                }
            }
            // When a visible remark column exists, only the first row of each sheet keeps its
            // remark, so a merged cell does not repeat it. Flow numbers are compared
            // case-insensitively: for rows "S1", "s1", "S2", only the second row's remark is
            // cleared. Every pair of rows is compared, so the cost grows with the square of the
            // row count.
            if (dgvSearch.Columns.Contains("remark") && dgvSearch.Columns["remark"].Visible)
            {
                for (int i = 0; i < dgvSearch.DtSource.Rows.Count; i++)
                {
                    //合并单元格处理，备注不能有相同的                           
                    string sheet = dgvSearch.DtSource.Rows[i]["flow_no"].ToString().ToLower();
                    for (int j = i + 1; j < dgvSearch.DtSource.Rows.Count; j++)
                    {
                        string sheet2 = dgvSearch.DtSource.Rows[j]["flow_no"].ToString().ToLower();
                        if (sheet == sheet2)
                        {
                            dgvSearch.DtSource.Rows[j]["remark"] = string.Empty;
                        }
                    }
                }
            }
        }
    }
}
