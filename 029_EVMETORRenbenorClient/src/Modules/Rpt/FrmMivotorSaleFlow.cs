/*
 * Builds the sales-flow report form on top of the shared report query base. InitControls sets the
 * default date range and branch, GetSqlWhereCondtions turns the filter controls into a
 * SheetQueryParamsEntity, InitGridViewColumns defines the result columns, and
 * CustomDataGridViewStyle colours return rows. Double-clicking a data row or pressing the added
 * toolbar button both go through PrintView, which opens a receipt preview for the current row's
 * flow_no. The base class decides when these overrides run. The code here expects each grid row to
 * be bound to a DataRowView that carries flow_no and sell_way.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorSaleFlow : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {
        public FrmMivotorSaleFlow()
        {
            InitializeComponent();

            //注册dgvSearch双击事件
            this.dgvSearch.CellDoubleClick += new DataGridViewCellEventHandler(dgvSearch_CellDoubleClick);
        }

        /// <summary>
        /// 单元格双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSearch_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 means the column header was double-clicked; returning here keeps
            // that from opening a preview for whichever row happens to be current.
            if (e.RowIndex < 0)
            {
                return;//双击表头，什么都不做
            }

            this.PrintView();
        }

        private void PrintView()
        {
            // An empty grid or a missing current row falls through to the "no print info" message
            // instead of reading a row.
            if (this.dgvSearch.Rows.Count > 0 && this.dgvSearch.CurrentRow != null)
            {
                // The number is read from the bound DataRowView rather than from the cell, and it
                // is trimmed. A blank flow_no returns silently, with no message and no preview.
                string flowNo = (this.dgvSearch.CurrentRow.DataBoundItem as DataRowView)["flow_no"].ToString().Trim();
                if (flowNo.Length == 0)
                {
                    return;
                }

                // The using block disposes the preview form once its modal dialog closes.
                using (FrmPOSPrintView flowPrintDoc = new FrmPOSPrintView(flowNo))
                {
                    flowPrintDoc.ShowDialog();
                }
            }
            else
            {
                MsgBox.Show("无打印信息!");
            }
        }

        protected void tlMain_Print1(object sender, EventArgs e)
        {
            this.PrintView();
        }

        protected override void LoadToolBar()
        {
            base.LoadToolBar();

            // The receipt-print button is appended after the base toolbar is built. Its Name is
            // set so the next lines can find it by key.
            ToolStripItem item = this.tlMain.Items.Add("小票打印(&O)", Resources.sheet_master_posprint, new EventHandler(tlMain_Print1));
            item.Name = "tliPrint1";
            // When there is no MenuModel the button stays enabled. It is disabled only when a menu
            // model exists and denies print rights.
            if (this.MenuModel != null && !this.MenuModel.GrantPrint)
            {
                this.tlMain.Items["tliPrint1"].Enabled = false;
            }
        }

        /// <summary>
        /// 初始化网格
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first means repeated calls rebuild the column list rather than adding
            // duplicate columns.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("flow_no", "单号", 150);
            dgvSearch.Add("oper_date", "销售时间", 120, AlignmentMethod.Center, false, GlobalFormatType.日期时间型);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("brand_name", "品牌名称", 100);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("sell_way", "销售方式", 100);
            // The extended overloads add alignment, a flag that is true here for quantity and
            // money and false for the price and rate columns, a format type, and for money and
            // price columns a price grant type.
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.数量型);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.金额型, PriceGrantType.售价);
            dgvSearch.Add("origin_money", "原价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.金额型, PriceGrantType.售价);
            dgvSearch.Add("discount_money", "折扣金额", 100, AlignmentMethod.Right, true, GlobalFormatType.金额型, PriceGrantType.售价);
            dgvSearch.Add("sale_price", "销售价", 100, AlignmentMethod.Right, false, GlobalFormatType.单价型, PriceGrantType.售价);
            dgvSearch.Add("source_price", "原售价", 100, AlignmentMethod.Right, false, GlobalFormatType.单价型, PriceGrantType.售价);
            dgvSearch.Add("sale_rate", "折扣率", 100, AlignmentMethod.Right, false, GlobalFormatType.折扣型);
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
            dgvSearch.Add("maf_add_price", "做法价", 100, AlignmentMethod.Right, false, GlobalFormatType.单价型, PriceGrantType.售价);
            dgvSearch.Add("maf_price_memo", "做法加价备注", 100);
            dgvSearch.Add("memo", "备注", 100);


            //设置Grid列
            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            this.btnExtQuery.Visible = true;

            //刚进入系统， 默认查询上30天记录
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The start date is today at midnight minus the configured day count. For example, if
            // the parameter is missing it defaults to "30", and on 2 Jan the start becomes 3 Dec
            // 00:00. The end date is set to today at midnight.
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = DateTime.Today;
            // The branch defaults to the current branch. The designer leaves this control
            // disabled, so users can change it only when flow_qry_oth_branch is "1".
            this.ucBranchNo.Value = GVar.BranchNo;

            string isSelctBranch = "0";
            isSelctBranch = GCommonBll.GetSysParm("000", "flow_qry_oth_branch", "0");

            if (isSelctBranch == "1")
            {
                this.ucBranchNo.isButtonEnable = true;
                this.ucBranchNo.isEnable = true;
            }
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            this.ucCardID.Focus();
            SheetQueryParamsEntity sqwe = new SheetQueryParamsEntity();
            // Both dates are formatted with seconds, so a midnight start becomes "yyyy-MM-dd
            // 00:00:00".
            sqwe.BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            sqwe.EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            sqwe.ItemNo = this.ucscitemNo.Value.Trim();
            sqwe.VipNo = this.ucVipNo.Value.Trim();
            sqwe.CardID = this.ucCardID.Value.Trim();
            sqwe.OperID = this.ucscOperId.Value.Trim();
            sqwe.SaleMan = this.ucscSaleman.Value.Trim();
            sqwe.FlowNo = this.ucSheetNo.Value.Trim();
            sqwe.ItemClsNo = this.ucscClsNo.Value.Trim();
            sqwe.BrandNo = this.ucscPPNo.Value.Trim();
            sqwe.PosNo = this.ucPosNo.Value.Trim();
            sqwe.Item_subno = this.ucscItemSubNo.Value.Trim();
            sqwe.SupcustNo = this.ucscSupcustNo.Value.Trim();

            sqwe.BranchNo = this.ucBranchNo.Value.Trim();
            // The sell-way combo text is mapped to a TransNo code: 全部 gives "%", 销售 gives "A", 退货
            // gives "B" and 赠送 gives "C". Any other text also gives "%", the same as 全部.
            if (this.cbSellWay.Text.Trim() == "全部")
            {
                sqwe.TransNo = "%";
            }
            else if (this.cbSellWay.Text.Trim() == "销售")
            {
                sqwe.TransNo = "A";
            }
            else if (this.cbSellWay.Text.Trim() == "退货")
            {
                sqwe.TransNo = "B";
            }
            else if (this.cbSellWay.Text.Trim() == "赠送")
            {
                sqwe.TransNo = "C";
            }
            else
            {
                sqwe.TransNo = "%";
            }

            return sqwe;
        }

        /// <summary>
        /// 自定义GridView样式
        /// </summary>
        public override void CustomDataGridViewStyle()
        {
            string sSell_way;
            foreach (DataGridViewRow r in this.dgvSearch.Rows)
            {
                // This compares the displayed sell_way text, so it must match the label 退货 rather
                // than the code "B" used in the query.
                sSell_way = r.Cells["sell_way"].Value.ToString();

                if (sSell_way == "退货")
                {
                    // Only the sell-way, quantity and money cells of a return row turn red; all
                    // other cells keep their default colour.
                    r.Cells["sell_way"].Style.ForeColor = System.Drawing.Color.Red;
                    r.Cells["sale_qnty"].Style.ForeColor = System.Drawing.Color.Red;
                    r.Cells["sale_money"].Style.ForeColor = System.Drawing.Color.Red;
                }
            }
        }
    }
}
