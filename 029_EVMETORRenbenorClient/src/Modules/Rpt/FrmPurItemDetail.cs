/*
 * Purchase item detail report form that fills in three members of FrmRptQuery: the result grid's
 * columns, the default filter values, and the conversion of the filter controls into a
 * SheetQueryParamsEntity. InitControls writes the defaults that GetSqlWhereCondtions later reads
 * back, so an unchanged form queries today from midnight to 23:59:59. The branch filter is set to
 * the global branch, and the designer disables that control.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmPurItemDetail : FrmRptQuery
    {
        public FrmPurItemDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 表格初始化
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // The list is cleared so the columns added below are the complete set each time this
            // runs.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sheet_no", "单号", 150);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            // Numeric columns also take an alignment, a flag, a display format and a price-grant
            // type; unit price and amount use Nocheck, while both quantity columns use Buy.
            dgvSearch.Add("valid_price", "单价", 100, AlignmentMethod.Right, false, GlobalFormatType.Sale_Price, PriceGrantType.Nocheck);
            dgvSearch.Add("real_qty", "采购数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Input_Integer, PriceGrantType.Buy);
            dgvSearch.Add("sub_amt", "采购金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Input_Currency, PriceGrantType.Nocheck);
            dgvSearch.Add("give_qty", "赠送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Input_Integer, PriceGrantType.Buy);
            dgvSearch.Add("supcust_no", "供应商编码", 100);
            dgvSearch.Add("sup_name", "供应商名称", 100);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("item_brandname", "品牌名称", 100);
            dgvSearch.Add("oper_date", "操作日期", 100, AlignmentMethod.Center, false, GlobalFormatType.DateTime, PriceGrantType.Buy);
            dgvSearch.Add("memo", "商品明细备注", 100);
            dgvSearch.Add("memo1", "单据备注", 100);
            /// 打开了系统参数
            if (GCommonBll.GetSysParm("000", "sys_manage_color", "0") == "1")
            {
                // Colour and size columns are added only when GetSysParm returns "1" for
                // sys_manage_color under "000", with "0" passed as its third argument.
                dgvSearch.Add("pro_code1", "花色", 60);
                dgvSearch.Add("pro_code2", "尺码", 60);

            }
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }


        /// <summary>
        /// 初始界面控件
        /// </summary>
        protected override void InitControls()
        {
            this.btnExtQuery.Visible = false;


            // Start is today at 00:00; the end is built by formatting today's date and appending "
            // 23:59:59", so the default range covers the whole current day.
            this.ucdtStart.DateValue = DateTime.Today.Date;
            this.ucdtEnd.DateValue = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59");
            ucBranchNo.Value = GVar.BranchNo;

        }

        /// <summary>
        /// 构造查询单据
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {

            SheetQueryParamsEntity sqEntity = new SheetQueryParamsEntity();


            // The pickers show minutes, but the dates are sent with seconds, which keeps the :59
            // of the default end time.
            sqEntity.BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            sqEntity.EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            // Each text filter is trimmed, so a control left blank sends an empty string.
            sqEntity.ItemNo = ucscitemNo.Value.Trim();
            sqEntity.OperID = GOper.OperId; ;
            sqEntity.ItemClsNo = ucscClsNo.Value.Trim();
            sqEntity.BrandNo = ucscPPNo.Value.Trim();
            sqEntity.SupcustNo = ucscSupcustNo.Value.Trim();
            sqEntity.BranchNo = ucBranchNo.Value.Trim();
            return sqEntity;
        }
    }
}
