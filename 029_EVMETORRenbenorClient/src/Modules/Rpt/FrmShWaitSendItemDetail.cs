/*
 * Defines a delivery detail report on FrmRptQuery. The grid lists, per delivery person and
 * customer, each item's quantity and two coded fields shown through combo box lookups, and the
 * query is narrowed by a date range and a chosen delivery person. InitControls replaces the
 * designer's fixed dates with a window ending today, and GetSqlWhereCondtions reads the pickers
 * back into a SheetQueryParamsEntity.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmShWaitSendItemDetail : FrmRptQuery
    {
        public FrmShWaitSendItemDetail()
        {
            InitializeComponent();
        }

        #region Private Method //自定义方法

        #endregion

        #region Override Method //重载父类方法

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("delivery_man", "送货员", 100);
            dgvSearch.Add("oper_name", "送货员姓名", 120);
            dgvSearch.Add("supcust_no", "客户编码", 100);
            dgvSearch.Add("sup_name", "客户名称", 120);
            dgvSearch.Add("sup_addr", "客户地址", 100);
            dgvSearch.Add("region_no", "区域编码", 120);
            dgvSearch.Add("supcust_clsname", "区域名称", 120);
            dgvSearch.Add("item_no", "货号", 100);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("day_num", "数量", 100, AlignmentMethod.Right, true, GlobalFormatType.FormatWith2, PriceGrantType.None);
            // These two columns are combo boxes whose choices come from
            // GPubClass.GetComboTableData under the "about_sh" group, one lookup per column key.
            dgvSearch.Add("del_time", "上户时间", 100, ColumnType.ComboBox, GPubClass.GetComboTableData("about_sh", "del_time"));
            dgvSearch.Add("del_subno_flag", "是否瓶奶", 100, ColumnType.ComboBox, GPubClass.GetComboTableData("about_sh", "del_subno_flag"));

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            // The window length comes from system parameter Report_Query_day under "000", with
            // "30" as the default string. At 30, the start date becomes today minus 30 days and
            // the end date today.
            int intDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-intDay);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override EVMETOR.Renbenor.Model.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Unlike the overstock report, OperID here is the delivery person chosen in ucscCus,
            // not the logged-in operator. Both dates are passed as DateTime.ToString() text, so
            // their format follows the current culture.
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
