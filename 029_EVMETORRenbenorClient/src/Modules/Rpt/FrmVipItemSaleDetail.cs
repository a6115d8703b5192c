/*
 * Builds a member item-sale detail report form. It defines the grid columns and presets the date
 * range and branch from system parameters. It packs the filter controls into a
 * SheetQueryParamsEntity. It then clears repeated points values in the loaded rows.
 * CustomDataGridViewStyle reads and edits the rows in dgvSearch.DtSource, so it only has an effect
 * once that table holds results. InitControls sets the defaults that GetSqlWhereCondtions later
 * reads back from the same controls.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmVipItemSaleDetail : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {
        public FrmVipItemSaleDetail()
        {
            InitializeComponent();
            // Set after InitializeComponent, so this title replaces the one the designer assigns.
            this.Text = "会员-商品销售明细";
        }

        #region 生成datagridview 列
        protected override void InitGridViewColumns()
        {
            // Cleared first, so a repeated call rebuilds the list instead of adding each column
            // twice.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "仓库编码", false, true, 80, AlignmentMethod.Center);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("card_no", "会员卡号", 100);
            dgvSearch.Add("vip_name", "会员名称", 100);
            dgvSearch.Add("item_no", "货号", 100);
            dgvSearch.Add("item_name", "货名", 150);
            dgvSearch.Add("sale_money", "消费金额", 80, AlignmentMethod.Right, true, GlobalFormatType.Money2, PriceGrantType.Sale);
            dgvSearch.Add("sale_qnty", "数量", 80, AlignmentMethod.Right, true, GlobalFormatType.Money2, PriceGrantType.YesSale);
            dgvSearch.Add("flow_no", "单号", 150);
            dgvSearch.Add("oper_date", "时间", 150);            
            // This points column is the one CustomDataGridViewStyle edits. That clean-up only runs
            // while this column exists and is visible.
            dgvSearch.Add("ralvibex_num", "积分", false, true, 60, AlignmentMethod.Center);            
            dgvSearch.Add("code_name", "品牌", false, true, 60, AlignmentMethod.Center);
            dgvSearch.Add("item_clsno", "类别", false, true, 60, AlignmentMethod.Center);
            dgvSearch.Add("type_id", "卡类别编码", false, true, 100, AlignmentMethod.Center);
            dgvSearch.Add("type_name", "卡类别名称", false, true, 100, AlignmentMethod.Center);
            dgvSearch.Add("birthday", "会员生日", false, true, 100, AlignmentMethod.Center);
            dgvSearch.Add("vip_add", "会员地址", false, true, 100, AlignmentMethod.Center);
            dgvSearch.Add("vip_tel", "会员电话", false, true, 100, AlignmentMethod.Center);
            dgvSearch.Add("mobile", "手机", false, true, 100, AlignmentMethod.Center);
            dgvSearch.Add("sale_man", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员姓名", 100);
            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        #endregion

        protected override void InitControls()
        {
            // The look-back length comes from system parameter Report_Query_day under "000", with
            // "30" as the default, and SIString.TryInt turns it into an int. With 30, the start is
            // midnight 30 days before today, and the end is today's midnight.
            int iDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-iDay);
            this.ucdtEnd.DateValue = DateTime.Today;
            // The branch starts as GVar.BranchNo. The designer leaves this picker and its button
            // disabled, so by default the user cannot change the branch.
            this.ucBranchNo.Value = GVar.BranchNo;
            string isdo = "0";
            isdo = GCommonBll.GetSysParm("000", "VipSale_qry_oth_branch", "0");
            // Only the exact text "1" in VipSale_qry_oth_branch unlocks the branch picker. Any
            // other value, including the "0" default, keeps the query on the preset branch.
            if (isdo == "1")
            {
                this.ucBranchNo.isButtonEnable = true;
                this.ucBranchNo.isEnable = true;
            }
        }

        /// <summary>
        /// 获取SQL条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Values are only trimmed, with no "%" added, so an empty box passes an empty string.
            // Dates go as text in yyyy-MM-dd HH:mm:ss form, so the time part of each DateValue is
            // sent with it.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                CardID = this.ucCardId.Value.Trim(),
                SaleMan = this.ucSaleMan.Value.Trim(),
                BranchNo = this.ucBranchNo.Value.Trim(),
                ItemNo = this.ucItemNO.Value.Trim(),
                ItemClsNo = this.ucClsNO.Value.Trim(),
                BrandNo = this.ucBrandNO.Value.Trim(),
                SupcustNo = this.ucSupcust.Value.Trim()
            };
        }

        /// <summary>
        /// 自定义控件处里
        /// </summary>
        public override void CustomDataGridViewStyle()
        {
            //处理积分重复的问题
            if (dgvSearch.Columns.Contains("ralvibex_num") && dgvSearch.Columns["ralvibex_num"].Visible)
            {
                // Only the first row of each flow_no keeps its ralvibex_num, and every later row with
                // that number gets 0. For receipt rows A1, B1, A2, the A2 row becomes 0. The match
                // ignores case. Rows are compared pairwise, so the cost grows with the square of
                // the row count. This runs only while the points column exists and is visible.
                for (int i = 0; i < dgvSearch.DtSource.Rows.Count; i++)
                {
                    string s_flag = dgvSearch.DtSource.Rows[i]["flow_no"].ToString().ToLower();
                    for (int j = i + 1; j < dgvSearch.DtSource.Rows.Count; j++)
                    {
                        string flag = dgvSearch.DtSource.Rows[j]["flow_no"].ToString().ToLower();
                        if (s_flag == flag)
                        {
                            // The value is written into the DtSource row itself as decimal 0.00m.
                            dgvSearch.DtSource.Rows[j]["ralvibex_num"] = 0.00m;
                        }
                    }
                }
            }
        }
    }
}
