/*
 * Query form for the point-of-sale operation log, built on FrmRptQuery by overriding its hooks. It
 * defines the result grid's columns and sets a default date range from the system parameter
 * Report_Query_day. It also turns the date pickers, the cashier picker and the operation-type box
 * into a SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.UControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmSysPosLog : FrmRptQuery
    {
        public FrmSysPosLog()
        {
            this.Text = "前台操作日志";
            InitializeComponent();
        }

        #region 重载方法
        /// <summary>
        /// 初始化网格列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("cashier_no", "收银员", 60);
            dgvSearch.Add("cashier_name", "收银员名称", 120);
            dgvSearch.Add("oper_date", "时间", 120);
            dgvSearch.Add("sheet_no", "单号", 120);
            dgvSearch.Add("oper_type", "操作描述", 120);
            dgvSearch.Add("money", "金额", 60, AlignmentMethod.RIGHT, false, GlobalFormatType.MONEY, PriceGrantType.NONE);
            dgvSearch.Add("memo", "备注", 300);

            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // With the fallback "30", the start date is 30 days before today and the end date is
            // today, both at midnight.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            this.ucdtEnd.DateValue = DateTime.Today;
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity condtions = new SheetQueryParamsEntity();
            condtions.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            condtions.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            condtions.OperID = ucOper.Value.Trim();
      
            string operType = "";
            operType = combOperType.Text;
            if (string.IsNullOrEmpty(operType))
            {
                operType = "";
            }
            // A dash only counts after the first character, so "RDSH-返还订金" becomes "RDSH". Typed
            // text with no dash is kept whole.
            if (operType.IndexOf('-') > 0)
            {
                operType = operType.Substring(0, operType.IndexOf('-'));
            }
            // A percent sign is appended as in a SQL LIKE pattern. With no type chosen, the value
            // is just "%".
            operType = operType.Trim()+"%";
            // The operation-type pattern is carried in BrandNo.
            condtions.BrandNo = operType;
            return condtions;
        }
        #endregion
    }
}
