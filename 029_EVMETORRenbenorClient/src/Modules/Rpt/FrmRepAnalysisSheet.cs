/*
 * Builds the filter values for a stock and sales analysis report on top of the FrmRptQuery base
 * form. InitGridViewColumns sets the result grid's columns, InitControls sets the starting state
 * of the search controls, and GetSqlWhereCondtions reads those controls into a
 * SheetQueryParamsEntity. The branch is preset from GVar.BranchNo and cannot be edited, because
 * the designer disables that control.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;


namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmRepAnalysisSheet : FrmRptQuery
    {
        public FrmRepAnalysisSheet()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the column list instead of adding a
            // second copy of every column.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("item_clsno0", "大类编码", 100);
            dgvSearch.Add("item_kbname", "大类名称", 120);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_brandname", "品牌", 120);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "商品名称", 200);
            dgvSearch.Add("po_cycle", "送货周期", 80, AlignmentMethod.右对齐, false, GlobalFormatType.不格式化, PriceGrantType.None);
            dgvSearch.Add("purchase_spec", "进货规格", 80, AlignmentMethod.右对齐, false, GlobalFormatType.不格式化, PriceGrantType.None);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("item_size", "规格", 80, AlignmentMethod.右对齐, false, GlobalFormatType.不格式化, PriceGrantType.None);
            // The columns from here on are right-aligned quantity figures, passed true where the
            // descriptive columns before them pass false.
            dgvSearch.Add("stock_qty", "当前存量", 100, AlignmentMethod.右对齐, true, GlobalFormatType.不格式化, PriceGrantType.None);
            dgvSearch.Add("prev_week_saleqty", "上周销量", 120, AlignmentMethod.右对齐, true, GlobalFormatType.不格式化, PriceGrantType.None);
            dgvSearch.Add("avg_4week_saleqty", "四周平均", 120, AlignmentMethod.右对齐, true, GlobalFormatType.不格式化, PriceGrantType.None);
            dgvSearch.Add("cur_week_saleqty", "本周销量", 120, AlignmentMethod.右对齐, true, GlobalFormatType.不格式化, PriceGrantType.None);
            dgvSearch.Add("route_qty", "在途量", 120, AlignmentMethod.右对齐, true, GlobalFormatType.不格式化, PriceGrantType.None);
            dgvSearch.Add("safe_qty", "安全库存", 120, AlignmentMethod.右对齐, true, GlobalFormatType.不格式化, PriceGrantType.None);
            dgvSearch.Add("can_sele_days", "可售天数", 120, AlignmentMethod.右对齐, true, GlobalFormatType.不格式化, PriceGrantType.None);
            dgvSearch.Add("advise_stock", "建议订量", 120, AlignmentMethod.右对齐, true, GlobalFormatType.不格式化, PriceGrantType.None);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            this.btnExtQuery.Visible = false;
            // The branch control is disabled in the designer, so this value is the only branch the
            // query can use.
            this.ucBranchNo.Value = GVar.BranchNo;
            this.chkZero.Checked = true;
        }

        /// <summary>
        /// Every text value is trimmed. The category code is the only value turned into a pattern;
        /// the others are passed as typed.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sqlEntity = new SheetQueryParamsEntity();
            sqlEntity.BranchNo = ucBranchNo.Value.Trim();
            sqlEntity.ItemNo = ucscitemNo.Value.Trim();
            // An empty category becomes "%", so no category filter is applied.
            if (string.IsNullOrEmpty(this.ucscClsNo.Value.Trim()))
                sqlEntity.ItemClsNo = "%";
            else
            {
                //不查询子类别flag为真：只能查自己编码所在单据所在类别数据
                //不查询子类别flag为假：可以查询自己编码所在单据所在类别数据及其子类别数据
                if (this.chkQueryChildCls.Checked)
                {
                    // The checkbox is labelled "do not search child categories" and starts
                    // checked, so by default only the exact code is kept. For example, "01" stays
                    // "01".
                    sqlEntity.ItemClsNo = this.ucscClsNo.Value.Trim();
                }
                else
                {
                    // With the box unchecked, the code gets a trailing wildcard. For example, "01"
                    // becomes "01%", which also covers child codes such as "0101".
                    sqlEntity.ItemClsNo = this.ucscClsNo.Value.Trim() + "%";
                }
            }
            sqlEntity.Item_subno = ucscItemSubno.Value.Trim();
            sqlEntity.SupcustNo = ucscSupcustNo.Value.Trim();
            sqlEntity.BrandNo = ucscPPNo.Value.Trim();
            return sqlEntity;
        }

        protected override void LoadToolBar()
        {
            base.LoadToolBar();    
        }
    }
}
