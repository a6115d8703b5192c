/*
 * Stock in/out summary query form built on FrmRptQuery. It defines grouped and merged grid columns
 * and defaults the date range from a system parameter. It then turns the item, self-code, document
 * type, category, brand, supplier and warehouse fields into pattern strings in a
 * SheetQueryParamsEntity. The base class drives these overrides, and none of them is called here.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;


namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmStmIOSumary : Client.FormBase.FrmRptQuery
    {
        public FrmStmIOSumary()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so it replaces the designer's title.
            this.Text = "出入库汇总";
        }
        #region
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_clsno", "区域", 60);
            dgvSearch.Add("branch_no", "仓库编码", 100);
            dgvSearch.Add("branch_name", "仓库名称", 100);



            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            // Quantity and amount columns set the boolean flag to true, while the two
            // average-price columns pass false. Inbound price columns use PurchasePrice and
            // outbound ones use RetailPrice.
            dgvSearch.Add("in_qty", "进项数量", 100,
                AlignmentMethod.Right,true ,GlobalFormatType.Quantity,PriceGrantType.None);
            dgvSearch.Add("in_price", "进项均价", 100,
                AlignmentMethod.Right, false ,GlobalFormatType.Price, PriceGrantType.PurchasePrice);
            dgvSearch.Add("in_amt", "进项金额", 100,
            AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.PurchasePrice);


            dgvSearch.Add("out_qty", "出项数量", 100,
                AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.None);
            dgvSearch.Add("out_price", "出项均价", 100,
                AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.RetailPrice);

            dgvSearch.Add("out_amt", "出项金额", 100,
                AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.RetailPrice);

            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("brand_name", "品牌名称", 100);
            dgvSearch.Add("trans_name", "摘要", 100);


            // Rows group on warehouse code plus item number. The merge list also takes in the name
            // columns shown beside those codes.
            GroupColumns = new string[] {"branch_no", "item_no"};
            MergeColumns = new string[] {"branch_no", "branch_name", "item_no", "item_name" };

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        /// <summary>
        /// 初始化控制项
        /// </summary>
        protected override void InitControls()
        {
            // The designer places btnExtQuery in the condition panel, but it is only shown once
            // this line runs.
            this.btnExtQuery.Visible = true;
            #region 1.查询起止日期
            // With a parsed value of 30, the start is today minus 30 days and the end is today.
            int iDay = SIString.TryInt(BLL.GCommonBll.GetSysParm("000"
                                    , "Report_Query_day"
                                    , "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-iDay);
            ucdtEnd.DateValue = DateTime.Today;
            #endregion
        }
    
           
        #endregion

        /// <summary>
        /// 根据条件获取查询条件实体
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sqlProperty = new SheetQueryParamsEntity();

           
            // The start is pinned to midnight and the end to 23:59:59.997 of the chosen day, so a
            // whole-day range is kept whatever time the pickers hold.
            sqlProperty.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00");
            sqlProperty.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997");
            // Item number and self-code get a '%' on both sides, and the other codes get a
            // trailing '%'. An empty field therefore becomes "%%" or "%".
            sqlProperty.ItemNo = '%'+ucscitemNo.Value.Trim()+'%';
            // OperID takes the self-code field's value.
            sqlProperty.OperID = '%' + ucscItemSubno.Value.Trim() +'%';
            sqlProperty.TransNo = ucscTransNo.Value.Trim() + '%';
            sqlProperty.ItemClsNo = ucscClsNo.Value.Trim() + '%';
            sqlProperty.BrandNo = ucscPPNo.Value.Trim() + '%';
            sqlProperty.SupcustNo = ucscSupcustNo.Value.Trim() + '%';
            sqlProperty.BranchNo = ucBranchNo.Value.Trim() + '%';
            return sqlProperty;
        }
    }
}
