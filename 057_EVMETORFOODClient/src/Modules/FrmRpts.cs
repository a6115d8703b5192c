/*
 * Builds a two-pane report browser for one report category. On load, the category code taken from
 * MenuModel.FuncParam selects a hard-coded list of rows in GetRptCategoryTableData, and those rows
 * fill the tree. Selecting a tree node runs trvList_AfterSelect, which splits the node's tag into
 * a form class name and a query method name, creates that FrmRptQuery subclass by reflection, and
 * docks it in the right panel. Each report form created is kept in _dicForm under its class name,
 * so returning to a node shows the same instance again. SelectNode has to be set before the form
 * loads to change which report opens first.
 */
using System.Windows.Forms;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.Util;
using System.Data;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 报表界面
    /// </summary>
    public partial class FrmRpts : FrmRptsContainer
    {
        /// <summary>
        /// Index of the child of the first top-level tree node that is selected when loading ends.
        /// A negative or out-of-range value falls back to child 0, so the default of 0 and a bad
        /// value give the same result.
        /// </summary>
        private int _selectNode = 0; //默认选择报表菜单
        /// <summary>
        /// Report forms already created, keyed by form class name (the part of the tag before the
        /// comma). Values are stored as object and cast back to FrmRptQuery when reused. Entries
        /// live as long as this form, so a report form removed from Panel2 stays here and keeps its
        /// state for the next visit.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, object> _dicForm = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>
        /// 设置选择节点索引
        /// </summary>
        public int SelectNode { set { _selectNode = value; } }

        public FrmRpts()
        {
            // InitializeComponent hooks FrmRpts_Load to Load and trvList_AfterSelect to the tree's
            // AfterSelect, so both handlers work only because it runs here in the constructor.
            InitializeComponent();

        }

        /// <summary>
        /// 窗体加载完毕后添加菜单加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmRpts_Load(object sender, System.EventArgs e)
        {
            // Any exception in this block, including one raised by the system-parameter lookup
            // inside GetRptCategoryTableData, leaves Load through the catch below.
            try
            {
                // FuncParam is expected to look like "RptNo=MivotorSaleFlow", which gives
                // "MivotorSaleFlow". Replace strips every occurrence of "RptNo=", not only a leading
                // one.
                string modelName = MenuModel.FuncParam.Replace("RptNo=", string.Empty);
                // For "MivotorOperPay" this returns six rows: the category row plus five report
                // rows. An unknown code returns a table that has columns but no rows, and the
                // check below turns that into an error message.
                DataTable dtData = GetRptCategoryTableData(modelName);

                this.trvList.newRoot();
                // Zero rows means the code matched no case in GetRptCategoryTableData. The user
                // sees the menu name from MenuModel.FuncName, and the form closes before the tree
                // is filled.
                if (dtData.Rows.Count <= 0)
                {
                    MsgBox.Show("报表[" + MenuModel.FuncName.TryStr().Trim() + "]不存在或未配置，菜单信息有误！");
                    this.Close();
                    return;
                }
                this.trvList.DispalyNo = false;
                // The three column names have to match the ones created in
                // GetRptCategoryTableData. cls_parent links each report row to its category row,
                // and the category row's own parent is an empty string.
                trvList.TreeNodeFill(dtData, "报表分类", "cls_no", "cls_name", "cls_parent");
                //改变树的样式
                trvList.ChangToSimpleModel();
                //默认选择对应的报表
                if (this.trvList.Nodes[0].Nodes.Count > _selectNode && this._selectNode >= 0)
                {
                    // Assigning SelectedNode raises AfterSelect, so this assignment is what loads
                    // the first report form. Example: with _selectNode at 3 and only two children
                    // under the first node, the condition fails and child 0 is selected instead.
                    this.trvList.SelectedNode = this.trvList.Nodes[0].Nodes[_selectNode];
                }
                else
                {
                    this.trvList.SelectedNode = this.trvList.Nodes[0].Nodes[0];
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 选择菜单后在右侧对应的区域显示对应的报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trvList_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            string tag = e.Node.Tag.ToString().Trim();
            // An empty tag leaves Panel2 and both titles as they were.
            if (!string.IsNullOrEmpty(tag))
            {
                // A report node's tag has the form "FormClass,QueryMethod", for example
                // "FrmMivotorSaleFlow,GetMivotorSaleFlow" gives tags[0] = "FrmMivotorSaleFlow" and tags[1] =
                // "GetMivotorSaleFlow". A tag without a comma has no tags[1].
                string[] tags = tag.Split(',');
                // Type.GetType with a namespace-qualified name and no assembly searches only the
                // calling assembly and mscorlib. The report class must live in
                // EVMETOR.FOOD.Client.Modules in this assembly, or type is null and
                // CreateInstance throws.
                System.Type type = System.Type.GetType("EVMETOR.FOOD.Client.Modules." + tags[0]);
                // The cache key is the form class name only. Two entries in one category that name
                // the same class with different query methods would therefore share the first
                // instance and its first InvokeMethodName.
                if (_dicForm.ContainsKey(tags[0]))
                {
                    // Clear removes the previous report form from the panel without disposing it.
                    // The form stays in _dicForm with its state, so switching back shows it as it
                    // was left.
                    this.splitList.Panel2.Controls.Clear();
                    this.splitList.Panel2.Controls.Add(_dicForm[tags[0]] as FrmRptQuery);
                }
                else
                {
                    //获取报表对象
                    FrmRptQuery frm = (FrmRptQuery)(System.Activator.CreateInstance(type));
                    // tags[1] is the query method name given to the report form, for example
                    // "GetMivotorSaleFlow". It is not always Get plus the class name without Frm,
                    // as the entry "FrmMivotorAoBranch,GetFimAoBranch" shows.
                    frm.InvokeMethodName = tags[1];
                    // The report form receives the same menu model as this container.
                    frm.MenuModel = MenuModel;
                    frm.Text = e.Node.Text;
                    // A Form must have TopLevel set to false before it can be added to another
                    // control's Controls, or Add throws. Visible is set because adding a
                    // non-top-level form to a panel does not show it.
                    frm.TopLevel = false;
                    frm.Visible = true;
                    frm.Dock = DockStyle.Fill;
                    // SubReportName gets the class name, the same string that is used as the cache
                    // key.
                    frm.SubReportName = tags[0];
                    this.splitList.Panel2.Controls.Clear();
                    this.splitList.Panel2.Controls.Add(frm);
                    // The form is cached only in this branch, where ContainsKey was false, so Add
                    // never meets a duplicate key.
                    _dicForm.Add(tags[0], frm);
                }
                // This runs for both new and cached forms, so the window title follows the
                // selected node. A cached form's own Text keeps the value it was given when it was
                // created.
                this.Text = e.Node.Text;
                // When this form is hosted inside another control, that control's text follows the
                // selected node too.
                if (this.Parent != null)
                {
                    this.Parent.Text = e.Node.Text;
                }
            }
        }

        /// <summary>
        /// 根据报表编码获取报表
        /// </summary>
        /// <param name="moldeName">报表编码</param>
        /// <returns>DataTable</returns>
        public DataTable GetRptCategoryTableData(string moldeName)
        {
            // Builds the menu table that TreeNodeFill reads. Each recognised code adds one
            // category row, whose cls_no is the code and whose cls_parent is empty. It then adds
            // report rows whose cls_no is "FormClass,QueryMethod" and whose cls_parent is the
            // code, so those rows hang under the category.
            DataTable dtData = new DataTable();
            dtData.Columns.Add("cls_no", typeof(string));
            dtData.Columns.Add("cls_name", typeof(string));
            dtData.Columns.Add("cls_parent", typeof(string));
            // String switch matching is exact and case-sensitive, so "mivotorsaleflow" falls
            // through to default.
            switch (moldeName)
            {
                case "MivotorPromoteSale":
                    dtData.Rows.Add(moldeName, "促销销售查询", "");
                    dtData.Rows.Add("FrmMivotorPromoteQuery,GetMivotorPromoteQuery", "促销流水查询", moldeName);
                    break;

                case "MivotorPromoteHistory":
                    dtData.Rows.Add(moldeName, "促销历史查询", "");
                    dtData.Rows.Add("FrmMivotorPromoteHistoryQuery,GetMivotorPromoteHistoryQuery", "促销历史查询", moldeName);
                    break;

                case "MivotorOperPay":
                    dtData.Rows.Add(moldeName, "收银对帐", "");
                    dtData.Rows.Add("FrmMivotorOperPay,GetMivotorOperPay", "收银员对帐", moldeName);
                    dtData.Rows.Add("FrmMivotorSalerPay,GetMivotorSalerPay", "营业员对帐", moldeName);
                    dtData.Rows.Add("FrmMivotorPay,GetMivotorPay", "收银日报", moldeName);
                    dtData.Rows.Add("FrmMivotorDayPay,GetMivotorDayPay", "收银日报(日期)", moldeName);
                    dtData.Rows.Add("FrmMivotorPOSPay,GetMivotorPOSPay", "前台收银对帐", moldeName);
                    break;

                case "MivotorSaleFlow":
                    dtData.Rows.Add(moldeName, "流水查询", "");
                    dtData.Rows.Add("FrmMivotorSaleFlow,GetMivotorSaleFlow", "销售流水", moldeName);
                    dtData.Rows.Add("FrmMivotorPayFlow,GetMivotorPayFlow", "收银流水", moldeName);
                    dtData.Rows.Add("FrmMivotorOrderBack,GetMivotorOrderBack", "订金和挂账回款", moldeName);
                    dtData.Rows.Add("FrmMivotorOrderQuery,GetMivotorOrderQuery", "订金和挂账查询", moldeName);
                    dtData.Rows.Add("FrmMivotorTempSaleFlow,GetMivotorTempSaleFlow", "临时客户销售流水", moldeName);
                    dtData.Rows.Add("FrmMivotorDeliverySaleFlow,GetMivotorDeliverySaleFlow", "外卖查询", moldeName);
                    dtData.Rows.Add("FrmMivotorNonExchange,GetMivotorNonExchange", "非交易收入", moldeName);
                    dtData.Rows.Add("FrmMivotorOrderGoodsQuery,GetMivotorOrderGoodsQuery", "订货查询", moldeName);
                    dtData.Rows.Add("FrmMivotorFreshSaleFlow,GetMivotorSaleFlow", "鲜榨商品销售明细", moldeName);
                    break;

                case "MivotorSaleAnalyze":
                    dtData.Rows.Add(moldeName, "时段销售分析", "");
                    dtData.Rows.Add("FrmMivotorHourAnalyzeByBill,GetMivotorHourAnalyzeByBill", "客单─时段分析", moldeName);
                    dtData.Rows.Add("FrmMivotorHourAnalyzeByCls,GetMivotorHourAnalyzeByCls", "类别─时段分析", moldeName);
                    break;

                case "MivotorCdkAmt":
                    dtData.Rows.Add(moldeName, "长短款报表", "");
                    dtData.Rows.Add("FrmMivotorCDKDay,GetMivotorCDKDay", "长短款日报表", moldeName);
                    dtData.Rows.Add("FrmMivotorCDKDaySummary,GetMivotorCDKDaySummary", "长短款日汇总报表", moldeName);
                    dtData.Rows.Add("FrmMivotorCDKSummary,GetMivotorCDKSummary", "长短款汇总报表", moldeName);
                    dtData.Rows.Add("FrmMivotorJkRecords,GetMivotorJkRecords", "缴款记录报表", moldeName);
                    break;

                case "MivotorSaleSum":
                    dtData.Rows.Add(moldeName, "销售汇总", "");
                    dtData.Rows.Add("FrmMivotorItemSummary,GetMivotorItemSummary", "商品汇总", moldeName);
                    dtData.Rows.Add("FrmMivotorItemBranchSummary,GetMivotorItemBranchSummary", "商品-分店汇总", moldeName);
                    dtData.Rows.Add("FrmMivotorItemClsSummary,GetMivotorItemClsSummary", "类别汇总", moldeName);
                    dtData.Rows.Add("FrmMivotorClsBranchSummary,GetMivotorClsBranchSummary", "类别-分店汇总", moldeName);
                    dtData.Rows.Add("FrmMivotorBigClsSummary,GetMivotorBigClsSummary", "大类汇总", moldeName);
                    dtData.Rows.Add("FrmMivotorBranchSummary,GetMivotorBranchSummary", "分店销售汇总", moldeName);
                    dtData.Rows.Add("FrmMivotorBrandSaleSummary,GetMivotorBrandSaleSummary", "品牌销售汇总", moldeName);
                    // This is a separate form class that reuses the item-summary query method, so
                    // it is cached apart from FrmMivotorItemSummary.
                    dtData.Rows.Add("FrmMivotorFreshItemSummary,GetMivotorItemSummary", "鲜榨商品销售汇总", moldeName);
                    break;

                case "MivotorSaleManCommissions":
                    dtData.Rows.Add(moldeName, "营业员销售提成", "");
                    // The returned value is compared as an exact string. Only "1" selects the
                    // eight-report set below, and any other value selects the four-report set. The
                    // lookup runs on every call with this code.
                    string deduct_value = GCommonBll.GetSysParm("000", "saleman_deduct", "0");
                    if (deduct_value == "1")
                    {
                        dtData.Rows.Add("FrmMivotorSalerItemCommSummary,GetMivotorSalerItemCommSummary", "营业员商品提成汇总", moldeName);
                        dtData.Rows.Add("FrmMivotorSalerItemCommDetail,GetMivotorSalerItemCommDetail", "营业员商品提成明细", moldeName);
                        dtData.Rows.Add("FrmMivotorSalerPpCommSummary,GetMivotorSalerPpCommSummary", "营业员品牌提成汇总", moldeName);
                        dtData.Rows.Add("FrmMivotorSalerVipCommSummary,GetMivotorSalerVipCommSummary", "营业员会员销售汇总", moldeName);
                        dtData.Rows.Add("FrmMivotorSalerVipCommDetail,GetMivotorSalerVipCommDetail", "营业员会员销售明细", moldeName);
                        dtData.Rows.Add("FrmMivotorSalerClsCommDetail,GetMivotorSalerClsCommDetail", "营业员类别销售明细", moldeName);
                        dtData.Rows.Add("FrmMivotorSalerCommSummary,GetMivotorSalerCommSummary", "营业员销售提成汇总", moldeName);
                        dtData.Rows.Add("FrmMivotorSalerClsCommSummaryEx,GetMivotorSalerClsCommSummaryEx", "营业员类别销售汇总(按营业员)", moldeName);
                    }
                    else
                    {
                        // These four entries use different form classes from the branch above, so
                        // each set gets its own cache entries.
                        dtData.Rows.Add("FrmMivotorNewSalerCommSummary,GetMivotorNewSalerCommSummary", "营业员提成汇总", moldeName);
                        dtData.Rows.Add("FrmMivotorNewSalerItemCommDetail,GetMivotorNewSalerItemCommDetail", "营业员商品提成明细", moldeName);
                        dtData.Rows.Add("FrmMivotorNewSalerBrandCommSummary,GetMivotorNewSalerBrandCommSummary", "营业员品牌提成汇总", moldeName);
                        dtData.Rows.Add("FrmMivotorNewSalerClsCommSummary,GetMivotorNewSalerClsCommSummary", "营业员类别提成汇总", moldeName);
                    }
                    break;

                case "WsmCusSale":
                    dtData.Rows.Add(moldeName, "客户销售查询", "");
                    dtData.Rows.Add("FrmWsmCusSaleSumary,GetWsmCusSaleSumary", "客户汇总", moldeName);
                    dtData.Rows.Add("FrmWsmCusItemSumary,GetWsmCusItemSumary", "客户-商品销售汇总", moldeName);
                    dtData.Rows.Add("FrmWsmCusSalerSumary,GetWsmCusSalerSumary", "业务员-客户销售汇总", moldeName);
                    dtData.Rows.Add("FrmWsmCusPpSumary,GetWsmCusPpSumary", "品牌销售汇总", moldeName);
                    dtData.Rows.Add("FrmWsmCusSheetSumary,GetWsmCusSheetSumary", "销售单据汇总", moldeName);
                    dtData.Rows.Add("FrmWsmCusItemDetail,GetWsmCusItemDetail", "客户-商品销售明细", moldeName);
                    dtData.Rows.Add("FrmWsmCusAreaSumary,GetWsmCusAreaSumary", "区域销售汇总", moldeName);
                    break;

                case "WsmOperCommissions":
                    dtData.Rows.Add(moldeName, "业务员销售提成", "");
                    dtData.Rows.Add("FrmWsmOperCommSumary,GetWsmOperCommSumary", "业务员销售提成汇总", moldeName);
                    dtData.Rows.Add("FrmWsmOperCommDetail,GetWsmOperCommDetail", "业务员销售提成明细", moldeName);
                    dtData.Rows.Add("FrmWsmOperCommPpSummary,GetWsmOperCommPpSummary", "业务员品牌销售提成", moldeName);
                    dtData.Rows.Add("FrmWsmOperCommClsSummary,GetWsmOperCommClsSummary", "业务员类别销售提成", moldeName);
                    break;

                case "WsmSale":
                    dtData.Rows.Add(moldeName, "团购销售查询", "");
                    dtData.Rows.Add("FrmWsmSaleSummary,GetWsmSaleSummary", "团购销售商品汇总", moldeName);
                    dtData.Rows.Add("FrmWsmSaleClsSummary,GetWsmSaleClsSummary", "团购销售类别汇总", moldeName);
                    dtData.Rows.Add("FrmWsmSaleDetail,GetWsmSaleDetail", "团购销售明细", moldeName);
                    break;

                case "VipConsume":
                    dtData.Rows.Add(moldeName, "会员销售查询", "");
                    dtData.Rows.Add("FrmVipSaleSumary,GetVipSaleSumary", "会员销售汇总", moldeName);
                    dtData.Rows.Add("FrmVipItemSaleSumary,GetVipItemSaleSumary", "会员-商品销售汇总", moldeName);
                    dtData.Rows.Add("FrmVipItemSaleDetail,GetVipItemSaleDetail", "会员-商品销售明细", moldeName);
                    dtData.Rows.Add("FrmVipBonusPointsQuery,GetVipBonusPointsQuery", "积分奖励查询", moldeName);
                    dtData.Rows.Add("FrmVipIntegralExchangeQuery,GetVipIntegralExchangeQuery", "积分兑换查询", moldeName);
                    dtData.Rows.Add("FrmVipRechargeRecordsQuery,GetVipRechargeRecordsQuery", "充值记录查询", moldeName);
                    dtData.Rows.Add("FrmVipRechargePaidQuery,GetVipRechargePaidQuery", "储值卡消费记录查询", moldeName);
                    break;

                case "VipProject":
                    dtData.Rows.Add(moldeName, "充值卡项目查询", "");
                    dtData.Rows.Add("FrmVipTendCardConsumeRecord,GetVipTendCardConsumeRecord", "充值卡项目消费记录", moldeName);
                    dtData.Rows.Add("FrmVipTendCardRechargeRecord,GetVipTendCardRechargeRecord", "充值卡项目充值记录", moldeName);
                    dtData.Rows.Add("FrmItemRechargeSummary,GetItemRechargeSummary", "项目商品充值汇总", moldeName);
                    break;

                case "VipAlive":
                    dtData.Rows.Add(moldeName, "会员卡激活汇总", "");
                    dtData.Rows.Add("FrmVipAlive,GetVipAlive", "会员卡激活查询", moldeName);
                    break;

                case "StmStockQuery":
                    dtData.Rows.Add(moldeName, "库存查询", "");
                    dtData.Rows.Add("FrmStmItemSumary,GetStmItemSumary", "库存商品汇总", moldeName);
                    dtData.Rows.Add("FrmStmIOSumary,GetStmIOSumary", "出入库汇总", moldeName);
                    dtData.Rows.Add("FrmStmIODetail,GetStmIODetail", "出入库明细", moldeName);
                    dtData.Rows.Add("FrmStmClsSumary,GetStmClsSumary", "库存类别汇总", moldeName);
                    dtData.Rows.Add("FrmStmBigClsSumary,GetStmBigClsSumary", "大类库存汇总", moldeName);
                    dtData.Rows.Add("FrmStmPpSumary,GetStmPpSumary", "品牌库存汇总", moldeName);
                    break;

                case "StmStockQueryBranch":
                    dtData.Rows.Add(moldeName, "其它分店库存", "");
                    dtData.Rows.Add("FrmStmItemSumaryE,GetStmItemSumaryE", "其它分店库存", moldeName);
                    break;

                case "StmStockQueryExpection":
                    dtData.Rows.Add(moldeName, "库存异常告警", "");
                    dtData.Rows.Add("FrmStmStockAlarm,GetStmStockAlarm", "库存告警", moldeName);
                    dtData.Rows.Add("FrmStmStockMinus,GetStmStockMinus", "负库存商品", moldeName);
                    break;

                case "StmPDQuery":
                    dtData.Rows.Add(moldeName, "盘点报表", "");
                    dtData.Rows.Add("FrmStmPDItemSummary,GetStmPDItemSummary", "商品汇总", moldeName);
                    dtData.Rows.Add("FrmStmPDClsSummary,GetStmPDClsSummary", "类别汇总", moldeName);
                    dtData.Rows.Add("FrmStmPDItemDetail,GetStmPDItemDetail", "盘点明细", moldeName);
                    dtData.Rows.Add("FrmStmPDItemDiff,GetStmPDItemDiff", "盘点差异", moldeName);
                    dtData.Rows.Add("FrmStmPDBigClsSummary,GetStmPDBigClsSummary", "大类汇总", moldeName);
                    dtData.Rows.Add("FrmStmPDPpSummary,GetStmPDPpSummary", "品牌汇总", moldeName);
                    dtData.Rows.Add("FrmStmPDItemSeep,GetStmPDItemSeep", "漏盘商品", moldeName);
                    dtData.Rows.Add("FrmStmPDItemMore,GetStmPDItemMore", "多盘商品", moldeName);
                    break;

                case "DcmBuyinAnalyze":
                    dtData.Rows.Add(moldeName, "分店补货跟踪", "");
                    // The method part does not have to repeat the class name: FrmDcmDYSheetState
                    // calls GetDYSheetState.
                    dtData.Rows.Add("FrmDcmDYSheetState,GetDYSheetState", "要货单状态", moldeName);
                    dtData.Rows.Add("FrmDcmInItemAnalyse,GetInItemAnalyse", "到货率分析", moldeName);
                    dtData.Rows.Add("FrmDcmReplenisAnalyse,GetReplenisAnalyse", "缺货分析", moldeName);
                    dtData.Rows.Add("FrmDcmReplenishTraceStore,GetReplenishTraceStore", "要货及库存", moldeName);
                    dtData.Rows.Add("FrmDcmClsAnalyse,GetClsAnalyse", "类别汇总", moldeName);
                    dtData.Rows.Add("FrmDcmBranchAnalyse,GetBranchAnalyse", "分店汇总", moldeName);
                    dtData.Rows.Add("FrmDcmReplenishDetails,GetReplenishDetails", "要货明细", moldeName);
                    break;

                case "DcmDirectly":
                    dtData.Rows.Add(moldeName, "直调查询", "");
                    dtData.Rows.Add("FrmDcmItemHZ,GetItemHZ", "商品汇总", moldeName);
                    dtData.Rows.Add("FrmDcmClsHZ,GetClsHZ", "类别汇总", moldeName);
                    dtData.Rows.Add("FrmDcmBranchHZ,GetBranchHZ", "分店汇总", moldeName);
                    // FrmDcmReplenishTraceState is paired with GetReplenishTraceDetailList, a
                    // method name unrelated to the class name. Both parts of every tag therefore
                    // have to be kept in step with the report classes by hand.
                    dtData.Rows.Add("FrmDcmReplenishTraceState,GetReplenishTraceDetailList", "直调明细", moldeName);
                    dtData.Rows.Add("FrmDcmSheetHZ,GetSheetHZ", "调货单据汇总", moldeName);
                    dtData.Rows.Add("FrmDcmBigClsHZ,GetBigClsHZ", "大类汇总", moldeName);
                    dtData.Rows.Add("FrmDcmOutState,GetOutStateHZ", "直调出库状态监控", moldeName);
                    break;

                case "FimCustomer":
                    dtData.Rows.Add(moldeName, "客户往来帐款", "");
                    dtData.Rows.Add("FrmFimCusDueExpire,GetFimCusDueExpire", "到期帐款", moldeName);
                    dtData.Rows.Add("FrmFimCusPayableSummary,GetFimCusPayableSummary", "应收帐款(汇总)", moldeName);
                    dtData.Rows.Add("FrmFimCusPayableDetail,GetFimCusPayableDetail", "应收帐款(明细)", moldeName);
                    dtData.Rows.Add("FrmFimCusRecpayDetail,GetFimCusRecpayDetail", "历史往来帐款", moldeName);
                    dtData.Rows.Add("FrmFimCusPaidDetail,GetFimCusPaidDetail", "实收帐款(明细)", moldeName);
                    dtData.Rows.Add("FrmFimCusChargeDetail,GetFimCusChargeDetail", "客户费用明细", moldeName);
                    dtData.Rows.Add("FrmFimCusRecpayDetailByCus,GetFimCusRecpayDetailByCus", "历史往来帐款(按客户)", moldeName);
                    dtData.Rows.Add("FrmFimCusRepaidDetail,GetFimCusRepaidDetail", "客户预收款明细", moldeName);
                    break;

                case "FimBranchAmt":
                    dtData.Rows.Add(moldeName, "机构往来帐款", "");
                    // These entries open FrmMivotor classes with GetFim methods. Whatever class is
                    // named before the comma has to exist in EVMETOR.FOOD.Client.Modules for the
                    // reflection lookup to find it.
                    dtData.Rows.Add("FrmMivotorAoBranch,GetFimAoBranch", "机构费用明细", moldeName);
                    dtData.Rows.Add("FrmMivotorAoDetail,GetFimAoDetail", "本店费用明细", moldeName);
                    dtData.Rows.Add("FrmMivotorAoAnalysis,GetFimAoAnalysis", "本店费用汇总", moldeName);
                    break;
                case "SysAlert":
                    dtData.Rows.Add(moldeName, "每日提醒", "");
                    // FrmStmStockAlarm and FrmDcmDYSheetState also appear under
                    // StmStockQueryExpection and DcmBuyinAnalyze. Each FrmRpts has its own
                    // _dicForm, so those categories do not share report instances.
                    dtData.Rows.Add("FrmStmStockAlarm,GetStmStockAlarm", "库存告警", moldeName);
                    dtData.Rows.Add("FrmMivotorSpecQuery,GetMivotorSpecQuery", "促销方案到期", moldeName);
                    dtData.Rows.Add("FrmDcmDYSheetState,GetDYSheetState", "要货单状态", moldeName);
                    dtData.Rows.Add("FrmDcmDIAlarm,GetDcmDIAlarm", "直调收货单", moldeName);
                    break;

                case "SysLog":
                    dtData.Rows.Add(moldeName, "系统日志", "");
                    dtData.Rows.Add("FrmSysLog,GetSysLog", "系统操作日志", moldeName);
                    dtData.Rows.Add("FrmSysPosLog,GetSysPosLog", "前台操作日志", moldeName);
                    break;

                case "SaleManSavRate":
                    dtData.Rows.Add(moldeName, "营业员项目充值提成", "");
                    dtData.Rows.Add("FrmVipSalerItemSummary,GetVipSalerItemSummary", "营业员商品提成汇总", moldeName);
                    dtData.Rows.Add("FrmVipSalerBrandSummary,GetVipSalerBrandSummary", "营业员品牌提成汇总", moldeName);
                    dtData.Rows.Add("FrmVipSalerClsSummary,GetVipSalerClsSummary", "营业员类别提成汇总", moldeName);
                    dtData.Rows.Add("FrmVipSalerSavSummary,GetVipSalerSavSummary", "营业员充值提成汇总", moldeName);
                    dtData.Rows.Add("FrmVipSalerDutySummary,GetVipSalerDutySummary", "营业员职务提成汇总", moldeName);
                    break;

                case "ItemQuery":
                    dtData.Rows.Add(moldeName, "商品查询", "");
                    // FrmItemQuery calls GetItemInfo, not a method named after the class.
                    dtData.Rows.Add("FrmItemQuery,GetItemInfo", "商品查询", moldeName);
                    dtData.Rows.Add("FrmItemBarcode,GetItemBarcode", "一品多码", moldeName);
                    dtData.Rows.Add("FrmItemPrice,GetItemPrice", "调价历史", moldeName);
                    break;

                case "MivotorGrossProfitSum":
                    dtData.Rows.Add(moldeName, "毛利汇总报表", "");
                    dtData.Rows.Add("FrmMivotorGrossProfitItem,GetMivotorGrossProfitItem", "商品毛利", moldeName);
                    dtData.Rows.Add("FrmMivotorGrossProfitCls,GetMivotorGrossProfitCls", "类别毛利", moldeName);
                    dtData.Rows.Add("FrmMivotorGrossProfitBrand,GetMivotorGrossProfitBrand", "品牌毛利", moldeName);
                    dtData.Rows.Add("FrmMivotorGrossProfitDay,GetMivotorGrossProfitDay", "日毛利汇总", moldeName);
                    break;

                case "StmPmQuery":
                    dtData.Rows.Add(moldeName, "采购查询", "");
                    dtData.Rows.Add("FrmStmPmItemSummary,GetStmPmItemSummary", "商品汇总", moldeName);
                    dtData.Rows.Add("FrmStmPmItemDetail,GetStmPmItemDetail", "采购明细", moldeName);
                    break;

                // Unknown codes, including an empty one, leave the table with its three columns
                // and no rows.
                default:
                    break;
            }

            // A new table is built on every call; nothing here caches it.
            return dtData;
        }
    }
}
