/*
 * Replenishment-and-stock report form built on FrmRptQuery. It overrides three FrmRptQuery hooks:
 * one defines the result grid's columns, one sets a default date range, and one packs the
 * on-screen filters into a SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;

using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;

using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmDcmReplenishTraceStore : FrmRptQuery
    {
        public FrmDcmReplenishTraceStore()
        {
            InitializeComponent();
        }

        #region 页面初始化

        /// <summary>
        /// 初始化GridView的列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // The list is emptied before the columns are added, so the Add calls below define the
            // complete column set.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "发货仓库编码", 120);
            this.dgvSearch.Add("branch_name", "发货仓库名称", 140);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名", 120);
            this.dgvSearch.Add("item_clsname", "类别名称", 120);
            this.dgvSearch.Add("brand_name", "品牌名称", 120);
            this.dgvSearch.Add("item_size", "规格", 80);
            // The numeric columns are right-aligned and use Money formatting; only the price and
            // amount columns use PriceGrantType.InputPrice.
            this.dgvSearch.Add("sale_price", "零售价", 80, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.InputPrice);
            this.dgvSearch.Add("real_qty", "要货数量", 80, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Null);
            this.dgvSearch.Add("sub_amt", "要货金额", 80, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.InputPrice);
            this.dgvSearch.Add("stock_qty", "本店库存", 80, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Null);


            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化页面控件值，控件状态
        /// </summary>
        protected override void InitControls()
        {
            // The number of days comes from system parameter Report_Query_day, with "30" as the
            // default. Whatever SIString.TryInt returns replaces the initial 30.
            int param_day = 30;
            string day = GCommonBll.GetSysParm("000", "Report_Query_day", "30");
            param_day = SIString.TryInt(day);

            // The default range ends today and goes back the configured number of days. For
            // example, a value of 7 starts the range seven days before today.
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-param_day);
            this.ucdtEnd.DateValue = System.DateTime.Today;
        }

        #endregion


        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The start date is set to midnight and the end date to 23:59:59.997, so the whole end
            // day is included. The value .997 is the last time a SQL Server datetime can hold
            // before it rounds up to the next day.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = this.ucBranchNO.Value.Trim(),
                D_branchNo = this.ucDBranchNO.Value.Trim(),// 要货的门店编号
                ItemClsNo = this.ucClsNO.Value.Trim(),
                ItemNo = this.ucItemNO.Value.Trim(),
                BrandNo = this.ucBrandNO.Value.Trim()
            };

        }
    }
}
