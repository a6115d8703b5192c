/*
 * Shows a read-only list of category and brand promotion lines, filtered by date range, category
 * and branch. InitGridViewColumns lays out the result columns, InitControls fills the date
 * pickers, and GetSqlWhereCondtions reads those pickers and the category and branch boxes into a
 * SheetQueryParamsEntity. None of the three offers editing.
 */
using System;
using RightPower = EVMETOR.FOOD.Client.FormBase.DataGridViewDataSetType;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;

using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.UControls;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 类别品牌促销打折 - 仅查看促销方案，不可进行新增等操作
    /// </summary>
    public partial class FrmMivotorSpecClsPp : FrmRptQuery
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmMivotorSpecClsPp()
        {
            this.Text = "类别品牌促销";
            this.InitializeComponent();
        }

        /// <summary>
        /// 初始化datagridview中的数据信息
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing before adding lets the column list be rebuilt without duplicates.
            this.dgvSearch.ListColumn.Clear();

            this.dgvSearch.Add("sheet_no", "单号", 120);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("code_name", "名称", 120);
            this.dgvSearch.Add("branch_no", "分店编码", 80);
            this.dgvSearch.Add("branch_name", "分店名称", 80);
            this.dgvSearch.Add("special_type", "折扣类型", 100);
            this.dgvSearch.Add("vip_type", "会员类型", 100);
            this.dgvSearch.Add("reach_val", "买满(个)", 100);
            this.dgvSearch.Add("add_val", "增加(元)", 100);
            // Discount is the only column here given right alignment and the DiscountRate format;
            // the others keep Add's defaults.
            this.dgvSearch.Add("discount", "折扣", 100, AlignmentMethod.Right, false, GlobalFormatType.DiscountRate);
            this.dgvSearch.Add("start_date", "起始日期", 120);
            this.dgvSearch.Add("end_date", "结束日期", 120);

            //列表的小数位控制
            SetDataGridViewColumns(this.dgvSearch, Name, RightPower.PurPrice);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            //如果没有设置，默认取30天,取系统日期
            int yymmdd = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));

            // With the default parameter of 30, the start is 30 days before today and the end is
            // today.
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-yymmdd);
            this.ucdtEnd.DateValue = System.DateTime.Today;
        }

        /// <summary>
        /// 生成构造查询实体对象
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates are sent as the current culture's default DateTime string, time included,
            // not the fixed day-bounded format. The branch box is created disabled with the value
            // "000", so BranchNo carries that code from the control.
            SheetQueryParamsEntity sheetweri = new SheetQueryParamsEntity
                {
                    BeginDate = this.ucdtStart.DateValue.ToString(),
                    EndDate = this.ucdtEnd.DateValue.ToString(),
                    ItemClsNo = this.ucscClsNo.Value.Trim(),
                    BranchNo = this.ucBranchNo.Value.Trim()
                };
            return sheetweri;
        }
    }
}
