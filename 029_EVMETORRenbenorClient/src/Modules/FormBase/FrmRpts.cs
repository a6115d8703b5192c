/*
 * Shows a family of report query forms beside a tree. On load it turns the menu's FuncParam into a
 * category key, builds a table of report entries for that key, fills the tree from it and selects
 * a starting entry. Selecting an entry splits its tag into a form class name and a query method
 * name, resolves that class by reflection under the Rpt namespace, and shows it docked in the
 * split container's right panel. Each form created is cached in _dicForm by class name, so going
 * back to an entry re-shows the same instance instead of building a new one. The one-shot
 * _isQueyAfterOpen flag carries a load-time decision to query at once into the first form created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.FormBase
{
    public partial class FrmRpts : FrmRptsContainer
    {
        /// <summary>
        /// InitializeComponent wires trvList_AfterSelect and FrmRpts_Load, so nothing here selects
        /// a report; the tree is filled only when the form loads.
        /// </summary>
        public FrmRpts()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Index of the entry to select on load, counted among the children of the tree's first
        /// top-level node. It keeps the int default of 0 unless SelectNode is set before the form
        /// loads, so by default the first entry opens either way.
        /// </summary>
        int _selectNode;
        /// <summary>
        /// Write-only, and read only inside FrmRpts_Load, so it has to be assigned before the form
        /// is shown; a later assignment changes nothing on screen.
        /// </summary>
        public int SelectNode
        {
            set { _selectNode = value; }
        }
        /// <summary>
        /// Set on load just before the first selection, copied into the first report form created,
        /// then cleared in trvList_AfterSelect. Later selections and cached forms never see it as
        /// true.
        /// </summary>
        bool _isQueyAfterOpen;


        /// <summary>
        /// 从窗体打开传值
        /// </summary>
        public System.Collections.Generic.Dictionary<string, object> _dicForm = new Dictionary<string, object>();

        /// <summary>
        /// Runs once when the form loads and drives the whole first display: key → entry table →
        /// tree → selection. Selecting a node here fires trvList_AfterSelect, so the first report
        /// form is built and shown before this handler returns.
        /// </summary>
        private void FrmRpts_Load(object sender, EventArgs e)
        {
            //根据传入的菜单类型设置报表列表
            
            try
            {
                // The menu parameter is expected as "RptNo=<key>"; for example "RptNo=SysAlert"
                // becomes "SysAlert". Replace removes every occurrence of the prefix, and a value
                // without it is passed through unchanged as the key.
                DataTable dataTable = GetRptCategoryTableData(MenuModel.FuncParam.Replace("RptNo=", string.Empty));

                // The root is reset before the empty check, so an unknown key still leaves the
                // tree in its fresh state when the method returns early.
                this.trvList.newRoot();

                // An empty table means the key matched no case in GetRptCategoryTableData, whose
                // default branch adds no rows. The user gets a message naming the menu entry, and
                // nothing is selected or shown.
                if (dataTable.Rows.Count == 0)
                {
                    MsgBox.Show(string.Format("报表[{0}]不存在或未配置，菜单信息有误！", SIString.TryStr(MenuModel.FuncName).Trim()));
                    return;
                }

                //默认显示方式
                this.trvList.DispalyNo = false;

                //绑定到树形列表中
                this.trvList.TreeNodeFill(dataTable, "报表分类", "cls_no", "cls_name", "cls_parent");
                // Fill and mode change both come before any selection, because the Nodes[0].Nodes
                // lookups below rely on the structure they produce.
                this.trvList.ChangToSimpleModel();

                // Both bounds are checked so that an index set too high, or negative, falls back
                // to the first entry instead of throwing from the child collection.
                if (this.trvList.Nodes[0].Nodes.Count > _selectNode && _selectNode >= 0)
                {
                    // This test uses the full FuncParam, prefix included, unlike the stripped key
                    // used to build the table. Only the daily-alert category, at index 1 or 5,
                    // asks the new form to run its query as soon as it opens.
                    if (MenuModel.FuncParam == "RptNo=SysAlert" && (_selectNode == 5 || _selectNode == 1))
                    {
                        _isQueyAfterOpen = true;
                    }
                    else
                    {
                        _isQueyAfterOpen = false;
                    }
                    // Assigning SelectedNode raises AfterSelect when the selection changes. That
                    // is why _isQueyAfterOpen has to be decided above, before this line: the
                    // handler reads it while the report form is created.
                    this.trvList.SelectedNode = this.trvList.Nodes[0].Nodes[_selectNode];
                }
                else
                {
                    // On the fallback path _isQueyAfterOpen is not set here, so it stays false
                    // unless an earlier true value was left unconsumed.
                    this.trvList.SelectedNode = this.trvList.Nodes[0].Nodes[0];
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or filling the tree, or inside the AfterSelect it
                // triggers, leaves this handler as an exception; it is not shown to the user here.
                throw ex;
            }
        }

        /// <summary>
        /// Turns a tree selection into a visible report form. The right panel holds at most one
        /// report at a time: it is cleared before each add. Forms taken out of the panel stay alive
        /// in _dicForm, and the designer's Dispose releases them with this window.
        /// </summary>
        private void trvList_AfterSelect(object sender, TreeViewEventArgs e)
        {

            // The tag carries the cls_no text from the entry table, such as
            // "FrmStmStockAlarm,GetStmStockAlarm"; it is trimmed before it is split.
            string tagNode = e.Node.Tag.ToString().Trim();


            // An empty tag leaves the current report and the window title as they are.
            if (!string.IsNullOrEmpty(tagNode))
            {
                //选择窗体
                string[] tmpTag = tagNode.Split(new char[] { ','});

                // Only the first tag part decides the class; the namespace prefix is chosen below.
                // The second part is used only when a new form is created.
                string formName = string.Empty;

                // Production forms, which start with "FrmMft" and contain "_", live in the Mft
                // sub-namespace. For example, "FrmMftME_ItemSummary" resolves to
                // "EVMETOR.Renbenor.Client.Modules.Rpt.Mft.FrmMftME_ItemSummary". All other names
                // resolve directly under "EVMETOR.Renbenor.Client.Modules.Rpt".
                if (tmpTag[0].Contains("_") && tmpTag[0].StartsWith("FrmMft", StringComparison.CurrentCultureIgnoreCase))
                    formName = "EVMETOR.Renbenor.Client.Modules.Rpt.Mft." + tmpTag[0];
                else
                    formName = "EVMETOR.Renbenor.Client.Modules.Rpt." + tmpTag[0];
                //打开窗体
                Type cmsFormName = Type.GetType(formName);

                // The cache key is the bare class name, tmpTag[0], not the full tag. Two tree
                // entries with the same class therefore share one form instance. The type above is
                // resolved even when this cached path is taken.
                if (_dicForm.ContainsKey(tmpTag[0]))
                {
                    // Clearing and re-adding moves the cached form back into the panel.
                    // Controls.Clear only removes controls, so the form keeps whatever query state
                    // it had.
                    splitList.Panel2.Controls.Clear();
                    splitList.Panel2.Controls.Add(_dicForm[tmpTag[0]] as FrmRptQuery);
                }
                else
                {
                    // Type.GetType with a namespace-qualified name that has no assembly part
                    // searches the calling assembly and mscorlib, so a report class must live in
                    // this client assembly to be found. The cast requires every report class to
                    // derive from FrmRptQuery.
                    FrmRptQuery reportForm = (FrmRptQuery)Activator.CreateInstance(cmsFormName);
                    reportForm.Name = tmpTag[0];
                    // The second tag part is the query method name, for example
                    // "GetStmStockAlarm". A tag with only one part, such as the category root
                    // whose cls_no is the bare key, has no tmpTag[1] to read here.
                    reportForm.InvokeMethodName = tmpTag[1];
                    reportForm.MenuModel = this.MenuModel;
                    reportForm.Text = e.Node.Text;
                    // A Form must have TopLevel set to false before it can be added to another
                    // control's Controls collection; WinForms rejects a top-level form as a child.
                    reportForm.TopLevel = false;
                    // The flag is handed over before it is cleared two lines below. This ordering
                    // makes it a one-shot value: only the form built during the initial selection
                    // can receive true.
                    reportForm.IsQueryAfterOpen = _isQueyAfterOpen;
                    reportForm.Visible = true;
                    _isQueyAfterOpen = false;
                    reportForm.Dock = DockStyle.Fill;
                    // SubReportName and Name both get the bare class name, matching the _dicForm
                    // key used below.
                    reportForm.SubReportName = tmpTag[0];

                    // The panel is cleared first so the new form replaces whatever report was
                    // showing instead of stacking on it.
                    splitList.Panel2.Controls.Clear();
                    splitList.Panel2.Controls.Add(reportForm);
                    // Adding here is safe from duplicate keys only because the ContainsKey check
                    // above routed existing names to the other branch.
                    _dicForm.Add(tmpTag[0], reportForm);

                }

                // The window title follows the selected entry's display text, for example "库存告警".
                this.Text = e.Node.Text;
                // Parent is non-null when this window is itself hosted inside another control, and
                // that container's caption is kept in step as well.
                if (this.Parent != null)
                {
                    this.Parent.Text = e.Node.Text;
                }

            }
        }

        /// <summary>
        /// 获取报表大类数据
        /// </summary>
        /// <param name="moldeName">报表大类</param>
        /// <returns></returns>
        public DataTable GetRptCategoryTableData(string moldeName)
        {
            // cls_no    类别代码
            // cls_name  类别名称
            // cls_parent  父类别代码

            DataTable dataTable = new DataTable();

            // The three columns fixed here are the ones named in the TreeNodeFill call in
            // FrmRpts_Load. Their order also matches the object arrays added below: code, display
            // name, parent code.
            dataTable.Columns.Add("cls_no", typeof(string));
            dataTable.Columns.Add("cls_name", typeof(string));
            dataTable.Columns.Add("cls_parent", typeof(string));
            // Each case adds one category row, whose code is the key itself and whose parent is
            // empty, followed by report rows whose parent is the key. Report codes use the
            // "FormClass,MethodName" form that trvList_AfterSelect splits on the comma.
            switch (moldeName)
            {
                #region -------------------------每日提醒-----------------
                // For this key FrmRpts_Load may turn on query-after-open, when index 1 or 5 is the
                // one selected.
                case "SysAlert":

                    // The category row's code is the key, with no comma part; this is the row the
                    // report rows point to through cls_parent.
                    dataTable.Rows.Add(new object[] { moldeName, "每日提醒", "" });
                    // The same code appears again under StmStockQueryExpection and refers to the
                    // same form class and method there.
                    dataTable.Rows.Add(new object[] { "FrmStmStockAlarm,GetStmStockAlarm", "库存告警", moldeName});
                    dataTable.Rows.Add(new object[] { "FrmDcmDYSheetState,GetDYSheetState", "要货单状态", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmDcmDIAlarm,GetDcmDIAlarm", "直调收货单", moldeName});
                    dataTable.Rows.Add(new object[] { "FrmDcmAPAlarm,GetDcmAPAlarm", "店间直调申请单", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmVipBirthDayQuery,GetVipBirthDayQuery", "会员生日查询", moldeName});
                  
                    break;
                #endregion

                #region------------------------时段销售分析-------------
                // Two time-of-day sales analyses, one per bill and one per class; both resolve
                // directly under the Rpt namespace.
                case "MivotorSaleAnalyze":

                    dataTable.Rows.Add(new object[] { moldeName, "时段销售分析", "" });
                    dataTable.Rows.Add(new object[] { "FrmMivotorHourAnalyzeByBill,GetMivotorHourAnalyzeByBill", "客单─时段分析", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorHourAnalyzeByCls,GetMivotorHourAnalyzeByCls", "类别─时段分析", moldeName });
                    break;
                #endregion

                #region-------------------------销售汇总----------------
                // Nine sales summary reports. FrmMivotorBranchSummary here is a different class
                // from FrmMivotorBranchSummary1 used under BranchSaleRate.
                case "MivotorSaleSum":

                    dataTable.Rows.Add(new object[] { moldeName, "销售汇总", "" });
                    dataTable.Rows.Add(new object[] { "FrmMivotorItemSummary,GetMivotorItemSummary", "商品汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorItemBranchSummary,GetMivotorItemBranchSummary", "商品-分店汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorItemClsSummary,GetMivotorItemClsSummary", "类别汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorClsBranchSummary,GetMivotorClsBranchSummary", "类别-分店汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorBigClsSummary,GetMivotorBigClsSummary", "大类汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorBranchSummary,GetMivotorBranchSummary", "分店销售汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorBrandSaleSummary,GetMivotorBrandSaleSummary", "品牌销售汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorSaleAnalyze,GetMivotorSaleAnalyze", "营业员客单分析", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorOperBrandSaleSummary,GetMivotorOperBrandSaleSummary", "营业员品牌销售汇总", moldeName });
                    break;
                #endregion

                #region-------------------------营业员销售提成-----------------
                // The set of commission reports depends on a system parameter read at the moment
                // the table is built, so changing the setting takes effect only the next time this
                // window is loaded.
                case "MivotorSaleManCommissions":

                    dataTable.Rows.Add(new object[] { moldeName, "营业员销售提成", "" });
                    // The parameter is read with "000" and "saleman_deduct"; only its string value
                    // matters to the branch below.
                    string deduct = GCommonBll.GetSysParm("000", "saleman_deduct", "0");
                    // Exactly "0" keeps the four-report set. Any other value, for example "1",
                    // switches to the five FrmMivotorNew* reports in the else branch.
                    if (deduct == "0")
                    {
                        dataTable.Rows.Add(new object[] { "FrmMivotorSalerItemCommSummary,GetMivotorSalerItemCommSummary", "营业员商品提成汇总", moldeName });
                        dataTable.Rows.Add(new object[] { "FrmMivotorSalerItemCommDetail,GetMivotorSalerItemCommDetail", "营业员商品提成明细", moldeName });
                        dataTable.Rows.Add(new object[] { "FrmMivotorSalerPpCommSummary,GetMivotorSalerPpCommSummary", "营业员品牌提成汇总", moldeName });
                        dataTable.Rows.Add(new object[] { "FrmMivotorSalerCommSummary,GetMivotorSalerCommSummary", "营业员销售提成汇总", moldeName });
                    }
                    else 
                    { 
                        #region----------根据上线配置提成类型给营业员发放销售提成----
                        // Both branches contain an entry titled 营业员商品提成汇总, but they point to
                        // different classes and methods.
                        dataTable.Rows.Add(new object[] { "FrmMivotorNewSalerCommSummary,GetMivotorNewSalerCommSummary", "营业员提成汇总", moldeName });
                        dataTable.Rows.Add(new object[] { "FrmMivotorNewSalerItemCommDetail,GetMivotorNewSalerItemCommDetail", "营业员商品提成汇总", moldeName });
                        dataTable.Rows.Add(new object[] { "FrmMivotorNewSalerItemCommDaySummary,GetMivotorNewSalerItemCommDaySummary", "营业员商品提成日汇总", moldeName });
                        dataTable.Rows.Add(new object[] { "FrmMivotorNewSalerBrandCommSummary,GetMivotorNewSalerBrandCommSummary", "营业员品牌提成汇总", moldeName });
                        dataTable.Rows.Add(new object[] { "FrmMivotorNewSalerClsCommSummary,GetMivotorNewSalerClsCommSummary", "营业员类别提成汇总", moldeName });
                        #endregion
                    }
                    
                    break;
                #endregion

                #region---------------------流水查询---------------
                // Eight flow and deposit queries, all resolved directly under the Rpt namespace.
                case "MivotorSaleFlow":

                    dataTable.Rows.Add(new object[] { moldeName, "流水查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmMivotorSaleFlow,GetMivotorSaleFlow", "销售流水", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorPayFlow,GetMivotorPayFlow", "收银流水", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorOrderBack,GetMivotorOrderBack", "订金和挂账回款", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorOrderQuery,GetMivotorOrderQuery", "订金和挂账查询", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorTempSaleFlow,GetMivotorTempSaleFlow", "临时客户销售流水", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorSaleSend,GetMivotorSaleSend", "外卖查询", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorNonExchange,GetMivotorNonExchange", "非交易收入", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorOrderGoodsQuery,GetMivotorOrderGoodsQuery", "订货查询", moldeName });
                    break;
                #endregion

                #region-------------------------收银对账-----------------
                // Four reconciliation reports: cashier, salesperson, daily cashier and front-desk.
                case "MivotorOperPay":

                    dataTable.Rows.Add(new object[] { moldeName, "收银对账", "" });
                    dataTable.Rows.Add(new object[] { "FrmMivotorOperPay,GetMivotorOperPay", "收银员对账", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorSalerPay,GetMivotorSalerPay", "营业员对账", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorPay,GetMivotorPay", "收银日报", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorPOSPay,GetMivotorPOSPay", "前台收银对账", moldeName });


                    break;
                #endregion----------------

                #region-------------------------商品综合查询--------------
                // Item query forms use the FrmItem prefix without the Mivotor part, and the method
                // names do not all repeat the class name; for example FrmItemQuery calls
                // GetItemInfo.
                case "ItemQuery":

                    dataTable.Rows.Add(new object[] { moldeName, "商品综合查询", "" });
                    // The report carries the same display name as its category row, so the title
                    // set in trvList_AfterSelect reads the same as the category.
                    dataTable.Rows.Add(new object[] { "FrmItemQuery,GetItemInfo", "商品综合查询", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmItemBarcode,GetItemBarcode", "一品多码", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmItemPrice,GetItemPrice", "调价历史", moldeName });



                    break;
                #endregion----------------

                #region ------------------------------促销销售查询------------
                case "MivotorPromoteSale":

                    dataTable.Rows.Add(new object[] { moldeName, "促销销售查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmMivotorPromoteQuery,GetMivotorPromoteQuery", "促销流水查询", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorPromoteSummary,GetMivotorPromoteSummary", "促销销售汇总", moldeName });
                    break;

                #endregion

                #region ----------------------长短款查询--------------
                case "MivotorCdkAmt":

                    dataTable.Rows.Add(new object[] { moldeName, "长短款报表", "" });
                    dataTable.Rows.Add(new object[] { "FrmMivotorCDKDay,GetMivotorCDKDay", "长短款日报表", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorCDKDaySummary,GetMivotorCDKDaySummary", "长短款日汇总报表", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorCDKSummary,GetMivotorCDKSummary", "长短款汇总报表", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorJkRecords,GetMivotorJkRecords", "缴款记录报表", moldeName });
                    break;
                #endregion

                #region--------------毛利查询------------------
                case "MivotorGrossProfitSum":

                    dataTable.Rows.Add(new object[] { moldeName, "毛利汇总报表", "" });
                    dataTable.Rows.Add(new object[] { "FrmMivotorGrossProfitItem,GetMivotorGrossProfitItem", "商品毛利", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorGrossProfitCls,GetMivotorGrossProfitCls", "类别毛利", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorGrossProfitBigCls,GetMivotorGrossProfitBigCls", "大类毛利", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorGrossProfitBrand,GetMivotorGrossProfitBrand", "品牌毛利", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorGrossProfitDay,GetMivotorGrossProfitDay", "日毛利汇总", moldeName });
                    break;
                #endregion

                #region-----------------领料出库查询-------------
                // Class names in this case start with "FrmMft" and contain "_", so
                // trvList_AfterSelect resolves them in the Rpt.Mft namespace.
                case "MEQuery":

                    dataTable.Rows.Add(new object[] { moldeName, "领料出库查询", "" });
                    // The method part drops the underscore, FrmMftME_ItemSummary pairs with
                    // GetMftMEItemSummary, so the two tag parts cannot be derived from each other.
                    dataTable.Rows.Add(new object[] { "FrmMftME_ItemSummary,GetMftMEItemSummary", "按商品汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftME_ClassSummary,GetMftMEClassSummary", "按类别汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftME_SheetSummary,GetMftMESheetSummary", "按单据汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftME_SheetDetails,GetMftMESheetDetails", "领料出库单明细", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftME_SheetOrderManSummary,GetMftMESheetOrderManSummary", "按业务员汇总", moldeName });
                    break;

                #endregion

                #region --------------领料退回查询---------------------
                // These two FrmMftRE_* classes also satisfy the Mft test and resolve in the
                // Rpt.Mft namespace.
                case "REQuery":

                    dataTable.Rows.Add(new object[] { moldeName, "领料退回查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmMftRE_ItemSummary,GetMftREItemSummary", "按商品汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftRE_SheetDetails,GetMftRESheetDetails", "领料退回单明细", moldeName });
                    break;
                #endregion

                #region  ------------裱花入库查询------------------

                // The key is MSQuery, but the class and method names use "MC"; only the tag text
                // decides which type and method are used.
                case "MSQuery":

                    dataTable.Rows.Add(new object[] { moldeName, "裱花入库查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmMftMC_ItemSummary,GetMftMCItemSummary", "按商品汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftMC_ClassSummary,GetMftMCClassSummary", "按类别汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftMC_SheetSummary,GetMftMCSheetSummary", "按单据汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftMC_SheetDetails,GetMftMCSheetDetails", "裱花入库单明细", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftMC_SheetOrderManSummary,GetMftMCSheetOrderManSummary", "按业务员汇总", moldeName });
                    break;
                #endregion

                #region   ------------现烤入库查询------------------

                // The key is MRQuery while the classes use "MB"; these too resolve in the Rpt.Mft
                // namespace because of the "FrmMft" prefix and the underscore.
                case "MRQuery":

                    dataTable.Rows.Add(new object[] { moldeName, "现烤入库查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmMftMB_ItemSummary,GetMftMBItemSummary", "按商品汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftMB_ClassSummary,GetMftMBClassSummary", "按类别汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftMB_SheetSummary,GetMftMBSheetSummary", "按单据汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftMB_SheetDetails,GetMftMBSheetDetails", "现烤入库单明细", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftMB_SheetOrderManSummary,GetMftMBSheetOrderManSummary", "按业务员汇总", moldeName });

                    break;
                #endregion

                #region  -----------------现烤退回查询--------
                // Four reports for the returns of this category; all FrmMftMK_* names go to the
                // Rpt.Mft namespace.
                case "MKQuery":

                    dataTable.Rows.Add(new object[] { moldeName, "现烤退回查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmMftMK_ItemSummary,GetMftMKItemSummary", "按商品汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftMK_ClassSummary,GetMftMKClassSummary", "按类别汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftMK_SheetSummary,GetMftMKSheetSummary", "按单据汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMftMK_SheetDetails,GetMftMKSheetDetails", "现烤入库退回单明细", moldeName });
                    break;
                #endregion

                #region ---------------------客户销售查询-------------------------
                // Seven customer sales reports; "Sumary" is part of the class and method names
                // exactly as reflection will look them up.
                case "WsmCusSale":

                    dataTable.Rows.Add(new object[] { moldeName, "客户销售查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmWsmCusSaleSumary,GetWsmCusSaleSumary", "客户汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmWsmCusItemSumary,GetWsmCusItemSumary", "客户-商品销售汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmWsmCusSalerSumary,GetWsmCusSalerSumary", "业务员-客户销售汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmWsmCusPpSumary,GetWsmCusPpSumary", "品牌销售汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmWsmCusSheetSumary,GetWsmCusSheetSumary", "销售单据汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmWsmCusItemDetail,GetWsmCusItemDetail", "客户-商品销售明细", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmWsmCusAreaSumary,GetWsmCusAreaSumary", "区域销售汇总", moldeName });
                    break;
                #endregion

                #region -------------------客户往来查询----------------
                // Eight customer account reports, including due, receivable, paid, history, charge
                // and prepayment views.
                case "FimCustomer":

                    dataTable.Rows.Add(new object[] { moldeName, "客户往来帐款", "" });
                    dataTable.Rows.Add(new object[] { "FrmFimCusDueExpire,GetFimCusDueExpire", "到期帐款", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmFimCusPayableSummary,GetFimCusPayableSummary", "应收帐款(汇总)", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmFimCusPayableDetail,GetFimCusPayableDetail", "应收帐款(明细)", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmFimCusRecpayDetail,GetFimCusRecpayDetail", "历史往来帐款", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmFimCusPaidDetail,GetFimCusPaidDetail", "实收帐款(明细)", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmFimCusChargeDetail,GetFimCusChargeDetail", "客户费用明细", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmFimCusRecpayDetailByCus,GetFimCusRecpayDetailByCus", "历史往来帐款(按客户)", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmFimCusRepaidDetail,GetFimCusRepaidDetail", "客户预收款明细", moldeName });
                    break;
                #endregion

                #region  ------------团购销售查询-----------
                case "WsmSale":

                    dataTable.Rows.Add(new object[] { moldeName, "团购销售查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmWsmSaleSummary,GetWsmSaleSummary", "团购销售商品汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmWsmSaleClsSummary,GetWsmSaleClsSummary", "团购销售类别汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmWsmSaleDetail,GetWsmSaleDetail", "团购销售明细", moldeName });
                    break;
                #endregion

                #region------ -------------业务员销售提成-------------
                case "WsmOperCommissions":

                    dataTable.Rows.Add(new object[] { moldeName, "业务员销售提成", "" });
                    dataTable.Rows.Add(new object[] { "FrmWsmOperCommSumary,GetWsmOperCommSumary", "业务员销售提成汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmWsmOperCommDetail,GetWsmOperCommDetail", "业务员销售提成明细", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmWsmOperCommPpSummary,GetWsmOperCommPpSummary", "业务员品牌销售提成", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmWsmOperCommClsSummary,GetWsmOperCommClsSummary", "业务员类别销售提成", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmWsmOperCommItemSumary,GetWsmOperCommItemSumary", "业务员商品销售提成汇总", moldeName });
                    break;
                #endregion

                #region --------------------会员消费查询-----------
                // The list for this category ends with one optional row that depends on a system
                // parameter, read each time the table is built.
                case "VipConsume":

                    dataTable.Rows.Add(new object[] { moldeName, "会员销售查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmVipSaleSumary,GetVipSaleSumary", "会员销售汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmVipItemSaleSumary,GetVipItemSaleSumary", "会员-商品销售汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmVipItemSaleDetail,GetVipItemSaleDetail", "会员-商品销售明细", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmVipBonusPointsQuery,GetVipBonusPointsQuery", "积分奖励查询", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmVipIntegralExchangeQuery,GetVipIntegralExchangeQuery", "积分兑换查询", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmVipRechargeRecordsQuery,GetVipRechargeRecordsQuery", "充值记录查询", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmVipPointReduceQuery,GetVipPointReduceQuery", "积分冲减查询", moldeName });

                    // This read uses the parameter "sys_version_no"; its string value is compared
                    // with "1" just below.
                    string hasSysVersion = GCommonBll.GetSysParm("000", "sys_version_no", "0");

                    // Only the exact string "1" adds the usage analysis report; any other value,
                    // "0" included, leaves it out.
                    if (hasSysVersion.Equals("1"))
                    {
                        dataTable.Rows.Add(new object[] { "FrmVipSaleUSQuery,GetVipSaleUSQuery", "商品用途购买分析", moldeName });
                    }

                    // This row is added after the optional one, so its position among the rows
                    // shifts by one depending on the parameter: eighth without it, ninth with it.
                    dataTable.Rows.Add(new object[] { "FrmVipRechargePaidQuery,GetVipRechargePaidQuery", "储值卡消费记录查询", moldeName });
                    break;
                #endregion

                #region --------------------库存盘点查询-----------

                // Eight stock-count reports, including difference, missed and surplus item views.
                case "StmPDQuery":

                    dataTable.Rows.Add(new object[] { moldeName, "盘点报表", "" });
                    dataTable.Rows.Add(new object[] { "FrmStmPDItemSummary,GetStmPDItemSummary", "商品汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmStmPDClsSummary,GetStmPDClsSummary", "类别汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmStmPDItemDetail,GetStmPDItemDetail", "盘点明细", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmStmPDItemDiff,GetStmPDItemDiff", "盘点差异", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmStmPDBigClsSummary,GetStmPDBigClsSummary", "大类汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmStmPDPpSummary,GetStmPDPpSummary", "品牌汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmStmPDItemSeep,GetStmPDItemSeep", "漏盘商品", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmStmPDItemMore,GetStmPDItemMore", "多盘商品", moldeName });
                    break;
                #endregion

                #region ----------------库存查询-------------
                // Six stock reports covering item, in/out, class, big class and brand totals.
                case "StmStockQuery":

                    dataTable.Rows.Add(new object[] { moldeName, "库存查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmStmItemSumary,GetStmItemSumary", "库存商品汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmStmIOSumary,GetStmIOSumary", "出入库汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmStmIODetail,GetStmIODetail", "出入库明细", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmStmClsSumary,GetStmClsSumary", "库存类别汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmStmBigClsSumary,GetStmBigClsSumary", "大类库存汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmStmPpSumary,GetStmPpSumary", "品牌库存汇总", moldeName });
                    break;
                #endregion

                #region --------------------库存异常告警----------------
                // Two alarm reports. The first repeats the entry that the SysAlert category lists
                // first.
                case "StmStockQueryExpection":

                    dataTable.Rows.Add(new object[] { moldeName, "库存异常告警", "" });
                    // The same code as in SysAlert: when both categories are open in separate
                    // windows, each keeps its own instance, because _dicForm belongs to each
                    // window.
                    dataTable.Rows.Add(new object[] { "FrmStmStockAlarm,GetStmStockAlarm", "库存告警", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmStmStockMinus,GetStmStockMinus", "负库存商品", moldeName });
                    break;
                #endregion

                #region-----------------其它分店库存-----------
                // A category holding a single report; the trailing "E" is part of both the class
                // name and the method name.
                case "StmStockQueryBranch":

                    dataTable.Rows.Add(new object[] { moldeName, "其它分店库存", "" });
                    dataTable.Rows.Add(new object[] { "FrmStmItemSumaryE,GetStmItemSumaryE", "其它分店库存", moldeName });
                    break;
                #endregion

                #region ------------------补货分析------
                // Seven replenishment tracking reports for branches.
                case "DcmBuyinAnalyze":
                    dataTable.Rows.Add(new object[] { moldeName, "分店补货跟踪", "" });
                    // Shared with the SysAlert category, where this code is the second report.
                    dataTable.Rows.Add(new object[] { "FrmDcmDYSheetState,GetDYSheetState", "要货单状态", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmDcmInItemAnalyse,GetInItemAnalyse", "到货率分析", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmDcmReplenisAnalyse,GetReplenisAnalyse", "缺货分析", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmDcmReplenishTraceStore,GetReplenishTraceStore", "要货及库存", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmDcmClsAnalyse,GetClsAnalyse", "类别汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmDcmBranchAnalyse,GetBranchAnalyse", "分店汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmDcmReplenishDetails,GetReplenishDetails", "要货明细", moldeName });
                    
                    break;
                #endregion

                #region ---------------------直调明细----------
                // Seven direct transfer reports. The method names here do not carry the Dcm
                // prefix; for example FrmDcmItemHZ calls GetItemHZ.
                case "DcmDirectly":
                    dataTable.Rows.Add(new object[] { moldeName, "直调查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmDcmItemHZ,GetItemHZ", "商品汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmDcmClsHZ,GetClsHZ", "类别汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmDcmBranchHZ,GetBranchHZ", "门店汇总", moldeName });
                    // The class name FrmDcmReplenishTraceState is paired with the method
                    // GetReplenishTraceDetailList, which does not follow the class name.
                    dataTable.Rows.Add(new object[] { "FrmDcmReplenishTraceState,GetReplenishTraceDetailList", "直调明细", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmDcmSheetHZ,GetSheetHZ", "调货单据汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmDcmBigClsHZ,GetBigClsHZ", "大类汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmDcmOutState,GetOutStateHZ", "直调出库状态监控", moldeName });
                    
                    break;
                #endregion

                #region------------自营机构往来报表----------
                // Three branch account reports whose class names use the Mivotor prefix even
                // though the key starts with Fim.
                case "FimBranchAmt":
                    dataTable.Rows.Add(new object[] { moldeName, "机构往来帐款", "" });
                    // Form and method prefixes differ here (FrmMivotorAo* with GetFimAo*). The method
                    // name is taken verbatim from the second tag part.
                    dataTable.Rows.Add(new object[] { "FrmMivotorAoBranch,GetFimAoBranch", "机构费用明细", moldeName });
                    // Like the row above, the class uses FrmMivotorAo* while the method uses
                    // GetFimAo*.
                    dataTable.Rows.Add(new object[] { "FrmMivotorAoDetail,GetFimAoDetail", "本店费用明细", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmMivotorAoAnalysis,GetFimAoAnalysis", "本店费用汇总", moldeName });
                    break;
                #endregion

                #region --------------------系统日志查询-
                // Two log views, one for system operations and one for front-desk operations.
                case "SysLog":
                    dataTable.Rows.Add(new object[] { moldeName, "系统日志", "" });
                    dataTable.Rows.Add(new object[] { "FrmSysLog,GetSysLog", "系统操作日志", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmSysPosLog,GetSysPosLog", "前台操作日志", moldeName });
                    break;
                #endregion

                #region-------------------促销历史查询-------
                case "MivotorPromoteHistory":
                    dataTable.Rows.Add(new object[] { moldeName, "促销历史查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmMivotorPromoteHistoryQuery,GetMivotorPromoteHistoryQuery", "促销历史查询", moldeName });
                    break;
                #endregion

                #region------------分店销售汇总---------------
                // A single branch sales report under its own category.
                case "BranchSaleRate":
                    dataTable.Rows.Add(new object[] { moldeName, "分店销售汇总", "" });
                    // A distinct class from FrmMivotorBranchSummary in MivotorSaleSum. The trailing "1" is
                    // part of the type name resolved by reflection.
                    dataTable.Rows.Add(new object[] { "FrmMivotorBranchSummary1,GetMivotorBranchSummary1", "分店销售", moldeName });
                    break;
                #endregion

                #region------------充值卡项目销售报表---------------
                // Stored-value card project reports; the third row uses the FrmItem prefix rather
                // than FrmVip.
                case "VipProject":
                    dataTable.Rows.Add(new object[] { moldeName, "充值卡项目查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmVipTendCardConsumeRecord,GetVipTendCardConsumeRecord", "充值卡项目消费记录", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmVipTendCardRechargeRecord,GetVipTendCardRechargeRecord", "充值卡项目充值记录", moldeName });
                    // Class and method names keep the same stem, so the tag maps straight to
                    // FrmItemRechargeSummary and GetItemRechargeSummary.
                    dataTable.Rows.Add(new object[] { "FrmItemRechargeSummary,GetItemRechargeSummary", "项目储值汇总", moldeName });
                    break;
                #endregion

                #region------------会员激活信息---------------
                case "VipAlive":
                    dataTable.Rows.Add(new object[] { moldeName, "会员卡激活汇总", "" });
                    dataTable.Rows.Add(new object[] { "FrmVipAlive,GetVipAlive", "会员卡激活查询", moldeName });
                    break;
                #endregion

                #region------------营业员项目充值提成---------------
                // Five salesperson commission reports for projects, covering item, brand, class,
                // recharge and duty.
                case "SaleManSavRate":
                    dataTable.Rows.Add(new object[] { moldeName, "营业员项目充值提成", "" });
                    dataTable.Rows.Add(new object[] { "FrmVipSalerItemSummary,GetVipSalerItemSummary", "营业员商品提成汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmVipSalerBrandSummary,GetVipSalerBrandSummary", "营业员品牌提成汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmVipSalerClsSummary,GetVipSalerClsSummary", "营业员类别提成汇总", moldeName });

                    dataTable.Rows.Add(new object[] { "FrmVipSalerSavSummary,GetVipSalerSavSummary", "营业员充值提成汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmVipSalerDutySummary,GetVipSalerDutySummary", "营业员职务提成汇总", moldeName });
                    break;
                #endregion

                #region ------------------批次进销存---------------
                // The key and the names keep the spelling "Bacth", which has to match the class
                // name used by reflection.
                case "BacthStockSum":
                    dataTable.Rows.Add(new object[] { moldeName, "批次进销存", "" });
                    dataTable.Rows.Add(new object[] { "FrmBacthStockSum,GetBacthStockSum", "批次进销存报表", moldeName });
                    break;
                #endregion

                #region------------仓配版: 上户明细查询----------
                // First of four single-purpose delivery categories, each building a table of the
                // category row plus one to three reports.
                case "ShDetail":
                    dataTable.Rows.Add(new object[] { moldeName, "上户明细查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmShDetail,GetShDetail", "上户明细查询", moldeName });
                    break;
                #endregion

                #region------------仓配版: 送货员明细查询----------
                case "ShDeliveryDetail":
                    dataTable.Rows.Add(new object[] { moldeName, "送货员明细查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmShWaitSendItemSum,GetShWaitSendItemSum", "待上户商品汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmShWaitSendItemDetail,GetShWaitSendItemDetail", "待上户商品明细", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmShDeliveryFlow,GetShDeliveryFlow", "配送明细", moldeName });
                    break;
                #endregion

                #region------------仓配版: 上户账款查询----------
                case "ShAccount":
                    dataTable.Rows.Add(new object[] { moldeName, "上户账款查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmShPaymentDetail,GetShPaymentDetail", "付款明细", moldeName });
                    break;
                #endregion

                #region------------仓配版: 上户暂停明细----------
                case "ShPauseSendDetail":
                    dataTable.Rows.Add(new object[] { moldeName, "暂停上户明细", "" });
                    dataTable.Rows.Add(new object[] { "FrmShPauseSendDetail,GetShPauseSendDetail", "暂停上户明细", moldeName });
                    break;
                #endregion

                #region------------采购查询报表---------------
                // Two purchase reports, an item summary and a detail view.
                case "PurchaseQuery":
                    dataTable.Rows.Add(new object[] { moldeName, "采购查询", "" });
                    dataTable.Rows.Add(new object[] { "FrmPurItemSummary,GetPurItemSummary", "商品汇总", moldeName });
                    dataTable.Rows.Add(new object[] { "FrmPurItemDetail,GetPurItemDetail", "采购明细", moldeName });
                    break;
                #endregion

                #region------------库存积压报表---------------
                case "ItemOverStock":
                    dataTable.Rows.Add(new object[] { moldeName, "库存积压报表", "" });
                    dataTable.Rows.Add(new object[] { "FrmItemOverStock,GetItemOverStock", "库存积压报表", moldeName });
                    break;
                #endregion

                #region------------商品销售排行------------
                case "ItemSort":
                    dataTable.Rows.Add(new object[] { moldeName, "商品销售排行", "" });
                    dataTable.Rows.Add(new object[] { "FrmItemSort,GetItemSort", "商品销售排行", moldeName });
                    break;
                #endregion

                #region--------------滞销商品查询-----------------
                case "ItemBadsale":
                    dataTable.Rows.Add(new object[] { moldeName, "滞销商品排行", "" });
                    dataTable.Rows.Add(new object[] { "FrmItemBadsale,GetItemBadsale", "滞销商品排行", moldeName });
                    break;
                #endregion

                // This key has no category row of its own beyond the one added here, and its
                // single report pairs the class FrmRepAnalysisSheet with the method
                // GetReplenishmentAnalysisData.
                case "ReplenishmentAnalysis":
                    dataTable.Rows.Add(new object[] { moldeName, "补货分析", "" });
                    dataTable.Rows.Add(new object[] { "FrmRepAnalysisSheet,GetReplenishmentAnalysisData", "补货分析", moldeName });
                    break;
                // Any unlisted key, the empty string included, leaves the table with columns and
                // no rows; FrmRpts_Load treats that as a missing report and stops.
                default:
                    break;
            }

            // The table is built fresh on each call and returned to the caller, who owns it;
            // nothing in this window keeps it after the tree has been filled.
            return dataTable;
        }
    }
}
