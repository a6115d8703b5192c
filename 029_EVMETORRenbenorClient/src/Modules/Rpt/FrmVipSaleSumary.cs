/*
 * Builds a report of total sales per member card, with no item breakdown. Like the item version,
 * it sets grid columns, defaults the date range and branch from system parameters, and turns the
 * filters into a SheetQueryParamsEntity. It uses fewer filters: card, salesperson and branch.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;


/********************************************
 * 功能说明：会员销售汇总
 * ******************************************/

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmVipSaleSumary : FrmRptQuery
    {
        public FrmVipSaleSumary()
        {
            InitializeComponent();
            // This is set after InitializeComponent, so it overrides the designer's title.
            this.Text = "会员销售汇总";
        }


        protected override void InitGridViewColumns()
        {
            // The columns are rebuilt from an empty list on each call.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_no", "仓库编码", false, true, 80, AlignmentMethod.Center);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("type_id", "卡类别编码", false, true, 120, AlignmentMethod.Center);
            dgvSearch.Add("type_name", "卡类别名称", 100);
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("card_no", "会员卡号", 100);
            dgvSearch.Add("vip_name", "会员名称", 100);
            // sale_money is the only amount column. It uses the Money format and the StockSale
            // price grant.
            dgvSearch.Add("sale_money", "消费金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.StockSale);
            dgvSearch.Add("birthday", "会员生日", false, true, 100, AlignmentMethod.Center);
            dgvSearch.Add("vip_add", "会员地址", false, true, 100, AlignmentMethod.Center);
            dgvSearch.Add("vip_tel", "会员电话", false, true, 100, AlignmentMethod.Center);
            dgvSearch.Add("mobile", "手机", false, true, 100, AlignmentMethod.Center);



            // The form's designer name, FrmVipSaleSumary, is passed along with the grid.
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }



        protected override void InitControls()
        {
            //日期范围
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // If Report_Query_day gives 30, the start is today minus 30 days and the end is today.
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = System.DateTime.Today;
            // The designer disables the branch picker, so this default stays in force unless the
            // parameter below is "1".
            ucBranchNo.Value = GVar.BranchNo;

            //仓库
            string s = "0";

            // Only an exact "1" enables the branch control and its button. The initial "0" is
            // replaced straight away.
            s = GCommonBll.GetSysParm("000", "VipSale_qry_oth_branch", "0");      //能否查看其他门店销售
            if (s == "1")
            {
                ucBranchNo.isButtonEnable = true;
                ucBranchNo.isEnable = true;

            }

        }

        /// <summary>
        /// 获取sql查询条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates keep their time of day. ucSaleMan is hidden by the designer, so SaleMan
            // carries whatever that control holds. Item, class, brand and supplier are left unset
            // here.
            SheetQueryParamsEntity para = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                CardID = ucCardId.Value.Trim(),
                SaleMan = ucSaleMan.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim()

            };

            return para;

        }
    }
}
