/*
 * Overrides three base-form hooks for a card report: one defines the six grid columns, one sets
 * the default date range, and one gathers the search inputs. The date pickers and card ID box
 * declared in the designer part feed both the defaults and the query parameters.
 */
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 会员卡激活汇总
    /// </summary>
    public partial class FrmVipAlive : FormBase.FrmRptQuery
    {
        public FrmVipAlive()
            : base()
        {
            InitializeComponent();
            this.Text = "会员卡激活汇总";
        }

        #region 重写虚方法

        //初始化列表
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps the columns from being added twice if this runs again.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("card_id", "卡ID", 150);
            dgvSearch.Add("card_no", "卡号", 150);
            dgvSearch.Add("type_name", "卡类别", 150);
            dgvSearch.Add("vip_name", "姓名", 150);
            dgvSearch.Add("card_status", "状态", 100);
            dgvSearch.Add("oper_date", "激活时间", 150);
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        //初始控件
        protected override void InitControls()
        {
            // A value of 30 sets the start to thirty days before today.
            int _days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-_days);
            this.ucdtEnd.DateValue = System.DateTime.Today;
        }

        //获取查询条件
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates pass as culture-formatted strings, and the card ID is trimmed of surrounding
            // spaces.
            SheetQueryParamsEntity _sheetParams = new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                CardID = ucCardId.Value.Trim()
            };
            return _sheetParams;
        }
        #endregion

    }
}
