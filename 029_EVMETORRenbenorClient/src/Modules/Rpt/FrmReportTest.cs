/*
 * A report query form built on FrmRptQuery that adds one item number box to the condition panel,
 * sets up ten result grid columns and passes the trimmed item number as the query condition. The
 * three overrides are hooks of the base form; none calls another, so when they run is set by
 * FrmRptQuery.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 报表TEST表窗体
    /// </summary>
    public partial class FrmReportTest : Client.FormBase.FrmRptQuery
    {
        public FrmReportTest()
        {
            // This creates ucItemNo and adds it to pnlCondition, so it must run before
            // GetSqlWhereCondtions reads ucItemNo.Value.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化界面控件
        /// </summary>
        protected override void InitControls()
        {
            //查询按钮位置
            this.btnSearch.Location = new System.Drawing.Point(593, 53);
        }

        /// <summary>
        /// 初始化列表Datagridview列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding the ten columns twice.
            this.dgvSearch.ListColumn.Clear();

            this.dgvSearch.Add("item_no", "货号", 80);
            this.dgvSearch.Add("item_name", "品名", 200);
            this.dgvSearch.Add("main_supcust", "供应商", 200);
            this.dgvSearch.Add("item_subno", "简码", 100);
            this.dgvSearch.Add("item_subname", "简码名称", 200);
            // The two price columns, base_price and price, are right-aligned, money-formatted and
            // tied to the SalePrice grant type.
            this.dgvSearch.Add("base_price", "批发价", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.SalePrice);
            this.dgvSearch.Add("item_clsno", "类别编码", 100);
            this.dgvSearch.Add("item_brand", "品牌编码", 100);
            this.dgvSearch.Add("unit_no", "单位", 100);
            this.dgvSearch.Add("price", "价格", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.SalePrice);

            // This runs after all columns are added so the base form gets the full list; this.Name
            // is "FrmReportTest", as set in the designer.
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 查询条件绑定对象赋值
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();
            // The designer sets Value to "", so an empty box gives an empty ItemNo; no other
            // condition field is set.
            entity.ItemNo = this.ucItemNo.Value.Trim();
            return entity;
        }
    }
}
