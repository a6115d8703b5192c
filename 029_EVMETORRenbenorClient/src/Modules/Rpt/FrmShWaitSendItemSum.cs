/*
 * Report query form that lists, for each delivery man and item, a quantity and a bottled-milk
 * flag, built on the FrmRptQuery base form. Its overrides set the grid columns, fill the default
 * date range, and package the date range, branch and chosen delivery man into a
 * SheetQueryParamsEntity for the query.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Data.SqlClient;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;


namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmShWaitSendItemSum : FrmRptQuery
    {
        public FrmShWaitSendItemSum()
        {
            InitializeComponent();
        }


        #region 初始化

        /// <summary>
        /// grid 显示设置
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first means any earlier column definitions are replaced rather than added
            // to.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("delivery_man", "送货员", 100);
            dgvSearch.Add("oper_name", "送货员姓名", 120);
            dgvSearch.Add("item_no", "货号", 100);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("day_num", "数量", 100, AlignmentMethod.R, true, GlobalFormatType.G3, PriceGrantType.Null);
            // The combo box choices come from the shared lookup data keyed by "about_sh" and
            // "del_subno_flag".
            dgvSearch.Add("del_subno_flag", "是否瓶奶", 100, ColumnType.ComboBox, GPubClass.GetComboTableData("about_sh", "del_subno_flag"));

            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 输出条件初始化
        /// </summary>
        protected override void InitControls()
        {
            // The look-back span comes from system parameter Report_Query_day, with "30" as the
            // default, so a value of 30 sets the start date thirty days before today.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            ucdtEnd.DateValue = DateTime.Today;
        }

        #endregion

        #region 生成sql参数


        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates go out as strings from DateTime.ToString, so their format follows the
            // current culture; OperID is the picker's Value, which is an empty string until a
            // delivery man is chosen.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),

                EndDate = ucdtEnd.DateValue.ToString(),
                BranchNo = GVar.BranchNo,
                OperID = ucscCus.Value
            };
        }


        #endregion
    }
}
