/*
 * Sets up a promotion-price report query form by overriding three hooks of the report query base
 * form. One defines the result grid columns, each bound to a result field name. One sets the
 * default date range from a system parameter, and one packs the condition controls into a query
 * parameter object.
 */
#region

using System;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

#endregion

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorSpecPm : Client.FormBase.FrmRptQuery
    {
        public FrmMivotorSpecPm()
        {
            Text = "量贩价促销查询";
            InitializeComponent();
        }


        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the column list instead of appending
            // duplicates.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("sheet_no", "单号", 120);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("branch_no", "分店编码", 80);
            dgvSearch.Add("branch_name", "分店名称", 80);
            dgvSearch.Add("special_type", "促销类型", 100);
            dgvSearch.Add("sort_no", "组号", 60);
            dgvSearch.Add("vip_type", "会员类型", 100);
            dgvSearch.Add("spe_price", "促销价", 100, EVMETOR.ExControls.AlignmentMethod.Right, false,
                EVMETOR.ExControls.GlobalFormatType.Price);
            dgvSearch.Add("discount", "扣率", 100, EVMETOR.ExControls.AlignmentMethod.Right, false,
                EVMETOR.ExControls.GlobalFormatType.Discount);
            dgvSearch.Add("sale_price", "零售价", 100, EVMETOR.ExControls.AlignmentMethod.Right, false,
                EVMETOR.ExControls.GlobalFormatType.Price);
          
            dgvSearch.Add("start_date", "起始日期", 120);
            dgvSearch.Add("end_date", "结束日期", 120);
            dgvSearch.Add("c_week", "生效星期", 80);
            dgvSearch.Add("sold_qty", "全场已售", 100, EVMETOR.ExControls.AlignmentMethod.Right, true,
                EVMETOR.ExControls.GlobalFormatType.Qty);
            dgvSearch.Add("main_supcust", "主供应商", 100);
            dgvSearch.Add("sup_name", "主供应商名称", 100);
            dgvSearch.Add("reach_val", "买满", 100);
            dgvSearch.Add("add_val", "增加", 100);
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }
        protected override void InitControls()
        {

            // The look-back length comes from system parameter Report_Query_day under code "000",
            // falling back to "30"; with 30, the start date is today minus 30 days. These values
            // replace the fixed dates the designer assigns.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            // DateTime.Today carries a midnight time, so the end value holds no time of day when
            // it leaves this method.
            ucdtEnd.DateValue = DateTime.Today; 

        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are sent through DateTime.ToString(), so their text follows the current
            // culture; codes are trimmed of spaces. With the designer's settings the warehouse
            // picker is disabled and holds "000".
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ItemClsNo = ucscClsNo.Value.Trim(),
                ItemNo = ucItemNo.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim(),
              
                SupcustNo = ucSupcustNo.Value.Trim()
            };
        }
        
    }
}
