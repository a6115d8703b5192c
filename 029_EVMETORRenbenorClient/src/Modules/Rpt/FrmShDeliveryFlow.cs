/*
 * Sets up a delivery-flow report form on top of the report-query base form. It fills the result
 * grid with voucher, delivery-person, customer, item, quantity, date and status columns, defaults
 * the date range from a system parameter, and packs the date range, the current branch and the
 * chosen delivery person into a query parameter entity.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmShDeliveryFlow : FrmRptQuery
    {

        public FrmShDeliveryFlow()
        {
            InitializeComponent();
           

        }
        #region Override Method
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding every column twice.
            this.dgvSearch.ListColumn.Clear();

            this.dgvSearch.Add("voucher_no", "单号", 140);

            this.dgvSearch.Add("delivery_man", "送货员", 80);
            this.dgvSearch.Add("oper_name", "送货员姓名", 100);

            this.dgvSearch.Add("supcust_no", "客户编码", 80);
            this.dgvSearch.Add("sup_name", "客户名称", 100);
            this.dgvSearch.Add("item_no", "货号", 100);
            this.dgvSearch.Add("item_name", "品名", 120);
            this.dgvSearch.Add("del_day_num", "数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Num, PriceGrantType.None);
            this.dgvSearch.Add("delivery_date", "上户日期", 100, AlignmentMethod.Right, false, GlobalFormatType.Date, PriceGrantType.None);
            // These three columns show as combo boxes whose choices come from GetComboTableData,
            // keyed by "about_sh" and the column's own name.
            this.dgvSearch.Add("del_time", "上户时间", 100, ColumnType.ComboBox, GPubClass.GetComboTableData("about_sh", "del_time"));
            this.dgvSearch.Add("del_subno_flag", "是否瓶奶", 100, ColumnType.ComboBox, GPubClass.GetComboTableData("about_sh", "del_subno_flag"));
            this.dgvSearch.Add("delivery_flag", "状态", 100, ColumnType.ComboBox, GPubClass.GetComboTableData("about_sh", "delivery_flag"));
         
          

          

            //根据用户权限隐藏和设置列属性

            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {

            // The look-back length is the "Report_Query_day" parameter under "000", with "30" as
            // the fallback; with 30 the start date becomes today minus 30 days.
            int days =SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            this.ucdtEnd.DateValue = DateTime.Today;
        }




        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {

            // Both dates go through DateTime.ToString(), so their text follows the current
            // culture. OperID is the search box's Value, which the designer starts as an empty
            // string.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),

                BranchNo = GVar.BranchNo,
              
                OperID = this.ucscCus.Value,
               
            
               
              


            };
        }
        #endregion

    }
}
