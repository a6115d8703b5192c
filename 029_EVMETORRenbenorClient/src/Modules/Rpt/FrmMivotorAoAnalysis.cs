/*
 * Defines a report query form that lists fee amounts per branch: InitGridViewColumns sets five
 * grid columns, InitControls presets the date range from a system parameter, and
 * GetSqlWhereCondtions packs the dates, the current branch and the fee code into a
 * SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
  /// <summary>
  /// 用户自定义的窗口
  /// </summary>
  public partial class FrmMivotorAoAnalysis : FrmRptQuery
  {

    public FrmMivotorAoAnalysis()
    {
      InitializeComponent();
    }

    #region 模板方法

    protected override void InitGridViewColumns()
    {
      // Clearing first leaves the grid with only the columns below, even if this runs again.
      this.dgvSearch.ListColumn.Clear();
      this.dgvSearch.Add("branch_no", "分店编码", 120);
      this.dgvSearch.Add("branch_name", "分店名称", 80);
      this.dgvSearch.Add("fee_code", "费用编码", 60);
      this.dgvSearch.Add("fee_name", "费用名称", 100);
      this.dgvSearch.Add("sheet_amount_out", "金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.none);
      SetDataGridViewColumns(dgvSearch, this.Name, 1);
    }

    /// <summary>
    /// 初始化控件
    /// </summary>
    protected override void InitControls()
    {
      // Report_Query_day sets how far back the range starts: a value of 30 puts the start 30 days
      // before today, while the end stays today.
      int iDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
      this.ucdtStart.DateValue = DateTime.Today.AddDays(-iDay);
      this.ucdtEnd.DateValue = DateTime.Today;
    }

    /// <summary>
    /// 获取查询条件
    /// </summary>
    /// <returns></returns>
    protected override SheetQueryParamsEntity GetSqlWhereCondtions()
    {
      SheetQueryParamsEntity sheetParams = new SheetQueryParamsEntity();
      // DateTime.ToString() uses the current culture's default format, not the picker's yyyy-MM-dd
      // display format.
      sheetParams.BeginDate = ucdtStart.DateValue.ToString();
      sheetParams.EndDate = ucdtEnd.DateValue.ToString();
      sheetParams.BranchNo = GVar.BranchNo;
      // The fee picker is hidden in the designer, so this is its initial empty Value.
      sheetParams.FeeCode = ucFeeCode.Value.Trim();
      return sheetParams;
    }

    #endregion

  }
}
