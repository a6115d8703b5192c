/*
 * Builds a membership card activation report form on FrmRptQuery, with grid columns for card ID,
 * number, type, holder name, status and activation time. InitControls sets a default date range
 * from a system parameter. GetSqlWhereCondtions packs the two date pickers and the card ID box
 * into a SheetQueryParamsEntity.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmVipAlive : Client.FormBase.FrmRptQuery
    {
        public FrmVipAlive()
        {
            InitializeComponent();
            this.Text = "会员卡激活汇总";
        }

        #region 初始化
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("card_id", "卡ID", 150);
            dgvSearch.Add("card_no", "卡号", 150);
            dgvSearch.Add("type_name", "卡类别", 150);
            dgvSearch.Add("vip_name", "姓名", 150);
            dgvSearch.Add("card_status", "状态", 100);
            dgvSearch.Add("oper_date", "激活时间", 150);
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            // With a parameter value of 30, the start is midnight 30 days before today and the end
            // is midnight today.
            int date = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30")); //查询天数
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-date); //开始日期
            this.ucdtEnd.DateValue = DateTime.Today; //结束日期
        }
        #endregion

        #region 查询
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates use the parameterless ToString, so their text follows the current
            // culture's default format. The card ID is trimmed, so an entry of only spaces becomes
            // an empty string.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                CardID = ucCardId.Value.Trim()
            };
        }
        #endregion
     
    }
}
