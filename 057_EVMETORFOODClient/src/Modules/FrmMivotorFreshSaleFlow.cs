/*
 * Fills in the hooks of the report query base form for a sales detail list whose query carries the
 * IsFresh flag. InitControls sets the default filters, GetSqlWhereCondtions turns them into a
 * SheetQueryParamsEntity, InitGridViewColumns defines the result columns, and
 * CustomDataGridViewStyle colours return rows. The toolbar button added in LoadToolBar and a cell
 * double-click both lead to PrintView, which opens a receipt preview for the current row's
 * flow_no.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.Properties;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 鲜榨销售明细查询
    /// </summary>
    public partial class FrmMivotorFreshSaleFlow : FrmRptQuery
    {
        public FrmMivotorFreshSaleFlow()
        {
            InitializeComponent();
            // Double-clicking a row's cell (not a header) reprints the current row's receipt, the
            // same as the toolbar button.
            dgvSearch.CellDoubleClick += new DataGridViewCellEventHandler(dgvSearch_CellDoubleClick);
        }

        private void dgvSearch_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column header cells report a RowIndex of -1, so a double-click on a header does
            // nothing.
            if (e.RowIndex < 0) return;
            PrintView();
        }

        private void PrintView()
        {
            // Printing needs both a non-empty grid and a selected row; if either is missing, a "no
            // print information" message box is shown.
            if (dgvSearch.Rows.Count > 0 && dgvSearch.CurrentRow != null)
            {
                DataRowView rowView = dgvSearch.CurrentRow.DataBoundItem as DataRowView;
                string flowNO = rowView["flow_no"].ToString().Trim();
                // A blank flow number returns without any message, unlike the empty-grid case.
                if (flowNO.Length == 0)
                {
                    return;
                }
                // The using block disposes the preview form once its modal dialog closes.
                using (FrmPOSPrintView frmPrintView = new FrmPOSPrintView(flowNO))
                {
                    frmPrintView.ShowDialog();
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

        /// <summary>
        /// 工具栏添加
        /// </summary>
        protected override void LoadToolBar()
        {
            base.LoadToolBar();
            //新增“打印”
            var toolStripItem = tlMain.Items.Add("小票打印(&O)", Resources.sheet_master_posprint, new EventHandler(tlMain_Print1));
            toolStripItem.Name = "tliPrint1";
            // The button is always added, but it is disabled when the menu's print grant is false;
            // a null MenuModel leaves it enabled.
            if (MenuModel != null && !MenuModel.GrantPrint)
            {
                // The lookup uses the Name assigned just above, so the two strings must stay
                // identical.
                tlMain.Items["tliPrint1"].Enabled = false;
            }        
        }
        protected override void InitGridViewColumns()
        {
            // Clearing first means that calling this again rebuilds the column list instead of
            // appending duplicate columns.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("flow_no", "单号", 150);
            dgvSearch.Add("oper_date", "销售时间", 120, AlignmentMethod.Center, colFormatType: GlobalFormatType.DateTime);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("brand_name", "品牌名称", 100);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("sell_way", "销售方式", 100);
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true, colFormatType: GlobalFormatType.Qnty);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, colFormatType: GlobalFormatType.Money, grantType: PriceGrantType.Grant);
            dgvSearch.Add("origin_money", "原价金额", 100, AlignmentMethod.Right, true, colFormatType: GlobalFormatType.Money, grantType: PriceGrantType.Grant);
            dgvSearch.Add("discount_money", "折扣金额", 100, AlignmentMethod.Right, true, colFormatType: GlobalFormatType.Money, grantType: PriceGrantType.Grant);
            dgvSearch.Add("sale_price", "销售价", 100, AlignmentMethod.Right, colFormatType: GlobalFormatType.Price, grantType: PriceGrantType.Grant);
            dgvSearch.Add("source_price", "原售价", 100, AlignmentMethod.Right, colFormatType: GlobalFormatType.Price, grantType: PriceGrantType.Grant);
            dgvSearch.Add("sale_rate", "折扣率", 100, AlignmentMethod.Right, colFormatType: GlobalFormatType.Rate);
            dgvSearch.Add("oper_id", "收银员", 100);
            dgvSearch.Add("oper_name", "收银员名称", 100);
            dgvSearch.Add("sale_man", "营业员", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("card_no", "会员卡号", 100);
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("vip_name", "会员姓名", 100);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("main_supcust", "供应商编码", 100);
            dgvSearch.Add("sup_name", "供应商名称", 100);
            dgvSearch.Add("spec_flag", "特价类型", 100);
            dgvSearch.Add("plan_no", "促销方案", 100);
            base.SetDataGridViewColumns(this.dgvSearch, Name, 1);   
        }

        protected override void InitControls()
        {
            this.ucdtStart.DateValue = DateTime.Today.Date;
            // Today's date text is joined with 23:59:59 and parsed back, so together with the
            // start value of midnight the default range covers the whole current day.
            ucdtEnd.DateValue = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59");
            ucBranchNo.Value = GVar.BranchNo;
            var flow_qry_oth_branch = "0";
            // Only the exact value "1" unlocks the branch picker; with any other value it stays
            // disabled, as the designer leaves it, and the query remains on GVar.BranchNo.
            flow_qry_oth_branch = GCommonBll.GetSysParm("000", "flow_qry_oth_branch", "0");
            if (flow_qry_oth_branch == "1")
            {
                ucBranchNo.isButtonEnable = true;
                ucBranchNo.isEnable = true;
            }
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates are formatted with seconds, so the end value keeps its :59 seconds even
            // though the pickers show only minutes; the item and branch codes are trimmed, so
            // padded input still matches.
            SheetQueryParamsEntity ent = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                ItemNo = ucscitemNo.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim(),
                IsFresh = true
            };
            return ent;
        }

        public override void CustomDataGridViewStyle()
        {
            foreach (DataGridViewRow row in dgvSearch.Rows)
            {
                // Only rows whose sell_way text is exactly "退货" (return) are changed; their sell
                // way, quantity and money cells turn red, and every other row keeps the default
                // colour.
                var sellWay = row.Cells["sell_way"].Value.ToString();
                if (sellWay == "退货")
                {
                    row.Cells["sell_way"].Style.ForeColor = Color.Red;
                    row.Cells["sale_qnty"].Style.ForeColor = Color.Red;
                    row.Cells["sale_money"].Style.ForeColor = Color.Red;
                }
            }
        }
    }
}
