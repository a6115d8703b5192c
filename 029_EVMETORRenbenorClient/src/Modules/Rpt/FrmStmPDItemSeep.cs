/*
 * Builds a query form that lists items missed in a stock check. It lays out the result grid with
 * check lot, warehouse, item, stock quantity and cost price columns. It then turns the search
 * boxes into a SheetQueryParamsEntity. InitControls adds nothing here.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using Microsoft.Reporting.WinForms;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmStmPDItemSeep : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {
        public FrmStmPDItemSeep()
        {
            InitializeComponent();
            // Set after InitializeComponent, so this title replaces the one the designer assigns.
            this.Text = "漏盘商品表"; 
        }
       
        #region 生成datagridview 列
        protected override void InitGridViewColumns()
        {
            // Cleared first, so a repeated call rebuilds the column list instead of adding each
            // column a second time.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("sheet_no", "盘点批号", 120);
            dgvSearch.Add("branch_no", "仓库编码", 120);
            dgvSearch.Add("branch_name", "仓库名称", 120);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "商品规格", 120);
            dgvSearch.Add("stock_qty", "库存数量", 100,
                AlignmentMethod.Right, 
                true,
                GlobalFormatType.Qty, 
                PriceGrantType.YesSale);
            dgvSearch.Add("cost_price", "成本价", 100,
                AlignmentMethod.Right, false,
                GlobalFormatType.Price,
                PriceGrantType.Cost);
            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        #endregion

        /// <summary>
        /// 初始化控件同冻部份控件的内容，子窗口不用注册实践
        /// </summary>
        protected override void InitControls()
        {
        }

        /// <summary>
        /// 获取SQL条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Every filter gets "%" appended after trimming: item "123" becomes "123%", and an
            // empty box becomes just "%". The check lot number is carried in SupcustNo.
            // SubbranchNo comes from GVar.BranchNo, not from any control on the form.
            return new SheetQueryParamsEntity
            {
                ItemNo = this.ucscitemNo.Value.Trim() + "%",
                ItemClsNo = this.ucscClsNo.Value.Trim() + "%",
                SubbranchNo = GVar.BranchNo + "%",
                SupcustNo = this.ucscCheckNo.Value.Trim() + "%",
                BranchNo = this.ucBranchNo.Value.Trim() + "%"
            };
        }
    }
}
