/*
 * Configures a report query form: it defines the result grid's columns, sets a default date range
 * and turns the two date pickers into query parameters. The three methods override hooks of the
 * base report form and do not call each other. The range they seed and read comes from the pickers
 * ucdtStart and ucdtEnd.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using DataTable = System.Data.DataTable;
using System.Drawing.Drawing2D;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorPromoteGift : FrmRptQuery
    {
        
        public FrmMivotorPromoteGift()
        {
            InitializeComponent();
        }

        #region 初始化
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps the columns from being added twice if this runs again.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("special_type", "特价类型", 120);
            dgvSearch.Add("pro_des", "促销描述", 200);
            // Only this column is right-aligned and money-formatted.
            dgvSearch.Add("send_money", "礼券金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money);
            dgvSearch.Add("give_type", "优惠类型", 100);
            dgvSearch.Add("flow_no", "流水号", 100);
            dgvSearch.Add("sheet_no", "出校单号", 100);
            dgvSearch.Add("oper_id", "操作员", 100);
            dgvSearch.Add("oper_date", "操作时间", 100);
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // Reads the Report_Query_day system parameter under "000", with "30" as the fallback
            // text.
            int days = GCommonBll.GetSysParm("000", "Report_Query_day", "30").TryInt();
            // With 30 days, the start date is today's midnight minus 30 days.
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates keep their time to the second, so the picker's time part goes into the
            // query as it stands.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss")
            };
        }
        #endregion
    }
}
