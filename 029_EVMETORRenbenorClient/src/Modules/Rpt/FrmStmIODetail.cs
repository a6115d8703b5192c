/*
 * Shows stock in/out detail rows for a date range and a set of search filters, and opens the
 * source document when a row is double-clicked. The base query form drives it through the
 * overrides: InitControls seeds the date range, CheckCondictions gates the query,
 * GetSqlWhereCondtions builds the parameter entity, and InitGridViewColumns defines the result
 * grid. The double-click handler depends on the grid holding the trans_name and sheet_no columns
 * defined here. selecteddetails lets other code preset the item and class filters and run the
 * search at once.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmStmIODetail : FrmRptQuery
    {
        public FrmStmIODetail()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so this title replaces the one set by the designer.
            this.Text = "出入库明细";
        }

        /// <summary>
        /// 查询商品的完整 流水
        /// </summary>
        /// <param name="item_no"></param>
        /// <param name="item_clsno"></param>
        public void selecteddetails(string item_no, string item_clsno)
        {
            this.ucscitemNo.Value = item_no;
            this.ucscClsNo.Value = item_clsno;
            // The item and class values are set before the search call so that the query reads
            // them; passing null sender and args runs the same handler the search button uses.
            this.btnSearch_Click(null, null); //按照商品和类别查询
        }


        

        /// <summary>
        /// 初始化列表列头
        /// </summary>
        protected override void InitGridViewColumns()
        {
            /// 必须先清空，否则造成重复
            this.dgvSearch.ListColumn.Clear();
            // The first argument is the field name in the result data; FrmStmIODetail_evtDouble
            // reads the trans_name and sheet_no cells by these names, so those two columns must
            // stay.
            this.dgvSearch.Add("branch_clsno", "区域", 60);
            this.dgvSearch.Add("branch_no", "仓库编码", 100);
            this.dgvSearch.Add("branch_name", "仓库名称", 100);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名", 120);
            this.dgvSearch.Add("item_subno", "自编码", 120);
            this.dgvSearch.Add("cost_price", "成本价", 100, AlignmentMethod.R, false, GlobalFormatType.PriceAmt4, PriceGrantType.Costprc);
            this.dgvSearch.Add("in_qty", "进项数量", 100, AlignmentMethod.R, true, GlobalFormatType.PriceAmt, PriceGrantType.Noempower);
            this.dgvSearch.Add("in_price", "进项均价", 100, AlignmentMethod.R, false, GlobalFormatType.PriceAmt4, PriceGrantType.Salesprc);
            this.dgvSearch.Add("in_cost_amt", "进项成本金额", 100, AlignmentMethod.R, true, GlobalFormatType.PriceAmt2, PriceGrantType.Salesprc);
            this.dgvSearch.Add("in_amt", "进项金额", 100, AlignmentMethod.R, true, GlobalFormatType.PriceAmt2, PriceGrantType.Salesprc);
            this.dgvSearch.Add("in_tax_amt", "不含税进价金额", 100, AlignmentMethod.R, true, GlobalFormatType.PriceAmt2, PriceGrantType.Salesprc);
            this.dgvSearch.Add("purchase_tax", "进项税率", 100, AlignmentMethod.R, false, GlobalFormatType.PurchaseRate, PriceGrantType.Noempower);
            this.dgvSearch.Add("purchase_tax_amt", "进项税额", 100, AlignmentMethod.R, true, GlobalFormatType.PriceAmt2, PriceGrantType.Salesprc);
            this.dgvSearch.Add("out_qty", "出项数量", 100, AlignmentMethod.R, true, GlobalFormatType.PriceAmt, PriceGrantType.Noempower);
            this.dgvSearch.Add("out_price", "出项均价", 100, AlignmentMethod.R, false, GlobalFormatType.PriceAmt4, PriceGrantType.Asalesprc);
            this.dgvSearch.Add("out_amt", "出项金额", 100, AlignmentMethod.R, true, GlobalFormatType.PriceAmt2, PriceGrantType.Asalesprc);
            this.dgvSearch.Add("out_cost_amt", "出项成本金额", 100, AlignmentMethod.R, true, GlobalFormatType.PriceAmt2, PriceGrantType.Salesprc);
            this.dgvSearch.Add("sale_tax", "销项税率", 100, AlignmentMethod.R, false, GlobalFormatType.PurchaseRate, PriceGrantType.Noempower);
            this.dgvSearch.Add("out_tax_amt", "销项税额", 100, AlignmentMethod.R, true, GlobalFormatType.PriceAmt2, PriceGrantType.Asalesprc);
            this.dgvSearch.Add("in_amt_sale_prc", "进项金额(售价)", 150, AlignmentMethod.R, true, GlobalFormatType.PriceAmt2, PriceGrantType.Asalesprc);
            this.dgvSearch.Add("differ_amt", "进销差价", 150, AlignmentMethod.R, true, GlobalFormatType.PriceAmt2, PriceGrantType.Salesprc);
            this.dgvSearch.Add("item_size", "规格", 80);
            this.dgvSearch.Add("item_brand", "品牌编码", 100);
            this.dgvSearch.Add("brand_name", "品牌名称", 100);
            this.dgvSearch.Add("oper_date", "日期", 150);
            this.dgvSearch.Add("trans_name", "摘要", 100);
            this.dgvSearch.Add("sheet_no", "单号", 150);
            // Group and merge columns are set before SetDataGridViewColumns so the grid is
            // configured with them in place.
            base.GroupColumns = new string[] { "item_no" };
            base.MergeColumns = new string[] { "item_no", "item_name" };
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        protected override void InitControls()
        {
            #region 显示扩展查询
            this.btnExtQuery.Visible = true;
            #endregion

            #region 获取参数设定,查询天数
            // The day count comes from system parameter Report_Query_day, with 30 as the fallback,
            // converted by TryInt; with 30 the start date becomes today minus 30 days and the end
            // date today.
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", (30).ToString()));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            this.ucdtEnd.DateValue = DateTime.Today;
            #endregion
        }

        /// <summary>
        /// 如果查询时条件不满足可以在这里判断
        /// </summary>
        /// <returns></returns>
        protected override bool CheckCondictions()
        {
            // A query needs at least one of supplier, class or brand; item, sub-number and
            // document type alone are not enough. On failure the user is told and false reports
            // the conditions as unmet.
            if (this.ucscSupcustNo.Value.Trim() == string.Empty && this.ucscClsNo.Value.Trim() == string.Empty && this.ucscPPNo.Value.Trim() == string.Empty)
            {
                MsgBox.Show("品牌、类别和主供应商至少需要输入其中一个!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取条件设置参数实体对象
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The time parts are fixed text, so the range runs from the start day's midnight to
            // the last moment of the end day. Item number and sub-number get a % on both sides for
            // a contains match; the other filters get a trailing % for a prefix match, so an empty
            // filter becomes a lone % that matches everything. The branch filter always comes from
            // GVar.BranchNo, not from a control.
            SheetQueryParamsEntity parms = new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                ItemNo = '%' + this.ucscitemNo.Value.Trim() + '%',
                OperID = '%' + this.ucscItemSubno.Value.Trim() + '%',
                TransNo = this.ucscTransNo.Value.Trim() + '%',
                ItemClsNo = this.ucscClsNo.Value.Trim() + '%',
                BrandNo = this.ucscPPNo.Value.Trim() + '%',
                SupcustNo = this.ucscSupcustNo.Value.Trim() + '%',
                BranchNo = GVar.BranchNo + '%'
            };

            return parms;
        }

        /// <summary>
        /// 双户，查看业务 的单据
        /// </summary>
        private void FrmStmIODetail_evtDouble()
        {
            // Stops when there is no grid or no rows, so the row lookups below never run on an
            // empty result.
            if (this.dgvSearch == null || this.dgvSearch.Rows.Count <= 0)
            {
                return;
            }

            int index = this.dgvSearch.CurrentRow.Index;
            string transName = SIString.TryStr(dgvSearch.Rows[index].Cells["trans_name"].Value).Trim();
            string sheetNo = SIString.TryStr(dgvSearch.Rows[index].Cells["sheet_no"].Value).Trim();
            // Takes the first two characters of the sheet number as the document prefix; a sheet
            // number shorter than two characters gives an empty prefix.
            string sheetPrefix = sheetNo.Trim().Length >= 2 ? sheetNo.Trim().Substring(0, 2) : string.Empty;
            // Only the listed transaction names open a window; any other name, including an empty
            // one, does nothing.
            switch (transName)
            {
                case "直调收货单":
                case "直调出库单":
                case "库存调整单":
                case "盘点差异处理单":
                case "采购收货单":
                case "批发团购退货单":
                case "采购退货单":
                case "批发团购销售单":
                    // The form type is built from this form's namespace plus FrmSheet plus the
                    // prefix, and the sheet number is its constructor argument; for sheet number
                    // PI0001 the prefix is PI and the type is
                    // EVMETOR.Renbenor.Client.Modules.Rpt.FrmSheetPI.
                    FrmSheet masterPage = (FrmSheet)Activator.CreateInstance(Type.GetType(string.Format("{0}.FrmSheet{1}", GetType().Namespace, sheetPrefix)), sheetNo);
                    // Passes this form's menu model on to the opened sheet form.
                    masterPage.MenuModel = MenuModel;
                    masterPage.ShowDialog();
                    break;
                case "零售":
                    // Retail rows open the POS print view for the sheet number instead of a sheet
                    // form.
                    FrmPOSPrintView masterPageFrmPOSPrintView = new FrmPOSPrintView(sheetNo);
                    masterPageFrmPOSPrintView.ShowDialog();
                    break;
            }
        }
    }
}
