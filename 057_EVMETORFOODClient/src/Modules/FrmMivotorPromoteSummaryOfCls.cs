/*
 * A report-query form that summarises promotion sales by item class, built on FrmRptQuery and
 * overriding three of its hooks. One hook defines the grid columns (class number and name,
 * quantity, sales money, discount amount). Another sets the default date range and fills the
 * promotion-type list. The third packs the on-screen conditions into a SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// PRG名	: 促销汇总查询(按类别)
    ///  日   期	: 2013/08/19
    /// </summary>
    public partial class FrmMivotorPromoteSummaryOfCls : FrmRptQuery
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public FrmMivotorPromoteSummaryOfCls()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化datagridview
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // clear
            dgvSearch.ListColumn.Clear();


            // 添加列
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true,
                GlobalFormatType.GlobalNumber, PriceGrantType.None);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.GlobalMoney, PriceGrantType.Amount);
            dgvSearch.Add("pref_amt", "优惠金额", 100, AlignmentMethod.Right, false, GlobalFormatType.GlobalAmount, PriceGrantType.Amount);

            // 设置列
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 统计时间 默认 30天
        /// </summary>
        protected override void InitControls()
        {
            const int DefaultDay = 30;
            // The look-back span comes from system parameter "Report_Query_day" under "000", with
            // "30" as the fallback default; a value of 7 puts the start date seven days before
            // today.
            int day = GCommonBll.GetSysParm("000", "Report_Query_day", DefaultDay.ToString()).TryInt();
            ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            ucdtEnd.DateValue = DateTime.Today;

            // 促销方式类型
            cbbRule.Items.Clear();
            // Each item pairs a code (the ID) with a display text; the "%" code for "全部" is the
            // same wildcard the patterns below use.
            cbbRule.Items.Add(new ListItem("%", "全部"));
            cbbRule.Items.Add(new ListItem("ps", "单笔议价"));
            cbbRule.Items.Add(new ListItem("pa", "整笔议价"));
            cbbRule.Items.Add(new ListItem("ds", "单笔折扣"));
            cbbRule.Items.Add(new ListItem("da", "整笔折扣"));
            cbbRule.Items.Add(new ListItem("pv", "会员价/折扣"));
            // Preselecting the first item keeps SelectedItem non-null, which GetSqlWhereCondtions
            // relies on when it casts it to read ID.
            cbbRule.SelectedIndex = 0;
        }

        /// <summary>
        /// 取得查询参数 （ BranchNo为连锁店号没用）
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // FlowNo wraps the trimmed plan number in % on both sides, so empty text gives "%%".
            // ItemClsNo appends % only at the end, so class "01" gives "01%". Both dates are sent
            // as DateTime.ToString() output, which follows the current culture.
            var param = new SheetQueryParamsEntity
                {
                    BeginDate = ucdtStart.DateValue.ToString(),
                    EndDate = ucdtEnd.DateValue.ToString(),
                    TransNo = (cbbRule.SelectedItem as ListItem).ID,
                    FlowNo = "%" + txtPlanNo.Text.Trim() + "%",
                    BranchNo = GVar.BranchNo,
                    ItemClsNo = ucCls.Value.TryStr() + "%"
                };
            return param;
        }
    }
}
