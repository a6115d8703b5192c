/*
 * Builds a report form on FrmRptQuery for analysing member purchases by product usage. Its grid
 * shows each member's usage category, whether it was bought, the latest purchase date and the days
 * since then. InitControls sets a default date range from a system parameter. GetSqlWhereCondtions
 * packs the dates, the trimmed card ID and a fixed salesperson value into a
 * SheetQueryParamsEntity.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmVipSaleUSQuery : Client.FormBase.FrmRptQuery
    {
        public FrmVipSaleUSQuery()
        {
            InitializeComponent();
            this.Text = "会员-商品用途购买分析";
        }

        #region 初始化
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("vip_name", "会员名称", 100);
            dgvSearch.Add("code_name", "用途", 100);
            dgvSearch.Add("issale", "是否已购买", 100);
            dgvSearch.Add("sale_date", "最近购买日期", 120);
            dgvSearch.Add("coosdays", "距今天数", 80);
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            // With a parameter value of 7, the start is midnight seven days before today. A
            // negative value would put the start after the end.
            int date = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30")); //查询天数  
            // The start picker goes back by the configured number of query days and the end picker
            // starts on today.
            this.ucdtStart.DateValue =  DateTime.Today.AddDays(-date);
            this.ucdtEnd.DateValue =  DateTime.Today;
        }
        #endregion

        #region 查询
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates use an explicit pattern with 24-hour time, so today's default end reads
            // with a 00:00:00 time. SaleMan is always "%" and no control sets it.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                CardID = ucCardId.Value.Trim(),
                SaleMan = "%"
            };
        }
        #endregion
     
     
    }
}
