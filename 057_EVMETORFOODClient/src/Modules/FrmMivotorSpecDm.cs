/*
 * Defines a report query form on top of FrmRptQuery. Its overrides supply three things: the result
 * grid's column layout, a default date range, and a SheetQueryParamsEntity built from the
 * condition controls. The date range is seeded from a system parameter, and the query entity is
 * rebuilt from whatever the controls hold each time GetSqlWhereCondtions is called.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    [FormCode("FDB080F")]
    [MenuIdAttribute("5404110", 1)]
    public partial class FrmMivotorSpecDm : FrmRptQuery
    {
        public FrmMivotorSpecDm()
        {
            this.Text = "手工促销查询";
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps columns from piling up if this runs more than once. The four
            // numeric columns pass format types so rates, amounts and quantities render with their
            // global formats, and SetDataGridViewColumns is called only after every column has
            // been added.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 80);
            this.dgvSearch.Add("special_type", "特价类型", 100);
            this.dgvSearch.Add("give_type", "优惠类型", 100);
            this.dgvSearch.Add("item_clsno", "商品类别", 100);
            this.dgvSearch.Add("pro_des", "促销描述", 200);
            this.dgvSearch.Add("discount", "折扣率", 100, AlignmentMethod.right, false, GlobalFormatType.DiscntFormat, PriceGrantType.NoGrant);            
            this.dgvSearch.Add("limit_amt", "金额", 100, AlignmentMethod.right, false, GlobalFormatType.AmtFormat, PriceGrantType.NoGrant);
            this.dgvSearch.Add("limit_qty", "数量", 100, AlignmentMethod.right, true, GlobalFormatType.QtyFormat, PriceGrantType.NoGrant);
            this.dgvSearch.Add("dec_rate", "扣率", 100, AlignmentMethod.right, false, GlobalFormatType.DiscntFormat, PriceGrantType.NoGrant);
            this.dgvSearch.Add("start_date", "起始日期", 120);
            this.dgvSearch.Add("end_date", "结束日期", 120);
            this.dgvSearch.Add("oper_id", "操作员", 120);
            this.dgvSearch.Add("oper_date", "操作时间", 120);
            this.dgvSearch.Add("approve_id", "审核人", 120);
            this.dgvSearch.Add("approve_time", "审核时间", 120);
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // Report_Query_day is read with "000" and a fallback of "30", so by default the range
            // runs from 30 days before today up to today.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-day);
            ucdtEnd.DateValue = System.DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates go through DateTime.ToString() with no format, so their text follows the
            // current culture. The branch comes from a control the designer disables and sets to
            // "000".
            SheetQueryParamsEntity sqpe = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ItemClsNo = ucscClsNo.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim()
            };
            return sqpe;
        }
    }
}
