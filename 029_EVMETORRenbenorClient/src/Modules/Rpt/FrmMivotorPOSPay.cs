/*
 * Report query form whose FrmRptQuery overrides define the result grid, fill default filter values
 * and turn the filters into a query entity. InitControls presets the start and end pickers and the
 * branch code. GetSqlWhereCondtions later reads these back, with the cashier code, into a
 * SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorPOSPay : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {
       

        public FrmMivotorPOSPay()
        {
            InitializeComponent();
        }

        #region 初始化DataGridView的Header
        /// <summary>
        /// The list is cleared first, so a repeated call does not duplicate columns; only the time
        /// columns and sale_amt use the long overload with alignment and a date-time or money
        /// format.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("pos_no", "收银机", 150);
            dgvSearch.Add("oper_id", "收银员", 100);
            dgvSearch.Add("oper_name", "收银员名称", 100);
            dgvSearch.Add("oper_date", "对账日期", 120, AlignmentMethod.Centre, false, GlobalFormatType.DataTime, PriceGrantType.NoLimit);
            dgvSearch.Add("start_time", "首笔交易", 120, AlignmentMethod.Centre, false, GlobalFormatType.DataTime, PriceGrantType.NoLimit);
            dgvSearch.Add("end_time", "末笔交易", 120, AlignmentMethod.Centre, false, GlobalFormatType.DataTime, PriceGrantType.NoLimit);
            dgvSearch.Add("sale_amt", "交易金额(折人民币)", 150, AlignmentMethod.RightCenter, true, GlobalFormatType.Money, PriceGrantType.NoLimit);
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        #endregion

        #region 初始化控件
        protected override void InitControls()
        {
            // Unless the parameter is "0", it must hold two ranges split by '至', each two digits,
            // a space and HH:mm:ss; without '至' IndexOf returns -1 and Substring throws.
            string DateTime = GCommonBll.GetSysParm("OperPay_DefaultDateTime").Trim();
            if (DateTime != "0")
            {
                ucdtEnd.EndDate = false;
                int intPos = DateTime.IndexOf('至');
                string startTIME = DateTime.Substring(0,intPos).Trim();
                string endTIME= DateTime.Substring(intPos+1, DateTime.Length - intPos - 1).Trim();
                // The leading digits give the start's day offset from the end: for "00 08:00:00至01
                // 08:00:00", startDAY is 0 - 1 = -1, so start is yesterday 08:00:00 and end today
                // 08:00:00.
                int startDAY = System.Convert.ToInt32(startTIME.Substring(0, 2)) - System.Convert.ToInt32(endTIME.Substring(0, 2));
                ucdtStart.DateValue = System.DateTime.Today.Date.AddDays(startDAY).
                    AddHours(System.Convert.ToInt32(startTIME.Substring(3, 2))).
                    AddMinutes(System.Convert.ToInt32(startTIME.Substring(6, 2))).
                    AddSeconds(System.Convert.ToInt32(startTIME.Substring(9, 2)));
                // Start and end both read their time from index 3, so the two parts share one
                // layout.
                ucdtEnd.DateValue = System.DateTime.Today.Date.
                    AddHours(System.Convert.ToInt32(endTIME.Substring(3, 2))).
                    AddMinutes(System.Convert.ToInt32(endTIME.Substring(6, 2))).
                    AddSeconds(System.Convert.ToInt32(endTIME.Substring(9, 2)));
                
            }
            else//根据系统参数设定查询条件的默认日期
            {
                // With the default argument "30", the range runs from midnight 30 days ago to
                // midnight today, as Today has no time part.
                int diffday = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
                ucdtStart.DateValue = System.DateTime.Today.AddDays(-diffday);
                ucdtEnd.DateValue = System.DateTime.Today;
            }
            
            // The branch filter is always preset to GVar.BranchNo; the designer sets this
            // control's isEnable to false.
            ucBranchNo.Value = GVar.BranchNo;
            
        }
        #endregion

        #region LinQ查询条件
        /// <summary>
        /// LinQ查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // TimeOfDay.ToString() adds seven fractional digits when seconds have a fraction, so
            // 14:51:09.124 becomes "14:51:09.1240000"; the codes are only trimmed, with no
            // wildcard.
            return new SheetQueryParamsEntity
            {   BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd ") + ucdtStart.DateValue.TimeOfDay.ToString(),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd ") + ucdtEnd.DateValue.TimeOfDay.ToString(),
                OperID = ucscOperId.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim()
            };
        }
        #endregion
    }
}
